/*
 * Extends the surface member with a list of subsequent thicknesses and a required reference to the
 * shape aspect that locates them. ReadStep first lets the surface member read its attributes with
 * nesting raised, then parses the parenthesised thickness list and the shape aspect id. DoDebug
 * prints the list inside its own parentheses, followed by the id. TransferData wraps the base
 * transfer with the top-level entity begin and end.
 */
namespace DalneTra.Ifc2x3
{
    using Core = DalneTra.Core;
    using Ifc2x3 = DalneTra.Ifc2x3;
    using Enums = DalneTra.Ifc2x3.Enums;
    using Step = DalneTra.Step;

    public class IfcStructuralSurfaceMemberVarying : IfcStructuralSurfaceMember
    {
        /// <summary>
        /// Null until a list is read; ReadStep creates it only when ReadListBegin succeeds, and
        /// creates a new one on each read.
        /// </summary>
        private ListOf_IfcPositiveLengthMeasure_2_n subsequentThickness;
        private IfcId varyingThicknessLocation;

        public override void DoDebug(ref Core.IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            // List items use their own first flag, so separators inside the list start fresh,
            // independent of the attribute separator state in ds.firstAttrib.
            bool first = true;
            if (DebugListOpen(this.SubsequentThickness, ref ds.firstAttrib))
            {
                foreach (IfcPositiveLengthMeasure field in this.SubsequentThickness)
                {
                    Core.IfcType.DebugType(field, ref first);
                }
                System.Console.Write(")");
            }
            DebugIfcId(varyingThicknessLocation, ref ds.firstAttrib);
            if (ds.nesting == 0) System.Console.WriteLine(")");
        }

        public override string TypeString()
        {
            return "IFCSTRUCTURALSURFACEMEMBERVARYING";
        }

        public ListOf_IfcPositiveLengthMeasure_2_n SubsequentThickness
        {
            get
            {
                return this.subsequentThickness;
            }
        }

        public IfcId VaryingThicknessLocation
        {
            get
            {
                return this.varyingThicknessLocation;
            }
        }

        /// <summary>
        /// Resolves the id through ifcDB; it returns null when the id is unset or the stored entity
        /// is not an IfcShapeAspect.
        /// </summary>
        public IfcShapeAspect GetVaryingThicknessLocation()
        {
            if (this.varyingThicknessLocation != null)
                return ifcDB.GetEntity(this.varyingThicknessLocation.DbId) as IfcShapeAspect;
            else
                return null;
        }

        public override void ReadStep(Core.IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            Step.RStepDelimiter delimiter = Step.RStepDelimiter.Komma;
            if (rs.reader.ReadListBegin(Step.RStepOccurrence.Required, delimiter))
            {
                this.subsequentThickness = new ListOf_IfcPositiveLengthMeasure_2_n();
                string attrib;
                bool last = false;
                // Each element is read with KommaParen, and the loop ends once the reader sets
                // last; an element for which ReadAttrib returns false is skipped rather than
                // added.
                while (!last)
                {
                    if (rs.reader.ReadAttrib(Step.RStepOccurrence.Optional, Step.RStepDelimiter.KommaParen, out attrib, ref last)) this.subsequentThickness.Add(new IfcPositiveLengthMeasure(attrib));
                }
                // Takes the separator after the list, a comma here because the location id still
                // follows.
                rs.reader.ReadListEnd(delimiter);
            }

            // The location id is the record's last attribute at this level, so it takes KommaParen
            // only at nesting zero.
            if (rs.reader.nesting == 0) delimiter = Step.RStepDelimiter.KommaParen;

            ReadNextIfcId(rs, Step.RStepOccurrence.Required, delimiter, ref this.varyingThicknessLocation);
        }

        public override void TransferData(Core.IfcTransfer ts)
        {
            if ((ts.nesting == 0) && !ts.EntityBegin(TypeString())) return;
            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;

            if (ts.nesting == 0)
            {
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }

    }
}
