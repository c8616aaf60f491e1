// Stand-in for Unity's UI, events, scene management and TextMesh Pro, with only the members that
// the game's scripts, example/ and tests/ call.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Color color { get; set; } = Color.white;
        public Sprite sprite { get; set; }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> calls = new List<UnityAction>();

        public void AddListener(UnityAction call) => calls.Add(call);

        public void Invoke() => calls.ToList().ForEach(call => call());
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        static Scene activeScene;

        // Raised where the host builds the scene that loaded.
        public static event Action<Scene> sceneLoaded;

        public static Scene GetActiveScene() => activeScene;

        /// <summary>
        /// Swaps the scene at once, before returning; Unity finishes a LoadScene only in the next
        /// frame.
        /// </summary>
        public static void LoadScene(string sceneName)
        {
            foreach (GameObject root in GameObject.roots.Where(go => !go.persistent).ToList())
            {
                Object.Destroy(root);
            }
            activeScene = new Scene { name = sceneName };
            sceneLoaded?.Invoke(activeScene);
        }

        /// <summary>
        /// Synchronous and returns nothing here, where Unity's returns an AsyncOperation.
        /// </summary>
        public static void LoadSceneAsync(string sceneName) => LoadScene(sceneName);
    }
}

namespace TMPro
{
    using UnityEngine;

    public enum FontStyles
    {
        Normal, Bold
    }

    public class TMP_FontAsset : Object
    {
    }

    public class TMP_Text : Behaviour
    {
        public string text { get; set; }
        public float fontSize { get; set; }
        public Color color { get; set; } = Color.white;
        public TMP_FontAsset font { get; set; }
        public FontStyles fontStyle { get; set; }
    }

    public class TextMeshProUGUI : TMP_Text
    {
    }
}
