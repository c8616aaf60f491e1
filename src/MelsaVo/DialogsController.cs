/*
 * Plays dialog pages in a window. Initialize picks the first autoplay page that the current
 * profile has not yet seen and whose level is in the state the page asks for, then starts it.
 * ShowStep shows a step's localized text and locks clicks for a while. OnClickDialog advances the
 * page; when IncreaseStep returns false, it marks the page as shown in the profile, hides the
 * window and fires the page's end event.
 */
using System.Collections.Generic;
using UnityEngine;
using TMPro;

namespace MelsaVo
{
    /// <summary>
    /// Plays the map's dialog pages step by step in the dialog window.
    /// </summary>
    public class DialogsController : MonoBehaviour
    {
        private static DialogsController instance;

        [SerializeField]
        private List<DialogPage> dialogPages;
        [Space(25)]
        [SerializeField]
        private GameObject dialogWindow;
        [SerializeField]
        private TMP_Text dialogText;
        [HideInInspector]
        private DialogPage currentPage;
        [HideInInspector]
        private bool isClickAvailable = true;

        #region Properties
        public static DialogsController Instance { get => instance; set => instance = value; }
        public List<DialogPage> DialogPages { get => dialogPages; set => dialogPages = value; }
        public GameObject DialogWindow { get => dialogWindow; set => dialogWindow = value; }
        public TMP_Text DialogText { get => dialogText; set => dialogText = value; }
        public DialogPage CurrentPage { get => currentPage; set => currentPage = value; }
        public bool IsClickAvailable { get => isClickAvailable; set => isClickAvailable = value; }
        #endregion

        void Awake()
        {
            Instance = this;
        }

        /// <summary>
        /// Starts the first autoplay page, not yet shown, whose level is in the state that it asks
        /// for.
        /// </summary>
        public void Initialize()
        {
            foreach (DialogPage page in DialogPages)
            {
                if (page.Autoplay && !ProfilesController.Instance.CurrentProfile.GetDialogsShowedStateWithId(page.Id).Achieved && IsLevelInState(page))
                {
                    CurrentPage = page;
                    page.Initialize();
                    return;
                }
            }
        }

        private bool IsLevelInState(DialogPage page)
        {
            LevelData levelData = ProfilesController.Instance.CurrentProfile.GetLevelData(page.LevelIdToAvailable);

            // A level with no data in the profile never matches, so its page is not autoplayed.
            if (levelData == null)
            {
                return false;
            }

            switch (page.LevelToAvailableState)
            {
                case LevelStates.Open:
                    return levelData.IsOpen;
                case LevelStates.Available:
                    return levelData.IsAvailable;
                // Any state other than Open or Available is checked as Passed.
                default:
                    return levelData.IsPassed;
            }
        }

        /// <summary>
        /// Clicks are locked for the step's LockClickTime seconds.
        /// </summary>
        public void ShowStep(DialogStep step)
        {
            DialogWindow.SetActive(true);
            DialogText.text = Localizator.GetText(step.TextKey);

            // Invoke finds UnLockClick by name after LockClickTime seconds, so renaming that
            // method would leave clicks locked.
            IsClickAvailable = false;
            Invoke("UnLockClick", step.LockClickTime);
        }

        public void UnLockClick()
        {
            IsClickAvailable = true;
        }

        public bool DialogIsActive()
        {
            return CurrentPage != null;
        }

        /// <summary>
        /// The dialog window's click: the next step, or after the last one the page ends.
        /// </summary>
        public void OnClickDialog()
        {
            // While clicks are locked, the short circuit skips IncreaseStep, so a locked click
            // does not advance the page.
            if (!IsClickAvailable || CurrentPage.IncreaseStep())
            {
                return;
            }

            // The page is kept before CurrentPage is cleared, so listeners of its end event
            // already see DialogIsActive return false.
            DialogPage page = CurrentPage;

            // Marking the page as shown stops Initialize from autoplaying it again.
            ProfilesController.Instance.CurrentProfile.SetDialogsShowedStateWithId(page.Id, true);
            DialogWindow.SetActive(false);
            CurrentPage = null;

            if (page.EndDialogEvent != null)
            {
                page.EndDialogEvent.Invoke();
            }
        }
    }
}
