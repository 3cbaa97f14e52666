/*
 * Wires a session, the module's step creator and its rules together the way the host does.
 * CreateSession builds a one-plate session, AddStep creates a step and registers it in that
 * session's protocol, and Validate runs fresh rules over one step.
 */
using System;
using System.Collections.Generic;
using Brimerel.MIP.Platform.Domain;
using Brimerel.MIP.Reader.MultiskanGO.Domain;

namespace ReaderDomain.Tests
{
    /// <summary>
    /// Joins the module's classes as the host does: a session, steps from the module's creator,
    /// and the module's rules.
    /// </summary>
    internal static class Host
    {
        /// <summary>
        /// The serial SN-1 is what the pre-execution check compares with the connected instrument.
        /// withBlank false leaves only the sample well, and cuvetteTemplate sets IsCuvette on the
        /// layout.
        /// </summary>
        internal static Session CreateSession(bool cuvetteTemplate = false, bool withBlank = true)
        {
            var plate = new Plate { Id = Guid.NewGuid(), Name = "Plate 1" };
            plate.Wells.Add(new Well { Contents = { new ReplicateContent { Name = "Sample 1" } } });
            if (withBlank)
            {
                plate.Wells.Add(new Well { Contents = { new ReplicateContent { Name = "Blank", IsBlank = true } } });
            }

            return new Session
            {
                Instrument = new Instrument
                {
                    Name = "Reader",
                    SerialNumber = "SN-1",
                    MeasurementMethods = { MeasurementMethod.MultiWavelength, MeasurementMethod.Spectrum },
                    MeasurementTechnologyTypes = { MeasurementTechnologyType.Photometric }
                },
                Protocol = new Protocol(),
                PlateLayout = new PlateLayout { Plates = { plate }, IsCuvette = cuvetteTemplate }
            };
        }

        internal static T AddStep<T>(Session session, StepType type) where T : ProtocolStep
        {
            // The cast throws when the creator returns another class for the StepType. The single
            // well location becomes an area step's SelectedWells, and the name is the StepType's
            // name, such as "Shake".
            var step = (T)new DomainStepCreator().CreateProtocolStep(type, new[] { new WellLocation { Row = 1, Column = 2 } }, type.ToString());
            session.Protocol.ProtocolSteps.Add(step);
            return step;
        }

        internal static List<ValidationError> Validate(Session session, IProtocolStep step, out bool valid)
        {
            var errors = new List<ValidationError>();
            // New rules are made on every call, so changes made to the session between calls, such
            // as the cuvette flag or an added blank, are seen.
            valid = new ProtocolRules(session).ValidateStep(step, errors);
            return errors;
        }

        /// <summary>
        /// The findings as "Property: Message" lines, in the order they came back.
        /// </summary>
        internal static string Describe(List<ValidationError> errors)
        {
            // An empty list gives an empty string, which the tests expect for a valid step.
            return string.Join("\n", errors.ConvertAll(e => $"{e.Property}: {e.Message}"));
        }
    }
}
