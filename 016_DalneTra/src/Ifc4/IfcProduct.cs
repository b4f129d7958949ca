using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;

namespace DalneTra.Ifc4
{
    /// <summary>
    /// ENTITY IfcProduct
    /// IfcProduct is a physical or virtual thing that is uniquely identified in the project and that provides certain properties describing the product and its behaviour.
    /// NOTE:  Products are the intent of a project to be designed, analyzed, produced, and/or were produced by humans, can be either 'Physical' or 'VIRTUAL'. Products always include a set of properties that either describe the product or its individual performance characteristics.
    /// 
    /// HISTORY New entity in IFC1.0
    /// IFC 2x Edition 3 Changes:IFC2x Edition 3 changed the designation of this entity from a 'Subtype of IfcRoot' to a 'Subtype of IfcObject'
    ///
    /// Attribute Definition:
    /// ObjectPlacement : Placement of the object in space, typically with a local coordinate system. May reference either an absolute placement (IfcLocalPlacement) or a placement relative to the placement of another product (IfcGridPlacement)
    /// Representation : Reference to the representation of the product.
    /// 
    /// Formal Propositions:
    /// WR1  AllAssigned : If not used as Type object, all instances of IfcProduct shall be assigned by an IfcRelAssignsToProduct to an IfcProductDefinitionShape.
    /// </summary>
    public class IfcProduct : IfcObject
    {

        private IfcId objectPlacement;
        private IfcId representation; // : OPTIONAL IfcProductRepresentationSelect;


        /// <summary>
        /// Both references print even when null; DebugIfcId handles the unset case.
        /// </summary>
        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            DebugIfcId(objectPlacement, ref ds.firstAttrib);
            DebugIfcId(representation, ref ds.firstAttrib);

            if (ds.nesting == 0)
                Console.WriteLine(" ... ");
        }

        public override string TypeString()
        {
            return "IFCPRODUCT";
        }

        // Public Properties

        public IfcId ObjectPlacement { get { return objectPlacement; } }

        // Public Methods
        public IfcObjectPlacement GetObjectPlacement()
        {
            if (objectPlacement != null)
                return ifcDB.GetEntity(objectPlacement.DbId) as IfcObjectPlacement;
            return null;
        }

        public IfcId Representation { get { return representation; } }
        /// <summary>
        /// Returns null when no representation is set or when the referenced entity is not an
        /// IfcProductRepresentation.
        /// </summary>
        public IfcProductRepresentation GetRepresentation()
        {
            if (representation != null)
                return ifcDB.GetEntity(representation.DbId) as IfcProductRepresentation;
            return null;
        }

        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            // The placement is never the last attribute of this entity, so it always ends with a
            // comma.
            RStepDelimiter delim = RStepDelimiter.Komma;
            ReadNextIfcId(rs, RStepOccurrence.Optional, delim, ref objectPlacement);

            if (rs.reader.nesting == 0)
                delim = RStepDelimiter.KommaParen;

            // The representation ends the record when nesting is 0, so it consumes the closing
            // parenthesis.
            ReadNextIfcId(rs, RStepOccurrence.Optional, delim, ref representation);
        }

        /// <summary>
        /// At nesting 0 nothing is exported; the product adds no transfer data beyond the base.
        /// </summary>
        public override void TransferData(IfcTransfer ts)
        {
            if (ts.nesting == 0)
                return;

            base.TransferData(ts);
        }
    } // cls

} // ns
