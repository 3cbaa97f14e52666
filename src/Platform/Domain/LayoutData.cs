using System.Collections.Generic;
using Brimerel.MIP.Platform.Common;

namespace Brimerel.MIP.Platform.Domain
{
    /// <summary>
    /// What the host keeps of a plate layout to show and measure it.
    /// </summary>
    public class LayoutData
    {
        /// <summary>
        /// The points of the area currently in use.
        /// </summary>
        public virtual List<Point2D> CurrentArea { get; set; } = new List<Point2D>();

        /// <summary>
        /// The layout this data was initialized with.
        /// </summary>
        public PlateLayout PlateLayout { get; private set; }

        /// <summary>
        /// Keeps the layout and returns true.
        /// </summary>
        public virtual bool InitializeLayoutData(PlateLayout plateLayout)
        {
            PlateLayout = plateLayout;
            return true;
        }
    }
}
