using UnityEngine;
using Assets.Scripts.Common.Enumerations;
using Assets.Scripts.Level.Components;

namespace Assets.Scripts.Level.Services
{
    /// <summary>
    /// Classe de serviço relacionada ao som de um elemento do jogo da memória.
    /// </summary>
    public static class LevelElementSoundService
    {
        /// <summary>
        /// Variável para manter o estado do som atual do jogo.
        /// </summary>
        private static ObjectNumber selectedSound = ObjectNumber.Undefined;

        /// <summary>
        /// Seleciona um som.
        /// </summary>
        public static void SetSound(ObjectNumber sound)
        {
            // The merge code sets this to the number created by the merge, so the value can go
            // past the highest number that is spawned again.
            selectedSound = sound;
        }

        /// <summary>
        /// Obtém o som selecionado.
        /// </summary>
        public static ObjectNumber GetSound()
        {
            return selectedSound;
        }

        /// <summary>
        /// Limpa a seleção do som.
        /// </summary>
        public static void Clear()
        {
            // Undefined marks that no merge sound is pending.
            selectedSound = ObjectNumber.Undefined;
        }
    }
}
