namespace Brimerel.MIP.Platform.Domain
{
    /// <summary>
    /// The position of a well on a plate.
    /// </summary>
    public class WellLocation
    {
        /// <summary>
        /// The well's row.
        /// </summary>
        public int Row { get; set; }

        /// <summary>
        /// The well's column.
        /// </summary>
        public int Column { get; set; }
    }
}
