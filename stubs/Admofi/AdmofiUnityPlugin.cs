// Stand-in for the Admofi Android plugin (an ad service: not rebuilt), the Java class that AdmofiAndroid
// reaches through AndroidJavaClass. It logs each call with its arguments and answers by a message to the
// object named "AdmofiAndroidManager", as the plugin does: it has no ads, and keeps a wallet total per unit.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace com.admofi.sdk.lib.and.unity
{
	public class AdmofiUnityPlugin
	{
		static readonly AdmofiUnityPlugin plugin = new AdmofiUnityPlugin();
		readonly Dictionary<string, int> wallet = new Dictionary<string, int>();

		public static AdmofiUnityPlugin instance() => plugin;

		static void Log(string method, params object[] args) =>
			Debug.Log("AdmofiUnityPlugin." + method + "(" + string.Join(", ", args.Select(a => a ?? "null")) + ")");

		static void Send(string method, string data) => GameObject.Find("AdmofiAndroidManager")?.SendMessage(method, data);

		int Total(string unit) => wallet.TryGetValue(unit, out var total) ? total : 0;

		void SendTotal(string method, string unit) => Send(method, unit + "_admw_" + Total(unit));

		public void mInit(object activity, string appIds, string key) => Log("mInit", activity, appIds, key);
		public void setPartnerID(string partnerId) => Log("setPartnerID", partnerId);
		public void hideBannerAd(string unit, bool hide) => Log("hideBannerAd", unit, hide);
		public void destroyBannerAd(string unit) => Log("destroyBannerAd", unit);
		public void showInterstitalAd(string unit) => Log("showInterstitalAd", unit);
		public void showIncentiviseAd(string unit) => Log("showIncentiviseAd", unit);
		public void recordEvent(string data) => Log("recordEvent", data);

		public void showBannerAd(string unit, int position)
		{
			Log("showBannerAd", unit, position);
			Send("onAdmNoAd", unit);
		}

		public void requestInterstitalAd(string unit)
		{
			Log("requestInterstitalAd", unit);
			Send("onAdmNoAd", unit);
		}

		public void requestIncentiviseAd(string unit)
		{
			Log("requestIncentiviseAd", unit);
			Send("onAdmNoAd", unit);
		}

		public void getWalletStatus(string unit)
		{
			Log("getWalletStatus", unit);
			SendTotal("onAdmWalletGetStatus", unit);
		}

		public void addToWallet(string unit, string currency, int amount)
		{
			Log("addToWallet", unit, currency, amount);
			wallet[unit] = Total(unit) + amount;
			SendTotal("onAdmWalletTransactionSuccess", unit);
		}

		public void consumeFromWallet(string unit, string currency, int amount)
		{
			Log("consumeFromWallet", unit, currency, amount);
			if (amount > Total(unit))
			{
				Send("onAdmWalletFailed", unit);
				return;
			}
			wallet[unit] = Total(unit) - amount;
			SendTotal("onAdmWalletTransactionSuccess", unit);
		}
	}
}
