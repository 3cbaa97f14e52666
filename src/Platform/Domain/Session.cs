namespace Brimerel.MIP.Platform.Domain
{
    /// <summary>
    /// One run: the instrument, the protocol and the plate layout it works on.
    /// </summary>
    public class Session
    {
        /// <summary>
        /// The instrument the session is made for.
        /// </summary>
        public Instrument Instrument { get; set; }

        /// <summary>
        /// The protocol to run.
        /// </summary>
        public Protocol Protocol { get; set; }

        /// <summary>
        /// The plates and their contents.
        /// </summary>
        public PlateLayout PlateLayout { get; set; }
    }
}
