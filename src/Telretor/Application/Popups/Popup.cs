/*
 * Adapts the shared popup base class for the application layer by adding a Controller reference
 * and overriding a set of boolean hooks with fixed answers. None of these answers depends on
 * fields or runtime state.
 */
using UnityEngine;
using TMPro;
using DG.Tweening;
using Telretor.Popups;

namespace Telretor.Application.Popups
{
    public class Popup : Telretor.Popups.Popup
    {
        /// <summary>
        /// Shown under this heading in the Unity inspector; nothing in this class assigns the
        /// controller, so it is expected to be set there.
        /// </summary>
        [Header ("Popup references")]
        public Controller controller;

        #region Overrides

        public override bool __n54bf46bf1032f50d9f75b8e3()
        {
            return false;
        }

        /// <summary>
        /// CustomHide and CustomShow both answer false, for every instance of this subclass.
        /// </summary>
        public override bool CustomHide()
        {
            return false;
        }

        public override bool __nb3ed95bc250d3ab1ff6e33d8()
        {
            return true;
        }

        public override bool __n30a251714ee942f9b069e700()
        {
            return true;
        }

        public override bool __n8535fb5ed540f052a8e6acfe()
        {
            return false;
        }

        public override bool __nc1384ef52970146790f185c7()
        {
            return true;
        }

        public override bool __na9b09fefac69be28d3b834cb()
        {
            return true;
        }

        public override bool __n3da38d27d453a46bb26056b4()
        {
            return false;
        }

        public override bool __n465e1e60464d1ca13aeab481()
        {
            return true;
        }

        public override bool CustomShow()
        {
            return false;
        }

        public override bool __n6bdc391058ec39cf2c24ed17()
        {
            return true;
        }

        public override bool __n160a1bc99bcd6df14f82186f()
        {
            return false;
        }

        public override bool __n51c9accb7f7908ac2258b457()
        {
            return true;
        }

        public override bool __n9e359c3c26d072ee3dcfde74()
        {
            return true;
        }

        /// <summary>
        /// Changing any constant in this region changes the behaviour of every popup of this type
        /// at once.
        /// </summary>
        public override bool __n9b3b217698727a71f18194fb()
        {
            return true;
        }

        #endregion
    }
}
