/*
 * Serializable data for a player profile and for the game's dialogs. ProfileData holds raw
 * settings and progress lists. Profile wraps it with a per-level list built lazily from Game's
 * level range, and adds lookups, level unlocking, currency totals and id-keyed shown flags.
 * Setting the music or sound volume through ProfileData's properties refreshes AudioController at
 * once. DialogPage walks its DialogSteps with a cursor clamped at zero and passes each step to
 * DialogsController to show.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Linq;
using System.Globalization;

using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

namespace MelsaVo

{
    #region Currency

    /// <summary>
    /// Display data for a currency type, a name and a sprite; nothing here ties it to the counts
    /// kept in Currency.
    /// </summary>
    [System.Serializable]
    public class CurrencyData
    {
        [Space]
        [SerializeField] private string name;
        [Space]
        [SerializeField] private CurrencyTypes type;
        [Space]
        [SerializeField] private Sprite sprite;

        #region Properties
        public string Name
        {
            get
            {
                return name;
            }

            set
            {
                name = value;
            }
        }

        public CurrencyTypes Type
        {
            get
            {
                return type;
            }

            set
            {
                type = value;
            }
        }

        public Sprite Sprite
        {
            get
            {
                return sprite;
            }

            set
            {
                sprite = value;
            }
        }
        #endregion
    }


    /// <summary>
    /// A running count for one currency type; Profile.AddCurrency creates at most one entry per
    /// type and adds to it.
    /// </summary>
    [System.Serializable]
    public class Currency
    {
        [Space]
        [SerializeField] private CurrencyTypes type;
        [Space]
        [SerializeField] private int count;

        #region Properties
        public CurrencyTypes Type
        {
            get
            {
                return type;
            }

            set
            {
                type = value;
            }
        }

        public int Count
        {
            get
            {
                return count;
            }

            set
            {
                count = value;
            }
        }
        #endregion

        public Currency(CurrencyTypes type, int count)
        {
            Type = type;
            Count = count;
        }
    }

    /// <summary>
    /// Coins is the only member, so every Currency has this type.
    /// </summary>
    public enum CurrencyTypes
    {
        Coins
    }

    #endregion
    #region DailyBonus

    /// <summary>
    /// One daily bonus entry: its id, whether it was taken, and two timestamps.
    /// </summary>
    [System.Serializable]
    public class DailyBonusData
    {
        [Space]
        [SerializeField] private int id;
        [Space]
        [SerializeField] private bool isAchieved;
        [Space]
        [SerializeField] private DateTime timeToAvailability;
        [Space]
        [SerializeField] private DateTime timeOfReceipt;

        #region Properties
        public int Id
        {
            get
            {
                return id;
            }

            set
            {
                id = value;
            }
        }

        public bool IsAchieved
        {
            get
            {
                return isAchieved;
            }

            set
            {
                isAchieved = value;
            }
        }

        public DateTime TimeToAvailability
        {
            get
            {
                return timeToAvailability;
            }

            set
            {
                timeToAvailability = value;
            }
        }

        public DateTime TimeOfReceipt
        {
            get
            {
                return timeOfReceipt;
            }

            set
            {
                timeOfReceipt = value;
            }
        }
        #endregion

        /// <summary>
        /// Parameterless constructor, for serializers that create an object before filling its
        /// fields.
        /// </summary>
        public DailyBonusData() { }

        public DailyBonusData(int id, bool isAchieved, DateTime timeToAvailability, DateTime timeOfReceipt)
        {
            Id = id;
            IsAchieved = isAchieved;
            TimeToAvailability = timeToAvailability;
            TimeOfReceipt = timeOfReceipt;
        }
    }

    #endregion
    #region Affects

    /// <summary>
    /// Unity's serializer does not keep DateTime (see DailyBonusData), so the lifetime is kept as
    /// text, written in ru-RU.
    /// </summary>
    [System.Serializable]
    public class Affect
    {
        /// <summary>
        /// Each new Affect starts at the moment it was built. Parse it back with the ru-RU culture,
        /// since other cultures can read the day and month fields in a different order.
        /// </summary>
        [Space]
        [SerializeField] private string lifeTimeInString = DateTime.Now.ToString(CultureInfo.CreateSpecificCulture("ru-RU"));

        #region Properties
        public string LifeTimeInString
        {
            get
            {
                return lifeTimeInString;
            }

            set
            {
                lifeTimeInString = value;
            }
        }
        #endregion
    }

    #endregion
    #region Game World Cards

    /// <summary>
    /// Progress for one level id. Profile builds one entry per level when LevelsData is first read,
    /// and afterwards its methods only change entries in place.
    /// </summary>
    [System.Serializable]
    public class LevelData
    {
        [Space]
        [SerializeField] private int id;
        [Space]
        [SerializeField] private int starsCount;
        [Space]
        [SerializeField] private bool isOpen;
        /// <summary>
        /// Open and available are kept apart. GetMaximumOpenLevel reads IsOpen and
        /// GetMaximumAvailableLevel reads IsAvailable; IncreaseLevel sets both, while SetLevelData
        /// can set them to different values.
        /// </summary>
        [Space]
        [SerializeField] private bool isAvailable;
        /// <summary>
        /// ComicsSettings.Enable reads this for level 200.
        /// </summary>
        [Space]
        [SerializeField] private bool isPassed;

        #region Properties
        public int Id
        {
            get
            {
                return id;
            }

            set
            {
                id = value;
            }
        }

        public int StarsCount
        {
            get
            {
                return starsCount;
            }

            set
            {
                starsCount = value;
            }
        }

        public bool IsOpen
        {
            get
            {
                return isOpen;
            }

            set
            {
                isOpen = value;
            }
        }

        public bool IsAvailable
        {
            get
            {
                return isAvailable;
            }

            set
            {
                isAvailable = value;
            }
        }

        public bool IsPassed
        {
            get
            {
                return isPassed;
            }

            set
            {
                isPassed = value;
            }
        }
        #endregion

        public LevelData() { }

        public LevelData(int id, int starsCount, bool isOpen, bool isAvailable, bool isPassed)
        {
            Id = id;
            StarsCount = starsCount;
            IsOpen = isOpen;
            IsAvailable = isAvailable;
            IsPassed = isPassed;
        }
    }


    /// <summary>
    /// Type of DialogPage.LevelToAvailableState.
    /// </summary>
    public enum LevelStates
    {
        Open,
        Available,
        Passed
    }

    /// <summary>
    /// Has no fields, so entries in collectedWildCards carry nothing beyond how many there are.
    /// </summary>
    [System.Serializable]
    public class GameplayCardState
    {
    }

    #endregion
    #region Profile

    /// <summary>
    /// An id paired with a flag. Profile keeps these in several lists, with one entry per id when
    /// they are written through SetAchievedObject.
    /// </summary>
    [System.Serializable]
    public class AchievedObject
    {
        [Space]
        [SerializeField] private int id;
        [Space]
        [SerializeField] private bool achieved;

        #region Properties
        public int Id
        {
            get
            {
                return id;
            }

            set
            {
                id = value;
            }
        }

        public bool Achieved
        {
            get
            {
                return achieved;
            }

            set
            {
                achieved = value;
            }
        }
        #endregion

        public AchievedObject(int id, bool achieved)
        {
            Id = id;
            Achieved = achieved;
        }
    }

    /// <summary>
    /// Has no fields, so only the number of trophiesData entries holds anything.
    /// </summary>
    [System.Serializable]
    public class TrophyData
    {
    }

    /// <summary>
    /// Raw state for one profile. Apart from the two volume setters, its properties just get and
    /// set fields. The list setters replace whole lists, so any reference held elsewhere keeps
    /// pointing at the old list.
    /// </summary>
    [System.Serializable]
    public class ProfileData
    {
        [Space]
        [SerializeField] private string name;
        [Space]
        [Header("Currencys")]
        [SerializeField] private List<Currency> currencies = new List<Currency>();
        [Space]
        [Header("Wild Cards")]
        [SerializeField] private List<int> collectedWildCardsInLevelsCount = new List<int>();
        [SerializeField] private List<GameplayCardState> collectedWildCards = new List<GameplayCardState>();
        [Space]
        [Header("Skills")]
        [SerializeField] private List<AchievedObject> skillsEmerged = new List<AchievedObject>();
        [Space]
        [SerializeField] private List<int> skillsCount = new List<int>();
        [Space]
        [SerializeField] private List<int> skillsCooldownTime = new List<int>();
        [Space]
        [Header("Items")]
        [SerializeField] private List<AchievedObject> items = new List<AchievedObject>();
        [Space]
        [Header("Dialogs")]
        [SerializeField] private List<AchievedObject> dialogsShowedStates = new List<AchievedObject>();
        [Space]
        [Header("Comics")]
        [SerializeField] private List<AchievedObject> comicsShowedStates = new List<AchievedObject>();
        [Space]
        [Header("Tutorial")]
        [SerializeField] private List<AchievedObject> tutorialPagesOnMapShowedStates = new List<AchievedObject>();
        [Space]
        [Header("Extras")]
        [SerializeField] private List<int> miniGamesComplite = new List<int>();
        [Space]
        [Header("Trophies")]
        [SerializeField] private List<TrophyData> trophiesData = new List<TrophyData>();
        [Space]
        [Header("Settings")]
        [SerializeField] private int selectedShirtIndex;
        [SerializeField] private int selectedSuitIndex;
        [Space]
        [SerializeField, Range(0, 1)] private float musicVolumeValue;
        /// <summary>
        /// Comics.Start multiplies its AudioSource volume by this value.
        /// </summary>
        [SerializeField, Range(0, 1)] private float soundVolumeValue;
        [SerializeField] private bool isFullScreenEnable;
        [SerializeField] private bool isCursorEnable;
        [Space]
        [Header("Current World")]
        [SerializeField] private int currentWorld;
        [Space]
        [Header("Other")]
        [HideInInspector]
        private List<DateTime> recoveryLifesTimes = new List<DateTime>();
        [HideInInspector]
        private DateTime unlimetedLifesTime;
        [Space]
        [HideInInspector]
        private int currentLevel;
        [Space]
        [HideInInspector]
        private List<int> magaz = new List<int>();
        [Space]
        [HideInInspector]
        private List<int> worldAnim = new List<int>();
        #region Properties
        public string Name
        {
            get
            {
                return name;
            }

            set
            {
                name = value;
            }
        }

        public List<Currency> Currencies
        {
            get
            {
                return currencies;
            }

            set
            {
                currencies = value;
            }
        }

        public List<int> CollectedWildCardsInLevelsCount
        {
            get
            {
                return collectedWildCardsInLevelsCount;
            }

            set
            {
                collectedWildCardsInLevelsCount = value;
            }
        }

        public List<GameplayCardState> CollectedWildCards
        {
            get
            {
                return collectedWildCards;
            }

            set
            {
                collectedWildCards = value;
            }
        }

        public List<AchievedObject> SkillsEmerged
        {
            get
            {
                return skillsEmerged;
            }

            set
            {
                skillsEmerged = value;
            }
        }

        public List<int> SkillsCount
        {
            get
            {
                return skillsCount;
            }

            set
            {
                skillsCount = value;
            }
        }

        public List<int> SkillsCooldonwTime
        {
            get
            {
                return skillsCooldownTime;
            }

            set
            {
                skillsCooldownTime = value;
            }
        }

        public List<AchievedObject> Items
        {
            get
            {
                return items;
            }

            set
            {
                items = value;
            }
        }

        public List<AchievedObject> DialogsShowedStates
        {
            get
            {
                return dialogsShowedStates;
            }

            set
            {
                dialogsShowedStates = value;
            }
        }

        public List<AchievedObject> ComicsShowedStates
        {
            get
            {
                return comicsShowedStates;
            }

            set
            {
                comicsShowedStates = value;
            }
        }

        public List<AchievedObject> TutorialPagesOnMapShowedStates
        {
            get
            {
                return tutorialPagesOnMapShowedStates;
            }

            set
            {
                tutorialPagesOnMapShowedStates = value;
            }
        }

        public List<int> MiniGamesComplite
        {
            get
            {
                return miniGamesComplite;
            }

            set
            {
                miniGamesComplite = value;
            }
        }

        public int SelectedShirtIndex
        {
            get
            {
                return selectedShirtIndex;
            }

            set
            {
                selectedShirtIndex = value;
            }
        }

        public int SelectedSuitIndex
        {
            get
            {
                return selectedSuitIndex;
            }

            set
            {
                selectedSuitIndex = value;
            }
        }

        public float MusicVolumeValue
        {
            get
            {
                return musicVolumeValue;
            }

            // Assigning through this property refreshes AudioController when one exists, so the
            // change is heard at once; filling the field any other way does not refresh it.
            set
            {
                musicVolumeValue = value;

                if (AudioController.Instance != null)
                {
                    AudioController.Instance.Refresh();
                }
            }
        }

        public float SoundVolumeValue
        {
            get
            {
                return soundVolumeValue;
            }

            // Same refresh as MusicVolumeValue.
            set
            {
                soundVolumeValue = value;

                if (AudioController.Instance != null)
                {
                    AudioController.Instance.Refresh();
                }
            }
        }

        public bool IsFullScreenEnable
        {
            get
            {
                return isFullScreenEnable;
            }

            set
            {
                isFullScreenEnable = value;
            }
        }

        public bool IsCursorEnable
        {
            get
            {
                return isCursorEnable;
            }

            set
            {
                isCursorEnable = value;
            }
        }

        public List<TrophyData> TrophiesData
        {
            get
            {
                return trophiesData;
            }

            set
            {
                trophiesData = value;
            }
        }

        public int CurrentWorld
        {
            get
            {
                return currentWorld;
            }

            set
            {
                currentWorld = value;
            }
        }

        public List<DateTime> RecoveryLifesTimes
        {
            get
            {
                return recoveryLifesTimes;
            }

            set
            {
                recoveryLifesTimes = value;
            }
        }

        public DateTime UnlimetedLifesTime
        {
            get
            {
                return unlimetedLifesTime;
            }

            set
            {
                unlimetedLifesTime = value;
            }
        }

        public int CurrentLevel
        {
            get
            {
                return currentLevel;
            }

            set
            {
                currentLevel = value;
            }
        }

        public List<int> MagazItem
        {
            get
            {
                return magaz;
            }

            set
            {
                magaz = value;
            }
        }

        public List<int> WorldAnim
        {
            get
            {
                return worldAnim;
            }

            set
            {
                worldAnim = value;
            }
        }
        #endregion
    }


    /// <summary>
    /// The player's progress: its ProfileData and its levels, from Game's MinimalLevel to
    /// MaximumLevel. The levels are made on first use, so a profile made before Game wakes does not
    /// read it.
    /// </summary>
    [System.Serializable]
    public class Profile
    {
        [Space]
        [SerializeField] private ProfileData profileData = new ProfileData();
        [Space]
        [SerializeField] private List<LevelData> levelsData;

        #region Properties
        public ProfileData ProfileData
        {
            get
            {
                return profileData;
            }

            set
            {
                profileData = value;
            }
        }

        // In a new profile the first level is open and available and the rest are closed.
        private List<LevelData> LevelsData
        {
            get
            {
                if (levelsData == null)
                {
                    levelsData = new List<LevelData>();

                    // E.g. MinimalLevel 1 and MaximumLevel 3 give ids 1, 2 and 3, all with zero
                    // stars and none passed, and only id 1 open and available.
                    for (int i = Game.Instance.MinimalLevel; i <= Game.Instance.MaximumLevel; i++)
                    {
                        bool first = i == Game.Instance.MinimalLevel;
                        levelsData.Add(new LevelData(i, 0, first, first, false));
                    }
                }

                return levelsData;
            }
        }
        #endregion

        /// <summary>
        /// Null for an id outside the game's levels.
        /// </summary>
        public LevelData GetLevelData(int id)
        {
            // Linear search that returns the first entry with this id.
            return LevelsData.Find(x => x.Id == id);
        }

        /// <summary>
        /// Overwrites all four fields of an existing level. The id must lie in the game's range;
        /// otherwise GetLevelData returns null and the first assignment throws
        /// NullReferenceException.
        /// </summary>
        public void SetLevelData(int id, int starsCount, bool isOpen, bool isAvailable, bool isPassed)
        {
            LevelData levelData = GetLevelData(id);

            levelData.StarsCount = starsCount;
            levelData.IsOpen = isOpen;
            levelData.IsAvailable = isAvailable;
            levelData.IsPassed = isPassed;
        }

        public int GetMaximumOpenLevel()
        {
            // Returns the highest id among open levels and ignores gaps: with 1, 2 and 5 open it
            // returns 5. Max throws InvalidOperationException when no level is open, but a new
            // profile has its first level open.
            return LevelsData.Where(x => x.IsOpen).Max(x => x.Id);
        }

        public int GetMaximumAvailableLevel()
        {
            // Same as GetMaximumOpenLevel, but over IsAvailable.
            return LevelsData.Where(x => x.IsAvailable).Max(x => x.Id);
        }

        public void SetCurrentLevel(int id)
        {
            // Stores the id without checking that it is a known level.
            ProfileData.CurrentLevel = id;
        }

        public int GetCurrentLevel()
        {
            return ProfileData.CurrentLevel;
        }

        /// <summary>
        /// The level after the current one becomes open, available and current; past the last
        /// level nothing changes.
        /// </summary>
        public void IncreaseLevel()
        {
            // Works from the stored current level, not from the highest open one. With current
            // level 4 it opens level 5 and makes it current, leaving its stars and IsPassed
            // unchanged.
            LevelData levelData = GetLevelData(GetCurrentLevel() + 1);

            if (levelData != null)
            {
                levelData.IsOpen = true;
                levelData.IsAvailable = true;
                SetCurrentLevel(levelData.Id);
            }
        }

        public void AddCurrency(CurrencyTypes type, int count)
        {
            // Finds the entry for this type, or adds one at 0, then adds count. The count may be
            // negative and has no lower bound: starting empty, adding 10 and then -3 leaves 7.
            Currency currency = ProfileData.Currencies.Find(x => x.Type == type);

            if (currency == null)
            {
                currency = new Currency(type, 0);
                ProfileData.Currencies.Add(currency);
            }

            currency.Count += count;
        }

        /// <summary>
        /// True once the world's ship has been shown.
        /// </summary>
        public bool GetWorldAnim(int world)
        {
            return ProfileData.WorldAnim.Contains(world);
        }

        public void SetWorldAnim(int world)
        {
            // The Contains check keeps each world in the list only once.
            if (!GetWorldAnim(world))
            {
                ProfileData.WorldAnim.Add(world);
            }
        }

        /// <summary>
        /// These three Get and Set pairs share the same two helpers, each on its own list in
        /// ProfileData.
        /// </summary>
        public AchievedObject GetDialogsShowedStateWithId(int id)
        {
            return GetAchievedObject(ProfileData.DialogsShowedStates, id);
        }

        public void SetDialogsShowedStateWithId(int id, bool value)
        {
            SetAchievedObject(ProfileData.DialogsShowedStates, id, value);
        }

        public AchievedObject GetComicsShowedStateWithId(int id)
        {
            return GetAchievedObject(ProfileData.ComicsShowedStates, id);
        }

        public void SetComicsShowedStateWithId(int id, bool value)
        {
            SetAchievedObject(ProfileData.ComicsShowedStates, id, value);
        }

        public AchievedObject GetTutorialPagesOnMapStatesWithId(int id)
        {
            return GetAchievedObject(ProfileData.TutorialPagesOnMapShowedStates, id);
        }

        public void SetTutorialPagesOnMapStatesWithId(int id, bool value)
        {
            SetAchievedObject(ProfileData.TutorialPagesOnMapShowedStates, id, value);
        }

        /// <summary>
        /// An id with no entry yet reads as not achieved.
        /// </summary>
        private AchievedObject GetAchievedObject(List<AchievedObject> states, int id)
        {
            // A missing id gets a new object that is not added to the list, so changing its
            // Achieved value is not kept; use the matching Set method instead.
            return states.Find(x => x.Id == id) ?? new AchievedObject(id, false);
        }

        private void SetAchievedObject(List<AchievedObject> states, int id, bool value)
        {
            // Updates the first entry with this id or appends a new one, so writing through here
            // leaves one entry per id.
            AchievedObject state = states.Find(x => x.Id == id);

            if (state == null)
            {
                states.Add(new AchievedObject(id, value));
            }
            else
            {
                state.Achieved = value;
            }
        }
    }

    #endregion
    #region Profiles

    /// <summary>
    /// Names of all profiles and the name of the current one.
    /// </summary>
    [System.Serializable]
    public class ProfilesData
    {
        [Space]
        [SerializeField] private List<string> profilesNames;
        [Space]
        [SerializeField] private string currentProfileName;

        #region Properties
        public List<string> ProfilesNames
        {
            get
            {
                return profilesNames;
            }

            set
            {
                profilesNames = value;
            }
        }

        public string CurrentProfileName
        {
            get
            {
                return currentProfileName;
            }

            set
            {
                currentProfileName = value;
            }
        }
        #endregion
    }
    #endregion
    #region Dialogs

    /// <summary>
    /// One dialog: its key and id, the level and state it is tied to, events fired around it, and
    /// an ordered list of steps that CurrentStep walks through.
    /// </summary>
    [System.Serializable]
    public class DialogPage
    {
        [Space]
        [SerializeField] private string key;
        [Space]
        [SerializeField] private int id;
        [Space]
        [SerializeField] private int levelIdToAvailable;
        [SerializeField] private LevelStates levelToAvailableState;
        [Space]
        [SerializeField] private bool autoplay;
        [Space]
        [SerializeField] private UnityEvent startDialogEvent;
        [Space]
        [SerializeField] private UnityEvent endDialogEvent;
        [Space]
        [SerializeField] private List<DialogStep> dialogSteps = new List<DialogStep>();
        [Space]
        [HideInInspector]
        private int currentStep;

        #region Properties
        public string Key
        {
            get
            {
                return key;
            }
            set
            {
                key = value;
            }
        }

        public int Id
        {
            get
            {
                return id;
            }

            set
            {
                id = value;
            }
        }

        public int LevelIdToAvailable
        {
            get
            {
                return levelIdToAvailable;
            }

            set
            {
                levelIdToAvailable = value;
            }
        }

        public LevelStates LevelToAvailableState
        {
            get
            {
                return levelToAvailableState;
            }

            set
            {
                levelToAvailableState = value;
            }
        }

        public bool Autoplay
        {
            get
            {
                return autoplay;
            }

            set
            {
                autoplay = value;
            }
        }

        public List<DialogStep> DialogSteps
        {
            get
            {
                return dialogSteps;
            }

            set
            {
                dialogSteps = value;
            }
        }

        public UnityEvent StartDialogEvent
        {
            get
            {
                return startDialogEvent;
            }

            set
            {
                startDialogEvent = value;
            }
        }

        public UnityEvent EndDialogEvent
        {
            get
            {
                return endDialogEvent;
            }

            set
            {
                endDialogEvent = value;
            }
        }

        public int CurrentStep
        {
            get
            {
                return currentStep;
            }

            set
            {
                currentStep = value;
                // Clamped only from below. Values past the last step are allowed, and IncreaseStep
                // relies on that to report the end.
                if (currentStep < 0)
                    currentStep = 0;
            }
        }
        #endregion

        /// <summary>
        /// Rewinds to step 0, fires StartDialogEvent when it is set, and shows the first step.
        /// DialogSteps needs at least one entry, or the index throws ArgumentOutOfRangeException.
        /// </summary>
        public void Initialize()
        {
            CurrentStep = 0;

            if (StartDialogEvent != null)
            {
                StartDialogEvent.Invoke();
            }

            DialogsController.Instance.ShowStep(DialogSteps[CurrentStep]);
        }

        //Показать следующий шаг. True - есть шаг, False - нет шагов, нужно закрывать диалог
        public bool IncreaseStep()
        {
            // E.g. with 3 steps and CurrentStep at 2, the cursor moves to 3, nothing is shown,
            // false is returned, and the cursor stays at 3.
            CurrentStep++;
            if (CurrentStep < DialogSteps.Count)
            {
                DialogsController.Instance.ShowStep(DialogSteps[CurrentStep]);
                return true;
            }
            return false;
        }
        /// <summary>
        /// Always returns true. Because of the setter's clamp, at step 0 it shows step 0 again.
        /// After IncreaseStep has run past the end, e.g. cursor 3 with 3 steps, it shows step 2.
        /// </summary>
        public bool DecreaseStep()
        {
            CurrentStep--;
            DialogsController.Instance.ShowStep(DialogSteps[CurrentStep]);
            return true;
        }

        /// <summary>
        /// Appends after any steps already set in the Inspector.
        /// </summary>
        public void AddDialogStep(DialogStep step)
        {
            DialogSteps.Add(step);
        }
    }

    /// <summary>
    /// One shown line of a dialog: its look, text key, click timings and skip options.
    /// </summary>
    [System.Serializable]
    public class DialogStep
    {
        [Space]
        [SerializeField] private Sprite stepBackgroundSprite;
        [SerializeField] private Color stepColor;
        [Space]
        [SerializeField] private DialogAnimations animation;
        [Space]
        [SerializeField] private EmojiType emoji;
        [Space]
        [SerializeField] private string textKey;
        [Space]
        [SerializeField] private int lockClickTime;
        [SerializeField] private int autoClickTime;
        [Space]
        [SerializeField] private bool availableSkipButton;
        [SerializeField] private bool disableAutoClick;



        #region Properties
        public Sprite StepBackgroundSprite
        {
            get
            {
                return stepBackgroundSprite;
            }

            set
            {
                stepBackgroundSprite = value;
            }
        }

        public Color StepColor
        {
            get
            {
                return stepColor;
            }

            set
            {
                stepColor = value;
            }
        }

        public DialogAnimations Animation
        {
            get
            {
                return animation;
            }

            set
            {
                animation = value;
            }
        }

        public EmojiType Emoji
        {
            get
            {
                return emoji;
            }

            set
            {
                this.emoji = value;
            }
        }

        public string TextKey
        {
            get
            {
                return textKey;
            }

            set
            {
                textKey = value;
            }
        }

        public int LockClickTime
        {
            get
            {
                return lockClickTime;
            }

            set
            {
                lockClickTime = value;
            }
        }

        public int AutoClickTime
        {
            get
            {
                return autoClickTime;
            }

            set
            {
                autoClickTime = value;
            }
        }

        public bool AvailableSkipButton
        {
            get
            {
                return availableSkipButton;
            }

            set
            {
                availableSkipButton = value;
            }
        }

        public bool DisableAutoClick
        {
            get
            {
                return disableAutoClick;
            }

            set
            {
                disableAutoClick = value;
            }
        }
        #endregion

        /// <summary>
        /// Leaves stepBackgroundSprite null and stepColor at default(Color), which is transparent
        /// black.
        /// </summary>
        public DialogStep(DialogAnimations animation, string textKey, int lockClickTime, int autoClickTime, bool availableSkipButton, bool disableAutoClick, EmojiType emojiType)
        {
            Animation = animation;
            TextKey = textKey;
            LockClickTime = lockClickTime;
            AutoClickTime = autoClickTime;
            AvailableSkipButton = availableSkipButton;
            DisableAutoClick = disableAutoClick;
            Emoji = emojiType;
        }
    }

    /// <summary>
    /// None is the only declared value, so every step's Animation is None.
    /// </summary>
    public enum DialogAnimations
    {
        None
    }

    public enum EmojiType
    {
        None
    }

    #endregion
    #region Audio

    /// <summary>
    /// Click1 is the only declared key.
    /// </summary>
    public enum AudioKey
    {
        Click1
    }

    #endregion
}
