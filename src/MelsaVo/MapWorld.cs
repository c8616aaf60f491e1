/*
 * A map world that holds its level groups and refreshes each group's open state, star sprites and
 * number label, on Awake and whenever Map calls CheckOpenState.
 */
using System.Collections.Generic;
using UnityEngine;

namespace MelsaVo
{
    public class MapWorld : MonoBehaviour
    {
        public Map map;
        public int id;
        public List<MapLevelGroup> levelGroups;

        void Awake()
        {
            CheckOpenState();
        }

        public void CheckOpenState()
        {
            foreach (MapLevelGroup item in levelGroups)
            {
                item.InitializeNumberStars();
            }
        }

        public void OnEnable()
        {
            foreach (MapLevelGroup item in levelGroups)
            {
            }
        }
    }
}
