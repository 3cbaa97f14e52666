using System;
using Brimerel.MIP.Platform.Domain;

namespace Brimerel.MIP.Reader.Domain
{
    /// <summary>
    /// Repeats its steps over time, by count or by duration.
    /// </summary>
    public class KineticLoopStep : ProtocolStep
    {
        /// <inheritdoc />
        public override StepType Type => StepType.KineticLoop;

        /// <summary>
        /// How often the loop runs; zero for an endless loop.
        /// </summary>
        public int? LoopCount { get; set; }

        /// <summary>
        /// The time from the start of one iteration to the start of the next.
        /// </summary>
        public TimeSpan? IterationInterval { get; set; }

        /// <summary>
        /// How long the loop runs.
        /// </summary>
        public TimeSpan? TotalDuration { get; set; }

        /// <summary>
        /// The speed of the background shaking.
        /// </summary>
        public ShakeSpeed? ShakeSpeed { get; set; }

        /// <summary>
        /// True when the plate is shaken between iterations.
        /// </summary>
        public bool? BackGroundShake { get; set; }

        /// <summary>
        /// True when the background shaking runs without rests.
        /// </summary>
        public bool IsContinuousShake { get; set; }

        /// <summary>
        /// How long each background shaking period lasts.
        /// </summary>
        public TimeSpan? ShakeOnTime { get; set; }

        /// <summary>
        /// How long each rest between background shaking periods lasts.
        /// </summary>
        public TimeSpan? ShakeOffTime { get; set; }

        /// <summary>
        /// The total duration in hundredths of a second; 0 when it is not set.
        /// </summary>
        public long GetTotalDurationCentiseconds()
        {
            return TotalDuration.HasValue ? TotalDuration.Value.Ticks / TimeSpan.TicksPerMillisecond / 10 : 0;
        }
    }
}
