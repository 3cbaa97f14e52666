namespace Brimerel.MIP.Platform.Domain
{
    /// <summary>
    /// The detection technology a measurement step uses.
    /// </summary>
    public enum MeasurementTechnologyType
    {
        Photometric
    }
}
