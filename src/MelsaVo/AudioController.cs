/*
 * Plays one music track and one-shot sounds through two AudioSources on an object kept across
 * scene loads, reached through the static Instance that Awake sets. Refresh reads the current
 * profile's music and sound volumes and scales the music by a factor that TrackVolume sets.
 * Initialize, Refresh and TrackVolume therefore need ProfilesController.Instance and its
 * CurrentProfile to exist first.
 */
using System.Collections.Generic;
using UnityEngine;

namespace MelsaVo
{
    /// <summary>
    /// The music track and the sounds, kept across scene loads; their volumes follow the current
    /// profile's settings.
    /// </summary>
    public class AudioController : MonoBehaviour
    {
        private static AudioController instance;

        [SerializeField]
        private AudioSource track;
        [SerializeField]
        private AudioSource sound;
        [Space(25)]
        [Header("A clip for each AudioKey, in its order")]
        [SerializeField]
        private List<AudioClip> clips;
        /// <summary>
        /// Starts at 1, so the track plays at the profile's full music volume. For example, music
        /// 0.8 with a factor of 0.5 gives a track volume of 0.4.
        /// </summary>
        [HideInInspector]
        private float trackVolumeFactor = 1;

        #region Properties
        public static AudioController Instance { get => instance; set => instance = value; }
        public AudioSource Track { get => track; set => track = value; }
        public AudioSource Sound { get => sound; set => sound = value; }
        public List<AudioClip> Clips { get => clips; set => clips = value; }
        #endregion

        void Awake()
        {
            Instance = this;
            DontDestroyOnLoad(gameObject);
        }

        public void Initialize()
        {
            Refresh();
            Track.Play();
        }

        public void Refresh()
        {
            ProfileData profileData = ProfilesController.Instance.CurrentProfile.ProfileData;

            Track.volume = profileData.MusicVolumeValue * trackVolumeFactor;
            Sound.volume = profileData.SoundVolumeValue;
        }

        /// <summary>
        /// Scales the track's volume, as under a comic's voice.
        /// </summary>
        public void TrackVolume(float value)
        {
            trackVolumeFactor = value;
            Refresh();
        }

        public void PauseTrack()
        {
            Track.Pause();
        }

        public void ResumeTrack()
        {
            Track.UnPause();
        }

        public void PlaySound(AudioKey key)
        {
            // Clips is indexed by the key's integer value, so it must hold a clip at each key's
            // position; a shorter list throws.
            Sound.PlayOneShot(Clips[(int)key]);
        }
    }
}
