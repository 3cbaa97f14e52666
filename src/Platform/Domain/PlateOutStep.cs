namespace Brimerel.MIP.Platform.Domain
{
    /// <summary>
    /// Moves the plate out of the instrument.
    /// </summary>
    public class PlateOutStep : ProtocolStep
    {
        /// <inheritdoc />
        public override StepType Type => StepType.PlateOut;
    }
}
