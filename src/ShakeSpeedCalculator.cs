using System;
using Brimerel.MIP.Reader.Domain;

namespace Brimerel.MIP.Reader.MultiskanGO.Domain
{
    /// <summary>
    /// Some data is not available via INSTR, so the calculations are made here.
    /// </summary>
    public static class ShakeSpeedCalculator
    {
        /// <summary>
        /// Gets the parameters for Fast, Normal, and Slow.
        /// </summary>
        public static bool GetShakeParameters(ShakeSpeed speed, out ushort frequencyHz, out ushort amplitudeMm)
        {
            switch (speed)
            {
                case ShakeSpeed.Slow:
                    amplitudeMm = CommonConst.SHAKE_LOW_AMPLITUDE_MM;
                    frequencyHz = CommonConst.SHAKE_LOW_FREQUENCY_HZ;
                    return true;
                case ShakeSpeed.Normal:
                    amplitudeMm = CommonConst.SHAKE_MEDIUM_AMPLITUDE_MM;
                    frequencyHz = CommonConst.SHAKE_MEDIUM_FREQUENCY_HZ;
                    return true;
                case ShakeSpeed.Fast:
                    amplitudeMm = CommonConst.SHAKE_HIGH_AMPLITUDE_MM;
                    frequencyHz = CommonConst.SHAKE_HIGH_FREQUENCY_HZ;
                    return true;                
                // Any other speed returns false with zeroed outputs.
                default:
                    amplitudeMm = 0;
                    frequencyHz = 0;
                    return false;
            }
        }

        /// <summary>
        /// Find the minimum time for the complex shake account for the WS frequency
        /// </summary>
        public static bool GetMinimumTime(ShakeSpeed speed, out TimeSpan minTime)
        {
            // Stays TimeSpan.MaxValue when the speed has no preset, so a caller that ignores the
            // false result sees no minimum it could meet.
            minTime = TimeSpan.MaxValue;
            ushort frequencyHz;
            ushort amplitudeMm;

            var result = GetShakeParameters(speed, out frequencyHz, out amplitudeMm);
            if (result)
            {
                // Two full shake cycles at the preset frequency: Slow 2/5 = 0.4 s, Normal 2/11 ≈
                // 0.18 s, Fast 2/20 = 0.1 s. frequencyHz is never zero here because only known
                // speeds reach this line.
                minTime = TimeSpan.FromSeconds(2.0 / frequencyHz);
                return true;
            }

            return false;
        }
    }
}
