// Stand-in for Unity's components (not Unity itself): no rendering, physics, animation or audio. Each
// keeps the state the scripts set, so the host can show it; sounds print a line when started.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Sprite : Object
    {
        /// <summary>A blank placeholder: only its name.</summary>
        public Sprite(string name)
        {
            this.name = name;
        }
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public Color color = Color.white;
        public bool flipX;
        public int sortingOrder;
    }

    public class BoxCollider : Behaviour
    {
    }

    public class Animator : Behaviour
    {
        /// <summary>The parameters set so far, by name.</summary>
        public readonly SortedDictionary<string, object> values = new SortedDictionary<string, object>();

        public void SetInteger(string name, int value) => values[name] = value;
        public void SetBool(string name, bool value) => values[name] = value;
        public int GetInteger(string name) => values.TryGetValue(name, out var v) ? (int)v : 0;
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
            Engine.Print("sound " + name);
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    /// <summary>Maps screen points to world points one to one.</summary>
    public class Camera : Behaviour
    {
        public float aspect = 16f / 9f;

        public static Camera main => Object.FindObjectsOfType<Camera>().FirstOrDefault();

        public Vector3 ScreenToWorldPoint(Vector3 position) => position;
    }
}
