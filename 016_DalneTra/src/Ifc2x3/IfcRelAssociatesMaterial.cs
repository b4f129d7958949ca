using System;
using System.Linq;
using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;


namespace DalneTra.Ifc2x3
{
    /// <remarks>
    /// Definition from IFC2x3: The objectified relationship between the IfcMaterial and any object to which this material, material list or material productivity has been associated, e.g. IfcElement, IfcTypeObject.
    /// </remarks>
    public class IfcRelAssociatesMaterial : IfcRelAssociates
    {
        /// <remarks>
        /// Definition from IFC2x3: Material reference that defines the materials assigned to the associated IfcRoot instances.
        /// </remarks>
        private IfcMaterialSelect relatingMaterial;

        /// <summary>
        /// Inherited attributes print first, and the closing parenthesis is written only at nesting
        /// zero.
        /// </summary>
        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            DebugSelect(relatingMaterial, ref ds.firstAttrib);
            if (ds.nesting == 0)
                Console.WriteLine(")");
        }
        public override string TypeString()
        {
            return "IFCRELASSOCIATESMATERIAL";
        }
        public IfcMaterialSelect RelatingMaterial
        {
            get { return relatingMaterial; }
        }
        /// <summary>
        /// The material select is the last attribute, so it gets the closing-parenthesis delimiter
        /// when this is the outermost class.
        /// </summary>
        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter delimiter = RStepDelimiter.Komma;
            if (rs.reader.nesting == 0)
                delimiter = RStepDelimiter.KommaParen;
            IfcBase ifcBase;
            // A failed read leaves relatingMaterial null.
            if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Required, delimiter, out ifcBase))
                relatingMaterial = new IfcMaterialSelect(ifcBase);
        }
    }
}
