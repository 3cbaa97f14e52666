using System.Collections.Generic;
using Brimerel.MIP.Platform.Domain;

namespace Brimerel.MIP.Reader.Domain
{
    /// <summary>
    /// Reads the absorbance at each of its wavelengths.
    /// </summary>
    public class PhotometricMultiWavelengthMeasurementStep : MeasurementStep
    {
        /// <inheritdoc />
        public override StepType Type => StepType.PhotometricMultiWavelengthMeasurement;

        /// <inheritdoc />
        public override MeasurementMethod Method => MeasurementMethod.MultiWavelength;

        /// <inheritdoc />
        public override MeasurementTechnologyType Technology => MeasurementTechnologyType.Photometric;

        /// <summary>
        /// The wavelengths the step reads.
        /// </summary>
        public List<PhotometricWavelength> Wavelengths { get; set; } = new List<PhotometricWavelength>();
    }
}
