/*
 * Empty serializable struct, the type of Capture's texts field; it carries no text references.
 */
using System;

namespace Telretor.Application.Screens
{
    public partial class Capture
    {
        [Serializable]
        public struct Texts
        {
        }
    }
}
