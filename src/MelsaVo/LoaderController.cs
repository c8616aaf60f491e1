/*
 * Passes a scene name from UI to the scene controller's asynchronous loader.
 */
using UnityEngine;

namespace MelsaVo
{
    public class LoaderController : MonoBehaviour
    {
        public void LoadScene(string name)
        {
            ScenesController.LoadSceneAsync(name);
        }
    }
}
