/*
 * Adds an analysis model's type enum, an optional plane-orientation reference and two optional
 * reference sets to IfcSystem. The record is read in attribute order: the enum, the orientation
 * id, the loadedBy list, then the hasResults list, which closes the entity. References are kept as
 * IfcId values and, for the orientation, resolved through ifcDB on request. Debug printing lists
 * every attribute, including both sets, but the transfer pass writes only predefinedType after the
 * base attributes.
 */
using System;
using System.Runtime.CompilerServices;
using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{
    public class IfcStructuralAnalysisModel : IfcSystem
    {
        /// <summary>
        /// Holds the default member until a parsed value replaces it.
        /// </summary>
        private IfcAnalysisModelTypeEnum predefinedType;
        private IfcId orientationOf2DPlane;
        /// <summary>
        /// Both sets stay null when their lists are absent, because ReadStep creates a set only
        /// after ReadListBegin succeeds.
        /// </summary>
        private SetOf_IfcStructuralLoadGroup_1_n loadedBy;
        private SetOf_IfcStructuralResultGroup_1_n hasResults;

        public override void DoDebug(ref DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            DebugEnum(predefinedType.ToString(), ref (ds.firstAttrib));
            DebugIfcId(orientationOf2DPlane, ref (ds.firstAttrib));

            // first is reset before each list so that each set tracks its own first-entry state,
            // separate from ds.firstAttrib.
            bool first = true;
            // The entries and the closing parenthesis are written only when DebugListOpen returns
            // true for the set.
            if (DebugListOpen(LoadedBy, ref (ds.firstAttrib)))
            {
                foreach (var entry in LoadedBy)
                {
                    DebugIfcId(entry, ref (first));
                }
                Console.Write(")");
            }
            // The reset keeps hasResults' first entry from being treated like a later entry of
            // loadedBy.
            first = true;
            if (DebugListOpen(HasResults, ref (ds.firstAttrib)))
            {
                foreach (var entry in HasResults)
                {
                    DebugIfcId(entry, ref (first));
                }
                Console.Write(")");
            }

            if (0 == ds.nesting)
            {
                Console.WriteLine(")");
                return;
            }
        }

        public override string TypeString()
        {
            return "IFCSTRUCTURALANALYSISMODEL";
        }

        public IfcAnalysisModelTypeEnum PredefinedType
        {
            get
            {
                return this.predefinedType;
            }
        }
        public IfcId OrientationOf2DPlane
        {
            get
            {
                return this.orientationOf2DPlane;
            }
        }
        /// <summary>
        /// Returns null when orientationOf2DPlane is null, or, through the as cast, when the stored
        /// entity is not an IfcAxis2Placement3D.
        /// </summary>
        public IfcAxis2Placement3D GetOrientationOf2DPlane()
        {
            if (orientationOf2DPlane != null)
            {
                return ifcDB.GetEntity(orientationOf2DPlane.DbId) as IfcAxis2Placement3D;
            }
            else
            {
                return null;
            }
        }
        public SetOf_IfcStructuralLoadGroup_1_n LoadedBy
        {
            get
            {
                return this.loadedBy;
            }
        }
        public SetOf_IfcStructuralResultGroup_1_n HasResults
        {
            get
            {
                return this.hasResults;
            }
        }

        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            
            var delimiter = RStepDelimiter.Komma;

            // The first three attributes always use Komma, because the record continues after each
            // of them.
            if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delimiter, out var attrib))
            {
                Enum.TryParse(attrib, out predefinedType);
            }
            ReadNextIfcId(rs, RStepOccurrence.Optional, delimiter, ref orientationOf2DPlane);
            // A new set is created only when an opening list is found, so an absent list leaves
            // loadedBy null rather than empty.
            if (rs.reader.ReadListBegin(RStepOccurrence.Optional, delimiter))
            {
                loadedBy = new SetOf_IfcStructuralLoadGroup_1_n();
                bool nested = false;
                // The loop ends only when ReadIfcId sets nested to true; calls that return false
                // add nothing but keep looping.
                while (!nested)
                {
                    // Elements are always read with KommaParen, separate from the outer delimiter
                    // that applies after the list.
                    if (ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out var id, ref nested))
                    {
                        loadedBy.Add(id);
                    }
                }
                // delimiter is still Komma here, because loadedBy is never the last attribute.
                rs.reader.ReadListEnd(delimiter);
            }

            // hasResults is the final attribute, so the list end uses KommaParen when this class
            // is the outermost reader.
            if (0 == rs.reader.nesting)
            {
                delimiter = RStepDelimiter.KommaParen;
            }

            // Read the same way as loadedBy; only the delimiter passed to ReadListEnd differs.
            if (rs.reader.ReadListBegin(RStepOccurrence.Optional, delimiter))
            {
                hasResults = new SetOf_IfcStructuralResultGroup_1_n();
                bool nested = false;
                while (!nested)
                {
                    if (ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out var id, ref nested))
                    {
                        hasResults.Add(id);
                    }
                }
                rs.reader.ReadListEnd(delimiter);
            }
        }

        public override void TransferData(IfcTransfer ts)
        {
            if (0 == ts.nesting && !ts.EntityBegin(TypeString()))
            {
                return;
            }

            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;

            // Only the enum is transferred here, and a default value is skipped when unset enums
            // are ignored.
            if (!ts.IgnoreEnumsNotSet() || predefinedType != default(IfcAnalysisModelTypeEnum))
            {
                ts.AddEnum("PredefinedType", predefinedType.ToString());
            }

            if (0 == ts.nesting)
            {
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }
    }
}
