/*
 * Plays this object's AudioSource when SoundService reports the sound type assigned to this
 * component and sound is enabled in the player settings, then calls SoundService.Clear. While
 * sound is disabled, Clear is not called.
 */
using Assets.Scripts.Common.Enumerations;
using Assets.Scripts.Common.Services;
using UnityEngine;

namespace Assets.Scripts.Common.Components
{
    public class SoundComponent : MonoBehaviour
    {
        private AudioSource audioSource;

        public SoundType Sound;

        public void Awake()
        {
            this.audioSource = this.GetComponent<AudioSource>();
        }

        public void Update()
        {
            if (!PlayerSettingsService.IsSoundEnabled())
            {
                return;
            }

            if (SoundService.GetSound() != this.Sound)
            {
                return;
            }

            this.audioSource.Play();

            SoundService.Clear();
        }
    }
}
