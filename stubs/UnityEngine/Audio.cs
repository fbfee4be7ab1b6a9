// Stand-ins for Unity's AudioSource and AudioClip: nothing is heard; Play prints the clip, and
// isPlaying lasts for the clip's length (or until Stop when looping).
using System;

namespace UnityEngine
{
    public class AudioClip : Object
    {
        public float length { get; private set; }

        internal static AudioClip FromWave(string name, byte[] wave)
        {
            var byteRate = wave.Length >= 44 ? BitConverter.ToInt32(wave, 28) : 0;
            return new AudioClip { name = name, length = byteRate > 0 ? (wave.Length - 44) / (float)byteRate : 0f };
        }
    }

    public class AudioSource : Behaviour
    {
        private float playingUntil = -1f;

        public AudioClip clip;

        public bool loop;

        public bool isPlaying
        {
            get { return playingUntil >= 0 && (loop || Time.time < playingUntil); }
        }

        public void Play()
        {
            if (clip == null) return;
            Host.Print($"Sound: {clip.name}{(loop ? " (loop)" : string.Empty)}");
            playingUntil = Time.time + Math.Max(clip.length, Time.deltaTime);
        }

        public void Stop()
        {
            if (isPlaying) Host.Print($"Sound stopped: {clip.name}");
            playingUntil = -1f;
        }
    }
}
