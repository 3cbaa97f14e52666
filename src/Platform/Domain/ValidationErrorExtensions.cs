using System.Collections.Generic;
using System.Linq;

namespace Brimerel.MIP.Platform.Domain
{
    /// <summary>
    /// Helpers for lists of validation errors.
    /// </summary>
    public static class ValidationErrorExtensions
    {
        /// <summary>
        /// Sorts the list in place, errors before warnings, keeping the order within each, and
        /// returns it.
        /// </summary>
        public static List<ValidationError> SortBySeverity(this List<ValidationError> errors)
        {
            var sorted = errors.OrderBy(e => e.Severity).ToList();
            errors.Clear();
            errors.AddRange(sorted);
            return errors;
        }
    }
}
