/*
 * Swaps the sprite on the same object's Image as the pointer enters, presses and leaves, choosing
 * among three sprites set in the scene. Enabled puts back the normal sprite.
 */
using UnityEngine;
using UnityEngine.UI;

namespace MelsaVo
{
    /// <summary>
    /// Shows a button's normal, hover and pressed sprites on its Image as the pointer goes over it.
    /// </summary>
    public class ButtonState : MonoBehaviour
    {
        [SerializeField]
        private Sprite normal;
        [SerializeField]
        private Sprite hover;
        [SerializeField]
        private Sprite pressed;

        #region Properties
        public Sprite Normal { get => normal; set => normal = value; }
        public Sprite Hover { get => hover; set => hover = value; }
        public Sprite Pressed { get => pressed; set => pressed = value; }
        #endregion

        public void Enabled()
        {
            GetComponent<Image>().sprite = Normal;
        }

        private void OnMouseEnter()
        {
            GetComponent<Image>().sprite = Hover;
        }

        /// <summary>
        /// No release handler exists, so the pressed sprite stays until the pointer exits or
        /// Enabled is called.
        /// </summary>
        private void OnMouseDown()
        {
            GetComponent<Image>().sprite = Pressed;
        }

        private void OnMouseExit()
        {
            GetComponent<Image>().sprite = Normal;
        }
    }
}
