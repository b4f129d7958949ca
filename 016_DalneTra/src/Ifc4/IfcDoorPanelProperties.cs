/*
 * Describes one door panel as a predefined property set: an optional depth, required operation and
 * position enums, an optional normalised width ratio, and a reference to a shape aspect. ReadStep,
 * DoDebug and TransferData each hand the inherited attributes to the base with the nesting counter
 * raised, then process these five in schema order, closing the record only at nesting zero.
 * Transfer runs only when TransferPropertyDefinition allows it and is bracketed by
 * PropertyDefinitionBegin and PropertyDefinitionEnd.
 */
using System;

using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;

/*------------------------------------------------------------------------------
IfcDoorPanelProperties - Ifc4:

ENTITY IfcDoorPanelProperties
    SUBTYPE OF (IfcPreDefinedPropertySet);
    PanelDepth: OPTIONAL IfcPositiveLengthMeasure;
    PanelOperation: IfcDoorPanelOperationEnum;
    PanelWidth: OPTIONAL IfcNormalisedRatioMeasure;
    PanelPosition: IfcDoorPanelPositionEnum;
    ShapeAspectStyle: OPTIONAL IfcShapeAspect;
END_ENTITY;
------------------------------------------------------------------------------*/

namespace DalneTra.Ifc4
{
    public class IfcDoorPanelProperties : IfcPreDefinedPropertySet
    {   private IfcPositiveLengthMeasure panelDepth;
        private IfcDoorPanelOperationEnum panelOperation;
        private IfcNormalisedRatioMeasure panelWidth;
        private IfcDoorPanelPositionEnum panelPosition;
        /// <summary>
        /// Holds a reference id; GetShapeAspectStyle resolves it through ifcDB when it is needed.
        /// </summary>
        private IfcId shapeAspectStyle;

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            IfcType.DebugType(this.panelDepth, ref ds.firstAttrib);
            IfcEntity.DebugEnum(this.panelOperation.ToString(), ref ds.firstAttrib);
            IfcType.DebugType(this.panelWidth, ref ds.firstAttrib);
            IfcEntity.DebugEnum(this.panelPosition.ToString(), ref ds.firstAttrib);
            DebugIfcId(this.shapeAspectStyle, ref ds.firstAttrib);

            if (ds.nesting == 0)
                Console.WriteLine(")");
        } // DoDebug()

        public override string TypeString()  { return("IFCDOORPANELPROPERTIES");  }

        public IfcPositiveLengthMeasure PanelDepth { get {return(this.panelDepth);} }
        public IfcDoorPanelOperationEnum PanelOperation { get {return(this.panelOperation);} }
        public IfcNormalisedRatioMeasure PanelWidth { get {return(this.panelWidth);} }
        public IfcDoorPanelPositionEnum PanelPosition { get {return(this.panelPosition);} }
        public IfcId ShapeAspectStyle { get {return(this.shapeAspectStyle);} }
        /// <summary>
        /// Yields null both for an absent reference and for an entity of another type, since the as
        /// cast returns null on a mismatch.
        /// </summary>
        public IfcShapeAspect GetShapeAspectStyle()
        {   if (this.shapeAspectStyle != null)
                return(ifcDB.GetEntity(this.shapeAspectStyle.DbId) as IfcShapeAspect);

            return(null);
        } // GetShapeAspectStyle()

        public override void ReadStep(IfcReadStruct rs)
        {   rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            RStepDelimiter rsDel = RStepDelimiter.Komma;
            string s;

            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, rsDel, out s))
                this.panelDepth = new IfcPositiveLengthMeasure(s);

            // Read as Required, unlike depth and width; text matching no member makes TryParse set
            // the enum's zero value.
            if (rs.reader.ReadNextEnum(RStepOccurrence.Required, rsDel, out s))
                Enum.TryParse(s, out this.panelOperation);

            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, rsDel, out s))
                this.panelWidth = new IfcNormalisedRatioMeasure(s);

            if (rs.reader.ReadNextEnum(RStepOccurrence.Required, rsDel, out s))
                Enum.TryParse(s, out this.panelPosition);

            // ShapeAspectStyle is the last attribute here, so it takes KommaParen when this class
            // is outermost.
            if (rs.reader.nesting == 0)
                rsDel = RStepDelimiter.KommaParen;

            IfcEntity.ReadNextIfcId(rs, RStepOccurrence.Optional, rsDel, ref this.shapeAspectStyle);
        } // ReadStep()

        public override void TransferData(IfcTransfer ts)
        {   if (!ts.TransferPropertyDefinition())
                return;

            // At nesting zero the definition opens under the type name and the Name value; a false
            // return skips it.
            if ((ts.nesting == 0) && !ts.PropertyDefinitionBegin(this.TypeString(), this.Name.Val))
                return;

            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;

            IfcBase.TypeTransferData(ts, this.panelDepth, "PanelDepth");

            // With IgnoreEnumsNotSet true and panelOperation NOTDEFINED the attribute is left out;
            // with it false every value, NOTDEFINED included, is sent.
            if ((ts.IgnoreEnumsNotSet() == false) || (this.panelOperation != IfcDoorPanelOperationEnum.NOTDEFINED))
                ts.AddEnum("PanelOperation", this.panelOperation.ToString());

            IfcBase.TypeTransferData(ts, this.panelWidth, "PanelWidth");

            if ((ts.IgnoreEnumsNotSet() == false) || (this.panelPosition != IfcDoorPanelPositionEnum.NOTDEFINED))
                ts.AddEnum("PanelPosition", this.panelPosition.ToString());

            // Only the outermost level closes the property definition.
            if (ts.nesting == 0)
                ts.PropertyDefinitionEnd();
        } // TransferData()
    } // class IfcDoorPanelProperties
} // namespace DalneTra.Ifc4
