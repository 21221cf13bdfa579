/*
 * A level piece that places itself under controller.environment.tower. Its setup variants each
 * call base.Setup and then Node_Misc.SetParent; some pass true as the third argument and some pass
 * false. The remaining overrides either do nothing or forward to a different base method.
 */
using UnityEngine;
#pragma warning disable 649
namespace Telretor.Application.Entities
{
	/// <summary>
	/// A level piece that reparents itself under controller.environment.tower after the base setup step runs.
	/// </summary>
	public class Branch : Element
	{
		protected override void __n7540b51d1bc76c491a7e68a8()
		{
			// base.Setup runs first, so the base setup step finishes before the object is
			// reparented.
			base.Setup();
			Node_Misc.SetParent(this, controller.environment.tower, false);
		}

		protected override void __nf24988ecd31745289182acc4()
		{
			base.Setup();
			Node_Misc.SetParent(this, controller.environment.tower, false);
		}

		/// <summary>
		/// Empty overrides replace the base behaviour with nothing.
		/// </summary>
		protected override void __n08ddad3cff7a13614f516b0b() { }
		protected override void __n49e2de25f85306f6194e2b2e() { }

		/// <summary>
		/// Forwards to a different base method; __n5b74531c61b74e45418d6061 below does the reverse,
		/// calling base.__nc4a3dbd36c98260905e4d036, so each override reaches the other's base
		/// version, not its own.
		/// </summary>
		protected override void __nc4a3dbd36c98260905e4d036()
		{
			base.__n5b74531c61b74e45418d6061();
		}

		protected override void __nb647ec8bd7d8ddba83d083e9()
		{
			base.__n5b74531c61b74e45418d6061();
		}

		protected override void __n8a4f67f9dd9dd9136902d1cb()
		{
			base.__n544d83a88b46aa1d4f2a1a0c();
		}

		protected override void OnDestroy()
		{
			base.OnDestroy();
		}

		protected override void __ne03cdafc0f4f7d3f09a898db()
		{
			base.Setup();
			Node_Misc.SetParent(this, controller.environment.tower, false);
		}

		/// <summary>
		/// Same sequence as the override above, with the world position kept.
		/// </summary>
		protected override void __ncf6665f1a1b0e0c57dd87922()
		{
			base.Setup();
			Node_Misc.SetParent(this, controller.environment.tower, true);
		}

		protected override void __n5b74531c61b74e45418d6061()
		{
			base.__nc4a3dbd36c98260905e4d036();
		}

		protected override void __nedf8b2f81ec2019226546e95() { }
		protected override void Setup()
		{
			base.Setup();
			Node_Misc.SetParent(this, controller.environment.tower, false);
		}

		protected override void __n1cab7d565baff169fb8aff84() { }
		protected override void __nfe6decb4eba901d7210acba2()
		{
			// Passes true to SetParent, like __ncf6665f1a1b0e0c57dd87922 and the two overrides
			// that follow.
			base.Setup();
			Node_Misc.SetParent(this, controller.environment.tower, true);
		}

		protected override void __n86dd7fba68b3a9ed9a0f75be()
		{
			base.Setup();
			Node_Misc.SetParent(this, controller.environment.tower, true);
		}

		protected override void __n33151b2f184eed2e44a0ef83()
		{
			base.Setup();
			Node_Misc.SetParent(this, controller.environment.tower, true);
		}
	}
}
