/*
 * Answers protocol capability queries for this instrument with fixed values. Features reported as
 * not adjustable or not selectable come paired with value getters that throw a plain Exception
 * when read, so callers must check the flag before asking for a value. Every property ignores
 * instrument state and returns the same result on every call.
 */
using System;
using Brimerel.MIP.Platform.Domain;

namespace Brimerel.MIP.Reader.MultiskanGO.Domain
{
    public class ProtocolCapabilityKnowledge : IProtocolCapabilityKnowledge
    {
        public PrecisionMeasurementModeType PrecisionMeasurementModeType => PrecisionMeasurementModeType.BestMeasurementPrecision;

        #region General step
        public bool IsExecutionOrderAdjustable => false;
        public bool IsSettleDelaySelectable => false;
        public bool IsWellIntervalAdjustable => false;
        /// <summary>
        /// All four well-interval values throw when read, matching IsWellIntervalAdjustable being
        /// false.
        /// </summary>
        public int WellIntervalMsMin { get { throw new Exception("Value not selectable"); } }
        public int WellIntervalMsMax { get { throw new Exception("Value not selectable"); } }
        public int WellIntervalMsDefault { get { throw new Exception("Value not selectable"); } }
        public int WellIntervalMsStep { get { throw new Exception("Value not selectable"); } }
        public bool IsSamplingTimeAdjustable => false;
        #endregion

        #region Photometric step

        public bool IsDynamicRangeAdjustable => true;
        public bool IsMeasurementIntervalAdjustable => false;
        public bool IsShakeEndTimeModifyVisible => true;
        public bool IsLagTimeAdjustable => false;
        public bool IsGasAtmosphereCheckSelectable => false;
        #endregion
        #region Shake step

        public bool AreShakeSpeedPresetsAvailable => true;
        /// <summary>
        /// Shake frequency and shaking force are not selectable, so reading the default speed or
        /// the default force throws.
        /// </summary>
        public bool IsShakeFrequencySelectable => false;
        public int DefaultShakeSpeedRPM { get { throw new Exception("Value not selectable"); } }
        public bool IsShakingForceSelectable => false;
        public int DefaultShakingForce { get { throw new Exception("Value not selectable"); } }
        #endregion

        #region Common
        public bool IsMeasurementGroupSizeSelectable => false;

        public bool IsSmallerApertureSelectable => false;
        /// <summary>
        /// Like the other values that are not selectable, the fill limit throws when read.
        /// </summary>
        public uint WellMaxFillLimit { get { throw new Exception("Value not selectable"); } }
        public bool IsFilterPairs => false;

        /// <summary>
        /// The step argument is ignored, so path-length correction counts as selectable for every
        /// step type.
        /// </summary>
        public bool IsPathLengthCorrectionSelectable(IProtocolStep step)
        {
            return true;
        }
        #endregion
    }
}
