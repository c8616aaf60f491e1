/*
 * Drives the world map. Map refreshes world open states on Awake, while MapController, reached
 * through a static instance, animates unlocked level groups, unlocks newly reached worlds, fills
 * the five-level context window and routes buttons to scene loads, the store, options and tutorial
 * pages. Start waits briefly, sets the Continue button's visibility, then InitializeWorlds walks
 * the worlds in order. Dialogs are initialized only after that walk ends or after a world-unlock
 * animation finishes. Each world owns eight level groups and each group covers five levels, giving
 * 40 levels per world.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.UI;

namespace MelsaVo
{
    public class Map : MonoBehaviour
    {
        public List<MapWorld> world;

        void Awake()
        {
            // The loop starts at 1, so world[0] is refreshed only by its own Awake.
            for(int i = 1; i < world.Count; i++)
            {
                world[i].CheckOpenState();
            }
        }
    }

    public class MapController : MonoBehaviour
    {
        private static MapController instance;

        [Space(25)]
        [SerializeField]
        private ScrollRectMover scrollRectMover;

        [Header("LEVELS CONTEXT WINDOW")]
        public GameObject lcWindow;
        public TMP_Text header;

        [Header("WORLD DATA")]
        public List<MapLevel> levels;
        public List<MapLevelGroup> mapLevelGroups;

        [Header("OTHER")]
        [Space(25)]
        [SerializeField]
        private List<Vector2> worldPositions;
        [Space(25)]
        [SerializeField]
        private Window lockLevelWindow;
        [Space(25)]
        [SerializeField]
        private Image blocker;
        [Space(25)]
        [SerializeField]
        private GameObject continueButton;

        public List<GameObject> worldPanel;

        [Space(25)]
        [SerializeField]
        private float shiftX;

        public static MapController Instance { get => instance; set => instance = value; }
        public ScrollRectMover ScrollRectMover { get => scrollRectMover; set => scrollRectMover = value; }
        public GameObject LCWindow { get => lcWindow; set => lcWindow = value; }
        public TMP_Text Header { get => header; set => header = value; }
        public List<MapLevel> Levels { get => levels; set => levels = value; }
        public List<MapLevelGroup> MapLevelGroups { get => mapLevelGroups; set => mapLevelGroups = value; }
        public List<Vector2> WorldPositions { get => worldPositions; set => worldPositions = value; }
        public Window LockLevelWindow { get => lockLevelWindow; set => lockLevelWindow = value; }
        public Image UIBlocker { get => blocker; set => blocker = value; }
        public GameObject ContinueButton { get => continueButton; set => continueButton = value; }
        public float ShiftX { get => shiftX; set => shiftX = value; }

        void Awake()
        {
            Instance = this;
        }

        IEnumerator Start()
        {
            // The profile and world state are read only after this 0.2 s delay.
            yield return new WaitForSeconds(0.2f);

            // Continue is hidden once the profile's maximum available level equals MaximumLevel,
            // which is 200 by default.
            ContinueButton.SetActive(!(ProfilesController.Instance.CurrentProfile.GetMaximumAvailableLevel() == Game.Instance.MaximumLevel));

            InitializeWorlds();
        }

        private void InitializeWorlds()
        {
            LevelData levelData = null;

            // The world count uses integer division: 200 / 40 gives worlds 1 to 5.
            for (int i = 1; i <= Game.Instance.MaximumLevel / Game.Instance.LevelInWorldCount; i++)
            {
                // These are the first level of world i and the first level of world i + 1. For i =
                // 2 with 40 levels per world, they are levels 41 and 81.
                LevelData firstLevelData = ProfilesController.Instance.CurrentProfile.GetLevelData((i - 1) * Game.Instance.LevelInWorldCount + 1);
                levelData = ProfilesController.Instance.CurrentProfile.GetLevelData((i) * Game.Instance.LevelInWorldCount + 1);

                // An open first level marks the whole world open. Its eight groups, indices
                // (i-1)*8 to i*8-1 (8 to 15 for world 2), play OpenedLevel.
                if (firstLevelData.IsOpen)
                {
                    for(int j = (i*8) - 8; j < (i * 8); j++)
                    {
                        MapLevelGroups[j].animator.enabled = true;
                        MapLevelGroups[j].animator.Play("OpenedLevel");
                    }
                }

                // Null past the last world, for example level 201 when i is 5.
                if (levelData != null)
                {
                    // Unlocks world i + 1 only when its first level is open, the saved
                    // CurrentWorld is at most i and still below the world count. Advancing
                    // CurrentWorld makes the unlock animation play only once.
                    if (levelData.IsOpen && ProfilesController.Instance.CurrentProfile.ProfileData.CurrentWorld <= i && ProfilesController.Instance.CurrentProfile.ProfileData.CurrentWorld < (Game.Instance.MaximumLevel / Game.Instance.LevelInWorldCount))
                    {
                        ProfilesController.Instance.CurrentProfile.ProfileData.CurrentWorld = i + 1;

                        StartCoroutine(OpenWorld(i + 1));

                        // Returns here so that OpenWorld starts the dialogs after its animation,
                        // instead of this method.
                        return;
                    }
                }
            }

            // Reached only when no world needed unlocking.
            DialogsController.Instance.Initialize();
        }

        /// <summary>
        /// Blocks UI input, then plays Levels on the world's eight groups 0.15 s apart, waits 1.15
        /// s more, unblocks and starts dialogs. For world 3 the groups are indices 16 to 23, and
        /// the sequence takes about 2.35 s.
        /// </summary>
        public IEnumerator OpenWorld(int worldID)
        {
            UIBlocker.gameObject.SetActive(true);

            for (int i = (worldID * 8) - 8; i < (worldID * 8); i++)
            {
                yield return new WaitForSeconds(0.15f);
                MapLevelGroups[i].animator.enabled = true;
                MapLevelGroups[i].animator.Play("Levels");
            }

            yield return new WaitForSeconds(1.15f);

            UIBlocker.gameObject.SetActive(false);

            DialogsController.Instance.Initialize();
        }

        public void OnClickContinue()
        {
            AudioController.Instance.PlaySound(AudioKey.Click1);

            // Continue plays the highest open level, while RequestLoadLastLevel uses the highest
            // available level.
            ProfilesController.Instance.CurrentProfile.SetCurrentLevel(ProfilesController.Instance.CurrentProfile.GetMaximumOpenLevel());
            ScenesController.LoadSceneAsync(Scenes.Gameplay);
        }

        /// <summary>
        /// When on, the blocker is 170/255 opaque (about 67%) and its Window component is disabled.
        /// When off, it becomes fully transparent and Window is re-enabled before the object is
        /// hidden.
        /// </summary>
        public void EnableBlackUIBlocker(bool value)
        {
            Color color = UIBlocker.color;

            if (value)
            {
                color.a = 170f / 255f;
                UIBlocker.GetComponent<Window>().enabled = false;
            }
            else
            {
                color.a = 0f / 255f;
                UIBlocker.GetComponent<Window>().enabled = true;
            }

            UIBlocker.color = color;

            UIBlocker.gameObject.SetActive(value);
        }

        public void EnableLCWindow(MapLevelGroup value)
        {
            // Clicks on locked groups are ignored.
            if (!value.IsOpen)
            {
                return;
            }

            Vector3 position;
            // Group Id n covers levels 5n-4 to 5n. For Id 3 the origin is 10, so the five slots
            // show levels 11 to 15; Levels must therefore hold at least five entries.
            int originLevel = (value.Id * 5) - 5;

            for(int i = 0; i < 5; i++)
            {
                Levels[i].Id = originLevel + i + 1;
                Levels[i].Initialize();
            }

            EnableBlackUIBlocker(true);

            position = value.transform.position;
            // Moves the window horizontally toward x = 0: a group at positive x shifts left by
            // ShiftX, a negative one shifts right, and a group at exactly 0 shifts left because
            // Mathf.Sign returns 1 for zero.
            position.x += ShiftX * -Mathf.Sign(position.x);
            LCWindow.transform.position = position;

            LCWindow.SetActive(true);

            // The world number comes from the group's last level. For Id 9 that is level 45, and
            // (45 - 1) / 40 + 1 = 2, giving the key world_2_name.
            Header.text = Localizator.GetText("world_" + ((((value.Id * 5) - 1) / Game.Instance.LevelInWorldCount) + 1) + "_name");
        }

        public void RequestLoadLastLevel()
        {
            // Does nothing while any window is open.
            if (Game.Instance.AnyWindowActive)
            {
                return;
            }

            LevelData levelData = ProfilesController.Instance.CurrentProfile.GetLevelData(ProfilesController.Instance.CurrentProfile.GetMaximumAvailableLevel());

            // Loads only when that level is available; otherwise nothing happens.
            if (levelData.IsAvailable)
            {
                ProfilesController.Instance.CurrentProfile.SetCurrentLevel(levelData.Id);
                ScenesController.LoadSceneAsync(Scenes.Gameplay);
            }
        }

        public void EnableOptionsWindow(bool value)
        {
            OptionsController.Instance.EnableOptionsWindows(value);
        }

        public void EnableItems(bool value)
        {
            StoreController.Instance.EnableStoreWindow(value);
        }

        /// <summary>
        /// Works as a back action: if any world panel is showing, it closes all of them and stays.
        /// The scene loads only when no panel was open.
        /// </summary>
        public void LoadScene(string name)
        {
            bool pageIsActive = false;

            foreach (GameObject page in worldPanel)
            {
                if (page.activeSelf)
                {
                    page.SetActive(false);
                    pageIsActive = true;
                }
            }

            if (!pageIsActive)
            {
                ScenesController.LoadSceneAsync(name);
            }
        }

        /// <summary>
        /// Shows at most one tutorial page per call. It picks the first page in list order whose
        /// linked level is available and that has not been shown yet, then records that page as
        /// shown in the profile.
        /// </summary>
        public void CheckAvailableTutorial()
        {
            for(int i = 0; i < TutorialController.Instance.Pages.Count; i++)
            {
                // A zero LevelIdToAvailable means the page is not tied to any level and is
                // skipped.
                if(TutorialController.Instance.Pages[i].LevelIdToAvailable!=0)
                {
                    LevelData levelData = ProfilesController.Instance.CurrentProfile.GetLevelData(TutorialController.Instance.Pages[i].LevelIdToAvailable);

                    if(levelData!=null)
                    {
                        if(levelData.IsAvailable&&!ProfilesController.Instance.CurrentProfile.GetTutorialPagesOnMapStatesWithId(TutorialController.Instance.Pages[i].Id).Achieved)
                        {
                            TutorialController.Instance.EnablePage(TutorialController.Instance.Pages[i].Id);
                            ProfilesController.Instance.CurrentProfile.SetTutorialPagesOnMapStatesWithId(TutorialController.Instance.Pages[i].Id, true);
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds 5000 coins to the current profile.
        /// </summary>
        public void AddCurrencyCheats()
        {
            ProfilesController.Instance.CurrentProfile.AddCurrency(CurrencyTypes.Coins, 5000);
        }

        /// <summary>
        /// Makes the highest available level current, writes its level data, increases the level,
        /// then reloads the map synchronously so InitializeWorlds runs again.
        /// </summary>
        public void PassLastLevelCheats()
        {
            ProfilesController.Instance.CurrentProfile.SetCurrentLevel(ProfilesController.Instance.CurrentProfile.GetMaximumAvailableLevel());
            ProfilesController.Instance.CurrentProfile.SetLevelData(ProfilesController.Instance.CurrentProfile.GetCurrentLevel(), 3, true, true, true);
            ProfilesController.Instance.CurrentProfile.IncreaseLevel();
            ScenesController.LoadScene(Scenes.Map);
        }
    }
}
