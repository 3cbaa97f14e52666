namespace Brimerel.MIP.Platform.Domain
{
    /// <summary>
    /// The kinds of step a protocol can hold.
    /// </summary>
    public enum StepType
    {
        Area,
        Plate,
        PlateIn,
        PlateOut,
        Pause,
        Shake,
        KineticLoop,
        PhotometricMultiWavelengthMeasurement,
        PhotometricSpectrumMeasurement
    }
}
