using System;
using System.Collections.Generic;
using System.Linq;
using Brimerel.MIP.Platform.Domain;

namespace Brimerel.MIP.Reader.Domain
{
    /// <summary>
    /// The protocol rules every reader shares; each instrument derives its own rules from it.
    /// </summary>
    public abstract class ReaderProtocolRules
    {
        /// <summary>
        /// Creates the rules for the session.
        /// </summary>
        protected ReaderProtocolRules(Session session)
        {
            CurrentSession = session;
        }

        /// <summary>
        /// The session the rules validate.
        /// </summary>
        public Session CurrentSession { get; }

        /// <summary>
        /// Which settings the instrument offers; set by the instrument's rules.
        /// </summary>
        public IProtocolCapabilityKnowledge CapabilityKnowledge { get; protected set; }

        /// <summary>
        /// What the instrument can do; set by the instrument's rules.
        /// </summary>
        public InstrumentCapabilityBase InstrumentCapability { get; protected set; }

        /// <summary>
        /// True when the session's plate layout is a cuvette template.
        /// </summary>
        protected bool IsCuvetteTemplate => CurrentSession.PlateLayout.IsCuvette;

        /// <summary>
        /// Gives the smallest and largest loop count of a kinetic loop.
        /// </summary>
        public abstract void GetKineticLoopLimits(out int min, out int max);

        /// <summary>
        /// Checks the session against the connected instrument before it runs, adding what fails
        /// to the list.
        /// </summary>
        public abstract bool PreExecutionValidate(IInstrument actualInstrument, bool checkPlateBeforeExecution, List<PreExecutionInformation> errors);

        /// <summary>
        /// Validates the settings of the whole protocol.
        /// </summary>
        public abstract bool ValidateProtocolRoot(Protocol protocol, List<ValidationError> errors);

        /// <summary>
        /// Validates one step, adding its findings to the list.
        /// </summary>
        public abstract bool ValidateStep(IProtocolStep step, List<ValidationError> errors);

        /// <summary>
        /// Gives the wavelength limits of the step with the given Id.
        /// </summary>
        public abstract void GetWaveLengthLimits(Guid stepId, out int excitationWavelengthMin, out int excitationWavelengthMax, out int emissionWavelengthMin, out int emissionWavelengthMax, out int stepWavelengthMin, out int stepWavelengthMax);

        /// <summary>
        /// True when the wavelength is valid for the multi-wavelength step with the given Id.
        /// </summary>
        public abstract bool IsPhotometricMultiWLWavelengthValid(Guid stepId, int excitationWavelength, List<ValidationError> errors);

        /// <summary>
        /// The check the instrument makes itself before the run, or null.
        /// </summary>
        public abstract PreExecutionCheckRequest GetPreExecutionCheckRequest(bool checkPlateBeforeExecution);

        /// <summary>
        /// Gives a step whose Id is empty a new one.
        /// </summary>
        public virtual void InitializeStep(ProtocolStep step)
        {
            if (step.Id == Guid.Empty)
            {
                step.Id = Guid.NewGuid();
            }
        }

        /// <summary>
        /// An error when the pause has no time.
        /// </summary>
        protected virtual bool ValidatePauseStep(PauseStep step, List<ValidationError> errors)
        {
            if (step.PauseTime.HasValue)
            {
                return true;
            }

            errors.Add(CreateError(step.Id, "PauseTime", "A pause time is required."));
            return false;
        }

        /// <summary>
        /// True when a measurement step of the protocol has path length correction on.
        /// </summary>
        protected bool IsPlcSelected()
        {
            return CurrentSession.Protocol.ProtocolSteps.OfType<MeasurementStep>().Any(s => s.PathLenghtCorrection);
        }

        /// <summary>
        /// Path length correction needs a microplate template: false for a cuvette template.
        /// </summary>
        protected bool IsPlcPlateTemplateValid()
        {
            return !IsCuvetteTemplate;
        }

        /// <summary>
        /// True when the session's plate layout has a blank in a plate.
        /// </summary>
        protected bool CheckPlcBlanks()
        {
            return CurrentSession.PlateLayout.HasBlankInAnyPlate();
        }

        /// <summary>
        /// When monitoring is on, an error if the instrument has no monitoring or the temperature
        /// lies outside its limits.
        /// </summary>
        protected bool ValidateTemperatureMonitoring(Protocol protocol, List<ValidationError> errors)
        {
            if (!protocol.MonitoringTemperatureCentiCelsius.HasValue)
            {
                return true;
            }

            var temperature = protocol.MonitoringTemperatureCentiCelsius.Value;
            string message = null;
            if (!InstrumentCapability.GetMonitoringTemperatureCentiCelsiusLimits(out _, out var min, out var max))
            {
                message = "The instrument has no temperature monitoring.";
            }
            else if (temperature < min || temperature > max)
            {
                message = $"The monitoring temperature must lie between {min} and {max} centicelsius.";
            }

            if (message == null)
            {
                return true;
            }

            errors.Add(CreateError(Guid.Empty, "MonitoringTemperatureCentiCelsius", message));
            return false;
        }

        /// <summary>
        /// An error when the step takes fewer than one kinetic read.
        /// </summary>
        protected bool ValidateMeasurementStep(MeasurementStep step, List<ValidationError> errors)
        {
            if (step.KineticCount >= 1)
            {
                return true;
            }

            errors.Add(CreateError(step.Id, "KineticCount", "At least one kinetic read is required."));
            return false;
        }

        /// <summary>
        /// An error when no well is selected.
        /// </summary>
        protected bool ValidateAreaStep(AreaDefinitionStep step, List<ValidationError> errors)
        {
            if (step.SelectedWells != null && step.SelectedWells.Count > 0)
            {
                return true;
            }

            errors.Add(CreateError(step.Id, "SelectedWells", "At least one well must be selected."));
            return false;
        }

        /// <summary>
        /// An error when a measurement step has path length correction on and the instrument does
        /// not offer it for the step.
        /// </summary>
        protected bool CanHaveProtocolStep(IProtocolStep step, List<ValidationError> errors)
        {
            if (!(step is MeasurementStep measurementStep) || !measurementStep.PathLenghtCorrection
                || CapabilityKnowledge.IsPathLengthCorrectionSelectable(step))
            {
                return true;
            }

            errors.Add(CreateError(step.Id, "PathLenghtCorrection", "Path length correction is not available for this step."));
            return false;
        }

        /// <summary>
        /// Checks the shake times of a shake step, and of a kinetic loop with background shaking,
        /// against the instrument's maxima; the first time over its maximum gives the error.
        /// </summary>
        protected bool ValidateMaximumShakeTimes(ProtocolStep step, out ValidationError error)
        {
            error = null;
            if (!InstrumentCapability.GetShakeTimingMaximumValues(out var durationMax, out var onTimeMax, out var offTimeMax))
            {
                return true;
            }

            var times = new List<Tuple<string, TimeSpan?, TimeSpan>>();
            if (step is ShakeStep shakeStep)
            {
                times.Add(Tuple.Create("ShakeDuration", shakeStep.ShakeDuration, durationMax));
                times.Add(Tuple.Create("OnTime", shakeStep.OnTime, onTimeMax));
                times.Add(Tuple.Create("OffTime", shakeStep.OffTime, offTimeMax));
            }
            else if (step is KineticLoopStep loopStep && loopStep.BackGroundShake == true)
            {
                times.Add(Tuple.Create("ShakeOnTime", loopStep.ShakeOnTime, onTimeMax));
                times.Add(Tuple.Create("ShakeOffTime", loopStep.ShakeOffTime, offTimeMax));
            }

            var overMaximum = times.FirstOrDefault(t => t.Item2 > t.Item3);
            if (overMaximum == null)
            {
                return true;
            }

            error = CreateError(step.Id, overMaximum.Item1, $"The time may not be longer than {overMaximum.Item3}.");
            return false;
        }

        /// <summary>
        /// The protocol's step with the given Id, or null.
        /// </summary>
        protected ProtocolStep GetStep(Guid stepId)
        {
            return CurrentSession.Protocol.ProtocolSteps.FirstOrDefault(s => s.Id == stepId);
        }

        private static ValidationError CreateError(Guid stepId, string property, string message)
        {
            return new ValidationError
            {
                Category = ValidationErrorCategory.InstrumentCapability,
                Severity = Severity.Error,
                Property = property,
                Message = message,
                StepId = stepId
            };
        }
    }
}
