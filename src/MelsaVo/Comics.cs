/*
 * Runs one comic window. It shows its frames one at a time with localized text, plays English
 * voice-over when voice is on, and swaps the font for languages other than ru and en. At start it
 * marks the comic as shown in the current profile. NextFrame advances the frames; past the last
 * one, Close stops the audio, restores the music track volume and destroys the main window, then
 * reloads the current scene for every index except 1 and 6.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

namespace MelsaVo
{
    public class Comics : Window
    {
        /// <summary>
        /// Builds the localization and voice keys, decides in Close whether the scene reloads, and
        /// is the id stored in the profile's shown states.
        /// </summary>
        [SerializeField] private int index;
        [SerializeField] private GameObject mainWindow;
        [SerializeField] private List<GameObject> frames;
        [SerializeField] private TextMeshProUGUI comicsText;
        [SerializeField] private int currentFrame;
        [SerializeField] private GameObject ship;

        [SerializeField] private AudioSource audio;

        #region Properties
        public int Index
        {
            get
            {
                return index;
            }

            set
            {
                index = value;
            }
        }

        public GameObject MainWindow
        {
            get
            {
                return mainWindow;
            }

            set
            {
                mainWindow = value;
            }
        }

        public List<GameObject> Frames
        {
            get
            {
                return frames;
            }

            set
            {
                frames = value;
            }
        }

        public TextMeshProUGUI ComicsText
        {
            get
            {
                return comicsText;
            }

            set
            {
                comicsText = value;
            }
        }

        public int CurrentFrame
        {
            get
            {
                return currentFrame;
            }

            set
            {
                currentFrame = value;
            }
        }
        #endregion

        // Start is called before the first frame update
        void Start()
        {
            // For other languages the font is swapped: white text or text of color (210,166,103)
            // gets the first font path, and text of any other color gets the second.
            if (Game.Instance.Language != "ru" && Game.Instance.Language != "en")
            {
                var str = "";
                if (comicsText.color == Color.white || comicsText.color == new Color32(210, 166, 103, 255))
                {
                    str = "Fonts/S14 Font/POETSENONE-REGULAR SDF";
                }
                else
                {
                    str = "Fonts/S14 Font/POETSENONE-REGULAR Not Outline SDF";
                }
                comicsText.font = Resources.Load<TMP_FontAsset>(str);
                comicsText.fontStyle = FontStyles.Normal;
            }

            // Scales the Inspector volume by the profile's sound volume, or by 0.5 with no
            // profile, then adds 0.3. E.g. an Inspector volume of 0.5 with sound 0.4 gives 0.3 +
            // 0.2 = 0.5.
            audio.volume = 0.3f + audio.volume * (ProfilesController.Instance.CurrentProfile != null ? ProfilesController.Instance.CurrentProfile.ProfileData.SoundVolumeValue : 0.5f);

            // A zero product leaves exactly 0.3, so a sound setting or Inspector volume of zero
            // mutes the comic instead of playing it at 0.3.
            if(audio.volume == 0.3f)
            {
                audio.volume = 0;
            }

            // Start only activates CurrentFrame; unlike NextFrame, it does not deactivate the
            // other frames first.
            EnableFrame(CurrentFrame);

            // Marking the comic as shown at start makes ComicsSettings.Enable and
            // EnableComicsWithId skip it from then on, even if it is closed before the last frame.
            ProfilesController.Instance.CurrentProfile?.SetComicsShowedStateWithId(Index, true);
        }

        public void NextFrame()
        {
            CurrentFrame++;

            // E.g. with 3 frames, calling NextFrame at frame 2 makes CurrentFrame 3 and falls
            // through to Close.
            if (CurrentFrame < Frames.Count)
            {
                for (int i = 0; i < Frames.Count; i++)
                {
                    Frames[i].SetActive(false);
                }

                EnableFrame(CurrentFrame);
                return;
            }
            
            Close();
        }

        public void Close()
        {
            // Stopping the clip and setting the track volume back to 1 undoes the 0.09 that
            // EnableFrame sets for English voice-over.
            audio.Stop();
            AudioController.Instance.TrackVolume(1);
            if (TutorialController.Instance != null)
            TutorialController.Instance.Reset();
            Destroy(MainWindow);

            // Indexes 1 and 6 only destroy the window; every other index reloads the active scene.
            if (Index != 1 && Index != 6)
                ScenesController.LoadScene(ScenesController.GetActiveSceneName());
        }

        void Off()
        {
            if(Index != 1 && Index != 6)
            ScenesController.LoadScene(ScenesController.GetActiveSceneName());
        }
        
        void EnableFrame(int value)
        {
            Frames[value].SetActive(true);

            // The key combines Index and the 1-based frame number: Index 3 at frame 0 gives
            // comics_3_step_1.
            ComicsText.text = Localizator.GetText("comics_" + Index + "_step_" + (value+1));

            if (Game.Instance.voice && Game.Instance.Language == "en")
            {
                AudioController.Instance.TrackVolume(0.09f);
                
                // The voice clip uses the same key, loaded from the Comics folder in Resources.
                audio.clip = Resources.Load<AudioClip>("Comics/comics_" + Index + "_step_" + (value+1));
                
                // Invoke finds the method by name, so renaming PlayAudio silently breaks this 0.6
                // second delayed start.
                Invoke("PlayAudio", 0.6f);
            }
        }

        void PlayAudio()
        {
        audio.Play();
        }
    }
}
