using System;
using System.Collections.Generic;
using System.Linq;
using Brimerel.MIP.Platform.Domain;

namespace Brimerel.MIP.Reader.Domain
{
    /// <summary>
    /// Creates the protocol steps that no instrument sets defaults for.
    /// </summary>
    public class DomainStepCreator
    {
        /// <summary>
        /// Creates a step of the given type with a new Id and the name; an area step selects the
        /// wells of the default selection. Other types throw ArgumentOutOfRangeException.
        /// </summary>
        public virtual ProtocolStep CreateProtocolStep(StepType protocolStepType, IEnumerable<WellLocation> defaultAreaSelection, string name = null, int measureGroupSize = 1)
        {
            ProtocolStep step;
            switch (protocolStepType)
            {
                case StepType.Pause:
                    step = new PauseStep { PauseTime = TimeSpan.Zero };
                    break;
                case StepType.PlateIn:
                    step = new PlateInStep();
                    break;
                case StepType.PlateOut:
                    step = new PlateOutStep();
                    break;
                case StepType.Plate:
                    step = new PlateStep();
                    break;
                case StepType.Area:
                    step = new AreaDefinitionStep { SelectedWells = defaultAreaSelection.ToList() };
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(protocolStepType), protocolStepType, "No creator for this step type.");
            }

            step.Id = Guid.NewGuid();
            step.Name = name;
            return step;
        }
    }
}
