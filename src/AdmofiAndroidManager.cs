/*
 * Receives callbacks from the Java plugin as public methods that each take one string, and
 * re-raises each one as a static C# event for subscribers such as AdmofiAndroid. Each callback
 * logs, then raises its event if it has subscribers, and otherwise logs that the event is empty.
 * The two wallet callbacks that carry an amount first split one string of the form
 * unitid_admw_total into two arguments. Awake gives the object a fixed name and keeps it across
 * scene loads, so the receiver stays alive.
 */
using UnityEngine;

public class AdmofiAndroidManager : MonoBehaviour
{
		//static variable
		public delegate void onAdmAdLoadedEvent(string appID);
		/// <summary>
		/// Events are static, so subscribers need no reference to the manager object. A handler
		/// stays attached across instances and scene loads until it is removed with -=.
		/// </summary>
		public static event onAdmAdLoadedEvent updateOnLoad;

		//static variable
		public delegate void onAdmAdReadyEvent(string appID);
		public static event onAdmAdReadyEvent updateOnReady;

		//static variable
		public delegate void onAdmErrorNoNetworkEvent(string appID);
		public static event onAdmErrorNoNetworkEvent updateOnNoNetwork;
		
		//static variable
		public delegate void onAdmExceptionEvent(string appID);
		public static event onAdmExceptionEvent updateOnException;
		
		//static variable
		public delegate void onAdmIllegalHttpStatusCodeEvent(string appID);
		public static event onAdmIllegalHttpStatusCodeEvent updateOnIllHttp;
		
		//static variable
		public delegate void onAdmAdClickedEvent(string appID);
		public static event onAdmAdClickedEvent updateOnClick;
		
		//static variable
		public delegate void onAdmCompletedEvent(string appID);
		public static event onAdmCompletedEvent updateOnCompl;
		
		//static variable
		public delegate void onAdmNoAdEvent(string appID);
		public static event onAdmNoAdEvent updateOnNoAd;

		//static variable
		public delegate void onAdmWalletTransactionSuccessEvent(string appID, string amount);
		public static event onAdmWalletTransactionSuccessEvent  updateOnAdmWalletTransactionSuccess;

		//static variable
		public delegate void onAdmWalletGetStatusEvent(string appID, string amount);
		public static event onAdmWalletGetStatusEvent updateOnAdmWalletGetStatus;

		//static variable
		public delegate void onAdmWalletExceptionEvent(string appID);
		public static event onAdmWalletExceptionEvent updateOnAdmWalletException;

		public delegate void onAdmWalletFailedEvent(string appID);
		public static event onAdmWalletFailedEvent updateOnAdmWalletFailed;

		static AdmofiAndroidManager()
		{
				Debug.Log( "AdmofiAndroidManager: Constructor Called");
		}
	
		/// <summary>
		/// Renames the GameObject to the class name, "AdmofiAndroidManager", so it always has the
		/// same name. DontDestroyOnLoad on the component keeps its whole GameObject across scene
		/// changes, so callbacks still have a receiver.
		/// </summary>
		void Awake()
		{
				// give us a nice clean name for debugging in the editor
				gameObject.name = this.GetType().ToString();
				
				// keep us alive.  To be destroyed explicitly.
				DontDestroyOnLoad( this );
		}
		
		/// <summary>
		/// The null check is needed because raising an event with no subscribers throws
		/// NullReferenceException. If assignListeners has not run yet, the callback is logged and
		/// then dropped. Every callback below follows this pattern.
		/// </summary>
		public void onAdmAdLoaded(string appId)
		{
				Debug.Log( "AdmofiAndroidManager: onAdmAdLoaded Fired");
				if( updateOnLoad != null ){
						updateOnLoad( appId );
				}else{
						Debug.Log ("AdmofiAndroid Unity: Event updateOnLoad is empty");
				}
		}
	
		public void onAdmAdReady(string appId)
		{
				Debug.Log( "AdmofiAndroidManager: onAdmAdReadyEvent Fired");
				if( updateOnReady != null ){
						updateOnReady( appId );
				}else{
						Debug.Log ("AdmofiAndroid Unity: Event updateOnReady is empty");
				}
		}
	
		public void onAdmErrorNoNetwork(string appId)
		{
				Debug.Log( "AdmofiAndroidManager: onAdmErrorNoNetworkEvent Fired");
				if( updateOnNoNetwork != null ){
						updateOnNoNetwork( appId );
				}else{
						Debug.Log ("AdmofiAndroid Unity: Event updateOnNoNetwork is empty");
				}
		}

		public void onAdmException(string appId)
		{
				Debug.Log( "AdmofiAndroidManager: onAdmException Fired");
				if( updateOnException != null ){
						updateOnException( appId );
				}else{
						Debug.Log ("AdmofiAndroid Unity: Event updateOnException is empty");
				}
		}
	
		public void onAdmIllegalHttpStatusCode(string appId)
		{
				Debug.Log( "AdmofiAndroidManager: onAdmIllegalHttpStatusCodeEvent Fired");
				if( updateOnIllHttp != null ){
						updateOnIllHttp( appId );
				}else{
						Debug.Log ("AdmofiAndroid Unity: Event updateOnIllHttp is empty");
				}
		}
	
		public void onAdmAdClicked(string appId)
		{
				Debug.Log( "AdmofiAndroidManager: onAdmAdClickedEvent Fired");
				if( updateOnClick != null ){
						updateOnClick( appId );
				}else{
						Debug.Log ("AdmofiAndroid Unity: Event updateOnClick is empty");
				}
		}
	
		public void onAdmCompleted(string appId)
		{
				Debug.Log( "AdmofiAndroidManager: onAdmCompletedEvent Fired");
				if( updateOnCompl != null ){
						updateOnCompl( appId );
				}else{
						Debug.Log ("AdmofiAndroid Unity: Event updateOnCompl is empty");
				}
		}
	
		public void onAdmNoAd(string appId)
		{
				Debug.Log( "AdmofiAndroidManager: onAdmNoAdEvent Fired");
				if( updateOnNoAd != null ){
						updateOnNoAd( appId );
				}else{
						Debug.Log ("AdmofiAndroid Unity: Event updateOnNoAd is empty");
				}
		}


		/// <summary>
		/// data holds the unit id and the total joined by the literal separator _admw_. For
		/// example, "unit1_admw_250" splits into "unit1" and "250". Any other shape, such as no
		/// separator (one part) or two separators (three parts), leaves both values empty, and the
		/// event still fires with them.
		/// </summary>
		public void onAdmWalletTransactionSuccess(string data)
		{
				Debug.Log( "AdmofiAndroidManager: onAdmWalletTransactionSuccessEvent Fired");
				if( updateOnAdmWalletTransactionSuccess != null ){
						string adunitid = string.Empty;
						string wallettotal = string.Empty;

						// StringSplitOptions.None keeps empty parts, so "_admw_250" gives an empty
						// unit id and "250" rather than a single element.
						string[] splitString = data.Split(new string[] {"_admw_"}, System.StringSplitOptions.None );
						if(splitString != null && splitString.Length == 2){
							adunitid = splitString[0];
							wallettotal = splitString[1];
						}

						updateOnAdmWalletTransactionSuccess( adunitid, wallettotal );
				}else{
						Debug.Log ("AdmofiAndroid Unity: Event updateOnAdmWalletTransactionSuccess is empty");
				}
		}

		public void onAdmWalletGetStatus(string data)
		{
				Debug.Log( "AdmofiAndroidManager: onAdmWalletGetStatusEvent Fired");
				// Unlike the transaction callback, this one also requires non-null data. A null
				// payload skips the event entirely and takes the logging branch, even when
				// subscribers exist.
				if( updateOnAdmWalletGetStatus != null && data != null){
					string adunitid = string.Empty;
					string wallettotal = string.Empty;

					string[] splitString = data.Split(new string[] {"_admw_"}, System.StringSplitOptions.None );
					if(splitString != null && splitString.Length == 2){
						adunitid = splitString[0];
						wallettotal = splitString[1];
					}
					
					updateOnAdmWalletGetStatus( adunitid, wallettotal );
				}else{
						Debug.Log ("AdmofiAndroid Unity: Event updateOnAdmWalletGetStatus is empty");
				}
		}


		public void onAdmWalletException(string appId)
		{
				Debug.Log( "AdmofiAndroidManager: onAdmWalletExceptionEvent Fired");
				if( updateOnAdmWalletException != null ){
						updateOnAdmWalletException( appId );
				}else{
						Debug.Log ("AdmofiAndroid Unity: Event updateOnAdmWalletException is empty");
				}
		}

		public void onAdmWalletFailed(string appId)
		{
			Debug.Log( "AdmofiAndroidManager: onAdmWalletFailedEvent Fired");
			if( updateOnAdmWalletFailed != null ){
				updateOnAdmWalletFailed( appId );
			}else{
				Debug.Log ("AdmofiAndroid Unity: Event updateOnAdmWalletFailed is empty");
			}
		}
	
}
