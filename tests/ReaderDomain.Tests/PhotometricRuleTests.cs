/*
 * Theories set the wavelength fields of a new step to each row's values and validate it through
 * Host. They compare the joined "Property: Message" findings with the expected text, where an
 * empty text means the step is valid. Facts cover path length correction, the kinetic count, the
 * errors the editor limits throw and the single-wavelength check.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Brimerel.MIP.Platform.Domain;
using Brimerel.MIP.Reader.Domain;
using Brimerel.MIP.Reader.MultiskanGO.Domain;
using Xunit;

namespace ReaderDomain.Tests
{
    /// <summary>
    /// The wavelength and step-size rules of the two photometric steps.
    /// </summary>
    public class PhotometricRuleTests
    {
        /// <summary>
        /// Each row is a comma list of wavelengths, where "-" marks a missing value. "150,1100" is
        /// out of range at both ends yet expects only the minimum message, and the last row passes
        /// with 200 and 1000 at the bounds.
        /// </summary>
        [Theory]
        [InlineData("", "Wavelengths: It is required to configure at least one wavelength when Automatic filter selection is ON.")]
        [InlineData("300,400,500,600,700,800", "Wavelengths: A maximum of three wavelengths is possible.")]
        [InlineData("-", "Wavelengths: A value is required.")]
        [InlineData("199", "Wavelengths: Minimum wavelength is 200nm.")]
        [InlineData("150,1100", "Wavelengths: Minimum wavelength is 200nm.")]
        [InlineData("200,1000,300,400,500", "")]
        public void MultiWavelengthStep_WavelengthRules(string wavelengths, string expected)
        {
            var session = Host.CreateSession();
            var step = Host.AddStep<PhotometricMultiWavelengthMeasurementStep>(session, StepType.PhotometricMultiWavelengthMeasurement);
            // RemoveEmptyEntries turns "" into an empty list, and "-" becomes a null Wavelength,
            // so each row reaches a different rule.
            step.Wavelengths = wavelengths.Split(',', StringSplitOptions.RemoveEmptyEntries)
                .Select(w => new PhotometricWavelength { Id = Guid.NewGuid(), Wavelength = w == "-" ? null : int.Parse(w) })
                .ToList();

            var errors = Host.Validate(session, step, out var valid);

            Assert.Equal(expected, Host.Describe(errors));
            // valid must be true exactly when no finding came back.
            Assert.Equal(expected.Length == 0, valid);
        }

        [Theory]
        [InlineData(StepType.PhotometricMultiWavelengthMeasurement)]
        [InlineData(StepType.PhotometricSpectrumMeasurement)]
        public void PathLengthCorrection_NeedsABlank(StepType type)
        {
            // With no blank well in the layout, path length correction gives the finding below.
            var session = Host.CreateSession(withBlank: false);
            var step = Host.AddStep<MeasurementStep>(session, type);
            step.PathLenghtCorrection = true;

            Assert.Equal("PathLenghtCorrection: Use of buffer wells only possible with PLC-Microplate template.", Host.Describe(Host.Validate(session, step, out var valid)));
            Assert.False(valid);

            // Adding a blank to the same plate and validating again with new rules clears the
            // finding.
            session.PlateLayout.Plates[0].Wells.Add(new Well { Contents = { new ReplicateContent { Name = "Blank", IsBlank = true } } });
            Assert.Empty(Host.Validate(session, step, out valid));
            Assert.True(valid);
        }

        [Fact]
        public void MeasurementStep_NeedsAKineticRead()
        {
            var session = Host.CreateSession();
            var step = Host.AddStep<PhotometricSpectrumMeasurementStep>(session, StepType.PhotometricSpectrumMeasurement);
            // 0 is below the one kinetic read a measurement step needs.
            step.KineticCount = 0;

            Assert.Equal("KineticCount: At least one kinetic read is required.", Host.Describe(Host.Validate(session, step, out var valid)));
            Assert.False(valid);
        }

        /// <summary>
        /// Each failing row breaks one rule and expects just that finding. The row 800, 300, 100
        /// passes, so a scan may run from high to low.
        /// </summary>
        [Theory]
        [InlineData(1000, 800, 1, "StartWavelength: Maximum wavelength is 1000nm.")]
        [InlineData(300, 200, 1, "EndWavelength: Minimum wavelength is 200nm.")]
        [InlineData(null, 800, 1, "StartWavelength: A value is required.")]
        [InlineData(500, 500, 1, "EndWavelength: To use AutoAutoOptimization, the start and end mode of Wavelength Range in Absorbance should be different.")]
        [InlineData(300, 800, null, "StepSize: A value is required.")]
        [InlineData(300, 800, 0, "StepSize: If the start wavelength is lower than the end the value can't be 0.")]
        [InlineData(300, 350, 60, "StepSize: If the start wavelength is greater than the end wavelength the step value can't be greater than the wavelength range.")]
        [InlineData(300, 800, 3, "StepSize: Step size must be an even integer number.")]
        [InlineData(200, 1000, 200, "StepSize: Maximum wavelength step is 100nm.")]
        [InlineData(800, 300, 100, "")]
        [InlineData(999, 1000, 1, "")]
        public void SpectrumStep_WavelengthAndStepSizeRules(int? start, int? end, int? stepSize, string expected)
        {
            var session = Host.CreateSession();
            var step = Host.AddStep<PhotometricSpectrumMeasurementStep>(session, StepType.PhotometricSpectrumMeasurement);
            step.StartWavelength = start;
            step.EndWavelength = end;
            // All three values are nullable, so the null rows reach the required-value message.
            step.StepSize = stepSize;

            var errors = Host.Validate(session, step, out var valid);

            Assert.Equal(expected, Host.Describe(errors));
            Assert.Equal(expected.Length == 0, valid);
        }

        [Fact]
        public void EditorLimits_RejectOtherSteps()
        {
            var session = Host.CreateSession();
            var shake = Host.AddStep<ShakeStep>(session, StepType.Shake);
            var rules = new ProtocolRules(session);

            // A shake step has no wavelength limits, so its Id gives an ArgumentException.
            Assert.Equal("Unsupported step type", Assert.Throws<ArgumentException>(() => rules.GetWaveLengthLimits(shake.Id, out _, out _, out _, out _, out _, out _)).Message);
            // An Id that no step in the protocol has gives an ArgumentException with a different
            // message.
            Assert.Equal("Step is null", Assert.Throws<ArgumentException>(() => rules.GetWaveLengthLimits(Guid.NewGuid(), out _, out _, out _, out _, out _, out _)).Message);
        }

        [Fact]
        public void IsPhotometricMultiWLWavelengthValid_ReportsAWavelengthOutOfRange()
        {
            var session = Host.CreateSession();
            var step = Host.AddStep<PhotometricMultiWavelengthMeasurementStep>(session, StepType.PhotometricMultiWavelengthMeasurement);
            var errors = new List<ValidationError>();

            // 1001 is over the 1000 nm maximum. The finding goes into the given list and carries
            // the step's Id.
            Assert.False(new ProtocolRules(session).IsPhotometricMultiWLWavelengthValid(step.Id, 1001, errors));
            Assert.Equal("Wavelengths: Maximum wavelength is 1000nm.", Host.Describe(errors));
            Assert.Equal(step.Id, errors[0].StepId);
        }
    }
}
