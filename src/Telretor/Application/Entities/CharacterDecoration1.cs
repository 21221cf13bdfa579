/*
 * Particle effect element that recolours its particle systems with the current scheme's effect
 * colour and plays them when OnSplash is called. The colour is read through controller each time,
 * so a scheme change shows up on the next splash. Most other overrides forward to a base method or
 * do nothing. The short-named methods pq, pr and ps call base.Destroy with true, and pt passes
 * false.
 */
using UnityEngine;

namespace Telretor.Application.Entities
{

public class CharacterDecoration1 : Element
{
	public ParticleSystem particles;
	public ParticleSystem secondaryParticles;

	protected override void __n1374d923600eb698a6365140()
	{
		base.__n544d83a88b46aa1d4f2a1a0c();
	}

	protected void pq()
	{
		base.Destroy(true);
	}

	protected void pr()
	{
		base.Destroy(true);
	}

	protected override void __naf7237a0dcdea5cadf1e7492()
	{
	}

	protected override void __n08ddad3cff7a13614f516b0b()
	{
	}

	public void OnSplash()
	{
		// Only particles is checked, so secondaryParticles must be assigned whenever particles is, or setting its colour throws.
		if (particles)
		{
			// MainModule is a struct that writes through to the particle system, so setting
			// startColor on this local copy changes the system without assigning main back.
			var main = particles.main;
			// A Color converts implicitly to a constant MinMaxGradient, so every particle starts
			// in the single effect colour.
			main.startColor = controller.environment.GetScheme().effect;

			var secondaryMain = secondaryParticles.main;
			secondaryMain.startColor = controller.environment.GetScheme().effect;

			// Only particles is started; secondaryParticles gets its colour here but is not played by this method.
			particles.Play();
		}
	}

	protected override void __na0d24ceb3719d6aa5c410124()
	{
		base.__nc4a3dbd36c98260905e4d036();
	}

	protected override void __ne03cdafc0f4f7d3f09a898db()
	{
		base.Setup();
	}

	protected override void __nffbb9ff1b53fa1ce6b1f7863()
	{
	}

	protected override void __n96651afe6c491dec3fea6f4b()
	{
		base.Setup();
	}

	protected override void __n248d9907a41d4c9b6a1b82d6()
	{
		base.Setup();
	}

	protected override void __n159ee15438545bb6138edcfd()
	{
		base.Setup();
	}

	protected override void Setup()
	{
		base.Setup();
	}

	protected void ps()
	{
		base.Destroy(true);
	}

	protected override void __n8574798a92ddab31ed508fbf()
	{
		base.Setup();
	}

	protected override void __n382d3130f64dc37921644aa1()
	{
	}

	protected void pt()
	{
		// pt is the only destroy helper here that passes false to base.Destroy.
		base.Destroy(false);
	}

	protected override void OnDestroy()
	{
		base.OnDestroy();
	}

	protected override void __nf1e9d99cb934936715def776()
	{
	}

	protected override void __nb02b5f0a7a47aaa9138a8ed4()
	{
	}

	protected override void __nd0d99c92bca683a25f523cac()
	{
		base.__n544d83a88b46aa1d4f2a1a0c();
	}
}

}
