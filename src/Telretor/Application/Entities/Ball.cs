/*
 * A ball element whose collision handlers can fail the character, plus several setters that each
 * just write endCollider.enabled. Each handler logs the other object's tag first, then acts only
 * when that tag equals its one string and controller.state equals its one state. On a match it
 * calls character.OnFail with the collision, unless character.IsBoost() returns true. The
 * character and endCollider fields are not assigned in this class, so they must be set before any
 * handler or setter runs, or the access throws.
 */
using UnityEngine;
#pragma warning disable 649
namespace Telretor.Application.Entities
{
	public class Ball : Element
	{
		/// <summary>
		/// Target of every fail call in this class; its IsBoost result decides whether a matching
		/// hit is ignored.
		/// </summary>
		public Character character;
		/// <summary>
		/// Only written by the setter methods below, each of which sets its enabled flag; nothing
		/// in this class reads it back.
		/// </summary>
		public Collider endCollider;
		/// <summary>
		/// Same effect as ns, nt, nu, nv, nw, nx, ny and SetEndCollider: all write endCollider.enabled
		/// directly.
		/// </summary>
		public void nr(bool b)
		{
			endCollider.enabled = b;
		}

		/// <summary>
		/// Like every collision handler here, it acts on exactly one tag and one controller state;
		/// a matching tag in any other state only produces the log line.
		/// </summary>
		protected override void __n1eef783d8d05bfe9c73e4631(Collision b)
		{
			// Logging comes before the tag check, so every collision is logged whatever its tag.
			Debug.Log(b.gameObject.tag);
			switch (b.gameObject.tag)
			{
				case "missions.{0}.values.games":
					if (controller.state == Controller.State.RENT)
					{
						if (!character.IsBoost())
						{
							character.OnFail(b);
						}
					}
					break;
			}
		}

		public void ns(bool b)
		{
			endCollider.enabled = b;
		}
		public void nt(bool b)
		{
			endCollider.enabled = b;
		}

		protected override void __nf713f52c6b94450e95acfd71(Collision b)
		{
			Debug.Log(b.gameObject.tag);
			switch (b.gameObject.tag)
			{
				case "Soomla.Traceback.":
					if (controller.state == Controller.State.REVIVE)
					{
						if (!character.IsBoost())
						{
							character.OnFail(b);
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
					if (controller.state == Controller.State.STORE)
					{
						if (!character.IsBoost())
						{
							character.OnFail(b);
						}
					}
					break;
			}
		}

		public void nu(bool b)
		{
			endCollider.enabled = b;
		}

		protected override void __nc8ee4dd7c7dc20a0897f88c0(Collision b)
		{
			Debug.Log(b.gameObject.tag);
			switch (b.gameObject.tag)
			{
				case "great":
					if (controller.state == Controller.State.RENT)
					{
						if (!character.IsBoost())
						{
							character.OnFail(b);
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
					if (controller.state == Controller.State.NONE)
					{
						if (!character.IsBoost())
						{
							character.OnFail(b);
						}
					}
					break;
			}
		}

		/// <summary>
		/// Only a "Fail"-tagged hit while controller.state is GAME fails the character; any other tag or state
		/// is logged and ignored.
		/// </summary>
		protected override void OnCollisionEnter(Collision collision)
		{
			Debug.Log(collision.gameObject.tag);
			switch (collision.gameObject.tag)
			{
				case "Fail":
					// For example, a Fail hit in GAME with IsBoost false calls OnFail(collision);
					// the same hit in LOSE, or in GAME while boosted, only logs.
					if (controller.state == Controller.State.GAME)
					{
						// A boosted ball passes a Fail arch, as in Character's own handler.
						if (!character.IsBoost())
						{
							character.OnFail(collision);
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
				// Same pattern with a different pair, here this tag in LOSE; the boost check is
				// identical in all handlers.
				case ")":
					if (controller.state == Controller.State.LOSE)
					{
						if (!character.IsBoost())
						{
							character.OnFail(b);
						}
					}
					break;
			}
		}

	public void nv(bool b)
		{
			endCollider.enabled = b;
		}

		protected override void __n8a918f2a2efd3add1882cfe0(Collision b)
		{
			Debug.Log(b.gameObject.tag);
			switch (b.gameObject.tag)
			{
				case "store.element.{0}.{1}.missions":
					if (controller.state == Controller.State.GAME)
					{
						if (!character.IsBoost())
						{
							character.OnFail(b);
						}
					}
					break;
			}
		}

		public void nw(bool b)
		{
			endCollider.enabled = b;
		}

		protected override void __ne39c8b41f3e8425295ed4c3e(Collision b)
		{
			Debug.Log(b.gameObject.tag);
			switch (b.gameObject.tag)
			{
				case "AndroidNativeAudio: setPriority(":
					if (controller.state == Controller.State.MORE)
					{
						if (!character.IsBoost())
						{
							character.OnFail(b);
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
					if (controller.state == Controller.State.REVIVE)
					{
						if (!character.IsBoost())
						{
							character.OnFail(b);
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
					if (controller.state == Controller.State.SONG)
					{
						if (!character.IsBoost())
						{
							character.OnFail(b);
						}
					}
					break;
			}
		}

		/// <summary>
		/// Does the same single write as nr through ny, so callers may use any of them.
		/// </summary>
		public void SetEndCollider(bool isEnabled)
		{
			endCollider.enabled = isEnabled;
		}

		public void nx(bool b)
		{
			endCollider.enabled = b;
		}

		public void ny(bool b)
		{
			endCollider.enabled = b;
		}
	}
}
