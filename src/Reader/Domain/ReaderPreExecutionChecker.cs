using System;
using System.Collections.Generic;
using Brimerel.MIP.Platform.Domain;

namespace Brimerel.MIP.Reader.Domain
{
    /// <summary>
    /// Checks a session before it runs, with the instrument's own rules.
    /// </summary>
    public class ReaderPreExecutionChecker<TRules> where TRules : ReaderProtocolRules
    {
        /// <summary>
        /// Makes the rules for the session and runs the check, adding what fails to the list.
        /// </summary>
        public bool Check(IExecutionEngine engine, Session session, bool checkPlateBeforeExecution, List<PreExecutionInformation> information)
        {
            var rules = (TRules)Activator.CreateInstance(typeof(TRules), session);
            return Check(engine, session, rules, checkPlateBeforeExecution, information);
        }

        /// <summary>
        /// An error when no instrument is connected, or when it is not the session's instrument.
        /// </summary>
        protected virtual bool Check(IExecutionEngine engine, Session session, TRules rules, bool checkPlateBeforeExecution, List<PreExecutionInformation> information)
        {
            var actualInstrument = engine.GetActualInstrument();
            string message = null;
            if (actualInstrument == null)
            {
                message = "No instrument is connected.";
            }
            else if (actualInstrument.SerialNumber != session.Instrument.SerialNumber)
            {
                message = $"The connected instrument {actualInstrument.SerialNumber} is not the session's instrument {session.Instrument.SerialNumber}.";
            }

            if (message == null)
            {
                return true;
            }

            information.Add(new PreExecutionInformation(PreExecutionInformationType.Error) { Message = message });
            return false;
        }
    }
}
