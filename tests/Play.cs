using Example;
using MelsaVo;
using UnityEngine;
using Xunit;

// The stand-in's world is one static whole, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Runs the game on the stand-in host as example/ builds it.
    /// </summary>
    static class Play
    {
        public static Profile Profile => ProfilesController.Instance.CurrentProfile;
        public static string Scene => ScenesController.GetActiveSceneName();
        public static MapController Map => MapController.Instance;

        /// <summary>
        /// A new game from the Loader scene into the Map scene, with the first comic and dialog
        /// open.
        /// </summary>
        public static void Boot()
        {
            DestroyKeptObjects();
            GameHost.Start();
        }

        public static void DestroyKeptObjects()
        {
            foreach (Component kept in new Component[] { Game.Instance, ProfilesController.Instance, AudioController.Instance })
            {
                if (kept != null) UnityEngine.Object.Destroy(kept.gameObject);
            }
        }

        public static void ReloadMap()
        {
            ScenesController.LoadScene(Scenes.Map);
            Host.PlayFrame();
        }

        public static void Click(string name) => GameHost.Deliver(name);

        public static T Find<T>(string name) => GameObject.Find(name).GetComponent<T>();

        public static void CloseComicAndDialog()
        {
            Click("Comic 1");
            Click("Comic 1");
            Click("Dialog Window");
            Click("Dialog Window");
        }

        /// <summary>
        /// A new root object, inactive until the test has set it up, as the host builds scenes.
        /// </summary>
        public static GameObject Build(string name)
        {
            var gameObject = new GameObject(name);
            gameObject.SetActive(false);
            return gameObject;
        }
    }
}
