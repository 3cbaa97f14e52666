namespace Brimerel.MIP.Platform.Common
{
    /// <summary>
    /// A point on a two-dimensional grid, such as a position in a plate area.
    /// </summary>
    public class Point2D
    {
        /// <summary>
        /// Creates the point at the given coordinates.
        /// </summary>
        public Point2D(int x, int y)
        {
            X = x;
            Y = y;
        }

        /// <summary>
        /// The horizontal coordinate.
        /// </summary>
        public int X { get; }

        /// <summary>
        /// The vertical coordinate.
        /// </summary>
        public int Y { get; }
    }
}
