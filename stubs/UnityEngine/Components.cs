// Stand-in for Unity's rendering, sound and animation components (not Unity): they hold what the
// game sets on them. AudioSource prints a line for each sound it plays or stops, in place of a speaker.
using System;

namespace UnityEngine
{
    public class Sprite : Object { }

    public class AudioClip : Object { }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5;
    }

    public class Renderer : Component
    {
        public bool enabled = true;
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class AudioSource : Behaviour
    {
        public void PlayOneShot(AudioClip clip) => Console.WriteLine("sound: " + clip.name);
        public void Stop() => Console.WriteLine("sound stopped: " + gameObject.name);
    }

    public class Animator : Behaviour
    {
        public void Play(string stateName) { }
    }

    public class ParticleSystem : Component
    {
        public void Play() { }
    }
}
