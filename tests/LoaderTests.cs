/*
 * Checks the way from the loader to the map: the language that Initialize picks, currency
 * look-ups, the pause on focus loss, the audio volumes and the loader component's scene load. Each
 * test starts from a freshly booted game through its constructor. The language test points
 * Application.dataPath at a temporary folder that holds a copy of Localization.txt, writes a
 * different settings file for each step, and in finally restores the UI culture and deletes the
 * folder.
 */
using System.Globalization;
using System.IO;
using MelsaVo;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Tests
{
    public class LoaderTests
    {
        public LoaderTests() => Play.Boot();

        [Fact]
        public void GameStartsThroughSplashScreensIntoMap()
        {
            Assert.Equal(Scenes.Map, Play.Scene);
            Assert.Equal("en", Game.Instance.Language);
            // A missing key comes back as the key itself.
            Assert.Equal("World 2", Localizator.GetText("world_2_name"));
            Assert.Equal("no_such_key", Localizator.GetText("no_such_key"));
            Assert.True(AudioController.Instance.Track.isPlaying);
        }

        [Fact]
        public void InitializeTakesLanguageFromSettingsSystemOrBundledAsset()
        {
            CultureInfo culture = CultureInfo.CurrentUICulture;
            string dataPath = Directory.CreateTempSubdirectory().FullName;
            string resources = Directory.CreateDirectory(Path.Combine(dataPath, "Resources")).FullName;
            File.Copy(Path.Combine(Application.dataPath, "Resources", "Localization.txt"), Path.Combine(resources, "Localization.txt"));
            Application.dataPath = dataPath;
            try
            {
                CultureInfo.CurrentUICulture = new CultureInfo("de-DE");
                // With autoLocalization false, the settings' "ru" wins over the German system
                // culture.
                File.WriteAllText(Path.Combine(resources, "Game.xml"), "<Settings autoLocalization=\"false\" language=\"ru\" />");
                Game.Instance.Initialize();
                Assert.Equal("ru", Game.Instance.Language);

                // With autoLocalization true, the system culture de-DE gives "de".
                File.WriteAllText(Path.Combine(resources, "Game.xml"), "<Settings autoLocalization=\"true\" language=\"ru\" />");
                Game.Instance.Initialize();
                Assert.Equal("de", Game.Instance.Language);

                // With Game.xml gone and only Game.txt left, its "fr" is used and the game still
                // ends on the map.
                File.Move(Path.Combine(resources, "Game.xml"), Path.Combine(resources, "Game.txt"));
                File.WriteAllText(Path.Combine(resources, "Game.txt"), "<Settings language=\"fr\" />");
                Game.Instance.Initialize();
                Assert.Equal("fr", Game.Instance.Language);
                Assert.Equal(Scenes.Map, Play.Scene);
            }
            finally
            {
                CultureInfo.CurrentUICulture = culture;
                Directory.Delete(dataPath, true);
            }
        }

        [Fact]
        public void CurrencyLookUps()
        {
            Assert.Equal(CurrencyTypes.Coins, Game.Instance.GetCurrencyData(CurrencyTypes.Coins).Type);
            Assert.NotNull(Game.Instance.GetCurrencySprite(CurrencyTypes.Coins));

            // Once the list is emptied, both look-ups give null rather than throwing.
            Game.Instance.CurrencyDatas.Clear();
            Assert.Null(Game.Instance.GetCurrencyData(CurrencyTypes.Coins));
            Assert.Null(Game.Instance.GetCurrencySprite(CurrencyTypes.Coins));
        }

        [Fact]
        public void FocusLossPausesUntilThePauseWindowCloses()
        {
            // A focus loss opens the pause window, locks dialog clicks and stops the music;
            // closing the window undoes all three.
            Play.Click("focus");

            Assert.NotNull(GameObject.Find("Pause Window"));
            Assert.True(Game.Instance.AnyWindowActive);
            Assert.False(DialogsController.Instance.IsClickAvailable);
            Assert.False(AudioController.Instance.Track.isPlaying);

            Play.Click("Pause Window");

            // Compared with == because the closed window is a destroyed object.
            Assert.True(Game.Instance.PauseWindow == null);
            Assert.True(DialogsController.Instance.IsClickAvailable);
            Assert.True(AudioController.Instance.Track.isPlaying);
        }

        [Fact]
        public void PauseWindowOpensOnceAndNeverInLoader()
        {
            Play.Click("focus");
            // A second focus loss keeps the same window instead of opening another.
            GameObject pauseWindow = Game.Instance.PauseWindow;
            Play.Click("focus");
            Assert.Same(pauseWindow, Game.Instance.PauseWindow);
            UnityEngine.Object.Destroy(pauseWindow);
            Assert.Null(GameObject.Find("Pause Window"));

            // Once DestroyKeptObjects has run and the loader scene is loaded, a focus loss opens
            // no pause window.
            Play.DestroyKeptObjects();
            SceneManager.LoadScene(Scenes.Loader);
            Play.Click("focus");
            Assert.True(Game.Instance.PauseWindow == null);
        }

        [Fact]
        public void VolumeSettingsRefreshTheAudio()
        {
            // Setting the two profile values is all the test does, so the setters alone must
            // refresh the audio.
            Play.Profile.ProfileData.MusicVolumeValue = 0.5f;
            Play.Profile.ProfileData.SoundVolumeValue = 0.25f;

            // The open comic's voice keeps the track at 0.09 of the setting.
            Assert.Equal(0.5f * 0.09f, AudioController.Instance.Track.volume);
            // The sound channel takes its setting unchanged: 0.25.
            Assert.Equal(0.25f, AudioController.Instance.Sound.volume);
        }

        [Fact]
        public void LoaderControllerLoadsTheNamedScene()
        {
            // Loading Gameplay through the loader component leaves no map controller, which ==
            // null detects even when the old one is only destroyed.
            new GameObject("Loader").AddComponent<LoaderController>().LoadScene(Scenes.Gameplay);

            Assert.Equal(Scenes.Gameplay, Play.Scene);
            Assert.True(MapController.Instance == null);
        }
    }
}
