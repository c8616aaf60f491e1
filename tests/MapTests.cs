/*
 * Checks the world map after boot: which level groups play their open animation and which world
 * opens, how groups and the level window show stars and states and start a level, the continue and
 * back buttons, the option, store, tutorial and dialog windows, the cheats, the world buttons and
 * two small helpers. Each test starts from a freshly booted game. Many tests first call
 * Play.CloseComicAndDialog, because a level click or load request made while the boot comic and
 * dialog are open leaves the game on the map. ReloadMap follows each profile change that the map
 * should pick up at start.
 */
using System.Collections.Generic;
using Example;
using MelsaVo;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    public class MapTests
    {
        public MapTests() => Play.Boot();

        /// <summary>
        /// Groups are numbered from 1, so Group(9) is MapLevelGroups[8].
        /// </summary>
        static MapLevelGroup Group(int id) => Play.Map.MapLevelGroups[id - 1];

        [Fact]
        public void MapStartPlaysOpenWorldsThenOpensANewlyReachedWorld()
        {
            Assert.True(Play.Map.ContinueButton.activeSelf);
            // At start group 8 plays OpenedLevel and group 9 plays nothing.
            Assert.Equal("OpenedLevel", Group(8).animator.playedState);
            Assert.Null(Group(9).animator.playedState);
            Assert.NotNull(DialogsController.Instance.CurrentPage);

            // With level 41 and level 200 recorded, the reload moves the profile to world 2:
            // groups 9 and 16 play Levels, group 17 plays nothing, the continue button hides and
            // the blocker is off.
            Play.Profile.SetLevelData(41, 0, true, false, false);
            Play.Profile.SetLevelData(200, 0, true, true, false);
            Play.ReloadMap();

            Assert.False(Play.Map.ContinueButton.activeSelf);
            Assert.Equal(2, Play.Profile.ProfileData.CurrentWorld);
            Assert.Equal("Levels", Group(9).animator.playedState);
            Assert.Equal("Levels", Group(16).animator.playedState);
            Assert.Null(Group(17).animator.playedState);
            Assert.False(Play.Map.UIBlocker.gameObject.activeSelf);
        }

        [Fact]
        public void WorldAlreadyRecordedInCurrentWorldDoesNotOpenAgain()
        {
            // With CurrentWorld already 2, the same level 41 makes group 9 play only OpenedLevel,
            // not the Levels animation of a newly opened world.
            Play.Profile.SetLevelData(41, 0, true, false, false);
            Play.Profile.ProfileData.CurrentWorld = 2;
            Play.ReloadMap();

            Assert.Equal(2, Play.Profile.ProfileData.CurrentWorld);
            Assert.Equal("OpenedLevel", Group(9).animator.playedState);
        }

        [Fact]
        public void LevelGroupsShowTheirStateAndStartTheirLevel()
        {
            Assert.Equal("1", Group(1).NumberStars.text);
            Assert.True(Group(1).OpenState.activeSelf);
            Assert.False(Group(2).OpenState.activeSelf);

            // With two stars on level 1, the group's image shows twoStars[0] and switches to
            // twoStars[1] on mouse enter.
            Play.Profile.SetLevelData(1, 2, true, true, true);
            Play.ReloadMap();
            Image image = Group(1).GetComponent<Image>();
            Assert.Same(Group(1).twoStars[0], image.sprite);
            Group(1).gameObject.SendMessage("OnMouseEnter");
            Assert.Same(Group(1).twoStars[1], image.sprite);

            // The first click leaves the game on the map while the comic and dialog are open; once
            // they are closed, the same click loads Gameplay with level 1 current.
            Play.Click("Group 1");
            Assert.Equal(Scenes.Map, Play.Scene);
            Play.CloseComicAndDialog();
            Play.Click("Group 1");
            Assert.Equal(Scenes.Gameplay, Play.Scene);
            Assert.Equal(1, Play.Profile.GetCurrentLevel());
        }

        [Fact]
        public void LevelWindowShowsTheGroupsLevels()
        {
            Play.CloseComicAndDialog();
            Play.Profile.SetLevelData(2, 3, true, true, true);

            // Group 9 is closed, so the level window stays hidden.
            Play.Map.EnableLCWindow(Group(9));
            Assert.False(Play.Map.LCWindow.activeSelf);

            Play.Map.EnableLCWindow(Group(1));
            List<MapLevel> levels = Play.Map.Levels;
            Assert.True(Play.Map.LCWindow.activeSelf);
            Assert.Equal("World 1", Play.Map.Header.text);
            Assert.Equal(170f / 255f, Play.Map.UIBlocker.color.a);
            Assert.Equal(-2f + 3f, Play.Map.LCWindow.transform.position.x);
            // The list is 0-based: levels[1] is level 2, passed with all its stars, levels[2] is
            // level 3, still closed, and levels[4] reads "5".
            Assert.True(levels[1].PassedStateObject.activeSelf);
            Assert.True(levels[1].StarsObjects.TrueForAll(star => star.activeSelf));
            Assert.True(levels[2].ClosedStateObject.activeSelf);
            Assert.Equal("5", levels[4].LevelNumberTexts[0].text);

            // Clicking Level 2 loads Gameplay with level 2 current.
            Play.Click("Level 2");
            Assert.Equal(Scenes.Gameplay, Play.Scene);
            Assert.Equal(2, Play.Profile.GetCurrentLevel());
        }

        [Fact]
        public void ContinueAndLastLevelLoadTheHighestLevel()
        {
            // With level 3 recorded, the first request stays on the map while the comic and dialog
            // are open; the second loads level 3.
            Play.Profile.SetLevelData(3, 0, true, true, false);
            Play.Map.RequestLoadLastLevel();
            Assert.Equal(Scenes.Map, Play.Scene);

            Play.CloseComicAndDialog();
            Play.Map.RequestLoadLastLevel();
            Assert.Equal(Scenes.Gameplay, Play.Scene);
            Assert.Equal(3, Play.Profile.GetCurrentLevel());

            // Continue ignores the current level set back to 1 and again loads the highest, 3.
            Play.ReloadMap();
            Play.Profile.SetCurrentLevel(1);
            Play.Click("Continue");
            Assert.Equal(Scenes.Gameplay, Play.Scene);
            Assert.Equal(3, Play.Profile.GetCurrentLevel());
        }

        [Fact]
        public void BackClosesWorldPagesBeforeLoading()
        {
            // The first back request only closes the open world page; the second loads Gameplay.
            Play.Click("World Button 1");
            Assert.True(Play.Map.worldPanel[0].activeSelf);

            Play.Map.LoadScene(Scenes.Gameplay);
            Assert.False(Play.Map.worldPanel[0].activeSelf);
            Assert.Equal(Scenes.Map, Play.Scene);

            Play.Map.LoadScene(Scenes.Gameplay);
            Assert.Equal(Scenes.Gameplay, Play.Scene);
        }

        [Fact]
        public void OptionsAndStoreWindowsOpenAndClose()
        {
            // Both windows can be open at once, and each closes with its own button.
            Play.Click("Options");
            Play.Click("Store");
            Assert.True(OptionsController.Instance.OptionsWindow.activeSelf);
            Assert.True(StoreController.Instance.StoreWindow.activeSelf);

            Play.Click("Close Options");
            Play.Click("Close Store");
            Assert.False(OptionsController.Instance.OptionsWindow.activeSelf);
            Assert.False(StoreController.Instance.StoreWindow.activeSelf);
        }

        [Fact]
        public void TutorialShowsTheFirstUnseenPageStepByStep()
        {
            // The first unseen page, 1, is marked seen as soon as it shows, so the second check at
            // the end shows nothing.
            TutorialController tutorial = TutorialController.Instance;
            Play.Map.CheckAvailableTutorial();

            Assert.True(Play.Profile.GetTutorialPagesOnMapStatesWithId(1).Achieved);
            Assert.Equal("A group holds five levels.", tutorial.TutorialText.text);
            // Each click moves the text one step; the click after the last step closes the window.
            Play.Click("Tutorial Window");
            Assert.Equal("Open a group to see them.", tutorial.TutorialText.text);
            Play.Click("Tutorial Window");
            Assert.False(tutorial.TutorialIsActive());
            Assert.False(tutorial.TutorialWindow.activeSelf);

            Play.Map.CheckAvailableTutorial();
            Assert.False(tutorial.TutorialIsActive());
        }

        [Fact]
        public void CheatsAddCoinsAndPassTheLastLevel()
        {
            // Only the total after the two calls is checked: 10000 coins.
            Play.Map.AddCurrencyCheats();
            Play.Map.AddCurrencyCheats();
            Assert.Equal(10000, Play.Profile.ProfileData.Currencies.Find(c => c.Type == CurrencyTypes.Coins).Count);

            MapController map = Play.Map;
            // Pass Cheat passes level 1 with three stars, opens level 2, makes it current and
            // brings up a new map controller.
            Play.Click("Pass Cheat");
            Assert.True(Play.Profile.GetLevelData(1).IsPassed);
            Assert.Equal(3, Play.Profile.GetLevelData(1).StarsCount);
            Assert.True(Play.Profile.GetLevelData(2).IsAvailable);
            Assert.Equal(2, Play.Profile.GetCurrentLevel());
            Assert.NotSame(map, Play.Map);
        }

        [Fact]
        public void DialogPageShowsItsStepsAndEnds()
        {
            DialogsController dialogs = DialogsController.Instance;
            DialogPage page = dialogs.CurrentPage;
            Assert.Equal("Welcome to the map.", dialogs.DialogText.text);

            // IncreaseStep and DecreaseStep each move one step and refresh the text.
            page.IncreaseStep();
            Assert.Equal("Pick a level to play.", dialogs.DialogText.text);
            page.DecreaseStep();
            Assert.Equal("Welcome to the map.", dialogs.DialogText.text);

            // Two clicks end the two-step page, which is then marked as shown, so Initialize does
            // not start it again.
            Play.Click("Dialog Window");
            Play.Click("Dialog Window");
            Assert.False(dialogs.DialogIsActive());
            Assert.False(dialogs.DialogWindow.activeSelf);
            Assert.True(Play.Profile.GetDialogsShowedStateWithId(1).Achieved);

            dialogs.Initialize();
            Assert.False(dialogs.DialogIsActive());
        }

        [Fact]
        public void DialogsWaitForTheirLevelAndLockedClicksAreIgnored()
        {
            DialogsController dialogs = DialogsController.Instance;
            // With IsClickAvailable false a click leaves the first step showing; the tutorial has
            // its own flag and ignores its clicks the same way.
            dialogs.IsClickAvailable = false;
            Play.Click("Dialog Window");
            Assert.Equal("Welcome to the map.", dialogs.DialogText.text);

            dialogs.IsClickAvailable = true;
            Play.CloseComicAndDialog();
            Assert.True(TutorialController.Instance.TutorialIsActive());
            TutorialController.Instance.IsClickAvailable = false;
            Play.Click("Tutorial Window");
            Assert.Equal("A group holds five levels.", TutorialController.Instance.TutorialText.text);

            // Page 2 waits for level 2 to be Passed: Initialize skips it while level 2 is recorded
            // unpassed and picks it once it is passed.
            var page = new DialogPage { Id = 2, Autoplay = true, LevelIdToAvailable = 2, LevelToAvailableState = LevelStates.Passed };
            page.AddDialogStep(new DialogStep(DialogAnimations.None, "dialog_1_step_1", 0, 0, false, true, EmojiType.None));
            dialogs.DialogPages.Add(page);
            Play.Profile.SetLevelData(2, 0, true, true, false);
            dialogs.Initialize();
            Assert.False(dialogs.DialogIsActive());

            Play.Profile.SetLevelData(2, 1, true, true, true);
            dialogs.Initialize();
            Assert.Same(page, dialogs.CurrentPage);
        }

        [Fact]
        public void WorldOpenCheckOpensItsGroups()
        {
            // Recording level 9 leaves group 9 closed until the second world's CheckOpenState
            // runs; world[1] is that second world.
            Play.Profile.SetLevelData(9, 0, true, true, false);
            Assert.False(Group(9).OpenState.activeSelf);

            Play.Map.GetComponent<Map>().world[1].CheckOpenState();
            Assert.True(Group(9).IsOpen);
            Assert.True(Group(9).OpenState.activeSelf);
        }

        [Fact]
        public void WorldButtonsShowWhenOpenAndTheShipOnce()
        {
            // Right after boot there is no button for world 2.
            Assert.Null(GameObject.Find("World Button 2"));
            // The first comic was open when the buttons started, so the ship waited.
            Assert.Null(GameObject.Find("Ship 1"));

            // The ship shows on the first reload and is recorded in the profile, so the next
            // reload shows the world button without it.
            Play.ReloadMap();
            Assert.NotNull(GameObject.Find("Ship 1"));
            Assert.True(Play.Profile.GetWorldAnim(1));

            Play.ReloadMap();
            Assert.NotNull(GameObject.Find("World Button 1"));
            Assert.Null(GameObject.Find("Ship 1"));
        }

        [Fact]
        public void SpaceMakerPlacesLevelsInSteps()
        {
            GameObject maker = Play.Build("Levels");
            var levels = new List<GameObject> { new GameObject(), new GameObject(), new GameObject() };
            MapLevelsSpaceMaker spaceMaker = maker.AddComponent<MapLevelsSpaceMaker>();
            GameHost.Set(spaceMaker, "startPosition", new Vector3(1, 2, 0));
            GameHost.Set(spaceMaker, "step", new Vector3(0, 3, 0));
            GameHost.Set(spaceMaker, "levelsObjects", levels);
            maker.SetActive(true);

            // The third object is two steps past the start: (1, 2, 0) + 2 × (0, 3, 0) = (1, 8, 0).
            Assert.Equal(new Vector3(1, 8, 0), levels[2].transform.localPosition);
        }

        [Fact]
        public void ScrollTriggerFiresOnlyForItsCollider()
        {
            GameObject triggerObject = Play.Build("Trigger");
            ScrollRectMoverTrigger trigger = triggerObject.AddComponent<ScrollRectMoverTrigger>();
            int fired = 0;
            trigger.OnTriggerEnterColliderName = "Ship";
            trigger.OnTriggerEnterEvent = new UnityEvent();
            trigger.OnTriggerEnterEvent.AddListener(() => fired++);
            triggerObject.SetActive(true);

            // Only the collider whose object is named Ship fires the event, so Rock leaves the
            // count at 1.
            triggerObject.SendMessage("OnTriggerEnter2D", new GameObject("Ship").AddComponent<Collider2D>());
            triggerObject.SendMessage("OnTriggerEnter2D", new GameObject("Rock").AddComponent<Collider2D>());
            Assert.Equal(1, fired);
        }
    }
}
