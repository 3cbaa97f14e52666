using System;

namespace Brimerel.MIP.Platform.Domain
{
    /// <summary>
    /// A finding of the protocol rules about one setting of a step.
    /// </summary>
    public class ValidationError
    {
        /// <summary>
        /// What the finding is about.
        /// </summary>
        public ValidationErrorCategory Category { get; set; }

        /// <summary>
        /// Whether the finding is an error or a warning.
        /// </summary>
        public Severity Severity { get; set; }

        /// <summary>
        /// The name of the setting the finding is about.
        /// </summary>
        public string Property { get; set; }

        /// <summary>
        /// The text shown to the user.
        /// </summary>
        public string Message { get; set; }

        /// <summary>
        /// The Id of the step the finding is about.
        /// </summary>
        public Guid StepId { get; set; }
    }
}
