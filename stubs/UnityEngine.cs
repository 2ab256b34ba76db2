// Stand-in for the Unity engine, which is not rebuilt: the UnityEngine members the scripts call, and a plain
// player loop that the host drives a frame at a time. Where a device would show something, it prints a line.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        // As in Unity, a destroyed object equals null.
        public static bool operator ==(Object a, Object b) => ReferenceEquals(a, b) || (a is null || a.destroyed) && (b is null || b.destroyed);
        public static bool operator !=(Object a, Object b) => !(a == b);

        public static void Destroy(Object obj)
        {
            if (obj is not GameObject go) return;
            GameObject.scene.Remove(go);
            go.destroyed = true;
            go.components.ForEach(c => c.destroyed = true);
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            var clone = new GameObject(original.name + "(Clone)");
            Console.WriteLine($"Instantiate {clone.name} at {position}");
            return clone;
        }
    }

    public class Component : Object
    {
        internal bool started;

        internal void Send(string methodName) => GetType().GetMethod(methodName)?.Invoke(this, null);
    }

    public class MonoBehaviour : Component
    {
        public void Invoke(string methodName, float time) => StartCoroutine(After(time, methodName));

        IEnumerator After(float time, string methodName)
        {
            yield return new WaitForSeconds(time);
            Send(methodName);
        }

        // Runs the routine up to its first yield; the player loop resumes it when its wait is over.
        public void StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext()) PlayerLoop.waiting.Add((this, PlayerLoop.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0), routine));
        }
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class GameObject : Object
    {
        internal static List<GameObject> scene = new();
        internal List<Component> components = new();
        bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            scene.Add(this);
        }

        public void SetActive(bool value)
        {
            if (active != value) Console.WriteLine(name + (value ? " active" : " inactive"));
            active = value;
        }

        public Component AddComponent(string className) => AddComponent(Type.GetType(className));

        public Component AddComponent(Type componentType)
        {
            var component = (Component)Activator.CreateInstance(componentType);
            // Public GUIStyle fields are filled, as Unity's serializer fills them.
            foreach (var field in componentType.GetFields().Where(f => f.FieldType == typeof(GUIStyle))) field.SetValue(component, new GUIStyle());
            components.Add(component);
            component.Send("Awake");
            return component;
        }

        public static GameObject Find(string name) => scene.FirstOrDefault(go => go.active && go.name == name);
        public void SendMessage(string methodName) => components.ForEach(c => c.Send(methodName));
    }

    public struct Vector3
    {
        float x, y, z;
        public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);
        public override string ToString() => FormattableString.Invariant($"({x}, {y}, {z})");
    }

    public struct Quaternion
    {
        public static Quaternion identity;
    }

    public struct Rect
    {
        internal float x, y, width, height;
        public Rect(float x, float y, float width, float height) => (this.x, this.y, this.width, this.height) = (x, y, width, height);
        public override string ToString() => FormattableString.Invariant($"{x:0.#},{y:0.#} {width:0.#}x{height:0.#}");
    }

    public static class Screen
    {
        // The device's screen, in pixels; it changes when the device turns.
        public static int width = 1280, height = 720;
    }

    // Settings are kept in a file beside the program, so that they survive a restart.
    public static class PlayerPrefs
    {
        static readonly string path = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
        static Dictionary<string, string> values;

        internal static void Load() => values = File.Exists(path) ? File.ReadLines(path).Select(l => l.Split('=', 2)).ToDictionary(p => p[0], p => p[1]) : new();
        public static string GetString(string key) => values.GetValueOrDefault(key, "");
        public static void SetString(string key, string value) => values[key] = value;
        public static void Save() => File.WriteAllLines(path, values.Select(p => p.Key + "=" + p.Value));
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        internal static KeyCode? key;
        public static bool GetKeyDown(KeyCode keyCode) => key == keyCode;
    }

    public class Texture : Object { }
    public class Texture2D : Texture { }
    public class GUISkin : Object { }

    public class GUIStyleState
    {
        public Texture2D background;
    }

    public class GUIStyle
    {
        public GUIStyleState normal = new(), hover = new(), active = new();
    }

    public static class GUI
    {
        public static GUISkin skin;

        public static void DrawTexture(Rect position, Texture image)
        {
            if (PlayerLoop.look) Console.WriteLine($"texture {image?.name} {position}");
        }

        // True when this frame's tap falls inside the button.
        public static bool Button(Rect r, string text, GUIStyle style)
        {
            if (PlayerLoop.look) Console.WriteLine($"button {style.normal.background?.name} {r}");
            var (x, y) = PlayerLoop.tap;
            return x >= r.x && x < r.x + r.width && y >= r.y && y < r.y + r.height;
        }
    }

    // Images are PNG files in the Resources folder beside the program; a missing one gives null.
    public static class Resources
    {
        public static Object Load(string path, Type systemTypeInstance = null) =>
            File.Exists(Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png")) ? new Texture2D { name = path } : null;
    }

    public static class Application
    {
        public static void LoadLevel(int index)
        {
            Console.WriteLine("LoadLevel " + index);
            PlayerLoop.levelToLoad = index;
        }

        public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);

        public static void Quit()
        {
            Console.WriteLine("Quit");
            PlayerLoop.quit = true;
        }
    }

    public enum AndroidActivityIndicatorStyle { Large }

    public static class Handheld
    {
        static AndroidActivityIndicatorStyle style;
        public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle style) => Handheld.style = style;
        public static void StartActivityIndicator() => Console.WriteLine("ActivityIndicator " + style);
    }

    // Reaches a Java plugin by class name: the C# class in stubs/ whose full name is the Java class's.
    public class AndroidJavaObject
    {
        readonly object plugin;
        public AndroidJavaObject(string className) => plugin = Activator.CreateInstance(Type.GetType(className));
        public void Call(string methodName, params object[] args) => Call<object>(methodName, args);
        public T Call<T>(string methodName, params object[] args) => (T)plugin.GetType().GetMethod(methodName).Invoke(plugin, args);
    }

    // A frame lasts 0.1 s: Start before a component's first Update, then Update, due coroutines, one OnGUI pass that
    // sees the frame's tap, and last the level that LoadLevel asked for, once the objects of the level before are destroyed.
    static class PlayerLoop
    {
        public static float time;
        public static (float, float) tap;
        public static bool look, quit;
        public static int levelToLoad;
        public static Action[] levels;
        public static List<(MonoBehaviour owner, float due, IEnumerator routine)> waiting = new();

        public static void Start(params Action[] levels)
        {
            PlayerLoop.levels = levels;
            PlayerPrefs.Load();
            waiting.Clear();
            quit = false;
            LoadLevel(0);
        }

        // Runs one frame; false once the game has quit.
        public static bool Frame(bool look = false, float tapX = float.NaN, float tapY = float.NaN, KeyCode? key = null)
        {
            (PlayerLoop.look, tap, Input.key, levelToLoad) = (look, (tapX, tapY), key, -1);
            time += 0.1f;
            foreach (var component in Components())
            {
                if (!component.started) component.Send("Start");
                component.started = true;
                component.Send("Update");
            }
            foreach (var w in waiting.Where(w => w.due <= time).ToList())
                if (waiting.Remove(w) && w.owner != null) w.owner.StartCoroutine(w.routine);
            foreach (var component in Components()) component.Send("OnGUI");
            if (levelToLoad >= 0) LoadLevel(levelToLoad);
            return !quit;
        }

        static List<Component> Components() => GameObject.scene.SelectMany(go => go.components).ToList();

        static void LoadLevel(int index)
        {
            GameObject.scene.ToList().ForEach(Object.Destroy);
            levels[index]();
        }
    }
}
