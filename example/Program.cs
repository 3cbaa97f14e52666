/*
 * Builds a two-well session in code, asks the step creator for one step of each listed type, marks
 * the multi-wavelength step for path length correction, and prints what the rules find for each
 * step and for the protocol root. It then prints the pre-execution check's outcome and findings,
 * and the text for one error code. The rules object is made from the finished session.
 */
using System;
using System.Collections.Generic;
using Brimerel.MIP.Platform.Domain;
using Brimerel.MIP.Reader.Domain;
using Brimerel.MIP.Reader.MultiskanGO.Domain;
using Brimerel.MIP.Stubs;
using DomainStepCreator = Brimerel.MIP.Reader.MultiskanGO.Domain.DomainStepCreator;

namespace Brimerel.MIP.Example
{
    /// <summary>
    /// Does the host program's part: makes a session, takes its steps from the module and runs the
    /// module's rules, pre-execution check and error messages on it.
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            var instrument = new Instrument
            {
                Name = "Reader",
                SerialNumber = "SN-0001",
                MeasurementMethods = { MeasurementMethod.MultiWavelength, MeasurementMethod.Spectrum },
                MeasurementTechnologyTypes = { MeasurementTechnologyType.Photometric }
            };
            var plate = new Plate { Id = Guid.NewGuid(), Name = "Plate 1" };
            // The first well holds a sample that is not a blank.
            plate.Wells.Add(new Well { Contents = { new ReplicateContent { Name = "Sample 1" } } });
            // This blank makes HasBlankInAnyPlate true for the layout.
            plate.Wells.Add(new Well { Contents = { new ReplicateContent { Name = "Blank", IsBlank = true } } });
            var session = new Session
            {
                Instrument = instrument,
                Protocol = new Protocol { MonitoringTemperatureCentiCelsius = 300 },
                PlateLayout = new PlateLayout { Plates = { plate } }
            };

            var creator = new DomainStepCreator();
            // Both wells of row 0 are given to every created step as its default area selection.
            var area = new List<WellLocation> { new WellLocation { Row = 0, Column = 0 }, new WellLocation { Row = 0, Column = 1 } };
            // Steps are added in this order, and the rules later see them in the same order.
            foreach (var type in new[] { StepType.Plate, StepType.PlateIn, StepType.Area, StepType.Shake, StepType.KineticLoop, StepType.PhotometricMultiWavelengthMeasurement, StepType.PhotometricSpectrumMeasurement, StepType.Pause, StepType.PlateOut })
            {
                session.Protocol.ProtocolSteps.Add(creator.CreateProtocolStep(type, area, type.ToString()));
            }

            var multiWavelengthStep = (MeasurementStep)session.Protocol.ProtocolSteps.Find(s => s.Type == StepType.PhotometricMultiWavelengthMeasurement);
            // Without this line the path length correction setting stays at its default of false.
            multiWavelengthStep.PathLenghtCorrection = true;

            var rules = new ProtocolRules(session);
            foreach (var step in session.Protocol.ProtocolSteps)
            {
                // A fresh list for each step, so each step's findings print under that step alone.
                var errors = new List<ValidationError>();
                var valid = rules.ValidateStep(step, errors);
                Console.WriteLine($"Step {step.Name}: {(valid ? "valid" : "invalid")}");
                errors.ForEach(e => Console.WriteLine($"  {e.Severity} {e.Property}: {e.Message}"));
            }

            var rootErrors = new List<ValidationError>();
            Console.WriteLine($"Protocol root: {(rules.ValidateProtocolRoot(session.Protocol, rootErrors) ? "valid" : "invalid")}");
            rootErrors.ForEach(e => Console.WriteLine($"  {e.Severity} {e.Property}: {e.Message}"));

            var information = new List<PreExecutionInformation>();
            var ready = new PreExecutionChecker().Check(new StandInExecutionEngine(instrument), session, false, information);
            Console.WriteLine($"Pre-execution check: {(ready ? "passed" : "failed")}");
            information.ForEach(i => Console.WriteLine($"  {i.Type}: {i.Message}"));

            // Code 1008 is asked for as an error, not a warning, with prefix left at its default
            // of true.
            Console.WriteLine(rules.InstrumentCapability.GetErrorMessage(1008, true, false));
        }
    }
}
