// Stand-in for the Unity engine (not Unity itself): renderers, materials, sound, movies, animator and camera.
// Nothing is drawn; sounds, movies and animator triggers are recorded in Engine.log, not played.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Renderer : Component
    {
        Material own;
        public Vector2 size = new Vector2(1, 1); // stand-in: the sprite's size in world units at scale 1
        public Material material => own ?? (own = new Material());
        public Bounds bounds => new Bounds(transform.position, new Vector3(size.x * transform.localScale.x, size.y * transform.localScale.y, 0));
    }

    public class SpriteRenderer : Renderer
    {
        public Color color = Color.white;
    }

    public class Material
    {
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        public Texture mainTexture;
        public void SetFloat(string name, float value) => floats[name] = value;
        public float GetFloat(string name) => floats.TryGetValue(name, out float value) ? value : 0;
    }

    public class Texture : Object { }

    public class MovieTexture : Texture
    {
        public float duration; // stand-in: the clip's length in seconds of game time
        float end = -1;

        public bool isPlaying => Time.time < end;

        public void Play()
        {
            end = Time.time + duration;
            Engine.Print("movie " + name);
        }
    }

    public class AudioClip : Object { }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public float volume = 1;
        public void Play() => Engine.Print("sound " + clip?.name);
    }

    public class Animator : Component
    {
        public void SetTrigger(string name) => Engine.Print("trigger " + name);
    }

    public class Camera : Component
    {
        public float orthographicSize = 5;

        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            float unit = 2 * orthographicSize / Engine.screenHeight;
            var c = transform.position;
            return new Vector3(c.x + (p.x - Engine.screenWidth / 2) * unit, c.y + (p.y - Engine.screenHeight / 2) * unit, c.z + p.z);
        }
    }
}
