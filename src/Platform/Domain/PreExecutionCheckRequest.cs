namespace Brimerel.MIP.Platform.Domain
{
    /// <summary>
    /// A check the instrument makes itself before a protocol runs.
    /// </summary>
    public class PreExecutionCheckRequest
    {
    }
}
