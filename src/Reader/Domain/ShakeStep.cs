using System;
using Brimerel.MIP.Platform.Domain;

namespace Brimerel.MIP.Reader.Domain
{
    /// <summary>
    /// Shakes the plate.
    /// </summary>
    public class ShakeStep : ProtocolStep
    {
        /// <inheritdoc />
        public override StepType Type => StepType.Shake;

        /// <summary>
        /// The speed preset.
        /// </summary>
        public ShakeSpeed? Speed { get; set; }

        /// <summary>
        /// How long the plate is shaken.
        /// </summary>
        public TimeSpan? ShakeDuration { get; set; }

        /// <summary>
        /// How long each shaking period lasts.
        /// </summary>
        public TimeSpan? OnTime { get; set; }

        /// <summary>
        /// How long each rest between shaking periods lasts.
        /// </summary>
        public TimeSpan? OffTime { get; set; }

        /// <summary>
        /// What follows the end of the shake.
        /// </summary>
        public ShakeEndType ShakeEnd { get; set; }

        /// <summary>
        /// The movement the plate makes.
        /// </summary>
        public ShakeType ShakeType { get; set; }
    }
}
