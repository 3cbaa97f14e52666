namespace Brimerel.MIP.Platform.Domain
{
    /// <summary>
    /// The kind of a finding of the pre-execution check.
    /// </summary>
    public enum PreExecutionInformationType
    {
        Error
    }
}
