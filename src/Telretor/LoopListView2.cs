using System;
using System.Collections.Generic;
using UnityEngine;

namespace Telretor
{
    /// <summary>
    /// Scrolling list that reuses its LoopListViewItem2 items; the arrange type sets the scroll
    /// axis.
    /// </summary>
    public class LoopListView2 : MonoBehaviour
    {
        [SerializeField]
        private ListItemArrangeType mArrangeType = ListItemArrangeType.TopToBottom;

        public ListItemArrangeType ArrangeType
        {
            get
            {
                return mArrangeType;
            }
            set
            {
                mArrangeType = value;
            }
        }

        public bool isVertList
        {
            get
            {
                return mArrangeType == ListItemArrangeType.TopToBottom || mArrangeType == ListItemArrangeType.BottomToTop;
            }
        }

        // The item prefabs, found by their GameObject's name.
        public List<GameObject> prefabs = new List<GameObject>();

        private readonly List<LoopListViewItem2> mItemList = new List<LoopListViewItem2>();
        private readonly Dictionary<string, List<LoopListViewItem2>> mPooledItems = new Dictionary<string, List<LoopListViewItem2>>();
        private Func<LoopListView2, int, LoopListViewItem2> mOnGetItemByIndex;
        private int mItemTotalCount;
        private int mCurItemIndex;

        /// <summary>
        /// The number of items shown: the list has no viewport here, so every item is shown.
        /// </summary>
        public int ShownItemCount
        {
            get
            {
                return mItemList.Count;
            }
        }

        /// <summary>
        /// Sets the item count and builds the items through the callback (index 0 first); the
        /// callback gets its items from NewListViewItem. Items of an earlier call go back to the
        /// pool.
        /// </summary>
        public void InitListView(int itemTotalCount, Func<LoopListView2, int, LoopListViewItem2> onGetItemByIndex)
        {
            foreach (LoopListViewItem2 old in mItemList)
            {
                Recycle(old);
            }
            mItemList.Clear();
            mOnGetItemByIndex = onGetItemByIndex;
            mItemTotalCount = itemTotalCount;
            for (int i = 0; i < mItemTotalCount; i++)
            {
                LoopListViewItem2 item = mOnGetItemByIndex(this, i);
                if (item == null)
                {
                    break;
                }
                item.ItemIndex = i;
                // Named after its place too, so that a host can tell the rows apart.
                item.name = item.ItemPrefabName + "." + i;
                mItemList.Add(item);
            }
            mCurItemIndex = 0;
        }

        /// <summary>
        /// An item made from the prefab of that name: a pooled one if there is one, else a new
        /// copy under this list.
        /// </summary>
        public LoopListViewItem2 NewListViewItem(string itemPrefabName)
        {
            LoopListViewItem2 item;
            if (mPooledItems.TryGetValue(itemPrefabName, out List<LoopListViewItem2> pool) && pool.Count > 0)
            {
                item = pool[pool.Count - 1];
                pool.RemoveAt(pool.Count - 1);
            }
            else
            {
                GameObject prefab = prefabs.Find(p => p.name == itemPrefabName);
                GameObject copy = Instantiate(prefab, transform);
                item = copy.GetComponent<LoopListViewItem2>();
                if (item == null)
                {
                    item = copy.AddComponent<LoopListViewItem2>();
                }
                item.ItemPrefabName = itemPrefabName;
                item.ParentListView = this;
            }
            item.gameObject.SetActive(true);
            return item;
        }

        private void Recycle(LoopListViewItem2 item)
        {
            item.gameObject.SetActive(false);
            if (!mPooledItems.TryGetValue(item.ItemPrefabName, out List<LoopListViewItem2> pool))
            {
                mPooledItems[item.ItemPrefabName] = pool = new List<LoopListViewItem2>();
            }
            pool.Add(item);
        }

        /// <summary>
        /// The shown item at that place (0 = first), or null.
        /// </summary>
        public LoopListViewItem2 GetShownItemByIndex(int index)
        {
            if (index < 0 || index >= mItemList.Count)
            {
                return null;
            }
            return mItemList[index];
        }

        /// <summary>
        /// Moves the list so that the item of that index comes first (kept within the items).
        /// </summary>
        public void MovePanelToItemIndex(int itemIndex)
        {
            mCurItemIndex = itemIndex < mItemTotalCount ? itemIndex : mItemTotalCount - 1;
            if (mCurItemIndex < 0)
            {
                mCurItemIndex = 0;
            }
        }

        /// <summary>
        /// The item that the list snaps to; the list moves there at once.
        /// </summary>
        public void SetSnapTargetItemIndex(int itemIndex)
        {
            MovePanelToItemIndex(itemIndex);
        }
    }
}
