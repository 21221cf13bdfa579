namespace Telretor.Application.Entities
{
    /// <summary>
    /// Keep NONE as zero (also is default value of enumeration)
    /// </summary>
    public enum GameMode 
    {
        /// <summary>
        /// A GameMode field that was never assigned reads as NONE.
        /// </summary>
        NONE = 0,
        ENDLESS = 1,
    }
}
