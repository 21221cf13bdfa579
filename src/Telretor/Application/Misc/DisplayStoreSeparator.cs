/*
 * A store section header showing a category's caption and an owned-over-total count of items for
 * one item type and category. SetType and SetCategory each store one half of that key and rebuild
 * the display at once through OnUpdateData, which asks the store controller for both counts.
 * Because each setter refreshes immediately, setting the type and then the category refreshes
 * twice, and the first refresh counts with whatever category was set before. Setup centres the
 * header horizontally on the design width.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Telretor;
using System.Collections.Generic;
using Telretor.Application.Entities;

namespace Telretor.Application.Misc
{
	public class DisplayStoreSeparator : Entity
	{
		/// <summary>
		/// name receives the category caption and count receives the counts array.
		/// </summary>
		[Header("DisplayStoreSeparator references")]
		public DisplayStoreSeparator.Texts texts;
		/// <summary>
		/// Set only through the setters; GetItemsCount treats Category.NONE as every category of
		/// the type, so a header left at NONE counts the whole type.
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
		/// Runs the base setup first, then moves the header to the horizontal middle of the design
		/// width.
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
		/// Takes effect immediately: the caption and counts are redrawn from the new category and
		/// the current type.
		/// </summary>
		public virtual void SetCategory(Item.Category category)
		{
			itemCategory = category;
			OnUpdateData ();
		}

		/// <summary>
		/// Redraws at once, like SetCategory.
		/// </summary>
		public virtual void SetType(Item.Type type)
		{
			itemType = type;
			OnUpdateData ();
		}

		public virtual void OnUpdateData()
		{
			// Only these five categories have a caption; any other category leaves the previous
			// caption text on screen while the counts still update.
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
			// The first value counts items of this type and category whose state is not LOCKED,
			// and the second counts all of them. For example, 3 unlocked of 8 currency balls gives
			// {3, 8}.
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
		/// Serialized so both text references can be assigned in the inspector.
		/// </summary>
		[Serializable]
		public struct Texts
		{
			public Telretor.Entities.Text name;
			public Telretor.Entities.Text count;
		}
	}
}
