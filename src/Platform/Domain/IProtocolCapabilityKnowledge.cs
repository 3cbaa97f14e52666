namespace Brimerel.MIP.Platform.Domain
{
    /// <summary>
    /// Which protocol settings the editor may offer for an instrument. Members for settings that
    /// can't be selected may throw when read.
    /// </summary>
    public interface IProtocolCapabilityKnowledge
    {
        /// <summary>
        /// The precision mode the instrument measures in.
        /// </summary>
        PrecisionMeasurementModeType PrecisionMeasurementModeType { get; }

        /// <summary>
        /// True when the order in which wells are executed can be changed.
        /// </summary>
        bool IsExecutionOrderAdjustable { get; }

        /// <summary>
        /// True when a settle delay can be selected.
        /// </summary>
        bool IsSettleDelaySelectable { get; }

        /// <summary>
        /// True when the interval between wells can be changed.
        /// </summary>
        bool IsWellIntervalAdjustable { get; }

        /// <summary>
        /// Smallest well interval in milliseconds.
        /// </summary>
        int WellIntervalMsMin { get; }

        /// <summary>
        /// Largest well interval in milliseconds.
        /// </summary>
        int WellIntervalMsMax { get; }

        /// <summary>
        /// Default well interval in milliseconds.
        /// </summary>
        int WellIntervalMsDefault { get; }

        /// <summary>
        /// Increment of the well interval in milliseconds.
        /// </summary>
        int WellIntervalMsStep { get; }

        /// <summary>
        /// True when the sampling time can be changed.
        /// </summary>
        bool IsSamplingTimeAdjustable { get; }

        /// <summary>
        /// True when the dynamic range can be changed.
        /// </summary>
        bool IsDynamicRangeAdjustable { get; }

        /// <summary>
        /// True when the measurement interval can be changed.
        /// </summary>
        bool IsMeasurementIntervalAdjustable { get; }

        /// <summary>
        /// True when the shake end time setting is shown.
        /// </summary>
        bool IsShakeEndTimeModifyVisible { get; }

        /// <summary>
        /// True when the lag time can be changed.
        /// </summary>
        bool IsLagTimeAdjustable { get; }

        /// <summary>
        /// True when a gas atmosphere check can be selected.
        /// </summary>
        bool IsGasAtmosphereCheckSelectable { get; }

        /// <summary>
        /// True when shake speeds are chosen from presets.
        /// </summary>
        bool AreShakeSpeedPresetsAvailable { get; }

        /// <summary>
        /// True when the shake frequency can be selected.
        /// </summary>
        bool IsShakeFrequencySelectable { get; }

        /// <summary>
        /// Default shake speed in RPM.
        /// </summary>
        int DefaultShakeSpeedRPM { get; }

        /// <summary>
        /// True when the shaking force can be selected.
        /// </summary>
        bool IsShakingForceSelectable { get; }

        /// <summary>
        /// Default shaking force.
        /// </summary>
        int DefaultShakingForce { get; }

        /// <summary>
        /// True when the measurement group size can be selected.
        /// </summary>
        bool IsMeasurementGroupSizeSelectable { get; }

        /// <summary>
        /// True when a smaller aperture can be selected.
        /// </summary>
        bool IsSmallerApertureSelectable { get; }

        /// <summary>
        /// Largest fill volume of a well.
        /// </summary>
        uint WellMaxFillLimit { get; }

        /// <summary>
        /// True when filters are set in pairs.
        /// </summary>
        bool IsFilterPairs { get; }

        /// <summary>
        /// True when path length correction can be selected for the step.
        /// </summary>
        bool IsPathLengthCorrectionSelectable(IProtocolStep step);
    }
}
