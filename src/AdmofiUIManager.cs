/*
 * Holds four ad unit ids and, at Start, registers the listeners and sends all the ids to the
 * plugin. AdRequest requests the banner at the bottom centre and all three interstitials; each
 * AdShow method then shows one interstitial by its id.
 */
using UnityEngine;

public class AdmofiUIManager : MonoBehaviour {

	string interstitialAdMenu="YOUR_MENU_INTERSTITIAL_UNIT_ID";
	string interstitialAdStart="YOUR_START_INTERSTITIAL_UNIT_ID";
	string interstitialAdEnd="YOUR_END_INTERSTITIAL_UNIT_ID";
	string Banner="YOUR_BANNER_UNIT_ID";

	void Awake(){
		DontDestroyOnLoad(transform.gameObject);
	}
	
	void Start () {

		//admofi  Ads  unitids
		AdmofiAndroidManager manager= new AdmofiAndroidManager();
		AdmofiAndroid admofiAndroid = new AdmofiAndroid();
		AdmofiAndroid.assignListeners();
		// The ids are joined with commas in the order menu, banner, start, end, and are sent
		// before any request or show call uses them.
		AdmofiAndroid.assignAppIDs(interstitialAdMenu+","+Banner+","+interstitialAdStart+","+interstitialAdEnd);
	}
	public void AdRequest()
	{ 
		AdmofiAndroid.createBanner(Banner,AdmofiAdPlacement.BottomCenter);
		AdmofiAndroid.requestInterstitalAd(interstitialAdMenu);
		AdmofiAndroid.requestInterstitalAd (interstitialAdStart);
		AdmofiAndroid.requestInterstitalAd (interstitialAdEnd);
	}
	public void AdShowInterstialMenu(){
		AdmofiAndroid.showInterstitalAd (interstitialAdMenu);
	}
	public void AdShowInterstialStart(){
		AdmofiAndroid.showInterstitalAd (interstitialAdStart);
		
	}
	public void AdShowInterstialEnd(){
		AdmofiAndroid.showInterstitalAd (interstitialAdEnd);
		
	}
}
