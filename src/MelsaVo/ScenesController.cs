/*
 * Holds the scene names and wraps SceneManager, so the game's scripts load scenes by name,
 * synchronously or asynchronously, and read the active scene's name. The names must match the
 * scenes the host builds; the example host acts on Loader and Map.
 */
using UnityEngine.SceneManagement;

namespace MelsaVo
{
    public static class Scenes
    {
        public const string Loader = "Loader";
        public const string Map = "Map";
        public const string Gameplay = "Gameplay";
    }

    public static class ScenesController
    {
        public static void LoadScene(string name)
        {
            SceneManager.LoadScene(name);
        }

        public static void LoadSceneAsync(string name)
        {
            SceneManager.LoadSceneAsync(name);
        }

        public static string GetActiveSceneName()
        {
            return SceneManager.GetActiveScene().name;
        }
    }
}
