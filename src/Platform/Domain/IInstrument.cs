namespace Brimerel.MIP.Platform.Domain
{
    /// <summary>
    /// An instrument as the execution engine reports it.
    /// </summary>
    public interface IInstrument
    {
        /// <summary>
        /// The instrument's serial number.
        /// </summary>
        string SerialNumber { get; }
    }
}
