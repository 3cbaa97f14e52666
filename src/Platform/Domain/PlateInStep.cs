namespace Brimerel.MIP.Platform.Domain
{
    /// <summary>
    /// Moves the plate into the instrument.
    /// </summary>
    public class PlateInStep : ProtocolStep
    {
        /// <inheritdoc />
        public override StepType Type => StepType.PlateIn;
    }
}
