/*
 * A map button for a group of levels, keyed by Id in the current profile. On enable it picks
 * normal, hover and pressed sprites for the saved star count, records whether the level is open,
 * writes the Id as its label and shows the open-state object. MapController reads IsOpen before
 * opening its context window and drives the animator when worlds unlock. LevelStart loads gameplay
 * for the Id unless a window or dialog blocks it.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

namespace MelsaVo
{
    public class MapLevelGroup : MonoBehaviour
    {
        [Space(25)]
        [SerializeField]
        private LevelData levelData;
        public int Id;
        [HideInInspector]
        public bool IsOpen;

        [Space(25)]
        public GameObject OpenState;
        public GameObject ClosedState;
        public RectTransform rectTransform;
        public TMP_Text NumberStars;
        public Animator animator;
        public List<Sprite> zeroStars;
        public List<Sprite> oneStars;
        public List<Sprite> twoStars;
        public List<Sprite> threeStars;
        public ButtonState buttonState;

        public LevelData LevelData { get => levelData; set => levelData = value; }

        private void Awake()
        {
            // Forces the label font size to 14 on Awake, overriding any inspector value.
            NumberStars.fontSize = 14;
        }

        /// <summary>
        /// Star counts outside 0 to 3 leave the previous sprites in place. Each star list needs at
        /// least three sprites, in the order normal, hover, pressed.
        /// </summary>
        public void Initialize()
        {
            Debug.Log("OnEnable");
            LevelData = ProfilesController.Instance.CurrentProfile.GetLevelData(Id);

            switch (LevelData.StarsCount)
            {
                case 0:
                    buttonState.Normal = zeroStars[0];
                    buttonState.Hover = zeroStars[1];
                    buttonState.Pressed = zeroStars[2];
                    break;
                case 1:
                    buttonState.Normal = oneStars[0];
                    buttonState.Hover = oneStars[1];
                    buttonState.Pressed = oneStars[2];
                    break;
                case 2:
                    buttonState.Normal = twoStars[0];
                    buttonState.Hover = twoStars[1];
                    buttonState.Pressed = twoStars[2];
                    break;
                case 3:
                    buttonState.Normal = threeStars[0];
                    buttonState.Hover = threeStars[1];
                    buttonState.Pressed = threeStars[2];
                    break;
            }
            buttonState.Enabled();
        }

        /// <summary>
        /// IsOpen follows the open state saved for the level with the same Id.
        /// </summary>
        public void InitializeNumberStars()
        {
            LevelData levelData = ProfilesController.Instance.CurrentProfile.GetLevelData(Id);

            IsOpen = levelData.IsOpen;
            // Closed levels keep the sprites that Initialize already assigned.
            if (levelData.IsOpen == true)
            {
                switch (levelData.StarsCount)
                {
                    case 0:
                        buttonState.Normal = zeroStars[0];
                        buttonState.Hover = zeroStars[1];
                        buttonState.Pressed = zeroStars[2];
                        break;
                    case 1:
                        buttonState.Normal = oneStars[0];
                        buttonState.Hover = oneStars[1];
                        buttonState.Pressed = oneStars[2];
                        break;
                    case 2:
                        buttonState.Normal = twoStars[0];
                        buttonState.Hover = twoStars[1];
                        buttonState.Pressed = twoStars[2];
                        break;
                    case 3:
                        buttonState.Normal = threeStars[0];
                        buttonState.Hover = threeStars[1];
                        buttonState.Pressed = threeStars[2];
                        break;
                }
            }

            NumberStars.text = Id.ToString();
            InitializeState(IsOpen);
        }

        /// <summary>
        /// Only OpenState is toggled; ClosedState stays as it was set in the scene.
        /// </summary>
        public void InitializeState(bool value)
        {
            OpenState.SetActive(value);
        }

        /// <summary>
        /// Runs on every enable, so re-activating a world panel refreshes the group from the
        /// profile and updates the IsOpen value that EnableLCWindow checks.
        /// </summary>
        private void OnEnable()
        {
            Initialize();
            InitializeNumberStars();
        }

        /// <summary>
        /// Uses the LevelData cached by Initialize. Available or open levels load gameplay, and any
        /// other level does nothing.
        /// </summary>
        public void RequestLoadLevel()
        {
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

        /// <summary>
        /// Button entry point, blocked while any window or dialog is active.
        /// </summary>
        public void LevelStart()
        {
            if (!Game.Instance.AnyWindowActive && !DialogsController.Instance.DialogIsActive())
            {
                RequestLoadLevel();
            }
        }
    }
}
