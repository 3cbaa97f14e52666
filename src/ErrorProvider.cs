/*
 * Error provider that loads its message texts from this module's resource manager through the
 * shared base class.
 */
using Brimerel.MIP.Platform.Domain;
using Brimerel.MIP.Reader.MultiskanGO.Domain.Resources;

namespace Brimerel.MIP.Reader.MultiskanGO.Domain
{
    public class ErrorProvider : ErrorProviderBase
    {
        public ErrorProvider()
            : base(MultiskanGO_Domain_Resources.ResourceManager)
        {
        }
    }
}
