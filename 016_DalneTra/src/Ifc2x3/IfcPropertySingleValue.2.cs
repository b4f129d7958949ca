/*
 * Describes a simple property with one nominal value and an optional unit. ReadStep reads the base
 * attributes with nesting raised, then the value and the unit, each either an id or a named typed
 * value. TransferData sends both as select values inside a property block that only the outermost
 * property level opens.
 */
namespace DalneTra.Ifc2x3
{
    using System;
    using Core;
    using Step;


    public class IfcPropertySingleValue : IfcSimpleProperty
    {
        private IfcValue nominalValue;
        private IfcUnit unit;

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            DebugSelect(nominalValue, ref ds.firstAttrib);
            DebugSelect(unit, ref ds.firstAttrib);
            if (ds.nesting == 0)
                Console.WriteLine(")");
        }

        public override string TypeString()
        {
            return "IFCPROPERTYSINGLEVALUE";
        }
        public IfcValue NominalValue
        {
            get

            {
                return nominalValue;
            }
        }
        public IfcUnit Unit
        {
            get

            {
                return unit;
            }
        }
        public override void ReadStep(Core.IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter d = RStepDelimiter.Komma;
            IfcBase ib;
            if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Optional, d, out ib))
            {
                nominalValue = new IfcValue(ib);
            }
            // The unit is the last attribute. Read as a top-level record, nesting is zero here and
            // the unit may be followed by the closing parenthesis. A subclass that reads on would
            // keep nesting at one, so the unit would use a plain comma.
            if (rs.reader.nesting == 0)
                d = RStepDelimiter.KommaParen;
            if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Optional, d, out ib))
            {
                unit = new IfcUnit(ib);
            }
        }
        public override void TransferData(Core.IfcTransfer ts)
        {
            if (!ts.TransferProperty())
                return;
            if ((ts.nestingProperty == 0) && !ts.PropertyBegin(TypeString(), Name.Val))
                return;
            ts.nestingProperty++;
            base.TransferData(ts);
            ts.nestingProperty--;
            SelectTransferData(ts, nominalValue, "NominalValue");
            SelectTransferData(ts, unit, "Unit");
            if (ts.nestingProperty == 0)
                ts.PropertyEnd();
        }

    }
}
