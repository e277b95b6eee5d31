/*
 * Runs as a fiber step that opens the loyalty card view and animates the newest stamp. Run stops
 * at once for an invalid card. For a full card it grants the offer items before the view opens, so
 * they are granted whether or not the player presses claim, and it shows the claim button only
 * after the stamp animation ends. Claim plays the items-to-inventory animation and then closes the
 * view, while close shuts the view straight away.
 */
using System.Collections;
using System.Collections.Generic;
using Fibers;
using VelviNia.LoyaltyCard.Model;
using VelviNia.LoyaltyCard.Providers;
using VelviNia.LoyaltyCard.UI;
using UnityEngine;

namespace VelviNia.LoyaltyCard.Controllers
{
	public class CardAddStampController : IFiberRunnable
	{
		private readonly ILoyaltyCard loyaltyCard;
		private readonly List <ItemAmount> offerItems;
		private readonly ILoyaltyCardItemsProvider loyaltyCardItemsProvider;
		private LoyaltyCardView view;


		public CardAddStampController (ILoyaltyCard loyaltyCard, List <ItemAmount> offerItems, ILoyaltyCardItemsProvider loyaltyCardItemsProvider)
		{
			this.loyaltyCard = loyaltyCard;
			this.offerItems = offerItems;
			this.loyaltyCardItemsProvider = loyaltyCardItemsProvider;
		}


		public IEnumerator Run ()
		{
			if (!loyaltyCard.IsValid ()) {
				yield break;
			}

			if (loyaltyCard.IsCardFull ()) {
				loyaltyCardItemsProvider.GiveItemsToPlayer (offerItems);
			}

			var viewState = UIViewManager.Instance.ShowView <LoyaltyCardView> ();
			view = viewState.View;
			view.ClaimClicked += ClaimClickedHandler;
			view.CloseClicked += CloseClickedHandler;

			// The stamp count passed is one below the total, so a card holding 5 stamps is
			// initialized with 4 before AnimateStamp runs.
			view.Initialize (loyaltyCard.TotalStamps () - 1, loyaltyCard.StampsLeft (), offerItems, loyaltyCard.ExpirationString ());
			yield return view.AnimateStamp ();

			if (loyaltyCard.IsCardFull ()) {
				view.ShowClaimButton ();
			}
		}


		private void ClaimClickedHandler ()
		{
			// An event handler cannot yield, so the animation coroutine is handed to the fiber
			// pool to run.
			FiberCtrl.Pool.Run (AnimateItemsToInventory (), false);
		}


		private void CloseClickedHandler ()
		{
			view.Close (0);
		}


		private IEnumerator AnimateItemsToInventory ()
		{
			yield return view.AnimateItemsToInventory ();
			view.Close (0);
		}

		public void OnExit () {}
	}
}
