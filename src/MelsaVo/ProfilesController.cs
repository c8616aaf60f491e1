using UnityEngine;

namespace MelsaVo
{
    /// <summary>
    /// Holds the player's progress, kept across scene loads. Nothing saves or loads a profile, so a
    /// new one is made at start and lives in memory.
    /// </summary>
    public class ProfilesController : MonoBehaviour
    {
        private static ProfilesController instance;

        [HideInInspector]
        private Profile currentProfile;

        #region Properties
        public static ProfilesController Instance { get => instance; set => instance = value; }
        public Profile CurrentProfile { get => currentProfile; set => currentProfile = value; }
        #endregion

        /// <summary>
        /// The volumes are set once the profile is current, since their setters refresh the audio
        /// from it.
        /// </summary>
        void Awake()
        {
            Instance = this;
            DontDestroyOnLoad(gameObject);

            CurrentProfile = new Profile();
            CurrentProfile.ProfileData.MusicVolumeValue = 1;
            CurrentProfile.ProfileData.SoundVolumeValue = 1;
        }
    }
}
