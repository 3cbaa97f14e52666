namespace Brimerel.MIP.Platform.Domain
{
    /// <summary>
    /// The link to the connected instrument; the host hands it in.
    /// </summary>
    public interface IExecutionEngine
    {
        /// <summary>
        /// The instrument that is connected, or null.
        /// </summary>
        IInstrument GetActualInstrument();
    }
}
