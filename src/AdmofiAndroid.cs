/*
 * Wraps a Java ad plugin object behind static C# methods. The static constructor fetches the
 * plugin's singleton through JNI, and each request method forwards its arguments to a Java method
 * of that object, called by name. Every forwarding method returns at once when not running on
 * Android, so those calls do nothing in the editor or on other platforms. assignListeners attaches
 * this class's static handlers to AdmofiAndroidManager's static events, which that manager raises
 * when the Java side calls back into Unity. The handlers here only log.
 */
using UnityEngine;

public class AdmofiAndroid
{
	/// <summary>
	/// Handle to the Java plugin singleton. It is set only on Android and stays null elsewhere,
	/// which is why each method that calls it checks the platform first.
	/// </summary>
	static AndroidJavaObject _plugin;
	
	/// <summary>
	/// Runs once, on first access to any static member. The using block disposes the
	/// AndroidJavaClass handle as soon as its static instance method has returned the plugin object
	/// kept in _plugin.
	/// </summary>
	static AdmofiAndroid()
	{
		if( Application.platform != RuntimePlatform.Android )
			return;

		Debug.Log("AdmofiAndroid: Constructor Called");

			// find the plugin instance
			using( var pluginClass = new AndroidJavaClass( "com.admofi.sdk.lib.and.unity.AdmofiUnityPlugin" ) )
				_plugin = pluginClass.CallStatic<AndroidJavaObject>("instance");
		
		
	}

	/// <summary>
	/// Subscribes with +=, so calling it more than once registers each handler again, and every
	/// callback is then logged once per registration. It has no platform check and touches no Java
	/// object, so it also runs off Android.
	/// </summary>
	public static void assignListeners()
	{
		Debug.Log ("AdmofiAndroid: assignListeners Called");
		AdmofiAndroidManager.updateOnLoad += onAdmAdLoadedEvent;
		AdmofiAndroidManager.updateOnReady += onAdmAdReadyEvent;
		AdmofiAndroidManager.updateOnCompl += onAdmCompletedEvent;
		AdmofiAndroidManager.updateOnClick += onAdmAdClickedEvent;
		AdmofiAndroidManager.updateOnNoAd += onAdmNoAdEvent;
		AdmofiAndroidManager.updateOnNoNetwork += onAdmErrorNoNetworkEvent;
		AdmofiAndroidManager.updateOnException += onAdmExceptionEvent;
		AdmofiAndroidManager.updateOnIllHttp += onAdmIllegalHttpStatusCodeEvent;
		AdmofiAndroidManager.updateOnAdmWalletTransactionSuccess += onAdmWalletTransactionSuccessEvent;
		AdmofiAndroidManager.updateOnAdmWalletGetStatus += onAdmWalletGetStatusEvent;
		AdmofiAndroidManager.updateOnAdmWalletException += onAdmWalletExceptionEvent;
		AdmofiAndroidManager.updateOnAdmWalletFailed += onAdmWalletFailedEvent;
		
	}

	/// <summary>
	/// Receives the unit id and total already split by AdmofiAndroidManager. When the payload does
	/// not split into exactly two parts, both arrive as empty strings.
	/// </summary>
	public static void onAdmWalletTransactionSuccessEvent(string appID, string amount){
		Debug.Log("AdmofiAndroid: OnAdmWalletTransactionSuccessEvent fired with appID::"+appID+" ::: "+amount);
	}

	public static void onAdmWalletGetStatusEvent(string appID, string amount){
		Debug.Log("AdmofiAndroid: onAdmWalletGetStatusEvent fired with appID"+appID+" ::: "+amount);
	}

	public static void onAdmWalletExceptionEvent(string appID){
		Debug.Log("AdmofiAndroid: onAdmWalletExceptionEvent fired with appID"+appID);
	}


	public static void onAdmWalletFailedEvent(string appID){
		Debug.Log("AdmofiAndroid: onAdmWalletFailedEvent fired with appID"+appID);
	}


	/// <summary>
	/// Sends the comma-separated id list to the plugin's mInit, with null as the first argument and
	/// a fixed string as the third. AdmofiUIManager calls it once from Start, after assignListeners
	/// and before any ad request.
	/// </summary>
	public static void assignAppIDs( string mAppIDs)
	{
		if( Application.platform != RuntimePlatform.Android )
			return;

		Debug.Log("AdmofiAndroid: assignAppIDs Called");
		
		_plugin.Call( "mInit", null, mAppIDs, "001_56effb6");

	}

	public static void setpartnerid( string adPartnerID )
	{
		if( Application.platform != RuntimePlatform.Android )
			return;
		
		Debug.Log("AdmofiAndroid: setpartnerid called");
		
			_plugin.Call( "setPartnerID", adPartnerID );
		
		
	}

	/// <summary>
	/// The placement is cast to its underlying integer, so the Java side receives the number
	/// AdmofiAdPlacement assigns to it, not its name.
	/// </summary>
	public static void createBanner(string adUnitId, AdmofiAdPlacement position)
	{
		if( Application.platform != RuntimePlatform.Android )
			return;
		
		Debug.Log("AdmofiAndroid: createBanner called");
		
			_plugin.Call( "showBannerAd", adUnitId, (int)position);
		

	}
	
	public static void hideBanner(string adUnitId, bool shouldHide)
	{
		if( Application.platform != RuntimePlatform.Android )
			return;

		Debug.Log("AdmofiAndroid: hideBanner Called");

			_plugin.Call( "hideBannerAd", adUnitId, shouldHide);
		
	}
	
	public static void destroyBanner(string adUnitId)
	{
		if( Application.platform != RuntimePlatform.Android )
			return;
		
		Debug.Log("AdmofiAndroid: destroyBanner Called");
		
			_plugin.Call( "destroyBannerAd", adUnitId);
		
	}
	
	/// <summary>
	/// This only asks the plugin to fetch an ad for the unit; showInterstitalAd displays it later
	/// under the same id.
	/// </summary>
	public static void requestInterstitalAd(string adUnitId)
	{
		if( Application.platform != RuntimePlatform.Android )
			return;
		
		Debug.Log("AdmofiAndroid: requestInterstitalAd Called");
		
			_plugin.Call( "requestInterstitalAd", adUnitId);
		
	}

	public static void recordEvent(string data){
		if( Application.platform != RuntimePlatform.Android )
			return;
		
		Debug.Log("AdmofiAndroid: Vesight record event Called");
		
		_plugin.Call( "recordEvent", data);

	}

	public static void requestIncentiviseAd(string adUnitId){

		if( Application.platform != RuntimePlatform.Android )
			return;

		Debug.Log("AdmofiAndroid: requestIncentiviseAd Called");

			_plugin.Call("requestIncentiviseAd", adUnitId);

	}

	public static void getWalletStatus(string adUnitId){

		if( Application.platform != RuntimePlatform.Android )
			return;

		Debug.Log("AdmofiAndroid: requestInterstitalAd Called");

		_plugin.Call("getWalletStatus", adUnitId);

	}

	/// <summary>
	/// amount crosses JNI as a Java int. consumeFromWallet takes the same unit id, currency name
	/// and amount order.
	/// </summary>
	public static void addToWallet(string adUnitId, string currencyName, int amount){

		if( Application.platform != RuntimePlatform.Android )
			return;

		Debug.Log("AdmofiAndroid: requestInterstitalAd Called");

		_plugin.Call("addToWallet", adUnitId, currencyName, amount);

	}

	public static void consumeFromWallet(string adUnitId, string currencyName, int amount){

		if( Application.platform != RuntimePlatform.Android )
			return;

		Debug.Log("AdmofiAndroid: requestInterstitalAd Called");

		_plugin.Call("consumeFromWallet", adUnitId, currencyName, amount);

	}
	
	public static void showInterstitalAd(string adUnitId)
	{
		if( Application.platform != RuntimePlatform.Android )
			return;

		Debug.Log("Inside AdmofiAndroid Show Interstitial");

			_plugin.Call( "showInterstitalAd", adUnitId);

	}

	public static void showIncentiviseAd(string adUnitId)
	{
		
		if( Application.platform != RuntimePlatform.Android )
			return;
		
		Debug.Log("Inside AdmofiAndroid Show Interstitial");
		
		_plugin.Call( "showIncentiviseAd", adUnitId);
		
	}
	

	
	/// <summary>
	/// These lifecycle handlers are attached by assignListeners, and each only logs the id that
	/// AdmofiAndroidManager passes through.
	/// </summary>
	public static void onAdmAdLoadedEvent(string appID)
	{
		Debug.Log ("AdmofiAndroid: onAdmAdLoadedEvent fired with appID"+ appID);
	}

	public static void onAdmAdReadyEvent(string appID)
	{
		Debug.Log ("AdmofiAndroid inside unity: onAdmAdReadyEvent fired with appID"+ appID);
	}

	public static void onAdmErrorNoNetworkEvent(string appID)
	{
		Debug.Log ("AdmofiAndroid: onAdmErrorNoNetworkEvent fired with appID"+ appID);
	}

	public static void onAdmIllegalHttpStatusCodeEvent(string appID)
	{
		Debug.Log ("AdmofiAndroid: onAdmIllegalHttpStatusCodeEvent fired with appID"+ appID);
	}

	public static void onAdmAdClickedEvent(string appID)
	{
		Debug.Log ("AdmofiAndroid: onAdmAdClickedEvent fired with appID"+ appID);
	}

	public static void onAdmCompletedEvent(string appID)
	{
		Debug.Log ("AdmofiAndroid: onAdmCompletedEvent fired with appID"+ appID);
	}

	public static void onAdmNoAdEvent(string appID)
	{
		Debug.Log ("AdmofiAndroid: onAdmNoAdEvent fired with appID"+ appID);
	}

	public static void onAdmExceptionEvent(string appID)
	{
		Debug.Log ("AdmofiAndroid: onAdmExceptionEvent fired with appID"+ appID);
	}

	

}
