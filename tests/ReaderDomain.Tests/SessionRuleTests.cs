/*
 * Tests the reader domain's session rules, mostly through the Host helper. Most tests build a
 * session, add or create one step, and validate it. They then compare the joined error text and
 * the validity flag with the expected values. The pre-execution test is different: it gives the
 * checker a session and an engine that holds a separately configured connected instrument, and
 * expects at most one message, because the checker stops at the first check that fails. The last
 * two tests call the protocol root rule and the instrument capability's message builder directly.
 */
using System;
using System.Collections.Generic;
using Brimerel.MIP.Platform.Domain;
using Brimerel.MIP.Reader.Domain;
using Brimerel.MIP.Reader.MultiskanGO.Domain;
using Brimerel.MIP.Stubs;
using Xunit;

namespace ReaderDomain.Tests
{
    /// <summary>
    /// The cuvette, pause and area rules, the pre-execution order, the temperature monitoring
    /// limits and the error message texts.
    /// </summary>
    public class SessionRuleTests
    {
        /// <summary>
        /// Only moving the plate in or out is rejected in a cuvette template; the plain Plate step
        /// passes, which the empty expected text encodes.
        /// </summary>
        [Theory]
        [InlineData(StepType.PlateIn, "Id: Steps are not valid when a cuvette is in the work space.")]
        [InlineData(StepType.PlateOut, "Id: Steps are not valid when a cuvette is in the work space.")]
        [InlineData(StepType.Plate, "")]
        public void CuvetteTemplate_RejectsMovingThePlate(StepType type, string expected)
        {
            var session = Host.CreateSession(cuvetteTemplate: true);
            var step = Host.AddStep<ProtocolStep>(session, type);

            Assert.Equal(expected, Host.Describe(Host.Validate(session, step, out var valid)));
            // The step counts as valid exactly when no message is expected, so every row checks
            // the text and the flag together.
            Assert.Equal(expected.Length == 0, valid);
        }

        [Fact]
        public void PauseStep_NeedsATimeAndAllowsTheGeneralMaximum()
        {
            var session = Host.CreateSession();
            var step = Host.AddStep<PauseStep>(session, StepType.Pause);
            // Clearing the time must give the required-time error on the PauseTime property.
            step.PauseTime = null;
            Assert.Equal("PauseTime: A pause time is required.", Host.Describe(Host.Validate(session, step, out var valid)));
            Assert.False(valid);

            // 23:59:59 passes, so the general maximum is inclusive.
            step.PauseTime = new TimeSpan(23, 59, 59);
            Assert.Empty(Host.Validate(session, step, out valid));
            Assert.True(valid);
        }

        [Fact]
        public void AreaStep_NeedsAWell()
        {
            var session = Host.CreateSession();
            // The step comes from the step creator with an empty well array rather than from
            // Host.AddStep, so it starts with no selected wells.
            var step = (AreaDefinitionStep)new Brimerel.MIP.Reader.MultiskanGO.Domain.DomainStepCreator().CreateProtocolStep(StepType.Area, new WellLocation[0]);

            Assert.Equal("SelectedWells: At least one well must be selected.", Host.Describe(Host.Validate(session, step, out var valid)));
            Assert.False(valid);
        }

        /// <summary>
        /// The rows show the order of the checks. Row four also has the mismatched serial SN-2 but
        /// reports only the buffer-well message, so that check runs before the serial comparison.
        /// The last row passes because path length correction is off, even though the cuvette
        /// template and holder are set.
        /// </summary>
        [Theory]
        [InlineData(false, false, true, false, false, "SN-1", "A measurement method and technology are required. Please switch one of them on.")]
        [InlineData(true, false, true, true, true, "SN-1", "To use the cuvette the instrument needs to be configured with a Cuvette Holder.")]
        [InlineData(true, true, true, true, true, "SN-1", "A plate length correction assay requires a valid template plate to use.")]
        [InlineData(false, false, true, false, true, "SN-2", "Use of buffer wells only possible with PLC-Microplate template.")]
        [InlineData(false, false, false, false, true, null, "No instrument is connected.")]
        [InlineData(false, false, true, true, true, "SN-2", "The connected instrument SN-2 is not the session's instrument SN-1.")]
        [InlineData(true, true, false, false, true, "SN-1", null)]
        public void PreExecutionChecker_StopsAtTheFirstFailure(bool cuvetteTemplate, bool cuvetteHolder, bool pathLengthCorrection, bool blank, bool spectrumMethod, string connectedSerial, string expected)
        {
            // The session's instrument has no cuvette holder and offers the spectrum method; the
            // connected instrument's own state decides.
            var session = Host.CreateSession(cuvetteTemplate, blank);
            // A second session supplies its own instrument object. Changing this one's serial,
            // holder and methods leaves the checked session's instrument as it was created.
            var connected = Host.CreateSession().Instrument;
            connected.SerialNumber = connectedSerial;
            connected.CuvetteInstalled = cuvetteHolder;
            if (!spectrumMethod)
            {
                // Without Spectrum, the connected instrument offers no method for the spectrum
                // step added below; the first row expects the method message for this.
                connected.MeasurementMethods.Remove(MeasurementMethod.Spectrum);
            }

            Host.AddStep<PhotometricSpectrumMeasurementStep>(session, StepType.PhotometricSpectrumMeasurement).PathLenghtCorrection = pathLengthCorrection;
            // A null serial means the engine is given no instrument at all, which is the row that
            // expects "No instrument is connected."
            var engine = new StandInExecutionEngine(connectedSerial == null ? null : connected);
            var information = new List<PreExecutionInformation>();

            // The checker appends its messages to the list. It returns true only when nothing was
            // reported, as the two assertions below require.
            var passed = new PreExecutionChecker().Check(engine, session, false, information);

            Assert.Equal(expected == null, passed);
            Assert.Equal(expected == null ? new string[0] : new[] { expected }, information.ConvertAll(i => i.Message));
        }

        /// <summary>
        /// Null leaves monitoring unset and passes. 100 is the lowest accepted value, since 99
        /// yields exactly one error; 450 is also accepted.
        /// </summary>
        [Theory]
        [InlineData(null, true)]
        [InlineData(100, true)]
        [InlineData(450, true)]
        [InlineData(99, false)]
        public void ValidateProtocolRoot_MonitoringTemperatureLimits(int? temperature, bool expected)
        {
            var session = Host.CreateSession();
            session.Protocol.MonitoringTemperatureCentiCelsius = temperature;
            var errors = new List<ValidationError>();

            Assert.Equal(expected, new ProtocolRules(session).ValidateProtocolRoot(session.Protocol, errors));
            Assert.Equal(expected ? 0 : 1, errors.Count);
        }

        /// <summary>
        /// With the prefix, an error reads "Error code on Reader (serial):" and a warning puts its
        /// heading on a separate line. Code 4242 has no text of its own and falls back to a generic
        /// message.
        /// </summary>
        [Theory]
        [InlineData(1015, false, true, true, "Warning 1015 on Reader (SN-1)\nDefault calibration data is loaded. Please perform calibration.")]
        [InlineData(1009, true, false, false, "Cuvette holder not detected.")]
        [InlineData(4242, true, false, true, "Error 4242 on Reader (SN-1): Unknown error code 4242.")]
        public void InstrumentCapability_ErrorMessageText(int code, bool isError, bool isWarning, bool prefix, string expected)
        {
            var capability = new InstrumentCapability(Host.CreateSession().Instrument);

            Assert.Equal(expected, capability.GetErrorMessage(code, isError, isWarning, prefix));
        }
    }
}
