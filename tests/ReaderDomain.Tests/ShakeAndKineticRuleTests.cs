/*
 * Tests the shake and kinetic loop validation rules and the shake speed presets that give those
 * rules their minimum times. Each rule test sets the step's times from seconds and validates the
 * step through Host. It then compares the newline-joined "Property: message" text and the validity
 * flag. The kinetic warning test also checks severities and their order. The calculator tests call
 * ShakeSpeedCalculator directly, once for known presets and once for an enum value that has no
 * preset.
 */
using System;
using System.Linq;
using Brimerel.MIP.Platform.Domain;
using Brimerel.MIP.Reader.Domain;
using Brimerel.MIP.Reader.MultiskanGO.Domain;
using Xunit;

namespace ReaderDomain.Tests
{
    /// <summary>
    /// The shake and kinetic loop rules, and the shake presets they rest on.
    /// </summary>
    public class ShakeAndKineticRuleTests
    {
        /// <summary>
        /// Attributes cannot hold TimeSpan values, so theory rows pass seconds as doubles. Null
        /// stays null, which lets a row leave a time unset.
        /// </summary>
        private static TimeSpan? Seconds(double? seconds)
        {
            return seconds.HasValue ? TimeSpan.FromSeconds(seconds.Value) : (TimeSpan?)null;
        }

        /// <summary>
        /// The presets set the minimums. Slow rejects a 0.3 s duration and a 0.1 s on time, while
        /// Fast accepts 0.05 s. The upper limits are 05:00:00 for duration and on time and 23:59:59
        /// for off time; 18001 s is one second over five hours. The last row shows that several
        /// messages are joined in a fixed order, with on time before duration.
        /// </summary>
        [Theory]
        [InlineData(ShakeSpeed.Slow, null, 5.0, 5.0, ShakeType.Orbital, "ShakeDuration: A value is required if shaking is not set to Continuous.")]
        [InlineData(null, 5.0, 5.0, 5.0, ShakeType.Orbital, "Speed: A speed is required.")]
        [InlineData((ShakeSpeed)7, 5.0, 5.0, 5.0, ShakeType.Orbital, "Speed: Custom is not a valid shake speed.")]
        [InlineData(ShakeSpeed.Slow, 0.3, 5.0, 5.0, ShakeType.Orbital, "ShakeDuration: This shake Duration is too short for the selected shake speed settings.")]
        [InlineData(ShakeSpeed.Slow, 5.0, 0.1, 0.1, ShakeType.Orbital, "OnTime: This shake off time is too short for the selected shake speed settings.")]
        [InlineData(ShakeSpeed.Slow, 5.0, 0.3, null, ShakeType.Orbital, "OnTime: This shake off time is too short for the selected shake speed settings.")]
        [InlineData(ShakeSpeed.Fast, 5.0, 0.05, 0.05, ShakeType.Orbital, "")]
        [InlineData(ShakeSpeed.Slow, 5.0, null, 5.0, ShakeType.Orbital, "OnTime: A value is required if Shaking Mode is set to Complex.")]
        [InlineData(ShakeSpeed.Slow, 5.0, null, null, ShakeType.LinearVertical, "")]
        [InlineData(ShakeSpeed.Slow, 18001.0, 5.0, 5.0, ShakeType.LinearVertical, "ShakeDuration: The time may not be longer than 05:00:00.")]
        [InlineData(ShakeSpeed.Slow, 5.0, 5.0, 86400.0, ShakeType.LinearVertical, "OffTime: The time may not be longer than 23:59:59.")]
        [InlineData(null, null, 18001.0, 5.0, ShakeType.LinearVertical, "OnTime: The time may not be longer than 05:00:00.\nShakeDuration: A value is required if shaking is not set to Continuous.")]
        public void ShakeStep_DurationSpeedAndOnOffTimeRules(ShakeSpeed? speed, double? duration, double? onTime, double? offTime, ShakeType shakeType, string expected)
        {
            var session = Host.CreateSession();
            var step = Host.AddStep<ShakeStep>(session, StepType.Shake);
            // (ShakeSpeed)7 is reported as Custom, which has no preset, so it is rejected with its
            // own message rather than the missing-speed one.
            step.Speed = speed;
            step.ShakeDuration = Seconds(duration);
            step.OnTime = Seconds(onTime);
            step.OffTime = Seconds(offTime);
            // The shake type decides whether an on time is required. Orbital rows with no on time
            // fail, while LinearVertical accepts both on and off times unset.
            step.ShakeType = shakeType;

            var errors = Host.Validate(session, step, out var valid);

            Assert.Equal(expected, Host.Describe(errors));
            Assert.Equal(expected.Length == 0, valid);
        }

        [Fact]
        public void ShakeStep_InACuvetteTemplateReportsOnlyTheCuvette()
        {
            // The cuvette error is the only message, even though the missing duration alone would
            // fail in a normal session.
            var session = Host.CreateSession(cuvetteTemplate: true);
            var step = Host.AddStep<ShakeStep>(session, StepType.Shake);
            step.ShakeDuration = null;

            Assert.Equal("Id: Steps are not valid when a cuvette is in the work space.", Host.Describe(Host.Validate(session, step, out var valid)));
            Assert.False(valid);
        }

        /// <summary>
        /// LoopCount 0 switches counting off and 1001 is over the limit. With the count null or 0
        /// and no total duration, nothing repeats, which gives the repeat error. A count of 10
        /// needs a positive interval. A total duration of 691200 s, eight days, is rejected. So is
        /// a 60 s total below a 120 s interval, while 60 s against 60 s passes.
        /// </summary>
        [Theory]
        [InlineData(1001, 0.0, null, "LoopCount: To disable loop Count, set it to 0.")]
        [InlineData(0, 0.0, null, "LoopCount: To measure repeatedly over time it's necessary to enable Loop Count and/or Loop Duration.")]
        [InlineData(0, 10.0, 60.0, "")]
        [InlineData(null, 0.0, null, "LoopCount: To measure repeatedly over time it's necessary to enable Loop Count and/or Loop Duration.\nIterationInterval: To If the loop Count is greater than 1 Kinetic Interval must be > 0.")]
        [InlineData(null, 0.0, 60.0, "IterationInterval: To If the loop Count is greater than 1 Kinetic Interval must be > 0.")]
        [InlineData(10, 0.0, 60.0, "IterationInterval: To If the loop Count is greater than 1 Kinetic Interval must be > 0.")]
        [InlineData(10, 3600.0, 691200.0, "TotalDuration: To use kinetic Loop Duration it's necessary that the total duration is set to 0.")]
        [InlineData(10, 120.0, 60.0, "TotalDuration: To If a loop is used to measure repeatedly over time Kinetic Interval must be greater than 0.")]
        [InlineData(10, 60.0, 60.0, "")]
        public void KineticLoopStep_CountIntervalAndDurationRules(int? loopCount, double? interval, double? totalDuration, string expected)
        {
            var session = Host.CreateSession();
            var step = Host.AddStep<KineticLoopStep>(session, StepType.KineticLoop);
            step.LoopCount = loopCount;
            step.IterationInterval = Seconds(interval);
            step.TotalDuration = Seconds(totalDuration);

            var errors = Host.Validate(session, step, out var valid);

            Assert.Equal(expected, Host.Describe(errors));
            Assert.Equal(expected.Length == 0, valid);
        }

        [Fact]
        public void KineticLoopStep_TooManyIterationsIsAWarningSortedAfterTheErrors()
        {
            var session = Host.CreateSession();
            var step = Host.AddStep<KineticLoopStep>(session, StepType.KineticLoop);
            // LoopCount keeps the value the step was created with. A 2000 s duration at a 1 s
            // interval then gives a warning and nothing else, so the step stays valid.
            step.IterationInterval = TimeSpan.FromSeconds(1);
            step.TotalDuration = TimeSpan.FromSeconds(2000);

            var warning = Assert.Single(Host.Validate(session, step, out var valid));
            Assert.True(valid);
            Assert.Equal((Severity.Warning, "TotalDuration", "To use kinetic Loop Duration it's necessary to disable Loop Count."), (warning.Severity, warning.Property, warning.Message));

            // Eight days is the 691200 s value the theory above rejects. The warning still
            // appears, and the error is listed ahead of it.
            step.TotalDuration = TimeSpan.FromDays(8);
            var errors = Host.Validate(session, step, out valid);
            Assert.False(valid);
            Assert.Equal(new[] { Severity.Error, Severity.Warning }, errors.Select(e => e.Severity));
        }

        /// <summary>
        /// Background shaking is refused in a cuvette template. The 05:00:00 limit on ShakeOnTime
        /// applies only when background shaking is on: 18001 s passes when it is off. Both errors
        /// can appear together, cuvette first.
        /// </summary>
        [Theory]
        [InlineData(true, true, 5.0, "BackGroundShake: Background shaking is not allowed if a cuvette is in the work space")]
        [InlineData(true, false, 18001.0, "")]
        [InlineData(false, true, 18001.0, "ShakeOnTime: The time may not be longer than 05:00:00.")]
        [InlineData(true, true, 18001.0, "BackGroundShake: Background shaking is not allowed if a cuvette is in the work space\nShakeOnTime: The time may not be longer than 05:00:00.")]
        public void KineticLoopStep_BackgroundShakingRules(bool cuvetteTemplate, bool backgroundShake, double onTime, string expected)
        {
            var session = Host.CreateSession(cuvetteTemplate);
            var step = Host.AddStep<KineticLoopStep>(session, StepType.KineticLoop);
            step.BackGroundShake = backgroundShake;
            step.ShakeOnTime = TimeSpan.FromSeconds(onTime);

            Assert.Equal(expected, Host.Describe(Host.Validate(session, step, out var valid)));
            Assert.Equal(expected.Length == 0, valid);
        }

        /// <summary>
        /// The minimum time is two shake cycles. Normal at 11 Hz gives 2/11 s, about 0.18 s, and
        /// Fast at 20 Hz gives 2/20 = 0.1 s.
        /// </summary>
        [Theory]
        [InlineData(ShakeSpeed.Normal, 11, 3, 2.0 / 11)]
        [InlineData(ShakeSpeed.Fast, 20, 1, 0.1)]
        public void ShakeSpeedCalculator_PresetsAndMinimumTimeOfTwoCycles(ShakeSpeed speed, int frequency, int amplitude, double minimumSeconds)
        {
            Assert.True(ShakeSpeedCalculator.GetShakeParameters(speed, out var frequencyHz, out var amplitudeMm));
            Assert.Equal((frequency, amplitude), (frequencyHz, amplitudeMm));
            Assert.True(ShakeSpeedCalculator.GetMinimumTime(speed, out var minTime));
            Assert.Equal(TimeSpan.FromSeconds(minimumSeconds), minTime);
        }

        [Fact]
        public void ShakeSpeedCalculator_SpeedWithoutPreset()
        {
            // A speed without a preset makes both lookups return false. The frequency and
            // amplitude stay 0, and the minimum time is TimeSpan.MaxValue.
            Assert.False(ShakeSpeedCalculator.GetShakeParameters((ShakeSpeed)7, out var frequencyHz, out var amplitudeMm));
            Assert.Equal((0, 0), (frequencyHz, amplitudeMm));
            Assert.False(ShakeSpeedCalculator.GetMinimumTime((ShakeSpeed)7, out var minTime));
            Assert.Equal(TimeSpan.MaxValue, minTime);
        }
    }
}
