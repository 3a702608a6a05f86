// Stand-in for the Unity engine: the host surface that the example and the tests drive, doing what the
// Unity player and the scene would do: reset the world, make prefabs, step frames, set the pointer and
// deliver the messages Unity and NGUI send (OnClick, OnDrag, OnPress, animation events, ...).
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Host
    {
        public const float FrameTime = 1 / 60f;
        public static readonly List<string> Errors = new List<string>();
        public static readonly List<string> LoadedScenes = new List<string>();

        // A new launch: an empty scene, time at zero, PlayerPrefs read again from dataPath (when given).
        public static void Reset(string dataPath = null)
        {
            World.Reset();
            Physics.Reset();
            if (dataPath != null) Application.persistentDataPath = dataPath;
            PlayerPrefs.Reload();
            Time.time = 0; Time.timeScale = 1; Time.frameCount = 0;
            Input.wanted = Input.held = Input.down = Input.up = false;
            Input.mousePosition = Vector3.zero;
            Application.loadedLevelName = "";
            Application.OpenedURLs.Clear();
            Errors.Clear();
            LoadedScenes.Clear();
        }

        // An object kept out of the scene, to be copied with Instantiate.
        public static GameObject Prefab(string name)
        {
            GameObject g = new GameObject(name);
            g.prefab = true;
            return g;
        }

        public static void Step(int frames = 1)
        {
            for (int i = 0; i < frames; i++) World.Frame(FrameTime);
        }
        public static void Run(float seconds)
        {
            Step(System.Math.Max(1, Mathf.RoundToInt(seconds / FrameTime)));
        }

        // The pointer (mouse or the first touch) for the frames that follow.
        public static void Pointer(float x, float y, bool down)
        {
            Input.mousePosition = new Vector3(x, y, 0);
            Input.wanted = down;
        }

        public static void Send(GameObject target, string message, object value = null)
        {
            target.SendMessage(message, value, SendMessageOptions.DontRequireReceiver);
        }
    }
}
