/*
 * Reports this instrument's limits for temperature monitoring and shake timing, taken from
 * CommonConst, and formats error messages through ErrorProvider. Each getter fills its out values
 * and returns true.
 */
using System;
using Brimerel.MIP.Platform.Domain;

namespace Brimerel.MIP.Reader.MultiskanGO.Domain
{
    public class InstrumentCapability : InstrumentCapabilityBase
    {
        public InstrumentCapability(Instrument instrument) : base(instrument)
        {
        }

        /// <summary>
        /// The returned limits are a default of 200 within a range of 100 to 450.
        /// </summary>
        public override bool GetMonitoringTemperatureCentiCelsiusLimits(out int defaultValue, out int min, out int max)
        {
            defaultValue = CommonConst.DEFAULT_MONITORING_TEMPERATURE_CENTICELSIUS;
            min = CommonConst.MINIMUM_MONITORING_TEMPERATURE_CENTICELSIUS;
            max = CommonConst.MAXIMUM_MONITORING_TEMPERATURE_CENTICELSIUS;
            return true;
        }

        /// <summary>
        /// Duration and on time both cap at five hours, while off time caps at 23:59:59.
        /// </summary>
        public override bool GetShakeTimingMaximumValues(out TimeSpan durationMax, out TimeSpan onTimeMax, out TimeSpan offTimeMax)
        {
            durationMax = CommonConst.SHAKE_DURATION_MAX;
            onTimeMax = CommonConst.SHAKE_ON_TIME_MAX;
            offTimeMax = CommonConst.SHAKE_OFF_TIME_MAX;
            return true;
        }

        public override string GetErrorMessage(int errorCode, bool isError, bool isWarning, bool prefix = true)
        {
            // A new ErrorProvider is created on every call, and the instrument's name and serial
            // number are added to the message, so Instrument must be set.
            return new ErrorProvider().GetErrorMessage(errorCode, isError, isWarning, Instrument.Name, Instrument.SerialNumber, prefix, "");
        }
    }
}
