/*
 * Creates new protocol steps of the MultiskanGO type. Shake, kinetic loop, multi-wavelength and
 * spectrum steps are built here, each with a fresh Guid and default values from CommonConst; every
 * other step type is delegated to the base creator. After either path, any result that is a
 * MeasurementStep is switched to single-point measurement before it is returned, while other step
 * types pass through unchanged.
 */
using Brimerel.MIP.Platform.Domain;
using Brimerel.MIP.Reader.Domain;
using System;
using System.Collections.Generic;
using Brimerel.MIP.Reader.MultiskanGO.Domain.Resources;

namespace Brimerel.MIP.Reader.MultiskanGO.Domain
{
    public class DomainStepCreator : Reader.Domain.DomainStepCreator
    {
        /// <summary>
        /// defaultAreaSelection and measureGroupSize reach only the base call; the four step types
        /// built here ignore them.
        /// </summary>
        public override ProtocolStep CreateProtocolStep(StepType protocolStepType, IEnumerable<WellLocation> defaultAreaSelection, string name = null, int measureGroupSize = 1)
        {
            ProtocolStep step = null;
            switch (protocolStepType)
            {
                case StepType.Shake:
                    step = new ShakeStep
                    {
                        Id = Guid.NewGuid(),
                        Name = name,
                        Speed = CommonConst.DEFAULT_SHAKE_SPEED,
                        ShakeDuration = CommonConst.SHAKE_DURATION_DEFAULT,
                        OffTime = CommonConst.SHAKE_OFF_TIME_DEFAULT,
                        OnTime = CommonConst.SHAKE_ON_TIME_DEFAULT,
                        ShakeEnd = CommonConst.DEFAULT_SHAKE_END_TYPE,
                        ShakeType = CommonConst.DEFAULT_SHAKE_TYPE
                    };
                    break;

                case StepType.KineticLoop:
                    // The loop starts with 10 iterations, a zero interval, background shaking off
                    // but set to continuous, and a shake on and off time of five seconds each.
                    step = new KineticLoopStep
                    {
                        Id = Guid.NewGuid(),
                        LoopCount = CommonConst.DEFAULT_KINETIC_LOOP_COUNT,
                        IterationInterval = CommonConst.DEFAULT_KINETIC_INTERVAL,
                        TotalDuration = null,
                        ShakeSpeed = CommonConst.DEFAULT_SHAKE_SPEED,
                        BackGroundShake = CommonConst.DEFAULT_KINETIC_LOOP_BACKGROUND_SHAKE_ON,
                        IsContinuousShake = CommonConst.DEFAULT_KINETIC_LOOP_BACKGROUND_SHAKE_CONTINUOUS,
                        ShakeOnTime = CommonConst.SHAKE_ON_TIME_DEFAULT,
                        ShakeOffTime = CommonConst.SHAKE_OFF_TIME_DEFAULT,
                        Name = name
                    };
                    break;

                case StepType.PhotometricMultiWavelengthMeasurement:
                    // New multi-wavelength steps start with one kinetic count in continuous mode,
                    // and one 260 nm wavelength is added to the Wavelengths collection, which must
                    // already exist once the step is constructed.
                    step = new PhotometricMultiWavelengthMeasurementStep { Id = Guid.NewGuid(), Name = name, KineticCount = 1, ContinuousMode = true };
                    (step as PhotometricMultiWavelengthMeasurementStep).Wavelengths.Add(new PhotometricWavelength { Id = Guid.NewGuid(), Wavelength = CommonConst.PHOTOMETRIC_EXCITATION_DEFAULT_NM });
                    break;

                case StepType.PhotometricSpectrumMeasurement:
                    // The spectrum covers 300 to 800 nm in 1 nm steps, with a single kinetic count
                    // in continuous mode.
                    step = new PhotometricSpectrumMeasurementStep
                    {
                        Id = Guid.NewGuid(),
                        Name = name,
                        KineticCount = 1,
                        StartWavelength = CommonConst.PHOTOMETRIC_EXCITATION_START_DEFAULT_NM,
                        EndWavelength = CommonConst.PHOTOMETRIC_EXCITATION_END_DEFAULT_NM,
                        StepSize = CommonConst.PHOTOMETRIC_EXCITATION_STEP_DEFAULT_NM,
                        ContinuousMode = true
                    };
                    break;
                default:
                    // The base creator receives every argument unchanged, and its result still
                    // gets the single-point setting below if it is a MeasurementStep.
                    step = base.CreateProtocolStep(protocolStepType, defaultAreaSelection, name, measureGroupSize);
                    break;
            }

            (step as MeasurementStep)?.SetSinglePointMeasurement();
            return step;
        }
    }
}
