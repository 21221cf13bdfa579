using System.Collections.Generic;
using UnityEngine;

namespace Telretor.Application.Entities
{
	public class Arch : Node
	{
		public Plate plate;
		private MeshCollider meshCollider;
		public int index;
		[HideInInspector]
		public List<CharacterDecoration1> decorations = new List<CharacterDecoration1>();

		/// <summary>
		/// Tweens are stopped and the parent detached before destroying, so no tween runs on a
		/// destroyed object; the list is emptied afterwards, never during the loop.
		/// </summary>
		public void DestroyDecoration()
		{
			foreach (CharacterDecoration1 decoration in decorations)
			{
				decoration.StopTweens(false);
				Node_Misc.SetParent(decoration, null, false);
				decoration.Destroy(true);
			}
			decorations.Clear();
		}

		protected override void Awake()
		{
			base.Awake();
			meshCollider = GetComponent<MeshCollider>();
		}

		protected override void OnStart()
		{
			base.OnStart();
			meshCollider = GetComponent<MeshCollider>();
			GetComponents().renderer.receiveShadows = true;
			GetComponents().renderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
		}

		protected override void OnDestroy()
		{
			base.OnDestroy();
		}

		/// <summary>
		/// Order matters: colliders first, then a sunken "Fail" arch is lifted to -0.4, decorations
		/// removed, and the texture reloaded for the current skin and plate.
		/// </summary>
		public void Reset()
		{
			EnableColliders();
			if (CompareTag("Fail") && Node_Position.GetPositionY(this) < 0f)
			{
				Node_Position.SetPositionY(this, -0.4f);
			}
			DestroyDecoration();
			UpdateTexture();
		}

		public virtual void UpdateTexture()
		{
			// "Fail" arches always use texture 100 of the current skin instead of the plate index.
			string address = "Platform/" + plate.controller.environment.indexes.skin + "/" + plate.controller.environment.GetCurrentPlateIndex();
			if (CompareTag("Fail"))
			{
				address = "Platform/" + plate.controller.environment.indexes.skin + "/100";
			}
			Node_Misc.SetTexture(this, "_EmissionMap", address);
			Node_Misc.SetTexture(this, address);
		}

		public virtual void DisableColliders()
		{
			meshCollider.enabled = false;
		}

		public virtual void EnableColliders()
		{
			meshCollider.enabled = true;
		}
	}
}
