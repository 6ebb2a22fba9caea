// Stand-in for the Unity engine (UnityEngine), which is the host of these scripts and is not rebuilt:
// only the members that the scripts call, and Player, the player loop that Unity would run.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine.SocialPlatforms { }

namespace UnityEngine {

    public class Object {
        public string name { get; set; }

        /// <summary>
        /// Only a GameObject is queued, and it leaves at the end of the frame; Destroy on a
        /// component or asset does nothing in this stub, whereas Unity removes that component or
        /// asset.
        /// </summary>
        public static void Destroy(Object obj) {
            if (obj is GameObject gameObject) Player.destroyed.Add(gameObject);
        }

        /// <summary>
        /// The cast makes a component passed here throw in this stub, where Unity keeps that
        /// component's whole GameObject.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) {
            ((GameObject)target).keep = true;
        }
    }

    public class GameObject : Object {
        internal readonly List<Component> components = new List<Component>();
        internal bool keep;

        public GameObject(string name) {
            this.name = name;
            AddComponent<Transform>();
            Player.objects.Add(this);
        }

        public bool activeSelf { get; private set; } = true;
        public bool active { get { return activeSelf; } set { activeSelf = value; } }
        public GameObject gameObject { get { return this; } }
        public Transform transform { get { return GetComponent<Transform>(); } }

        public void SetActive(bool value) {
            activeSelf = value;
        }

        public T GetComponent<T>() where T : Component {
            return components.OfType<T>().FirstOrDefault();
        }

        /// <summary>
        /// Awake is not called here but at the next Live pass, in Load or Frame, unlike Unity,
        /// which calls Awake during AddComponent on an active object.
        /// </summary>
        public T AddComponent<T>() where T : Component, new() {
            var component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }
    }

    public class Component : Object {
        internal bool awoken, started;
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
    }

    public class Transform : Component {
        public Vector3 position;
        public Vector3 eulerAngles;

        /// <summary>
        /// Adds the angles axis by axis and wraps each into 0 to 360, so 359 + 2 gives 1; Unity
        /// composes a rotation about the local axes instead, so results differ once more than one
        /// axis turns.
        /// </summary>
        public void Rotate(Vector3 eulers) {
            eulerAngles = new Vector3(Wrap(eulerAngles.x + eulers.x), Wrap(eulerAngles.y + eulers.y), Wrap(eulerAngles.z + eulers.z));
        }

        static float Wrap(float angle) {
            return (angle % 360 + 360) % 360;
        }
    }

    public class MonoBehaviour : Component {
        public void StartCoroutine(IEnumerator routine) {
            var timer = new Player.Timer { owner = this, routine = routine };
            Player.timers.Add(timer);
            timer.Step();
        }

        public void Invoke(string methodName, float time) {
            Player.timers.Add(new Player.Timer { owner = this, method = methodName, at = Player.now + time });
        }

        public static void print(object message) {
            Debug.Log(message);
        }
    }

    public struct Vector3 {
        public float x, y, z;
        public static Vector3 up { get { return new Vector3(0, 1, 0); } }

        public Vector3(float x, float y, float z) {
            this.x = x; this.y = y; this.z = z;
        }

        public override string ToString() {
            return "(" + x + ", " + y + ", " + z + ")";
        }
    }

    public struct Rect {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height) {
            this.x = x; this.y = y; this.width = width; this.height = height;
        }

        public bool Contains(float px, float py) {
            return px >= x && px < x + width && py >= y && py < y + height;
        }

        public override string ToString() {
            return x.ToString("0.#") + "," + y.ToString("0.#") + " " + width.ToString("0.#") + "x" + height.ToString("0.#");
        }
    }

    public class Texture : Object { }
    public class Texture2D : Texture { }
    public class AudioClip : Object { }
    public class AnimationClip : Object { }

    public class AudioSource : Component {
        public float volume = 1;

        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) {
            Debug.Log("play clip " + clip?.name + " at " + position);
        }
    }

    public static class AudioListener {
        public static bool pause;
    }

    public class AnimationState {
        public string name;
        public float speed = 1;
    }

    public class Animation : Component, IEnumerable {
        readonly List<AnimationState> states = new List<AnimationState>();

        public AnimationState this[string name] { get { return states.Find(s => s.name == name); } }

        /// <summary>
        /// The clip argument is ignored; only a state with the new name and speed 1 is kept.
        /// </summary>
        public void AddClip(AnimationClip clip, string newName) {
            states.Add(new AnimationState { name = newName });
        }

        public IEnumerator GetEnumerator() {
            return states.GetEnumerator();
        }
    }

    public class GUIStyleState {
        public Texture2D background;
    }

    public class GUIStyle {
        public string name = string.Empty;
        public int fontSize;
        public GUIStyleState normal = new GUIStyleState(), hover = new GUIStyleState(), active = new GUIStyleState();
    }

    public enum EventType { Repaint }

    /// <summary>The event OnGUI handles: here OnGUI runs once a frame, as its repaint.</summary>
    public class Event {
        public static readonly Event current = new Event();
        public EventType type = EventType.Repaint;
    }

    public class GUISkin : Object {
        public GUIStyle[] customStyles = new GUIStyle[0];
    }

    /// <summary>
    /// Records what each frame draws, and gives the frame's click to the first button that holds it.
    /// </summary>
    public static class GUI {
        public static GUISkin skin;

        public static void DrawTexture(Rect position, Texture image) {
            if (image == null)
                Debug.Log("warning: DrawTexture at " + position + " has no texture");
            else
                Player.Drawn.Add("texture " + image.name + " at " + position);
        }

        public static void Label(Rect position, string text, GUIStyle style) {
            Draw("label", Quote(text), position, style);
        }

        public static bool Button(Rect position, string text, GUIStyle style) {
            Draw("button", Quote(text), position, style);
            return Press(position);
        }

        public static bool Button(Rect position, Texture image, GUIStyle style) {
            Draw("button", image?.name, position, style);
            return Press(position);
        }

        static string Quote(string text) {
            return string.IsNullOrEmpty(text) ? null : "\"" + text.Replace("\n", "\\n") + "\"";
        }

        /// <summary>A button shows its content, else its style's normal background, else its style's name.</summary>
        static void Draw(string kind, string content, Rect position, GUIStyle style) {
            Player.Drawn.Add(kind + " " + (content ?? style.normal.background?.name ?? style.name) + " at " + position
                + (style.fontSize > 0 ? " size " + style.fontSize : string.Empty));
        }

        static bool Press(Rect position) {
            if (Player.click == null || !position.Contains(Player.click.Value.x, Player.click.Value.y))
                return false;
            Player.click = null;
            return true;
        }
    }

    public static class Screen {
        /// <summary>
        /// A fixed 1280 by 720, unlike Unity, which reports the real screen size.
        /// </summary>
        public static int width = 1280, height = 720;
    }

    public static class Mathf {
        public static int Min(int a, int b) {
            return Math.Min(a, b);
        }

        public static int CeilToInt(float f) {
            return (int)Math.Ceiling(f);
        }
    }

    public enum KeyCode { Escape }

    public static class Input {
        public static bool GetKeyUp(KeyCode key) {
            return Player.key == key;
        }
    }

    public static class Application {
        public static bool isEditor { get { return false; } }
        public static int loadedLevel { get; internal set; }

        public static void LoadLevel(int index) {
            Player.pendingLevel = index;
        }

        public static void LoadLevel(string name) {
            LoadLevel(Player.scenes.FindIndex(s => s.name == name));
        }

        public static void OpenURL(string url) {
            Debug.Log("open URL " + url);
        }

        public static void Quit() {
            Debug.Log("quit");
            Player.quit = true;
        }
    }

    public enum AndroidActivityIndicatorStyle { Large }

    public static class Handheld {
        public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle style) {
            Debug.Log("activity indicator style " + style);
        }

        public static void StartActivityIndicator() {
            Debug.Log("activity indicator started");
        }

        public static void StopActivityIndicator() {
            Debug.Log("activity indicator stopped");
        }
    }

    public class WaitForSeconds {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) {
            this.seconds = seconds;
        }
    }

    public static class Resources {
        /// <summary>
        /// Finds Resources/NAME.png beside the program, wherever it runs.
        /// </summary>
        public static Object Load(string path) {
            // Only a .png file is looked for, and it yields an empty Texture2D; Unity loads any
            // asset type from a Resources folder.
            return File.Exists(Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png")) ? new Texture2D { name = path } : null;
        }
    }

    public static class Time {
        /// <summary>
        /// A fixed 1/30 second per frame in this stub, unlike Unity's measured frame time, so a
        /// one-second Run is 30 frames.
        /// </summary>
        public static float deltaTime { get { return 1f / 30; } }
    }

    public static class Debug {
        public static void Log(object message) {
            Console.WriteLine(message);
        }
    }

    /// <summary>
    /// Every key as a string, kept in the file PlayerPrefs.txt in the working folder by Save and read
    /// back at the next start.
    /// </summary>
    public static class PlayerPrefs {
        const string FileName = "PlayerPrefs.txt";
        static readonly Dictionary<string, string> values = File.Exists(FileName)
            ? File.ReadAllLines(FileName).Select(l => l.Split('=', 2)).ToDictionary(p => p[0], p => p[1])
            : new Dictionary<string, string>();

        public static string GetString(string key) {
            return values.TryGetValue(key, out var value) ? value : string.Empty;
        }

        public static void SetString(string key, string value) {
            values[key] = value;
        }

        /// <summary>
        /// Ints and strings share one string store here, so GetInt parses a value set by SetString;
        /// Unity keeps the two types apart.
        /// </summary>
        public static int GetInt(string key) {
            return int.TryParse(GetString(key), out var value) ? value : 0;
        }

        public static void SetInt(string key, int value) {
            values[key] = value.ToString();
        }

        /// <summary>
        /// Only this writes the file in this stub; Unity also writes the preferences when the
        /// application quits.
        /// </summary>
        public static void Save() {
            File.WriteAllLines(FileName, values.Select(p => p.Key + "=" + p.Value));
        }
    }

    /// <summary>
    /// The player loop that Unity runs: scenes registered by the host, loaded at the end of a frame;
    /// each frame Start, Update, timers (coroutines and Invoke), OnGUI, the ad networks' answers to
    /// the frame before, then Destroys and a level load.
    /// </summary>
    public static class Player {
        internal static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<GameObject> destroyed = new List<GameObject>();
        internal static readonly List<Timer> timers = new List<Timer>();
        internal static readonly List<Action> nextFrame = new List<Action>();
        internal static double now;
        internal static KeyCode? key;
        internal static (float x, float y)? click;
        internal static int? pendingLevel;

        /// <summary>The last frame's level, then what the GUI drew in it.</summary>
        public static readonly List<string> Drawn = new List<string>();
        public static bool quit;

        public static IEnumerable<GameObject> Objects { get { return objects.Where(o => o.activeSelf); } }

        public static void AddScene(string name, Action build) {
            scenes.Add((name, build));
        }

        /// <summary>
        /// Destroys every object not kept by DontDestroyOnLoad, builds the scene, then wakes its objects.
        /// </summary>
        public static void Load(int index) {
            foreach (var gameObject in objects.Where(o => !o.keep).ToList())
                Remove(gameObject);
            scenes[index].build();
            Application.loadedLevel = index;
            Live();
        }

        /// <summary>
        /// Runs one frame; a key released or a click (GUI coordinates) is given to this frame alone.
        /// </summary>
        public static void Frame(KeyCode? key = null, (float x, float y)? click = null) {
            Player.key = key;
            Player.click = click;
            now += Time.deltaTime;
            Drawn.Clear();
            Drawn.Add("-- frame, level " + Application.loadedLevel);
            var answers = nextFrame.ToList();
            nextFrame.Clear();
            foreach (var component in Live().Where(c => !c.started)) {
                component.started = true;
                Call(component, "Start");
            }
            foreach (var component in Live())
                Call(component, "Update");
            foreach (var timer in timers.Where(t => t.at <= now + 1e-6).ToList())
                if (timers.Contains(timer)) timer.Step();
            foreach (var component in Live())
                Call(component, "OnGUI");
            answers.ForEach(answer => answer());
            Player.key = null;
            Player.click = null;
            destroyed.ForEach(Remove);
            destroyed.Clear();
            if (pendingLevel != null) {
                int level = pendingLevel.Value;
                pendingLevel = null;
                Load(level);
            }
        }

        /// <summary>Runs frames for the given number of seconds.</summary>
        public static void Run(float seconds) {
            for (int i = (int)Math.Round(seconds / Time.deltaTime); i > 0 && !quit; i--)
                Frame();
        }

        static void Remove(GameObject gameObject) {
            objects.Remove(gameObject);
            timers.RemoveAll(t => t.owner.gameObject == gameObject);
        }

        /// <summary>The components of the active objects, each woken by Awake once.</summary>
        static List<Component> Live() {
            var live = Objects.SelectMany(o => o.components).ToList();
            foreach (var component in live.Where(c => !c.awoken)) {
                component.awoken = true;
                Call(component, "Awake");
            }
            return live;
        }

        static void Call(object target, string method) {
            target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes)
                ?.Invoke(target, BindingFlags.DoNotWrapExceptions, null, null, null);
        }

        /// <summary>A coroutine, or a method called by Invoke, due at a time.</summary>
        internal class Timer {
            public MonoBehaviour owner;
            public IEnumerator routine;
            public string method;
            public double at;

            public void Step() {
                if (routine == null) {
                    timers.Remove(this);
                    Call(owner, method);
                } else if (routine.MoveNext()) {
                    at = now + ((routine.Current as WaitForSeconds)?.seconds ?? 0);
                } else {
                    timers.Remove(this);
                }
            }
        }
    }
}
