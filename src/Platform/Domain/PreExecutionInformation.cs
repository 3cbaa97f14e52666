namespace Brimerel.MIP.Platform.Domain
{
    /// <summary>
    /// A finding of the check made before a protocol runs.
    /// </summary>
    public class PreExecutionInformation
    {
        /// <summary>
        /// Creates a finding of the given kind.
        /// </summary>
        public PreExecutionInformation(PreExecutionInformationType type)
        {
            Type = type;
        }

        /// <summary>
        /// The kind of finding.
        /// </summary>
        public PreExecutionInformationType Type { get; }

        /// <summary>
        /// The text shown to the user.
        /// </summary>
        public string Message { get; set; }
    }
}
