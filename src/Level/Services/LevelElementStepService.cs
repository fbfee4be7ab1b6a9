namespace Assets.Scripts.Level.Services
{
    /// <summary>
    /// Classe para execução dos passos calculados pelo jogo.
    /// </summary>
    public static class LevelElementStepService
    {
        /// <summary>
        /// Inteiro para manter a quantidade corrente de elementos percorridos nos cálculos.
        /// </summary>
        private static int count = 0;

        /// <summary>
        /// Inteiro para manter a quantidade máxima de elementos percorridos nos cálculos.
        /// </summary>
        private static int countMax = 0;

        /// <summary>
        /// Limpa o estado do serviço.
        /// </summary>
        public static void Clear()
        {
            // Both counters return to zero together, so a new level starts with neither the join
            // count nor the maximum left over.
            count = 0;
            countMax = 0;
        }

        /// <summary>
        /// Incrementa a quantidade corrente de elementos.
        /// </summary>
        public static void Increment()
        {
            // Called once per merge that creates a new tile.
            count++;
        }

        /// <summary>
        /// Incrementa a quantidade máxima de elementos.
        /// </summary>
        public static void IncrementMax()
        {
            // Called when a merge produces a number above 15, which leaves no tile behind.
            countMax++;
        }

        /// <summary>
        /// Obtém a quantidade atual de elementos.
        /// </summary>
        public static int GetJoinCount()
        {
            return count;
        }

        /// <summary>
        /// Obtém a quantidade máxima de elementos.
        /// </summary>
        public static int GetMax()
        {
            return countMax;
        }
    }
}
