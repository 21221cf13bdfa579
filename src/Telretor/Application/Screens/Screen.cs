/*
 * Serves as the application-level base for screens: it extends Telretor.Screens.Screen, holds the
 * shared Controller reference, and overrides twenty boolean members with constants, CustomShow and
 * CustomHide among those returning false.
 */
using Telretor.Entities;
using UnityEngine;

namespace Telretor.Application.Screens {

    public class Screen : Telretor.Screens.Screen {

        /// <summary>
        /// Assigned in the Unity inspector; subclasses such as Store reach game state, popups and
        /// sub-controllers through it, so it must be set before they run.
        /// </summary>
        [Header("Screen references")]
        public Controller controller;

        public override bool __n0c0669404e9e85671ff28f0d() { return false; }
        public override bool __n5e8f39a34d409004a9868941() { return false; }
        public override bool __n9d310075db5ad1afd70132f8() { return false; }
        public override bool __ncd889bcb6f9447141f64dce5() { return false; }
        public override bool __n41ce3576ba2ad18cc36d16c0() { return true; }
        public override bool __n98db97d7e87bb810aacdec5b() { return false; }
        /// <summary>
        /// Store overrides this and CustomShow with tweened versions that return true.
        /// </summary>
        public override bool CustomHide() { return false; }
        public override bool __n006dec6dcf7a68ccb3605676() { return false; }
        public override bool __n305bbbdeace1abd63788d174() { return false; }
        public override bool __nda38e2a31feb426efa441955() { return false; }
        public override bool CustomShow() { return false; }
        public override bool __na9b09fefac69be28d3b834cb() { return true; }
        public override bool __n37e758d4eb918e59dfa1aeb0() { return true; }
        public override bool __n30a251714ee942f9b069e700() { return true; }
        public override bool __na19cc42b988262329f5aa8f0() { return true; }
        public override bool __n54bf46bf1032f50d9f75b8e3() { return false; }
        public override bool __nfd1c65bce8dce7371f2f3a1b() { return false; }
        public override bool __n1f1d4c91f80a4038dbb4253c() { return true; }
        public override bool __n74cc42512e0d7d0c8d1619df() { return true; }
        public override bool __n5ce68e983a962a480006180a() { return true; }
    }
}
