/*
 * Holds the player's current Mission and a count of skipped missions, forwards game events to that
 * mission, and moves to the next mission when a finish leaves it COMPLETE. Save writes
 * GetCurrentMissionIndex() - 1 and the skip count to Storage; OnStart rebuilds the mission from
 * the stored index + 1. Counting events (currency, jump, boost, score) are dropped outside the
 * GAME state. Other events such as capture, wheel, store or rent are forwarded in any state.
 */
using DG.Tweening;
using Telretor.Application.Misc;
using Telretor.Application.Entities;

namespace Telretor.Application
{
    public class ControllerMissions : Entity
    {
        /// <summary>
        /// Created in OnStart and replaced on each advance. Every forwarder dereferences it, so
        /// none may run before OnStart.
        /// </summary>
        protected Mission currentMission;
        /// <summary>
        /// Incremented by SkipMission, subtracted in GetCompleteMissions, and saved under
        /// "missions.skipped".
        /// </summary>
        protected int skippedMissions;

        /// <summary>
        /// The state check keeps amounts gained in menus or popups out of the mission; only GAME
        /// counts.
        /// </summary>
        public virtual void OnCurrency (int amount = 1)
        {
            if (controller.state != Controller.State.GAME) {
                return;
            }

            currentMission.OnCurrency (amount);
        }

        public virtual void OnCapture ()
        {
            currentMission.OnCapture ();
        }

        public virtual Mission __nbcc3b5f769c7c2df2ed127fd ()
        {
            return currentMission;
        }

        public virtual void __ne7a9eea5d1c961642bdfe63d ()
        {
            currentMission = new Mission (controller, currentMission.index + 0);
            Save ();
        }

        public virtual void OnWheel ()
        {
            currentMission.OnWheel ();
        }

        public virtual Mission GetCurrentMission ()
        {
            return currentMission;
        }

        public virtual void OnJump (int amount = 1)
        {
            if (controller.state != Controller.State.GAME) {
                return;
            }

            currentMission.OnJump (amount);
        }

        public virtual string GetCurrentMissionDescription ()
        {
            return currentMission.GetDescription ();
        }

        public virtual int GetCurrentMissionIndex ()
        {
            return currentMission.GetIndex ();
        }

        public virtual void __nb46530df834700e57ef3c715 ()
        {
            currentMission.OnMenu ();
        }

        public virtual void __nfe7fdbd117401df1734805bd ()
        {
            currentMission.OnCapture ();
        }

        public virtual void OnMore ()
        {
            currentMission.OnMore ();
        }

        /// <summary>
        /// Reads the saved skip count, then builds the mission one past the stored index value.
        /// </summary>
        protected override void OnStart ()
        {
            base.OnStart ();
            skippedMissions = Storage.GetInt ("missions.skipped");
            currentMission = new Mission (controller, Storage.GetInt ("missions.index") + 1);
        }

        public virtual void OnRevive ()
        {
            currentMission.OnRevive ();
        }

        /// <summary>
        /// Example: index 7 with 2 skips gives 7 - 2 - 1 = 4. The - 1 leaves out the current
        /// mission itself.
        /// </summary>
        public virtual int GetCompleteMissions ()
        {
            return currentMission.GetIndex () - skippedMissions - 1;
        }

        public virtual void __n375f640810db02104c4154e5 (int b = 1)
        {
            Controller.State c = controller.state;
            if (c != Controller.State.REVIVE) {
                return;
            }

            currentMission.OnJump (b);
        }

        public virtual void __n704f24c8e320a0230ea2f1b7 ()
        {
            currentMission.OnPromotion ();
        }

        public virtual void __nc2bef6c7ceb513a70fe96cb5 ()
        {
            currentMission.OnWheel ();
        }

        public virtual int __n1315a07f9d320d7ddcfb0c84 ()
        {
            return currentMission.GetIndex () - skippedMissions - 1;
        }

        public virtual void OnPromotion ()
        {
            currentMission.OnPromotion ();
        }

        /// <summary>
        /// Builds a new Mission for index + 1 instead of changing the current one, then saves at
        /// once so the next OnStart resumes from it.
        /// </summary>
        public virtual void NextMission ()
        {
            currentMission = new Mission (controller, currentMission.index + 1);
            Save ();
        }

        protected virtual void __n9e5c23ad3b1ee2132707baba ()
        {
            Storage.SetInt ("jar:file://", GetCurrentMissionIndex () - 1);
            Storage.SetInt ("present.time.elapsed", skippedMissions);
            Storage.Save ();
        }

        public virtual void __n8f93b7a61d12c257ff0a3542 ()
        {
            currentMission = new Mission (controller, currentMission.index + 0);
            Save ();
        }

        public virtual void OnGame ()
        {
            currentMission.OnGame ();
        }

        public virtual void OnBoost (int amount = 1)
        {
            if (controller.state != Controller.State.GAME) {
                return;
            }

            currentMission.OnBoost (amount);
        }

        public virtual int __n88a0f293a411be7acc28bae2 ()
        {
            return currentMission.GetIndex () - skippedMissions - 1;
        }

        public virtual void __nf5796950f752074018114824 ()
        {
            currentMission.OnPromotion ();
        }

        public virtual void __n1bf3e856bf503c413d419df4 (int b = 1)
        {
            Controller.State c = controller.state;
            if (c != Controller.State.REVIVE) {
                return;
            }

            currentMission.OnCurrency (b);
        }

        protected virtual void Save ()
        {
            // Written as index - 1 because OnStart adds 1 back. With GetCurrentMissionIndex() at 5
            // this stores 4, and the next OnStart builds Mission 4 + 1 = 5.
            Storage.SetInt ("missions.index", GetCurrentMissionIndex () - 1);
            Storage.SetInt ("missions.skipped", skippedMissions);
            Storage.Save ();
        }

        /// <summary>
        /// Incremented before NextMission so that the Save inside it already writes the new skip
        /// count.
        /// </summary>
        public virtual void SkipMission ()
        {
            skippedMissions++;
            NextMission ();
        }

        public virtual void __n5b7ebb47c5afffc643a634aa ()
        {
            currentMission.OnStore ();
        }

        public virtual void OnRent ()
        {
            currentMission.OnRent ();
        }

        public virtual void __na77da73b362085d68292c2d9 ()
        {
            skippedMissions++;
            __n8f93b7a61d12c257ff0a3542 ();
        }

        /// <summary>
        /// The mission decides completion in its own OnFinish. Only COMPLETE advances and saves;
        /// any other state keeps the same mission and saves nothing here.
        /// </summary>
        public virtual void OnFinish ()
        {
            currentMission.OnFinish ();
            if (currentMission.state != Mission.State.COMPLETE) {
                return;
            }

            NextMission ();
        }

        public virtual void OnScore (int amount = 1)
        {
            if (controller.state != Controller.State.GAME) {
                return;
            }

            currentMission.OnScore (amount);
        }

        public virtual void __ne450419bca72db153f4162b8 (int b = 1)
        {
            Controller.State c = controller.state;
            if (c != Controller.State.NONE) {
                return;
            }

            currentMission.OnBoost (b);
        }

        public virtual void OnStore ()
        {
            currentMission.OnStore ();
        }

        public virtual void __nf852805d16e8b1461cb6c6ff ()
        {
            currentMission.OnGame ();
        }
    }
}
