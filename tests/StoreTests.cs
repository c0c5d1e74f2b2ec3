/*
 * Checks the no-ads purchase flow through the OpenIAB test hooks, reading the results from
 * PlayerPrefs, the scene and the log.
 */
using OnePF;
using UnityEngine;
using Xunit;

public class StoreTests : GameTest
{
	[Fact]
	public void A_paid_purchase_removes_the_ads_for_later_launches()
	{
		// Purchases succeed only when this is set; the second test leaves it unset and sees
		// purchaseFailedEvent.
		OpenIAB.purchasesSucceed = true;
		Do("wait 9", "click NoADButton");
		Assert.Equal(1, PlayerPrefs.GetInt("AD"));
		Assert.Null(GameObject.Find("NoADButton"));
		Assert.NotNull(GameObject.Find("Thanks"));

		// Clearing the log before Game.Start ensures the later banner check sees only the second
		// launch.
		log.GetStringBuilder().Clear();
		Game.Start();
		Do("wait 9");
		Assert.Equal(1, Application.loadedLevel);
		Assert.DoesNotContain("showBannerAd", log.ToString());
	}

	[Fact]
	public void An_unpaid_purchase_changes_nothing()
	{
		Do("wait 9");
		Assert.Contains("billingSupportedEvent", log.ToString());
		Do("click NoADButton");
		Assert.Contains("purchaseFailedEvent", log.ToString());
		Assert.Equal(0, PlayerPrefs.GetInt("AD"));
		Assert.NotNull(GameObject.Find("NoADButton"));
		Assert.Null(GameObject.Find("Thanks"));
	}

	[Fact]
	public void A_product_found_in_the_inventory_is_consumed()
	{
		// Seeding an owned purchase makes the start-up inventory check find and consume it,
		// leaving owned empty.
		OpenIAB.owned.Add(new Purchase { Sku = "galrolio.wbb_noad" });
		Do("wait 9");
		Assert.Contains("consumePurchaseSucceededEvent: Purchase galrolio.wbb_noad", log.ToString());
		Assert.Empty(OpenIAB.owned);
	}
}
