/*
 * Scenery element that, on setup, parents itself under the environment's tower, creates its model
 * node and gives that node a randomised height. Setup places the model at x and z of 0 with a
 * small random Y. Several other overrides repeat the same steps with fixed x and z and their own
 * bounds, and they differ in the flags passed to SetParent and model.Create. In each case the
 * second bound of the height is picked through Math.Probably, so one call can draw from either of
 * two ranges. The remaining overrides forward to a base method or are empty.
 */
using UnityEngine;

namespace Telretor.Application.Entities
{

/// <summary>
/// Scenery piece parented under controller.environment.tower and given a random height each time it is set up.
/// </summary>
public class Decoration : Element
{
	[Header("Decoration references")]
	
	public Node model;

	protected override void __nc7f2594a0d923ba0d83b7add()
	{
	}

	protected override void __n0c63b772ef259514157e060b()
	{
		// Base setup runs first, before the parenting and positioning below.
		base.Setup();

		// Parenting happens before positioning, so the coordinates set below are applied to the
		// object already under controller.environment.tower.
		Node_Misc.SetParent(this, controller.environment.tower, true);

		// Only the node returned by model.Create is positioned; the Decoration itself is never
		// moved in this method.
		var setPos4 = model.Create(true);
		// If Math.Probably(1436f) returns false, this is Math.Random(1843f, 1646f); otherwise the
		// second argument is itself the result of Math.Random(1757f, 1775f).
		var setPosY4 = Math.Random(1843f, !Math.Probably(1436f) ? 1646f : Math.Random(1757f, 1775f));
		var setPos4_x = 1265f;
		var setPos4_z = 271f;
		Node_Position.SetPosition(setPos4, setPos4_x, setPosY4, setPos4_z);
	}

	protected override void __nbb79f49eae3bbf43eb4f1ce8()
	{
	}

	protected override void __n86dd7fba68b3a9ed9a0f75be()
	{
		base.Setup();

		// Passes false where the override above passes true; the effect of that flag is decided
		// inside Node_Misc.SetParent.
		Node_Misc.SetParent(this, controller.environment.tower, false);

		var setPos3 = model.Create(false);
		// Same two-way choice: a false Probably gives Math.Random(237f, 1794f), and a true one
		// nests Math.Random(240f, 1174f) as the second bound.
		var setPosY3 = Math.Random(237f, !Math.Probably(548f) ? 1794f : Math.Random(240f, 1174f));
		var setPos3_x = 1667f;
		var setPos3_z = 832f;
		Node_Position.SetPosition(setPos3, setPos3_x, setPosY3, setPos3_z);
	}

	protected override void __n2a6c16136e8b6029034b066d()
	{
	}

	protected override void __n075634dbe166721125cf8072()
	{
		base.__nc4a3dbd36c98260905e4d036();
	}

	protected override void __ncecea731da35d09668bd3aa2()
	{
		base.__n544d83a88b46aa1d4f2a1a0c();
	}

	protected override void __n08ddad3cff7a13614f516b0b()
	{
	}

	protected override void __n8b5c01d88f76311e4eed8b1e()
	{
	}

	protected override void __nc7bb2a01db97ed306ad27571()
	{
	}

	protected override void __nd0d99c92bca683a25f523cac()
	{
		base.__nc4a3dbd36c98260905e4d036();
	}

	protected override void __nd6639f1c46f210752cad8e28()
	{
	}

	protected override void __nb647ec8bd7d8ddba83d083e9()
	{
		base.__n5b74531c61b74e45418d6061();
	}

	protected override void __nf1e9d99cb934936715def776()
	{
	}

	protected override void __nff733172ded15b1b341926f0()
	{
	}

	protected override void __n2c7fd240409f1890b7935c83()
	{
		base.Setup();

		// Parenting again comes before model.Create, so the node is created with the Decoration
		// already under the tower.
		Node_Misc.SetParent(this, controller.environment.tower, true);

		var setPos5 = model.Create(false);
		var setPosY5 = Math.Random(612f, !Math.Probably(1699f) ? 364f : Math.Random(467f, 896f));
		var setPos5_x = 1070f;
		var setPos5_z = 1544f;
		Node_Position.SetPosition(setPos5, setPos5_x, setPosY5, setPos5_z);
	}

	protected override void __n45073188560f62bbeb289608()
	{
		base.__nc4a3dbd36c98260905e4d036();
	}

	protected override void __n818efc8fb18230be2cbe5ed8()
	{
		base.Setup();

		Node_Misc.SetParent(this, controller.environment.tower, true);

		var setPos2 = model.Create(true);
		var setPosY2 = Math.Random(927f, !Math.Probably(318f) ? 1010f : Math.Random(975f, 322f));
		var setPos2_x = 1133f;
		var setPos2_z = 1629f;
		Node_Position.SetPosition(setPos2, setPos2_x, setPosY2, setPos2_z);
	}

	protected override void __n1374d923600eb698a6365140()
	{
		base.__nc4a3dbd36c98260905e4d036();
	}

	protected override void OnDestroy()
	{
		base.OnDestroy();
	}

	/// <summary>
	/// Setup is the only placement here that keeps the model at the origin on x and z, so only its
	/// height varies from one setup to the next.
	/// </summary>
	protected override void Setup()
	{
		base.Setup();

		// SetParent runs before the model is created and positioned, so the coordinates below
		// apply with the Decoration already under the tower.
		Node_Misc.SetParent(this, controller.environment.tower, false);

		var node = model.Create(true);
		// If Math.Probably(20f) returns false, the call becomes Math.Random(-0.01, 0.02);
		// otherwise the upper bound is a second draw from Math.Random(0.05, 0.07), giving a
		// slightly higher range.
		var positionY = Math.Random(-0.01, !Math.Probably(20f) ? 0.02 : Math.Random(0.05, 0.07));
		Node_Position.SetPosition(node, 0f, positionY, 0f);
	}

	protected override void __n159848cceb4bcd1de5dfa3e3()
	{
		base.__nc4a3dbd36c98260905e4d036();
	}

	protected override void __n33151b2f184eed2e44a0ef83()
	{
		base.Setup();

		Node_Misc.SetParent(this, controller.environment.tower, false);

		var setPos1 = model.Create(false);
		// When Math.Probably(624f) is false the bounds are 1182f and 523f; otherwise the second
		// bound comes from Math.Random(893f, 1752f).
		var setPosY1 = Math.Random(1182f, !Math.Probably(624f) ? 523f : Math.Random(893f, 1752f));
		var setPos1_x = 877f;
		var setPos1_z = 142f;
		Node_Position.SetPosition(setPos1, setPos1_x, setPosY1, setPos1_z);
	}

	protected override void __nf12e7ef081b8b3184fe8e475()
	{
	}
}

}
