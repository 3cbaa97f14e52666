using System;

namespace Brimerel.MIP.Platform.Domain
{
    /// <summary>
    /// Waits for a set time before the next step.
    /// </summary>
    public class PauseStep : ProtocolStep
    {
        /// <inheritdoc />
        public override StepType Type => StepType.Pause;

        /// <summary>
        /// How long the pause lasts.
        /// </summary>
        public TimeSpan? PauseTime { get; set; }
    }
}
