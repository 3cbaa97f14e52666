namespace Brimerel.MIP.Platform.Domain
{
    /// <summary>
    /// How the instrument trades measurement precision for speed.
    /// </summary>
    public enum PrecisionMeasurementModeType
    {
        BestMeasurementPrecision
    }
}
