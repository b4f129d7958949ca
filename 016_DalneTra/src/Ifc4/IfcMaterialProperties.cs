/*
 * Links a set of extended properties to one material definition through a required id reference.
 * Reading adds that id after the inherited attributes; transfer runs on the property path rather
 * than the entity one, gated by the transfer object and bracketed by PropertyBegin and PropertyEnd
 * at the outermost level.
 */
using System;

using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
    public class IfcMaterialProperties : IfcExtendedProperties
    {
        private IfcId material;

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            DebugIfcId(material, ref ds.firstAttrib);
            if(ds.nesting == 0)
                Console.WriteLine(")");
        }
        public override string TypeString() { return "IFCMATERIALPROPERTIES"; }
        public IfcId Material { get { return material; } }
        public IfcMaterialDefinition GetMaterial()
        {
            return (material == null) ? null : ifcDB.GetEntity(material.DbId) as IfcMaterialDefinition;
        }
        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            RStepDelimiter delimiter = RStepDelimiter.Komma;
            if(rs.reader.nesting == 0)
                delimiter = RStepDelimiter.KommaParen;
            ReadNextIfcId(rs, RStepOccurrence.Required, delimiter, ref material);
        }
        public override void TransferData(IfcTransfer ts)
        {
            // When the transfer object declines properties nothing is written, not even the base
            // data.
            if(ts.TransferProperty() == false)
                return;
            // Only the outermost call opens the property block, labelled with the type string and
            // the inherited name; a false result skips the whole transfer.
            if(ts.nestingProperty == 0)
                if(ts.PropertyBegin(TypeString(), Name.Val) == false)
                    return;
            ts.nestingProperty++;
            base.TransferData(ts);
            ts.nestingProperty--;

            // The block is closed only where it was opened, at nestingProperty 0.
            if(ts.nestingProperty == 0)
                ts.PropertyEnd();
        }
    }
}
