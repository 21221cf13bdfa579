/*
 * Lays out a row of store elements across the design width and forwards calls to each element in
 * list order. Setup spreads the elements over four fixed slots, OnUpdateData refreshes them, and
 * the other loops create or destroy each element in turn. The row keeps no state besides the
 * elements list, which is a serialized field and is iterated directly, so it must be non-null
 * before any of these methods runs.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Telretor;
using System.Collections.Generic;
using Telretor.Application.Entities;

namespace Telretor.Application.Misc
{
	public class DisplayStoreRow : Node
	{
		/// <summary>
		/// Order here decides each element's slot in Setup; the row never adds or removes entries
		/// itself.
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

		/// <summary>
		/// Same loop as Clear, but passes false to each element's Destroy.
		/// </summary>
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

		/// <summary>
		/// Calls Destroy(true) on each element in list order; this method leaves the entries in
		/// elements.
		/// </summary>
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

		/// <summary>
		/// Calls Create on each element in list order.
		/// </summary>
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

		/// <summary>
		/// The same per-element refresh as OnUpdateData.
		/// </summary>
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

		/// <summary>
		/// Calls Destroy with no argument on each element.
		/// </summary>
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
			// With an empty list the design width is not even read and nothing moves.
			if (elements.Count > 0) {
				float width = Settings.GetDesignResolutionWidth();
				float spacing = width / 4f;
				int index = 0;
				foreach (DisplayStoreElement element in elements) {
					// index grows only after the element is placed, so the first element lands
					// half a slot in from the left edge.
					Node_Position.SetPositionX (element, spacing * index + spacing / 2f);
					index++;
				}
			}
		}
	}
}
