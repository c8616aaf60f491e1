using System.Collections.Generic;
using UnityEngine;

namespace MelsaVo
{
    /// <summary>
    /// A minigame of labels to be found; its id names it in the profile once all are found.
    /// </summary>
    public class MinigameController : MonoBehaviour
    {
        private static MinigameController instance;

        [SerializeField]
        private int id;
        [Space(25)]
        [Header("At the indexes that their ClickableLabel reports")]
        [SerializeField]
        private List<GameObject> labels;

        #region Properties
        public static MinigameController Instance { get => instance; set => instance = value; }
        public int Id { get => id; set => id = value; }
        public List<GameObject> Labels { get => labels; set => labels = value; }
        #endregion

        void Awake()
        {
            Instance = this;
        }

        /// <summary>
        /// A found label is hidden; when none is left, the minigame is recorded as complete, once.
        /// </summary>
        public void CheckLabel(int index)
        {
            Labels[index].SetActive(false);

            List<int> miniGamesComplite = ProfilesController.Instance.CurrentProfile.ProfileData.MiniGamesComplite;

            if (Labels.TrueForAll(x => !x.activeSelf) && !miniGamesComplite.Contains(Id))
            {
                miniGamesComplite.Add(Id);
            }
        }
    }
}
