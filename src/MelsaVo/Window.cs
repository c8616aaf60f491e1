using UnityEngine;

namespace MelsaVo
{
    /// <summary>
    /// Base of the game's windows: while enabled it marks a window as open, so that the map ignores
    /// level clicks under it, and it clears the mark when disabled.
    /// </summary>
    public class Window : MonoBehaviour
    {
        void OnEnable()
        {
            Game.Instance.AnyWindowActive = true;
        }

        void OnDisable()
        {
            Game.Instance.AnyWindowActive = false;
        }
    }
}
