/*
 * Runs a coroutine that shows each splash screen in list order for ShowTime seconds, hiding it
 * before the next, and then starts loading the Map scene asynchronously. Initialize starts the
 * coroutine; Awake sets the static Instance.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace MelsaVo
{
    /// <summary>
    /// Shows the splash screens one after another, then loads the map.
    /// </summary>
    public class SplashScreensController : MonoBehaviour
    {
        private static SplashScreensController instance;

        [SerializeField]
        private List<GameObject> splashScreens;
        [Space(25)]
        [SerializeField]
        private float showTime = 2f;

        #region Properties
        public static SplashScreensController Instance { get => instance; set => instance = value; }
        public List<GameObject> SplashScreens { get => splashScreens; set => splashScreens = value; }
        public float ShowTime { get => showTime; set => showTime = value; }
        #endregion

        void Awake()
        {
            Instance = this;
        }

        public void Initialize()
        {
            StartCoroutine(ShowSplashScreens());
        }

        IEnumerator ShowSplashScreens()
        {
            foreach (GameObject splashScreen in SplashScreens)
            {
                splashScreen.SetActive(true);
                // With the default 2 seconds and two screens, the map starts loading about 4
                // seconds after Initialize. An empty list goes straight to loading the map.
                yield return new WaitForSeconds(ShowTime);
                splashScreen.SetActive(false);
            }

            ScenesController.LoadSceneAsync(Scenes.Map);
        }
    }
}
