/*
 * Holds the state of one entry in a looping list view and derives its size and edges from its
 * RectTransform. Index, id, prefab name, padding, snap values and the free user slots are plain
 * stored fields that this class never reads for its own logic. ItemSize, Left, Right, Top and
 * Bottom read ParentListView's orientation or arrange type, so the parent has to be assigned
 * before they are used. All geometry goes through a RectTransform that is looked up once and then
 * cached.
 */
using UnityEngine;
using UnityEngine.EventSystems;
namespace Telretor
{
    public class LoopListViewItem2 : MonoBehaviour
    {
        /// <summary>
        /// This is a free slot for caller data. Like the UserInt and UserString slots, this class
        /// only stores it.
        /// </summary>
        public object UserObjectData
        {
            get
            {
                return mUserObjectData;
            }
            set
            {
                mUserObjectData = value;
            }
        } 
        public float StartPosOffset
        {
            get
            {
                return mStartPosOffset;
            }
            set
            {
                mStartPosOffset = value;
            }
        } 
        public float DistanceWithViewPortSnapCenter
        {
            get
            {
                return mDistanceWithViewPortSnapCenter;
            }
            set
            {
                mDistanceWithViewPortSnapCenter = value;
            }
        } 
        public int ItemIndex
        {
            get
            {
                return mItemIndex;
            }
            set
            {
                mItemIndex = value;
            }
        } 
        public int ItemId
        {
            get
            {
                return mItemId;
            }
            set
            {
                mItemId = value;
            }
        } 
        public int ItemCreatedCheckFrameCount
        {
            get
            {
                return mItemCreatedCheckFrameCount;
            }
            set
            {
                mItemCreatedCheckFrameCount = value;
            }
        } 
        public bool NeedSnap 
        {
            get
            {
                return mNeedSnap;
            }
            set
            {
                mNeedSnap = value;
            }
        }
        public LoopListView2 ParentListView
        {
            get
            {
                return mParentListView;
            }
            set
            {
                mParentListView = value;
            }
        } 
        /// <summary>
        /// Index and id both start at -1 until a caller assigns them.
        /// </summary>
        private int mItemIndex = -1;
        private int mItemId = -1;
        /// <summary>
        /// The padding is added only in ItemSizeWithPadding. At its default of 0, the padded and
        /// unpadded sizes are equal.
        /// </summary>
        private float mPadding = 0;
        private int mItemCreatedCheckFrameCount = 0;
        private string mItemPrefabName;
        LoopListView2 mParentListView;
        private bool mNeedSnap = false;
        public string ItemPrefabName
        {
            get
            {
                return mItemPrefabName;
            }
            set
            {
                mItemPrefabName = value;
            }
        }
        public string UserStringData1
        {
            get
            {
                return mUserStringData1;
            }
            set
            {
                mUserStringData1 = value;
            }
        }
        public string UserStringData2
        {
            get
            {
                return mUserStringData2;
            }
            set
            {
                mUserStringData2 = value;
            }
        }
        private RectTransform mCachedRectTransform = null;
        private float mDistanceWithViewPortSnapCenter = 0; 
        private float mStartPosOffset = 0;
        private int mUserIntData1;
        private int mUserIntData2;
        private string mUserStringData1;
        private string mUserStringData2;
        private object mUserObjectData = null;
        public RectTransform CachedRectTransform
        {
            get
            {
                // Unity's == also treats a destroyed component as null, so the lookup runs again
                // in that case. Otherwise GetComponent runs only on the first read. If the object
                // has no RectTransform, every read retries and the result stays null.
                if (mCachedRectTransform == null)
                {
                    mCachedRectTransform = gameObject.GetComponent<RectTransform>();
                }
                return mCachedRectTransform;
            }
        } 

        /// <summary>
        /// Length along the scroll axis: height for a vertical list, width otherwise. ParentListView
        /// must be set before this is read.
        /// </summary>
        public float ItemSize
        {
            get {
                // The scroll axis picks the dimension: a rect 200 wide and 50 high gives 50 in a
                // vertical list and 200 otherwise.
                if (this.ParentListView.isVertList)
                {
                    return this.CachedRectTransform.rect.height;
                }
                return this.CachedRectTransform.rect.width;
            }
        }

        public float ItemSizeWithPadding
        {
            get
            {
                // For example, an ItemSize of 50 with a padding of 10 gives 60.
                return ItemSize + mPadding;
            }
        }

        public float Padding
        {
            get
            {
                return mPadding;
            }
            set
            {
                mPadding = value;
            }
        }

        public float Left
        {
            get
            {
                // ParentListView must be set here too. localPosition.x is the left edge for
                // LeftToRight and the right edge for RightToLeft. With x = 30 and width 100, that
                // gives a left edge of 30 or -70. Vertical arrangements return 0.
                var arrangeType = this.ParentListView.ArrangeType;
                if (arrangeType == ListItemArrangeType.LeftToRight) 
                {
                    return this.CachedRectTransform.localPosition.x;
                }
                if (arrangeType == ListItemArrangeType.RightToLeft) 
                {
                    return this.CachedRectTransform.localPosition.x - CachedRectTransform.rect.width;
                }
                return 0;
            }
        }

        public float Right
        {
            get
            {
                // This mirrors Left. With x = 30 and width 100, the right edge is 130 for
                // LeftToRight and 30 for RightToLeft. Vertical arrangements return 0.
                var arrangeType = this.ParentListView.ArrangeType;
                if (arrangeType == ListItemArrangeType.LeftToRight) 
                {
                    return this.CachedRectTransform.localPosition.x + CachedRectTransform.rect.width;
                }
                if (arrangeType == ListItemArrangeType.RightToLeft) 
                {
                    return this.CachedRectTransform.localPosition.x;
                }
                return 0;
            }
        }

        public float Top
        {
            get
            {
                // localPosition.y is the top edge for TopToBottom and the bottom edge for
                // BottomToTop. With y = 10 and height 50, the top is 10 or 60. Horizontal
                // arrangements return 0.
                var arrangeType = this.ParentListView.ArrangeType;
                if (arrangeType == ListItemArrangeType.TopToBottom)  
                {
                    return this.CachedRectTransform.localPosition.y;
                }
                if (arrangeType == ListItemArrangeType.BottomToTop) 
                {
                    return this.CachedRectTransform.localPosition.y + CachedRectTransform.rect.height;
                }
                return 0;
            }
        }

        public float Bottom
        {
            get
            {
                // This mirrors Top. With y = 10 and height 50, the bottom is -40 for TopToBottom
                // and 10 for BottomToTop. Horizontal arrangements return 0.
                var arrangeType = this.ParentListView.ArrangeType;
                if (arrangeType == ListItemArrangeType.TopToBottom)  
                {
                    return this.CachedRectTransform.localPosition.y - CachedRectTransform.rect.height;
                }
                if (arrangeType == ListItemArrangeType.BottomToTop) 
                {
                    return this.CachedRectTransform.localPosition.y;
                }
                return 0;
            }
        }

        public int UserIntData1
        {
            get
            {
                return mUserIntData1;
            }
            set
            {
                mUserIntData1 = value;
            }
        }

        public int UserIntData2
        {
            get
            {
                return mUserIntData2;
            }
            set
            {
                mUserIntData2 = value;
            }
        }

    }
}
