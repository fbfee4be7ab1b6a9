/*
 * Plays one tutorial sound at a time on the attached AudioSource, choosing the clip from the
 * pending ObjectNumber that TutorialElementSoundService reports. Each update it drops the pending
 * sound while sound is turned off and waits while a clip is still playing. Otherwise it plays the
 * mapped clip and clears the pending value. The sixteen inspector clips follow the enum values in
 * order.
 */
using Assets.Scripts.Common.Components;
using Assets.Scripts.Common.Services;
using Assets.Scripts.Tutorial.Services;
using UnityEngine;

namespace Assets.Scripts.Tutorial.Components
{
    public class TutorialElementSoundComponent : AbstractSafeComponent
    {
        /// <summary>
        /// Assigned in SafeAwake from the same GameObject. An AudioSource must be present there,
        /// because SafeUpdate reads isPlaying on every unmuted frame.
        /// </summary>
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

        public override void SafeAwake()
        {
            audioSource = GetComponent<AudioSource>();
        }

        public override void SafeStart()
        {
        }

        public override void SafeUpdate()
        {
            if (!PlayerSettingsService.IsSoundEnabled())
            {
                // Clearing on every muted frame keeps a request made while muted from playing
                // later, once sound is turned back on.
                TutorialElementSoundService.Clear();
                return;
            }

            if (audioSource.isPlaying)
            {
                // While a clip plays, this component neither reads nor clears the pending sound.
                return;
            }

            switch (TutorialElementSoundService.GetSound())
            {
                case Common.Enumerations.ObjectNumber.Undefined:
                    // Undefined means nothing is pending. Returning here skips both Play and
                    // Clear.
                    return;

                case Common.Enumerations.ObjectNumber.Number01:
                    audioSource.clip = Clip001;
                    break;

                case Common.Enumerations.ObjectNumber.Number02:
                    audioSource.clip = Clip002;
                    break;

                case Common.Enumerations.ObjectNumber.Number03:
                    audioSource.clip = Clip003;
                    break;

                case Common.Enumerations.ObjectNumber.Number04:
                    audioSource.clip = Clip004;
                    break;

                case Common.Enumerations.ObjectNumber.Number05:
                    audioSource.clip = Clip005;
                    break;

                case Common.Enumerations.ObjectNumber.Number06:
                    audioSource.clip = Clip006;
                    break;

                case Common.Enumerations.ObjectNumber.Number07:
                    audioSource.clip = Clip007;
                    break;

                case Common.Enumerations.ObjectNumber.Number08:
                    audioSource.clip = Clip008;
                    break;

                case Common.Enumerations.ObjectNumber.Number09:
                    audioSource.clip = Clip009;
                    break;

                case Common.Enumerations.ObjectNumber.Number10:
                    audioSource.clip = Clip010;
                    break;

                case Common.Enumerations.ObjectNumber.Number11:
                    audioSource.clip = Clip011;
                    break;

                case Common.Enumerations.ObjectNumber.Number12:
                    audioSource.clip = Clip012;
                    break;

                case Common.Enumerations.ObjectNumber.Number13:
                    audioSource.clip = Clip013;
                    break;

                case Common.Enumerations.ObjectNumber.Number14:
                    audioSource.clip = Clip014;
                    break;

                case Common.Enumerations.ObjectNumber.Number15:
                    audioSource.clip = Clip015;
                    break;

                // Number15 + 1 is the enum value after Number15, and it maps to the sixteenth
                // clip.
                case Common.Enumerations.ObjectNumber.Number15 + 1:
                    audioSource.clip = Clip016;
                    break;

                // Any number without a case plays Clip001.
                default:
                    audioSource.clip = Clip001;
                    break;
            }

            audioSource.Play();
            // Clearing after Play marks the request as handled, so the same request is not played
            // again.
            TutorialElementSoundService.Clear();
        }
    }
}
