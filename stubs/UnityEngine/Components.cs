// Stand-in for the Unity engine's built-in components and services (Unity can't be had here): no
// physics, sound, particles, animation or rendering happen; each prints what it would do.
using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    /// <summary>
    /// An orthographic camera over a fixed portrait screen of 1080 x 1920 pixels, 5 world units from
    /// centre to top edge.
    /// </summary>
    public class Camera : Behaviour
    {
        private const float PixelsPerUnit = 1920 / 10f;

        /// <summary>
        /// The active camera tagged MainCamera.
        /// </summary>
        public static Camera main
        {
            get
            {
                return Engine.objects.Where(o => o.active && o.tag == "MainCamera")
                    .Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);
            }
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            Vector3 centre = transform.position;
            return new Vector3(centre.x + (position.x - 540) / PixelsPerUnit, centre.y + (position.y - 960) / PixelsPerUnit, centre.z + position.z);
        }
    }

    /// <summary>
    /// No physics is simulated: the body keeps the sum of what was added and prints each.
    /// </summary>
    public class Rigidbody2D : Component
    {
        public Vector3 force;
        public float torque;

        public void AddForce(Vector3 added)
        {
            force = force + added;
            Console.WriteLine("force " + added);
        }

        public void AddTorque(float added)
        {
            torque += added;
            Console.WriteLine(FormattableString.Invariant($"torque {added}"));
        }
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
    }

    public class Collision2D
    {
        public Collision2D(GameObject gameObject)
        {
            this.gameObject = gameObject;
        }

        public GameObject gameObject { get; private set; }
    }

    /// <summary>
    /// A named placeholder with no sound data.
    /// </summary>
    public class AudioClip : Object
    {
        public AudioClip(string name)
        {
            this.name = name;
        }
    }

    public class AudioSource : Behaviour
    {
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
        {
            Console.WriteLine("sound " + clip.name);
        }
    }

    public class ParticleSystem : Component
    {
        public void Play()
        {
            Console.WriteLine("particles " + transform.position);
        }
    }

    public class Animator : Behaviour
    {
        public void Play(string stateName)
        {
            Console.WriteLine("animation " + stateName);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    /// <summary>
    /// Read from this machine.
    /// </summary>
    public static class SystemInfo
    {
        public static string deviceUniqueIdentifier
        {
            get { return File.Exists("/etc/machine-id") ? File.ReadAllText("/etc/machine-id").Trim() : Environment.MachineName; }
        }

        public static string deviceModel
        {
            get { return RuntimeInformation.OSDescription; }
        }
    }
}
