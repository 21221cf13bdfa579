using UnityEngine;

namespace Telretor
{
    /// <summary>
    /// Directions for laying out list items: two vertical, two horizontal.
    /// </summary>
    public enum ListItemArrangeType
    {
        TopToBottom,
        BottomToTop,
        LeftToRight,
        RightToLeft,
    }
}
