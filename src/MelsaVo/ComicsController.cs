/*
 * ComicsSettings describes one comic prefab and when it may open. ComicsController opens the first
 * eligible, auto-enabled entry, either at Awake or when ShowComics is called, and
 * EnableComicsWithId opens a chosen id. Each new comic is placed under Parent. Whether a comic was
 * shown lives in the current profile, and Comics.Start sets it, so once a comic has opened it no
 * longer qualifies.
 */
using System.Collections.Generic;
using UnityEngine;

namespace MelsaVo
{
    /// <summary>
    /// Inspector entry for one comic: its id in the profile's shown states, the level it is tied
    /// to, whether Awake and ShowComics may open it by themselves, and its prefab.
    /// </summary>
    [System.Serializable]
    public class ComicsSettings
    {
        [SerializeField] private int id;
        [SerializeField] private int world;
        [SerializeField] private int level;
        [SerializeField] private bool autoEnable;
        [SerializeField] private bool afterCompleteLevel;
        [SerializeField] private GameObject mainObject;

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

        public int World
        {
            get
            {
                return world;
            }

            set
            {
                world = value;
            }
        }

        public int Level
        {
            get
            {
                return level;
            }

            set
            {
                level = value;
            }
        }

        public bool AutoEnable
        {
            get
            {
                return autoEnable;
            }

            set
            {
                autoEnable = value;
            }
        }

        public bool AfterCompleteLevel
        {
            get
            {
                return afterCompleteLevel;
            }

            set
            {
                afterCompleteLevel = value;
            }
        }

        public GameObject MainObject
        {
            get
            {
                return mainObject;
            }

            set
            {
                mainObject = value;
            }
        }
        #endregion

        /// <summary>
        /// True when the comic has not been shown and its Level equals the profile's highest open
        /// level. Level 200 is handled apart: there, only a comic with Level 200 qualifies, and
        /// only after that level is passed.
        /// </summary>
        public bool Enable()
        {
            // Holds the highest open level id, not a world number.
            var currentWorldIndex = ProfilesController.Instance.CurrentProfile.GetMaximumOpenLevel();
            var testLevel = ProfilesController.Instance.CurrentProfile.GetLevelData(currentWorldIndex);
            // E.g. with level 200 open and passed, a comic whose Level is 200 and which has not
            // been shown yet returns true here.
            if (testLevel.Id == 200 && testLevel.IsPassed && Level == 200 && !ProfilesController.Instance.CurrentProfile.GetComicsShowedStateWithId(Id).Achieved)
            {
                return true;
            }
            // Otherwise, while 200 is the highest open level the answer is false. Below that, e.g.
            // with 12 as the highest open level, only a comic with Level 12 that has not been
            // shown qualifies.
            return testLevel.Id == 200 ? false : (testLevel != null && Level == currentWorldIndex && testLevel.IsOpen && !ProfilesController.Instance.CurrentProfile.GetComicsShowedStateWithId(Id).Achieved);
        }
    }

    public class ComicsController : MonoBehaviour
    {
        [SerializeField] private List<ComicsSettings> comicsSettings;
        [SerializeField] private GameObject parent;
        [SerializeField] public bool OpenComics;

        #region Properties
        public List<ComicsSettings> ComicsSettings
        {
            get
            {
                return comicsSettings;
            }

            set
            {
                comicsSettings = value;
            }
        }

        public GameObject Parent
        {
            get
            {
                return parent;
            }

            set
            {
                parent = value;
            }
        }
        #endregion

        public void Awake()
        {
            OpenComics = false;
            // List order sets priority: the first entry that is both eligible and auto-enabled
            // opens and the loop stops, so at most one comic opens per call.
            for (var i = 0; i < ComicsSettings.Count; i++)
            {
                if (ComicsSettings[i].Enable() && ComicsSettings[i].AutoEnable)
                {
                    Create(ComicsSettings[i].MainObject);
                    break;
                }
            }
        }

        public void ShowComics()
        {
            // Same selection as Awake, for opening a comic at a later point.
            for (var i = 0; i < ComicsSettings.Count; i++)
            {
                if (ComicsSettings[i].Enable() && ComicsSettings[i].AutoEnable)
                {
                    Create(ComicsSettings[i].MainObject);
                    break;
                }
            }
        }

        void Create(GameObject prefab)
        {
            var comicsGO = Instantiate(prefab);
            comicsGO.transform.SetParent(Parent.transform);
            // SetParent keeps the world transform by default, so scale and local position are
            // reset afterwards. This puts the comic at Parent's origin at unit scale.
            comicsGO.transform.localScale = Vector3.one;
            comicsGO.transform.localPosition = Vector3.zero;
        }
        
        /// <summary>
        /// Opens the comic with this id, whatever its level or AutoEnable, if it has not been
        /// shown; an unknown or already shown id opens nothing.
        /// </summary>
        public void EnableComicsWithId(int id)
        {
            for (var i = 0; i < ComicsSettings.Count; i++)
            {
                if (ComicsSettings[i].Id == id && !ProfilesController.Instance.CurrentProfile.GetComicsShowedStateWithId(ComicsSettings[i].Id).Achieved)
                {
                    Create(ComicsSettings[i].MainObject);
                    return;
                }
            }
        }
    }
}
