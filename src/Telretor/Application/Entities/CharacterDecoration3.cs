/*
 * Break effect element with two particle systems that OnBroken, qg, qh and qi each recolour with
 * the current scheme's effect colour and then play together. Plate's break routines take it from
 * the skin's characterDecoration3 pool, move it to the plate's height and call OnBroken. The
 * helpers qd and qf call base.Destroy with true and qe passes false. Other overrides forward to a
 * base method or are empty.
 */
using UnityEngine;

namespace Telretor.Application.Entities
{

public class CharacterDecoration3 : Element
{
	/// <summary>
	/// Groups the two particle references under their own heading in the Unity inspector.
	/// </summary>
	[Header("CharacterDecoration3 references")]
	
	public ParticleSystem particles;
	public ParticleSystem secondaryParticles;

	protected void qd()
	{
		base.Destroy(true);
	}

	protected override void __n49e2de25f85306f6194e2b2e()
	{
	}

	protected override void __n45073188560f62bbeb289608()
	{
		base.__n544d83a88b46aa1d4f2a1a0c();
	}

	protected void qe()
	{
		base.Destroy(false);
	}

	protected override void __n8b5c01d88f76311e4eed8b1e()
	{
	}

	protected override void OnDestroy()
	{
		base.OnDestroy();
	}

	public void OnBroken()
	{
		// Each MainModule writes straight through to its system, so setting startColor on these
		// local copies is enough.
		var main = particles.main;
		// The scheme is read at call time, so the colour follows whatever scheme the environment
		// holds when the plate breaks.
		main.startColor = controller.environment.GetScheme().effect;

		var secondaryMain = secondaryParticles.main;
		secondaryMain.startColor = controller.environment.GetScheme().effect;

		// Both systems play together; particles and secondaryParticles must both be assigned.
		particles.Play();
		secondaryParticles.Play();
	}

	protected void qf()
	{
		base.Destroy(true);
	}

	/// <summary>
	/// qg, qh and qi repeat OnBroken step for step, so a change to the break effect has to be made
	/// in all four.
	/// </summary>
	public void qg()
	{
		var main = particles.main;
		main.startColor = controller.environment.GetScheme().effect;

		var main2 = secondaryParticles.main;
		main2.startColor = controller.environment.GetScheme().effect;

		particles.Play();
		secondaryParticles.Play();
	}

	protected override void __ncd67bf291503a3413962fa28()
	{
		base.Setup();
	}

	public void qh()
	{
		var main = particles.main;
		main.startColor = controller.environment.GetScheme().effect;

		var main2 = secondaryParticles.main;
		main2.startColor = controller.environment.GetScheme().effect;

		particles.Play();
		secondaryParticles.Play();
	}

	protected override void __n08ddad3cff7a13614f516b0b()
	{
	}

	public void qi()
	{
		var main = particles.main;
		main.startColor = controller.environment.GetScheme().effect;

		var main2 = secondaryParticles.main;
		main2.startColor = controller.environment.GetScheme().effect;

		particles.Play();
		secondaryParticles.Play();
	}

	protected override void __nd7ef7d5130f5ff5604c9dace()
	{
		base.__nc4a3dbd36c98260905e4d036();
	}

	protected override void Setup()
	{
		base.Setup();
	}
}

}
