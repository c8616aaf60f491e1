/*
 * Shows a tutorial page's steps in its window. EnablePage finds the page by id, rewinds it to step
 * 0 and shows that step. Each OnClickTutorial moves one step on, and past the last step Reset
 * clears the current page and hides the window. TutorialIsActive reports whether a page is open.
 */
using System.Collections.Generic;
using UnityEngine;
using TMPro;

namespace MelsaVo
{
    /// <summary>
    /// Shows a tutorial page's step texts in the tutorial window, one a click.
    /// </summary>
    public class TutorialController : MonoBehaviour
    {
        private static TutorialController instance;

        [SerializeField]
        private List<DialogPage> pages;
        [Space(25)]
        [SerializeField]
        private GameObject tutorialWindow;
        [SerializeField]
        private TMP_Text tutorialText;
        [HideInInspector]
        private DialogPage currentPage;
        [HideInInspector]
        private bool isClickAvailable = true;

        #region Properties
        public static TutorialController Instance { get => instance; set => instance = value; }
        public List<DialogPage> Pages { get => pages; set => pages = value; }
        public GameObject TutorialWindow { get => tutorialWindow; set => tutorialWindow = value; }
        public TMP_Text TutorialText { get => tutorialText; set => tutorialText = value; }
        public bool IsClickAvailable { get => isClickAvailable; set => isClickAvailable = value; }
        #endregion

        void Awake()
        {
            Instance = this;
        }

        public void EnablePage(int id)
        {
            // The id must match a page in Pages; Find gives null otherwise, and the next line then
            // throws.
            currentPage = Pages.Find(x => x.Id == id);
            currentPage.CurrentStep = 0;

            ShowStep();
        }

        private void ShowStep()
        {
            TutorialWindow.SetActive(true);
            TutorialText.text = Localizator.GetText(currentPage.DialogSteps[currentPage.CurrentStep].TextKey);
        }

        /// <summary>
        /// The tutorial window's click: the next step, or after the last one the page closes.
        /// </summary>
        public void OnClickTutorial()
        {
            if (!IsClickAvailable)
            {
                return;
            }

            // With two steps, a click at step 0 shows step 1. The next click makes it 2, which is
            // not below the count of 2, so Reset closes the page.
            currentPage.CurrentStep++;

            if (currentPage.CurrentStep < currentPage.DialogSteps.Count)
            {
                ShowStep();
            }
            else
            {
                Reset();
            }
        }

        public bool TutorialIsActive()
        {
            return currentPage != null;
        }

        public void UnLockClick()
        {
            IsClickAvailable = true;
        }

        public void Reset()
        {
            currentPage = null;
            TutorialWindow.SetActive(false);
        }
    }
}
