/*
 * Gives each Node a shown flag and a create/destroy cycle built on activating and deactivating its
 * GameObject, not on Unity destruction. Create activates first and then runs Setup, so the hooks
 * see an active object. Destroy runs the OnDestroy hook before deactivating. The status flag is
 * the state shared between them that lets the non-forced calls skip nodes already in the wanted
 * state, and Awake seeds it for nodes that begin active. NodeComponents bundles the renderer and
 * rigidbody lookups for callers, and ClearTrail wipes a trail renderer if one is attached.
 */
using UnityEngine;

namespace Telretor.Base
{
    /// <summary>
    /// The components of a node that the game reaches through GetComponents().
    /// </summary>
    public class NodeComponents
    {
        /// <summary>
        /// Holds what GetComponent&lt;Renderer&gt;() returned, so it compares equal to null when
        /// the node has no renderer.
        /// </summary>
        public Renderer renderer;
        /// <summary>
        /// Same for GetComponent&lt;Rigidbody&gt;(): null-equal on a node without a rigidbody.
        /// </summary>
        public Rigidbody body;
    }
}

namespace Telretor
{
    /// <summary>
    /// Base of the game's objects. Create shows the node (activates it and runs the create hooks:
    /// Reset, OnCreate, Refresh through Setup), Destroy hides it (OnDestroy,
    /// then deactivates). The flag says whether the call runs even when the node already is in
    /// that state; without it a shown node is not created again and a hidden one not destroyed
    /// again. The other hooks are the ones that the game's nodes override; Unity calls Awake,
    /// OnEnable, Start (which runs OnStart), Update, LateUpdate, OnDestroy and the visibility
    /// messages by name.
    /// </summary>
    public class Node : Telretor.Application.Tweener
    {
        /// <summary>
        /// A struct, so status is copied on assignment. Setting shown on a local copy of
        /// node.status leaves the node's own flag unchanged.
        /// </summary>
        public struct Status
        {
            public bool shown;
        }

        /// <summary>
        /// Shown state: set by Create (and by Awake, for nodes that start active), cleared by
        /// Destroy.
        /// </summary>
        [System.NonSerialized]
        public Status status;

        /// <summary>
        /// Activation comes before Setup. SetActive(true) runs Unity's Awake (first activation
        /// only) and OnEnable synchronously, so Reset, OnCreate and Refresh run on an enabled
        /// object. It returns this so calls can chain. Example: Create(false) on a shown node does
        /// nothing, while Create(true) on the same node reruns Setup.
        /// </summary>
        public Node Create(bool force)
        {
            if (force || !status.shown)
            {
                gameObject.SetActive(true);
                // Set again after activation because Awake only runs on the first activation. On
                // every later create this line is what marks the node shown.
                status.shown = true;
                Setup();
            }
            return this;
        }

        /// <summary>
        /// Forces, so Create() on a node that is already shown resets and re-creates it instead of
        /// being skipped.
        /// </summary>
        public Node Create()
        {
            return Create(true);
        }

        /// <summary>
        /// Runs the OnDestroy hook while the object is still active, then clears the flag and
        /// deactivates. The GameObject itself is kept, so the node can be created again. Unity also
        /// calls OnDestroy by name when the GameObject is really destroyed, so the hook can run
        /// from either path.
        /// </summary>
        public void Destroy(bool force)
        {
            if (force || status.shown)
            {
                OnDestroy();
                status.shown = false;
                gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Forces, so the OnDestroy hook runs even on a node that is already hidden. Pass false to
        /// skip hidden ones.
        /// </summary>
        public void Destroy()
        {
            Destroy(true);
        }

        /// <summary>
        /// Each call repeats both GetComponent lookups and allocates a new holder. Nothing is
        /// cached on the node.
        /// </summary>
        public Base.NodeComponents GetComponents()
        {
            return new Base.NodeComponents
            {
                renderer = GetComponent<Renderer>(),
                body = GetComponent<Rigidbody>()
            };
        }

        public void ClearTrail()
        {
            TrailRenderer trail = GetComponent<TrailRenderer>();
            // Unity's bool conversion on the component is false when no TrailRenderer is attached,
            // so on a node without a trail the call does nothing.
            if (trail)
            {
                // Erases the points already laid down, so the trail does not draw a streak from
                // where the node was before.
                trail.Clear();
            }
        }

        /// <summary>
        /// The create hook: resets the node, then OnCreate and Refresh.
        /// </summary>
        protected virtual void Setup()
        {
            // Reset runs first, so OnCreate and Refresh build on a node returned to its starting
            // values. An override of Setup that does not call base drops all three calls.
            Reset();
            OnCreate();
            Refresh();
        }

        /// <summary>
        /// Unity calls this once, at the first activation. Nodes placed active in the scene are
        /// therefore marked shown, and a later Create(false) skips them. An override has to call
        /// base to keep this flag.
        /// </summary>
        protected virtual void Awake()
        {
            status.shown = true;
        }

        private void Start()
        {
            // Unity calls Start once per component lifetime, so OnStart runs only after the first
            // activation, not after each Create.
            OnStart();
        }

        protected virtual void OnStart() { }
        /// <summary>
        /// Runs on every activation, including inside Create just before Setup.
        /// </summary>
        protected virtual void OnEnable() { }
        protected virtual void Update() { }
        protected virtual void LateUpdate() { }
        protected virtual void OnDestroy() { }
        protected virtual void OnBecameVisible() { }
        protected virtual void OnBecameInvisible() { }
        /// <summary>
        /// Unity also sends Reset by name in the editor when the component is added or reset, so
        /// this hook can run outside Setup.
        /// </summary>
        protected virtual void Reset() { }
        protected virtual void OnCreate() { }
        protected virtual void Refresh() { }

        // Hooks that the game's nodes override and that nothing here calls.
        protected virtual void Abandon() { }
        protected virtual void Clear() { }
        protected virtual void Collapse() { }
        protected virtual void Decommission() { }
        protected virtual void Discard() { }
        protected virtual void Dismantle() { }
        protected virtual void Purge() { }
        protected virtual void Reapply() { }
        protected virtual void Rearrange() { }
        protected virtual void Rebind() { }
        protected virtual void Recompute() { }
        protected virtual void Reconfigure() { }
        protected virtual void Reevaluate() { }
        protected virtual void Reinitialize() { }
        protected virtual void ReloadDisplay() { }
        protected virtual void Restore() { }
        protected virtual void Resync() { }
        protected virtual void Retire() { }
        protected virtual void Revalidate() { }
        protected virtual void SyncDisplay() { }
        protected virtual void Teardown() { }
        protected virtual void Terminate() { }
        protected virtual void __n057786bfc46df66591b97274() { }
        protected virtual void __n075634dbe166721125cf8072() { }
        protected virtual void __n0af83cdabab9907043b2d158() { }
        protected virtual void __n0c63b772ef259514157e060b() { }
        protected virtual void __n0e826a9179bff968298df487() { }
        protected virtual void __n1374d923600eb698a6365140() { }
        protected virtual void __n15522b42fbdc1df0f0980bee() { }
        protected virtual void __n159848cceb4bcd1de5dfa3e3() { }
        protected virtual void __n159ee15438545bb6138edcfd() { }
        protected virtual void __n1cab7d565baff169fb8aff84() { }
        protected virtual void __n1f6824645bc1ff1064fb3248() { }
        protected virtual void __n248d9907a41d4c9b6a1b82d6() { }
        protected virtual void __n2a6c16136e8b6029034b066d() { }
        protected virtual void __n2c7fd240409f1890b7935c83() { }
        protected virtual void __n2d68903ce1762081254eac00() { }
        protected virtual void __n33151b2f184eed2e44a0ef83() { }
        protected virtual void __n382d3130f64dc37921644aa1() { }
        protected virtual void __n3ab4bc5c685111e3ab46cf49() { }
        protected virtual void __n40740cc3b1ca666cb262157b() { }
        protected virtual void __n45073188560f62bbeb289608() { }
        protected virtual void __n49e2de25f85306f6194e2b2e() { }
        protected virtual void __n5129c1d0097600ac8d11c63a() { }
        protected virtual void __n544d83a88b46aa1d4f2a1a0c() { }
        protected virtual void __n5b74531c61b74e45418d6061() { }
        protected virtual void __n6450298d764cfe6ec9fa8e04() { }
        protected virtual void __n7540b51d1bc76c491a7e68a8() { }
        protected virtual void __n756dcfbce9a6c667631ec576() { }
        protected virtual void __n78a97e3c5a73ccae9a656f00() { }
        protected virtual void __n7c2085e55bc3362dfb66150f() { }
        protected virtual void __n80208e1f0e514cd3493e9a82() { }
        protected virtual void __n818efc8fb18230be2cbe5ed8() { }
        protected virtual void __n8574798a92ddab31ed508fbf() { }
        protected virtual void __n86dd7fba68b3a9ed9a0f75be() { }
        protected virtual void __n8a4f67f9dd9dd9136902d1cb() { }
        protected virtual void __n8b5c01d88f76311e4eed8b1e() { }
        protected virtual void __n8c1890d9d3d2f1c1a11d5a76() { }
        protected virtual void __n8ea8584b56f574f6ca7edc9f() { }
        protected virtual void __n96651afe6c491dec3fea6f4b() { }
        protected virtual void __n988bfb9e34298ab1f14b0a04() { }
        protected virtual void __na0d24ceb3719d6aa5c410124() { }
        protected virtual void __na2f82b2b7e127d747fb0e7cc() { }
        protected virtual void __naf7237a0dcdea5cadf1e7492() { }
        protected virtual void __nb02b5f0a7a47aaa9138a8ed4() { }
        protected virtual void __nb4e9911b4464ace1e01759c3() { }
        protected virtual void __nb647ec8bd7d8ddba83d083e9() { }
        protected virtual void __nb77d78971d74bb0ffc1c0bfb() { }
        protected virtual void __nb83f2035e49344ae2565dbb1() { }
        protected virtual void __nb847da1bdeac97b7d1d12961() { }
        protected virtual void __nbb79f49eae3bbf43eb4f1ce8() { }
        protected virtual void __nc4a3dbd36c98260905e4d036() { }
        protected virtual void __nc7bb2a01db97ed306ad27571() { }
        protected virtual void __nc7f2594a0d923ba0d83b7add() { }
        protected virtual void __nc9a5b4c717b2354291c9e094() { }
        protected virtual void __nca5344405eb8bd536751b2cf() { }
        protected virtual void __ncb62554ac27932573202e9b7() { }
        protected virtual void __ncd67bf291503a3413962fa28() { }
        protected virtual void __ncdeaffebf770f50cc9691e66() { }
        protected virtual void __ncecea731da35d09668bd3aa2() { }
        protected virtual void __ncf6665f1a1b0e0c57dd87922() { }
        protected virtual void __nd0d99c92bca683a25f523cac() { }
        protected virtual void __nd2c8531397d580cde87594dd() { }
        protected virtual void __nd6639f1c46f210752cad8e28() { }
        protected virtual void __nd7ef7d5130f5ff5604c9dace() { }
        protected virtual void __nd8ff04bcbe6b309f6fe5a884() { }
        protected virtual void __ne03cdafc0f4f7d3f09a898db() { }
        protected virtual void __ne54b5725fff0488b21bb2e4c() { }
        protected virtual void __ne913eee18850c9dc4a4625c8() { }
        protected virtual void __neaefc174ae508fb9302f52b5() { }
        protected virtual void __nedf8b2f81ec2019226546e95() { }
        protected virtual void __nee564c367977ada2ac04c4c5() { }
        protected virtual void __nee8aa767c275e8b4d5f22cf5() { }
        protected virtual void __nf12e7ef081b8b3184fe8e475() { }
        protected virtual void __nf1e9d99cb934936715def776() { }
        protected virtual void __nf24988ecd31745289182acc4() { }
        protected virtual void __nf249b74c1ed515e1d49457cb() { }
        protected virtual void __nf55045727d78b06524853b73() { }
        protected virtual void __nfe6decb4eba901d7210acba2() { }
        protected virtual void __nff733172ded15b1b341926f0() { }
        protected virtual void __nffbb9ff1b53fa1ce6b1f7863() { }
        protected virtual void __nffd3c62a726c1bafae8b565c() { }
        /// <summary>
        /// These take a Collision from whoever calls them. Like the hooks above, their bodies are
        /// empty, so an override loses nothing by not calling base.
        /// </summary>
        protected virtual void __n1eef783d8d05bfe9c73e4631(Collision collision) { }
        protected virtual void __n33794abc4ad4abd8205260bd(Collision collision) { }
        protected virtual void __n594999d8b525ed1a1420e30a(Collision collision) { }
        protected virtual void __n59c1037fbd70b2e8fcdad440(Collision collision) { }
        protected virtual void __n75f27881c43dd784639faf68(Collision collision) { }
        protected virtual void __n8a918f2a2efd3add1882cfe0(Collision collision) { }
        protected virtual void __nb5fce7fd17aa1504599eaa4f(Collision collision) { }
        protected virtual void __nc46d7dc390f94a27b168aad1(Collision collision) { }
        protected virtual void __nc8ee4dd7c7dc20a0897f88c0(Collision collision) { }
        protected virtual void __nca2c9427c48dcc85dab70ce9(Collision collision) { }
        protected virtual void __ne39c8b41f3e8425295ed4c3e(Collision collision) { }
        protected virtual void __nf713f52c6b94450e95acfd71(Collision collision) { }
    }
}
