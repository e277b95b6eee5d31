/*
 * Runs purchase flows as coroutines that the caller steps through. Each flow shows a progress
 * view, drives the store's enumerator to the end, and keeps the progress view up for at least two
 * seconds. It then closes the view, shows a message box on failure, and reports the outcome
 * through an optional callback. The coin purchase checks the balance first, offers an in-app
 * product that covers any shortfall, and only then deducts coins.
 */
using System;
using System.Collections;

public static class BuyManager {
	public static IEnumerator DoInAppPurchase(InAppProduct product) {
		return DoInAppPurchase(product, null);
	}
	
	public static IEnumerator DoInAppPurchase(InAppProduct product, Action<InAppPurchaseStatus> callback) {
		var time0 = DateTime.UtcNow;
		var vs = Director.PurchaseViews.PushView<ProgressView>(L.Get("Please wait"));
		yield return Director.PurchaseViews.WaitForTransition();
		
		object error = null;
		InAppPurchaseStatus status = InAppPurchaseStatus.Cancelled;
		// The store callback writes into these locals; status stays Cancelled if the callback
		// never fires.
		IEnumerator e = Director.InAppPurchaseManager.Purchase(product, (receivedError, purchaseStatus) => {
			error = receivedError;
			status = purchaseStatus;
		});
		// Yields each value of the store enumerator, so the caller waits until the enumerator
		// finishes.
		do {
			yield return e.Current;
		} while (e.MoveNext());
		
		// Pads the wait so the progress view lasts two seconds; for example, a purchase that takes
		// 0.5 s waits 1.5 s more.
		var seconds = (float)(DateTime.UtcNow - time0).TotalMilliseconds * 0.001f;
		var min = 2f;
		if (seconds < min) {
			yield return FiberHelper.Wait(min - seconds);
		}
		
		vs.View.Close(0);
		yield return Director.PurchaseViews.WaitForTransition();
		
		if (status == InAppPurchaseStatus.Failed) {
			string title = L.Get("In-app purchase failed");
			string description = L.Get("It was not possible to complete in-app purchase at this time");
			vs = Director.PurchaseViews.PushView<MessageBoxView>(title, description, L.Get("ok"), null, null);
			yield return vs.WaitForClose();
		}
		
		// Runs only after any failure dialog has been dismissed.
		if (callback != null) {
			callback(status);
		}
	}
	
	public static IEnumerator RestoreAppPurchases(Action<bool> callback) {
		var time0 = DateTime.UtcNow;
		var vs = Director.PurchaseViews.PushView<ProgressView>(L.Get("Please wait"));
		yield return Director.PurchaseViews.WaitForTransition();
		
		object error = null;
		IEnumerator e = Director.InAppPurchaseManager.RestoreTransactions(receivedError => {
			error = receivedError;
		});
		do {
			yield return e.Current;
		} while (e.MoveNext());
		
		var seconds = (float)(DateTime.UtcNow - time0).TotalMilliseconds * 0.001f;
		var min = 2f;
		if (seconds < min) {
			yield return FiberHelper.Wait(min - seconds);
		}
		
		vs.View.Close(0);
		
		// A non-null error from the store is the only failure signal here; the callback gets false
		// only after the dialog closes.
		if (error != null) {
			string title = L.Get("Restore Purchases Failed");
			string description = L.Get("It was not possible to restore in-app purchases at this time");
			vs = Director.PurchaseViews.PushView<MessageBoxView>(title, description, L._("Ok"), null, null);
			yield return vs.WaitForClose();
			
			if (callback != null) {
				callback(false);
			}
		}
		else {
			if (callback != null) {
				callback(true);
			}
		}
	}
	
	public static IEnumerator DoCurrencyPurchase(int price, Action<object> callback) {
		if (price > Director.UserSettingsManager.Coins) {
			// For example, a price of 50 with 30 coins asks for a product that covers 20 coins.
			var additionalNeeded = price - Director.UserSettingsManager.Coins;
			var product = Director.InAppPurchaseManager.GetInAppProductForNeededCoins(additionalNeeded);
			if (product == null) {
				callback("product is null");
				yield break;
			}
			
			var shopItem = Director.ShopManager.GetShopItemFromFullIapIdentifier(product.Identifier);
			var result = -1;
			yield return PlatformAlertView.Show(
				L._("Not enough coins"),
				string.Format(L._("You need {0} coins, do you want to buy {1} for {2}?"), additionalNeeded, shopItem.Amount, product.FormattedPrice),
				L._("Cancel"),
				L._("Buy"),
				modalResult => {
					result = modalResult;
				}
			);
			
			// A result of 1 is the Buy button; any other answer skips the purchase and falls
			// through to the balance check.
			if (result == 1) {
				yield return DoInAppPurchase(product);
			}
		}
		
		// Checks the balance again after any purchase attempt; the callback gets null on success
		// or an error string otherwise.
		if (price <= Director.UserSettingsManager.Coins) {
			Director.UserSettingsManager.Coins -= price;
			callback(null);
		}
		else {
			callback("Not enough coins");
		}
	}
}
