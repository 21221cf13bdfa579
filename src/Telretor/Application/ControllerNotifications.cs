/*
 * Every notification change goes through the single field activeNotification. Each entry point
 * first asks the active notification to hide, passing the next step as a callback, so that step
 * runs when the hide finishes, or at once if nothing is shown. Show(Kind) picks the notification
 * for SCORE, SKIN or MISSION, stores it in activeNotification and shows it. The other Kind-taking
 * methods re-show whatever is already active. All the System.Action helpers share one null and
 * status.shown check, so they behave the same and can stand in for one another.
 */
using DG.Tweening;
using Telretor.Application.Entities;
using Telretor.Application.Popups;
using UnityEngine;

namespace Telretor.Application
{
    /// <summary>
    /// Makes sure at most one notification is visible: any shown notification is hidden before the
    /// next action runs.
    /// </summary>
    public class ControllerNotifications : Entity
    {
        /// <summary>
        /// Public serialized fields, grouped under this header in the Unity inspector.
        /// </summary>
        [Header ("Notifications Controller references")]
        public Notification spareNotification;
        public Notification scoreNotification;
        public Notification skinNotification;
        public Notification missionNotification;

        /// <summary>
        /// Stays null until Show assigns a notification, which is why every hide helper tests for
        /// null before reading status.
        /// </summary>
        protected Notification activeNotification;

        /// <summary>
        /// If the active notification is shown, callback runs only after its hide finishes.
        /// Otherwise callback runs immediately. callback is never run twice.
        /// </summary>
        public virtual void HideThen (System.Action callback)
        {
            // Both a null field and a notification that is not shown fall through to an immediate
            // callback. Only a shown one defers the callback into its Hide completion.
            if (activeNotification != null && activeNotification.status.shown) {
                activeNotification.Hide (() => callback ());
                return;
            }

            callback ();
        }

        /// <summary>
        /// Same logic as HideThen: hide the shown active notification, then run b, or run b at
        /// once.
        /// </summary>
        public virtual void __ne1db0e3f7833e167f092f90e (System.Action b)
        {
            if (activeNotification != null && activeNotification.status.shown) {
                activeNotification.Hide (() => b ());
                return;
            }

            b ();
        }

        public virtual void __nfcb05416aa45af533407d487 (System.Action b)
        {
            if (activeNotification != null && activeNotification.status.shown) {
                activeNotification.Hide (() => b ());
                return;
            }

            b ();
        }

        /// <summary>
        /// Hides first, then hides again before showing. activeNotification must be non-null by the
        /// time Show runs, or the call throws. MISSION and NONE show nothing.
        /// </summary>
        public virtual void __neb2d043172d263aa308ba5d9 (Kind b)
        {
            // The outer helper hides first. Inside, SKIN and SCORE check status.shown again before
            // calling Show on the same activeNotification, so no new notification is chosen here.
            __n057f524168b502e2662150c2 (() => {
                switch (b) {
                    case Kind.SKIN: HideThen (() => activeNotification.Show ()); break;
                    case Kind.SCORE: HideBefore (() => activeNotification.Show ()); break;
                }
            });
        }

        /// <summary>
        /// Re-shows the current activeNotification for SKIN and SCORE. MISSION and NONE end after
        /// the hide with nothing shown.
        /// </summary>
        public virtual void __nc4aa26994905f0a077dab5f4 (Kind b)
        {
            HideBefore (() => {
                switch (b) {
                    case Kind.SKIN: HideThen (() => activeNotification.Show ()); break;
                    case Kind.SCORE: HideBefore (() => activeNotification.Show ()); break;
                }
            });
        }

        public virtual void __n933f33bf25c7cab6679ffd08 (System.Action b)
        {
            if (activeNotification != null && activeNotification.status.shown) {
                activeNotification.Hide (() => b ());
                return;
            }

            b ();
        }

        public virtual void __nff5305127fb690e8637a85b6 (Kind b)
        {
            // Same shape as Show(Kind) but without assigning activeNotification, so the
            // notification that was just hidden is shown again.
            Hide (() => {
                switch (b) {
                    case Kind.SKIN: HideThen (() => activeNotification.Show ()); break;
                    case Kind.SCORE: HideBefore (() => activeNotification.Show ()); break;
                }
            });
        }

        public virtual void __n9d474036109a4bfa981438c5 (Kind b)
        {
            HideThen (() => {
                switch (b) {
                    case Kind.SKIN: HideThen (() => activeNotification.Show ()); break;
                    case Kind.SCORE: HideBefore (() => activeNotification.Show ()); break;
                }
            });
        }

        /// <summary>
        /// Hides the shown notification, then shows the one held for the kind (the fields
        /// spareNotification..missionNotification follow the order of Kind). NONE only hides.
        /// </summary>
        public virtual void Show (Kind kind)
        {
            Hide (() => {
                switch (kind) {
                    // The assignment sits inside the lambda, so the preceding hide check still
                    // sees the previous notification. activeNotification changes only when the new
                    // one is about to show.
                    case Kind.SKIN: HideThen (() => (activeNotification = skinNotification).Show ()); break;
                    // SCORE and MISSION use HideBefore while SKIN uses HideThen. Both run the same
                    // check, so the result is the same.
                    case Kind.SCORE: HideBefore (() => (activeNotification = scoreNotification).Show ()); break;
                    case Kind.MISSION: HideBefore (() => (activeNotification = missionNotification).Show ()); break;
                }
            });
        }

        public virtual void __n44f3b972088df0e896fffc2d (System.Action b)
        {
            if (activeNotification != null && activeNotification.status.shown) {
                activeNotification.Hide (() => b ());
                return;
            }

            b ();
        }

        public virtual void __ncd685ddd10a2e4b509ef014f (System.Action b)
        {
            if (activeNotification != null && activeNotification.status.shown) {
                activeNotification.Hide (() => b ());
                return;
            }

            b ();
        }

        public virtual void __n0ad9206f2b7ce72683e09f8f (System.Action b)
        {
            if (activeNotification != null && activeNotification.status.shown) {
                activeNotification.Hide (() => b ());
                return;
            }

            b ();
        }

        public virtual void __n07f9bad3d5897aa04f50c81c (Kind b)
        {
            HideThen (() => {
                switch (b) {
                    case Kind.SKIN: HideThen (() => activeNotification.Show ()); break;
                    case Kind.SCORE: HideBefore (() => activeNotification.Show ()); break;
                }
            });
        }

        /// <summary>
        /// Hide runs callback once: after the hide animation if a notification is shown, otherwise
        /// straight away.
        /// </summary>
        public virtual void Hide (System.Action callback)
        {
            // Example: if scoreNotification is active and shown, callback waits for its hide.
            // After a Hide with status.shown false, the next call runs callback at once.
            if (activeNotification != null && activeNotification.status.shown) {
                activeNotification.Hide (() => callback ());
                return;
            }

            callback ();
        }

        /// <summary>
        /// Same as Hide and HideThen, so either can be used where a hide-then-act step is needed.
        /// </summary>
        public virtual void HideBefore (System.Action callback)
        {
            if (activeNotification != null && activeNotification.status.shown) {
                activeNotification.Hide (() => callback ());
                return;
            }

            callback ();
        }

        /// <summary>
        /// Used by the first Kind method as its outer hide step, with the same null and shown
        /// check.
        /// </summary>
        public virtual void __n057f524168b502e2662150c2 (System.Action b)
        {
            if (activeNotification != null && activeNotification.status.shown) {
                activeNotification.Hide (() => b ());
                return;
            }

            b ();
        }

        public virtual void __n16e57d9db6199e1bad2b1b67 (System.Action b)
        {
            if (activeNotification != null && activeNotification.status.shown) {
                activeNotification.Hide (() => b ());
                return;
            }

            b ();
        }

        /// <summary>
        /// NONE has no case in any switch, so passing it only hides the active notification.
        /// </summary>
        public enum Kind
        {
            NONE,
            SCORE,
            SKIN,
            MISSION
        }
    }
}
