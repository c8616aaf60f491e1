/*
 * Holds game-wide settings set in the inspector and exposes them through a static instance that
 * other scripts read. Awake registers the instance and keeps its object across scene loads. Start
 * then loads a Game.xml configuration and picks the language, either from the system language when
 * auto-localization is on or from an explicit attribute. Only after that does it start
 * localization, audio and splash screens, in that order. When the application loses focus outside
 * the loader scene, a pause window is created from resources if none exists, and currency lookups
 * scan the configured list in order.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Xml;

namespace MelsaVo
{
    public class Game : MonoBehaviour
    {
        /// <summary>
        /// Assigned in Awake; the Game that runs Awake last is the one every other script sees.
        /// </summary>
        public static Game Instance { get => instance; set => instance = value; }
        

        /// <summary>
        /// The pause window sets and clears this flag, and map levels, level groups and labels
        /// check it before acting on clicks.
        /// </summary>
        public bool AnyWindowActive { get => anyWindowActive; set => anyWindowActive = value; }
        public string Language { get => language; set => language = value; }
        public int LevelInWorldCount { get => levelInWorldCount; set => levelInWorldCount = value; }
        public List<TrophyData> TrophiesData { get => trophiesData; set => trophiesData = value; }
        public int MaxProfileCount { get => maxProfileCount; set => maxProfileCount = value; }
        /// <summary>
        /// MapController divides MaximumLevel by LevelInWorldCount to get the world count, so with
        /// the defaults 200 / 40 gives 5 worlds.
        /// </summary>
        public int MinimalLevel { get => minimalLevel; private set => minimalLevel = value; }
        public int MaximumLevel { get => maximumLevel; private set => maximumLevel = value; }
        public int SkillsCount { get => skillsCount; set => skillsCount = value; }
        public int ItemsCount { get => itemsCount; set => itemsCount = value; }
        public int DialogsCount { get => dialogsCount; set => dialogsCount = value; }
        public int ComicsCount { get => comicsCount; set => comicsCount = value; }
        public int TutorialPagesOnMapCount { get => tutorialPagesOnMapCount; set => tutorialPagesOnMapCount = value; }
        public List<CurrencyData> CurrencyDatas { get => currencyDatas; set => currencyDatas = value; }
        public int MaximumLifesCount { get => maximumLifesCount; set => maximumLifesCount = value; }
        public TimeSpan RecoveryLifeTime { get => recoveryLifeTime; set => recoveryLifeTime = value; }
        public bool OpenMinigamesSelect { get => openMinigamesSelect; set => openMinigamesSelect = value; }
        public bool OpenExtrasSelect { get => openExtrasSelect; set => openExtrasSelect = value; }
        public int CurrentBackSelect { get => currentBackSelect; set => currentBackSelect = value; }
        public GameObject PauseWindow { get => pauseWindow; set => pauseWindow = value; }

        private static Game instance;

        [HideInInspector]
        private bool anyWindowActive;
        [Space(25)]
        [SerializeField]
        private string language;
        [SerializeField]
        public bool voice;

        [Space(25)]
        [SerializeField]
        private int levelInWorldCount = 40;
        [Space(25)]
        [SerializeField]
        private List<TrophyData> trophiesData;
        [Space(25)]
        [SerializeField]
        private int maxProfileCount = 4;
        [Space(25)]
        [SerializeField]
        private int minimalLevel = 1;
        [SerializeField]
        private int maximumLevel = 200;
        [Space(25)]
        [SerializeField]
        private int comicsCount;
        [Space(25)]
        [SerializeField]
        private int skillsCount = 4;
        [Space(25)]
        [SerializeField]
        private int itemsCount = 5;
        [Space(25)]
        [SerializeField]
        private int dialogsCount = 12;
        [Space(25)]
        [SerializeField]
        private int tutorialPagesOnMapCount = 1;
        [Space(25)]
        [SerializeField]
        private List<CurrencyData> currencyDatas;
        [Space(25)]
        [SerializeField]
        private int maximumLifesCount;
        [Space(25)]
        [SerializeField]
        private TimeSpan recoveryLifeTime;
        [Space(25)]
        [SerializeField]
        private bool openMinigamesSelect;
        [Space(25)]
        [SerializeField]
        private bool openExtrasSelect;
        [Space(25)]
        [HideInInspector]
        private int currentBackSelect;
        [Space(25)]
        [HideInInspector]
        private GameObject pauseWindow;


        void Awake()
        {
            // Setting Instance in Awake and calling Initialize from Start means that, for objects
            // present when the scene loads, the audio and splash controllers have already run
            // their own Awake.
            Instance = this;
            // Keeps the settings and the PauseWindow reference alive across scene changes.
            DontDestroyOnLoad(gameObject);
        }

        void Start()
        {
            Initialize();
        }

        private void OnApplicationFocus(bool value)
        {
            // Reacts only when focus is lost and no pause window exists, so repeated focus losses
            // do not stack windows. After the window is destroyed, Unity's null check treats
            // PauseWindow as null again, so a new one can be created.
            if (!value && PauseWindow == null)
            {
                // The loader scene never gets a pause window.
                if (ScenesController.GetActiveSceneName() != Scenes.Loader)
                {                    
                    PauseWindow = Instantiate(Resources.Load("Pause Window")) as GameObject;
                }
            }
        }

        public void Initialize()
        {
            XmlDocument Doc = new XmlDocument();

            // This default path is kept when neither file exists, so the Load below fails and the
            // fallback runs.
            string Path = Application.dataPath + "/Resources/Game.xml";

            if (System.IO.File.Exists(Application.dataPath + "/Resources/Game.xml"))
            {
                Path = Application.dataPath + "/Resources/Game.xml";
            }
            else if (System.IO.File.Exists(Application.dataPath + "/../Data/Resources/Game.xml"))
            {
                Path = Application.dataPath + "/../Data/Resources/Game.xml";
            }

            // A missing or malformed file throws here, and the catch then parses the Game text
            // asset from Resources instead.
            try
            {
                Doc.Load(Path);
            }
            catch
            {
                TextAsset txt = (TextAsset)Resources.Load("Game");
                Doc.LoadXml(txt.text);
            }

            // All settings are read as attributes of the document's first child node, so the cast
            // requires that node to be an element.
            XmlElement element = (XmlElement)Doc.FirstChild;

            try
            {
                // Convert.ToBoolean accepts only "true" or "false", ignoring case; any other
                // value, a missing attribute included, throws and the catch uses the language
                // attribute.
                if (Convert.ToBoolean(element.GetAttribute("autoLocalization")))
                {
                    // Maps the system language to a short code, and every language not listed here
                    // falls through to "en".
                    if (Application.systemLanguage == SystemLanguage.Russian)
                    {
                        Language = "ru";
                    }
                    else if (Application.systemLanguage == SystemLanguage.German)
                    {
                        Language = "de";
                    }
                    else if (Application.systemLanguage == SystemLanguage.Czech)
                    {
                        Language = "cz";
                    }
                    else if (Application.systemLanguage == SystemLanguage.French)
                    {
                        Language = "fr";
                    }
                    else if (Application.systemLanguage == SystemLanguage.Spanish)
                    {
                        Language = "sp";
                    }
                    else if (Application.systemLanguage == SystemLanguage.Italian)
                    {
                        Language = "it";
                    }
                    else if (Application.systemLanguage == SystemLanguage.Dutch)
                    {
                        Language = "du";
                    }
                    else if (Application.systemLanguage == SystemLanguage.Portuguese)
                    {
                        Language = "br";
                    }
                    else
                    {
                        Language = "en";
                    }
                }
                else
                {
                    Language = element.GetAttribute("language");
                }
            }
            catch
            {
                Language = element.GetAttribute("language");
            }

            // These three are started only after Language has been assigned.
            Localizator.Initialize();

            AudioController.Instance.Initialize();

            SplashScreensController.Instance.Initialize();
        }

        /// <summary>
        /// Returns the first entry whose Type matches, or null when no entry does.
        /// </summary>
        public CurrencyData GetCurrencyData(CurrencyTypes type)
        {
            for (int i = 0; i < CurrencyDatas.Count; i++)
            {

                if (CurrencyDatas[i].Type == type)
                {
                    return CurrencyDatas[i];
                }
            }

            return null;
        }

        /// <summary>
        /// Uses the same search as GetCurrencyData but returns only the sprite, or null when
        /// nothing matches.
        /// </summary>
        public Sprite GetCurrencySprite(CurrencyTypes type)
        {
            for (int i = 0; i < CurrencyDatas.Count; i++)
            {

                if (CurrencyDatas[i].Type == type)
                {
                    return CurrencyDatas[i].Sprite;
                }
            }

            return null;
        }
    }
}
