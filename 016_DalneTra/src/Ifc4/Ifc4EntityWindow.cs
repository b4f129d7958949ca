/*
 * Models window entities, window property sets, window style and type definitions and work
 * calendars as objects that read their attributes from a STEP record, print them to the console
 * for debugging, and hand them to an IfcTransfer exporter. Each class's ReadStep, DoDebug and
 * TransferData first calls its base with a nesting counter raised, so inherited attributes are
 * handled before the class's own, in record order. The counter is back at zero only in the
 * most-derived call. That call alone prints the closing parenthesis, reads the last attribute up
 * to the record's end, and opens and ends the transfer record.
 */
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
    /// <summary>
    /// Adds five optional attributes after those of IfcBuildingElement. IfcWindowStandardCase
    /// reuses all of this reading, printing and transfer logic without adding fields.
    /// </summary>
    public class IfcWindow : IfcBuildingElement
    {
        // ent/ IfcWindow : IfcBuildingElement
        // att/ OPTIONAL IfcPositiveLengthMeasure	OverallHeight: -;
        private IfcPositiveLengthMeasure overallHeight;
        // att/ OPTIONAL IfcPositiveLengthMeasure		OverallWidth: -;
        private IfcPositiveLengthMeasure overallWidth;
        // att/ OPTIONAL IfcWindowTypeEnum		PredefinedType: .USERDEFINED.;
        private IfcWindowTypeEnum predefinedType;
        // att/ OPTIONAL IfcWindowTypePartitioningEnum	PartitioningType: .USERDEFINED.;
        private IfcWindowTypePartitioningEnum partitioningType;
        // att/ OPTIONAL IfcLabel		UserDefinedPartitioningType: -;
        private IfcLabel userDefinedPartitioningType;
        /// <summary>
        /// Prints inherited attributes first, then this class's in record order. The firstAttrib
        /// flag travels inside ds, so separator handling carries on from the base class's
        /// attributes into these.
        /// </summary>
        public override void DoDebug(ref DebugStruct ds)
        {
            // Raising nesting tells the base class it is not the outermost call, so it leaves the
            // closing parenthesis to this method or to a derived one.
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            IfcType.DebugType(overallHeight, ref ds.firstAttrib);
            IfcType.DebugType(overallWidth, ref ds.firstAttrib);
            // Enums print by member name through the "G" format. A field never set holds the
            // enum's zero value, so it prints that value's name, or the number 0 if no member has
            // that value.
            DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
            DebugEnum(partitioningType.ToString("G"), ref ds.firstAttrib);
            IfcType.DebugType(userDefinedPartitioningType, ref ds.firstAttrib);
            // Only the outermost DoDebug in the chain sees zero here, so one ")" and line break
            // end the entity's output. For an IfcWindowStandardCase, nesting is 1 at this point
            // and the derived method prints it instead.
            if (ds.nesting == 0)
            {
                System.Console.WriteLine(")");
            }
        }
        /// <summary>
        /// Upper-case STEP keyword for this entity, passed by TransferData to EntityBegin as the
        /// record name.
        /// </summary>
        public override string TypeString()
        {
            return "IFCWINDOW";
        }
        /// <summary>
        /// The getters return the stored fields directly; nothing is computed or resolved on
        /// access.
        /// </summary>
        public IfcPositiveLengthMeasure OverallHeight { get { return overallHeight; } }
        public IfcPositiveLengthMeasure OverallWidth { get { return overallWidth; } }
        public IfcWindowTypeEnum PredefinedType { get { return predefinedType; } }
        public IfcWindowTypePartitioningEnum PartitioningType { get { return partitioningType; } }
        public IfcLabel UserDefinedPartitioningType { get { return userDefinedPartitioningType; } }
        /// <summary>
        /// Consumes this entity's attributes from the reader's current position, after the base
        /// class has consumed the inherited ones. The order of the reads below must therefore match
        /// the attribute order in the record.
        /// </summary>
        public override void ReadStep(IfcReadStruct rs)
        {
            // The raised nesting makes the base class read its final attribute with a plain comma
            // delimiter, because this class's attributes still follow it in the same record.
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            /* Read OverallHeight */
            RStepDelimiter dl = RStepDelimiter.Komma;
            string v;
            // A field is assigned only when ReadNextAttrib reports a value for this optional slot;
            // otherwise it keeps its default. The raw text goes to the measure type's string
            // constructor.
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, dl, out v))
                overallHeight = new IfcPositiveLengthMeasure(v);
            /* Read OverallWidth */
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, dl, out v))
                overallWidth = new IfcPositiveLengthMeasure(v);
            /* Read PredefinedType */
            if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, dl, out v))
                System.Enum.TryParse(v, out predefinedType);
            /* Read PartitioningType */
            if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, dl, out v))
                System.Enum.TryParse(v, out partitioningType);
            /* Read UserDefinedPartitioningType */
            if (rs.reader.nesting == 0)
                dl = RStepDelimiter.KommaParen;
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, dl, out v))
                userDefinedPartitioningType = new IfcLabel(v);
        }
        /// <summary>
        /// At the outermost level this opens a record named by TypeString, and sends nothing if
        /// EntityBegin returns false. Nested calls skip that step and add their attributes to the
        /// record already open.
        /// </summary>
        public override void TransferData(IfcTransfer ts)
        {
            if ((ts.nesting == 0) && (!ts.EntityBegin(TypeString())))
                return;
            // Nesting is raised around the base call so the base class neither opens a second
            // record nor ends this one early.
            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;
            TypeTransferData(ts, overallHeight, "OverallHeight");
            TypeTransferData(ts, overallWidth, "OverallWidth");
            // When IgnoreEnumsNotSet() is true, a NOTDEFINED value is left out; otherwise the name
            // is sent even when it is NOTDEFINED. For example, with the flag true and
            // predefinedType NOTDEFINED the AddEnum call is skipped, while any other value still
            // goes out.
            if (!ts.IgnoreEnumsNotSet() || (predefinedType != IfcWindowTypeEnum.NOTDEFINED))
                ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
            if (!ts.IgnoreEnumsNotSet() || (partitioningType != IfcWindowTypePartitioningEnum.NOTDEFINED))
                ts.AddEnum("PartitioningType", partitioningType.ToString("G"));
            TypeTransferData(ts, userDefinedPartitioningType, "UserDefinedPartitioningType");
            // TransferAttached and EntityEnd run once per entity, after every class level has
            // added its attributes, so attached data is sent before the record is closed.
            if (ts.nesting == 0)
            {
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }
    }

    /// <summary>
    /// Predefined property set with twelve optional lining attributes. ShapeAspectStyle is stored
    /// as an entity id rather than a value and is resolved only on request through
    /// GetShapeAspectStyle.
    /// </summary>
    public class IfcWindowLiningProperties : IfcPreDefinedPropertySet
    {
        // att/ OPTIONAL IfcPositiveLengthMeasure	LiningDepth: -;
        private IfcPositiveLengthMeasure liningDepth;
        // att/ OPTIONAL IfcNonNegativeLengthMeasure	LiningThickness: -;
        private IfcNonNegativeLengthMeasure liningThickness;
        // att/ OPTIONAL IfcNonNegativeLengthMeasure	TransomThickness: -;
        private IfcNonNegativeLengthMeasure transomThickness;
        // att/ OPTIONAL IfcNonNegativeLengthMeasure	MullionThickness: -;
        private IfcNonNegativeLengthMeasure mullionThickness;
        // att/ OPTIONAL IfcNormalisedRatioMeasure	FirstTransomOffset: -;
        private IfcNormalisedRatioMeasure firstTransomOffset;
        // att/ OPTIONAL IfcNormalisedRatioMeasure	SecondTransomOffset: -;
        private IfcNormalisedRatioMeasure secondTransomOffset;
        // att/ OPTIONAL IfcNormalisedRatioMeasure	FirstMullionOffset: -;
        private IfcNormalisedRatioMeasure firstMullionOffset;
        // att/ OPTIONAL IfcNormalisedRatioMeasure	SecondMullionOffset: -;
        private IfcNormalisedRatioMeasure secondMullionOffset;
        // att/ OPTIONAL IfcShapeAspect		ShapeAspectStyle: -;
        private IfcId shapeAspectStyle;            // REF IfcShapeAspect, can be 0
        // att/ OPTIONAL IfcLengthMeasure	LiningOffset: -;
        private IfcLengthMeasure liningOffset;
        // att/ OPTIONAL IfcLengthMeasure	LiningToPanelOffsetX: -;
        private IfcLengthMeasure liningToPanelOffsetX;
        // att/ OPTIONAL IfcLengthMeasure	LiningToPanelOffsetY: -;
        private IfcLengthMeasure liningToPanelOffsetY;
        /// <summary>
        /// Prints the twelve lining attributes in record order. The shape aspect reference goes
        /// through DebugIfcId because only its id is held here.
        /// </summary>
        public override void DoDebug(ref DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            IfcType.DebugType(liningDepth, ref ds.firstAttrib);
            IfcType.DebugType(liningThickness, ref ds.firstAttrib);
            IfcType.DebugType(transomThickness, ref ds.firstAttrib);
            IfcType.DebugType(mullionThickness, ref ds.firstAttrib);
            IfcType.DebugType(firstTransomOffset, ref ds.firstAttrib);
            IfcType.DebugType(secondTransomOffset, ref ds.firstAttrib);
            IfcType.DebugType(firstMullionOffset, ref ds.firstAttrib);
            IfcType.DebugType(secondMullionOffset, ref ds.firstAttrib);
            DebugIfcId(shapeAspectStyle, ref ds.firstAttrib);
            IfcType.DebugType(liningOffset, ref ds.firstAttrib);
            IfcType.DebugType(liningToPanelOffsetX, ref ds.firstAttrib);
            IfcType.DebugType(liningToPanelOffsetY, ref ds.firstAttrib);
            // The closing parenthesis is printed only when this is the outermost DoDebug of the
            // chain.
            if (ds.nesting == 0)
            {
                System.Console.WriteLine(")");
            }
        }
        /// <summary>
        /// Record keyword for this property set. TransferData passes it, together with the set's
        /// Name, to PropertyDefinitionBegin.
        /// </summary>
        public override string TypeString()
        {
            return "IFCWINDOWLININGPROPERTIES";
        }
        public IfcPositiveLengthMeasure LiningDepth { get { return liningDepth; } }
        public IfcNonNegativeLengthMeasure LiningThickness { get { return liningThickness; } }
        public IfcNonNegativeLengthMeasure TransomThickness { get { return transomThickness; } }
        public IfcNonNegativeLengthMeasure MullionThickness { get { return mullionThickness; } }
        public IfcNormalisedRatioMeasure FirstTransomOffset { get { return firstTransomOffset; } }
        public IfcNormalisedRatioMeasure SecondTransomOffset { get { return secondTransomOffset; } }
        public IfcNormalisedRatioMeasure FirstMullionOffset { get { return firstMullionOffset; } }
        public IfcNormalisedRatioMeasure SecondMullionOffset { get { return secondMullionOffset; } }
        public IfcId ShapeAspectStyle { get { return shapeAspectStyle; } }
        /// <summary>
        /// Looks the stored id up in the shared ifcDB and casts the result with "as". The result is
        /// null when no id was read, and also when the entity found is not an IfcShapeAspect.
        /// </summary>
        public IfcShapeAspect GetShapeAspectStyle()
        {
            if (shapeAspectStyle != null)
                return ifcDB.GetEntity(shapeAspectStyle.DbId) as IfcShapeAspect;
            return null;
        }
        public IfcLengthMeasure LiningOffset { get { return liningOffset; } }
        public IfcLengthMeasure LiningToPanelOffsetX { get { return liningToPanelOffsetX; } }
        public IfcLengthMeasure LiningToPanelOffsetY { get { return liningToPanelOffsetY; } }
        /// <summary>
        /// Reads the twelve lining attributes after the inherited property-set attributes. All are
        /// optional, and all use a comma delimiter except possibly the last.
        /// </summary>
        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            /* Read LiningDepth */
            RStepDelimiter dl = RStepDelimiter.Komma;
            string v;
            // Each measure is built from the raw text only when the reader reports a value. The
            // shape aspect reference further down is filled by ReadNextIfcId through its ref
            // parameter instead of through a constructor.
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, dl, out v))
                liningDepth = new IfcPositiveLengthMeasure(v);
            /* Read LiningThickness */
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, dl, out v))
                liningThickness = new IfcNonNegativeLengthMeasure(v);
            /* Read TransomThickness */
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, dl, out v))
                transomThickness = new IfcNonNegativeLengthMeasure(v);
            /* Read MullionThickness */
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, dl, out v))
                mullionThickness = new IfcNonNegativeLengthMeasure(v);
            /* Read FirstTransomOffset */
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, dl, out v))
                firstTransomOffset = new IfcNormalisedRatioMeasure(v);
            /* Read SecondTransomOffset */
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, dl, out v))
                secondTransomOffset = new IfcNormalisedRatioMeasure(v);
            /* Read FirstMullionOffset */
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, dl, out v))
                firstMullionOffset = new IfcNormalisedRatioMeasure(v);
            /* Read SecondMullionOffset */
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, dl, out v))
                secondMullionOffset = new IfcNormalisedRatioMeasure(v);
            /* Read ShapeAspectStyle */
            ReadNextIfcId(rs, RStepOccurrence.Optional, dl, ref shapeAspectStyle);
            /* Read LiningOffset */
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, dl, out v))
                liningOffset = new IfcLengthMeasure(v);
            /* Read LiningToPanelOffsetX */
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, dl, out v))
                liningToPanelOffsetX = new IfcLengthMeasure(v);
            /* Read LiningToPanelOffsetY */
            if (rs.reader.nesting == 0)
                dl = RStepDelimiter.KommaParen;
            // LiningToPanelOffsetY is the record's last attribute when nesting is zero, so it is
            // read with KommaParen to consume the closing parenthesis.
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, dl, out v))
                liningToPanelOffsetY = new IfcLengthMeasure(v);
        }
        /// <summary>
        /// Property sets take a separate path. Nothing is sent unless the exporter accepts property
        /// definitions at all. The outermost call opens a property definition named by the set's
        /// Name, not an entity record.
        /// </summary>
        public override void TransferData(IfcTransfer ts)
        {
            if (!ts.TransferPropertyDefinition())
                return;
            if ((ts.nesting == 0) && (!ts.PropertyDefinitionBegin(TypeString(), Name.Val)))
                return;
            // Raised nesting keeps the base class from opening or closing the property definition
            // itself.
            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;
            // Each measure is passed with its attribute name. TypeTransferData receives the field
            // as it is, including a field ReadStep left unset.
            TypeTransferData(ts, liningDepth, "LiningDepth");
            TypeTransferData(ts, liningThickness, "LiningThickness");
            TypeTransferData(ts, transomThickness, "TransomThickness");
            TypeTransferData(ts, mullionThickness, "MullionThickness");
            TypeTransferData(ts, firstTransomOffset, "FirstTransomOffset");
            TypeTransferData(ts, secondTransomOffset, "SecondTransomOffset");
            TypeTransferData(ts, firstMullionOffset, "FirstMullionOffset");
            TypeTransferData(ts, secondMullionOffset, "SecondMullionOffset");
            TypeTransferData(ts, liningOffset, "LiningOffset");
            TypeTransferData(ts, liningToPanelOffsetX, "LiningToPanelOffsetX");
            TypeTransferData(ts, liningToPanelOffsetY, "LiningToPanelOffsetY");
            // Closes the property definition at the outermost level only. Unlike the entity
            // classes in this file, no TransferAttached call is made here.
            if (ts.nesting == 0)
            {
                ts.PropertyDefinitionEnd();
            }
        }
    }

    /// <summary>
    /// Property set for one window panel: two enums read as required, two optional frame measures,
    /// and an optional shape aspect reference held as an id.
    /// </summary>
    public class IfcWindowPanelProperties : IfcPreDefinedPropertySet
    {
        // att/ .REQUIRED. IfcWindowPanelOperationEnum 	OperationType: -;
        private IfcWindowPanelOperationEnum operationType;
        // att/ .REQUIRED. IfcWindowPanelPositionEnum	PanelPosition: -;
        private IfcWindowPanelPositionEnum panelPosition;
        // att/ OPTIONAL IfcPositiveLengthMeasure	FrameDepth: -;
        private IfcPositiveLengthMeasure frameDepth;
        // att/ OPTIONAL IfcPositiveLengthMeasure	FrameThickness: -;
        private IfcPositiveLengthMeasure frameThickness;
        // att/ OPTIONAL IfcShapeAspect	ShapeAspectStyle: -;
        private IfcId shapeAspectStyle;
        /// <summary>
        /// Enums print by name before the measures and the id, matching the order in which ReadStep
        /// consumes them.
        /// </summary>
        public override void DoDebug(ref DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            DebugEnum(operationType.ToString("G"), ref ds.firstAttrib);
            DebugEnum(panelPosition.ToString("G"), ref ds.firstAttrib);
            IfcType.DebugType(frameDepth, ref ds.firstAttrib);
            IfcType.DebugType(frameThickness, ref ds.firstAttrib);
            DebugIfcId(shapeAspectStyle, ref ds.firstAttrib);
            // Closes the debug line only at the outermost level of the DoDebug chain.
            if (ds.nesting == 0)
            {
                System.Console.WriteLine(")");
            }
        }
        public override string TypeString()
        {
            return "IFCWINDOWPANELPROPERTIES";
        }
        public IfcWindowPanelOperationEnum OperationType { get { return operationType; } }
        public IfcWindowPanelPositionEnum PanelPosition { get { return panelPosition; } }
        public IfcPositiveLengthMeasure FrameDepth { get { return frameDepth; } }
        public IfcPositiveLengthMeasure FrameThickness { get { return frameThickness; } }
        public IfcId ShapeAspectStyle { get { return shapeAspectStyle; } }
        /// <summary>
        /// Resolves the stored id through ifcDB in the same way as the lining properties. The
        /// result is null when no id was read or the entity is of another type.
        /// </summary>
        public IfcShapeAspect GetShapeAspectStyle()
        {
            if (shapeAspectStyle != null)
                return ifcDB.GetEntity(shapeAspectStyle.DbId) as IfcShapeAspect;
            return null;
        }
        /// <summary>
        /// The two enums are requested as required occurrences. If ReadNextEnum returns false the
        /// field is left untouched, and text that does not parse resets it to the enum's zero
        /// value.
        /// </summary>
        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            /* Read OperationType */
            RStepDelimiter dl = RStepDelimiter.Komma;
            string v;
            if (rs.reader.ReadNextEnum(RStepOccurrence.Required, dl, out v))
                System.Enum.TryParse(v, out operationType);
            /* Read PanelPosition */
            if (rs.reader.ReadNextEnum(RStepOccurrence.Required, dl, out v))
                System.Enum.TryParse(v, out panelPosition);
            /* Read FrameDepth */
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, dl, out v))
                frameDepth = new IfcPositiveLengthMeasure(v);
            /* Read FrameThickness */
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, dl, out v))
                frameThickness = new IfcPositiveLengthMeasure(v);
            /* Read ShapeAspectStyle */
            if (rs.reader.nesting == 0)
                dl = RStepDelimiter.KommaParen;
            // ShapeAspectStyle is the last attribute, so the KommaParen choice made just above
            // applies to this id read when the entity stands alone.
            ReadNextIfcId(rs, RStepOccurrence.Optional, dl, ref shapeAspectStyle);
        }
        /// <summary>
        /// Same gating as the lining properties: the exporter must accept property definitions, and
        /// only the outermost call opens and closes the definition.
        /// </summary>
        public override void TransferData(IfcTransfer ts)
        {
            if (!ts.TransferPropertyDefinition())
                return;
            if ((ts.nesting == 0) && (!ts.PropertyDefinitionBegin(TypeString(), Name.Val)))
                return;
            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;
            // A NOTDEFINED operation type or panel position is dropped only when the exporter asks
            // to ignore unset enums.
            if (!ts.IgnoreEnumsNotSet() || (operationType != IfcWindowPanelOperationEnum.NOTDEFINED))
                ts.AddEnum("OperationType", operationType.ToString("G"));
            if (!ts.IgnoreEnumsNotSet() || (panelPosition != IfcWindowPanelPositionEnum.NOTDEFINED))
                ts.AddEnum("PanelPosition", panelPosition.ToString("G"));
            TypeTransferData(ts, frameDepth, "FrameDepth");
            TypeTransferData(ts, frameThickness, "FrameThickness");
            // Closes the property definition at the outermost level only.
            if (ts.nesting == 0)
            {
                ts.PropertyDefinitionEnd();
            }
        }
    }

    /// <summary>
    /// Adds no attributes of its own. It only changes the record keyword and defers every pass to
    /// IfcWindow.
    /// </summary>
    public class IfcWindowStandardCase : IfcWindow
    {
        /// <summary>
        /// Raising nesting keeps IfcWindow from printing the closing parenthesis, which is printed
        /// here once the inherited attributes are out.
        /// </summary>
        public override void DoDebug(ref DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            if (ds.nesting == 0)
            {
                System.Console.WriteLine(")");
            }
        }
        /// <summary>
        /// This keyword, not IFCWINDOW, names the record opened in TransferData.
        /// </summary>
        public override string TypeString()
        {
            return "IFCWINDOWSTANDARDCASE";
        }
        /// <summary>
        /// Nesting is not raised here. IfcWindow therefore sees zero and reads its last attribute
        /// with KommaParen as the record's final one, which holds because nothing follows it.
        /// </summary>
        public override void ReadStep(IfcReadStruct rs)
        {
            base.ReadStep(rs);
        }
        /// <summary>
        /// Opens the record under this class's keyword, then lets IfcWindow add all attributes
        /// while nested. The record is therefore ended here, once.
        /// </summary>
        public override void TransferData(IfcTransfer ts)
        {
            if ((ts.nesting == 0) && (!ts.EntityBegin(TypeString())))
                return;
            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;
            if (ts.nesting == 0)
            {
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }
    }

    /// <summary>
    /// Type object for windows. Two required enums and two required booleans follow the
    /// IfcTypeProduct attributes.
    /// </summary>
    public class IfcWindowStyle : IfcTypeProduct
    {
        // att/ .REQUIRED. IfcWindowStyleConstructionEnum ConstructionType: -;
        private IfcWindowStyleConstructionEnum constructionType;
        // att/ .REQUIRED. IfcWindowStyleOperationEnum	OperationType: -;
        private IfcWindowStyleOperationEnum operationType;
        // att/ .REQUIRED. IfcBoolean ParameterTakesPrecedence: -;
        private IfcBoolean parameterTakesPrecedence;
        // att/ .REQUIRED. IfcBoolean Sizeable: -;
        private IfcBoolean sizeable;
        /// <summary>
        /// Prints the two enums by name, then the two booleans, after the inherited attributes.
        /// </summary>
        public override void DoDebug(ref DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            DebugEnum(constructionType.ToString("G"), ref ds.firstAttrib);
            DebugEnum(operationType.ToString("G"), ref ds.firstAttrib);
            IfcType.DebugType(parameterTakesPrecedence, ref ds.firstAttrib);
            IfcType.DebugType(sizeable, ref ds.firstAttrib);
            if (ds.nesting == 0)
            {
                System.Console.WriteLine(")");
            }
        }
        public override string TypeString()
        {
            return "IFCWINDOWSTYLE";
        }
        public IfcWindowStyleConstructionEnum ConstructionType { get { return constructionType; } }
        public IfcWindowStyleOperationEnum OperationType { get { return operationType; } }
        public IfcBoolean ParameterTakesPrecedence { get { return parameterTakesPrecedence; } }
        public IfcBoolean Sizeable { get { return sizeable; } }
        /// <summary>
        /// All four attributes are requested as required. The booleans are built from the raw text
        /// by IfcBoolean's string constructor, and the enums are parsed with TryParse.
        /// </summary>
        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            /* Read ConstructionType */
            RStepDelimiter dl = RStepDelimiter.Komma;
            string v;
            if (rs.reader.ReadNextEnum(RStepOccurrence.Required, dl, out v))
                System.Enum.TryParse(v, out constructionType);
            /* Read OperationType */
            if (rs.reader.ReadNextEnum(RStepOccurrence.Required, dl, out v))
                System.Enum.TryParse(v, out operationType);
            /* Read ParameterTakesPrecedence */
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, dl, out v))
                parameterTakesPrecedence = new IfcBoolean(v);
            /* Read Sizeable */
            if (rs.reader.nesting == 0)
                dl = RStepDelimiter.KommaParen;
            // Sizeable is the last attribute, so at nesting zero it is read with KommaParen to
            // close the record.
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, dl, out v))
                sizeable = new IfcBoolean(v);
        }
        /// <summary>
        /// Enums pass through the IgnoreEnumsNotSet filter, while the booleans always go through
        /// TypeTransferData.
        /// </summary>
        public override void TransferData(IfcTransfer ts)
        {
            if ((ts.nesting == 0) && (!ts.EntityBegin(TypeString())))
                return;
            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;
            // A NOTDEFINED value is skipped only when IgnoreEnumsNotSet() returns true.
            if (!ts.IgnoreEnumsNotSet() || (constructionType != IfcWindowStyleConstructionEnum.NOTDEFINED))
                ts.AddEnum("ConstructionType", constructionType.ToString("G"));
            if (!ts.IgnoreEnumsNotSet() || (operationType != IfcWindowStyleOperationEnum.NOTDEFINED))
                ts.AddEnum("OperationType", operationType.ToString("G"));
            TypeTransferData(ts, parameterTakesPrecedence, "ParameterTakesPrecedence");
            TypeTransferData(ts, sizeable, "Sizeable");
            // Attached data is sent and the record closed only by the outermost call.
            if (ts.nesting == 0)
            {
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }
    }

    /// <summary>
    /// Window type whose predefined and partitioning enums, boolean and label follow the
    /// IfcBuildingElementType attributes.
    /// </summary>
    public class IfcWindowType : IfcBuildingElementType
    {
        // att/ OPTIONAL IfcWindowTypeEnum		PredefinedType: .USERDEFINED.;
        private IfcWindowTypeEnum predefinedType;
        // att/ OPTIONAL IfcWindowTypePartitioningEnum	PartitioningType: .USERDEFINED.;
        private IfcWindowTypePartitioningEnum partitioningType;
        // att/ OPTIONAL IfcBoolean		ParameterTakesPrecedence: -;
        private IfcBoolean parameterTakesPrecedence;
        // att/ OPTIONAL IfcLabel		UserDefinedPartitioningType: -;
        private IfcLabel userDefinedPartitioningType;
        /// <summary>
        /// Prints the two enums by name, then the boolean and the label.
        /// </summary>
        public override void DoDebug(ref DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
            DebugEnum(partitioningType.ToString("G"), ref ds.firstAttrib);
            IfcType.DebugType(parameterTakesPrecedence, ref ds.firstAttrib);
            IfcType.DebugType(userDefinedPartitioningType, ref ds.firstAttrib);
            if (ds.nesting == 0)
            {
                System.Console.WriteLine(")");
            }
        }
        public override string TypeString()
        {
            return "IFCWINDOWTYPE";
        }
        public IfcWindowTypeEnum PredefinedType { get { return predefinedType; } }
        public IfcWindowTypePartitioningEnum PartitioningType { get { return partitioningType; } }
        public IfcBoolean ParameterTakesPrecedence { get { return parameterTakesPrecedence; } }
        public IfcLabel UserDefinedPartitioningType { get { return userDefinedPartitioningType; } }
        /// <summary>
        /// Both enums are requested as required occurrences, while the boolean and the label are
        /// optional. Text that fails to parse sets an enum to its zero value without stopping the
        /// read.
        /// </summary>
        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            /* Read PredefinedType */
            RStepDelimiter dl = RStepDelimiter.Komma;
            string v;
            if (rs.reader.ReadNextEnum(RStepOccurrence.Required, dl, out v))
                System.Enum.TryParse(v, out predefinedType);
            /* Read PartitioningType */
            if (rs.reader.ReadNextEnum(RStepOccurrence.Required, dl, out v))
                System.Enum.TryParse(v, out partitioningType);
            /* Read ParameterTakesPrecedence */
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, dl, out v))
                parameterTakesPrecedence = new IfcBoolean(v);
            /* Read UserDefinedPartitioningType */
            if (rs.reader.nesting == 0)
                dl = RStepDelimiter.KommaParen;
            // UserDefinedPartitioningType is last, so it takes KommaParen when this is the
            // outermost ReadStep.
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, dl, out v))
                userDefinedPartitioningType = new IfcLabel(v);
        }
        /// <summary>
        /// Follows the entity pattern: the outermost call opens the record, the nested base call
        /// adds inherited attributes, and this class adds its own before the record ends.
        /// </summary>
        public override void TransferData(IfcTransfer ts)
        {
            if ((ts.nesting == 0) && (!ts.EntityBegin(TypeString())))
                return;
            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;
            // As in the other classes, NOTDEFINED enums are omitted only when the exporter asks
            // for it.
            if (!ts.IgnoreEnumsNotSet() || (predefinedType != IfcWindowTypeEnum.NOTDEFINED))
                ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
            if (!ts.IgnoreEnumsNotSet() || (partitioningType != IfcWindowTypePartitioningEnum.NOTDEFINED))
                ts.AddEnum("PartitioningType", partitioningType.ToString("G"));
            TypeTransferData(ts, parameterTakesPrecedence, "ParameterTakesPrecedence");
            TypeTransferData(ts, userDefinedPartitioningType, "UserDefinedPartitioningType");
            if (ts.nesting == 0)
            {
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }
    }

    /// <summary>
    /// Work calendar control holding two optional sets of work-time references and a
    /// predefined-type enum. The sets hold ids, not loaded entities.
    /// </summary>
    public class IfcWorkCalendar : IfcControl
    {
        // att/ OPTIONAL SetOf <IfcWorkTime> (1:N):  WorkingTimes: -;
        private SetOf_IfcWorkTime_1_n workingTimes;
        // att/ OPTIONAL SetOf <IfcWorkTime> (1:N):	ExceptionTimes: -;
        private SetOf_IfcWorkTime_1_n exceptionTimes;
        // att/ OPTIONAL IfcWorkCalendarTypeEnum	PredefinedType: .USERDEFINED.;
        private IfcWorkCalendarTypeEnum predefinedType;
        /// <summary>
        /// Each set prints as a parenthesised list of ids. The shared ds.firstAttrib flag separates
        /// it from the preceding attributes, and a local flag separates the ids inside it.
        /// </summary>
        public override void DoDebug(ref DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            // fa starts true so the first id of a list gets no leading separator. It is reset
            // before the second list for the same reason.
            bool fa = true;
            // The ids and the list's ")" are written only when DebugListOpen returns true, so a
            // list that was opened is always closed.
            if (DebugListOpen(WorkingTimes, ref ds.firstAttrib))
            {
                foreach (IfcId d in WorkingTimes)
                    DebugIfcId(d, ref fa);
                System.Console.Write(")");
            }
            fa = true;
            if (DebugListOpen(ExceptionTimes, ref ds.firstAttrib))
            {
                foreach (IfcId d in ExceptionTimes)
                    DebugIfcId(d, ref fa);
                System.Console.Write(")");
            }
            // The enum prints by name after both lists, matching the order in the record.
            DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
            if (ds.nesting == 0)
            {
                System.Console.WriteLine(")");
            }
        }
        public override string TypeString()
        {
            return "IFCWORKCALENDAR";
        }
        public SetOf_IfcWorkTime_1_n WorkingTimes { get { return workingTimes; } }
        public SetOf_IfcWorkTime_1_n ExceptionTimes { get { return exceptionTimes; } }
        public IfcWorkCalendarTypeEnum PredefinedType { get { return predefinedType; } }
        /// <summary>
        /// Each set is read between ReadListBegin and ReadListEnd. A list the reader does not
        /// report leaves its field null, so users of WorkingTimes and ExceptionTimes must allow for
        /// null.
        /// </summary>
        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            /* Read WorkingTimes */
            RStepDelimiter dl = RStepDelimiter.Komma;
            string v;
            if (rs.reader.ReadListBegin(RStepOccurrence.Optional, dl))
            {
                workingTimes = new SetOf_IfcWorkTime_1_n();
                // The loop ends only when ReadIfcId sets fini. Ids are read with KommaParen
                // because the last element of a list is followed by ")". Each call that returns
                // true adds one id, and a call that returns false adds nothing.
                bool fini = false;
                while (!fini)
                {
                    IfcId ifcWorkingTime;
                    if (ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out ifcWorkingTime, ref fini))
                        workingTimes.Add(ifcWorkingTime);
                }
                // ReadListEnd gets the outer delimiter dl, not KommaParen, because the list as a
                // whole is separated from the next attribute by a comma.
                rs.reader.ReadListEnd(dl);
            }
            /* Read ExceptionTimes */
            if (rs.reader.ReadListBegin(RStepOccurrence.Optional, dl))
            {
                // Same list-reading pattern as WorkingTimes, creating the set only when the list
                // is present.
                exceptionTimes = new SetOf_IfcWorkTime_1_n();
                bool fini = false;
                while (!fini)
                {
                    IfcId ifcExceptionTime;
                    if (ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out ifcExceptionTime, ref fini))
                        exceptionTimes.Add(ifcExceptionTime);
                }
                rs.reader.ReadListEnd(dl);
            }
            /* Read PredefinedType */
            if (rs.reader.nesting == 0)
                dl = RStepDelimiter.KommaParen;
            // PredefinedType is the last attribute, so at nesting zero it is read with KommaParen
            // to consume the record's closing parenthesis.
            if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, dl, out v))
                System.Enum.TryParse(v, out predefinedType);
        }
        /// <summary>
        /// Sends the inherited attributes and PredefinedType inside one record opened and closed by
        /// the outermost call.
        /// </summary>
        public override void TransferData(IfcTransfer ts)
        {
            if ((ts.nesting == 0) && (!ts.EntityBegin(TypeString())))
                return;
            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;
            // PredefinedType is left out only when it is NOTDEFINED and the exporter ignores unset
            // enums.
            if (!ts.IgnoreEnumsNotSet() || (predefinedType != IfcWorkCalendarTypeEnum.NOTDEFINED))
                ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
            if (ts.nesting == 0)
            {
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }
    }
}
