// Stand-in for the Unity engine, not the engine: camera, renderers, materials, animator and audio.
// There is no renderer and no sound device: these keep the values that the scripts set.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>Orthographic, size 5, aspect 16:9 on a 1920x1080 screen.</summary>
    public class Camera : Behaviour
    {
        const float halfHeight = 5, halfWidth = 5 * 16f / 9, width = 1920, height = 1080;

        public static Camera main
        {
            get
            {
                var go = Engine.Find(o => o.tag == "MainCamera" && o.GetComponent<Camera>() != null);
                return go == null ? null : go.GetComponent<Camera>();
            }
        }

        public Vector3 ViewportToWorldPoint(Vector3 position)
        {
            var c = transform.position;
            return new Vector3(c.x + (position.x - 0.5f) * 2 * halfWidth, c.y + (position.y - 0.5f) * 2 * halfHeight, c.z + position.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            var c = transform.position;
            return new Vector3((position.x - c.x + halfWidth) / (2 * halfWidth) * width, (position.y - c.y + halfHeight) / (2 * halfHeight) * height, position.z - c.z);
        }
    }

    public class Material : Object
    {
        public Material(string name) { this.name = name; }
    }

    public class Renderer : Component
    {
        public Material sharedMaterial;
        public bool enabled = true;
    }

    public class SpriteRenderer : Renderer
    {
        public Color color = new Color(1, 1, 1, 1);
    }

    public class Animator : Behaviour
    {
        /// <summary>The bool parameters as last set.</summary>
        public Dictionary<string, bool> parameters = new Dictionary<string, bool>();

        public void SetBool(string name, bool value) => parameters[name] = value;
    }

    public class AudioClip : Object
    {
        public AudioClip(string name) { this.name = name; }
    }

    public class AudioSource : Behaviour
    {
        public void PlayOneShot(AudioClip clip) => Console.Error.WriteLine("sound: " + (clip == null ? "none" : clip.name));
    }
}
