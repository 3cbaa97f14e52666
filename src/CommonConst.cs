/*
 * Holds the fixed defaults and limits for temperature monitoring, photometric wavelengths, kinetic
 * loops and shaking, as compile-time constants or static readonly TimeSpans and arrays.
 * DomainStepCreator reads the defaults to fill in newly created shake, kinetic loop,
 * multi-wavelength and spectrum steps. InstrumentCapability returns the temperature and shake
 * maxima from here unchanged. Nothing here is computed at run time except the TimeSpan values,
 * several of which reuse GENERAL_STEP_MAXIMUM_DURATION.
 */
using System;
using Brimerel.MIP.Reader.Domain;

namespace Brimerel.MIP.Reader.MultiskanGO.Domain
{
    public static class CommonConst
    {
        public const double SATURATION_LIMIT = 4.0;
        #region Temperature centicelsius

        /// <summary>
        /// InstrumentCapability returns these three unchanged as the default, minimum and maximum,
        /// and the default of 200 lies inside the 100..450 range.
        /// </summary>
        public const int DEFAULT_MONITORING_TEMPERATURE_CENTICELSIUS = 200;
        public const int MINIMUM_MONITORING_TEMPERATURE_CENTICELSIUS = 100;

        public const int MAXIMUM_MONITORING_TEMPERATURE_CENTICELSIUS = 450;
        #endregion
        #region Photometric step
        public const int MAX_NUMBER_OF_WAVELENGTHS = 5;
        /// <summary>
        /// A single wavelength may range from 200 to 1000 nm, and the default of 260 nm that
        /// DomainStepCreator gives a new multi-wavelength step falls inside that range.
        /// </summary>
        public const int PHOTOMETRIC_EXCITATION_MAX_NM = 1000;

        public const int PHOTOMETRIC_EXCITATION_MIN_NM = 200;

        public const int PHOTOMETRIC_EXCITATION_DEFAULT_NM = 260;
        public const bool PATHLENGTH_CORRECTION__MULTIWL_DEFAULT_ON = false;

        /// <summary>
        /// The start limits stop at 999 and the end limits begin at 201, one nanometre apart, which
        /// leaves room for a start below the end at either extreme of the 200..1000 range.
        /// </summary>
        public const int PHOTOMETRIC_EXCITATION_START_MAX_NM = 999;
        public const int PHOTOMETRIC_EXCITATION_START_MIN_NM = 200;

        public const int PHOTOMETRIC_EXCITATION_START_DEFAULT_NM = 300;

        public const int PHOTOMETRIC_EXCITATION_END_MAX_NM = 1000;
        public const int PHOTOMETRIC_EXCITATION_END_MIN_NM = 201;

        /// <summary>
        /// DomainStepCreator seeds a new spectrum step with start 300, end 800 and step 1 from
        /// these defaults.
        /// </summary>
        public const int PHOTOMETRIC_EXCITATION_END_DEFAULT_NM = 800;

        /// <summary>
        /// Spectrum step size ranges from 1 to 100 nm, and the default of 1 sits at the minimum.
        /// </summary>
        public const int PHOTOMETRIC_EXCITATION_STEP_MAX_NM = 100;
        public const int PHOTOMETRIC_EXCITATION_STEP_MIN_NM = 1;

        public const int PHOTOMETRIC_EXCITATION_STEP_DEFAULT_NM = 1;

        public const bool PATHLENGTH_CORRECTION__SPECTRAL_DEFAULT_ON = false;
        #endregion

        #region Kinetic loop step
        /// <summary>
        /// The loop-count range for the kinetic loop is 2..1000 with a default of 10, narrower than
        /// the 1..65535 limits in the shake region below.
        /// </summary>
        public const int MINIMUM_KINETIC_LOOP_COUNT_UI = 2;
        public const int MAXIMUM_KINETIC_LOOP_COUNT_UI = 1000;
        public const int DEFAULT_KINETIC_LOOP_COUNT = 10;
        public const bool DEFAULT_KINETIC_LOOP_BACKGROUND_SHAKE_ON = false;
        public const bool DEFAULT_KINETIC_LOOP_BACKGROUND_SHAKE_CONTINUOUS = true;

        #endregion

        #region Shake step

        public const int MINIMUM_KINETIC_LOOP_COUNT = 1;
        /// <summary>
        /// 65535 is the largest value a ushort can hold.
        /// </summary>
        public const int MAXIMUM_KINETIC_LOOP_COUNT = 65535;
        /// <summary>
        /// These three defaults seed every new shake step, and DEFAULT_SHAKE_SPEED also seeds the
        /// shake speed of a new kinetic loop.
        /// </summary>
        public const ShakeType DEFAULT_SHAKE_TYPE = ShakeType.LinearVertical;
        public const ShakeEndType DEFAULT_SHAKE_END_TYPE = ShakeEndType.ImmediateMeasurement;
        public const ShakeSpeed DEFAULT_SHAKE_SPEED = ShakeSpeed.Low900RPM;
        public const ushort SHAKE_LOW_FREQUENCY_HZ = 5;
        public const ushort SHAKE_LOW_AMPLITUDE_MM = 15;
        public const ushort SHAKE_MEDIUM_FREQUENCY_HZ = 11;
        public const ushort SHAKE_MEDIUM_AMPLITUDE_MM = 3;
        public const ushort SHAKE_HIGH_FREQUENCY_HZ = 20;
        public const ushort SHAKE_HIGH_AMPLITUDE_MM = 1;
        #endregion

        /// <summary>
        /// The arguments are hours, minutes and seconds, so this is 23:59:59, one second short of a
        /// full day; the multi-wavelength, spectral and shake off-time maxima reuse it.
        /// </summary>
        public static readonly TimeSpan GENERAL_STEP_MAXIMUM_DURATION
            = new TimeSpan(23, 59, 59);

        public static readonly TimeSpan GENERAL_STEP_DEFAULT_DURATION = TimeSpan.Zero;

        public static readonly TimeSpan MULTIWL_MAX_DURATION = GENERAL_STEP_MAXIMUM_DURATION;

        public static readonly TimeSpan SPECTRAL_MAX_DURATION = GENERAL_STEP_MAXIMUM_DURATION;

        /// <summary>
        /// Default value for the kinetic action interval
        /// </summary>
        public static readonly TimeSpan DEFAULT_KINETIC_INTERVAL = TimeSpan.Zero;

        #region Shake action

        /// <summary>
        /// Shake duration and on time share a 0..5 hour range, a one-second step and a five-second
        /// default, while off time is capped by the general 23:59:59 maximum instead.
        /// </summary>
        public static readonly TimeSpan SHAKE_DURATION_MAX = TimeSpan.FromHours(5);

        public static readonly TimeSpan SHAKE_DURATION_MIN = TimeSpan.Zero;

        public static readonly TimeSpan SHAKE_DURATION_STEP_MS = TimeSpan.FromSeconds(1);

        public static readonly TimeSpan SHAKE_DURATION_DEFAULT = TimeSpan.FromSeconds(5);

        public static readonly TimeSpan SHAKE_ON_TIME_MAX = TimeSpan.FromHours(5);

        public static readonly TimeSpan SHAKE_ON_TIME_MIN = TimeSpan.Zero;

        public static readonly TimeSpan SHAKE_ON_TIME_STEP_MS = TimeSpan.FromSeconds(1);

        public static readonly TimeSpan SHAKE_ON_TIME_DEFAULT = TimeSpan.FromSeconds(5);

        public static readonly TimeSpan SHAKE_OFF_TIME_MAX = GENERAL_STEP_MAXIMUM_DURATION;

        public static readonly TimeSpan SHAKE_OFF_TIME_MIN = TimeSpan.Zero;

        public static readonly TimeSpan SHAKE_OFF_TIME_STEP_MS = TimeSpan.FromSeconds(1);

        public static readonly TimeSpan SHAKE_OFF_TIME_DEFAULT = TimeSpan.FromSeconds(5);

        /// <summary>
        /// A kinetic loop may last at most seven days in total.
        /// </summary>
        public static readonly TimeSpan MAXIMUM_KINETIC_LOOP_DURATION = TimeSpan.FromDays(7);
        #endregion
        #region RPM speed
        /// <summary>
        /// Contains every available speed in the instrument for shakes step "Speed" measured in RPM
        /// To be updated if speed options are changed
        /// </summary>
        public static readonly int[] AllowedSpeedsRPM = { 60, 120, 180, 240, 300, 360, 420, 480, 540, 600, 660, 720, 780, 840, 900, 960, 1020, 1080, 1140, 1200 };
        #endregion
    }
}
