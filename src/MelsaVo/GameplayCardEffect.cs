using UnityEngine;

namespace MelsaVo
{
    /// <summary>
    /// A card of the card game; its effect's parameter is set in the scene.
    /// </summary>
    public class GameplayCardEffect : MonoBehaviour
    {
        [SerializeField]
        private int currentEffectParameter;

        #region Properties
        public int CurrentEffectParameter { get => currentEffectParameter; set => currentEffectParameter = value; }
        #endregion
    }
}
