// Stand-in for the Unity engine (UnityEngine): the built-in components that the scripts use. The
// Rigidbody is plain: velocity moves the body and forces change velocity and spin (unit inertia, spin
// capped at maxAngularVelocity as in Unity), with no gravity and no collisions.
// Wheel contact and trigger contacts are set by the host.
using System;

namespace UnityEngine
{
    public enum RigidbodyConstraints { None = 0, FreezeRotationZ = 64 }

    public class Rigidbody : Component
    {
        public Vector3 velocity, angularVelocity, centerOfMass;
        public float mass = 1, maxAngularVelocity = 7;
        public bool isKinematic;
        public RigidbodyConstraints constraints;

        public void AddForce(Vector3 force) => velocity += force / mass * Time.fixedDeltaTime;

        public void AddRelativeTorque(float x, float y, float z)
        {
            angularVelocity += transform.rotation * new Vector3(x, y, z) * Time.fixedDeltaTime;
            if (angularVelocity.magnitude > maxAngularVelocity)
                angularVelocity = angularVelocity.normalized * maxAngularVelocity;
        }

        /// <summary>One physics step: moves and turns the body by its velocities.</summary>
        internal void Step()
        {
            if (isKinematic)
                return;
            transform.position += velocity * Time.fixedDeltaTime;
            float degrees = angularVelocity.magnitude * Time.fixedDeltaTime * Mathf.Rad2Deg;
            if (degrees > 0)
                transform.rotation = Quaternion.AngleAxis(degrees, angularVelocity) * transform.rotation;
        }
    }

    public class Collider : Component
    {
        public bool isTrigger;
    }

    public class WheelCollider : Collider
    {
        public float motorTorque, brakeTorque, steerAngle;
        public bool isGrounded;
    }

    public class Collision { }

    public class Camera : Component { }

    public class AudioClip : Object { }

    public class AudioSource : Component
    {
        public float pitch = 1;
        public bool isPlaying;
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
        public void PlayOneShot(AudioClip clip, float volumeScale) =>
            Console.WriteLine("PlayOneShot {0} volume {1} pitch {2}", clip.name, volumeScale, pitch);
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying;
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
        /// <summary>Removes the particles; a plain stand-in has none left playing after it.</summary>
        public void Clear() => isPlaying = false;
    }

    public class CanvasGroup : Component
    {
        public bool blocksRaycasts = true;
    }

    public enum TextureFormat { ARGB32 = 5 }

    public class Texture : Object
    {
        public int width, height;
        public override string ToString() => width + "x" + height + " " + GetType().FullName;
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height, TextureFormat format, bool mipmap)
        {
            this.width = width;
            this.height = height;
        }
    }
}
