/*
 * Screen with no button or text references of its own. Show and hide defer to the base Screen, and
 * every other override returns a fixed true or false without doing any work.
 */
using System;
using UnityEngine;

namespace Telretor.Application.Screens
{
	/// <summary>
	/// Its serialized Buttons and Texts structs are empty, so nothing from the inspector needs to
	/// be wired up.
	/// </summary>
	public class Rent : Screen
	{
		[Serializable]
		public struct Buttons
		{
		}

		[Serializable]
		public struct Texts
		{
		}

		[Header("Rent references")]
		public Buttons buttons;
		public Texts texts;

		public override bool __n30a251714ee942f9b069e700()
		{
			return true;
		}

		public override void OnHide()
		{
			base.OnHide();
		}

		public override void __nbca2adad7f3a2a3845939c60()
		{
			base.OnShow();
		}

		public Rent()
		{
		}

		public override bool __nf1ea0da5486a6633e2f3ffc2()
		{
			return true;
		}

		public override void __n311787bea630a256b2ac113f()
		{
			base.OnHide();
		}

		public override bool __nc27c3b8c8cccfd3e01fd2618()
		{
			return true;
		}

		public override bool __n98db97d7e87bb810aacdec5b()
		{
			return false;
		}

		public override bool __n7c256e4298c790f986d33d5e()
		{
			return false;
		}

		public override bool __n23ab1bc0afa614aa4e6844b8()
		{
			return true;
		}

		/// <summary>
		/// Returns false without starting any tweens, unlike Promotion, which returns true after
		/// starting its own show animation.
		/// </summary>
		public override bool CustomShow()
		{
			return false;
		}

		public override bool __ne16d7fc35398178f816b0729()
		{
			return false;
		}

		/// <summary>
		/// Adds no per-show state; the base Screen does all the work.
		/// </summary>
		public override void OnShow()
		{
			base.OnShow();
		}

		public override bool __nb3ed95bc250d3ab1ff6e33d8()
		{
			return false;
		}

		/// <summary>
		/// Returns false without any tweens, so none of its objects are destroyed at the end of an
		/// animation.
		/// </summary>
		public override bool CustomHide()
		{
			return false;
		}

		public override bool __n956028551c68819fc67c491a()
		{
			return true;
		}

		public override bool __naf0074cfd9271947727634be()
		{
			return true;
		}

		public override void __na775fb1d71121bdc08fe4724()
		{
			base.OnHide();
		}

		public override bool __n0c0669404e9e85671ff28f0d()
		{
			return true;
		}

		public override bool __n37e758d4eb918e59dfa1aeb0()
		{
			return true;
		}

		public override bool __n41c7c2225a6d81a5c167146d()
		{
			return true;
		}

		public override void __n9e8e3aac95e85501c384ae68()
		{
			base.OnHide();
		}

		public override bool __nc1384ef52970146790f185c7()
		{
			return true;
		}

		public override void __n88e50d1589fd65c41a18e865()
		{
			base.OnHide();
		}

		public override void __n3dbaab78096f7df16df457a1()
		{
			base.OnShow();
		}
	}
}
