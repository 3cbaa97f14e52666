/*
 * Layout data for cuvette measurements. The current area is fixed at one point at the origin.
 * Initialization records, for each plate id, the plate's name and the name of the first sample in
 * its first well, and then hands over to the base initialization.
 */
using System;
using System.Collections.Generic;
using Brimerel.MIP.Platform.Common;
using Brimerel.MIP.Platform.Domain;

namespace Brimerel.MIP.Reader.MultiskanGO.Domain
{
    public class CuvetteLayoutData : LayoutData
    {
        public CuvetteLayoutData()
        {
            this.CuvetteInfo = new Dictionary<Guid, Tuple<string, string>>();
        }

        public override List<Point2D> CurrentArea
        {
            get
            {
                return new List<Point2D>() { new Point2D(0, 0) };
            }

            // The assigned value is discarded, so the getter always returns a new single-element
            // list with the origin point.
            set
            {
            }
        }

        public Dictionary<Guid, Tuple<string, string>> CuvetteInfo { get; set; }

        public override bool InitializeLayoutData(PlateLayout plateLayout)
        {
            plateLayout.Plates.ForEach(p =>
            {
                // Only the first well is read, so each plate must have at least one well; a well
                // with no sample is recorded with an empty sample name.
                ReplicateContent cuvetteSample = p.Wells[0].GetFirstSample();
                var sampleName = cuvetteSample == null ? string.Empty : cuvetteSample.Name;
                // Dictionary.Add throws on a duplicate key, so two plates with the same Id, or a
                // second call on the same instance, fail here.
                this.CuvetteInfo.Add(p.Id, Tuple.Create<string, string>(p.Name, sampleName));
            });
            return base.InitializeLayoutData(plateLayout);
        }
    }
}
