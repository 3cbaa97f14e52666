using System.Collections.Generic;

namespace Brimerel.MIP.Platform.Domain
{
    /// <summary>
    /// The configuration of the instrument a session is made for.
    /// </summary>
    public class Instrument : IInstrument
    {
        /// <summary>
        /// The instrument's name.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// The instrument's serial number.
        /// </summary>
        public string SerialNumber { get; set; }

        /// <summary>
        /// The measurement methods the instrument offers.
        /// </summary>
        public List<MeasurementMethod> MeasurementMethods { get; set; } = new List<MeasurementMethod>();

        /// <summary>
        /// The measurement technologies the instrument offers.
        /// </summary>
        public List<MeasurementTechnologyType> MeasurementTechnologyTypes { get; set; } = new List<MeasurementTechnologyType>();

        /// <summary>
        /// True when the instrument has a cuvette holder.
        /// </summary>
        public bool CuvetteInstalled { get; set; }

        /// <summary>
        /// The measurement methods the instrument offers.
        /// </summary>
        public List<MeasurementMethod> GetMeasurementMethods()
        {
            return MeasurementMethods;
        }

        /// <summary>
        /// The measurement technologies the instrument offers.
        /// </summary>
        public List<MeasurementTechnologyType> GetMeasurementTechnologyTypes()
        {
            return MeasurementTechnologyTypes;
        }

        /// <summary>
        /// True when the instrument has a cuvette holder.
        /// </summary>
        public bool IsCuvetteInstalled()
        {
            return CuvetteInstalled;
        }
    }
}
