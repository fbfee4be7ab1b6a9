/*
 * Plays one clip for each queued element number, taking requests from LevelElementSoundService.
 * Each update drops the request when player sound is off and waits while a clip is still playing.
 * Otherwise it maps the number to one of sixteen inspector-assigned clips, plays it and clears the
 * request. A request made while a clip plays stays pending until that clip finishes.
 */
namespace Assets.Scripts.Level.Components
{
    using Common.Components;
    using Common.Enumerations;
    using Common.Services;
    using Services;
    using UnityEngine;

    public class LevelElementSoundComponent : AbstractSafeComponent
    {
        /* Variables */

        private AudioSource audioSource;

        public AudioClip Clip001;
        public AudioClip Clip002;
        public AudioClip Clip003;
        public AudioClip Clip004;
        public AudioClip Clip005;
        public AudioClip Clip006;
        public AudioClip Clip007;
        public AudioClip Clip008;
        public AudioClip Clip009;
        public AudioClip Clip010;
        public AudioClip Clip011;
        public AudioClip Clip012;
        public AudioClip Clip013;
        public AudioClip Clip014;
        public AudioClip Clip015;
        public AudioClip Clip016;

        /* Events */

        public override void SafeAwake()
        {
            // Sound
            audioSource = GetComponent<AudioSource>();
        }

        public override void SafeStart()
        {
        }

        public override void SafeUpdate()
        {
            // Check sound
            if (PlayerSettingsService.IsSoundEnabled() == false)
            {
                // Clearing while muted discards requests, so sounds asked for during mute do not
                // play once sound is turned back on.
                LevelElementSoundService.Clear();
                return;
            }

            // Check
            if (audioSource.isPlaying)
                return;

            // Get
            var number = LevelElementSoundService.GetSound();
            // Reached only when no clip is playing, because a request is left uncleared during
            // playback so it waits instead of cutting the clip off. Undefined means nothing is
            // queued.
            if (number == ObjectNumber.Undefined)
                return;

            // Acquire
            switch (number)
            {
                // Each known number picks its own clip field, so Number01 maps to Clip001,
                // Number02 to Clip002, and so on.
                case ObjectNumber.Number01:
                    audioSource.clip = Clip001;
                    break;

                case ObjectNumber.Number02:
                    audioSource.clip = Clip002;
                    break;

                case ObjectNumber.Number03:
                    audioSource.clip = Clip003;
                    break;

                case ObjectNumber.Number04:
                    audioSource.clip = Clip004;
                    break;

                case ObjectNumber.Number05:
                    audioSource.clip = Clip005;
                    break;

                case ObjectNumber.Number06:
                    audioSource.clip = Clip006;
                    break;

                case ObjectNumber.Number07:
                    audioSource.clip = Clip007;
                    break;

                case ObjectNumber.Number08:
                    audioSource.clip = Clip008;
                    break;

                case ObjectNumber.Number09:
                    audioSource.clip = Clip009;
                    break;

                case ObjectNumber.Number10:
                    audioSource.clip = Clip010;
                    break;

                case ObjectNumber.Number11:
                    audioSource.clip = Clip011;
                    break;

                case ObjectNumber.Number12:
                    audioSource.clip = Clip012;
                    break;

                case ObjectNumber.Number13:
                    audioSource.clip = Clip013;
                    break;

                case ObjectNumber.Number14:
                    audioSource.clip = Clip014;
                    break;

                case ObjectNumber.Number15:
                    audioSource.clip = Clip015;
                    break;

                // Enum arithmetic makes this case match the value one above Number15, and it plays
                // the sixteenth clip.
                case ObjectNumber.Number15 + 1:
                    audioSource.clip = Clip016;
                    break;

                // Any number without a case plays Clip001.
                default:
                    audioSource.clip = Clip001;
                    break;
            }

            // Clearing after Play makes each request sound only once.
            audioSource.Play();
            LevelElementSoundService.Clear();
        }
    }
}
