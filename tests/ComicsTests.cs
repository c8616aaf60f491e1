/*
 * Checks the comics on the map: which configured comics open and when, how a comic steps through
 * its frames with a voice while the music is lowered, and whether closing it returns to the same
 * map or loads the map again. Each test starts from a freshly booted game through its constructor.
 * AddComic appends settings to the controller's list, so a test adds its comics before asking the
 * controller to show or enable them.
 */
using Example;
using MelsaVo;
using TMPro;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class ComicsTests
    {
        public ComicsTests() => Play.Boot();

        /// <summary>
        /// Looked up on each use rather than cached, so it reaches the current controller even
        /// after the map scene is loaded again.
        /// </summary>
        static ComicsController Controller => GameObject.Find("Comics Controller").GetComponent<ComicsController>();
        static Transform ComicsParent => Controller.Parent.transform;

        static ComicsSettings AddComic(int id, int level, bool autoEnable)
        {
            var settings = new ComicsSettings { Id = id, Level = level, AutoEnable = autoEnable, MainObject = GameHost.ComicPrefab(id) };
            Controller.ComicsSettings.Add(settings);
            return settings;
        }

        [Fact]
        public void MapOpensEnabledComicsOnce()
        {
            // After boot the map has already opened comic 1 and marked it as shown in the profile.
            Assert.Equal(1, ComicsParent.childCount);
            Assert.True(Play.Profile.GetComicsShowedStateWithId(1).Achieved);

            // Calling ShowComics again adds no child, even with a new auto-enabled comic in the
            // list.
            AddComic(2, 2, true);
            Controller.ShowComics();
            Assert.Equal(1, ComicsParent.childCount);

            // Enabling by id opens comic 2 but not comic 1 a second time, so the count goes from 1
            // to 2, not 3.
            Controller.EnableComicsWithId(2);
            Controller.EnableComicsWithId(1);
            Assert.Equal(2, ComicsParent.childCount);
        }

        [Fact]
        public void ComicOfTheLastLevelWaitsUntilItIsPassed()
        {
            ComicsSettings last = AddComic(3, 200, true);
            ComicsSettings other = AddComic(4, 1, true);
            // Level 200 is recorded but not passed, so its comic stays shut; once level 200 is
            // passed with three stars it opens, while comic 4 on level 1 still does not.
            Play.Profile.SetLevelData(200, 0, true, true, false);
            Assert.False(last.Enable());

            Play.Profile.SetLevelData(200, 3, true, true, true);
            Assert.True(last.Enable());
            Assert.False(other.Enable());
        }

        [Fact]
        public void ComicShowsItsFramesWithVoiceAndCloses()
        {
            Comics comic = Play.Find<Comics>("Comic 1");
            AudioSource voice = comic.GetComponent<AudioSource>();
            MapController map = Play.Map;
            Assert.True(comic.Frames[0].activeSelf);
            Assert.Equal("A ship comes in to the shore.", comic.ComicsText.text);
            // The voice is expected at the sum 0.3 + 0.5 = 0.8 while the music track sits at 0.09.
            Assert.Equal(0.3f + 0.5f, voice.volume);
            Assert.True(voice.isPlaying);
            Assert.Equal(0.09f, AudioController.Instance.Track.volume);
            // In English the text keeps its own font, which is null here.
            Assert.Null(comic.ComicsText.font);

            comic.NextFrame();
            Assert.False(comic.Frames[0].activeSelf);
            Assert.Equal("The crew goes ashore.", comic.ComicsText.text);

            // A tutorial check made while the comic is open leaves no tutorial active once the
            // last frame closes the comic.
            Play.Map.CheckAvailableTutorial();
            comic.NextFrame();
            // Compared with == because the destroyed comic equals null only through the engine's
            // operator; Assert.Null would see the live reference.
            Assert.True(comic == null);
            Assert.False(TutorialController.Instance.TutorialIsActive());
            Assert.Equal(1f, AudioController.Instance.Track.volume);
            Assert.Same(map, Play.Map);
        }

        [Fact]
        public void OtherComicsReloadTheSceneAndOtherLanguagesGetTheirFont()
        {
            // In German, comic 2 takes its own font on the next frame and its style goes back to
            // Normal; it plays no voice, and closing it loads a new map.
            Game.Instance.Language = "de";
            AddComic(2, 2, false);
            Controller.EnableComicsWithId(2);
            Comics comic = Play.Find<Comics>("Comic 2");
            comic.ComicsText.fontStyle = FontStyles.Bold;
            MapController map = Play.Map;
            UnityEngine.Host.PlayFrame();

            Assert.Equal("POETSENONE-REGULAR SDF", comic.ComicsText.font.name);
            Assert.Equal(FontStyles.Normal, comic.ComicsText.fontStyle);
            Assert.False(comic.GetComponent<AudioSource>().isPlaying);

            comic.Close();
            Assert.NotSame(map, Play.Map);
        }
    }
}
