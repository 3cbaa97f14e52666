using System.Collections.Generic;

namespace Brimerel.MIP.Platform.Domain
{
    /// <summary>
    /// The steps to run and the settings that apply to the whole run.
    /// </summary>
    public class Protocol
    {
        /// <summary>
        /// The protocol's steps in the order they run.
        /// </summary>
        public List<ProtocolStep> ProtocolSteps { get; set; } = new List<ProtocolStep>();

        /// <summary>
        /// The monitoring temperature in hundredths of a degree Celsius; null when monitoring is off.
        /// </summary>
        public int? MonitoringTemperatureCentiCelsius { get; set; }
    }
}
