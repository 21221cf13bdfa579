/*
 * Splash effect element with one particle system. Its play methods build a MinMaxGradient from the
 * current scheme's effect colour, write it as the start colour, then start the system, reading the
 * scheme anew on each call. The destroy helpers pv, px and py pass true to base.Destroy and pw
 * passes false. The remaining overrides forward to a base method or are empty.
 */
using UnityEngine;

namespace Telretor.Application.Entities
{

/// <summary>
/// Single-system splash effect; OnSplash, pz and qa all recolour and restart particles the same way.
/// </summary>
public class CharacterDecoration2 : Element
{
	public ParticleSystem particles;

	protected void pv()
	{
		base.Destroy(true);
	}

	public void OnSplash()
	{
		// A fresh gradient is built on every call, so no colour carries over from an earlier
		// splash.
		var colors = new ParticleSystem.MinMaxGradient();
		colors.colorMin = controller.environment.GetScheme().effect;
		colors.colorMax = controller.environment.GetScheme().effect;

		// particles is used without a null check, so it has to be assigned before OnSplash, pz or
		// qa runs; otherwise the access throws.
		var main = particles.main;
		main.startColor = colors;

		particles.Play();
	}

	protected override void __n08ddad3cff7a13614f516b0b()
	{
	}

	protected void pw()
	{
		// pw passes false to base.Destroy, unlike the other short-named destroy helpers in this
		// class.
		base.Destroy(false);
	}

	protected override void __n45073188560f62bbeb289608()
	{
		base.__n5b74531c61b74e45418d6061();
	}

	protected override void __n2d68903ce1762081254eac00()
	{
		base.__n544d83a88b46aa1d4f2a1a0c();
	}

	protected override void __nbb79f49eae3bbf43eb4f1ce8()
	{
	}

	protected override void __nedf8b2f81ec2019226546e95()
	{
	}

	protected void px()
	{
		base.Destroy(true);
	}

	protected void py()
	{
		base.Destroy(true);
	}

	public void pz()
	{
		var colors = new ParticleSystem.MinMaxGradient();
		colors.colorMin = controller.environment.GetScheme().effect;
		colors.colorMax = controller.environment.GetScheme().effect;

		var main = particles.main;
		main.startColor = colors;

		particles.Play();
	}

	protected override void Setup()
	{
		base.Setup();
	}

	protected override void __nf55045727d78b06524853b73()
	{
		base.__n544d83a88b46aa1d4f2a1a0c();
	}

	protected override void __nb847da1bdeac97b7d1d12961()
	{
		base.__n544d83a88b46aa1d4f2a1a0c();
	}

	protected override void OnDestroy()
	{
		base.OnDestroy();
	}

	protected override void __n1cab7d565baff169fb8aff84()
	{
	}

	public void qa()
	{
		var colors = new ParticleSystem.MinMaxGradient();
		colors.colorMin = controller.environment.GetScheme().effect;
		colors.colorMax = controller.environment.GetScheme().effect;

		var main = particles.main;
		main.startColor = colors;

		particles.Play();
	}
}

}
