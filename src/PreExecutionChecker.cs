/*
 * Runs this instrument's rule validation before the shared reader checks, and runs the shared
 * checks only if the rules pass, so either failure returns false.
 */
using System.Collections.Generic;
using Brimerel.MIP.Platform.Domain;
using Brimerel.MIP.Reader.Domain;

namespace Brimerel.MIP.Reader.MultiskanGO.Domain
{
    public class PreExecutionChecker : ReaderPreExecutionChecker<ProtocolRules>        
    {
        protected override bool Check(IExecutionEngine engine, Session session, ProtocolRules rules, bool checkPlateBeforeExecution, List<PreExecutionInformation> information)
        {
            // The actual instrument comes from the engine, and the same information list goes to
            // both stages, so it collects messages from each stage that runs.
            var returnValue = rules.PreExecutionValidate(engine.GetActualInstrument(), checkPlateBeforeExecution, information);

            if (returnValue)
            {
                returnValue = base.Check(engine, session, rules, checkPlateBeforeExecution, information);
            }

            return returnValue;
        }
    }
}
