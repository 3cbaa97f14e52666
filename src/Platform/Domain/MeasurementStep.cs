using System.Collections.Generic;
using System.Linq;

namespace Brimerel.MIP.Platform.Domain
{
    /// <summary>
    /// Base of the steps that take a measurement.
    /// </summary>
    public abstract class MeasurementStep : ProtocolStep
    {
        /// <summary>
        /// Number of kinetic reads the step takes.
        /// </summary>
        public int KineticCount { get; set; }

        /// <summary>
        /// True when the kinetic reads follow one another without a pause.
        /// </summary>
        public bool ContinuousMode { get; set; }

        /// <summary>
        /// True when path length correction is applied to the results.
        /// </summary>
        public bool PathLenghtCorrection { get; set; }

        /// <summary>
        /// Number of points read in each well.
        /// </summary>
        public int PointsPerWell { get; set; }

        /// <summary>
        /// The measurement method the step uses.
        /// </summary>
        public abstract MeasurementMethod Method { get; }

        /// <summary>
        /// The measurement technology the step uses.
        /// </summary>
        public abstract MeasurementTechnologyType Technology { get; }

        /// <summary>
        /// Makes the step read a single point in each well.
        /// </summary>
        public void SetSinglePointMeasurement()
        {
            PointsPerWell = 1;
        }

        /// <summary>
        /// True when the instrument offers both the step's method and its technology.
        /// </summary>
        public bool Validate(IEnumerable<MeasurementMethod> methods, IEnumerable<MeasurementTechnologyType> technologies)
        {
            return methods.Contains(Method) && technologies.Contains(Technology);
        }
    }
}
