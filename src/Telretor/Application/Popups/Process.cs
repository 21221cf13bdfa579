/*
 * A popup that fades in a background and scales in a spinning window, then runs or guards a
 * requested operation: promotion, leaderboard login, share, purchase, restore, download or
 * loading. Both Show overloads hand a callback to the inherited Show and report results back
 * through onConfirm. CustomShow hides the banner ad and CustomHide shows it again. CustomHide
 * fades and shrinks the parts, then destroys the popup after a delay. Hide(delay, onComplete)
 * schedules the inherited Hide and then the callback.
 */
using System;
using DG.Tweening;
using JetBrains.Annotations;
using Telretor.Application.Misc;
using Telretor.Entities;
using Telretor.Platform;
using UnityEngine;

namespace Telretor.Application.Popups
{
	public class Process : Popup
	{
		public enum Type
		{
			[UsedImplicitly] NONE,
			[UsedImplicitly] PROMOTION,
			[UsedImplicitly] SERVICES,
			[UsedImplicitly] SHARE,
			[UsedImplicitly] PURCHASE,
			[UsedImplicitly] PURCHASE_RESTORE,
			[UsedImplicitly] DOWNLOAD,
			[UsedImplicitly] LOADING
		}
		
		[Serializable]public struct Texts
		{
			[UsedImplicitly] public Text process;
		}

		[Header("Process references")]
		[UsedImplicitly] public Node background;
		[UsedImplicitly] public Node window;
		[UsedImplicitly] public Texts texts;
		[UsedImplicitly] public DisplaySong displaySong;

		public override bool CustomShow()
		{
			background.Create(true);
			background.SetFade(0);
			background.Sequence(background.Fade(0.2f, 1));

			window.Create(true);
			window.SetFade(1);
			window.SetScale(0);
			window.SetRotation(0);
			// The one-time scale-in and the incrementally looping rotation are passed together, so
			// the window keeps turning while it is shown.
			window.Spawn(
				window.Sequence(window.Scale(0.2f, 1).SetEase(Ease.InOutSine)),
				window.Sequence(window.RotateBy(1, 0, 0, -100), window.Loops(LoopType.Incremental))
			);
			
			displaySong.OnUpdateData();
			
			Ad.Hide(Ad.Type.BANNER);
			// Returning false lets the base popup show the popup itself (Create, then OnShow); this
			// method only animates its parts.
			return false;
		}
		
		public override bool CustomHide()
		{
			background.Sequence(background.Fade(0.2f, 0));
			window.Sequence(window.Scale(0.2f, 0));
			
			texts.process.Destroy(true);
			
			// The 0.3 second delay outlasts the 0.2 second fade and scale-out, so
			// HideWindowComplete destroys the popup only after both animations end.
			Sequence(this.Delay(0.3f), this.Finish(HideWindowComplete));
			
			Ad.Display(Ad.Type.BANNER);
			return true;
		}

		public override void OnShow()
		{
			base.OnShow();
		}

		public override void OnHide()
		{
			base.OnHide();
		}

		/// <summary>
		/// DOWNLOAD and LOADING behave the same: they reveal the process text and report (true,
		/// uri) from the shown callback. percent is not read, and any other type does nothing.
		/// </summary>
		public virtual void Show(Type type, Action<bool, string> onConfirm, int percent, string uri = "")
		{
			switch (type)
			{
				case Type.DOWNLOAD:
					texts.process.Create(true);
					
					Show(
						() =>
						{
							onConfirm.Invoke(true, uri);
						}
					);
					break;

				case Type.LOADING:
					texts.process.Create(true);
					
					Show(
						() =>
						{
							onConfirm.Invoke(true, uri);
						}
					);
					break;
			}
		}

		/// <summary>
		/// Runs at the end of the sequence scheduled in CustomHide; it destroys the popup and then
		/// runs OnHide.
		/// </summary>
		private void HideWindowComplete()
		{
			Destroy(true);
			OnHide();
		}

		/// <summary>
		/// onComplete runs right after the inherited Hide, delay seconds from now. For example,
		/// SERVICES passes 5, so false is reported five seconds after the login prompt.
		/// </summary>
		public virtual void Hide(double delay, Action onComplete)
		{
			Sequence(this.Delay(delay), this.Finish(() =>
			{
				Hide();
				onComplete.Invoke();
			}));
		}

		// A SEND intent with the text, started by the current activity (the system's share sheet).
		private static bool Share(string text)
		{
			var intent = new AndroidJavaObject("android.content.Intent");
			intent.Call<AndroidJavaObject>("setAction", "android.intent.action.SEND");
			intent.Call<AndroidJavaObject>("setType", "text/plain");
			intent.Call<AndroidJavaObject>("putExtra", "android.intent.extra.TEXT", text);
			try
			{
				new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity").Call("startActivity", intent);
				return true;
			}
			catch (AndroidJavaException)
			{
				return false;
			}
		}

		public virtual void Show(Type type, Action<bool> onConfirm, string url = "")
		{
			switch (type)
			{
				case Type.PROMOTION:
					// Only ENABLE and DISABLE are handled; any other state leaves onConfirm
					// uncalled.
					switch (Ad.state)
					{
						// With ads on the promotion is refused.
						case Ad.State.ENABLE:
							onConfirm.Invoke(false);
							break;
						
						case Ad.State.DISABLE:
							if (Internet.Status() == Internet.Connection.NONE)
							{
								onConfirm.Invoke(false);
							}
							else
							{
								// On other platforms the promotion is confirmed at once, without
								// showing the popup.
								if (UnityEngine.Application.platform == RuntimePlatform.Android)
								{
									Show(
										() =>
										{
											onConfirm.Invoke(true);
											Hide();
										}
									);
								}
								else
								{
									onConfirm.Invoke(true);
								}
							}

							break;
					}
					break;

				case Type.SERVICES:
					if (Internet.Status() == Internet.Connection.NONE)
					{
						onConfirm.Invoke(false);
					}
					else
					{
						// When not signed in, the login starts from the shown callback, and false
						// is reported after 5 seconds whatever the login does.
						if (!Services.State())
						{
							Show(
								() =>
								{
									Services.Login(null);

									OnHide();
								}
							);

							Hide(
								5,
								() =>
								{
									onConfirm.Invoke(false);
								}
							);
						}
						else
						{
							Services.ShowLeaderboards(null);
							onConfirm.Invoke(true);
						}
					}

					break;

				// The share goes to the phone; onConfirm reports whether it started.
				case Type.SHARE:
					Show(
						() =>
						{
							onConfirm.Invoke(Share(url));
							Hide();
						}
					);
					
					break;

				// The 15 second hide is scheduled before the purchase starts; onConfirm then reports
				// whether the product was paid.
				case Type.PURCHASE:
					// Both lambdas capture paid. The 15 second callback reports what IAP.Buy
					// returned only if the buy has already run by then; otherwise it reports
					// false.
					bool paid = false;
					Hide(
						15,
						() =>
						{
							onConfirm.Invoke(paid);
						}
					);

					Show(
						() =>
						{
							paid = IAP.Buy(Keys.GRID_UNLOCK);
						}
					);
					break;

				case Type.PURCHASE_RESTORE:
					// Restore always reports false after 15 seconds; the result of IAP.Restore
					// never reaches onConfirm.
					Hide(
						15,
						() =>
						{
							onConfirm.Invoke(false);
						}
					);

					Show(
						() =>
						{
							IAP.Restore();
						}
					);
					break;
			}
		}
	}
}
