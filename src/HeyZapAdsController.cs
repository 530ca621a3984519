/*
 * Wraps the Heyzap SDK, and does so only while no remove-ads purchase is saved. Awake starts the
 * SDK, and Start preloads a rewarded video and shows a bottom banner. ShowVideoAd plays the video
 * and attaches a listener that pays 20 diamonds when the video completes.
 */
using UnityEngine;
using Heyzap;

public class HeyZapAdsController : MonoBehaviour {

	private static HeyZapAdsController instancie;
	public static HeyZapAdsController Instancie
	{
		get { 
			if (instancie == null) {
				instancie = FindObjectOfType<HeyZapAdsController> ();
			}
			return instancie;
		}
	}

	/// <summary>
	/// Another ad is fetched after both complete and incomplete results. Only a completed view adds
	/// diamonds and clears showVideoAd.
	/// </summary>
	private HZIncentivizedAd.AdDisplayListener listener = delegate(string adState, string adTag)
	{
		if (adState.Equals("incentivized_result_complete"))
		{
			DiamondCount.diamontValue += 20;
			DiamondCount.Instancie.setDiamondUpdate();
			HZIncentivizedAd.Fetch();
			GameController.showVideoAd = false;
		}
		if (adState.Equals("incentivized_result_incomplete"))
		{
			HZIncentivizedAd.Fetch();
		}
	};

	// Use this for initialization
	void Awake () {
		if (PlayerPrefs.GetInt ("remove_ads_succes") < 1) {
			HeyzapAds.Start ("YOUR_HEYZAP_PUBLISHER_ID", HeyzapAds.FLAG_NO_OPTIONS);
		}
	}
	
	void Start () {
		if (PlayerPrefs.GetInt ("remove_ads_succes") < 1) {
			HZIncentivizedAd.Fetch ();
			ShowBannerAds ();
		} else {
			HZBannerAd.Hide ();
			HZBannerAd.Destroy ();
		}
	}
	
	public void ShowVideoAd(){
		HZIncentivizedAd.Show ();
		HZIncentivizedAd.SetDisplayListener (listener);
		
	}

	public void InterstitialAd(){
		HZIncentivizedAd.Show ();
	}

	public void ShowBannerAds(){

		HZBannerAd.ShowWithOptions (new HZBannerShowOptions { Position = HZBannerShowOptions.POSITION_BOTTOM });
		
	}
}
