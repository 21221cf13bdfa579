using DG.Tweening;
using Telretor.Entities;
using UnityEngine;

namespace Telretor.Application.Misc.Buttons
{
	/// <summary>
	/// Button that stays visible until its stored flag is set; after that, showing it no longer
	/// creates the image, so the reward is granted at most once per storage key.
	/// </summary>
	public class Social : Button
	{
		[Header("Entity references")]
		public Controller controller;

		/*** Objects ***/
		[Header("Social references")]
		
		/**
		 * An image homing the social button.
		 */
		public Node image;

		/*** Settings ***/
		[Header("SocialButton settings")]
		public string storageKey;

		/*** Methods ***/
		
		protected override void Setup()
		{
			// Show the button ...
			base.Setup();

			// ... and if it was not used yet, ...
			if(!Storage.GetBool(storageKey))
			{
				// ... create the underlying image ...
				image.Create(true);
				
				// ... initialize its position and alpha ...
				Node_Position.SetPosition(image, 0.0f, 35.0f);
				// Starts fully transparent and 35 units up; the spawn sequences then fade it in
				// and move it down by 100 after a one-second delay.
				Node_Color.SetFade(image, 0.0f);
				
				// ... and perform the thumb animation.
				image.Spawn(
					// Fade the button in.
					image.Sequence(
						Tweener_Delay.Delay(image, 1.0f),
						Tweener_Color.Fade(image, 0.6f, 1.0f).SetEase(Ease.OutElastic, 0.0f, 0.6f)
					),
					
					// Move the button in.
					image.Sequence(
						Tweener_Delay.Delay(image, 1.0f),
						Tweener_Move.MoveBy(image, 0.6f, 0.0f, -100.0f).SetEase(Ease.OutElastic, 0.0f, 0.6f)
					)
				);
			}
		}

		/// <summary>
		/// Only acts while the image is shown, so a tap after the image has been hidden grants
		/// nothing more.
		/// </summary>
		protected override void OnClicked()
		{
			// Trigger the button ...
			base.OnClicked();

			// ... and if its image is shown, ...
			if(image.status.shown)
			{
				// ... move the image out ...
				image.Spawn(
					image.Sequence(
						Tweener_Color.Fade(image, 0.6f, 0.0f).SetEase(Ease.InElastic, 0.0f, 0.6f)
					),
					image.Sequence(
						Tweener_Move.MoveBy(image, 0.6f, 0.0f, 100.0f).SetEase(Ease.InElastic, 0.0f, 0.6f),
						Tweener_Misc.Finish(image, () => this.Hide())
					)
				);

				// ... and grant the reward.
				this.Sequence(
					Tweener_Delay.Delay(this, 0.5f),
					Tweener_Misc.Finish(this, () => this.Accept())
				);
			}
		}

		protected override void OnDestroy()
		{
			// Destroy the button ...
			base.OnDestroy();

			// ... and its underlying image.
			image.Destroy(true);
		}
		
		/**
		 * Hide the button.
		 */
		private void Hide()
		{
			// Runs when the move-out sequence finishes, after the 0.6 second fade and move.
			image.Destroy(true);
		}

		private void Accept()
		{
			// A second tap within the hide animation schedules Accept again; the flag set by the
			// first keeps the reward to one.
			if(Storage.GetBool(storageKey))
			{
				return;
			}

			// Setting the flag before showing the reward keeps the button hidden on later shows,
			// even if the reward display fails.
			Storage.SetBool(storageKey, true);
			// Grants a fixed reward of 50 through the controller's promotion.
			controller.popups.currency.promotion.Show(50);
		}
	}
}
