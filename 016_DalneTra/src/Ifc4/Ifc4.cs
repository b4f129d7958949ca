/*
 * Entity and list-type classes that read their attributes from STEP text, print them to the
 * console for debugging, resolve stored references through ifcDB, and hand their values to an
 * IfcTransfer. Each entity method first calls its base with a nesting counter raised by one, then
 * handles its own attributes. Attributes are therefore processed in inheritance order, and only
 * the outermost call, where the counter is back to zero, closes the record. Several classes check
 * IsIfcSchema4 first and route to a method with the suffix 4. The list types keep one collection,
 * filled by ReadStep or Add, and print it as a parenthesised comma-separated list.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;

namespace DalneTra.Ifc4 {
    /// <summary>
    /// Relationship holding a required set of select-wrapped elements and a required id of the
    /// relating structure, read in that order after the inherited attributes.
    /// </summary>
    public class IfcRelReferencedInSpatialStructure : IfcRelConnects {
        private SetOf_IfcSpatialReferenceSelect_1_n relatedElements;

        /// <summary>
        /// Kept as an id rather than as the entity; GetRelatingStructure looks it up on demand.
        /// </summary>
        private IfcId relatingStructure;
        /// <summary>
        /// Debug output used for schema-4 data; it takes the same steps as DoDebug below.
        /// </summary>
        protected void DoDebug4(ref IfcEntity.DebugStruct ds) {
            // Raising nesting before the base call tells every base level that it is not the
            // outermost record, so none of them prints the closing parenthesis.
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            // firstItem is kept apart from ds.firstAttrib so separators between list items do not
            // change the separator state of the attribute list.
            bool firstItem = true;
            // The whole element list counts as one attribute in the shared ds.firstAttrib
            // separator state.
            if (DebugListOpen(RelatedElements, ref ds.firstAttrib)) {
                foreach (IfcSpatialReferenceSelect s in RelatedElements) {
                    DebugSelect(s, ref firstItem);
                }
                // Written only when DebugListOpen returned true, so a list that was not opened is
                // not closed.
                System.Console.Write(")");
            }

            DebugIfcId(relatingStructure, ref ds.firstAttrib);
            // Only the outermost call ends the line; a subclass that called in with nesting raised
            // leaves the record open for its own attributes.
            if (ds.nesting == 0) {
                System.Console.WriteLine(")");
            }
        }

        /// <summary>
        /// Dispatches on the schema before any output, so for a schema-4 struct nothing after this
        /// line runs.
        /// </summary>
        public override void DoDebug(ref IfcEntity.DebugStruct ds) {
            if (ds.IsIfcSchema4()) { DoDebug4(ref ds); return; }

            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            bool firstItem = true;
            if (DebugListOpen(RelatedElements, ref ds.firstAttrib)) {
                foreach (IfcSpatialReferenceSelect s in RelatedElements) {
                    DebugSelect(s, ref firstItem);
                }
                System.Console.Write(")");
            }

            DebugIfcId(relatingStructure, ref ds.firstAttrib);
            if (ds.nesting == 0) {
                System.Console.WriteLine(")");
            }
        }

        public override string TypeString() {
            return "IFCRELREFERENCEDINSPATIALSTRUCTURE";
        }

        public SetOf_IfcSpatialReferenceSelect_1_n RelatedElements {
            get { return relatedElements; }
        }

        public IfcId RelatingStructure {
            get { return relatingStructure; }
        }

        /// <summary>
        /// Resolves the stored id through ifcDB; returns null when no id is held, and also when the
        /// entity found is not an IfcSpatialElement, because the as cast yields null on a type
        /// mismatch.
        /// </summary>
        public IfcSpatialElement GetRelatingStructure() {
            if (relatingStructure != null) {
                return ifcDB.GetEntity(relatingStructure.DbId) as IfcSpatialElement;
            }
            return null;
        }
        /// <summary>
        /// Reads the schema-4 record: inherited attributes one level deeper first, then the element
        /// list, then the relating structure.
        /// </summary>
        public void ReadStep4(IfcReadStruct rs) {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            // Komma, because another attribute of the same record follows the element list.
            RStepDelimiter del = RStepDelimiter.Komma;
            if (rs.reader.ReadListBegin(RStepOccurrence.Required, del)) {
                // A fresh set replaces any earlier one whenever a list opens, so reading again
                // does not merge old and new elements.
                relatedElements = new SetOf_IfcSpatialReferenceSelect_1_n();
                bool listAtEnd = false;//hack because end-of-list cannot be detected at list-init
                // ReadIfcIdOrNamedType sets listAtEnd when it reaches the end of the list; an item
                // it does not read is skipped rather than added as an empty select.
                while (!listAtEnd) {
                    IfcBase type;
                    if (ReadIfcIdOrNamedType(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out type, ref listAtEnd)) {
                        relatedElements.Add(new IfcSpatialReferenceSelect(type));
                    }
                }
                // Consumes the list end together with the comma that separates it from the next
                // attribute.
                rs.reader.ReadListEnd(del);
            }//else assume end-of-list reached
            // relatingStructure is the last attribute. Example: read directly, nesting is 0 here
            // and the id must end the record, so KommaParen is expected; read as the base of a
            // subclass, nesting is 1 and a comma follows.
            if (rs.reader.nesting == 0) {
                del = RStepDelimiter.KommaParen;
            }

            ReadNextIfcId(rs, RStepOccurrence.Required, del, ref relatingStructure);
        }
        public override void ReadStep(IfcReadStruct rs) {
            // Schema-4 files go to ReadStep4; the steps below match it.
            if (rs.reader.IsIfcSchema4()) { ReadStep4(rs); return; }

            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter del = RStepDelimiter.Komma;
            if (rs.reader.ReadListBegin(RStepOccurrence.Required, del)) {
                relatedElements = new SetOf_IfcSpatialReferenceSelect_1_n();
                bool listAtEnd = false;//hack because end-of-list cannot be detected at list-init
                while (!listAtEnd) {
                    IfcBase type;
                    if (ReadIfcIdOrNamedType(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out type, ref listAtEnd)) {
                        relatedElements.Add(new IfcSpatialReferenceSelect(type));
                    }
                }
                rs.reader.ReadListEnd(del);
            }//else assume end-of-list reached
            if (rs.reader.nesting == 0) {
                del = RStepDelimiter.KommaParen;
            }

            ReadNextIfcId(rs, RStepOccurrence.Required, del, ref relatingStructure);
        }

    }

    /// <summary>
    /// Structural connection adding one required id attribute, axisDirection, read after the
    /// inherited attributes.
    /// </summary>
    public class IfcStructuralCurveConnection : IfcStructuralConnection {
        private IfcId axisDirection;
        protected void DoDebug4(ref IfcEntity.DebugStruct ds) {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            DebugIfcId(axisDirection, ref ds.firstAttrib);
            if (ds.nesting == 0) {
                System.Console.WriteLine(")");
            }
        }

        public override void DoDebug(ref IfcEntity.DebugStruct ds) {
            if (ds.IsIfcSchema4()) { DoDebug4(ref ds); return; }

            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            DebugIfcId(axisDirection, ref ds.firstAttrib);
            if (ds.nesting == 0) {
                System.Console.WriteLine(")");
            }
        }

        public override string TypeString() {
            return "IFCSTRUCTURALCURVECONNECTION";
        }

        public IfcId AxisDirection {
            get { return axisDirection; }
        }

        /// <summary>
        /// Returns null when no id is held or when the resolved entity is not an IfcDirection.
        /// </summary>
        public IfcDirection GetAxisDirection() {
            if (axisDirection != null) {
                return ifcDB.GetEntity(axisDirection.DbId) as IfcDirection;
            }
            return null;
        }
        /// <summary>
        /// axisDirection is the only own attribute and so the last one; its delimiter depends only
        /// on whether this read is the outermost.
        /// </summary>
        public void ReadStep4(IfcReadStruct rs) {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter del = RStepDelimiter.Komma;

            if (rs.reader.nesting == 0) {
                del = RStepDelimiter.KommaParen;
            }

            ReadNextIfcId(rs, RStepOccurrence.Required, del, ref axisDirection);
        }
        public override void ReadStep(IfcReadStruct rs) {
            if (rs.reader.IsIfcSchema4()) { ReadStep4(rs); return; }

            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter del = RStepDelimiter.Komma;

            if (rs.reader.nesting == 0) {
                del = RStepDelimiter.KommaParen;
            }

            ReadNextIfcId(rs, RStepOccurrence.Required, del, ref axisDirection);
        }
        /// <summary>
        /// Schema-4 transfer. At nesting 0 it opens the entity and stops at once if EntityBegin
        /// returns false; the base then transfers its attributes one level deeper.
        /// </summary>
        protected void TransferData4(IfcTransfer ts) {
            if (ts.nesting == 0) {
                if (!ts.EntityBegin(TypeString())) {
                    return;
                }
            }
            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;
            if (ts.nesting == 0) {
                // TransferAttached and EntityEnd run only at the outermost level, after every
                // level has added its attributes, so the entity is closed once.
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }
        public override void TransferData(IfcTransfer ts) {
            // Schema-4 transfers go to TransferData4; the steps below match it.
            if (ts.IsIfcSchema4()) { TransferData4(ts); return; }

            if (ts.nesting == 0) {
                if (!ts.EntityBegin(TypeString())) {
                    return;
                }
            }
            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;
            if (ts.nesting == 0) {
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }
    }

    public partial class IfcVirtualElement : IfcElement {
            /// <summary>
            /// Opens the entity only at nesting 0, passes the inherited attributes to the base one
            /// level deeper, and closes the entity at the outermost level; a false EntityBegin ends
            /// the call before anything is transferred.
            /// </summary>
            protected void TransferData4(IfcTransfer ts) {
                if (ts.nesting == 0) {
                    if (!ts.EntityBegin(TypeString())) {
                        return;
                    }
                }
                ts.nesting++;
                base.TransferData(ts);
                ts.nesting--;
                if (ts.nesting == 0) {
                    TransferAttached(ts);
                    ts.EntityEnd();
                }
            }
    }

    /// <summary>
    /// Swept solid adding one required id, referenceSurface, read after the inherited attributes.
    /// </summary>
    public class IfcSurfaceCurveSweptAreaSolid : IfcDirectrixCurveSweptAreaSolid {
        private IfcId referenceSurface;
        protected void DoDebug4(ref IfcEntity.DebugStruct ds) {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            DebugIfcId(referenceSurface, ref ds.firstAttrib);
            if (ds.nesting == 0) {
                System.Console.WriteLine(")");
            }
        }

        public override void DoDebug(ref IfcEntity.DebugStruct ds) {
            if (ds.IsIfcSchema4()) { DoDebug4(ref ds); return; }

            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            DebugIfcId(referenceSurface, ref ds.firstAttrib);
            if (ds.nesting == 0) {
                System.Console.WriteLine(")");
            }
        }

        public override string TypeString() {
            return "IFCSURFACECURVESWEPTAREASOLID";
        }

        public IfcId ReferenceSurface {
            get { return referenceSurface; }
        }

        /// <summary>
        /// Returns null when no id is held or when the resolved entity is not an IfcSurface.
        /// </summary>
        public IfcSurface GetReferenceSurface() {
            if (referenceSurface != null) {
                return ifcDB.GetEntity(referenceSurface.DbId) as IfcSurface;
            }
            return null;
        }
        public void ReadStep4(IfcReadStruct rs) {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter del = RStepDelimiter.Komma;

            // referenceSurface is the last attribute, so KommaParen is expected only when this is
            // the outermost read.
            if (rs.reader.nesting == 0) {
                del = RStepDelimiter.KommaParen;
            }

            ReadNextIfcId(rs, RStepOccurrence.Required, del, ref referenceSurface);
        }
        public override void ReadStep(IfcReadStruct rs) {
            if (rs.reader.IsIfcSchema4()) { ReadStep4(rs); return; }

            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter del = RStepDelimiter.Komma;

            if (rs.reader.nesting == 0) {
                del = RStepDelimiter.KommaParen;
            }

            ReadNextIfcId(rs, RStepOccurrence.Required, del, ref referenceSurface);
        }
    }

    /// <summary>
    /// Swept disk solid adding one optional measure, filletRadius.
    /// </summary>
    public class IfcSweptDiskSolidPolygonal : IfcSweptDiskSolid {
        private IfcNonNegativeLengthMeasure filletRadius;
        protected void DoDebug4(ref IfcEntity.DebugStruct ds) {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            IfcType.DebugType(filletRadius, ref ds.firstAttrib);
            if (ds.nesting == 0) {
                System.Console.WriteLine(")");
            }
        }

        public override void DoDebug(ref IfcEntity.DebugStruct ds) {
            if (ds.IsIfcSchema4()) { DoDebug4(ref ds); return; }

            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            IfcType.DebugType(filletRadius, ref ds.firstAttrib);
            if (ds.nesting == 0) {
                System.Console.WriteLine(")");
            }
        }

        public override string TypeString() {
            return "IFCSWEPTDISKSOLIDPOLYGONAL";
        }

        public IfcNonNegativeLengthMeasure FilletRadius {
            get { return filletRadius; }
        }
        public void ReadStep4(IfcReadStruct rs) {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter del = RStepDelimiter.Komma;

            if (rs.reader.nesting == 0) {
                del = RStepDelimiter.KommaParen;
            }

            string tStr;
            // Optional: when no value is read no measure is built, and filletRadius keeps its
            // earlier value, null on a new object.
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, del, out tStr)) {
                filletRadius = new IfcNonNegativeLengthMeasure(tStr);
            }
        }
        public override void ReadStep(IfcReadStruct rs) {
            if (rs.reader.IsIfcSchema4()) { ReadStep4(rs); return; }

            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter del = RStepDelimiter.Komma;

            if (rs.reader.nesting == 0) {
                del = RStepDelimiter.KommaParen;
            }

            string tStr;
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, del, out tStr)) {
                filletRadius = new IfcNonNegativeLengthMeasure(tStr);
            }
        }
    }

    public partial class IfcVirtualElement : IfcElement {
        /// <summary>
        /// Holds the enum's zero value until a value is parsed; TransferData treats zero as not
        /// set.
        /// </summary>
        private IfcVirtualElementTypeEnum predefinedType;
        protected void DoDebug4(ref IfcEntity.DebugStruct ds) {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            if (ds.nesting == 0) {
                System.Console.WriteLine(")");
            }
        }

        public override void DoDebug(ref IfcEntity.DebugStruct ds) {
            if (ds.IsIfcSchema4()) { DoDebug4(ref ds); return; }

            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            // Format G prints the member name, or the number when the value matches no member.
            DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
            if (ds.nesting == 0) {
                System.Console.WriteLine(")");
            }
        }

        public override string TypeString() {
            return "IFCVIRTUALELEMENT";
        }

        public IfcVirtualElementTypeEnum PredefinedType {
            get { return predefinedType; }
        }
        public void ReadStep4(IfcReadStruct rs) {
            base.ReadStep(rs);
        }
        public override void ReadStep(IfcReadStruct rs) {
            if (rs.reader.IsIfcSchema4()) { ReadStep4(rs); return; }

            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter del = RStepDelimiter.Komma;
            if (rs.reader.nesting == 0) {
                del = RStepDelimiter.KommaParen;
            }
            string tStr;
            // Enum.TryParse here is case-sensitive, and when the text matches no member it sets
            // predefinedType to zero rather than keeping the earlier value.
            if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, del, out tStr)) { Enum.TryParse<IfcVirtualElementTypeEnum>(tStr, out predefinedType); }
        }
        public override void TransferData(IfcTransfer ts) {
            // Schema-4 transfers go to TransferData4 in the other partial declaration.
            if (ts.IsIfcSchema4()) { TransferData4(ts); return; }

            if (ts.nesting == 0) {
                if (!ts.EntityBegin(TypeString())) {
                    return;
                }
            }
            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;
            // The enum is written unless the transfer skips unset enums and the value is zero.
            // Example: 0 with IgnoreEnumsNotSet true is left out; 0 with it false is written by
            // name.
            if (!ts.IgnoreEnumsNotSet() || predefinedType != 0) {
                ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
            }
            // Attached data and the entity end come after this level's enum, so the enum stays
            // inside the entity.
            if (ts.nesting == 0) {
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }
    }

    /// <summary>
    /// Scheduling time adding an optional recurrence-pattern id and optional start and finish
    /// dates, read in that order.
    /// </summary>
    public class IfcWorkTime : IfcSchedulingTime {
        private IfcId recurrencePattern;

        private IfcDate startDate;

        private IfcDate finishDate;
        protected void DoDebug4(ref IfcEntity.DebugStruct ds) {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            DebugIfcId(recurrencePattern, ref ds.firstAttrib);
            IfcType.DebugType(startDate, ref ds.firstAttrib);
            IfcType.DebugType(finishDate, ref ds.firstAttrib);
            if (ds.nesting == 0) {
                System.Console.WriteLine(")");
            }
        }

        public override void DoDebug(ref IfcEntity.DebugStruct ds) {
            if (ds.IsIfcSchema4()) { DoDebug4(ref ds); return; }

            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            DebugIfcId(recurrencePattern, ref ds.firstAttrib);
            IfcType.DebugType(startDate, ref ds.firstAttrib);
            IfcType.DebugType(finishDate, ref ds.firstAttrib);
            if (ds.nesting == 0) {
                System.Console.WriteLine(")");
            }
        }

        public override string TypeString() {
            return "IFCWORKTIME";
        }

        public IfcId RecurrencePattern {
            get { return recurrencePattern; }
        }

        /// <summary>
        /// Returns null when no id is held or when the resolved entity is not an
        /// IfcRecurrencePattern.
        /// </summary>
        public IfcRecurrencePattern GetRecurrencePattern() {
            if (recurrencePattern != null) {
                return ifcDB.GetEntity(recurrencePattern.DbId) as IfcRecurrencePattern;
            }
            return null;
        }

        public IfcDate StartDate {
            get { return startDate; }
        }

        public IfcDate FinishDate {
            get { return finishDate; }
        }
        public void ReadStep4(IfcReadStruct rs) {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter del = RStepDelimiter.Komma;
            // recurrencePattern and startDate are always read with Komma, since finishDate still
            // follows them.
            ReadNextIfcId(rs, RStepOccurrence.Optional, del, ref recurrencePattern);
            string tStr;
            // An absent date builds no IfcDate, so startDate keeps its earlier value.
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, del, out tStr)) {
                startDate = new IfcDate(tStr);
            }
            // Only finishDate, the last attribute, can end the record, so the delimiter changes
            // between the two date reads.
            if (rs.reader.nesting == 0) {
                del = RStepDelimiter.KommaParen;
            }
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, del, out tStr)) {
                finishDate = new IfcDate(tStr);
            }
        }
        public override void ReadStep(IfcReadStruct rs) {
            if (rs.reader.IsIfcSchema4()) { ReadStep4(rs); return; }

            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter del = RStepDelimiter.Komma;
            ReadNextIfcId(rs, RStepOccurrence.Optional, del, ref recurrencePattern);
            string tStr;
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, del, out tStr)) {
                startDate = new IfcDate(tStr);
            }
            if (rs.reader.nesting == 0) {
                del = RStepDelimiter.KommaParen;
            }
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, del, out tStr)) {
                finishDate = new IfcDate(tStr);
            }
        }
    }

    /// <summary>
    /// List type whose items are IfcPositiveInteger values, read from one parenthesised STEP list.
    /// </summary>
    public class IfcArcIndex : IfcListType {
        private ListOf_IfcPositiveInteger_3_3 liste;

        /// <summary>
        /// Prints the items comma-separated inside parentheses; liste must already exist, created
        /// by Add or ReadStep.
        /// </summary>
        public override void DoDebug() {
            System.Console.Write("(");
            bool first = true;
            foreach (IfcPositiveInteger item in liste) {
                // The separator comes before every item but the first, so three items print as (a,
                // b, c).
                if (!first) { System.Console.Write(", "); }
                first = false;
                item.DoDebug();
            }
            System.Console.Write(")");
        }

        public override string TypeString() {
            return "IFCARCINDEX";
        }

        /// <summary>
        /// Null items are ignored, and the list is created on the first non-null item, so an object
        /// that only received nulls keeps liste null.
        /// </summary>
        public void Add(IfcPositiveInteger ifctype) {
            if (ifctype != null) {
                if (liste == null) {
                    liste = new ListOf_IfcPositiveInteger_3_3();
                }
                liste.Add(ifctype);
            }
        }
        /// <summary>
        /// The list is optional: when ReadListBegin finds none, liste keeps what it held. Otherwise
        /// a new list replaces it, and each item read is added until ReadAttrib sets listAtEnd.
        /// </summary>
        public override void ReadStep(IfcReadStruct rs) {
            RStepDelimiter del = RStepDelimiter.KommaParen;
            if (rs.reader.ReadListBegin(RStepOccurrence.Optional, del)) {
                liste = new ListOf_IfcPositiveInteger_3_3();
                bool listAtEnd = false;//hack because end-of-list cannot be detected at list-init
                while (!listAtEnd) {
                    string tStr;
                    if (rs.reader.ReadAttrib(RStepOccurrence.Optional, del, out tStr, ref listAtEnd)) {
                        liste.Add(new IfcPositiveInteger(tStr));
                    }
                }
                // Closes the list after the last item has set listAtEnd.
                rs.reader.ReadListEndList(del);
            }
        }
    }

    /// <summary>
    /// Same read, add and print steps as IfcArcIndex, with IfcReal items held in an array type.
    /// </summary>
    public class IfcComplexNumber : IfcListType {
        private ArrayOf_IfcReal_1_2 liste;

        public override void DoDebug() {
            System.Console.Write("(");
            bool first = true;
            foreach (IfcReal item in liste) {
                if (!first) { System.Console.Write(", "); }
                first = false;
                item.DoDebug();
            }
            System.Console.Write(")");
        }

        public override string TypeString() {
            return "IFCCOMPLEXNUMBER";
        }

        /// <summary>
        /// Ignores null and creates the array on the first non-null item.
        /// </summary>
        public void Add(IfcReal ifctype) {
            if (ifctype != null) {
                if (liste == null) {
                    liste = new ArrayOf_IfcReal_1_2();
                }
                liste.Add(ifctype);
            }
        }
        /// <summary>
        /// A new array replaces any earlier one when a list opens; an absent list leaves liste as
        /// it was.
        /// </summary>
        public override void ReadStep(IfcReadStruct rs) {
            RStepDelimiter del = RStepDelimiter.KommaParen;
            if (rs.reader.ReadListBegin(RStepOccurrence.Optional, del)) {
                liste = new ArrayOf_IfcReal_1_2();
                bool listAtEnd = false;//hack because end-of-list cannot be detected at list-init
                while (!listAtEnd) {
                    string tStr;
                    if (rs.reader.ReadAttrib(RStepOccurrence.Optional, del, out tStr, ref listAtEnd)) {
                        liste.Add(new IfcReal(tStr));
                    }
                }
                rs.reader.ReadListEndList(del);
            }
        }
    }

    /// <summary>
    /// Same read, add and print steps as IfcArcIndex, with IfcInteger items.
    /// </summary>
    public class IfcCompoundPlaneAngleMeasure : IfcListType {
        private ListOf_IfcInteger_3_4 liste;

        public override void DoDebug() {
            System.Console.Write("(");
            bool first = true;
            foreach (IfcInteger item in liste) {
                if (!first) { System.Console.Write(", "); }
                first = false;
                item.DoDebug();
            }
            System.Console.Write(")");
        }

        public override string TypeString() {
            return "IFCCOMPOUNDPLANEANGLEMEASURE";
        }

        public void Add(IfcInteger ifctype) {
            if (ifctype != null) {
                if (liste == null) {
                    liste = new ListOf_IfcInteger_3_4();
                }
                liste.Add(ifctype);
            }
        }
        /// <summary>
        /// A new list replaces any earlier one when a list opens; an absent list leaves liste as it
        /// was.
        /// </summary>
        public override void ReadStep(IfcReadStruct rs) {
            RStepDelimiter del = RStepDelimiter.KommaParen;
            if (rs.reader.ReadListBegin(RStepOccurrence.Optional, del)) {
                liste = new ListOf_IfcInteger_3_4();
                bool listAtEnd = false;//hack because end-of-list cannot be detected at list-init
                while (!listAtEnd) {
                    string tStr;
                    if (rs.reader.ReadAttrib(RStepOccurrence.Optional, del, out tStr, ref listAtEnd)) {
                        liste.Add(new IfcInteger(tStr));
                    }
                }
                rs.reader.ReadListEndList(del);
            }
        }
    }

    /// <summary>
    /// Same read, add and print steps as IfcArcIndex, with IfcPositiveInteger items in a list of
    /// its own type.
    /// </summary>
    public class IfcLineIndex : IfcListType {
        private ListOf_IfcPositiveInteger_2_n liste;

        public override void DoDebug() {
            System.Console.Write("(");
            bool first = true;
            foreach (IfcPositiveInteger item in liste) {
                if (!first) { System.Console.Write(", "); }
                first = false;
                item.DoDebug();
            }
            System.Console.Write(")");
        }

        public override string TypeString() {
            return "IFCLINEINDEX";
        }

        public void Add(IfcPositiveInteger ifctype) {
            if (ifctype != null) {
                if (liste == null) {
                    liste = new ListOf_IfcPositiveInteger_2_n();
                }
                liste.Add(ifctype);
            }
        }
        /// <summary>
        /// A new list replaces any earlier one when a list opens; an absent list leaves liste as it
        /// was.
        /// </summary>
        public override void ReadStep(IfcReadStruct rs) {
            RStepDelimiter del = RStepDelimiter.KommaParen;
            if (rs.reader.ReadListBegin(RStepOccurrence.Optional, del)) {
                liste = new ListOf_IfcPositiveInteger_2_n();
                bool listAtEnd = false;//hack because end-of-list cannot be detected at list-init
                while (!listAtEnd) {
                    string tStr;
                    if (rs.reader.ReadAttrib(RStepOccurrence.Optional, del, out tStr, ref listAtEnd)) {
                        liste.Add(new IfcPositiveInteger(tStr));
                    }
                }
                rs.reader.ReadListEndList(del);
            }
        }
    }

    /// <summary>
    /// Control adding three optional attributes; it has no schema dispatch, so every schema reads,
    /// prints and transfers them the same way.
    /// </summary>
    public class IfcActionRequest : IfcControl {
        private IfcActionRequestTypeEnum predefinedType;

        private IfcLabel status;

        private IfcText longDescription;
        /// <summary>
        /// Prints the enum by name with DebugEnum and the two typed values with DebugType, after
        /// the inherited attributes.
        /// </summary>
        public override void DoDebug(ref IfcEntity.DebugStruct ds) {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
            IfcType.DebugType(status, ref ds.firstAttrib);
            IfcType.DebugType(longDescription, ref ds.firstAttrib);
            if (ds.nesting == 0) {
                System.Console.WriteLine(")");
            }
        }

        public override string TypeString() {
            return "IFCACTIONREQUEST";
        }

        public IfcActionRequestTypeEnum PredefinedType {
            get { return predefinedType; }
        }

        public IfcLabel Status {
            get { return status; }
        }

        public IfcText LongDescription {
            get { return longDescription; }
        }
        public override void ReadStep(IfcReadStruct rs) {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter del = RStepDelimiter.Komma;
            string tStr;
            // When the enum text matches no member, TryParse sets predefinedType to zero, which
            // TransferData may then treat as not set.
            if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, del, out tStr)) { Enum.TryParse<IfcActionRequestTypeEnum>(tStr, out predefinedType); }
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, del, out tStr)) {
                status = new IfcLabel(tStr);
            }
            // longDescription is the last attribute, so only it may meet the record's closing
            // parenthesis.
            if (rs.reader.nesting == 0) {
                del = RStepDelimiter.KommaParen;
            }
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, del, out tStr)) {
                longDescription = new IfcText(tStr);
            }
        }
        public override void TransferData(IfcTransfer ts) {
            if (ts.nesting == 0) {
                if (!ts.EntityBegin(TypeString())) {
                    return;
                }
            }
            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;
            // Same rule as for IfcVirtualElement: zero is skipped only when the transfer ignores
            // unset enums.
            if (!ts.IgnoreEnumsNotSet() || predefinedType != 0) {
                ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
            }
            // Both values are passed with their attribute names even when null; what is written
            // then is left to TypeTransferData.
            IfcBase.TypeTransferData(ts, status, "Status");
            IfcBase.TypeTransferData(ts, longDescription, "LongDescription");
            if (ts.nesting == 0) {
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }

    }

    /// <summary>
    /// Object adding one required select attribute, theActor, which wraps whatever
    /// ReadNextIfcIdOrNamedType returns.
    /// </summary>
    public class IfcActor : IfcObject {
        private IfcActorSelect theActor;
        public override void DoDebug(ref IfcEntity.DebugStruct ds) {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            // DebugSelect shares ds.firstAttrib, so the select is separated from the inherited
            // attributes like any other attribute.
            DebugSelect(theActor, ref ds.firstAttrib);
            if (ds.nesting == 0) {
                System.Console.WriteLine(")");
            }

        }

        public override string TypeString() {
            return "IFCACTOR";
        }

        public IfcActorSelect TheActor {
            get { return theActor; }
        }
        public override void ReadStep(IfcReadStruct rs) {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            // theActor is the only own attribute and so the last; KommaParen applies at nesting 0.
            RStepDelimiter del = RStepDelimiter.Komma;
            if (rs.reader.nesting == 0) {
                del = RStepDelimiter.KommaParen;
            }

            IfcBase itype;
            // theActor is set only when the read succeeds; otherwise it keeps its earlier value.
            if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Required, del, out itype)) {
                theActor = new IfcActorSelect(itype);
            }
        }
        public override void TransferData(IfcTransfer ts) {
            if (ts.nesting == 0) {
                if (!ts.EntityBegin(TypeString())) {
                    return;
                }
            }
            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;
            // The select wrapper and its attribute name go to SelectTransferData after the
            // inherited attributes, before the entity is closed.
            IfcBase.SelectTransferData(ts, theActor, "TheActor");
            if (ts.nesting == 0) {
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }

    }
}
