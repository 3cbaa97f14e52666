/*
 * Each fact builds its own session through Host and drives one job the module offers. The jobs are
 * creating steps with defaults, validating steps and the protocol root, giving editor limits, the
 * pre-execution check, the capability objects, the cuvette layout data, the shake speed calculator
 * and step initialization. The expected values pin the instrument's defaults, limits and exact
 * message texts, so a change to any of them shows up here.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Brimerel.MIP.Platform.Domain;
using Brimerel.MIP.Reader.Domain;
using Brimerel.MIP.Reader.MultiskanGO.Domain;
using Brimerel.MIP.Stubs;
using Xunit;

namespace ReaderDomain.Tests
{
    /// <summary>
    /// One test for each job the module offers its host.
    /// </summary>
    public class JobTests
    {
        /// <summary>
        /// Creates one step of each of nine types in a single protocol and checks the defaults the
        /// creator fills in.
        /// </summary>
        [Fact]
        public void CreateProtocolStep_FillsTheInstrumentDefaults()
        {
            var session = Host.CreateSession();

            var shake = Host.AddStep<ShakeStep>(session, StepType.Shake);
            // A new shake step runs at the Slow preset for 5 s, with 5 s on and 5 s off.
            Assert.Equal((ShakeSpeed.Slow, 5.0, 5.0, 5.0), (shake.Speed.Value, shake.ShakeDuration.Value.TotalSeconds, shake.OnTime.Value.TotalSeconds, shake.OffTime.Value.TotalSeconds));
            Assert.Equal((ShakeType.LinearVertical, ShakeEndType.ImmediateMeasurement, "Shake"), (shake.ShakeType, shake.ShakeEnd, shake.Name));
            var loop = Host.AddStep<KineticLoopStep>(session, StepType.KineticLoop);
            // A new kinetic loop has 10 loops, a zero interval, no total duration and no
            // background shaking, yet IsContinuousShake is true.
            Assert.Equal((10, TimeSpan.Zero, (TimeSpan?)null, false, true), (loop.LoopCount.Value, loop.IterationInterval.Value, loop.TotalDuration, loop.BackGroundShake.Value, loop.IsContinuousShake));
            var multi = Host.AddStep<PhotometricMultiWavelengthMeasurementStep>(session, StepType.PhotometricMultiWavelengthMeasurement);
            // The multi-wavelength step starts with exactly one wavelength, 260 nm.
            Assert.Equal(260, Assert.Single(multi.Wavelengths).Wavelength);
            Assert.Equal((1, true, 1), (multi.KineticCount, multi.ContinuousMode, multi.PointsPerWell));
            var spectrum = Host.AddStep<PhotometricSpectrumMeasurementStep>(session, StepType.PhotometricSpectrumMeasurement);
            // The spectrum step scans 300 to 800 nm in 1 nm steps, with one kinetic read and one
            // point per well.
            Assert.Equal((300, 800, 1, 1, 1), (spectrum.StartWavelength.Value, spectrum.EndWavelength.Value, spectrum.StepSize.Value, spectrum.KineticCount, spectrum.PointsPerWell));
            Assert.Equal(TimeSpan.Zero, Host.AddStep<PauseStep>(session, StepType.Pause).PauseTime);
            // The area step holds the one well location that AddStep passes, row 1, column 2.
            var wellLocation = Assert.Single(Host.AddStep<AreaDefinitionStep>(session, StepType.Area).SelectedWells);
            Assert.Equal((1, 2), (wellLocation.Row, wellLocation.Column));
            // AddStep<ProtocolStep> lets the cast always pass, so IsType is what checks the exact
            // class the creator returns for each plate step.
            Assert.IsType<PlateInStep>(Host.AddStep<ProtocolStep>(session, StepType.PlateIn));
            Assert.IsType<PlateOutStep>(Host.AddStep<ProtocolStep>(session, StepType.PlateOut));
            Assert.IsType<PlateStep>(Host.AddStep<ProtocolStep>(session, StepType.Plate));
            // Nine steps were added, and nine distinct non-empty Ids show that every step got its
            // own Id.
            Assert.Equal(9, session.Protocol.ProtocolSteps.Select(s => s.Id).Where(id => id != Guid.Empty).Distinct().Count());
        }

        [Fact]
        public void ValidateStep_MultiWavelengthStep()
        {
            var session = Host.CreateSession();
            var step = Host.AddStep<PhotometricMultiWavelengthMeasurementStep>(session, StepType.PhotometricMultiWavelengthMeasurement);
            Assert.Empty(Host.Validate(session, step, out var valid));
            Assert.True(valid);

            // 1001 is one above the 1000 nm maximum that EditorLimits_ComeFromTheRules reads.
            step.Wavelengths[0].Wavelength = 1001;
            var error = Assert.Single(Host.Validate(session, step, out valid));
            Assert.False(valid);
            // The finding names the step by its Id and has error severity.
            Assert.Equal(("Wavelengths", "Maximum wavelength is 1000nm.", step.Id, Severity.Error), (error.Property, error.Message, error.StepId, error.Severity));
        }

        [Fact]
        public void ValidateStep_SpectrumStep()
        {
            var session = Host.CreateSession();
            var step = Host.AddStep<PhotometricSpectrumMeasurementStep>(session, StepType.PhotometricSpectrumMeasurement);
            Assert.Empty(Host.Validate(session, step, out var valid));
            Assert.True(valid);

            // 100 lies below the 200 nm minimum, so only the start wavelength is reported.
            step.StartWavelength = 100;
            Assert.Equal("StartWavelength: Minimum wavelength is 200nm.", Host.Describe(Host.Validate(session, step, out valid)));
            Assert.False(valid);
        }

        [Fact]
        public void ValidateStep_ShakeStep()
        {
            var session = Host.CreateSession();
            var step = Host.AddStep<ShakeStep>(session, StepType.Shake);
            Assert.Empty(Host.Validate(session, step, out var valid));
            Assert.True(valid);

            // The same session is changed in place, and Validate builds new rules, so the cuvette
            // flag is seen. The finding is filed under the property Id.
            session.PlateLayout.IsCuvette = true;
            Assert.Equal("Id: Steps are not valid when a cuvette is in the work space.", Host.Describe(Host.Validate(session, step, out valid)));
            Assert.False(valid);
        }

        [Fact]
        public void ValidateStep_KineticLoopStep()
        {
            var session = Host.CreateSession();
            var step = Host.AddStep<KineticLoopStep>(session, StepType.KineticLoop);
            Assert.Empty(Host.Validate(session, step, out var valid));
            Assert.True(valid);

            // 1 is below the minimum of 2 that GetKineticLoopLimits gives. The message names 0 as
            // the way to switch the loop count off.
            step.LoopCount = 1;
            Assert.Equal("LoopCount: To perform a kinetic measurement the minimum loop count is 2, to disable loop count, set it to 0.", Host.Describe(Host.Validate(session, step, out valid)));
            Assert.False(valid);
        }

        [Fact]
        public void ValidateStep_PausePlateAndAreaSteps()
        {
            var session = Host.CreateSession();
            var pause = Host.AddStep<PauseStep>(session, StepType.Pause);
            var area = Host.AddStep<AreaDefinitionStep>(session, StepType.Area);
            var plate = Host.AddStep<PlateStep>(session, StepType.Plate);
            var plateIn = Host.AddStep<PlateInStep>(session, StepType.PlateIn);
            // The pause, area, plate and plate-in steps pass just as the creator made them.
            Assert.All(new ProtocolStep[] { pause, area, plate, plateIn }, s => Assert.Empty(Host.Validate(session, s, out _)));

            // One day is over the 9-hour limit the message states.
            pause.PauseTime = TimeSpan.FromDays(1);
            Assert.Equal("PauseTime: Total duration of scan exceeding maximum allowed duration of 9 hours (tests performed that the instrument proper functions cannot be guarantee after 9h).", Host.Describe(Host.Validate(session, pause, out var valid)));
            Assert.False(valid);
        }

        [Fact]
        public void ValidateProtocolRoot_ChecksTheMonitoringTemperature()
        {
            var session = Host.CreateSession();
            var rules = new ProtocolRules(session);
            // 200 centicelsius lies within the 100 to 450 range that
            // InstrumentCapability_GivesLimitsAndErrorMessages reads, so the root passes.
            session.Protocol.MonitoringTemperatureCentiCelsius = 200;
            Assert.True(rules.ValidateProtocolRoot(session.Protocol, new List<ValidationError>()));

            // 451 is one over the maximum, which gives the single finding checked below.
            session.Protocol.MonitoringTemperatureCentiCelsius = 451;
            var errors = new List<ValidationError>();
            Assert.False(rules.ValidateProtocolRoot(session.Protocol, errors));
            Assert.Equal("MonitoringTemperatureCentiCelsius: The monitoring temperature must lie between 100 and 450 centicelsius.", Host.Describe(errors));
        }

        [Fact]
        public void EditorLimits_ComeFromTheRules()
        {
            var session = Host.CreateSession();
            // Only the Ids are needed, so the steps are taken as ProtocolStep.
            var multi = Host.AddStep<ProtocolStep>(session, StepType.PhotometricMultiWavelengthMeasurement);
            var spectrum = Host.AddStep<ProtocolStep>(session, StepType.PhotometricSpectrumMeasurement);
            var rules = new ProtocolRules(session);

            rules.GetWaveLengthLimits(multi.Id, out var exMin, out var exMax, out var emMin, out var emMax, out var stepMin, out var stepMax);
            // A multi-wavelength step has excitation limits of 200 to 1000 and zeros for emission
            // and step size.
            Assert.Equal((200, 1000, 0, 0, 0, 0), (exMin, exMax, emMin, emMax, stepMin, stepMax));
            rules.GetWaveLengthLimits(spectrum.Id, out exMin, out exMax, out emMin, out emMax, out stepMin, out stepMax);
            // The spectrum step differs only in its step size limits, 1 to 100 nm.
            Assert.Equal((200, 1000, 0, 0, 1, 100), (exMin, exMax, emMin, emMax, stepMin, stepMax));
            // 500 nm lies within 200 to 1000, so the wavelength is valid.
            Assert.True(rules.IsPhotometricMultiWLWavelengthValid(multi.Id, 500, new List<ValidationError>()));
            rules.GetKineticLoopLimits(out var min, out var max);
            Assert.Equal((2, 1000), (min, max));
        }

        [Fact]
        public void PreExecutionChecker_PassesForTheConnectedInstrument()
        {
            var session = Host.CreateSession();
            // Path length correction is on, but the session has the blank from CreateSession and a
            // microplate template, so the first check still passes.
            Host.AddStep<PhotometricMultiWavelengthMeasurementStep>(session, StepType.PhotometricMultiWavelengthMeasurement).PathLenghtCorrection = true;
            var information = new List<PreExecutionInformation>();

            // The engine reports the session's own instrument, so the check passes and adds
            // nothing to the list.
            Assert.True(new PreExecutionChecker().Check(new StandInExecutionEngine(session.Instrument), session, false, information));
            Assert.Empty(information);

            // This instrument has the same serial but no measurement methods or technologies. The
            // expected message is about those lists, not about a serial mismatch.
            var connected = new Instrument { SerialNumber = session.Instrument.SerialNumber };
            // The information list is reused, but the first check left it empty, so Single sees
            // only this check's entry.
            Assert.False(new PreExecutionChecker().Check(new StandInExecutionEngine(connected), session, false, information));
            var entry = Assert.Single(information);
            Assert.Equal((PreExecutionInformationType.Error, "A measurement method and technology are required. Please switch one of them on."), (entry.Type, entry.Message));
        }

        [Fact]
        public void InstrumentCapability_GivesLimitsAndErrorMessages()
        {
            var session = Host.CreateSession();
            // The name and serial are changed so the error message header below shows them.
            session.Instrument.Name = "Reader 7";
            session.Instrument.SerialNumber = "SN-7";
            var capability = new ProtocolRules(session).InstrumentCapability;

            Assert.True(capability.GetMonitoringTemperatureCentiCelsiusLimits(out var defaultValue, out var min, out var max));
            // The default is 200 centicelsius, the minimum 100 and the maximum 450.
            Assert.Equal((200, 100, 450), (defaultValue, min, max));
            Assert.True(capability.GetShakeTimingMaximumValues(out var durationMax, out var onTimeMax, out var offTimeMax));
            // Shake duration and on-time may each reach 5 hours and off-time 23:59:59. These are
            // the maxima ValidateMaximumShakeTimes compares against.
            Assert.Equal((TimeSpan.FromHours(5), TimeSpan.FromHours(5), new TimeSpan(23, 59, 59)), (durationMax, onTimeMax, offTimeMax));
            // The message is a header with the name and serial, a newline, then the text for the
            // code.
            Assert.Equal("Error 1008 on Reader 7 (SN-7)\nCuvette holder does not contain any cuvette.", capability.GetErrorMessage(1008, true, false));
        }

        [Fact]
        public void CapabilityKnowledge_TellsWhatTheEditorMayOffer()
        {
            var knowledge = new ProtocolRules(Host.CreateSession()).CapabilityKnowledge;

            Assert.Equal(PrecisionMeasurementModeType.BestMeasurementPrecision, knowledge.PrecisionMeasurementModeType);
            Assert.True(knowledge.IsDynamicRangeAdjustable && knowledge.AreShakeSpeedPresetsAvailable && knowledge.IsShakeEndTimeModifyVisible);
            Assert.False(knowledge.IsWellIntervalAdjustable || knowledge.IsShakeFrequencySelectable || knowledge.IsShakingForceSelectable);
            // IsPathLengthCorrectionSelectable returns true even for a plate step, which is not a
            // measurement step.
            Assert.True(knowledge.IsPathLengthCorrectionSelectable(new PlateStep()));
            // Reading WellIntervalMsMin throws a plain Exception, in line with
            // IsWellIntervalAdjustable being false.
            Assert.Equal("Value not selectable", Assert.Throws<Exception>(() => knowledge.WellIntervalMsMin).Message);
        }

        [Fact]
        public void CuvetteLayoutData_MapsEachPlateToItsFirstSample()
        {
            // The cuvette layout from CreateSession has Plate 1 with Sample 1 in its first well.
            // Plate 2 is added with one empty well.
            var layout = Host.CreateSession(cuvetteTemplate: true).PlateLayout;
            var emptyPlate = new Plate { Id = Guid.NewGuid(), Name = "Plate 2", Wells = { new Well() } };
            layout.Plates.Add(emptyPlate);
            var data = new CuvetteLayoutData();

            // InitializeLayoutData reports success and keeps the very same layout object.
            Assert.True(data.InitializeLayoutData(layout));
            Assert.Same(layout, data.PlateLayout);
            // Each plate Id maps to its plate name and first sample name, and a plate with no
            // sample gives an empty string.
            Assert.Equal(Tuple.Create("Plate 1", "Sample 1"), data.CuvetteInfo[layout.Plates[0].Id]);
            Assert.Equal(Tuple.Create("Plate 2", string.Empty), data.CuvetteInfo[emptyPlate.Id]);
            // Setting CurrentArea to an empty list reads back as a single point at (0, 0).
            data.CurrentArea = new List<Brimerel.MIP.Platform.Common.Point2D>();
            var point = Assert.Single(data.CurrentArea);
            Assert.Equal((0, 0), (point.X, point.Y));
        }

        [Fact]
        public void ShakeSpeedCalculator_GivesThePresetOfADefaultShakeStep()
        {
            var step = Host.AddStep<ShakeStep>(Host.CreateSession(), StepType.Shake);

            // A default shake step's Slow preset gives 5 Hz at 15 mm, the tier that
            // ShakeSpeed.Low900RPM names.
            Assert.True(ShakeSpeedCalculator.GetShakeParameters(step.Speed.Value, out var frequencyHz, out var amplitudeMm));
            Assert.Equal((5, 15), (frequencyHz, amplitudeMm));
            Assert.True(ShakeSpeedCalculator.GetMinimumTime(step.Speed.Value, out var minTime));
            // The shortest time for that preset is 0.4 s.
            Assert.Equal(TimeSpan.FromSeconds(0.4), minTime);
        }

        [Fact]
        public void InitializeStepAndPreExecutionCheckRequest()
        {
            var rules = new ProtocolRules(Host.CreateSession());
            var step = new PauseStep();

            // The first call sets an Id because the new step's Id is empty. The second call keeps
            // it, since only an empty Id is replaced.
            rules.InitializeStep(step);
            var id = step.Id;
            rules.InitializeStep(step);

            Assert.NotEqual(Guid.Empty, id);
            Assert.Equal(id, step.Id);
            // No instrument-side check is requested, even with the plate check on.
            Assert.Null(rules.GetPreExecutionCheckRequest(true));
        }
    }
}
