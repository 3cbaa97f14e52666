/*
 * Applies reader-specific rules to a session's protocol. ValidateStep dispatches each step by its
 * StepType to a type-specific check; each check appends ValidationError entries to the caller's
 * list and returns whether the step passed. PreExecutionValidate checks the protocol against the
 * instrument used for a run and stops at the first failure. Several checks read IsCuvetteTemplate
 * and CurrentSession from the base class, so the same step can pass on a plate template and fail
 * on a cuvette template. Wavelength limits come from shared constants through two private getters,
 * which both the validators and GetWaveLengthLimits use, so the limits shown to a caller match the
 * ones enforced.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Brimerel.MIP.Platform.Domain;
using Brimerel.MIP.Reader.MultiskanGO.Domain.Resources;
using Brimerel.MIP.Reader.Domain;

namespace Brimerel.MIP.Reader.MultiskanGO.Domain
{
    public class ProtocolRules : ReaderProtocolRules
    {
        /// <summary>
        /// Both capability objects are built once here. InstrumentCapability is bound to the
        /// instrument the session holds at construction, whereas PreExecutionValidate prefers the
        /// instrument passed to it.
        /// </summary>
        public ProtocolRules(Session session) : base(session)
        {
            CapabilityKnowledge = new ProtocolCapabilityKnowledge();
            InstrumentCapability = new InstrumentCapability(session.Instrument);
        }

        #region Override ReaderProtocolRules

        public override void GetKineticLoopLimits(out int min, out int max)
        {
        	//Multiskan GO specific limits
            min = CommonConst.MINIMUM_KINETIC_LOOP_COUNT_UI;
            // Only the UI constants are reported. ValidateKineticLoopStep enforces the larger of
            // the two minima and the smaller of the two maxima, so the enforced range is never
            // wider than this one and can be narrower.
            max = CommonConst.MAXIMUM_KINETIC_LOOP_COUNT_UI;
        }

        /// <inheritdoc />
        public override bool PreExecutionValidate(IInstrument actualInstrument, bool checkPlateBeforeExecution, List<PreExecutionInformation> errors)
        {
            // With no instrument connected the session's instrument is checked; the base check
            // then reports that none is connected.
            var instrument = actualInstrument ?? CurrentSession.Instrument;
            {
                // Every measurement step must be supported by the connected instrument's methods and
                // technologies. The first unsupported step stops the check, so only one error is
                // reported.
                var methods = instrument.GetMeasurementMethods();
				// Both lists are fetched once and shared by every step's Validate call, so the
				// instrument is queried only twice however many steps there are.
				var technologies = instrument.GetMeasurementTechnologyTypes();

                // Only steps for which IsMeasurementStep is true are checked, and the cast below
                // relies on each of them being a MeasurementStep.
                foreach (var measurementStep in CurrentSession.Protocol.ProtocolSteps.Where(s => s.IsMeasurementStep()))
                {
                    var step = (MeasurementStep) measurementStep;
                    if (!step.Validate(methods, technologies))
                    {
                        // The failing step's Name is formatted into the message so the report
                        // identifies it.
                        PreExecutionInformation information = new PreExecutionInformation(PreExecutionInformationType.Error)
                        {
                            Message = string.Format(MultiskanGO_Domain_Resources.RulesErrorMeasureMethodOrTechnologyMissing, step.Name)
                        };
                        errors.Add(information);
                        return false;
                    }
                }
            }

            // The checks run in a fixed order: measurement support, then cuvette, then PLC. Each
            // failure returns at once, so a later problem surfaces only after the earlier one is
            // resolved. A cuvette template needs the instrument used for this run to report a
            // cuvette as installed.
            if (IsCuvetteTemplate && !instrument.IsCuvetteInstalled())
            {
                PreExecutionInformation information = new PreExecutionInformation(PreExecutionInformationType.Error)
                {
                    Message = MultiskanGO_Domain_Resources.RulesErrorCuvetteNotInstalled
                };
                errors.Add(information);
                return false;
            }

            // The PLC checks apply only when IsPlcSelected is true. The template is checked before
            // the blanks, so an invalid template hides a missing-blank error.
            if (IsPlcSelected())
            {
                if (!IsPlcPlateTemplateValid())
                {
                    PreExecutionInformation information = new PreExecutionInformation(PreExecutionInformationType.Error)
                    {
                        Message = MultiskanGO_Domain_Resources.RulesErrorPlcTemplateNotValid
                    };
                    errors.Add(information);
                    return false;
                }
                
                if (!CheckPlcBlanks())
                {
                    PreExecutionInformation information = new PreExecutionInformation(PreExecutionInformationType.Error)
                    {
                        Message = MultiskanGO_Domain_Resources.RulesErrorPlcBlankNeeded
                    };
                    errors.Add(information);
                    return false;
                }
            }

            // Reaching this line means every check passed and this method added nothing to errors.
            return true;
        }

        public override bool ValidateProtocolRoot(Protocol protocol, List<ValidationError> errors)
        {
            // Protocol-level validation consists only of the temperature monitoring check. Its
            // errors land in the same list, and its result is passed straight through.
            if (!ValidateTemperatureMonitoring(protocol, errors))
            {
                return false;
            }

            return true;
        }

        public override bool ValidateStep(IProtocolStep step, List<ValidationError> errors)
        {
            var isValid = false;
            
            // Each StepType maps to exactly one validator. Each case casts with as, so a validator
            // receives null if the step's class does not match its Type.
            switch (step.Type)
            {
                case StepType.PhotometricMultiWavelengthMeasurement:
                    isValid = ValidatePhotometricMultiWLMeasurement(step as PhotometricMultiWavelengthMeasurementStep, errors);
                    break;
                case StepType.PhotometricSpectrumMeasurement:
                    isValid = ValidatePhotometricSpectrumMeasurement(step as PhotometricSpectrumMeasurementStep, errors);
                    break;
                case StepType.Shake:
                    isValid = ValidateShakeStep(step as ShakeStep, errors);
                    break;
                case StepType.KineticLoop:
                    isValid = ValidateKineticLoopStep(step as KineticLoopStep, errors);
                    break;
                case StepType.Area:
                    isValid = ValidateAreaStep(step as AreaDefinitionStep, errors);
                    break;
                case StepType.Pause:
                    isValid = ValidatePauseStep(step as PauseStep, errors);
                    break;
                case StepType.PlateIn:
                    isValid = ValidatePlateInStep(step as PlateInStep, errors);
                    break;
                case StepType.PlateOut:
                    isValid = ValidatePlateOutStep(step as PlateOutStep, errors);
                    break;
                case StepType.Plate:
                    isValid = true; // nothing to validate
                    break;
                default:
                    // Any StepType without a case throws here instead of reporting a validation
                    // error, so callers must pass only the listed types.
                    throw new ArgumentOutOfRangeException($"No implementation of this step type validation.");
            }
            
            if (isValid)
            {
            	// CanHaveProtocolStep runs only after the type-specific check has passed, so a
            	// step that has already failed gets no capability errors. Its result replaces
            	// isValid.
            	isValid = CanHaveProtocolStep(step, errors);
            }
            
            errors = errors.SortBySeverity();
            return isValid;
        }

        public override void GetWaveLengthLimits(Guid stepId, out int excitationWavelengthMin, out int excitationWavelengthMax, out int emissionWavelengthMin, out int emissionWavelengthMax, out int stepWavelengthMin, out int stepWavelengthMax)
        {
            // Only photometric wavelength have to configured in the reader
            var step = GetStep(stepId);

            // When GetStep yields null the method throws ArgumentException instead of returning
            // zero limits, and any step class other than the two photometric ones throws as well.
            if (step != null)
            {
                if (step is PhotometricMultiWavelengthMeasurementStep)
                {
                    // photometric_multi_wavelength and absorbance: excitation wavelength only
                    GetPhotometricMultiWLWaveLengthLimits(out excitationWavelengthMin, out excitationWavelengthMax);
                    // Unused ranges are reported as 0 to 0, since every out parameter must be
                    // assigned on each path that returns normally.
                    emissionWavelengthMin = 0;
                    emissionWavelengthMax = 0;
                    stepWavelengthMin = 0;
                    stepWavelengthMax = 0;
                }
                else if (step is PhotometricSpectrumMeasurementStep)
                {
                    // photometric only single excitation wavelength, plus step
                    GetPhotometricSpectrumWaveLengthLimits(out excitationWavelengthMin, out excitationWavelengthMax, out stepWavelengthMin, out stepWavelengthMax);
                    // A spectrum step reports the excitation range and the step-size range, and
                    // leaves emission at 0 to 0.
                    emissionWavelengthMin = 0;
                    emissionWavelengthMax = 0;
                }
                else
                    throw new ArgumentException("Unsupported step type");
            }
            else
                throw new ArgumentException("Step is null");
        }

        public override bool IsPhotometricMultiWLWavelengthValid(Guid stepId, int excitationWavelength, List<ValidationError> errors)
        {
            var step = GetStep(stepId);

            // Delegates to the overload that reads the multi-wavelength limits and files any error
            // under the property name Wavelengths.
            return IsPhotometricWavelengthValid(step as PhotometricMultiWavelengthMeasurementStep, excitationWavelength, errors, "Wavelengths");
        }

        public override PreExecutionCheckRequest GetPreExecutionCheckRequest(bool checkPlateBeforeExecution)
        {
            //No pre execution check, return null
            return null;
        }

        public override void InitializeStep(ProtocolStep step)
        {
            // Only the base initialisation runs; no reader-specific defaults are applied here.
            base.InitializeStep(step);
        }
        #endregion

        #region validating the steps of the multiskan go

        protected override bool ValidatePauseStep(PauseStep step, List<ValidationError> errors)
        {
            // The base result is kept and only a maximum-duration rule is added, so errors from
            // the base and from this check can both appear.
            bool valid = base.ValidatePauseStep(step, errors);

            // A missing PauseTime skips the duration limit entirely.
            if (step.PauseTime.HasValue)
            {
                // A pause exactly equal to GENERAL_STEP_MAXIMUM_DURATION passes; only a longer
                // pause is rejected.
                if (step.PauseTime.Value > CommonConst.GENERAL_STEP_MAXIMUM_DURATION)
                {
                    errors.Add(new ValidationError
                    {
                        Category = ValidationErrorCategory.InstrumentCapability,
                        Severity = Severity.Error,
                        Property = "PauseTime",
                        Message = string.Format(MultiskanGO_Domain_Resources.RulesErrorStepMaxDuration, CommonConst.GENERAL_STEP_MAXIMUM_DURATION),
                        StepId = step.Id
                    });

                    valid = false;
                }
            }

            return valid;
        }

        /// <summary>
        /// Rejected with a cuvette template and otherwise always valid. The error is attached to
        /// the step's Id property rather than to a field of the step.
        /// </summary>
        protected bool ValidatePlateInStep(PlateInStep step, List<ValidationError> errors)
        {
            bool valid = true;
            
            if (IsCuvetteTemplate)
            {
                errors.Add(new ValidationError
                    {
                        Category = ValidationErrorCategory.InstrumentCapability,
                        Severity = Severity.Error,
                        Property = "Id",
                        Message = MultiskanGO_Domain_Resources.RulesErrorInValidStepWithCuvette,
                        StepId = step.Id
                    });

                valid = false;
            }          
            
            return valid;
        }     
        
        /// <summary>
        /// Same rule as plate-in: a cuvette template rejects the step, and a plate template always
        /// accepts it.
        /// </summary>
        protected bool ValidatePlateOutStep(PlateOutStep step, List<ValidationError> errors)
        {
            bool valid = true;
            
            if (IsCuvetteTemplate)
            {
                errors.Add(new ValidationError
                    {
                        Category = ValidationErrorCategory.InstrumentCapability,
                        Severity = Severity.Error,
                        Property = "Id",
                        Message = MultiskanGO_Domain_Resources.RulesErrorInValidStepWithCuvette,
                        StepId = step.Id
                    });

                valid = false;
            }          
            
            return valid;
        }

        protected bool ValidateShakeStep(ShakeStep step, List<ValidationError> errors)
        {
            bool valid = true;
            
            // With a cuvette template only this one error is reported, and none of the
            // maximum-time, duration or speed checks run.
            if (IsCuvetteTemplate)
            {
                errors.Add(new ValidationError
                    {
                        Category = ValidationErrorCategory.InstrumentCapability,
                        Severity = Severity.Error,
                        Property = "Id",
                        Message = MultiskanGO_Domain_Resources.RulesErrorInValidStepWithCuvette,
                        StepId = step.Id
                    });

                valid = false;
            }
            else
            {
                ValidationError valError;
                // The maximum shake time check runs independently of the checks below, so its
                // error can be joined by one of theirs.
                if (!ValidateMaximumShakeTimes(step, out valError))
                {
                    errors.Add(valError);

                    valid = false;
                }

                // The checks nest: duration must be set, then speed, then the speed must have a
                // known minimum time. Each missing level yields exactly one error and skips the
                // deeper checks.
                if (step.ShakeDuration != null)
                {
                    if (step.Speed != null)
                    {
                        TimeSpan minimumTimePerSpeed;

                        // Returns false for a speed with no known minimum time, which is reported
                        // as an unknown speed. Speed.Value is safe, because this branch guarantees
                        // that Speed holds a value.
                        if (ShakeSpeedCalculator.GetMinimumTime(step.Speed.Value, out minimumTimePerSpeed))
                        {
                            // The comparison is strict. If the chosen speed's minimum is 5 s, a 3
                            // s duration fails here while exactly 5 s passes.
                            if (step.ShakeDuration < minimumTimePerSpeed)
                            {
                                errors.Add(new ValidationError
                                {
                                    Category = ValidationErrorCategory.InstrumentCapability,
                                    Severity = Severity.Error,
                                    Property = "ShakeDuration",
                                    Message = MultiskanGO_Domain_Resources.RulesErrorShakeDurationTooShortForSpeed,
                                    StepId = step.Id
                                });

                                valid = false;
                            }

                            // Only orbital shaking has its on and off times checked; other shake
                            // types stop after the duration comparison.
                            if (step.ShakeType == ShakeType.Orbital)
                            {
                                if (step.OnTime != null)
                                {
                                    // On time plus off time forms one cycle, which must last at
                                    // least the speed's minimum. With a 5 s minimum, 3 s on and 1
                                    // s off gives 4 s and fails, and 3 s on with no off time
                                    // counts as 3 s.
                                    var onTimeAndOffTime = step.OnTime.Value;
                                    if (step.OffTime != null)
                                        onTimeAndOffTime += step.OffTime.Value;
                                    if (onTimeAndOffTime < minimumTimePerSpeed)
                                    {
                                        errors.Add(new ValidationError
                                        {
                                            Category = ValidationErrorCategory.InstrumentCapability,
                                            Severity = Severity.Error,
                                            Property = "OnTime",
                                            Message = MultiskanGO_Domain_Resources.RulesErrorShakeOnTimeTooShort,
                                            StepId = step.Id
                                        });

                                        valid = false;
                                    }
                                }
                                else
                                {
                                    if (step.OnTime == null)
                                    {
                                        errors.Add(new ValidationError
                                        {
                                            Category = ValidationErrorCategory.InstrumentCapability,
                                            Severity = Severity.Error,
                                            Property = "OnTime",
                                            Message = MultiskanGO_Domain_Resources.RulesErrorShakeOnTimeNoValue,
                                            StepId = step.Id
                                        });

                                        valid = false;
                                    }

                                    if (step.OffTime == null && step.OnTime < step.ShakeDuration)
                                    {
                                        errors.Add(new ValidationError
                                        {
                                            Category = ValidationErrorCategory.InstrumentCapability,
                                            Severity = Severity.Error,
                                            Property = "OffTime",
                                            Message = MultiskanGO_Domain_Resources.RulesErrorShakeOnTimeNoValue,
                                            StepId = step.Id
                                        });

                                        valid = false;
                                    }
                                }
                            }
                        }
                        else
                        {
                            errors.Add(new ValidationError
                            {
                                Category = ValidationErrorCategory.InstrumentCapability,
                                Severity = Severity.Error,
                                Property = "Speed",
                                Message = MultiskanGO_Domain_Resources.RulesErrorShakeUnknownShakeSpeed,
                                StepId = step.Id
                            });

                            valid = false;
                        }
                    }
                    else
                    {
                        errors.Add(new ValidationError
                        {
                            Category = ValidationErrorCategory.InstrumentCapability,
                            Severity = Severity.Error,
                            Property = "Speed",
                            Message = MultiskanGO_Domain_Resources.RulesErrorShakeNoSpeed,
                            StepId = step.Id
                        });

                        valid = false;
                    }
                }
                else
                {
                    errors.Add(new ValidationError
                    {
                        Category = ValidationErrorCategory.InstrumentCapability,
                        Severity = Severity.Error,
                        Property = "ShakeDuration",
                        Message = MultiskanGO_Domain_Resources.RulesErrorShakeDurationNoValue,
                        StepId = step.Id
                    });

                    valid = false;
                }
            }
            return valid;
        }

        /// <summary>
        /// Loop count, duration and interval are checked together. Each failing rule adds its own
        /// error and the method keeps going, so one step can collect several errors. A derived
        /// iteration count above the limit adds only a warning and leaves the result valid.
        /// </summary>
        protected bool ValidateKineticLoopStep(KineticLoopStep step, List<ValidationError> errors)
        {
            var valid = true;

            //
            // Check For Missing Loop Count Or Duration
            if (step.GetTotalDurationCentiseconds() <= 0)
            {
                if (!step.LoopCount.HasValue || (step.LoopCount.Value == 0))
                {
                    errors.Add(new ValidationError
                    {
                        Category = ValidationErrorCategory.InstrumentCapability,
                        Severity = Severity.Error,
                        Property = "LoopCount",
                        Message = MultiskanGO_Domain_Resources.RulesErrorKineticLoopNoLoopCountOrDuration,
                        StepId = step.Id
                    });

                    valid = false;
                }
            }

            //
            // Check Minimum Loop Count
            if (step.LoopCount.HasValue)
            {
                // Evaluates to 2, the same minimum that GetKineticLoopLimits reports.
                int minLimit = Math.Max(CommonConst.MINIMUM_KINETIC_LOOP_COUNT, CommonConst.MINIMUM_KINETIC_LOOP_COUNT_UI);
                if (step.LoopCount.Value > 0) // zero is for infinite loop
                {
                    // For example, with a minLimit of 2, a count of 1 fails here while 2 passes.
                    if (step.LoopCount.Value < minLimit)
                    {
                        errors.Add(new ValidationError
                        {
                            Category = ValidationErrorCategory.InstrumentCapability,
                            Severity = Severity.Error,
                            Property = "LoopCount",
                            Message = string.Format(MultiskanGO_Domain_Resources.RulesErrorLoopCountUnderMin,
                                minLimit),
                            StepId = step.Id
                        });

                        valid = false;
                    }
                }

                //
                // check that kinetic loop count is not more than SDK maximum
                int maxLimit = Math.Min(CommonConst.MAXIMUM_KINETIC_LOOP_COUNT, CommonConst.MAXIMUM_KINETIC_LOOP_COUNT_UI);
                if (step.LoopCount.Value > maxLimit)
                {
                    errors.Add(new ValidationError
                    {
                        Category = ValidationErrorCategory.InstrumentCapability,
                        Severity = Severity.Error,
                        Property = "LoopCount",
                        Message = string.Format(MultiskanGO_Domain_Resources.RulesErrorLoopCountOverMax, maxLimit),
                        StepId = step.Id
                    });

                    valid = false;
                }

                //
                // number of iterations check. that the calculated number of iterations is not more than Muliskan GO limit.
                // this only checks that the kinetic loop itself will not overflow the allowed limit.
                if (step.TotalDuration != null)
                {
                    // A derived iteration count is computed only when the loop count, the total
                    // duration and the interval are all set.
                    if (step.IterationInterval != null)
                    {
                        var totalDurationMilliSeconds = step.TotalDuration.Value.TotalMilliseconds;
                        var iterationIntervalMilliSeconds = step.IterationInterval.Value.TotalMilliseconds;
                        // Both values are rounded to whole milliseconds before the integer
                        // division below.
                        var totalDurationMilliseconds = Convert.ToInt32(totalDurationMilliSeconds);
                        var iterationInterval = Convert.ToInt32(iterationIntervalMilliSeconds);

                        // A zero interval is allowed only together with a zero duration. The
                        // unrounded duration is tested, so a duration that rounds to 0 ms but is
                        // not exactly zero is still rejected.
                        if (iterationInterval == 0)
                        {
                            if (totalDurationMilliSeconds != 0)
                            {
                                errors.Add(new ValidationError
                                {
                                    Category = ValidationErrorCategory.InstrumentCapability,
                                    Severity = Severity.Error,
                                    Property = "IterationInterval",
                                    Message = MultiskanGO_Domain_Resources.RulesErrorKineticIntervalNotZero,
                                    StepId = step.Id
                                });

                                valid = false;
                            }
                        }
                        else
                        {
                            // The count is the number of whole intervals plus one. A 60000 ms
                            // total with a 1000 ms interval gives 60000 / 1000 + 1 = 61; a 60500
                            // ms total also gives 61, because integer division drops the partial
                            // interval.
                            var loopCount = (totalDurationMilliseconds / iterationInterval) + 1;
                            if (totalDurationMilliseconds > 0 &&
                                iterationInterval > 0 && loopCount > maxLimit)
                            {
                                // This error has Warning severity and valid is left unchanged, so
                                // an oversized derived count does not fail the step.
                                errors.Add(new ValidationError
                                {
                                    Category = ValidationErrorCategory.InstrumentCapability,
                                    Severity = Severity.Warning,
                                    Property = "TotalDuration",
                                    Message = string.Format(
                                        MultiskanGO_Domain_Resources.RulesErrorKineticLoopCountTooBig,
                                        maxLimit, loopCount),
                                    StepId = step.Id
                                });
                            }
                        }
                    }
                }
            }
            else
            {
                // Without a loop count, an interval of exactly zero is rejected, and a null
                // interval passes.
                if (step.IterationInterval != null)
                {
                    if (step.IterationInterval.Value == TimeSpan.Zero)
                    {
                        errors.Add(new ValidationError
                        {
                            Category = ValidationErrorCategory.InstrumentCapability,
                            Severity = Severity.Error,
                            Property = "IterationInterval",
                            Message = MultiskanGO_Domain_Resources.RulesErrorKineticIntervalNotZero,
                            StepId = step.Id
                        });

                        valid = false;
                    }
                }
            }

            // The duration checks below run whether or not a loop count is set.
            if (step.TotalDuration != null)
            {
                // A duration equal to MAXIMUM_KINETIC_LOOP_DURATION passes; only a longer one
                // fails.
                if (step.TotalDuration.Value > CommonConst.MAXIMUM_KINETIC_LOOP_DURATION)
                {
                    errors.Add(new ValidationError
                    {
                        Category = ValidationErrorCategory.InstrumentCapability,
                        Severity = Severity.Error,
                        Property = "TotalDuration",
                        Message = string.Format(MultiskanGO_Domain_Resources.RulesErrorKineticLoopDurationTooLong, CommonConst.MAXIMUM_KINETIC_LOOP_DURATION),
                        StepId = step.Id
                    });
                    valid = false;
                }

                if (step.IterationInterval != null)
                {
                    // An interval equal to the total duration passes. For example, a 30 s interval
                    // against a 20 s total fails.
                    if (step.IterationInterval.Value.TotalMilliseconds > step.TotalDuration.Value.TotalMilliseconds)
                    {
                        errors.Add(new ValidationError
                        {
                            Category = ValidationErrorCategory.InstrumentCapability,
                            Severity = Severity.Error,
                            Property = "TotalDuration",
                            Message = MultiskanGO_Domain_Resources.RulesErrorKineticIntervalLongerThanTotalDuration,
                            StepId = step.Id
                        });

                        valid = false;
                    }
                }
            }

            // Background shaking is the only kinetic option this check rejects for a cuvette
            // template, and only when it is explicitly true; null or false passes.
            if (IsCuvetteTemplate)
            {
                if (step.BackGroundShake != null)
                {
                    if (step.BackGroundShake.Value)
                    {
                        errors.Add(new ValidationError
                        {
                            Category = ValidationErrorCategory.InstrumentCapability,
                            Severity = Severity.Error,
                            Property = "BackGroundShake",
                            Message = MultiskanGO_Domain_Resources.RulesErrorBackgroundShakeWithCuvette,
                            StepId = step.Id
                        });
                        valid = false;
                    }
                }
            }

            ValidationError valError;
            // The shake-time check runs for every kinetic loop, whether or not the template is a
            // cuvette. Its error is appended after all the others.
            if (!ValidateMaximumShakeTimes(step, out valError))
            {
                errors.Add(valError);
                valid = false;
            }

            return valid;
        }

        protected bool ValidatePhotometricMultiWLMeasurement(PhotometricMultiWavelengthMeasurementStep step, List<ValidationError> errors)
        {
            // Both helpers run before their results are combined, so base errors and wavelength
            // errors are both collected instead of the second check being skipped.
            bool validBase = ValidateMeasurementStep(step, errors);
            bool validWavelengthSteps = ValidatePhotometricMultiWLStepWavelengths(step, errors);

            //
            // if path length correction is active, check for a blank in an existing plate.
            if (step.PathLenghtCorrection && !CurrentSession.PlateLayout.HasBlankInAnyPlate())
            {
                errors.Add(new ValidationError
                {
                    Category = ValidationErrorCategory.InstrumentCapability,
                    Severity = Severity.Error,
                    Property = "PathLenghtCorrection",
                    Message = MultiskanGO_Domain_Resources.RulesErrorPlcBlankNeeded,
                    StepId = step.Id
                });

                validBase = false;
            }

            return validBase && validWavelengthSteps;
        }

        protected bool ValidatePhotometricSpectrumMeasurement(PhotometricSpectrumMeasurementStep step, List<ValidationError> errors)
        {
            // Same pattern as the multi-wavelength check, with the start, end and step rules in
            // place of the list-size checks.
            bool validBase = ValidateMeasurementStep(step, errors);
            bool validWavelengthSteps = ValidatePhotometricSpectrumStepWavelengths(step, errors);

            //
            // if path length correction is active, check for a blank in an existing plate.
            if (step.PathLenghtCorrection && !CurrentSession.PlateLayout.HasBlankInAnyPlate())
            {
                errors.Add(new ValidationError
                {
                    Category = ValidationErrorCategory.InstrumentCapability,
                    Severity = Severity.Error,
                    Property = "PathLenghtCorrection",
                    Message = MultiskanGO_Domain_Resources.RulesErrorPlcBlankNeeded,
                    StepId = step.Id
                });

                validBase = false;
            }

            return validBase && validWavelengthSteps;
        }

        /// <summary>
        /// Method validates the step wavelengths using common logic of validation
        /// </summary>
        /// <param name="step">step to be validated</param>
        /// <param name="errors">list of errors</param>
        /// <returns></returns>
        private bool ValidatePhotometricMultiWLStepWavelengths(PhotometricMultiWavelengthMeasurementStep step, List<ValidationError> errors)
        {
            // A missing, empty or oversized list yields a single error and returns before any
            // individual wavelength is examined.
            string error = null;

            //
            // Wavelength list is null
            if (step.Wavelengths == null || step.Wavelengths.Count == 0)
            {
                error = MultiskanGO_Domain_Resources.RulesErrorNoWavelengths;
            }
            else 
            {
                // A list with exactly MAX_NUMBER_OF_WAVELENGTHS entries is accepted; only a longer
                // list is rejected.
                if (step.Wavelengths.Count > CommonConst.MAX_NUMBER_OF_WAVELENGTHS)
                {
                    error = string.Format(MultiskanGO_Domain_Resources.RulesErrorTooManyWavelengths,
                    CommonConst.MAX_NUMBER_OF_WAVELENGTHS);
                }
            }
            
            if (error != null)
            {
                errors.Add(new ValidationError
                {
                    Category = ValidationErrorCategory.InstrumentCapability,
                    Severity = Severity.Error,
                    Property = "Wavelengths",
                    Message = error,
                    StepId = step.Id
                });

                return false;
            }

            // All stops at the first out-of-range wavelength, so at most one wavelength error is
            // added for the list and the later entries go unchecked.
            return step.Wavelengths.All(x => IsPhotometricWavelengthValid(step, x.Wavelength, errors, "Wavelengths"));
        }

        /// <summary>
        /// Supplies the multi-wavelength excitation limits as the allowed range for the general
        /// overload below.
        /// </summary>
        private bool IsPhotometricWavelengthValid(MeasurementStep step, int? excitationWavelength, List<ValidationError> errors, string property)
        {
            GetPhotometricMultiWLWaveLengthLimits(out var excitationMin, out var excitationMax);
            
            return IsPhotometricWavelengthValid(step, excitationWavelength, excitationMin, excitationMax, errors, property);
        }

        private bool IsPhotometricWavelengthValid(MeasurementStep step, int? excitationWavelength, int min, int max, List<ValidationError> errors, string property)
        {
            //
            // validation of the PML wavelength conforming to instrument limits
            if (excitationWavelength == null)
            {
                errors.Add(new ValidationError
                {
                    Category = ValidationErrorCategory.InstrumentCapability,
                    Severity = Severity.Error,
                    Property = property,
                    Message = MultiskanGO_Domain_Resources.RulesErrorNoValue,
                    StepId = step.Id
                });

                return false;
            }
            GetPhotometricMultiWLWaveLengthLimits(out var excitationMin, out var excitationMax);

            string error = null;
            // Both bounds are inclusive, so a wavelength equal to min or max passes.
            if (excitationWavelength < min)
            {
                error = string.Format(MultiskanGO_Domain_Resources.RulesErrorWavelegthTooLow, excitationMin);
            }
            else if (excitationWavelength > max)
            {
                error = string.Format(MultiskanGO_Domain_Resources.RulesErrorWavelengthTooHigh, excitationMax);
            }

            if (error != null)
            {
                errors.Add(new ValidationError
                {
                    Category = ValidationErrorCategory.InstrumentCapability,
                    Severity = Severity.Error,
                    Property = property,
                    Message = error,
                    StepId = step.Id
                });
            }

            // True exactly when no range error was added.
            return error == null;
        }

        /// <summary>
        /// Method validates the step wavelengths using common logic of validation
        /// </summary>
        /// <param name="step">step to be validated</param>
        /// <param name="errors">list of errors</param>
        /// <returns></returns>
        private bool ValidatePhotometricSpectrumStepWavelengths(PhotometricSpectrumMeasurementStep step, List<ValidationError> errors)
        {
            // we validate the multiskan go limits for photometric spectrum
            // start and end wavelength must be between 200, 1000
            // start can't be end and vice versa
            GetPhotometricSpectrumWaveLengthLimits(out var excitationMin, out var excitationMax, out var _, out var stepWavelengthMax);

            // excluding edges for current wavelengths
            if (!IsPhotometricWavelengthValid(step, step.StartWavelength, excitationMin, excitationMax - 1, errors, nameof(step.StartWavelength)) || 
                !IsPhotometricWavelengthValid(step, step.EndWavelength, excitationMin + 1, excitationMax, errors, nameof(step.EndWavelength)))
            {
                // Because || short-circuits, an invalid start wavelength skips the end check, so
                // at most one of the two errors is added.
                return false;
            }

            // Both Value reads are safe because the checks above reject null. The range may run
            // downward: Abs turns 400 to 300 nm into a 100 nm range.
            var rangeSize = Math.Abs(step.EndWavelength.Value - step.StartWavelength.Value);
            if (rangeSize == 0)
            {
                errors.Add(new ValidationError
                {
                    Category = ValidationErrorCategory.InstrumentCapability,
                    Severity = Severity.Error,
                    Property = nameof(step.EndWavelength),
                    Message = MultiskanGO_Domain_Resources.RulesErrorStartEqEnd,
                    StepId = step.Id
                });

                return false;
            }

            //
            // validate the step is below maximum
            string error = null;
            // The first failing rule wins. With a 100 nm range, a step of 0 fails as zero, 150
            // fails as bigger than the range, and 30 fails as uneven because 100 % 30 = 10. A step
            // of 25 passes unless it exceeds the maximum step.
            if (step.StepSize == null)
            {
                error = MultiskanGO_Domain_Resources.RulesErrorNoValue;
            }
            else if (step.StepSize <= 0)
            {
                error = MultiskanGO_Domain_Resources.RulesErrorStepZero;
            }
            else if (rangeSize < step.StepSize)
            {
                error = MultiskanGO_Domain_Resources.RulesErrorStepBiggerThanRange;
            }
            else if (rangeSize % step.StepSize.Value != 0)
            {
                error = MultiskanGO_Domain_Resources.RulesErrorStepSizeNotEven;
            }
            else if (step.StepSize.Value > stepWavelengthMax)
            {
                error = string.Format(MultiskanGO_Domain_Resources.RulesErrorWavelengthStepOverMax, stepWavelengthMax);
            }

            if (error != null)
            {
                errors.Add(new ValidationError
                {
                    Category = ValidationErrorCategory.InstrumentCapability,
                    Severity = Severity.Error,
                    Property = "StepSize",
                    Message = error,
                    StepId = step.Id
                });
            }

            return error == null;
        }

        /// <summary>
        /// Gets the photometric multi wavelength limit for multiskan go
        /// </summary>
        /// <param name="excitationWavelengthMin">minimum WL</param>
        /// <param name="excitationWavelengthMax">maximum WL</param>
        private void GetPhotometricMultiWLWaveLengthLimits(out int excitationWavelengthMin, out int excitationWavelengthMax)
        {
            // Both photometric getters use these same excitation constants, so the
            // multi-wavelength and spectrum ranges are identical.
            excitationWavelengthMin = CommonConst.PHOTOMETRIC_EXCITATION_MIN_NM;
            excitationWavelengthMax = CommonConst.PHOTOMETRIC_EXCITATION_MAX_NM;
        }

        /// <summary>
        /// Gets the photometric single wavelength limit for multiskan go
        /// </summary>
        /// <param name="excitationWavelengthMin">minimum excitation wavelength</param>
        /// <param name="excitationWavelengthMax">maximum excitation wavelength</param>
        /// <param name="stepWavelengthMin">minimum spectrum step</param>
        /// <param name="stepWavelengthMax">maximum spectrum step</param>
        private void GetPhotometricSpectrumWaveLengthLimits(out int excitationWavelengthMin, out int excitationWavelengthMax, out int stepWavelengthMin, out int stepWavelengthMax)
        {
            excitationWavelengthMin = CommonConst.PHOTOMETRIC_EXCITATION_MIN_NM;
            excitationWavelengthMax = CommonConst.PHOTOMETRIC_EXCITATION_MAX_NM;
            // Callers receive the minimum step through GetWaveLengthLimits. Spectrum validation
            // discards it and checks only the maximum, leaving non-positive steps to the StepZero
            // rule.
            stepWavelengthMin = CommonConst.PHOTOMETRIC_EXCITATION_STEP_MIN_NM;
            stepWavelengthMax = CommonConst.PHOTOMETRIC_EXCITATION_STEP_MAX_NM;
        }
        #endregion
    }
}
