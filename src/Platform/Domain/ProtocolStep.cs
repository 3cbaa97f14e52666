using System;

namespace Brimerel.MIP.Platform.Domain
{
    /// <summary>
    /// Base of every protocol step.
    /// </summary>
    public abstract class ProtocolStep : IProtocolStep
    {
        /// <summary>
        /// Identifies the step within its protocol.
        /// </summary>
        public Guid Id { get; set; }

        /// <summary>
        /// The name shown for the step.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// The kind of step.
        /// </summary>
        public abstract StepType Type { get; }

        /// <summary>
        /// True when the step takes a measurement.
        /// </summary>
        public bool IsMeasurementStep()
        {
            return this is MeasurementStep;
        }
    }
}
