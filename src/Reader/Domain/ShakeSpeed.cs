namespace Brimerel.MIP.Reader.Domain
{
    /// <summary>
    /// The shake speed presets.
    /// </summary>
    public enum ShakeSpeed
    {
        Slow,
        Normal,
        Fast,

        /// <summary>
        /// The low tier, 5 Hz at 15 mm, which is the Slow preset.
        /// </summary>
        Low900RPM = Slow
    }
}
