namespace Brimerel.MIP.Reader.Domain
{
    /// <summary>
    /// What follows the end of a shake.
    /// </summary>
    public enum ShakeEndType
    {
        ImmediateMeasurement
    }
}
