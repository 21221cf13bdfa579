namespace Telretor.Application.Entities
{
    /// <summary>
    /// Keep NONE as zero (also is default value of enumeration)
    /// </summary>
    public enum PlateType 
    {
        /// <summary>
        /// A PlateType field that was never assigned reads as NONE.
        /// </summary>
        NONE = 0,
        TRACK = 1,
        END_GAME = 2,
    }
}
