// Stands in for the Unity engine (UnityEngine): the engine's own components and assets (camera,
// collider and raycast, renderer, light, particles, animator, audio) as plain state. Nothing is
// drawn, played or simulated: only what scripts read back is kept.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    // A portrait phone.
    public static class Screen
    {
        public static int width { get { return 1080; } }
        public static int height { get { return 1920; } }
    }

    // Perspective, 60 degrees vertical, looking along transform.forward.
    public sealed class Camera : Behaviour
    {
        static readonly float tanHalf = MathF.Tan(30f * MathF.PI / 180f);

        // The enabled camera on an active scene object tagged MainCamera.
        public static Camera main
        {
            get
            {
                foreach (Camera c in Engine.cameras)
                {
                    if (!c.destroyed && c.isEnabled && c.gameObject.tag == "MainCamera" && c.gameObject.activeInHierarchy)
                    {
                        return c;
                    }
                }
                return null;
            }
        }

        // (x, y) in pixels from the bottom left, z the depth in front of the camera.
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 p = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            float aspect = (float)Screen.width / Screen.height;
            float x = p.x / (p.z * tanHalf * aspect);
            float y = p.y / (p.z * tanHalf);
            return new Vector3((x + 1f) * 0.5f * Screen.width, (y + 1f) * 0.5f * Screen.height, p.z);
        }

        public Ray ScreenPointToRay(Vector3 position)
        {
            float aspect = (float)Screen.width / Screen.height;
            float x = (position.x / Screen.width * 2f - 1f) * tanHalf * aspect;
            float y = (position.y / Screen.height * 2f - 1f) * tanHalf;
            return new Ray(transform.position, transform.rotation * new Vector3(x, y, 1f));
        }
    }

    public struct Ray
    {
        public Vector3 origin;
        public Vector3 direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction.normalized;
        }
    }

    public struct RaycastHit
    {
        public Transform transform;
        public Vector3 point;
    }

    // A box of the object's scale round its position, for Physics.Raycast.
    public class Collider : Component
    {
    }

    public static class Physics
    {
        // The nearest live, active scene object carrying a Collider, as an axis-aligned box.
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            hitInfo = new RaycastHit();
            float best = float.PositiveInfinity;
            foreach (Collider c in Engine.colliders)
            {
                if (c.destroyed || !c.gameObject.activeInHierarchy)
                {
                    continue;
                }
                Vector3 center = c.transform.position;
                Vector3 size = c.transform.lossyScale;
                float near = 0f;
                float far = float.PositiveInfinity;
                if (!Slab(ray.origin.x, ray.direction.x, center.x, size.x, ref near, ref far)
                    || !Slab(ray.origin.y, ray.direction.y, center.y, size.y, ref near, ref far)
                    || !Slab(ray.origin.z, ray.direction.z, center.z, size.z, ref near, ref far))
                {
                    continue;
                }
                if (near < best)
                {
                    best = near;
                    hitInfo.transform = c.transform;
                    hitInfo.point = ray.origin + ray.direction * near;
                }
            }
            // Unity also fills collider, normal and distance; this stub sets only the transform
            // and the point.
            return hitInfo.transform is not null;
        }

        static bool Slab(float origin, float direction, float center, float size, ref float near, ref float far)
        {
            float half = MathF.Abs(size) * 0.5f;
            if (MathF.Abs(direction) < 1e-9f)
            {
                return origin >= center - half && origin <= center + half;
            }
            float t1 = (center - half - origin) / direction;
            float t2 = (center + half - origin) / direction;
            near = MathF.Max(near, MathF.Min(t1, t2));
            far = MathF.Min(far, MathF.Max(t1, t2));
            return near <= far;
        }
    }

    public sealed class Material : Object
    {
        public Color color = Color.white;
        public Texture mainTexture;
        public Vector2 mainTextureOffset;

        internal Material Copy()
        {
            return (Material)MemberwiseClone();
        }
    }

    // Each renderer has its own material, as Renderer.material gives in Unity.
    public class Renderer : Component
    {
        Material own;

        public Material material
        {
            get { return own ??= new Material(); }
            set { own = value; }
        }

        internal override void CopyFrom(Component source, Dictionary<Object, Object> map)
        {
            own = ((Renderer)source).own?.Copy();
        }
    }

    public sealed class MeshRenderer : Renderer
    {
    }

    public sealed class Light : Behaviour
    {
        public float intensity = 1f;

        internal override void CopyFrom(Component source, Dictionary<Object, Object> map)
        {
            base.CopyFrom(source, map);
            intensity = ((Light)source).intensity;
        }
    }

    public sealed class ParticleSystem : Component
    {
        bool emitting = true;

        public EmissionModule emission { get { return new EmissionModule(this); } }

        /// <summary>
        /// Does nothing here, and emission stays on; in Unity, Stop ends the emission.
        /// </summary>
        public void Stop(bool withChildren)
        {
        }

        internal override void CopyFrom(Component source, Dictionary<Object, Object> map)
        {
            emitting = ((ParticleSystem)source).emitting;
        }

        public struct EmissionModule
        {
            readonly ParticleSystem system;

            internal EmissionModule(ParticleSystem system)
            {
                this.system = system;
            }

            public bool enabled
            {
                get { return system.emitting; }
                set { system.emitting = value; }
            }
        }
    }

    public sealed class Animator : Behaviour
    {
        /// <summary>
        /// Keeps nothing, so no parameter can be read back; in Unity, SetBool sets an Animator
        /// parameter.
        /// </summary>
        public void SetBool(string name, bool value)
        {
        }
    }

    public sealed class AudioSource : Behaviour
    {
        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
        }
    }

    public sealed class AudioClip : Object
    {
    }

    public sealed class Sprite : Object
    {
    }

    public class Texture : Object
    {
    }

    public static class Handheld
    {
        /// <summary>
        /// Does nothing here; Unity vibrates the device on phones.
        /// </summary>
        public static void Vibrate()
        {
        }
    }
}
