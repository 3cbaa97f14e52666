using System;
using System.Collections.Generic;

namespace Brimerel.MIP.Platform.Domain
{
    /// <summary>
    /// A plate and its wells.
    /// </summary>
    public class Plate
    {
        /// <summary>
        /// Identifies the plate within its layout.
        /// </summary>
        public Guid Id { get; set; }

        /// <summary>
        /// The name shown for the plate.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// The plate's wells.
        /// </summary>
        public List<Well> Wells { get; set; } = new List<Well>();
    }
}
