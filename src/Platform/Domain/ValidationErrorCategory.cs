namespace Brimerel.MIP.Platform.Domain
{
    /// <summary>
    /// What a validation error is about.
    /// </summary>
    public enum ValidationErrorCategory
    {
        InstrumentCapability
    }
}
