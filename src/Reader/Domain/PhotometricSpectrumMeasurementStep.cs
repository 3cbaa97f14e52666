using Brimerel.MIP.Platform.Domain;

namespace Brimerel.MIP.Reader.Domain
{
    /// <summary>
    /// Reads the absorbance over a range of wavelengths.
    /// </summary>
    public class PhotometricSpectrumMeasurementStep : MeasurementStep
    {
        /// <inheritdoc />
        public override StepType Type => StepType.PhotometricSpectrumMeasurement;

        /// <inheritdoc />
        public override MeasurementMethod Method => MeasurementMethod.Spectrum;

        /// <inheritdoc />
        public override MeasurementTechnologyType Technology => MeasurementTechnologyType.Photometric;

        /// <summary>
        /// The first wavelength of the scan in nanometres.
        /// </summary>
        public int? StartWavelength { get; set; }

        /// <summary>
        /// The last wavelength of the scan in nanometres.
        /// </summary>
        public int? EndWavelength { get; set; }

        /// <summary>
        /// The distance between two read wavelengths in nanometres.
        /// </summary>
        public int? StepSize { get; set; }
    }
}
