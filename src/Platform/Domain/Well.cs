using System.Collections.Generic;
using System.Linq;

namespace Brimerel.MIP.Platform.Domain
{
    /// <summary>
    /// A well and what it holds.
    /// </summary>
    public class Well
    {
        /// <summary>
        /// The samples and blanks in the well.
        /// </summary>
        public List<ReplicateContent> Contents { get; set; } = new List<ReplicateContent>();

        /// <summary>
        /// The first content that is not a blank, or null.
        /// </summary>
        public ReplicateContent GetFirstSample()
        {
            return Contents.FirstOrDefault(c => !c.IsBlank);
        }
    }
}
