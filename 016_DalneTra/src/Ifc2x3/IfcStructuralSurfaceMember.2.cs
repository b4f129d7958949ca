/*
 * Holds a structural surface member with a predefined surface type and an optional thickness,
 * added after the inherited member attributes. ReadStep parses the enum and then the thickness,
 * DoDebug prints them in that order, and TransferData sends both after the base data.
 * IfcStructuralSurfaceMemberVarying extends it and reads its own attributes after these.
 */
namespace DalneTra.Ifc2x3
{
    using Step = DalneTra.Step;
    using Core = DalneTra.Core;
    using Ifc2x3 = DalneTra.Ifc2x3;
    using Enums = DalneTra.Ifc2x3.Enums;

    public class IfcStructuralSurfaceMember : IfcStructuralMember
    {
        /// <summary>
        /// Left at zero when the enum is absent or its text matches no member name.
        /// </summary>
        private DalneTra.Ifc2x3.Enums.IfcStructuralSurfaceTypeEnum predefinedType;
        private IfcPositiveLengthMeasure thickness;

        public override void DoDebug(ref Core.IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
            Core.IfcType.DebugType(thickness, ref ds.firstAttrib);
            if (ds.nesting == 0) System.Console.WriteLine(")");
        }

        public override string TypeString()
        {
            return "IFCSTRUCTURALSURFACEMEMBER";
        }

        public DalneTra.Ifc2x3.Enums.IfcStructuralSurfaceTypeEnum PredefinedType
        {
            get
            {
                return this.predefinedType;
            }
        }

        public IfcPositiveLengthMeasure Thickness
        {
            get
            {
                return this.thickness;
            }
        }

        public override void ReadStep(Core.IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            Step.RStepDelimiter delimiter = Step.RStepDelimiter.Komma;
            string attrib;
            // The result of TryParse is not checked, so an unknown name leaves the field at its
            // default.
            if (rs.reader.ReadNextEnum(Step.RStepOccurrence.Required, delimiter, out attrib)) System.Enum.TryParse(attrib, out this.predefinedType);

            // Thickness is the last attribute at this level, so at nesting zero it is read with
            // KommaParen to close the record; when the varying subclass is reading, it ends with a
            // comma instead.
            if (rs.reader.nesting == 0) delimiter = Step.RStepDelimiter.KommaParen;

            if (rs.reader.ReadNextAttrib(Step.RStepOccurrence.Optional, delimiter, out attrib)) this.thickness = new IfcPositiveLengthMeasure(attrib);
        }

        public override void TransferData(Core.IfcTransfer ts)
        {
            if ((ts.nesting == 0) && !ts.EntityBegin(TypeString())) return;
            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;

            // With IgnoreEnumsNotSet on, a zero predefined type is left out of the transfer.
            if (!ts.IgnoreEnumsNotSet() || (this.predefinedType != 0)) ts.AddEnum("PredefinedType", this.predefinedType.ToString("G"));
            TypeTransferData(ts, this.thickness, "Thickness");

            if (ts.nesting == 0)
            {
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }

    }
}
