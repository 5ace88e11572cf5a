// Stand-in for Unity: time, input, camera, 2D physics, rendering, audio, cursor, log, resources and levels,
// as the game's scripts call them. Nothing is drawn or heard: each only keeps what was asked of it.
namespace UnityEngine {

    public static class Time {
        //seconds of play, going on across levels
        public static float time { get; internal set; }
    }

    public static class Input {
        //set by the host; screen units are world units
        public static Vector3 mousePosition;

        public static bool GetMouseButtonUp(int button) {
            return button == 0 && PlayerLoop.released;
        }
    }

    public class Camera : Behaviour {
        public static Camera main {
            get {
                foreach (GameObject go in PlayerLoop.objects)
                    if (go.tag == "MainCamera")
                        return go.GetComponent<Camera>();
                return null;
            }
        }

        public Vector3 ScreenToWorldPoint(Vector3 position) {
            // Returns the point unchanged, unlike Unity, which maps screen pixels through the
            // camera.
            return position;
        }
    }

    public class BoxCollider2D : Behaviour {
    }

    public struct RaycastHit2D {
        public BoxCollider2D collider;
    }

    /// <summary>
    /// Tests the point against boxes and keeps the last match, unlike Unity, which casts a ray and
    /// returns the first hit.
    /// </summary>
    public static class Physics2D {
        //hits the enabled box of a live object that holds the point; the box is 1x1, scaled by the object
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction) {
            RaycastHit2D hit = new RaycastHit2D();
            foreach (GameObject go in PlayerLoop.objects) {
                BoxCollider2D box = go.GetComponent<BoxCollider2D>();
                Vector3 p = go.transform.position;
                Vector3 s = go.transform.localScale;
                if (box != null && box.enabled && System.Math.Abs(origin.x - p.x) <= System.Math.Abs(s.x) / 2 && System.Math.Abs(origin.y - p.y) <= System.Math.Abs(s.y) / 2)
                    hit.collider = box;
            }
            return hit;
        }
    }

    public class Sprite : Object {
    }

    public class Texture2D : Object {
    }

    public class AudioClip : Object {
    }

    public class SpriteRenderer : Component {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class AudioSource : Behaviour {
        public AudioClip clip;
        public bool loop;
        public bool isPlaying { get; private set; }

        public void Play() {
            isPlaying = true;
        }

        public void Stop() {
            isPlaying = false;
        }
    }

    public enum CursorMode {
        Auto
    }

    public static class Cursor {
        public static bool visible = true;

        /// <summary>
        /// Does nothing here; Unity swaps the cursor image.
        /// </summary>
        public static void SetCursor(Texture2D texture, Vector2 hotspot, CursorMode mode) {
        }
    }

    public static class Debug {
        public static void Log(object message) {
            System.Console.WriteLine(message);
        }
    }

    public static class Resources {
        //no art ships: every asset is a blank placeholder named after the path's last part
        public static Object Load(string path) {
            string name = path.Substring(path.LastIndexOf('/') + 1);
            if (path.StartsWith("Prefabs/")) {
                GameObject prefab = new GameObject(name, false);
                prefab.AddComponent<SpriteRenderer>();
                string digits = name.Substring(name.TrimEnd("0123456789".ToCharArray()).Length);
                if (digits.Length > 0) {
                    prefab.tag = digits;
                    prefab.AddComponent<BoxCollider2D>();
                }
                return prefab;
            }
            Object asset = path.StartsWith("Audio/") ? new AudioClip() : new Texture2D();
            asset.name = name;
            return asset;
        }

        /// <summary>
        /// Never gives null here, unlike Unity, which returns null for a path with no asset.
        /// </summary>
        public static T Load<T>(string path) where T : Object, new() {
            T asset = new T();
            asset.name = path.Substring(path.LastIndexOf('/') + 1);
            return asset;
        }
    }

    public static class Application {
        //false once the game quits: the host runs no more frames
        public static bool isPlaying { get; internal set; }

        public static void Quit() {
            isPlaying = false;
        }

        //the level swaps before the next frame
        public static void LoadLevel(int index) {
            PlayerLoop.pending_level = index;
        }
    }
}
