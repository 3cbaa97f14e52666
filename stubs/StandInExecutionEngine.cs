// Stand-in for the instrument's execution engine (the device link), which the host program hands
// in and which is not rebuilt here: it reports as connected the instrument it was made with.
using Brimerel.MIP.Platform.Domain;

namespace Brimerel.MIP.Stubs
{
    /// <summary>
    /// An execution engine whose connected instrument is the one it was made with.
    /// </summary>
    public class StandInExecutionEngine : IExecutionEngine
    {
        private readonly IInstrument connectedInstrument;

        /// <summary>
        /// Creates the engine with the instrument it reports as connected; null for none.
        /// </summary>
        public StandInExecutionEngine(IInstrument connectedInstrument)
        {
            this.connectedInstrument = connectedInstrument;
        }

        /// <inheritdoc />
        public IInstrument GetActualInstrument()
        {
            return connectedInstrument;
        }
    }
}
