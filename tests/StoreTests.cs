/*
 * Tests for in-app purchases through InAppPurchaser. The first sends buy and restore commands that
 * all fail, and checks the logged reasons and that gold stays 200. The second calls
 * ProcessPurchase directly with paid receipts and checks each pack's gold gain.
 */
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

public class StoreTests
{
	[Fact]
	public void PurchaseAnsweredUnpaidLeavesGoldAlone()
	{
		if (Game.RanApart(this))
			return;
		// A declined pack1 payment, an unavailable noads product and a restore attempt on Android
		// each log their own failure.
		var game = new Game().Run("InAppPurchaser.BuyConsumable com.example.games.resim4.pack1", "InAppPurchaser.BuyConsumable com.example.games.resim4.noads", "InAppPurchaser.RestorePurchases");

		Assert.Contains("log: OnPurchaseFailed: FAIL. Product: 'com.example.games.resim4.pack1', PurchaseFailureReason: PaymentDeclined", game.Output);
		Assert.Contains("log: BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase", game.Output);
		Assert.Contains("log: RestorePurchases FAIL. Not supported on this platform. Current = Android", game.Output);
		Assert.Equal(200, Items.GoldCount);
	}

	[Fact]
	public void PaidPacksAddTheirGold()
	{
		if (Game.RanApart(this))
			return;
		new Game();
		var purchaser = Host.Find("InAppPurchaser").GetComponent<InAppPurchaser>();

		// Expected gain per pack; pack5 is completed but adds no gold.
		foreach (var (pack, gold) in new[] { ("pack1", 400), ("pack2", 1000), ("pack3", 2500), ("pack4", 6000), ("pack5", 0) })
		{
			var before = Items.GoldCount;
			var id = "com.example.games.resim4." + pack;
			// Each receipt must be accepted as Complete, and gold is compared with its value just
			// before the purchase.
			Assert.Equal(PurchaseProcessingResult.Complete, purchaser.ProcessPurchase(new PurchaseEventArgs(new Product(id, id, "paid"))));
			Assert.Equal(before + gold, Items.GoldCount);
		}
	}
}
