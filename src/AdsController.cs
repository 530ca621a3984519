/*
 * Turns off banner ads once a remove-ads purchase is saved in PlayerPrefs. The check runs at start
 * and again after a purchase is processed.
 */
using UnityEngine;
using Heyzap;

public class AdsController : MonoBehaviour {

	public static bool removeAdsOwned; 

	private static AdsController instancie = null;
	public static AdsController Instancie
	{
		get { 
			if (instancie == null) {
				instancie = FindObjectOfType<AdsController> ();
			}
			return instancie;
		}
	}

	// Use this for initialization
	 void  Start () {
		
		 CheckBuy ();
	}



	public void CheckBuy(){
		// A missing key reads as 0, so banners stay until the purchase stores 1.
		if (PlayerPrefs.GetInt ("remove_ads_succes") >= 1) {
			//remove ads enable
			removeAdsOwned = true;
			HZBannerAd.Hide ();
			HZBannerAd.Destroy ();
				
		}else{
			return;
		}

	}
}
