using System;

namespace Brimerel.MIP.Platform.Domain
{
    /// <summary>
    /// A step of a protocol, known by its Id and its type.
    /// </summary>
    public interface IProtocolStep
    {
        /// <summary>
        /// Identifies the step within its protocol.
        /// </summary>
        Guid Id { get; }

        /// <summary>
        /// The kind of step.
        /// </summary>
        StepType Type { get; }
    }
}
