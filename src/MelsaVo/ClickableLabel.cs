/*
 * Clicking a label sends its inspector-set index to the minigame controller, unless some window is
 * open. A separate serializable holder wraps a list of Vector2 values so they can be edited in the
 * inspector.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace MelsaVo
{
    public class ClickableLabel : MonoBehaviour
    {
        [Header("Info. Start indexing at 0")]
        [Space(25)]
        [SerializeField]
        private int index;
        public int Index { get => index; set => index = value; }

        private void OnMouseDown()
        {
            // Clicks are ignored while the shared window flag is set, for example by the pause
            // window.
            if (!Game.Instance.AnyWindowActive)
            {
                MinigameController.Instance.CheckLabel(Index);
            }
        }
    }

    [System.Serializable]
    public class ItemVector2Part
    {
        public List<Vector2> Vector2s { get => vector2s; set => vector2s = value; }

        [SerializeField]
        private List<Vector2> vector2s = new List<Vector2>();
    }

}
