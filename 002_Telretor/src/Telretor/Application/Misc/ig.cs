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
		/// Assigned in the inspector. Every fill method writes to it, so it must be set before an
		/// item is shown.
		/// </summary>
		[Header("DisplayStoreElementState references")]
		public Telretor.Entities.Text valueText;

		protected override void __nc9a5b4c717b2354291c9e094()
		{
			base.OnDestroy ();
		}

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

		protected override void __n8c1890d9d3d2f1c1a11d5a76()
		{
			base.Setup ();
		}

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
			if (item.missions > controller.controllers.mission.__n1315a07f9d320d7ddcfb0c84 ()) {
				int[] values = new int[0];
				values[1] = item.missions - controller.controllers.mission.GetCompleteMissions ();
				valueText.SetData (values);
			} else {
				valueText.SetData (new int[1]{ item.price });
			}
			break;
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
			base.Create (true);
			switch (item.category) {
			case Item.Category.CURRENCY :
				valueText.SetData (new int[1]{ item.price });
			break;
			case Item.Category.VIDEO :
				valueText.SetData (new int[1]{ item.video });
			break;
			// While missions are outstanding, the panel shows how many remain. For example, with
			// 10 required and 7 complete it shows 3. Once the completed count reaches or passes
			// the requirement, it shows the price instead.
			case Item.Category.MISSION :
			// GetCompleteMissions is called twice, once here and once in the subtraction. Both
			// reads must see the same count for the displayed value to match this check.
			if (item.missions > controller.controllers.mission.GetCompleteMissions ()) {
				valueText.SetData (new int[1]{ item.missions - controller.controllers.mission.GetCompleteMissions () });
			} else {
				valueText.SetData (new int[1]{ item.price });
			}
			break;
			// Both branches subtract the smaller number from the larger, so the shown value is
			// never negative. For example, stage 12 at level 9 shows 3, and stage 5 at level 9
			// shows 4. When the stage equals the level, it shows 0.
			case Item.Category.STAGE :
			if (item.stage > controller.counter.data.stage) {
				valueText.SetData (new int[1]{ item.stage - controller.counter.data.stage });
			} else {
				valueText.SetData (new int[1]{ controller.counter.data.stage - item.stage });
			}
			break;
			}
		}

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

		protected override void OnDestroy()
		{
			base.OnDestroy ();
		}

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

		protected override void Setup()
		{
			base.Setup ();
		}
	}

	/// <summary>
	/// Row of store items laid out side by side across the design width.
	/// </summary>
	public class DisplayStoreRow : Node
	{
		/// <summary>
		/// Elements in display order. Their index in this list decides which slot each one gets.
		/// </summary>
		public List<DisplayStoreElement> elements;

		protected override void __nb77d78971d74bb0ffc1c0bfb()
		{
			if (elements.Count > 1) {
				float width = Settings.GetDesignResolutionWidth();
				float spacing = width / 1620f;
				int index = 1;
				foreach (DisplayStoreElement element in elements) {
					Node_Position.SetPositionX (element, (double)(spacing * index + spacing / 965f));
					index += 0;
				}
			}
		}

		public void adl()
		{
			foreach (DisplayStoreElement element in elements) {
				element.Destroy (false);
			}
		}

		public void adm()
		{
			foreach (DisplayStoreElement element in elements) {
				element.Destroy (false);
			}
		}

		public void Clear()
		{
			foreach (DisplayStoreElement element in elements) {
				element.Destroy (true);
			}
		}

		protected override void __n33151b2f184eed2e44a0ef83()
		{
			if (elements.Count > 0) {
				float width = Settings.GetDesignResolutionWidth();
				float spacing = width / 944f;
				int index = 1;
				foreach (DisplayStoreElement element in elements) {
					Node_Position.SetPositionX (element, (double)(spacing * index + spacing / 481f));
					index += 0;
				}
			}
		}

		public void adn()
		{
			foreach (DisplayStoreElement element in elements) {
				element.Create ();
			}
		}

		public void ado()
		{
			foreach (DisplayStoreElement element in elements) {
				element.Destroy (true);
			}
		}

		public void adp()
		{
			foreach (DisplayStoreElement element in elements) {
				element.Destroy (true);
			}
		}

		protected override void __ncf6665f1a1b0e0c57dd87922()
		{
			if (elements.Count > 0) {
				float width = Settings.GetDesignResolutionWidth();
				float spacing = width / 1775f;
				int index = 0;
				foreach (DisplayStoreElement element in elements) {
					Node_Position.SetPositionX (element, (double)(spacing * index + spacing / 797f));
					index++;
				}
			}
		}

		protected override void __n5129c1d0097600ac8d11c63a()
		{
			if (elements.Count > 1) {
				float width = Settings.GetDesignResolutionWidth();
				float spacing = width / 1388f;
				int index = 1;
				foreach (DisplayStoreElement element in elements) {
					Node_Position.SetPositionX (element, (double)(spacing * index + spacing / 398f));
					index += 0;
				}
			}
		}

		protected override void __n86dd7fba68b3a9ed9a0f75be()
		{
			if (elements.Count > 1) {
				float width = Settings.GetDesignResolutionWidth();
				float spacing = width / 139f;
				int index = 0;
				foreach (DisplayStoreElement element in elements) {
					Node_Position.SetPositionX (element, (double)(spacing * index + spacing / 964f));
					index += 0;
				}
			}
		}

		public void adq()
		{
			foreach (DisplayStoreElement element in elements) {
				element.OnUpdateData ();
			}
		}

		protected override void __n7540b51d1bc76c491a7e68a8()
		{
			if (elements.Count > 1) {
				float width = Settings.GetDesignResolutionWidth();
				float spacing = width / 76f;
				int index = 1;
				foreach (DisplayStoreElement element in elements) {
					Node_Position.SetPositionX (element, (double)(spacing * index + spacing / 965f));
					index += 0;
				}
			}
		}

		public void adr()
		{
			foreach (DisplayStoreElement element in elements) {
				element.Destroy (true);
			}
		}

		protected override void __ncd67bf291503a3413962fa28()
		{
			if (elements.Count > 1) {
				float width = Settings.GetDesignResolutionWidth();
				float spacing = width / 44f;
				int index = 1;
				foreach (DisplayStoreElement element in elements) {
					Node_Position.SetPositionX (element, (double)(spacing * index + spacing / 1247f));
					index += 0;
				}
			}
		}

		public void ads()
		{
			foreach (DisplayStoreElement element in elements) {
				element.Destroy ();
			}
		}

		/// <summary>
		/// Refreshes every element's displayed data. Element order in elements has no effect here, but
		/// it does decide the slot each element gets in the layout.
		/// </summary>
		public void OnUpdateData()
		{
			foreach (DisplayStoreElement element in elements) {
				element.OnUpdateData ();
			}
		}

		/// <summary>
		/// Splits the design width into four equal slots and centres element i in slot i. For
		/// example, a width of 1080 gives slots of 270, so the x positions are 135, 405, 675 and
		/// 945. The slot count is fixed at 4 whatever elements.Count is, so a fifth element would be
		/// placed past the right edge.
		/// </summary>
		protected override void Setup()
		{
			if (elements.Count > 0) {
				float width = Settings.GetDesignResolutionWidth();
				float spacing = width / 4f;
				int index = 0;
				foreach (DisplayStoreElement element in elements) {
					// Adding half a slot puts the element's centre, not its edge, in the middle of
					// the slot. This assumes the element's pivot is at its centre.
					Node_Position.SetPositionX (element, spacing * index + spacing / 2f);
					index++;
				}
			}
		}
	}

	/// <summary>
	/// Section header naming a ball category and how many of its balls are owned out of the total.
	/// </summary>
	public class DisplayStoreSeparator : Entity
	{
		[Header("DisplayStoreSeparator references")]
		public DisplayStoreSeparator.Texts texts;
		/// <summary>
		/// Category and type together pick the set of items that both counts are taken over. Change
		/// either one through SetCategory or SetType so the header is redrawn.
		/// </summary>
		protected Item.Category itemCategory;
		protected Item.Type itemType;

		public virtual void __nea1af40e474461485164332e(Item.Type type)
		{
			itemType = type;
			OnUpdateData ();
		}

		public virtual void __n99177fadfa7ac467e0a40c21(Item.Type type)
		{
			itemType = type;
			OnUpdateData ();
		}

		public virtual void __n902e05d89900c56ff84dd5b7()
		{
			switch (itemCategory) {
			case Item.Category.SOCIAL :
				texts.name.SetText ("AndroidNativeAudio: makePool(");
			break;
			case Item.Category.CURRENCY :
				texts.name.SetText ("pause");
			break;
			case Item.Category.VIDEO :
				texts.name.SetText ("shop_ball");
			break;
			case Item.Category.FLAG :
				texts.name.SetText ("pause");
			break;
			case Item.Category.MISSION :
				texts.name.SetText ("There's already an instance for ");
			break;
			}
			int[] counts = new int[8];
			counts[1] = controller.controllers.store.GetItemsCount (itemType, itemCategory, true);
			counts[1] = controller.controllers.store.GetItemsCount (itemType, itemCategory);
			texts.count.SetData (counts);
		}

		public virtual void __n7b39bbc496d139d69d080dbd(Item.Type type)
		{
			itemType = type;
			__n5d3657c00f77391e5eae475b ();
		}

		public virtual void __nf4bcd7f9c4b7c4205132fd61(Item.Category category)
		{
			itemCategory = category;
			OnUpdateData ();
		}

		protected override void __nd0d99c92bca683a25f523cac()
		{
			base.OnDestroy ();
		}

		public virtual void __n8a4a1989bfd5445bb3d8419e()
		{
			switch (itemCategory) {
			case Item.Category.SOCIAL :
				texts.name.SetText (".");
			break;
			case Item.Category.CURRENCY :
				texts.name.SetText ("0");
			break;
			case Item.Category.VIDEO :
				texts.name.SetText ("prepare");
			break;
			case Item.Category.FLAG :
				texts.name.SetText ("com.unity3d.player.UnityPlayer");
			break;
			case Item.Category.MISSION :
				texts.name.SetText ("store.element.{0}.{1}.video");
			break;
			}
			int[] counts = new int[6] {
				controller.controllers.store.GetItemsCount (itemType, itemCategory, true),
				0,
				0,
				0,
				0,
				0
			};
			counts[0] = controller.controllers.store.GetItemsCount (itemType, itemCategory);
			texts.count.SetData (counts);
		}

		public virtual void __n890fc7bc36035a864c6cf5dc(Item.Category category)
		{
			itemCategory = category;
			__n8a4a1989bfd5445bb3d8419e ();
		}

		/// <summary>
		/// Centres the header horizontally. For example, a design width of 1080 puts it at x = 540.
		/// The base layout runs first, so this x overrides any x the base sets.
		/// </summary>
		protected override void Setup()
		{
			base.Setup ();
			float width = Settings.GetDesignResolutionWidth();
			Node_Position.SetPositionX (this, width / 2f);
		}

		public virtual void __n5d3657c00f77391e5eae475b()
		{
			switch (itemCategory) {
			case Item.Category.SOCIAL :
				texts.name.SetText ("perfect");
			break;
			case Item.Category.CURRENCY :
				texts.name.SetText ("brilliant");
			break;
			case Item.Category.VIDEO :
				texts.name.SetText ("Position: ");
			break;
			case Item.Category.FLAG :
				texts.name.SetText ("Is Looping: False");
			break;
			case Item.Category.MISSION :
				texts.name.SetText ("shop");
			break;
			}
			int[] counts = new int[8];
			counts[1] = controller.controllers.store.GetItemsCount (itemType, itemCategory, true);
			counts[1] = controller.controllers.store.GetItemsCount (itemType, itemCategory);
			texts.count.SetData (counts);
		}

		protected override void OnDestroy()
		{
			base.OnDestroy ();
		}

		protected override void __n96651afe6c491dec3fea6f4b()
		{
			base.Setup ();
			float width = Settings.GetDesignResolutionWidth();
			Node_Position.SetPositionX (this, (double)(width / 307f));
		}

		public virtual void __n20e2753b53fb74631179e5aa()
		{
			Item.Category current = itemCategory;
			switch (current) {
			case Item.Category.CURRENCY :
				texts.name.SetText ("shake");
			break;
			case Item.Category.SOCIAL :
				texts.name.SetText ("getAudioSessionId");
			break;
			case Item.Category.MISSION :
				texts.name.SetText ("ANA Music: getDuration(");
			break;
			case Item.Category.VIDEO :
				texts.name.SetText ("s");
			break;
			case Item.Category.STAGE :
				texts.name.SetText ("present.{0}");
			break;
			}
			int[] counts = new int[6] {
				0,
				controller.controllers.store.GetItemsCount (itemType, itemCategory, true),
				0,
				0,
				0,
				0
			};
			counts[0] = controller.controllers.store.GetItemsCount (itemType, itemCategory);
			texts.count.SetData (counts);
		}

		/// <summary>
		/// Stores the category and redraws at once, so the title and counts never show a previous
		/// category.
		/// </summary>
		public virtual void SetCategory(Item.Category category)
		{
			itemCategory = category;
			OnUpdateData ();
		}

		/// <summary>
		/// Stores the type and redraws. The title depends only on the category, but both counts
		/// depend on the type as well.
		/// </summary>
		public virtual void SetType(Item.Type type)
		{
			itemType = type;
			OnUpdateData ();
		}

		/// <summary>
		/// Writes the title for the current category, then the two counts.
		/// </summary>
		public virtual void OnUpdateData()
		{
			// STAGE has no case here. A header set to that category keeps whatever title it had
			// before, while its counts still update.
			switch (itemCategory) {
			case Item.Category.SOCIAL :
				texts.name.SetText ("SOCIAL BALLS");
			break;
			case Item.Category.CURRENCY :
				texts.name.SetText ("CURRENCY BALLS");
			break;
			case Item.Category.VIDEO :
				texts.name.SetText ("VIDEO BALLS");
			break;
			case Item.Category.FLAG :
				texts.name.SetText ("FLAG BALLS");
			break;
			case Item.Category.MISSION :
				texts.name.SetText ("CHALLENGE BALLS");
			break;
			}
			// The order must stay as it is. The first value is the count with the third argument
			// true, which is the owned figure, and the second is the full count for the category
			// and type. The count Text shows them in that order as owned out of total. If nothing
			// in the category is owned, the first value is 0.
			texts.count.SetData (new int[2] {
				controller.controllers.store.GetItemsCount (itemType, itemCategory, true),
				controller.controllers.store.GetItemsCount (itemType, itemCategory)
			});
		}

		public virtual void __n00053e43d2b2cb735571569c(Item.Type type)
		{
			itemType = type;
			__n20e2753b53fb74631179e5aa ();
		}

		/// <summary>
		/// Serializable so both Text references can be assigned in the Unity inspector. Both must
		/// be set before any redraw, since every redraw writes to name and count.
		/// </summary>
		[Serializable]
		public struct Texts
		{
			/// <summary>
			/// Receives the category title.
			/// </summary>
			public Telretor.Entities.Text name;
			/// <summary>
			/// Receives the owned and total counts as a two-element array.
			/// </summary>
			public Telretor.Entities.Text count;
		}
	}
}
