/*
 * Names an item's four corners in clockwise order from bottom left.
 */
using UnityEngine;

namespace Telretor
{
    public enum ItemCornerEnum
    {
        LeftBottom,
        LeftTop,
        RightTop,
        RightBottom,
    }
}
