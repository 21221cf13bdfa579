/*
 * Acts as the common base of the decoration and splash-effect entities. It declares empty virtual
 * hooks that take a Collider or Collision, several paired with a Plate or Character, and overrides
 * that pass Setup and teardown calls up the hierarchy. It keeps no state, so subclasses override
 * only the hooks they need and inherit the forwarding.
 */
using UnityEngine;

namespace Telretor.Application.Entities
{

/// <summary>
/// Base for placed game objects: collision and trigger hooks are empty virtuals, so subclasses opt
/// in by overriding.
/// </summary>
public class Element : Entity
{
	protected virtual void __nb0f9ed67f625a441115120dc(Collider other, Plate plate)
	{
	}

	protected virtual void __na1c2e12cf38b15f242ff8362(Collision collision, Character character)
	{
	}

	/// <summary>
	/// Unity calls these message methods by name; they are virtual so subclasses can override them.
	/// </summary>
	protected virtual void OnCollisionEnter(Collision collision)
	{
	}

	/// <summary>
	/// Several teardown hooks route straight to Node's OnDestroy, skipping Element's own OnDestroy
	/// override.
	/// </summary>
	protected override void __n544d83a88b46aa1d4f2a1a0c()
	{
		// base.OnDestroy is a non-virtual call, so OnDestroy overrides in subclasses such as
		// Decoration are bypassed as well.
		base.OnDestroy();
	}

	protected virtual void __n7229fae8c7b4b8aadb47dd7c(Collider other, Plate plate)
	{
	}

	protected override void __n40740cc3b1ca666cb262157b()
	{
	}

	protected virtual void __ndf4064faa823d6e66a8b2c22(Collision collision, Plate plate)
	{
	}

	protected virtual void __n303f8f62303a7c18054a07db(Collision collision, Plate plate)
	{
	}

	protected virtual void __n6c3c0f0e4cfcfa1c600c0649(Collision collision, Character character)
	{
	}

	protected virtual void OnCollisionStay(Collision collision)
	{
	}

	protected override void __n5b74531c61b74e45418d6061()
	{
		// Same forwarding as the hook above; CharacterDecoration2 and Decoration reach teardown
		// through this one.
		base.OnDestroy();
	}

	/// <summary>
	/// Empty, and no shown subclass overrides it or OnBecameInvisible, so visibility changes do
	/// nothing for these entities.
	/// </summary>
	protected override void OnBecameVisible()
	{
	}

	protected virtual void __nd02c5ce7bb27f1e18b5dc476(Collision collision, Plate plate)
	{
	}

	protected virtual void __n9f10430f392158c35be7f105(Collision collision, Character character)
	{
	}

	protected virtual void OnTriggerEnter(Collider other)
	{
	}

	protected virtual void __n573b8fc1ee048581085d7141(Collision collision)
	{
	}

	protected virtual void __nc84d6b43a63d80ec9683ee63(Collider other, Plate plate)
	{
	}

	protected virtual void __n2b0e57f905a0f9542a9eb6c2(Collision collision, Character character)
	{
	}

	protected override void OnDestroy()
	{
		base.OnDestroy();
	}

	protected virtual void __n44130ac80beb41222da19be3(Collider other, Plate plate)
	{
	}

	protected virtual void __n6dc03dac1e92c6d35e08995d(Collider other, Plate plate)
	{
	}

	protected override void __nb83f2035e49344ae2565dbb1()
	{
	}

	protected virtual void OnCollisionExit(Collision collision)
	{
	}

	protected virtual void __nb10edbcc47529f8461e5f43d(Collision collision, Character character)
	{
	}

	protected override void __nc4a3dbd36c98260905e4d036()
	{
		// A third route to the base OnDestroy, called from overrides in CharacterDecoration1,
		// CharacterDecoration3 and Decoration.
		base.OnDestroy();
	}

	protected virtual void __n1472deb0d470c171bfee03ad(Collision collision)
	{
	}

	protected override void Setup()
	{
		// Decoration's Setup calls this before parenting and placing its model, so base setup
		// finishes first.
		base.Setup();
	}

	protected virtual void __n77f469ebe96b1e676c497be3(Collider other, Plate plate)
	{
	}

	protected override void __nee8aa767c275e8b4d5f22cf5()
	{
	}

	/// <summary>
	/// Declared virtual here rather than overridden, so the chain starts at Element; all four shown
	/// subclasses override it with empty bodies.
	/// </summary>
	protected virtual void __n08ddad3cff7a13614f516b0b()
	{
	}

	protected virtual void __ncdacb0986b2cd4e9ff3a17c9(Collision collision)
	{
	}

	protected virtual void OnTriggerExit(Collider other)
	{
	}

	protected override void OnBecameInvisible()
	{
	}

	protected virtual void __nd31cb71dcbbbcfad022bb293(Collision collision, Plate plate)
	{
	}

	protected virtual void OnTriggerStay(Collider other)
	{
	}

	protected virtual void __n61427f2712cf971de08a4f8c(Collision collision, Plate plate)
	{
	}

	protected virtual void __n8ffde107c795ca9671440bad(Collision collision, Plate plate)
	{
	}
}

}
