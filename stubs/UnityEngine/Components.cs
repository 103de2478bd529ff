// Stand-in for the Unity engine (not Unity's code): physics, sound and animation components, with no
// simulation: the host sets velocities and sends the collisions; a sound played prints its clip.
namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public Vector3 velocity;
    }

    public class Collider : Component
    {
    }

    public class Collision
    {
        public Vector3 relativeVelocity;
        public ContactPoint[] contacts;
    }

    public struct ContactPoint
    {
        public Vector3 point, normal;
    }

    public class AudioClip : Object
    {
        public AudioClip(string name)
        {
            this.name = name;
        }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;

        public void Play()
        {
            Debug.Log("sound " + clip?.name);
        }

        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            Debug.Log("sound " + clip?.name);
        }
    }

    public class Animator : Behaviour
    {
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
        public Color color;
    }

    public class Image : Behaviour
    {
    }

    public class RawImage : Behaviour
    {
    }

    /// <summary>
    /// The host wires onClick and calls it when the player presses the button.
    /// </summary>
    public class Button : Behaviour
    {
        public System.Action onClick;
    }
}

// Only imported by the scripts.
namespace UnityEngine.SceneManagement
{
}

namespace UnityEngine.EventSystems
{
}
