// Stand-in for the Unity engine: the built-in components and assets that the game's scripts use.
// Physics is plain (box colliders, gravity); sound, animation, particles and rendering keep their
// values and draw or play nothing. Not Unity's code.
using System;

namespace UnityEngine {

    public class Collider2D : Behaviour {
        // Every collider is a box of this size, centred on its object and scaled with it.
        public Vector2 size = new Vector2(1, 1);

        public Bounds bounds {
            get {
                Vector3 s = transform.lossyScale;
                return new Bounds(transform.position, new Vector3(Math.Abs(size.x * s.x), Math.Abs(size.y * s.y), 0));
            }
        }

        public Rigidbody2D attachedRigidbody {
            get {
                for (Transform t = transform; t != null; t = t.parent) {
                    Rigidbody2D body = t.GetComponent<Rigidbody2D>();
                    if (body != null) {
                        return body;
                    }
                }
                return null;
            }
        }
    }

    public class BoxCollider2D : Collider2D { }
    public class CircleCollider2D : Collider2D { }
    public class PolygonCollider2D : Collider2D { }

    public class Rigidbody2D : Component {
        public Vector2 velocity;
        public float gravityScale = 1f;
    }

    public class AudioClip : Object {
        float clipLength;
        public float length => clipLength;

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream) =>
            new AudioClip { name = name, clipLength = (float)lengthSamples / frequency };
    }

    public class AudioSource : Behaviour {
        public AudioClip clip;
        [NonSerialized] double playingUntil = -1;

        // Sound runs in real time: a clip is heard for its length whatever the time scale.
        public bool isPlaying => Engine.realtime < playingUntil;

        public void Play() => PlayOneShot(clip, 1f);

        public void PlayOneShot(AudioClip oneShot, float volumeScale) {
            if (oneShot != null) {
                playingUntil = Math.Max(playingUntil, Engine.realtime + oneShot.length);
            }
        }

        public void Stop() => playingUntil = -1;
    }

    public class AudioListener : Behaviour { }
    public class Camera : Behaviour { }

    public class Animator : Behaviour {
        public string currentState;
        public void Play(string stateName) => currentState = stateName;
        public void SetBool(string name, bool value) { }
        public void SetInteger(string name, int value) { }
        public static int StringToHash(string name) => name.GetHashCode();
    }

    public class ParticleSystem : Component {
        [NonSerialized] public int timesPlayed;
        public void Play() => timesPlayed++;
    }

    public class Material : Object {
        public Color color = Color.white;
        public Material() { }
        public Material(Material source) { color = source.color; name = source.name; }
    }

    public class Renderer : Component {
        public Material sharedMaterial = new Material();
        [NonSerialized] Material instance;

        // The first read gives this renderer its own copy, as in Unity.
        public Material material => instance ??= new Material(sharedMaterial);
    }

    public class Sprite : Object { }

    public class SpriteRenderer : Renderer {
        public Sprite sprite;
        public bool flipX;
    }

    public class TextAsset : Object {
        public TextAsset(string text) { this.text = text; }
        public string text { get; }
    }
}
