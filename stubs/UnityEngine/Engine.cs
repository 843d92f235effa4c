// Stand-in for the rest of UnityEngine that the game's scripts call: colliders and box physics,
// Debug, Application, Input (fed by the host), PlayerPrefs (saved in a folder named by the
// GAME_SAVE_DIR environment variable), Resources, audio (records what plays), Camera, Renderer,
// WWW (a real HTTP GET), JsonUtility.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
    public class Collider : Component
    {
        bool enabledValue = true;
        public bool isTrigger;
        public bool enabled { get { return enabledValue; } set { enabledValue = value; } }
        public Rigidbody attachedRigidbody { get { for (Transform t = transform; t != null; t = t.parent) { Rigidbody r = t.GetComponent<Rigidbody>(); if (r != null) return r; } return null; } }
    }
    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;
        /// <summary>
        /// Builds an axis-aligned box from position, lossyScale, center and size; rotation is
        /// ignored, unlike Unity's oriented box colliders.
        /// </summary>
        internal void Bounds(out Vector3 min, out Vector3 max)
        {
            Vector3 s = transform.lossyScale;
            Vector3 c = transform.position + Vector3.Scale(s, center);
            Vector3 e = Vector3.Scale(s, size) * 0.5f;
            e = new Vector3(Math.Abs(e.x), Math.Abs(e.y), Math.Abs(e.z));
            min = c - e; max = c + e;
        }
    }
    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public bool useGravity = true, isKinematic;
        public float mass = 1f;
        bool sleeping;
        public void WakeUp() { sleeping = false; }
        public bool IsSleeping() { return sleeping; }
        public void Sleep() { sleeping = true; }
        // a force acts for one fixed step; an impulse at once
        public void AddForce(Vector3 f) { AddForce(f, ForceMode.Force); }
        public void AddForce(float x, float y, float z) { AddForce(new Vector3(x, y, z), ForceMode.Force); }
        public void AddForce(Vector3 f, ForceMode mode)
        {
            float k = mode == ForceMode.Force ? Time.fixedDeltaTime / mass : mode == ForceMode.Impulse ? 1f / mass : mode == ForceMode.Acceleration ? Time.fixedDeltaTime : 1f;
            velocity = velocity + f * k;
        }
    }
    public enum ForceMode { Force, Impulse, VelocityChange, Acceleration }
    public class Collision { public Collider collider; public GameObject gameObject { get { return collider.gameObject; } } public Transform transform { get { return collider.transform; } } }
    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
    }
    public struct RaycastHit
    {
        public Collider collider; public Vector3 point; public float distance;
        public Transform transform { get { return collider.transform; } }
    }
    public struct LayerMask
    {
        public int value;
        public static implicit operator int(LayerMask m) { return m.value; }
        public static implicit operator LayerMask(int v) { return new LayerMask { value = v }; }
    }

    public static class Physics
    {
        static List<BoxCollider> Active()
        {
            List<BoxCollider> l = new List<BoxCollider>();
            foreach (GameObject go in PlayerLoop.AllObjects())
                if (go.activeInHierarchy) foreach (Component c in go.components) if (c is BoxCollider && ((BoxCollider)c).enabled) l.Add((BoxCollider)c);
            return l;
        }
        public static Vector3 gravity = new Vector3(0f, -9.81f, 0f);

        // Each fixed step: rigidbodies that are not kinematic move by their velocity (and gravity);
        // then overlapping boxes of different bodies, one at least with a rigidbody, meet: a trigger
        // among them gives OnTriggerEnter then OnTriggerStay, two solid boxes OnCollisionEnter. The
        // message goes to each collider's object and to the object of the rigidbody it belongs to.
        internal static void Step()
        {
            foreach (GameObject go in PlayerLoop.AllObjects())
            {
                Rigidbody r = go.activeInHierarchy ? go.GetComponent<Rigidbody>() : null;
                if (r == null || r.isKinematic) continue;
                if (r.useGravity) r.velocity = r.velocity + gravity * Time.fixedDeltaTime;
                go.transform.position = go.transform.position + r.velocity * Time.fixedDeltaTime;
            }
            List<BoxCollider> all = Active();
            HashSet<string> now = new HashSet<string>();
            for (int i = 0; i < all.Count; i++)
                for (int j = i + 1; j < all.Count; j++)
                {
                    BoxCollider a = all[i], b = all[j];
                    Rigidbody ra = a.attachedRigidbody, rb = b.attachedRigidbody;
                    // Only BoxColliders take part here. Solid boxes only get the message: unlike
                    // Unity, nothing pushes them apart or stops them, and no Exit or
                    // OnCollisionStay message is ever sent.
                    if (a.gameObject == b.gameObject || ra == null && rb == null || ra == rb || !On(a) || !On(b)) continue;
                    Vector3 amin, amax, bmin, bmax;
                    a.Bounds(out amin, out amax); b.Bounds(out bmin, out bmax);
                    if (amin.x > bmax.x || bmin.x > amax.x || amin.y > bmax.y || bmin.y > amax.y || amin.z > bmax.z || bmin.z > amax.z) continue;
                    string key = a.GetInstanceID() + ":" + b.GetInstanceID();
                    now.Add(key);
                    bool entered = !PlayerLoop.Touching.Contains(key);
                    if (a.isTrigger || b.isTrigger)
                    {
                        string m = entered ? "OnTriggerEnter" : "OnTriggerStay";
                        Send(a, m, b);
                        Send(b, m, a);
                    }
                    else if (entered)
                    {
                        Send(a, "OnCollisionEnter", new Collision { collider = b });
                        Send(b, "OnCollisionEnter", new Collision { collider = a });
                    }
                }
            PlayerLoop.Touching.Clear();
            PlayerLoop.Touching.UnionWith(now);
        }

        static bool On(Collider c) { return c && c.enabled && c.gameObject.activeInHierarchy; }
        static void Send(Collider c, string message, object other)
        {
            if (!On(c)) return;
            c.gameObject.SendMessage(message, other, SendMessageOptions.DontRequireReceiver);
            Rigidbody r = c.attachedRigidbody;
            if (r != null && r.gameObject != c.gameObject) r.gameObject.SendMessage(message, other, SendMessageOptions.DontRequireReceiver);
        }

        public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance, int layerMask)
        {
            hit = new RaycastHit();
            float best = float.MaxValue;
            foreach (BoxCollider b in Active())
            {
                if ((layerMask & (1 << b.gameObject.layer)) == 0) continue;
                Vector3 min, max;
                b.Bounds(out min, out max);
                float t;
                if (Slab(ray, min, max, out t) && t <= maxDistance && t < best)
                {
                    best = t;
                    hit = new RaycastHit { collider = b, distance = t, point = ray.origin + ray.direction * t };
                }
            }
            return best != float.MaxValue;
        }
        public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance) { return Raycast(ray, out hit, maxDistance, ~0); }
        static bool Slab(Ray r, Vector3 min, Vector3 max, out float t)
        {
            // tmin starts at 0, so a ray that starts inside a box hits it at distance 0; Unity's
            // Physics.Raycast does not report colliders that contain the ray's origin.
            float tmin = 0f, tmax = float.MaxValue;
            float[] o = { r.origin.x, r.origin.y, r.origin.z }, d = { r.direction.x, r.direction.y, r.direction.z };
            float[] lo = { min.x, min.y, min.z }, hi = { max.x, max.y, max.z };
            t = 0f;
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(d[i]) < 1e-6f) { if (o[i] < lo[i] || o[i] > hi[i]) return false; continue; }
                float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
                if (t1 > t2) { float s = t1; t1 = t2; t2 = s; }
                tmin = Math.Max(tmin, t1); tmax = Math.Min(tmax, t2);
                if (tmin > tmax) return false;
            }
            t = tmin;
            return true;
        }
    }

    public static class Debug
    {
        // Debug.Log goes to the player's log, not the screen: shown only when GAME_LOG is set
        public static bool quiet = Environment.GetEnvironmentVariable("GAME_LOG") == null;
        public static void Log(object message) { if (!quiet) Console.Error.WriteLine(message); }
        public static void LogError(object message) { Console.Error.WriteLine("ERROR " + message); }
        public static void LogException(Exception e) { LogError(e); }
    }

    public static class Application
    {
        public static List<string> openedUrls = new List<string>();
        public static bool quitRequested;
        public static string persistentDataPath { get { return PlayerPrefs.Folder(); } }
        public static void OpenURL(string url) { openedUrls.Add(url); Debug.Log("OpenURL " + url); }
        public static void Quit() { quitRequested = true; }
        public static void LoadLevel(string scene) { SceneManagement.SceneManager.LoadScene(scene); }
    }

    public enum KeyCode { None, Escape, Space, Return, Mouse0 }
    // Input comes from the host: a key pressed is down for the next frame only.
    public static class Input
    {
        public static HashSet<KeyCode> down = new HashSet<KeyCode>();
        public static bool GetKeyDown(KeyCode k) { return down.Contains(k); }
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, string> values;
        internal static string Folder()
        {
            string dir = Environment.GetEnvironmentVariable("GAME_SAVE_DIR");
            // Without GAME_SAVE_DIR the save folder is zombie-save under the system temp path.
            if (string.IsNullOrEmpty(dir)) dir = Path.Combine(Path.GetTempPath(), "zombie-save");
            Directory.CreateDirectory(dir);
            return dir;
        }
        static string File_() { return Path.Combine(Folder(), "playerprefs.json"); }
        static Dictionary<string, string> Values()
        {
            if (values == null)
                values = File.Exists(File_()) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(File_())) : new Dictionary<string, string>();
            return values;
        }
        // Forgets what is held in memory so that the next read comes from the folder (a restart).
        public static void Reload() { values = null; }
        /// <summary>
        /// Each set writes the whole file at once; Unity keeps changes in memory until
        /// PlayerPrefs.Save or quitting.
        /// </summary>
        static void Set(string k, string v) { Values()[k] = v; Save(); }
        public static void Save() { File.WriteAllText(File_(), JsonSerializer.Serialize(Values())); }
        public static void SetInt(string k, int v) { Set(k, v.ToString()); }
        public static void SetString(string k, string v) { Set(k, v); }
        public static int GetInt(string k) { return GetInt(k, 0); }
        public static int GetInt(string k, int d) { string v; return Values().TryGetValue(k, out v) ? int.Parse(v) : d; }
        public static string GetString(string k) { return GetString(k, ""); }
        public static string GetString(string k, string d) { string v; return Values().TryGetValue(k, out v) ? v : d; }
    }

    public class TextAsset : Object
    {
        public string text;
        public byte[] bytes { get { return System.Text.Encoding.UTF8.GetBytes(text); } }
    }

    // Resources.Load: text files under the folders named Resources (set by the host with
    // Folders), names compared without case or extension; Sound/ paths give a blank clip;
    // other paths give the prefab the host registered for them.
    public static class Resources
    {
        public static List<string> folders = new List<string>();
        public static Dictionary<string, Func<GameObject>> prefabs = new Dictionary<string, Func<GameObject>>(StringComparer.OrdinalIgnoreCase);
        static Dictionary<string, GameObject> loaded = new Dictionary<string, GameObject>(StringComparer.OrdinalIgnoreCase);

        public static Object Load(string path)
        {
            Func<GameObject> build;
            if (prefabs.TryGetValue(path, out build))
            {
                GameObject go;
                if (!loaded.TryGetValue(path, out go) || go == null) loaded[path] = go = PlayerLoop.AsAsset(build);
                return go;
            }
            if (path.StartsWith("Sound/", StringComparison.OrdinalIgnoreCase)) return new AudioClip { name = Path.GetFileName(path) };
            foreach (string root in folders)
            {
                string found = FindIgnoringCase(root, path);
                if (found != null) return new TextAsset { name = Path.GetFileNameWithoutExtension(found), text = File.ReadAllText(found) };
            }
            return null;
        }
        public static T Load<T>(string path) where T : Object { return Load(path) as T; }
        static string FindIgnoringCase(string root, string path)
        {
            string dir = root;
            string[] parts = path.Replace('\\', '/').Split('/');
            for (int i = 0; i < parts.Length; i++)
            {
                string next = null;
                bool last = i == parts.Length - 1;
                if (!Directory.Exists(dir)) return null;
                foreach (string e in last ? Directory.GetFiles(dir) : Directory.GetDirectories(dir))
                {
                    string n = last ? Path.GetFileNameWithoutExtension(e) : Path.GetFileName(e);
                    if (string.Equals(n, parts[i], StringComparison.OrdinalIgnoreCase) && !e.EndsWith(".cs") && !e.EndsWith(".meta")) { next = e; break; }
                }
                if (next == null) return null;
                dir = next;
            }
            return dir;
        }
    }

    public class AudioClip : Object { }
    public class AudioSource : Behaviour
    {
        public static List<string> played = new List<string>();
        public AudioClip clip;
        public bool loop, mute, playOnAwake;
        public float volume = 1f;
        public bool isPlaying;
        /// <summary>
        /// isPlaying stays true until Stop or Pause; in Unity it turns false once a non-looping
        /// clip ends.
        /// </summary>
        public void Play() { isPlaying = true; if (!mute && clip != null) played.Add("music " + clip.name); }
        public void Stop() { isPlaying = false; }
        public void Pause() { isPlaying = false; }
        public void PlayOneShot(AudioClip c) { if (!mute && c != null) played.Add(c.name); }
        public void PlayOneShot(AudioClip c, float v) { PlayOneShot(c); }
    }

    public class Renderer : Component { public bool enabled = true; }
    public class MeshRenderer : Renderer { }
    public class Camera : Behaviour
    {
        /// <summary>
        /// Returns whatever camera is found; Unity returns the first enabled camera tagged
        /// MainCamera.
        /// </summary>
        public static Camera main { get { return Object.FindObjectOfType<Camera>(); } }
    }

    // WWW: a real HTTP GET. WWW_HOST_MAP ("host=127.0.0.1:8000") points a host that the code
    // names at a local server.
    public class WWW : CustomYieldInstruction, IDisposable
    {
        public string url, error, text;
        public byte[] bytes;
        public bool isDone;
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
        public WWW(string url)
        {
            this.url = url;
            string target = Map(url);
            System.Threading.Tasks.Task.Run(async () =>
            {
                try
                {
                    HttpResponseMessage r = await client.GetAsync(target);
                    if (!r.IsSuccessStatusCode) error = (int)r.StatusCode + " " + r.ReasonPhrase;
                    bytes = await r.Content.ReadAsByteArrayAsync();
                    text = System.Text.Encoding.UTF8.GetString(bytes);
                }
                catch (Exception e) { error = e.Message; bytes = new byte[0]; text = ""; }
                isDone = true;
            });
        }
        static string Map(string url)
        {
            string map = Environment.GetEnvironmentVariable("WWW_HOST_MAP");
            if (string.IsNullOrEmpty(map)) return url;
            foreach (string pair in map.Split(','))
            {
                string[] kv = pair.Split('=');
                Uri u = new Uri(url);
                if (kv.Length == 2 && string.Equals(u.Host, kv[0], StringComparison.OrdinalIgnoreCase))
                    return "http://" + kv[1] + u.PathAndQuery;
            }
            return url;
        }
        public override bool keepWaiting { get { return !isDone; } }
        public void Dispose() { bytes = null; text = null; }
    }

    public static class JsonUtility
    {
        static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };
        /// <summary>
        /// System.Text.Json reads and writes public properties as well as public fields, while
        /// Unity's JsonUtility handles only serializable fields.
        /// </summary>
        public static T FromJson<T>(string json) { return JsonSerializer.Deserialize<T>(json, options); }
        public static string ToJson(object o) { return JsonSerializer.Serialize(o, o.GetType(), options); }
    }
}

namespace UnityEngine.SceneManagement
{
    // Scene loading: everything but DontDestroyOnLoad objects goes, then the host builds the scene.
    public static class SceneManager
    {
        public static Action<string> builder;
        public static string current;
        /// <summary>
        /// The old scene is unloaded and the new one built inside this call; Unity's LoadScene
        /// completes the change on the next frame.
        /// </summary>
        public static void LoadScene(string scene)
        {
            PlayerLoop.Unload();
            current = scene;
            if (builder != null) PlayerLoop.Build(delegate { builder(scene); });
        }
        public static void LoadScene(int index) { LoadScene(index.ToString()); }
    }
}
