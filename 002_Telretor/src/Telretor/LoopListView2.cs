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
    }
}
