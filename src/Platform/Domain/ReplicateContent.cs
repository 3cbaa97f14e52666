namespace Brimerel.MIP.Platform.Domain
{
    /// <summary>
    /// A sample or blank placed in a well.
    /// </summary>
    public class ReplicateContent
    {
        /// <summary>
        /// The name of the sample or blank.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// True when the content is a blank.
        /// </summary>
        public bool IsBlank { get; set; }
    }
}
