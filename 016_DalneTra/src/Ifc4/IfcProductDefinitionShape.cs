using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;

namespace DalneTra.Ifc4
{
    /// <summary>
    /// ENTITY IfcProductDefinitionShape 
    /// 
    /// IfcProductDefinitionShape is the representation set of IfcProduct. IfcProduct can hold multiple shape representations. One for the 'body' of an IfcProduct, one for the footprint 'axis' of an IfcProduct, and even different representations for different representation contexts.
    /// 
    /// NOTE The definition whether a particular representation of an IfcProduct may hold more than one IfcShapeRepresentation is given at the inherited entity IfcProductRepresentation.
    /// </summary>
    public class IfcProductDefinitionShape : IfcProductRepresentation // SUBTYPE OF (IfcProductRepresentation);
    {
        /// <summary>
        /// Adds no attributes; it only closes the output when it is the outermost call.
        /// </summary>
        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            if (ds.nesting == 0)
                Console.WriteLine(")");
        }

        public override string TypeString()
        {
            return "IFCPRODUCTDEFINITIONSHAPE";
        }

        // Public Methods

        public override void ReadStep(IfcReadStruct rs)
        {
            // Nesting is not raised, so the base reads its last list with the closing parenthesis.
            base.ReadStep(rs);
        }

    } // cls

} // ns
