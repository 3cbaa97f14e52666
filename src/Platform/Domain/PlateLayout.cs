using System.Collections.Generic;
using System.Linq;

namespace Brimerel.MIP.Platform.Domain
{
    /// <summary>
    /// The plates of a session and what their wells hold.
    /// </summary>
    public class PlateLayout
    {
        /// <summary>
        /// The plates of the layout.
        /// </summary>
        public List<Plate> Plates { get; set; } = new List<Plate>();

        /// <summary>
        /// True when the layout is a cuvette template instead of a microplate.
        /// </summary>
        public bool IsCuvette { get; set; }

        /// <summary>
        /// True when any well of any plate holds a blank.
        /// </summary>
        public bool HasBlankInAnyPlate()
        {
            return Plates.Any(p => p.Wells.Any(w => w.Contents.Any(c => c.IsBlank)));
        }
    }
}
