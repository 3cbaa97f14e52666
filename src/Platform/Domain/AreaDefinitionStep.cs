using System.Collections.Generic;

namespace Brimerel.MIP.Platform.Domain
{
    /// <summary>
    /// Selects the wells that the following steps work on.
    /// </summary>
    public class AreaDefinitionStep : ProtocolStep
    {
        /// <inheritdoc />
        public override StepType Type => StepType.Area;

        /// <summary>
        /// The selected wells.
        /// </summary>
        public List<WellLocation> SelectedWells { get; set; } = new List<WellLocation>();
    }
}
