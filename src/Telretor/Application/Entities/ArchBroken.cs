using UnityEngine;

namespace Telretor.Application.Entities
{
	public class ArchBroken : Entity
	{
		private ParticleSystem particles;
		public UnityEngine.Material material;

		/// <summary>
		/// Particles may be missing, so the call is skipped when none is attached.
		/// </summary>
		public void OnBroken()
		{
			if (particles)
			{
				particles.Play();
			}
		}

		/// <summary>
		/// Sets the shared material's main texture, so every object using material changes with it.
		/// </summary>
		public void SetTexture(Texture texture)
		{
			material.mainTexture = texture;
		}

		protected override void OnStart()
		{
			base.OnStart();
			particles = GetComponent<ParticleSystem>();
		}
	}
}
