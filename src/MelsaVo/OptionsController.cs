/*
 * Gives the scene's options window a single switch, reached through the static Instance set in
 * Awake. EnableOptionsWindows shows or hides the window set in the scene.
 */
using UnityEngine;

namespace MelsaVo
{
    public class OptionsController : MonoBehaviour
    {
        private static OptionsController instance;

        [SerializeField]
        private GameObject optionsWindow;

        #region Properties
        public static OptionsController Instance { get => instance; set => instance = value; }
        public GameObject OptionsWindow { get => optionsWindow; set => optionsWindow = value; }
        #endregion

        void Awake()
        {
            Instance = this;
        }

        public void EnableOptionsWindows(bool value)
        {
            OptionsWindow.SetActive(value);
        }
    }
}
