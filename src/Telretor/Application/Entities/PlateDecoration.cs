/*
 * Collects the Arch components on this object's direct children when it starts; on Reset, each
 * arch is recreated, reset and reparented under this object through Node_Misc.SetParent. The
 * Animator, if present, can be switched on or off.
 */
namespace Telretor.Application.Entities
{
	using UnityEngine;
	using System.Collections.Generic;

	public class PlateDecoration : Entity
	{
		#region Fields


		[HideInInspector] public List<Arch> arches = new List<Arch>();

		#endregion


		#region Methods

		protected override void OnStart()
		{
			base.OnStart();

			// Cleared first so a repeated start doesn't add the same arches twice; children
			// without an Arch are skipped.
			arches.Clear();

			foreach (Transform child in transform)
			{
				Arch arch = child.GetComponent<Arch>();

				if (arch)
				{
					arches.Add(arch);
				}
			}
		}

		protected override void OnDestroy()
		{
			base.OnDestroy();
		}

		protected override void Reset()
		{
			base.Reset();

			foreach (Arch arch in arches)
			{
				arch.Create(true);
				arch.Reset();
				Node_Misc.SetParent(arch, this, false);
			}
		}

		public void DisableAnimation()
		{
			if (GetComponent<Animator>())
			{
				GetComponent<Animator>().enabled = false;
			}
		}

		public void EnableAnimation()
		{
			if (GetComponent<Animator>())
			{
				GetComponent<Animator>().enabled = true;
			}
		}

		public void UpdateColor(Color color)
		{
		}
		#endregion
	}
}
