/*
 * Gives the scene's store window a single switch, reached through the static Instance set in
 * Awake. EnableStoreWindow shows or hides the window set in the scene.
 */
using UnityEngine;

namespace MelsaVo
{
    public class StoreController : MonoBehaviour
    {
        private static StoreController instance;

        [SerializeField]
        private GameObject storeWindow;

        #region Properties
        public static StoreController Instance { get => instance; set => instance = value; }
        public GameObject StoreWindow { get => storeWindow; set => storeWindow = value; }
        #endregion

        void Awake()
        {
            Instance = this;
        }

        public void EnableStoreWindow(bool value)
        {
            StoreWindow.SetActive(value);
        }
    }
}
