// Stand-in for the Unity engine: sound, animation, light, render settings and particles. Not the
// engine's code, and nothing is heard or drawn: each keeps its state for the host to show. Clips are
// blank and last `length` seconds of game time.
using System.Collections.Generic;

namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        public float volume = 1f;
        public bool playOnAwake, loop;
        public float length = 1f;
        private bool playing, paused;
        private float time;

        public bool isPlaying => playing && !paused && isActiveAndEnabled;

        public void Play()
        {
            if (!isActiveAndEnabled) return;
            playing = true;
            paused = false;
            time = 0;
        }
        public void Pause() => paused = playing;
        public void UnPause() => paused = false;
        public void Stop() => playing = paused = false;

        internal override void Enabled() { if (playOnAwake) Play(); }
        internal override void Tick()
        {
            if (isPlaying && !loop && (time += Time.deltaTime) >= length) playing = false;
        }
    }

    public static class AudioListener
    {
        public static float volume = 1f;
    }

    public class Animator : Behaviour
    {
        public float speed = 1f;
        private readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public void SetBool(string name, bool value) => bools[name] = value;
    }

    public class Animation : Behaviour
    {
        public bool playAutomatically = true;
        public float length = 1f;
        private bool playing;
        private float time;

        public bool isPlaying => playing && isActiveAndEnabled;

        public bool Play()
        {
            if (!isActiveAndEnabled) return false;
            playing = true;
            time = 0;
            return true;
        }

        internal override void Enabled() { if (playAutomatically) Play(); }
        internal override void Tick()
        {
            if (isPlaying && (time += Time.deltaTime) >= length) playing = false;
        }
    }

    public class Light : Behaviour
    {
        public float intensity = 1f;
    }

    public class Material : Object
    {
        public Material(string name) => this.name = name;
    }

    public static class RenderSettings
    {
        public static Material skybox;
        public static Color ambientLight;
        public static float reflectionIntensity = 1f;
        public static bool fog;
        public static float fogEndDistance = 300f;
    }

    public class ParticleSystem : Component
    {
        private float simulationSpeed = 1f;
        public MainModule main => new MainModule { system = this };

        public struct MainModule
        {
            internal ParticleSystem system;
            public float simulationSpeed { get => system.simulationSpeed; set => system.simulationSpeed = value; }
        }
    }
}
