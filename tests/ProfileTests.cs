/*
 * Tests for a Profile's level progress rules, run on a freshly booted game.
 */
using MelsaVo;
using Xunit;

namespace Tests
{
    public class ProfileTests
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so every test boots again.
        /// </summary>
        public ProfileTests() => Play.Boot();

        [Fact]
        public void ProgressRules()
        {
            Profile profile = new Profile();
            Assert.True(profile.GetLevelData(1).IsOpen && profile.GetLevelData(1).IsAvailable);
            Assert.False(profile.GetLevelData(2).IsOpen || profile.GetLevelData(2).IsAvailable);
            Assert.Null(profile.GetLevelData(201));
            // This checks the booted current profile, not the new one built above.
            Assert.Equal(1f, Play.Profile.ProfileData.MusicVolumeValue);
            Assert.False(profile.GetComicsShowedStateWithId(7).Achieved);

            // Level 5 is set open but not available, which moves the highest open level to 5 while
            // the highest available level stays at 1.
            profile.SetLevelData(5, 0, true, false, false);
            Assert.Equal(5, profile.GetMaximumOpenLevel());
            Assert.Equal(1, profile.GetMaximumAvailableLevel());

            profile.SetCurrentLevel(1);
            profile.IncreaseLevel();
            Assert.Equal(2, profile.GetCurrentLevel());
            Assert.True(profile.GetLevelData(2).IsAvailable);

            // At level 200, the test expects IncreaseLevel to leave the level where it is.
            profile.SetCurrentLevel(200);
            profile.IncreaseLevel();
            Assert.Equal(200, profile.GetCurrentLevel());
        }
    }
}
