/*
 * Carries the thirteen optional attributes of a door lining property set: depths, thicknesses,
 * offsets, and a reference to a shape aspect. ReadStep, DoDebug and TransferData each let the base
 * handle the inherited attributes with the nesting counter raised, then process this class's own
 * attributes in schema order, and only the outermost level closes the STEP record or the debug
 * line. Transfer differs from an entity's: it is gated by TransferPropertyDefinition, opened under
 * the type name and the set's Name value, closed with PropertyDefinitionEnd, and sends no attached
 * data. The shape aspect is stored as an id and resolved through the database only when
 * GetShapeAspectStyle is called.
 */
using System;

using DalneTra.Core;
using DalneTra.Step;

/*------------------------------------------------------------------------------
IfcDoorLiningProperties - Ifc4:

 ENTITY IfcDoorLiningProperties
   SUBTYPE OF (IfcPreDefinedPropertySet);
    LiningDepth: OPTIONAL IfcPositiveLengthMeasure;
    LiningThickness: OPTIONAL IfcNonNegativeLengthMeasure;
    ThresholdDepth: OPTIONAL IfcPositiveLengthMeasure;
    ThresholdThickness: OPTIONAL IfcNonNegativeLengthMeasure;
    TransomThickness: OPTIONAL IfcNonNegativeLengthMeasure;
    TransomOffset: OPTIONAL IfcLengthMeasure;
    LiningOffset: OPTIONAL IfcLengthMeasure;
    ThresholdOffset: OPTIONAL IfcLengthMeasure;
    CasingThickness: OPTIONAL IfcPositiveLengthMeasure;
    CasingDepth: OPTIONAL IfcPositiveLengthMeasure;
    ShapeAspectStyle: OPTIONAL IfcShapeAspect;
    LiningToPanelOffsetX: OPTIONAL IfcLengthMeasure;
    LiningToPanelOffsetY: OPTIONAL IfcLengthMeasure;
 END_ENTITY;
------------------------------------------------------------------------------*/

namespace DalneTra.Ifc4
{
    public class IfcDoorLiningProperties : IfcPreDefinedPropertySet
    {   private IfcPositiveLengthMeasure liningDepth;
        private IfcNonNegativeLengthMeasure liningThickness;
        private IfcPositiveLengthMeasure thresholdDepth;
        private IfcNonNegativeLengthMeasure thresholdThickness;
        private IfcNonNegativeLengthMeasure transomThickness;
        private IfcLengthMeasure transomOffset;
        private IfcLengthMeasure liningOffset;
        private IfcLengthMeasure thresholdOffset;
        private IfcPositiveLengthMeasure casingThickness;
        private IfcPositiveLengthMeasure casingDepth;
        /// <summary>
        /// Stored as a reference id rather than an entity; GetShapeAspectStyle looks the entity up
        /// through ifcDB on each call.
        /// </summary>
        private IfcId shapeAspectStyle;
        private IfcLengthMeasure liningToPanelOffsetX;
        private IfcLengthMeasure liningToPanelOffsetY;

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            // Raising nesting keeps the base from printing the closing parenthesis before the
            // lining attributes are listed.
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            IfcType.DebugType(this.liningDepth, ref ds.firstAttrib);
            IfcType.DebugType(this.liningThickness, ref ds.firstAttrib);
            IfcType.DebugType(this.thresholdDepth, ref ds.firstAttrib);
            IfcType.DebugType(this.thresholdThickness, ref ds.firstAttrib);
            IfcType.DebugType(this.transomThickness, ref ds.firstAttrib);
            IfcType.DebugType(this.transomOffset, ref ds.firstAttrib);
            IfcType.DebugType(this.liningOffset, ref ds.firstAttrib);
            IfcType.DebugType(this.thresholdOffset, ref ds.firstAttrib);
            IfcType.DebugType(this.casingThickness, ref ds.firstAttrib);
            IfcType.DebugType(this.casingDepth, ref ds.firstAttrib);
            // The reference goes through DebugIfcId rather than DebugType but keeps its place in
            // the attribute order.
            DebugIfcId(this.shapeAspectStyle, ref ds.firstAttrib);
            IfcType.DebugType(this.liningToPanelOffsetX, ref ds.firstAttrib);
            IfcType.DebugType(this.liningToPanelOffsetY, ref ds.firstAttrib);

            if (ds.nesting == 0)
                Console.WriteLine(")");
        } // DoDebug()

        public override string TypeString()  { return("IFCDOORLININGPROPERTIES");  }

        public IfcPositiveLengthMeasure LiningDepth { get {return(this.liningDepth);} }
        public IfcNonNegativeLengthMeasure LiningThickness { get {return(this.liningThickness);} }
        public IfcPositiveLengthMeasure ThresholdDepth { get {return(this.thresholdDepth);} }
        public IfcNonNegativeLengthMeasure ThresholdThickness { get {return(this.thresholdThickness);} }
        public IfcNonNegativeLengthMeasure TransomThickness { get {return(this.transomThickness);} }
        public IfcLengthMeasure TransomOffset { get {return(this.transomOffset);} }
        public IfcLengthMeasure LiningOffset { get {return(this.liningOffset);} }
        public IfcLengthMeasure ThresholdOffset { get {return(this.thresholdOffset);} }
        public IfcPositiveLengthMeasure CasingThickness { get {return(this.casingThickness);} }
        public IfcPositiveLengthMeasure CasingDepth { get {return(this.casingDepth);} }
        public IfcId ShapeAspectStyle { get {return(this.shapeAspectStyle);} }
        /// <summary>
        /// Returns null both when no reference was read and when the referenced entity is not an
        /// IfcShapeAspect, because the as cast yields null on a type mismatch.
        /// </summary>
        public IfcShapeAspect GetShapeAspectStyle()
        {   if (this.shapeAspectStyle != null)
                return(ifcDB.GetEntity(this.shapeAspectStyle.DbId) as IfcShapeAspect);

            return(null);
        } // GetShapeAspectStyle()

        public IfcLengthMeasure LiningToPanelOffsetX { get {return(this.liningToPanelOffsetX);} }
        public IfcLengthMeasure LiningToPanelOffsetY { get {return(this.liningToPanelOffsetY);} }

        public override void ReadStep(IfcReadStruct rs)
        {   rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            RStepDelimiter rsDel = RStepDelimiter.Komma;
            string s;

            // Each attribute is read in schema order with the Komma delimiter; a read that returns
            // false leaves the field null, and the constructor receives the raw attribute text.
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, rsDel, out s))
                this.liningDepth = new IfcPositiveLengthMeasure(s);

            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, rsDel, out s))
                this.liningThickness = new IfcNonNegativeLengthMeasure(s);

            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, rsDel, out s))
                this.thresholdDepth = new IfcPositiveLengthMeasure(s);

            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, rsDel, out s))
                this.thresholdThickness = new IfcNonNegativeLengthMeasure(s);

            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, rsDel, out s))
                this.transomThickness = new IfcNonNegativeLengthMeasure(s);

            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, rsDel, out s))
                this.transomOffset = new IfcLengthMeasure(s);

            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, rsDel, out s))
                this.liningOffset = new IfcLengthMeasure(s);

            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, rsDel, out s))
                this.thresholdOffset = new IfcLengthMeasure(s);

            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, rsDel, out s))
                this.casingThickness = new IfcPositiveLengthMeasure(s);

            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, rsDel, out s))
                this.casingDepth = new IfcPositiveLengthMeasure(s);

            // The reference sits between CasingDepth and LiningToPanelOffsetX as in the schema;
            // reading it in any other position would shift every later attribute by one.
            IfcEntity.ReadNextIfcId(rs, RStepOccurrence.Optional, rsDel, ref this.shapeAspectStyle);

            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, rsDel, out s))
                this.liningToPanelOffsetX = new IfcLengthMeasure(s);

            // Only LiningToPanelOffsetY, the last attribute, takes KommaParen, and only when this
            // class is outermost; a subclass that reads further attributes calls in with nesting
            // raised, so the comma delimiter stays.
            if (rs.reader.nesting == 0)
                rsDel = RStepDelimiter.KommaParen;

            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, rsDel, out s))
                this.liningToPanelOffsetY = new IfcLengthMeasure(s);
        } // ReadStep()

        /// <summary>
        /// The check comes before the nesting test, so when property definitions are not wanted
        /// nothing of this set is transferred at any level.
        /// </summary>
        public override void TransferData(IfcTransfer ts)
        {   if (!ts.TransferPropertyDefinition())
                return;

            // At the outermost level the definition is opened under the type name and the Name
            // value from the base; if that call returns false the rest is skipped.
            if ((ts.nesting == 0) && !ts.PropertyDefinitionBegin(this.TypeString(), this.Name.Val))
                return;

            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;

            // Values go out in schema order under their attribute names; a null measure is passed
            // to TypeTransferData as it is.
            IfcBase.TypeTransferData(ts, this.liningDepth, "LiningDepth");
            IfcBase.TypeTransferData(ts, this.liningThickness, "LiningThickness");
            IfcBase.TypeTransferData(ts, this.thresholdDepth, "ThresholdDepth");
            IfcBase.TypeTransferData(ts, this.thresholdThickness, "ThresholdThickness");
            IfcBase.TypeTransferData(ts, this.transomThickness, "TransomThickness");
            IfcBase.TypeTransferData(ts, this.transomOffset, "TransomOffset");
            IfcBase.TypeTransferData(ts, this.liningOffset, "LiningOffset");
            IfcBase.TypeTransferData(ts, this.thresholdOffset, "ThresholdOffset");
            IfcBase.TypeTransferData(ts, this.casingThickness, "CasingThickness");
            IfcBase.TypeTransferData(ts, this.casingDepth, "CasingDepth");
            IfcBase.TypeTransferData(ts, this.liningToPanelOffsetX, "LiningToPanelOffsetX");
            IfcBase.TypeTransferData(ts, this.liningToPanelOffsetY, "LiningToPanelOffsetY");

            // A property definition is closed with PropertyDefinitionEnd only, without the
            // TransferAttached step that entities use.
            if (ts.nesting == 0)
                ts.PropertyDefinitionEnd();
        } // TransferData()
    } // class IfcDoorLiningProperties
} // namespace DalneTra.Ifc4
