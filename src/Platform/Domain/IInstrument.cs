using System.Collections.Generic;

namespace Brimerel.MIP.Platform.Domain
{
    /// <summary>
    /// An instrument as the execution engine reports it.
    /// </summary>
    public interface IInstrument
    {
        /// <summary>
        /// The instrument's serial number.
        /// </summary>
        string SerialNumber { get; }

        /// <summary>
        /// The measurement methods the instrument offers.
        /// </summary>
        List<MeasurementMethod> GetMeasurementMethods();

        /// <summary>
        /// The measurement technologies the instrument offers.
        /// </summary>
        List<MeasurementTechnologyType> GetMeasurementTechnologyTypes();

        /// <summary>
        /// True when the instrument has a cuvette holder.
        /// </summary>
        bool IsCuvetteInstalled();
    }
}
