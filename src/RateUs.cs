/*
 * Each enable shows the like screen and hides the rate screen. The rate button records the rated
 * flag, opens the app's store page by its identifier and hides this object.
 */
using UnityEngine;
using UnityEngine.UI;

public class RateUs : MonoBehaviour {
	public GameObject likeScreen,rateScreen;

	void OnEnable()
	{
		likeScreen.SetActive (true);
		rateScreen.SetActive (false);

	}

	public void RateUsButton()

	{
		SetRatePref ();
		Application.OpenURL ("http://play.google.com/store/apps/details?id=" + Application.identifier);
		gameObject.SetActive (false);

		
	}

	public void SetRatePref()
	{
		PlayerPrefsManager.SetRateGame ((int)ValueToSet.Set);
	}
}
