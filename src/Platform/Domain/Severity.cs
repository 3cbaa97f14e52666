namespace Brimerel.MIP.Platform.Domain
{
    /// <summary>
    /// How serious a validation finding is; errors come before warnings.
    /// </summary>
    public enum Severity
    {
        Error,
        Warning
    }
}
