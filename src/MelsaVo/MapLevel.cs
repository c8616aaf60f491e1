/*
 * One level slot in the map's context window. MapController sets Id and calls Initialize, which
 * reads that level's saved data from the current profile, toggles the closed, open, available and
 * passed visuals, lights stars and writes the number. A click loads gameplay for the level when no
 * window or dialog is active and the level is available or open.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.UI;

namespace MelsaVo
{
    public class MapLevel : MonoBehaviour
    {
        [SerializeField]
        private int id;

        [Space(25)]
        [SerializeField]
        private LevelData levelData;

        [Space(25)]
        [Header("Lock Level Window")]
        [SerializeField]
        private GameObject lockLevelWindow;
        [SerializeField]
        private GameObject uiBlocker;

        [Space(25)]
        [Header("Components")]
        [SerializeField]
        private GameObject closedStateObject;
        [Space(25)]
        [SerializeField]
        private GameObject openStateObject;
        [Space(25)]
        [SerializeField]
        private GameObject availableStateObject;
        [Space(25)]
        [SerializeField]
        private GameObject passedStateObject;
        [Space(25)]
        [SerializeField]
        private List<GameObject> starsObjects;
        [Space(25)]
        [SerializeField]
        private List<TMP_Text> levelNumberTexts;

        public int Id { get => id; set => id = value; }
        public LevelData LevelData { get => levelData; set => levelData = value; }
        public GameObject LockLevelWindow { get => lockLevelWindow; set => lockLevelWindow = value; }
        public GameObject UIBlocker { get => uiBlocker; set => uiBlocker = value; }
        public GameObject ClosedStateObject { get => closedStateObject; set => closedStateObject = value; }
        public GameObject OpenStateObject { get => openStateObject; set => openStateObject = value; }
        public GameObject AvailableStateObject { get => availableStateObject; set => availableStateObject = value; }
        public GameObject PassedStateObject { get => passedStateObject; set => passedStateObject = value; }
        public List<GameObject> StarsObjects { get => starsObjects; set => starsObjects = value; }
        public List<TMP_Text> LevelNumberTexts { get => levelNumberTexts; set => levelNumberTexts = value; }

        /// <summary>
        /// Needs Id set first. Data is fetched again on every call, so reusing a slot for another
        /// level only requires a new Id followed by Initialize.
        /// </summary>
        public void Initialize()
        {
            LevelData = ProfilesController.Instance.CurrentProfile.GetLevelData(Id);

            ClosedStateObject.SetActive(!LevelData.IsOpen);
            OpenStateObject.SetActive(LevelData.IsOpen);
            AvailableStateObject.SetActive(LevelData.IsAvailable);
            // The passed visual appears only on open levels.
            PassedStateObject.SetActive(LevelData.IsOpen && LevelData.IsPassed);

            // All stars are cleared first because EnableLCWindow reuses these slots across groups.
            // Then the first StarsCount are lit, so a count of 2 lights indices 0 and 1;
            // StarsCount must not exceed the size of StarsObjects.
            for (int i = 0; i < StarsObjects.Count; i++)
            {
                StarsObjects[i].SetActive(false);
            }

            for (int i = 0; i < LevelData.StarsCount; i++)
            {
                StarsObjects[i].SetActive(true);
            }

            for (int i = 0; i < LevelNumberTexts.Count; i++)
            {
                LevelNumberTexts[i].text = Id.ToString();
            }
        }

        public void RequestLoadLevel()
        {
            // Available and open levels load the same way, and a level that is neither does
            // nothing.
            if (LevelData.IsAvailable)
            {
                AudioController.Instance.PlaySound(AudioKey.Click1);

                ProfilesController.Instance.CurrentProfile.SetCurrentLevel(Id);

                ScenesController.LoadSceneAsync(Scenes.Gameplay);

                return;
            }
            else if (LevelData.IsOpen)
            {
                AudioController.Instance.PlaySound(AudioKey.Click1);

                ProfilesController.Instance.CurrentProfile.SetCurrentLevel(Id);

                ScenesController.LoadSceneAsync(Scenes.Gameplay);
            }
        }

        private void OnMouseDown()
        {
            if (!Game.Instance.AnyWindowActive && !DialogsController.Instance.DialogIsActive())
            {
                RequestLoadLevel();
            }
        }

        /// <summary>
        /// Invokes the callback after the given delay, and a null callback is skipped.
        /// </summary>
        IEnumerator Wait(float time, UnityEngine.Events.UnityAction callback)
        {
            yield return new WaitForSeconds(time);

            callback?.Invoke();
        }
    }
}
