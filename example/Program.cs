// The host's part, which Unity plays in the game: it builds the Loader and Map scenes in code,
// plays frames and delivers each line of standard input as input.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using MelsaVo;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Example
{
    /// <summary>
    /// A button: a click calls what its onClick holds, given the clicked object.
    /// </summary>
    public class Button : MonoBehaviour
    {
        /// <summary>
        /// Clickable sets this on each Button in this file. It receives the object that was
        /// clicked, so a handler shared by a prefab's copies, as in ComicPrefab, acts on the copy
        /// that was clicked.
        /// </summary>
        public Action<GameObject> OnClick;

        void OnMouseDown()
        {
            // Deliver reaches this through SendMessage, not a real mouse.
            OnClick(gameObject);
        }
    }

    public static class GameHost
    {
        /// <summary>
        /// Roots made by Root wait here, inactive, until Activate switches them all on and empties
        /// the list, so each scene build starts from an empty list.
        /// </summary>
        static readonly List<GameObject> sceneRoots = new List<GameObject>();
        /// <summary>
        /// Start can run more than once; this flag keeps the sceneLoaded handler and the prefab
        /// from being registered again, which would build each scene's objects twice per load.
        /// </summary>
        static bool hooked;

        /// <summary>
        /// Start runs first, then each line of standard input, trimmed, goes to Deliver until input
        /// ends.
        /// </summary>
        static void Main()
        {
            Start();
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                Deliver(line.Trim());
            }
        }

        /// <summary>
        /// Loads the Loader scene and plays the frames that lead into the Map scene.
        /// </summary>
        public static void Start()
        {
            // Resources.Load looks under dataPath/Resources, so this points four folders up from
            // the build output, into the src folder.
            Application.dataPath = Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "../../../../src"));
            if (!hooked)
            {
                hooked = true;
                // This runs on every load, so returning to a scene, as Back does with the Loader,
                // builds a fresh set of its objects.
                SceneManager.sceneLoaded += scene =>
                {
                    Console.WriteLine("Scene loaded: " + scene.name);
                    if (scene.name == Scenes.Loader) BuildLoader();
                    if (scene.name == Scenes.Map) BuildMap();
                };
                UnityEngine.Host.RegisterPrefab("Pause Window", PausePrefab());
            }
            SceneManager.LoadScene(Scenes.Loader);
            UnityEngine.Host.PlayFrame();
            UnityEngine.Host.PlayFrame();
        }

        /// <summary>
        /// `focus` takes the focus away from the game; a name clicks that object.
        /// </summary>
        public static void Deliver(string line)
        {
            if (line == "focus")
            {
                Game.Instance.gameObject.SendMessage("OnApplicationFocus", false);
            }
            else if (GameObject.Find(line) is GameObject target)
            {
                target.SendMessage("OnMouseDown");
            }
            else
            {
                Console.WriteLine("Nothing to click: " + line);
            }
            // A frame plays after every line, even one that clicked nothing.
            UnityEngine.Host.PlayFrame();
        }

        /// <summary>
        /// Sets a serialized field, as Unity does from the scene.
        /// </summary>
        public static void Set(object target, string field, object value)
        {
            // GetField finds instance fields of any visibility, but not private fields declared on
            // a base class. A name it does not find gives null, and SetValue then throws.
            // ComicPrefab uses this for the audio field of Comics.
            target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(target, value);
        }

        /// <summary>
        /// Builds the Loader roots: Game with one currency, the profiles, the audio with a clip per
        /// key, and two hidden splash screens. Activate then wakes them together.
        /// </summary>
        static void BuildLoader()
        {
            Game game = Root("Game").AddComponent<Game>();
            game.voice = true;
            game.CurrencyDatas = new List<CurrencyData> { new CurrencyData { Name = "Coins", Type = CurrencyTypes.Coins, Sprite = new Sprite() } };

            Root("Profiles").AddComponent<ProfilesController>();

            GameObject audio = Root("Audio");
            AudioController audioController = audio.AddComponent<AudioController>();
            audioController.Track = audio.AddComponent<AudioSource>();
            audioController.Sound = audio.AddComponent<AudioSource>();
            // One clip per AudioKey value, in ascending value order and named after its key.
            // PlaySound indexes this list by the key's integer value, so the two line up when the
            // values run 0, 1, 2 and so on.
            audioController.Clips = Enum.GetValues<AudioKey>().Select(key => new AudioClip { name = key.ToString() }).ToList();

            GameObject splash = Root("Splash Screens");
            // Both screens start hidden; the controller shows them one at a time.
            splash.AddComponent<SplashScreensController>().SplashScreens = new List<GameObject> { Child("Splash 1", splash, false), Child("Splash 2", splash, false) };

            Activate();
        }

        /// <summary>
        /// Builds the Map scene: five worlds of level groups, the level window and its blocker, the
        /// buttons, and the options, store, dialog, tutorial and comics controllers. Activate then
        /// wakes them.
        /// </summary>
        static void BuildMap()
        {
            GameObject mapObject = Root("Map");
            MapController map = mapObject.AddComponent<MapController>();
            Map worlds = mapObject.AddComponent<Map>();
            GameObject comicsParent = Child("Comics Parent", mapObject);
            worlds.world = new List<MapWorld>();
            map.MapLevelGroups = new List<MapLevelGroup>();
            map.worldPanel = new List<GameObject>();
            map.ShiftX = 3;

            // Group ids run on across worlds, eight per world: world 1 holds 1 to 8, world 3 holds
            // 17 to 24, and world 5 holds 33 to 40. MapLevelGroups collects all 40 in that order.
            for (int w = 1; w <= 5; w++)
            {
                MapWorld world = Child("World " + w, mapObject).AddComponent<MapWorld>();
                world.id = w;
                world.map = worlds;
                world.levelGroups = Enumerable.Range((w - 1) * 8 + 1, 8).Select(id => Group(id, world.gameObject)).ToList();
                worlds.world.Add(world);
                map.MapLevelGroups.AddRange(world.levelGroups);

                // The page starts hidden; the world button's click shows it.
                GameObject page = Child("World Page " + w, mapObject, false);
                map.worldPanel.Add(page);
                CheckWorldButton worldButton = Clickable(Child("World Button " + w, mapObject), _ => page.SetActive(true)).AddComponent<CheckWorldButton>();
                // This steps by 40 per world, giving 1, 41, 81, 121 and 161 for worlds 1 to 5.
                worldButton.levelOpen = (w - 1) * 40 + 1;
                worldButton.ship = Child("Ship " + w, worldButton.gameObject, false);
                worldButton.comics = comicsParent.transform;
            }

            // The handler reads map.LCWindow only when clicked, so that field may be assigned
            // below. The Window component marks a window as open while the blocker is shown.
            GameObject blocker = Clickable(Child("Blocker", mapObject, false), _ =>
            {
                map.EnableBlackUIBlocker(false);
                map.LCWindow.SetActive(false);
            });
            map.UIBlocker = blocker.AddComponent<Image>();
            blocker.AddComponent<Window>();

            map.LCWindow = Child("Level Window", mapObject, false);
            map.Header = Text("Header", map.LCWindow);
            // Five level slots, each with its state objects, three stars and a number text.
            map.Levels = Enumerable.Range(1, 5).Select(i => Level("Level " + i, map.LCWindow)).ToList();

            map.ContinueButton = Clickable(Child("Continue", mapObject), _ => map.OnClickContinue());
            Clickable(Child("Play", mapObject), _ => map.RequestLoadLastLevel());
            Clickable(Child("Back", mapObject), _ => map.LoadScene(Scenes.Loader));
            Clickable(Child("Options", mapObject), _ => map.EnableOptionsWindow(true));
            Clickable(Child("Store", mapObject), _ => map.EnableItems(true));
            Clickable(Child("Coins Cheat", mapObject), _ => map.AddCurrencyCheats());
            Clickable(Child("Pass Cheat", mapObject), _ => map.PassLastLevelCheats());

            GameObject options = Root("Options Controller");
            OptionsController optionsController = options.AddComponent<OptionsController>();
            optionsController.OptionsWindow = Child("Options Window", options, false);
            Clickable(Child("Close Options", optionsController.OptionsWindow), _ => map.EnableOptionsWindow(false));

            GameObject store = Root("Store Controller");
            StoreController storeController = store.AddComponent<StoreController>();
            storeController.StoreWindow = Child("Store Window", store, false);
            Clickable(Child("Close Store", storeController.StoreWindow), _ => map.EnableItems(false));

            GameObject dialogs = Root("Dialogs");
            DialogsController dialogsController = dialogs.AddComponent<DialogsController>();
            dialogsController.DialogWindow = Clickable(Child("Dialog Window", dialogs, false), _ => dialogsController.OnClickDialog());
            dialogsController.DialogText = Text("Dialog Text", dialogsController.DialogWindow);
            // Page 1 autoplays once level 1 is open, and its end calls the map's
            // CheckAvailableTutorial.
            DialogPage dialog = Page(1, 1, "dialog_1_step_");
            dialog.Autoplay = true;
            dialog.EndDialogEvent = new UnityEvent();
            dialog.EndDialogEvent.AddListener(map.CheckAvailableTutorial);
            dialogsController.DialogPages = new List<DialogPage> { dialog };

            GameObject tutorial = Root("Tutorial");
            TutorialController tutorialController = tutorial.AddComponent<TutorialController>();
            tutorialController.TutorialWindow = Clickable(Child("Tutorial Window", tutorial, false), _ => tutorialController.OnClickTutorial());
            tutorialController.TutorialText = Text("Tutorial Text", tutorialController.TutorialWindow);
            // The tutorial's page 1 has the same two-step layout, with its own text keys.
            tutorialController.Pages = new List<DialogPage> { Page(1, 1, "tutorial_1_step_") };

            ComicsController comicsController = Root("Comics Controller").AddComponent<ComicsController>();
            comicsController.Parent = comicsParent;
            comicsController.ComicsSettings = new List<ComicsSettings>
            {
                new ComicsSettings { Id = 1, World = 1, Level = 1, AutoEnable = true, MainObject = ComicPrefab(1) }
            };

            Activate();
        }

        /// <summary>
        /// Each group sits at x = 2 for an even id and x = -2 for an odd one, at height id. For
        /// example, group 5 sits at (-2, 5, 0) and group 6 at (2, 6, 0).
        /// </summary>
        static MapLevelGroup Group(int id, GameObject world)
        {
            GameObject groupObject = Child("Group " + id, world);
            groupObject.transform.localPosition = new Vector3(id % 2 == 0 ? 2 : -2, id, 0);
            groupObject.AddComponent<Image>();
            MapLevelGroup group = groupObject.AddComponent<MapLevelGroup>();
            group.Id = id;
            group.OpenState = Child("Open", groupObject);
            group.ClosedState = Child("Closed", groupObject);
            group.NumberStars = Text("Number", groupObject);
            group.animator = groupObject.AddComponent<Animator>();
            group.zeroStars = Sprites("Zero Stars");
            group.oneStars = Sprites("One Star");
            group.twoStars = Sprites("Two Stars");
            group.threeStars = Sprites("Three Stars");
            group.buttonState = groupObject.AddComponent<ButtonState>();
            // Clicking the group itself starts its level. Clicking its Levels child opens the
            // level window for that group, looking up MapController.Instance at click time.
            Clickable(groupObject, _ => group.LevelStart());
            Clickable(Child("Levels " + id, groupObject), _ => MapController.Instance.EnableLCWindow(group));
            return group;
        }

        static MapLevel Level(string name, GameObject window)
        {
            MapLevel level = Child(name, window).AddComponent<MapLevel>();
            level.ClosedStateObject = Child("Closed", level.gameObject);
            level.OpenStateObject = Child("Open", level.gameObject);
            level.AvailableStateObject = Child("Available", level.gameObject);
            level.PassedStateObject = Child("Passed", level.gameObject);
            level.StarsObjects = Enumerable.Range(1, 3).Select(i => Child("Star " + i, level.gameObject)).ToList();
            level.LevelNumberTexts = new List<TMP_Text> { Text("Number", level.gameObject) };
            return level;
        }

        /// <summary>
        /// Two steps with keys prefix + 1 and prefix + 2, so "dialog_1_step_" gives dialog_1_step_1
        /// and dialog_1_step_2. The page asks for level levelId to be Open.
        /// </summary>
        static DialogPage Page(int id, int levelId, string keyPrefix)
        {
            DialogPage page = new DialogPage { Id = id, LevelIdToAvailable = levelId, LevelToAvailableState = LevelStates.Open };
            page.AddDialogStep(new DialogStep(DialogAnimations.None, keyPrefix + 1, 1, 0, false, true, EmojiType.None));
            page.AddDialogStep(new DialogStep(DialogAnimations.None, keyPrefix + 2, 1, 0, false, true, EmojiType.None));
            return page;
        }

        /// <summary>
        /// A comic of two frames; prefabs are kept inactive, and their copies are live.
        /// </summary>
        public static GameObject ComicPrefab(int index)
        {
            // The prefab is kept inactive so its components do not wake on the prefab itself; its
            // copies are the live ones.
            var prefab = new GameObject("Comic " + index);
            prefab.SetActive(false);
            // The handler finds Comics on the clicked object rather than on the prefab, so each
            // copy advances its own frames.
            Comics comics = Clickable(prefab, clicked => clicked.GetComponent<Comics>().NextFrame()).AddComponent<Comics>();
            comics.Index = index;
            comics.MainWindow = prefab;
            comics.Frames = new List<GameObject> { Child("Frame 1", prefab, false), Child("Frame 2", prefab, false) };
            comics.ComicsText = Text("Comic Text", prefab);
            AudioSource voice = prefab.AddComponent<AudioSource>();
            voice.volume = 0.5f;
            // No property reaches the audio field, so it is set through reflection.
            Set(comics, "audio", voice);
            return prefab;
        }

        /// <summary>
        /// Start registers this as the Pause Window prefab. Clicking a copy calls that copy's
        /// WindowPause.Destroy.
        /// </summary>
        static GameObject PausePrefab()
        {
            var prefab = new GameObject("Pause Window");
            prefab.SetActive(false);
            prefab.AddComponent<WindowPause>();
            return Clickable(prefab, clicked => clicked.GetComponent<WindowPause>().Destroy());
        }

        /// <summary>
        /// Roots start inactive so that components added during a scene build do not wake before
        /// their fields are filled; Activate switches them on.
        /// </summary>
        static GameObject Root(string name)
        {
            var root = new GameObject(name);
            root.SetActive(false);
            sceneRoots.Add(root);
            return root;
        }

        /// <summary>
        /// Children are active by default, so they wake with their root. Pass false for ones that
        /// stay hidden until shown.
        /// </summary>
        static GameObject Child(string name, GameObject parent, bool active = true)
        {
            var child = new GameObject(name);
            child.SetActive(active);
            child.transform.SetParent(parent.transform);
            return child;
        }

        static TextMeshProUGUI Text(string name, GameObject parent) => Child(name, parent).AddComponent<TextMeshProUGUI>();

        /// <summary>
        /// Three sprites per name, for example One Star Normal, One Star Hover and One Star
        /// Pressed.
        /// </summary>
        static List<Sprite> Sprites(string name) => new[] { "Normal", "Hover", "Pressed" }.Select(state => new Sprite { name = name + " " + state }).ToList();

        static GameObject Clickable(GameObject gameObject, Action<GameObject> onClick)
        {
            gameObject.AddComponent<Button>().OnClick = onClick;
            return gameObject;
        }

        /// <summary>
        /// The scene is built inactive and wakes at once, as Unity wakes a loaded scene.
        /// </summary>
        static void Activate()
        {
            // Clearing the list leaves it empty for the next scene's build.
            sceneRoots.ForEach(root => root.SetActive(true));
            sceneRoots.Clear();
        }
    }
}
