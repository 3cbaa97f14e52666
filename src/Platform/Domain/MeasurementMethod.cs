namespace Brimerel.MIP.Platform.Domain
{
    /// <summary>
    /// How a measurement step reads its wavelengths.
    /// </summary>
    public enum MeasurementMethod
    {
        MultiWavelength,
        Spectrum
    }
}
