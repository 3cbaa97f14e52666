namespace Brimerel.MIP.Platform.Domain
{
    /// <summary>
    /// Starts the steps that run on a plate.
    /// </summary>
    public class PlateStep : ProtocolStep
    {
        /// <inheritdoc />
        public override StepType Type => StepType.Plate;
    }
}
