namespace Assets.Scripts.Level.Services
{
    /// <summary>
    /// Classe de serviço referente ao contador da cena do jogo da memória.
    /// </summary>
    public class LevelSceneCounterService
    {
        /// <summary>
        /// Variável de controle da quantidade atual do contador.
        /// </summary>
        private static int current;

        /// <summary>
        /// Variável de controle da quantidade mínima do contador.
        /// </summary>
        private const int Threshold = 8;

        /// <summary>
        /// Método para incrementar o contador.
        /// </summary>
        public static void Increase()
        {
            current++;
        }

        /// <summary>
        /// Método para decrementar o contador.
        /// </summary>
        public static void Decrease(int value)
        {
            // Decreasing never drops the counter below zero; for example, 3 minus 5 gives 0.
            current -= value;

            if (current < 0)
            {
                current = 0;
            }
        }

        /// <summary>
        /// Método para definir a quantidade atual do contador.
        /// </summary>
        public static void SetCurrent(int value)
        {
            current = value;
        }

        /// <summary>
        /// Método para obter a quantidade atual do contador.
        /// </summary>
        public static int GetCurrent()
        {
            return current;
        }

        /// <summary>
        /// Indica se o contador chegou no mínimo.
        /// </summary>
        public static bool IsReady()
        {
            // The counter must go beyond 8, so a value of exactly 8 is not ready.
            return current > Threshold;
        }

        /// <summary>
        /// Reinicia o serviço com valores padrão.
        /// </summary>
        public static void Reset()
        {
            current = 0;
        }
    }
}
