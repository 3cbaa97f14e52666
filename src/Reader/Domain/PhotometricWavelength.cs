using System;

namespace Brimerel.MIP.Reader.Domain
{
    /// <summary>
    /// One wavelength a multi-wavelength step reads.
    /// </summary>
    public class PhotometricWavelength
    {
        /// <summary>
        /// Identifies the wavelength within its step.
        /// </summary>
        public Guid Id { get; set; }

        /// <summary>
        /// The wavelength in nanometres.
        /// </summary>
        public int? Wavelength { get; set; }
    }
}
