/*
 * Plays the AudioSource on the same object and keeps it in step with the player's music setting.
 * Each frame it stops playback while music is disabled, and it restarts the source once music is
 * enabled again and the source is not playing.
 */
using Assets.Scripts.Common.Services;
using UnityEngine;

namespace Assets.Scripts.Common.Components
{
    public class MusicComponent : MonoBehaviour
    {
        private AudioSource audioSource;

        public void Awake()
        {
            this.audioSource = this.GetComponent<AudioSource>();
        }

        public void Start()
        {
            if (this.audioSource != null)
            {
                this.audioSource.Play();
            }
        }

        public void Update()
        {
            if (!PlayerSettingsService.IsMusicEnabled())
            {
                this.audioSource.Stop();

                return;
            }

            if (!this.audioSource.isPlaying)
            {
                this.audioSource.Play();
            }
        }
    }
}
