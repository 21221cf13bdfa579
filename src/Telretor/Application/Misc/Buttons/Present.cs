/*
 * Runs a timed reward button that counts down in NORMAL and pulses as ready in ACTIVE, keeping its
 * schedule in Storage so the countdown carries across sessions. didBtnShow picks the first state
 * from the stored activation time, and Update then drives the countdown each frame until
 * updateTimer switches to ACTIVE. Selecting the button while ACTIVE starts the next interval
 * through UpdateTime, returns it to NORMAL and opens the currency present popup. updateStatus is
 * the single place that changes state, so the entry animations run once per change, not once per
 * frame.
 */
using UnityEngine;

using DG.Tweening;

using Telretor.Entities;

namespace Telretor.Application.Misc.Buttons
{
	public class Present : Button
	{
		public enum State {
			NONE,
			NORMAL,
			ACTIVE
		}
		[System.Serializable] public struct Audio {
			public AudioSource normal;
			public AudioSource active1;
			public AudioSource active2;
			public AudioSource active3;
		}
		[Header ("Entity references")]
		public Controller controller;
		[Header ("Button references")]
		public Telretor.Entities.Text timerText;
		public Telretor.Entities.Text readyText;
		[Header ("Present audio references")]
		public Audio sounds;
		protected State state;
		protected virtual void updateActive () {
		}
		protected virtual void animateNormal () {
			// The restore tweens run over 0.2, and timerText starts after a 0.2 delay, so the
			// countdown appears only once the ready text is shrinking away; readyText is destroyed
			// when its fade ends.
			StopTweens (false);
			Spawn (
				Sequence (
					this.Scale (0.2, 1)
				),
				Sequence (
					this.Color (0.2, 1, 1, 1, 1)
				),
				Sequence (
					this.Fade (0.2, 1)
				)
			);
			timerText.Create (true);
			timerText.SetScale (0);
			timerText.SetFade (0);
			timerText.Spawn (
				timerText.Sequence (
					timerText.Delay (0.2),
					timerText.Scale (0.2, 1).SetEase (Ease.InOutSine)
				),
				timerText.Sequence (
					timerText.Delay (0.2),
					timerText.Fade (0.2, 1).SetEase (Ease.InOutSine)
				)
			);
			readyText.Spawn (
				readyText.Sequence (
					readyText.Scale (0.2, 0).SetEase (Ease.InOutSine)
				),
				readyText.Sequence (
					readyText.Fade (0.2, 0).SetEase (Ease.InOutSine),
					readyText.Finish (destroyReadyText)
				)
			);
		}
		protected virtual void animateActive () {
			// Resets scale and colour first so each pulse starts from full size, even if this
			// state is entered mid-animation.
			this.SetScale (1);
			this.SetColor (1, 1, 1, 1);
			// One cycle is three grow-shrink pulses of 0.2 each, each firing a playActive
			// callback, then a 2 second pause before it repeats; the fade sequence keeps the same
			// timing.
			Spawn (
				Sequence (
					this.Scale (0.1, 1.3),
					this.Finish (playActive1),
					this.Scale (0.1, 1),
					this.Scale (0.1, 1.3),
					this.Finish (playActive2),
					this.Scale (0.1, 1),
					this.Scale (0.1, 1.3),
					this.Finish (playActive3),
					this.Scale (0.1, 1),
					this.Delay (2),
					this.Loops ()
				),
				Sequence (
					this.Fade (0.1, 0.5),
					this.Fade (0.1, 1),
					this.Fade (0.1, 0.5),
					this.Fade (0.1, 1),
					this.Fade (0.1, 0.5),
					this.Fade (0.1, 1),
					this.Delay (2),
					this.Loops ()
				)
			);
			readyText.Create (true);
			readyText.SetScale (0);
			readyText.SetFade (0);
			readyText.Spawn (
				readyText.Sequence (
					readyText.Delay (0.2),
					readyText.Scale (0.2, 0.95).SetEase (Ease.InOutSine),
					readyText.Finish (loopReadyText)
				),
				readyText.Sequence (
					readyText.Delay (0.2),
					readyText.Fade (0.2, 1).SetEase (Ease.InOutSine)
				)
			);
			timerText.Spawn (
				timerText.Sequence (
					timerText.Scale (0.2, 0).SetEase (Ease.InOutSine)
				),
				timerText.Sequence (
					timerText.Fade (0.2, 0).SetEase (Ease.InOutSine),
					timerText.Finish (destroyTimerText)
				)
			);
		}
		void destroyTimerText () {
			timerText.Destroy (true);
		}
		void loopReadyText () {
			// Starts once the text has grown to 0.95, then breathes between 1.05 and 0.95 every
			// 0.5.
			readyText.Sequence (
				readyText.Scale (0.5, 1.05).SetEase (Ease.InOutSine),
				readyText.Scale (0.5, 0.95).SetEase (Ease.InOutSine),
				readyText.Loops ()
			);
		}
		void destroyReadyText () {
			readyText.Destroy (true);
		}
		void playActive1 () {
			// Sound and vibration only play while controller.state is FINISH; the pulse itself still
			// runs.
			switch (controller.state) {
				case Controller.State.FINISH:
					Vibration.Vibrate (Vibration.Vibrations.notifySuccess);
					Telretor.Audio.Sound.Play (sounds.active1);
					break;
			}
		}
		void playActive2 () {
			switch (controller.state) {
				case Controller.State.FINISH:
					Vibration.Vibrate (Vibration.Vibrations.heavily);
					Telretor.Audio.Sound.Play (sounds.active2);
					break;
			}
		}
		void playActive3 () {
			switch (controller.state) {
				case Controller.State.FINISH:
					Vibration.Vibrate (Vibration.Vibrations.notifyError);
					Telretor.Audio.Sound.Play (sounds.active3);
					break;
			}
		}
		protected virtual int getActivationTime () {
			return (
				Storage.GetInt ("present.time.current") +
				Storage.GetInt ("present.time.elapsed")
			);
		}
		protected virtual void UpdateTime () {
			// Interval lengths in minutes, used in order by present.index.
			int[] minutes = { 5, 15, 30, 60, 15, 45, 60 };
			int index = Storage.GetInt ("present.index");
			int elapsed = 0;
			if (index >= 0 && index < minutes.Length) {
				elapsed = Times.Minutes (minutes [index]);
				// After the last entry the index wraps to 1, not 0, so 5 is used once and the
				// cycle then repeats 15, 30, 60, 15, 45, 60; for example, index 6 gives 60 and the
				// next index is 1. An index outside the table gives no delay and stays unchanged.
				index = index + 1 < minutes.Length ? index + 1 : 1;
			}
			Storage.SetInt ("present.time.current", Times.Now ());
			Storage.SetInt ("present.time.elapsed", elapsed);
			Storage.SetInt ("present.index", index);
			Storage.Save ();
		}
		protected virtual void updateTimer () {
			// A negative seconds-left value means the activation time has passed.
			if (Times.SecondsLeft (getActivationTime ()) < 0) {
				updateStatus (State.ACTIVE);
			} else {
				timerText.SetData (
					Times.Decorate (Times.MinutesLeft (getActivationTime ())),
					Times.Decorate (Times.SecondsLeft (getActivationTime ()))
				);
			}
		}
		protected virtual void updateStatus (State newState) {
			// Because nothing happens when the state is unchanged, Update can request ACTIVE every
			// frame without restarting the animation.
			if (state != newState) {
				state = newState;
				switch (state) {
					case State.NORMAL:
						animateNormal ();
						break;
					case State.ACTIVE:
						animateActive ();
						break;
				}
			}
		}
		protected override void didTouchStart () {
			// Only ACTIVE passes the touch to the base button; NORMAL just plays a sound, and NONE
			// ignores it.
			switch (state) {
				case State.ACTIVE:
					base.didTouchStart ();
					break;
				case State.NORMAL:
					Telretor.Audio.Sound.Play (sounds.normal);
					break;
			}
		}
		protected override void didBtnShow () {
			base.didBtnShow ();
			switch (state) {
				case State.NONE:
					// A past time that is zero or below means no interval was ever stored, so one
					// is started; a past time above zero means the present is ready.
					if (getActivationTime () < Times.Now ()) {
						if (getActivationTime () <= 0) {
							UpdateTime ();
							updateStatus (State.NORMAL);
						} else {
							updateStatus (State.ACTIVE);
						}
					} else {
						updateStatus (State.NORMAL);
					}
					break;
				case State.ACTIVE:
					// Showing again replays the current state's animation without changing the
					// state.
					animateActive ();
					break;
				case State.NORMAL:
					animateNormal ();
					break;
			}
		}
		protected override void didBtnSelect () {
			base.didBtnSelect ();
			switch (state) {
				case State.ACTIVE:
					UpdateTime ();
					updateStatus (State.NORMAL);
					Telretor.Platform.Ad.Hide (Telretor.Platform.Ad.Type.BANNER);
					controller.popups.currency.present.Show (Telretor.Application.Popups.CurrencyPresent.Types.FIRST);
					break;
				case State.NORMAL:
					// The offsets 10, -20, 20, -10 add up to zero, so the shake ends where it
					// began.
					Sequence (
						this.MoveBy (0.1, 10, 0).SetEase (Ease.InSine),
						this.MoveBy (0.1, -20, 0).SetEase (Ease.InSine),
						this.MoveBy (0.1, 20, 0).SetEase (Ease.InSine),
						this.MoveBy (0.1, -10, 0).SetEase (Ease.InSine)
					);
					break;
			}
		}
		protected override void Update () {
			base.Update ();
			switch (state) {
				case State.NORMAL:
					updateTimer ();
					break;
				case State.ACTIVE:
					updateActive ();
					break;
			}
		}
		protected override void OnDestroy () {
			base.OnDestroy ();
		}
	}
}
