namespace Brimerel.MIP.Reader.Domain
{
    /// <summary>
    /// The movement the plate makes while it is shaken.
    /// </summary>
    public enum ShakeType
    {
        LinearVertical,
        Orbital
    }
}
