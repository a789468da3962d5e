// A stand-in for Unity's engine (UnityEngine), written from what the game's scripts call: sound, sprites, text, camera.
using System;

namespace UnityEngine {
    public class AudioClip : Object { }

    // The console stands in for the speaker.
    public class AudioSource : Component {
        public AudioClip clip;

        public void Play() => Console.WriteLine($"{gameObject.name} plays {clip.name}");
    }

    public class SpriteRenderer : Component {
        public Color color = Color.white;
    }

    public class TextMesh : Component {
        public Color color = Color.black;
    }

    // An 800 by 600 screen with a 60 degree view, looking along the camera's forward.
    public class Camera : Component {
        public Vector3 ScreenToWorldPoint(Vector3 p) {
            float halfHeight = p.z * (float)Math.Tan(Math.PI / 6), halfWidth = halfHeight * 800 / 600;
            return transform.position + transform.forward * p.z + transform.right * ((p.x / 400 - 1) * halfWidth) + transform.up * ((p.y / 300 - 1) * halfHeight);
        }
    }
}

namespace UnityEngine.UI {
    public class Text : Component {
        public string text;
    }
}
