// Stand-in for the engine's built-in components: cameras, animation, audio, renderers,
// particles and colliders. They keep their settings; nothing is drawn, played or simulated.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        /// <summary>The first enabled camera on an active object.</summary>
        public static Camera main
        {
            get
            {
                // Takes the first enabled camera on an active object in creation order, whatever
                // its tag; Unity's Camera.main returns only a camera tagged MainCamera.
                return Engine.Objects.Where(go => go.m_Active)
                    .Select(go => go.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);
            }
        }

        public static Camera mainCamera
        {
            get { return main; }
        }
    }

    public enum WrapMode
    {
        Default = 0,
        Once = 1,
        Loop = 2,
        PingPong = 4,
        ClampForever = 8
    }

    public class AnimationClip : Object
    {
    }

    public class Animation : Behaviour
    {
        readonly Dictionary<string, AnimationClip> m_Clips = new Dictionary<string, AnimationClip>();

        public AnimationClip clip;
        public WrapMode wrapMode;

        /// <summary>The name of the clip last played, for the host to show.</summary>
        public string lastPlayed;

        public void AddClip(AnimationClip clip, string newName)
        {
            m_Clips[newName] = clip;
        }

        public AnimationClip GetClip(string name)
        {
            AnimationClip found;
            return m_Clips.TryGetValue(name, out found) ? found : null;
        }

        public bool Play()
        {
            return clip != null && Play(clip.name);
        }

        public bool Play(string animation)
        {
            // Always reports success, even for a name that no clip was added under, where Unity's
            // Animation.Play returns false.
            lastPlayed = animation;
            return true;
        }
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;

        public void Play()
        {
        }

        public void Pause()
        {
        }
    }

    public class AudioListener : Behaviour
    {
    }

    public class Renderer : Component
    {
        public bool enabled = true;
    }

    public class TrailRenderer : Renderer
    {
    }

    public class ParticleEmitter : Component
    {
        public bool enabled = true;
        public float minSize;
        public float maxSize;
        public float minEnergy;
        public float maxEnergy;
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class BoxCollider : Collider
    {
    }

    /// <summary>Moves its transform by the motion given; nothing collides.</summary>
    public class CharacterController : Collider
    {
        public void Move(Vector3 motion)
        {
            transform.position += motion;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute
    {
    }
}
