/*
 * While enabled, the pause window locks clicks in any open dialog page or active tutorial, sets
 * the game's window flag and pauses music, and disabling it undoes each step. FixedUpdate sets the
 * flag again on every physics step, so the flag stays set while the window is active even if other
 * code clears it.
 */
using UnityEngine;

namespace MelsaVo
{
    public class WindowPause : Window
    {
        void OnEnable()
        {
            if (DialogsController.Instance != null)
            {
                if (DialogsController.Instance.CurrentPage != null)
                {
                    DialogsController.Instance.IsClickAvailable = false;
                }
            }

            if (TutorialController.Instance!=null)
            {
                if (TutorialController.Instance.TutorialIsActive())
                {
                    TutorialController.Instance.IsClickAvailable = false;
                }
            }

            Game.Instance.AnyWindowActive = true;

            AudioController.Instance.PauseTrack();
        }

        void OnDisable()
        {
            if (DialogsController.Instance != null)
            {
                if (DialogsController.Instance.CurrentPage != null)
                {
                    DialogsController.Instance.UnLockClick();
                }
            }

            if (TutorialController.Instance != null)
            {
                if (TutorialController.Instance.TutorialIsActive())
                {
                    TutorialController.Instance.UnLockClick();
                }
            }

            Game.Instance.AnyWindowActive = false;

            AudioController.Instance.ResumeTrack();
        }

        private void FixedUpdate()
        {
            Game.Instance.AnyWindowActive = true;
        }

        /// <summary>
        /// Resumes music before destroying the object. Destroying it also runs OnDisable, which
        /// unlocks clicks and clears the window flag.
        /// </summary>
        public void Destroy()
        {
            AudioController.Instance.ResumeTrack();

            Destroy(gameObject);
        }
    }
}
