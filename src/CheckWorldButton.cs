/*
 * Hides this object while the profile's highest open level is below levelOpen. Otherwise it may
 * show the ship once for each levelOpen value and record that in the profile.
 */
using UnityEngine;
using UnityEngine.UI;
using MelsaVo;

public class CheckWorldButton : MonoBehaviour
{
	public int levelOpen;
	public GameObject ship;
	public Transform comics;
	// Start is called before the first frame update
	void Start()
    {
    	Debug.Log("ProfilesController.Instance.CurrentProfile.GetMaximumOpenLevel() " + ProfilesController.Instance.CurrentProfile.GetMaximumOpenLevel());
		if (ProfilesController.Instance.CurrentProfile.GetMaximumOpenLevel() < levelOpen)
		{
            this.gameObject.SetActive(false);
        }
		else
		{
			// While comics has any child, nothing is recorded, so the ship can still appear on a
			// later start.
			if(!ProfilesController.Instance.CurrentProfile.GetWorldAnim(levelOpen) && comics.childCount == 0)
			{
			ship.SetActive(true);
			ProfilesController.Instance.CurrentProfile.SetWorldAnim(levelOpen);
			}
		}
		
    }
}
