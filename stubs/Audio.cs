/*
 * Stands in for Unity's AudioSource and AudioClip. Nothing is heard: each clip that starts or
 * stops is printed.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace UnityEngine
{
    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public float volume = 1;
        private readonly List<string> playing = new List<string>();

        public void Play()
        {
            this.playing.Add(this.clip.name);
            Engine.Print(this.gameObject.name + ": plays " + this.clip.name + (this.loop ? " looping" : "") + " at volume " + this.volume.ToString(CultureInfo.InvariantCulture));
        }

        public void PlayOneShot(AudioClip clip)
        {
            this.playing.Add(clip.name);
            Engine.Print(this.gameObject.name + ": plays " + clip.name);
        }

        // Stops everything this source plays, one-shots too.
        public void Stop()
        {
            Engine.Print(this.gameObject.name + ": stops" + string.Concat(this.playing.Select(c => " " + c)));
            this.playing.Clear();
        }
    }
}
