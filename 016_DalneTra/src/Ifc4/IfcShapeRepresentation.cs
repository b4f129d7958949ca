using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;

namespace DalneTra.Ifc4
{
    /// <summary>
    /// An IfcShapeRepresentation represents a specific aspect of a product shape. Product shape may be defined by a single (multiple) shape 
    /// aspect(s), each of which may be assigned one or more geometric representations.
    ///
    /// The IfcProductDefinitionShape in which a IfcShapeRepresentation participates, provides the information related to the use of 
    /// that shape for its use with a generic elements.
    ///
    /// The IfcShapeRepresentation provides the information related to the specific representation forms that are being used to define a 
    /// shape aspect.
    ///
    /// In some instances, there may be only a single IfcShapeRepresentation used by a building element. In this case the 
    /// IfcShapeRepresentation shall have the RepresentationIdentifier = 'Body'.
    /// 
    /// HISTORY  New entity in IFC Release 1.0
    /// IFC 4: Renamed attribute inherited from  IfcRepresentation (previously RepresentationContext replaced by ContextOfItems). 
    /// Attribute renamed form RepresentationType to RepresentationIdentifier.Type (attribute is inherited from  IfcRepresentation). 
    /// </summary>
    public class IfcShapeRepresentation : IfcShapeModel
    {
        // attributes, none new declared in this class

        public override void DoDebug(ref DebugStruct ds)
        {
            // Nested call so the base leaves the line open for this class to close.
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            // Unlike its parent, this class closes the debug record with a parenthesis at the
            // outermost level.
            if (ds.nesting == 0)
            {
                Console.WriteLine(")");
            }

        }
          public override string TypeString()
        { return "IFCSHAPEREPRESENTATION"; }

        /// <summary>
        /// No own attributes; the base reads the whole record, and the record's nesting is left as
        /// the caller set it.
        /// </summary>
        public override void ReadStep(IfcReadStruct rs)
        {
            base.ReadStep(rs);
        }
    }
}
