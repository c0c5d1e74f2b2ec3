/*
 * Checks both directions between the ad plugin and the game: calls made at launch or directly
 * reach the plugin with their arguments, and the plugin's answers, sent as messages to the
 * AdmofiAndroidManager object, come back as logged events. Every check reads the console text that
 * GameTest captures fresh for each test. InOrder asserts that each expected line appears in the
 * log and that the lines appear in the given order.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class AdsTests : GameTest
{
	void InOrder(params string[] lines)
	{
		// IndexOf finds only the first occurrence, so a line that is logged again later counts at
		// its first position.
		string text = log.ToString();
		var at = lines.Select(l => text.IndexOf(l)).ToArray();
		Assert.DoesNotContain(-1, at);
		// Comparing the positions with a sorted copy of themselves fails on any pair out of order;
		// for example, positions [10, 40, 25] fail.
		Assert.Equal(at.OrderBy(i => i), at);
	}

	[Fact]
	public void Splash_requests_reach_the_plugin_and_its_answers_reach_the_handlers()
	{
		// 2.1 s is 105 frames of 0.02 s, which covers the launch calls listed below.
		Do("wait 2.1");
		InOrder(
			"AdmofiUnityPlugin.mInit(null, YOUR_MENU_INTERSTITIAL_UNIT_ID,YOUR_BANNER_UNIT_ID,YOUR_START_INTERSTITIAL_UNIT_ID,YOUR_END_INTERSTITIAL_UNIT_ID, 001_56effb6)",
			"AdmofiUnityPlugin.showBannerAd(YOUR_BANNER_UNIT_ID, 5)",
			"AdmofiAndroid: onAdmNoAdEvent fired with appIDYOUR_BANNER_UNIT_ID",
			"AdmofiUnityPlugin.requestInterstitalAd(YOUR_MENU_INTERSTITIAL_UNIT_ID)",
			"AdmofiUnityPlugin.requestInterstitalAd(YOUR_START_INTERSTITIAL_UNIT_ID)",
			"AdmofiUnityPlugin.requestInterstitalAd(YOUR_END_INTERSTITIAL_UNIT_ID)",
			"AdmofiAndroid: onAdmNoAdEvent fired with appIDYOUR_END_INTERSTITIAL_UNIT_ID");
	}

	[Fact]
	public void Wallet_calls_come_back_split_into_unit_and_total()
	{
		Do("wait 0.1");
		// The plugin reports each change as unit_admw_total. Here 150 is added, then 50 is taken
		// (100 left), and then 101 is refused because it is more than 100, so the total stays 100.
		AdmofiAndroid.addToWallet("coins", "gold", 150);
		AdmofiAndroid.consumeFromWallet("coins", "gold", 50);
		AdmofiAndroid.getWalletStatus("coins");
		AdmofiAndroid.consumeFromWallet("coins", "gold", 101);
		InOrder(
			"AdmofiUnityPlugin.addToWallet(coins, gold, 150)",
			"OnAdmWalletTransactionSuccessEvent fired with appID::coins ::: 150",
			"AdmofiUnityPlugin.consumeFromWallet(coins, gold, 50)",
			"OnAdmWalletTransactionSuccessEvent fired with appID::coins ::: 100",
			"onAdmWalletGetStatusEvent fired with appIDcoins ::: 100",
			"AdmofiUnityPlugin.consumeFromWallet(coins, gold, 101)",
			"onAdmWalletFailedEvent fired with appIDcoins");
		// The plugin lives as long as the process: leave its wallet empty for the next test.
		AdmofiAndroid.consumeFromWallet("coins", "gold", 100);
	}

	[Fact]
	public void Every_other_call_reaches_the_plugin_with_its_arguments()
	{
		AdmofiAndroid.setpartnerid("partner");
		AdmofiAndroid.hideBanner("banner", true);
		AdmofiAndroid.destroyBanner("banner");
		AdmofiAndroid.recordEvent("level=2");
		AdmofiAndroid.requestIncentiviseAd("reward");
		AdmofiAndroid.showIncentiviseAd("reward");
		InOrder(
			"AdmofiUnityPlugin.setPartnerID(partner)",
			"AdmofiUnityPlugin.hideBannerAd(banner, True)",
			"AdmofiUnityPlugin.destroyBannerAd(banner)",
			"AdmofiUnityPlugin.recordEvent(level=2)",
			"AdmofiUnityPlugin.requestIncentiviseAd(reward)",
			"AdmofiAndroidManager: onAdmNoAdEvent Fired",
			"AdmofiUnityPlugin.showIncentiviseAd(reward)");
	}

	[Fact]
	public void Wallet_data_that_does_not_split_gives_empty_strings_and_missing_listeners_only_log()
	{
		var manager = GameObject.Find("AdmofiAndroidManager").GetComponent<AdmofiAndroidManager>();
		// No frame has run yet, so the test expects only the "empty" log line and no fired event.
		manager.onAdmWalletFailed("coins");
		Assert.Contains("Event updateOnAdmWalletFailed is empty", log.ToString());
		Assert.DoesNotContain("onAdmWalletFailedEvent fired", log.ToString());

		Do("wait 0.1");
		// "coins150" has no separator and "a_admw_b_admw_150" has two. Both are expected to give
		// an empty unit and an empty total, so exactly two such lines appear.
		manager.onAdmWalletTransactionSuccess("coins150");
		manager.onAdmWalletTransactionSuccess("a_admw_b_admw_150");
		// A leading separator splits into an empty unit and 150.
		manager.onAdmWalletGetStatus("_admw_150");
		Assert.Equal(2, log.ToString().Split("OnAdmWalletTransactionSuccessEvent fired with appID:: ::: \n").Length - 1);
		Assert.Contains("onAdmWalletGetStatusEvent fired with appID ::: 150", log.ToString());

		manager.onAdmWalletGetStatus(null);
		Assert.Contains("Event updateOnAdmWalletGetStatus is empty", log.ToString());
		// Two pieces means exactly one fired line, so the null call added none.
		Assert.Equal(2, log.ToString().Split("onAdmWalletGetStatusEvent fired").Length);
	}
}
