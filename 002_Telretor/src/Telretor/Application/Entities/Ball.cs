using UnityEngine;
using DG.Tweening;
using Telretor.Application.Entities;
#pragma warning disable 649
namespace Telretor.Application.Entities
{
	/// <summary>
	/// A ball that reacts to collisions by failing its character, but only for one tag and while
	/// the controller's state matches that handler's expected value.
	/// </summary>
	public class Ball : Element
	{
		/// <summary>
		/// The character failed on a fatal hit; must be assigned, since every collision handler
		/// reads it without a null check.
		/// </summary>
		public Character np;
		/// <summary>
		/// The collider every toggle method switches; must be assigned before any of them is
		/// called.
		/// </summary>
		public Collider nq;
		/// <summary>
		/// Same effect as ns, nt, nu, nv, nw, nx, ny and SetEndCollider: all write nq.enabled
		/// directly.
		/// </summary>
		public void nr(bool b)
		{
			nq.enabled = b;
		}

		protected override void __n1eef783d8d05bfe9c73e4631(Collision b)
		{
			Debug.Log(b.gameObject.tag);
			switch (b.gameObject.tag)
			{
				case "missions.{0}.values.games":
					if (qk.ir == Controller.e.RENT)
					{
						if (!np.IsBoost())
						{
							np.OnFail(b);
						}
					}
					break;
			}
		}

		public void ns(bool b)
		{
			nq.enabled = b;
		}
		public void nt(bool b)
		{
			nq.enabled = b;
		}

		protected override void __nf713f52c6b94450e95acfd71(Collision b)
		{
			Debug.Log(b.gameObject.tag);
			switch (b.gameObject.tag)
			{
				case "Soomla.Traceback.":
					if (qk.ir == Controller.e.REVIVE)
					{
						if (!np.IsBoost())
						{
							np.OnFail(b);
						}
					}
					break;
			}
		}

		protected override void __n594999d8b525ed1a1420e30a(Collision b)
		{
			Debug.Log(b.gameObject.tag);
			switch (b.gameObject.tag)
			{
				case "fabulous":
					if (qk.ir == Controller.e.STORE)
					{
						if (!np.IsBoost())
						{
							np.OnFail(b);
						}
					}
					break;
			}
		}

		public void nu(bool b)
		{
			nq.enabled = b;
		}

		protected override void __nc8ee4dd7c7dc20a0897f88c0(Collision b)
		{
			Debug.Log(b.gameObject.tag);
			switch (b.gameObject.tag)
			{
				case "great":
					if (qk.ir == Controller.e.RENT)
					{
						if (!np.IsBoost())
						{
							np.OnFail(b);
						}
					}
					break;
			}
		}

		protected override void __n59c1037fbd70b2e8fcdad440(Collision b)
		{
			Debug.Log(b.gameObject.tag);
			switch (b.gameObject.tag)
			{
				case "autoResume":
					if (qk.ir == Controller.e.NONE)
					{
						if (!np.IsBoost())
						{
							np.OnFail(b);
						}
					}
					break;
			}
		}

		/// <summary>
		/// Only a "Fail"-tagged hit while qk.ir is GAME fails the character; any other tag or state
		/// is logged and ignored.
		/// </summary>
		protected override void OnCollisionEnter(Collision b)
		{
			// Logs every contact's tag, including ones that are then ignored.
			Debug.Log(b.gameObject.tag);
			switch (b.gameObject.tag)
			{
				case "Fail":
					if (qk.ir == Controller.e.GAME)
					{
						// A boosted ball passes a Fail arch, as in Character's own handler.
						if (!np.IsBoost())
						{
							np.OnFail(b);
						}
					}
					break;
			}
		}

		protected override void __nb5fce7fd17aa1504599eaa4f(Collision b)
		{
			Debug.Log(b.gameObject.tag);
			switch (b.gameObject.tag)
			{
				case ")":
					if (qk.ir == Controller.e.LOSE)
					{
						if (!np.IsBoost())
						{
							np.OnFail(b);
						}
					}
					break;
			}
		}

	public void nv(bool b)
		{
			nq.enabled = b;
		}

		protected override void __n8a918f2a2efd3add1882cfe0(Collision b)
		{
			Debug.Log(b.gameObject.tag);
			switch (b.gameObject.tag)
			{
				case "store.element.{0}.{1}.missions":
					if (qk.ir == Controller.e.GAME)
					{
						if (!np.IsBoost())
						{
							np.OnFail(b);
						}
					}
					break;
			}
		}

		public void nw(bool b)
		{
			nq.enabled = b;
		}

		protected override void __ne39c8b41f3e8425295ed4c3e(Collision b)
		{
			Debug.Log(b.gameObject.tag);
			switch (b.gameObject.tag)
			{
				case "AndroidNativeAudio: setPriority(":
					if (qk.ir == Controller.e.MORE)
					{
						if (!np.IsBoost())
						{
							np.OnFail(b);
						}
					}
					break;
			}
		}

		protected override void __nc46d7dc390f94a27b168aad1(Collision b)
		{
			Debug.Log(b.gameObject.tag);
			switch (b.gameObject.tag)
			{
				case "android.media.SoundPool$OnLoadCompleteListener":
					if (qk.ir == Controller.e.REVIVE)
					{
						if (!np.IsBoost())
						{
							np.OnFail(b);
						}
					}
					break;
			}
		}

		protected override void __n75f27881c43dd784639faf68(Collision b)
		{
			Debug.Log(b.gameObject.tag);
			switch (b.gameObject.tag)
			{
				case "VIDEO":
					if (qk.ir == Controller.e.SONG)
					{
						if (!np.IsBoost())
						{
							np.OnFail(b);
						}
					}
					break;
			}
		}

		/// <summary>
		/// A disabled collider stops further collision callbacks, so this also switches off the
		/// fail check above.
		/// </summary>
		public void SetEndCollider(bool b)
		{
			nq.enabled = b;
		}

		public void nx(bool b)
		{
			nq.enabled = b;
		}

		public void ny(bool b)
		{
			nq.enabled = b;
		}
	}
}
