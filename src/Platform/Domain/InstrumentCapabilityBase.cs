using System;

namespace Brimerel.MIP.Platform.Domain
{
    /// <summary>
    /// What an instrument can do, as the protocol rules ask for it.
    /// </summary>
    public abstract class InstrumentCapabilityBase
    {
        /// <summary>
        /// Creates the capability of the given instrument.
        /// </summary>
        protected InstrumentCapabilityBase(Instrument instrument)
        {
            Instrument = instrument;
        }

        /// <summary>
        /// The instrument the capability describes.
        /// </summary>
        public Instrument Instrument { get; }

        /// <summary>
        /// Gives the monitoring temperature limits in hundredths of a degree Celsius; false when the
        /// instrument has no temperature monitoring.
        /// </summary>
        public abstract bool GetMonitoringTemperatureCentiCelsiusLimits(out int defaultValue, out int min, out int max);

        /// <summary>
        /// Gives the longest shake duration, on time and off time; false when there are no maxima.
        /// </summary>
        public abstract bool GetShakeTimingMaximumValues(out TimeSpan durationMax, out TimeSpan onTimeMax, out TimeSpan offTimeMax);

        /// <summary>
        /// Turns an instrument error code into its message text.
        /// </summary>
        public abstract string GetErrorMessage(int errorCode, bool isError, bool isWarning, bool prefix = true);
    }
}
