/*
 * When SetSprite is called, this entity picks one sprite from its inspector list through the
 * Random extension and passes it to Node_Misc.SetSprite.
 */
namespace Telretor.Application.Entities
{
	using System.Collections.Generic;
	using UnityEngine;

	public class WheelParticle : Entity
	{
		#region Fields


		[Header("WheelParticle sprites")]
		public List<Sprite> sprites;

		#endregion


		#region Methods

		protected override void OnDestroy()
		{
			base.OnDestroy();
		}

		protected override void Reset()
		{
			base.Reset();
		}

		public virtual void SetSprite()
		{
			Node_Misc.SetSprite(this, sprites.Random());
		}
		#endregion


	}
}
