/*
 * Adds a single predefined type to the attributes of IfcReinforcingElement. It reads, prints and
 * transfers that type after the base attributes. As elsewhere, only the call at nesting 0 closes
 * the record, the printed line or the transfer entity.
 */
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc4
{
    /// <summary>
    /// IfcTendonAnchor
    /// </summary>
    public class IfcTendonAnchor : IfcReinforcingElement
    {
        private IfcTendonAnchorTypeEnum predefinedType;

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            IfcEntity.DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);

            if (ds.nesting == 0) Console.WriteLine(")");
        }
        public override string TypeString()
        {
            return "IFCTENDONANCHOR";
        }
        public IfcTendonAnchorTypeEnum PredefinedType
        {
            get { return predefinedType; }
        }
        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            RStepDelimiter d = RStepDelimiter.Komma;
            // The enum is both the only and the last attribute here, so the delimiter is chosen
            // before the read. The record-closing form is used only when this type is the
            // outermost being read.
            if (rs.reader.nesting == 0) d = RStepDelimiter.KommaParen;
            String value;
            if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, d, out value))
                Enum.TryParse(value, out predefinedType);

        }
        public override void TransferData(IfcTransfer ts)
        {
            if (ts.nesting == 0 && !ts.EntityBegin(TypeString())) return;

            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;

            // A zero-valued enum is written only when IgnoreEnumsNotSet is off.
            if (!ts.IgnoreEnumsNotSet() || predefinedType != default(IfcTendonAnchorTypeEnum))
                ts.AddEnum("PredefinedType", predefinedType.ToString("G"));

            if (ts.nesting == 0) { TransferAttached(ts); ts.EntityEnd(); }
        }
    }
}
