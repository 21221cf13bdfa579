/*
 * Declares the base class for screens, which adds only overridable defaults to Window. Every bool
 * member returns false and every void member has an empty body, so a subclass changes behaviour
 * only for the members it overrides, and a plain Screen acts like a plain Window.
 */
namespace Telretor.Screens
{
    /// <summary>
    /// Base of the game's screens: Show/Hide and the shared hooks come from Window; these are the
    /// answers and hooks that only screens override (nothing here reads them).
    /// </summary>
    public class Screen : Telretor.Window
    {
        /// <summary>
        /// Each answer from here to the first void hook returns false unless a subclass overrides
        /// it, so a caller holding a plain Screen always gets false.
        /// </summary>
        public virtual bool __n006dec6dcf7a68ccb3605676() { return false; }
        public virtual bool __n0c0669404e9e85671ff28f0d() { return false; }
        public virtual bool __n1f1d4c91f80a4038dbb4253c() { return false; }
        public virtual bool __n23ab1bc0afa614aa4e6844b8() { return false; }
        public virtual bool __n305bbbdeace1abd63788d174() { return false; }
        public virtual bool __n37e758d4eb918e59dfa1aeb0() { return false; }
        public virtual bool __n3f8dd9d9956cb56088e6d414() { return false; }
        public virtual bool __n41c7c2225a6d81a5c167146d() { return false; }
        public virtual bool __n41ce3576ba2ad18cc36d16c0() { return false; }
        public virtual bool __n564a2bb102bb6041a80fe346() { return false; }
        public virtual bool __n5ce68e983a962a480006180a() { return false; }
        public virtual bool __n5e8f39a34d409004a9868941() { return false; }
        public virtual bool __n74cc42512e0d7d0c8d1619df() { return false; }
        public virtual bool __n7c256e4298c790f986d33d5e() { return false; }
        public virtual bool __n90364d9df11e229a007d279e() { return false; }
        public virtual bool __n935811e10db4b6444fe2f70b() { return false; }
        public virtual bool __n956028551c68819fc67c491a() { return false; }
        public virtual bool __n98db97d7e87bb810aacdec5b() { return false; }
        public virtual bool __n9d310075db5ad1afd70132f8() { return false; }
        public virtual bool __na19cc42b988262329f5aa8f0() { return false; }
        public virtual bool __naf0074cfd9271947727634be() { return false; }
        public virtual bool __nc27c3b8c8cccfd3e01fd2618() { return false; }
        public virtual bool __nc2f0f00c16aefd2d29899793() { return false; }
        public virtual bool __ncd889bcb6f9447141f64dce5() { return false; }
        public virtual bool __nda38e2a31feb426efa441955() { return false; }
        public virtual bool __ne16d7fc35398178f816b0729() { return false; }
        public virtual bool __nf1ea0da5486a6633e2f3ffc2() { return false; }
        public virtual bool __nfd1c65bce8dce7371f2f3a1b() { return false; }
        /// <summary>
        /// The hooks from here on have empty bodies, so an override may skip its base call without
        /// losing any work.
        /// </summary>
        public virtual void __n311787bea630a256b2ac113f() { }
        public virtual void __n3dbaab78096f7df16df457a1() { }
        public virtual void __n52d383b7587d1677ea9a3cb2() { }
        public virtual void __n5cb3afa716f13978c6169b2e() { }
        public virtual void __n633592f6df5035e40c42f4fa() { }
        public virtual void __n7f9a22815fa4b6dc44a9ad5f() { }
        public virtual void __n8625d6b9d2037cf91336bd8b() { }
        public virtual void __n9d68507b6ba3972d68fe5f39() { }
        public virtual void __n9e8e3aac95e85501c384ae68() { }
        public virtual void __nbca2adad7f3a2a3845939c60() { }
        public virtual void __nc3912babb26084bc80eadab7() { }
        public virtual void __ne84d65810873529dcced61eb() { }
        public virtual void __nefb53494697acb1769c8a912() { }
        /// <summary>
        /// Unlike the public hooks above it, this one is protected, so only Screen and its
        /// subclasses can call it.
        /// </summary>
        protected virtual void __n48a416c2572755bcab70aad3() { }
    }
}
