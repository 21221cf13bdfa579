/*
 * Holds an icon node and an amount text as an entity, but every override here only forwards. The
 * refresh-style ones call the base Refresh and the removal-style ones call the base OnDestroy.
 * None of them reads or writes iconNode or amountText, so any display work comes from the base
 * class or from elsewhere.
 */
using Telretor.Application.Entities;
using UnityEngine;

namespace Telretor.Application.Misc
{
    /// <summary>
    /// Thirteen overrides forward to base.Refresh and eleven to base.OnDestroy. Each calls the base
    /// implementation directly, so even Refresh and OnDestroy here add nothing beyond the base
    /// behaviour.
    /// </summary>
    public class DisplayCurrency : Entity
    {    
        /// <summary>
        /// Header labels the two reference fields in the Unity inspector; nothing in this class
        /// assigns them.
        /// </summary>
        [Header("DisplayCurrency references")]
        public Node iconNode;
        public Telretor.Entities.Text amountText;
        protected override void Revalidate()
        {
            base.Refresh();
        }
        protected override void Recompute()
        {
            base.Refresh();
        }
        protected override void Dismantle()
        {
            base.OnDestroy();
        }
        protected override void Decommission()
        {
            base.OnDestroy();
        }
        protected override void Discard()
        {
            base.OnDestroy();
        }
        protected override void Reapply()
        {
            base.Refresh();
        }
        protected override void Purge()
        {
            base.OnDestroy();
        }
        protected override void Clear()
        {
            base.OnDestroy();
        }
        protected override void Restore()
        {
            base.Refresh();
        }
        protected override void Teardown()
        {
            base.OnDestroy();
        }
        /// <summary>
        /// Only forwards; the other removal overrides call base.OnDestroy themselves and skip this
        /// override.
        /// </summary>
        protected override void OnDestroy()
        {
            base.OnDestroy();
        }
        protected override void Collapse()
        {
            base.OnDestroy();
        }
        protected override void Resync()
        {
            base.Refresh();
        }
        protected override void Retire()
        {
            base.OnDestroy();
        }
        protected override void Reevaluate()
        {
            base.Refresh();
        }
        protected override void Rebind()
        {
            base.Refresh();
        }
        protected override void Reinitialize()
        {
            base.Refresh();
        }
        protected override void Reconfigure()
        {
            base.Refresh();
        }
        protected override void Rearrange()
        {
            base.Refresh();
        }
        protected override void Refresh()
        {
            base.Refresh();
        }
        protected override void ReloadDisplay()
        {
            base.Refresh();
        }
        protected override void Terminate()
        {
            base.OnDestroy();
        }
        /// <summary>
        /// Like ReloadDisplay, this display-named hook behaves exactly like Refresh: a single call
        /// to the base Refresh.
        /// </summary>
        protected override void SyncDisplay()
        {
            base.Refresh();
        }
        protected override void Abandon()
        {
            base.OnDestroy();
        }
    }
}
