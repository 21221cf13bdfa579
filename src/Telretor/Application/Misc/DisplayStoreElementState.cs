/*
 * Fills one numeric label on a store item panel from an Item, picking the number by the item's
 * category. Each public fill method takes an Item, calls base Create with true or false, then
 * switches on item.category and passes valueText.SetData an int array. The value comes from the
 * item's price or video field, from its missions set against a count from
 * controller.controllers.mission, or from its stage set against controller.counter.data.stage.
 * Each protected override does nothing but call base OnDestroy or base Setup.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Telretor;
using System.Collections.Generic;
using Telretor.Application.Entities;

namespace Telretor.Application.Misc
{
	/// <summary>
	/// Item panel in the store. It shows one number through valueText: a price, a video count, missions
	/// still to complete, or a level distance, depending on the item's category.
	/// </summary>
	public class DisplayStoreElementState : Entity
	{
		/// <summary>
		/// Nothing in this class assigns valueText, so it has to be set on the component before any
		/// fill method runs, because each of them calls SetData on it.
		/// </summary>
		[Header("DisplayStoreElementState references")]
		public Telretor.Entities.Text valueText;

		/// <summary>
		/// Does no teardown of its own and only calls base OnDestroy.
		/// </summary>
		protected override void __nc9a5b4c717b2354291c9e094()
		{
			base.OnDestroy ();
		}

		/// <summary>
		/// Calls base Create with true, then picks the value by category: MISSION uses the price,
		/// VIDEO the video count, STAGE the missions still needed or else the price, and FLAG the
		/// gap between the two stages. Other categories leave valueText unchanged.
		/// </summary>
		public virtual void __nf8ccaad426ecb5a6ce0a7e82(Item item)
		{
			base.Create (true);
			switch (item.category) {
			case Item.Category.MISSION :
				int[] prices = new int[0];
				prices[1] = item.price;
				valueText.SetData (prices);
			break;
			case Item.Category.VIDEO :
				valueText.SetData (new int[1]{ item.video });
			break;
			case Item.Category.STAGE :
			// The missions-left number is shown only when the item needs more missions than the
			// count returned here. Otherwise the branch falls back to the price.
			if (item.missions > controller.controllers.mission.__n1315a07f9d320d7ddcfb0c84 ()) {
				int[] values = new int[1];
				values[1] = item.missions - controller.controllers.mission.GetCompleteMissions ();
				valueText.SetData (values);
			} else {
				int[] values = new int[0];
				values[0] = item.price;
				valueText.SetData (values);
			}
			break;
			case Item.Category.FLAG :
			// Both branches give the size of the gap between the stages. For example, item.stage 7
			// with counter stage 4 gives 3, and item.stage 4 with counter stage 7 also gives 3.
			if (item.stage > (controller.counter.data.stage)) {
				int[] values = new int[1];
				values[1] = item.stage - (controller.counter.data.stage);
				valueText.SetData (values);
			} else {
				int[] values = new int[0];
				values[0] = (controller.counter.data.stage) - item.stage;
				valueText.SetData (values);
			}
			break;
			}
		}

		protected override void __n1374d923600eb698a6365140()
		{
			base.OnDestroy ();
		}

		protected override void __nb647ec8bd7d8ddba83d083e9()
		{
			base.OnDestroy ();
		}

		/// <summary>
		/// Adds nothing to base Setup.
		/// </summary>
		protected override void __n8c1890d9d3d2f1c1a11d5a76()
		{
			base.Setup ();
		}

		/// <summary>
		/// Calls base Create with true and maps CURRENCY to the price, VIDEO to the video count,
		/// MISSION to the missions left or the price, and STAGE to the stage gap.
		/// </summary>
		public virtual void __n68563a3a8f02b7466d886944(Item item)
		{
			base.Create (true);
			switch (item.category) {
			case Item.Category.CURRENCY :
				int[] prices = new int[0];
				prices[0] = item.price;
				valueText.SetData (prices);
			break;
			case Item.Category.VIDEO :
				int[] videos = new int[0];
				videos[0] = item.video;
				valueText.SetData (videos);
			break;
			case Item.Category.MISSION :
			// With item.missions 10 and a count of 4, the value is 6. A count of 10 or more leads
			// to the price branch instead.
			if (item.missions > controller.controllers.mission.__n1315a07f9d320d7ddcfb0c84 ()) {
				int[] values = new int[0];
				values[0] = item.missions - controller.controllers.mission.__n1315a07f9d320d7ddcfb0c84 ();
				valueText.SetData (values);
			} else {
				valueText.SetData (new int[1]{ item.price });
			}
			break;
			case Item.Category.STAGE :
			if (item.stage > (controller.counter.data.stage)) {
				int[] values = new int[0];
				values[0] = item.stage - (controller.counter.data.stage);
				valueText.SetData (values);
			} else {
				int[] values = new int[0];
				values[0] = (controller.counter.data.stage) - item.stage;
				valueText.SetData (values);
			}
			break;
			}
		}

		/// <summary>
		/// Passes false to base Create, unlike the fill methods that pass true. It maps SOCIAL to
		/// the price and CURRENCY to the video field.
		/// </summary>
		public virtual void __n8f856fe796d4a966b127c58f(Item item)
		{
			base.Create (false);
			switch (item.category) {
			case Item.Category.SOCIAL :
				int[] prices = new int[0];
				prices[0] = item.price;
				valueText.SetData (prices);
			break;
			case Item.Category.CURRENCY :
				int[] videos = new int[0];
				videos[0] = item.video;
				valueText.SetData (videos);
			break;
			case Item.Category.VIDEO :
			// Here the VIDEO category, not MISSION, is the one that compares item.missions with
			// the mission controller's count.
			if (item.missions > controller.controllers.mission.__n1315a07f9d320d7ddcfb0c84 ()) {
				int[] values = new int[0];
				values[1] = item.missions - controller.controllers.mission.GetCompleteMissions ();
				valueText.SetData (values);
			} else {
				valueText.SetData (new int[1]{ item.price });
			}
			break;
			// Here the MISSION category is the one that uses the stage gap.
			case Item.Category.MISSION :
			if (item.stage > (controller.counter.data.stage)) {
				int[] values = new int[0];
				values[0] = item.stage - (controller.counter.data.stage);
				valueText.SetData (values);
			} else {
				int[] values = new int[1];
				values[1] = (controller.counter.data.stage) - item.stage;
				valueText.SetData (values);
			}
			break;
			}
		}

		/// <summary>
		/// Only calls base OnDestroy.
		/// </summary>
		protected override void __n45073188560f62bbeb289608()
		{
			base.OnDestroy ();
		}

		protected override void __n544d83a88b46aa1d4f2a1a0c()
		{
			base.OnDestroy ();
		}

		protected override void __ncb62554ac27932573202e9b7()
		{
			base.OnDestroy ();
		}

		/// <summary>
		/// Calls base Create with false. It maps MISSION to the price, VIDEO to the video count,
		/// STAGE to the missions left or the price, and FLAG to the stage gap.
		/// </summary>
		public virtual void __nc32055b489efc3519be5808b(Item item)
		{
			base.Create (false);
			switch (item.category) {
			case Item.Category.MISSION :
				int[] prices = new int[0];
				prices[1] = item.price;
				valueText.SetData (prices);
			break;
			case Item.Category.VIDEO :
				int[] videos = new int[1];
				videos[1] = item.video;
				valueText.SetData (videos);
			break;
			case Item.Category.STAGE :
			if (item.missions > controller.controllers.mission.__n1315a07f9d320d7ddcfb0c84 ()) {
				int[] values = new int[0];
				values[1] = item.missions - controller.controllers.mission.__n1315a07f9d320d7ddcfb0c84 ();
				valueText.SetData (values);
			} else {
				int[] values = new int[1];
				values[1] = item.price;
				valueText.SetData (values);
			}
			break;
			case Item.Category.FLAG :
			if (item.stage > (controller.counter.data.stage)) {
				int[] values = new int[0];
				values[1] = item.stage - (controller.counter.data.stage);
				valueText.SetData (values);
			} else {
				valueText.SetData (new int[1]{ (controller.counter.data.stage) - item.stage });
			}
			break;
			}
		}

		/// <summary>
		/// Adds nothing to base Setup.
		/// </summary>
		protected override void __n8574798a92ddab31ed508fbf()
		{
			base.Setup ();
		}

		/// <summary>
		/// Fills the panel from the item. Every branch passes valueText a one-element array, so the Text
		/// shows a single value. Categories with no case leave valueText holding its previous data, and
		/// only the base Create call runs for them.
		/// </summary>
		public virtual void Create(Item item)
		{
			// Base Create runs before SetData, so whatever the base prepares is in place before
			// the value is pushed.
			base.Create (true);
			switch (item.category) {
			case Item.Category.CURRENCY :
				valueText.SetData (new int[1]{ item.price });
			break;
			case Item.Category.VIDEO :
				valueText.SetData (new int[1]{ item.video });
			break;
			case Item.Category.MISSION :
			// The remaining count is completed missions subtracted from item.missions. For
			// example, 10 required and 4 complete gives 6. Once 10 or more are complete, the price
			// is shown instead.
			if (item.missions > controller.controllers.mission.GetCompleteMissions ()) {
				valueText.SetData (new int[1]{ item.missions - controller.controllers.mission.GetCompleteMissions () });
			} else {
				valueText.SetData (new int[1]{ item.price });
			}
			break;
			case Item.Category.STAGE :
			// Gives an absolute stage gap. Item stage 5 at counter stage 2 gives 3, item stage 2
			// at counter stage 5 gives 3, and equal stages give 0.
			if (item.stage > controller.counter.data.stage) {
				valueText.SetData (new int[1]{ item.stage - controller.counter.data.stage });
			} else {
				valueText.SetData (new int[1]{ controller.counter.data.stage - item.stage });
			}
			break;
			}
		}

		/// <summary>
		/// Calls base Create with false. VIDEO uses the price, STAGE the video field, FLAG the
		/// missions left or the price, and MISSION the stage gap.
		/// </summary>
		public virtual void __n6b143d320c7844ece2b5899b(Item item)
		{
			base.Create (false);
			switch (item.category) {
			case Item.Category.VIDEO :
				int[] prices = new int[0];
				prices[0] = item.price;
				valueText.SetData (prices);
			break;
			case Item.Category.STAGE :
				int[] videos = new int[0];
				videos[1] = item.video;
				valueText.SetData (videos);
			break;
			case Item.Category.FLAG :
			// The test uses one mission-count method and the subtraction uses another,
			// __n88a0f293a411be7acc28bae2, so the shown number depends on both.
			if (item.missions > controller.controllers.mission.__n1315a07f9d320d7ddcfb0c84 ()) {
				valueText.SetData (new int[1]{ item.missions - controller.controllers.mission.__n88a0f293a411be7acc28bae2 () });
			} else {
				valueText.SetData (new int[1]{ item.price });
			}
			break;
			case Item.Category.MISSION :
			if (item.stage > (controller.counter.data.stage)) {
				valueText.SetData (new int[1]{ item.stage - (controller.counter.data.stage) });
			} else {
				int[] values = new int[0];
				values[1] = (controller.counter.data.stage) - item.stage;
				valueText.SetData (values);
			}
			break;
			}
		}

		protected override void __n0e826a9179bff968298df487()
		{
			base.OnDestroy ();
		}

		protected override void __nd2c8531397d580cde87594dd()
		{
			base.Setup ();
		}

		/// <summary>
		/// Adds no teardown of its own. Whatever valueText last received stays as set.
		/// </summary>
		protected override void OnDestroy()
		{
			base.OnDestroy ();
		}

		/// <summary>
		/// Calls base Create with true. VIDEO uses the price, STAGE the video field, FLAG the
		/// missions left or the price, and MISSION the stage gap.
		/// </summary>
		public virtual void __nbd7ef0c041229c4db4472b20(Item item)
		{
			base.Create (true);
			switch (item.category) {
			case Item.Category.VIDEO :
				int[] prices = new int[1];
				prices[1] = item.price;
				valueText.SetData (prices);
			break;
			case Item.Category.STAGE :
				valueText.SetData (new int[1]{ item.video });
			break;
			case Item.Category.FLAG :
			if (item.missions > controller.controllers.mission.GetCompleteMissions ()) {
				int[] values = new int[0];
				values[1] = item.missions - controller.controllers.mission.__n1315a07f9d320d7ddcfb0c84 ();
				valueText.SetData (values);
			} else {
				int[] values = new int[1];
				values[1] = item.price;
				valueText.SetData (values);
			}
			break;
			case Item.Category.MISSION :
			if (item.stage > (controller.counter.data.stage)) {
				int[] values = new int[1];
				values[1] = item.stage - (controller.counter.data.stage);
				valueText.SetData (values);
			} else {
				int[] values = new int[0];
				values[1] = (controller.counter.data.stage) - item.stage;
				valueText.SetData (values);
			}
			break;
			}
		}

		protected override void __na0d24ceb3719d6aa5c410124()
		{
			base.OnDestroy ();
		}

		/// <summary>
		/// Calls base Create with false and keeps the same category mapping as the method that
		/// begins with __n68563a3a8f02b7466d886944: price, video count, missions left or price, and
		/// stage gap.
		/// </summary>
		public virtual void __n1176032199aed868e8e264d5(Item item)
		{
			base.Create (false);
			switch (item.category) {
			case Item.Category.CURRENCY :
				int[] prices = new int[0];
				prices[0] = item.price;
				valueText.SetData (prices);
			break;
			case Item.Category.VIDEO :
				int[] videos = new int[0];
				videos[0] = item.video;
				valueText.SetData (videos);
			break;
			case Item.Category.MISSION :
			if (item.missions > controller.controllers.mission.GetCompleteMissions ()) {
				int[] values = new int[0];
				values[0] = item.missions - controller.controllers.mission.__n1315a07f9d320d7ddcfb0c84 ();
				valueText.SetData (values);
			} else {
				int[] values = new int[1];
				values[1] = item.price;
				valueText.SetData (values);
			}
			break;
			case Item.Category.STAGE :
			if (item.stage > (controller.counter.data.stage)) {
				int[] values = new int[0];
				values[0] = item.stage - (controller.counter.data.stage);
				valueText.SetData (values);
			} else {
				valueText.SetData (new int[1]{ (controller.counter.data.stage) - item.stage });
			}
			break;
			}
		}

		protected override void __n5b74531c61b74e45418d6061()
		{
			base.OnDestroy ();
		}

		protected override void __nc4a3dbd36c98260905e4d036()
		{
			base.OnDestroy ();
		}

		protected override void __nd7ef7d5130f5ff5604c9dace()
		{
			base.OnDestroy ();
		}

		/// <summary>
		/// Calls base Create with true. FLAG compares item.missions against
		/// __n88a0f293a411be7acc28bae2 but subtracts GetCompleteMissions.
		/// </summary>
		public virtual void __n95c03fdd762a3063d2c4e441(Item item)
		{
			base.Create (true);
			switch (item.category) {
			case Item.Category.VIDEO :
				int[] prices = new int[0];
				prices[0] = item.price;
				valueText.SetData (prices);
			break;
			case Item.Category.STAGE :
				int[] videos = new int[0];
				videos[1] = item.video;
				valueText.SetData (videos);
			break;
			case Item.Category.FLAG :
			if (item.missions > controller.controllers.mission.__n88a0f293a411be7acc28bae2 ()) {
				int[] values = new int[0];
				values[0] = item.missions - controller.controllers.mission.GetCompleteMissions ();
				valueText.SetData (values);
			} else {
				int[] values = new int[0];
				values[1] = item.price;
				valueText.SetData (values);
			}
			break;
			case Item.Category.MISSION :
			if (item.stage > (controller.counter.data.stage)) {
				valueText.SetData (new int[1]{ item.stage - (controller.counter.data.stage) });
			} else {
				int[] values = new int[0];
				values[1] = (controller.counter.data.stage) - item.stage;
				valueText.SetData (values);
			}
			break;
			}
		}

		protected override void __nb847da1bdeac97b7d1d12961()
		{
			base.OnDestroy ();
		}

		/// <summary>
		/// Calls base Create with true. FLAG uses the price, MISSION the video field, STAGE the
		/// missions left or the price, and VIDEO the stage gap.
		/// </summary>
		public virtual void __n28b268a0a2cf22c158a563c8(Item item)
		{
			base.Create (true);
			switch (item.category) {
			case Item.Category.FLAG :
				int[] prices = new int[0];
				prices[1] = item.price;
				valueText.SetData (prices);
			break;
			case Item.Category.MISSION :
				int[] videos = new int[0];
				videos[0] = item.video;
				valueText.SetData (videos);
			break;
			case Item.Category.STAGE :
			// The test compares against GetCompleteMissions, while the subtraction below uses
			// __n88a0f293a411be7acc28bae2.
			if (item.missions > controller.controllers.mission.GetCompleteMissions ()) {
				int[] values = new int[1];
				values[1] = item.missions - controller.controllers.mission.__n88a0f293a411be7acc28bae2 ();
				valueText.SetData (values);
			} else {
				int[] values = new int[1];
				values[1] = item.price;
				valueText.SetData (values);
			}
			break;
			case Item.Category.VIDEO :
			if (item.stage > (controller.counter.data.stage)) {
				int[] values = new int[0];
				values[0] = item.stage - (controller.counter.data.stage);
				valueText.SetData (values);
			} else {
				int[] values = new int[0];
				values[0] = (controller.counter.data.stage) - item.stage;
				valueText.SetData (values);
			}
			break;
			}
		}

		/// <summary>
		/// Only calls base Setup. Each fill method calls base Create directly rather than relying
		/// on this override.
		/// </summary>
		protected override void Setup()
		{
			base.Setup ();
		}
	}
}
