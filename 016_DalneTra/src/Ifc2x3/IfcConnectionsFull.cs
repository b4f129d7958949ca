/*
 * Defines IFC 2x3 relationship entities for connections, spatial containment, coverings,
 * decomposition and definition. Each entity can read its attributes from a STEP instance and print
 * them to the console. Every class follows one pattern: ReadStep and DoDebug first call the base
 * class with a nesting counter raised, so inherited attributes come first in declaration order,
 * and then handle the class's own fields. Only the outermost call, which sees nesting at zero,
 * reads its last attribute with the KommaParen delimiter and prints the record's closing text.
 * Reference attributes are kept as IfcId values and resolved on demand through ifcDB.GetEntity.
 * Those Get methods return null when the id is missing or the entity is of another type.
 */
using System;
using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc2x3 {
    /// <summary>
    /// Adds two integer priority lists and two connection type enums to the inherited element
    /// connection. They are read and printed in this order: relating priorities, related
    /// priorities, related type, relating type.
    /// </summary>
    public class IfcRelConnectsPathElements : IfcRelConnectsElements {                      // ENTITY
        private ListOf_IfcInteger_0_n relatingPriorities;
        private ListOf_IfcInteger_0_n relatedPriorities;
        /// <summary>
        /// ReadStep fills this related type before relatingConnectionType, so changing the order of
        /// those two reads would store each value in the other field.
        /// </summary>
        private IfcConnectionTypeEnum relatedConnectionType;
        private IfcConnectionTypeEnum relatingConnectionType;

        /// <summary>
        /// Raises ds.nesting around the base call so the base does not end the line. The inherited
        /// attributes print first and this class's attributes follow, with all of them sharing
        /// ds.firstAttrib.
        /// </summary>
        public override void DoDebug(ref DebugStruct ds) {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            // A separate flag, starting true, is passed for each list's elements. The list's first
            // element is then handled as a first item on its own, while ds.firstAttrib tracks only
            // the entity's attributes.
            bool debug = true;
            // Elements and the closing ')' are written only when DebugListOpen returns true for
            // the list.
            if (DebugListOpen(RelatingPriorities, ref ds.firstAttrib)) {
                foreach (IfcInteger val in RelatingPriorities) {
                    IfcType.DebugType(val, ref debug);
                }
                Console.Write(")");
            }
            // Reset so that the second list's first element is again treated as a first item.
            debug = true;
            if (DebugListOpen(RelatedPriorities, ref ds.firstAttrib)) {
                foreach (IfcInteger val in RelatedPriorities) {
                    IfcType.DebugType(val, ref debug);
                }
                Console.Write(")");
            }
            // ToString("G") prints the member name, or the plain number if the value matches no
            // named member.
            DebugEnum(relatedConnectionType.ToString("G"), ref ds.firstAttrib);
            DebugEnum(relatingConnectionType.ToString("G"), ref ds.firstAttrib);
            // Only the outermost DoDebug, where nesting is back at zero, closes the record and
            // ends the line. A subclass calling in keeps the line open for its own attributes.
            if (ds.nesting == 0)
                Console.WriteLine(")");
        }
        public override string TypeString() { return "IFCRELCONNECTSPATHELEMENTS"; }
        public ListOf_IfcInteger_0_n RelatingPriorities { get { return relatingPriorities; } }
        public ListOf_IfcInteger_0_n RelatedPriorities { get { return relatedPriorities; } }
        public IfcConnectionTypeEnum RelatedConnectionType { get { return relatedConnectionType; } }
        public IfcConnectionTypeEnum RelatingConnectionType { get { return relatingConnectionType; } }

        /// <summary>
        /// Reads the inherited attributes first with nesting raised, so the base keeps the plain
        /// Komma delimiter on its last attribute because more attributes follow. Then reads this
        /// entity's four attributes.
        /// </summary>
        public override void ReadStep(IfcReadStruct rs) {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter delim = RStepDelimiter.Komma;
            string attrib;
            // Both priority lists are required. After ReadListBegin succeeds, items are read with
            // KommaParen until the reader sets last, which is how the loop detects the list's end.
            // An item is added only when ReadAttrib returns true, so absent items are skipped
            // rather than stored.
            if (rs.reader.ReadListBegin(RStepOccurrence.Required, delim)) {
                relatingPriorities = new ListOf_IfcInteger_0_n();
                bool last = false;
                while (!last) {
                    if (rs.reader.ReadAttrib(RStepOccurrence.Optional, RStepDelimiter.KommaParen, out attrib, ref last)) {
                        relatingPriorities.Add(new IfcInteger(attrib));
                    }
                }
                // ReadListEnd is given delim, which is still Komma here because the second list
                // and the two enums come after this one.
                rs.reader.ReadListEnd(delim);
            }
            if (rs.reader.ReadListBegin(RStepOccurrence.Required, delim)) {
                relatedPriorities = new ListOf_IfcInteger_0_n();
                bool last = false;
                while (!last) {
                    if (rs.reader.ReadAttrib(RStepOccurrence.Optional, RStepDelimiter.KommaParen, out attrib, ref last)) {
                        relatedPriorities.Add(new IfcInteger(attrib));
                    }
                }
                rs.reader.ReadListEnd(delim);
            }
            if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delim, out attrib)) {
                // Enum.TryParse sets the field to the enum's default value when the text names no
                // member, and its result is not checked.
                Enum.TryParse(attrib, out relatedConnectionType);
            }
            // The relating type is the entity's final attribute, so it takes KommaParen only when
            // no subclass is still waiting to read further attributes.
            if (rs.reader.nesting == 0)
                delim = RStepDelimiter.KommaParen;
            if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delim, out attrib)) {
                Enum.TryParse(attrib, out relatingConnectionType);
            }
        }
    }
    /// <summary>
    /// Connects a port to an element through two required ids. Each id is resolved to its entity
    /// only when its Get method is called.
    /// </summary>
    public class IfcRelConnectsPortToElement : IfcRelConnects {                             // ENTITY
        private IfcId relatingPort;
        private IfcId relatedElement;
        public override void DoDebug(ref DebugStruct ds) {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            // Both ids print in reading order after the inherited attributes, sharing the same
            // first-attribute flag.
            DebugIfcId(relatingPort, ref ds.firstAttrib);
            DebugIfcId(relatedElement, ref ds.firstAttrib);
            if (ds.nesting == 0)
                Console.WriteLine(")");
        }
        public override string TypeString() { return "IFCRELCONNECTSPORTTOELEMENT"; }
        public IfcId RelatingPort { get { return relatingPort; } }
        /// <summary>
        /// A null id returns null without a lookup. Otherwise the as cast also yields null when the
        /// stored entity is not an IfcPort.
        /// </summary>
        public IfcPort GetRelatingPort() {
            if (relatingPort != null)
                return ifcDB.GetEntity(relatingPort.DbId) as IfcPort;
            return null;
        }
        public IfcId RelatedElement { get { return relatedElement; } }
        /// <summary>
        /// Same resolution as GetRelatingPort. The result is null when the id is null or the entity
        /// is not an IfcElement.
        /// </summary>
        public IfcElement GetRelatedElement() {
            if (relatedElement != null)
                return ifcDB.GetEntity(relatedElement.DbId) as IfcElement;
            return null;
        }

        public override void ReadStep(IfcReadStruct rs) {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter delim = RStepDelimiter.Komma;
            // relatingPort is never the last attribute, so it is always read with Komma.
            ReadNextIfcId(rs, RStepOccurrence.Required, delim, ref relatingPort);
            if (rs.reader.nesting == 0)
                delim = RStepDelimiter.KommaParen;
            // relatedElement ends the record when this class is the outermost reader, so it takes
            // the possibly switched delimiter.
            ReadNextIfcId(rs, RStepOccurrence.Required, delim, ref relatedElement);
        }
    }
    /// <summary>
    /// Relates two required port ids and an optional id of the element that realizes the
    /// connection.
    /// </summary>
    public class IfcRelConnectsPorts : IfcRelConnects {                                     // ENTITY
        private IfcId relatingPort;
        private IfcId relatedPort;
        private IfcId realizingElement;
        public override void DoDebug(ref DebugStruct ds) {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            DebugIfcId(relatingPort, ref ds.firstAttrib);
            DebugIfcId(relatedPort, ref ds.firstAttrib);
            DebugIfcId(realizingElement, ref ds.firstAttrib);
            if (ds.nesting == 0)
                Console.WriteLine(")");
        }
        public override string TypeString() { return "IFCRELCONNECTSPORTS"; }
        public IfcId RelatingPort { get { return relatingPort; } }
        public IfcPort GetRelatingPort() {
            if (relatingPort != null)
                return ifcDB.GetEntity(relatingPort.DbId) as IfcPort;
            return null;
        }
        public IfcId RelatedPort { get { return relatedPort; } }
        /// <summary>
        /// Resolves relatedPort in the same way as the relating port. The result is null for a
        /// missing id or a non-port entity.
        /// </summary>
        public IfcPort GetRelatedPort() {
            if (relatedPort != null)
                return ifcDB.GetEntity(relatedPort.DbId) as IfcPort;
            return null;
        }
        public IfcId RealizingElement { get { return realizingElement; } }
        /// <summary>
        /// The realizing element is optional in the record, so a null result here is expected
        /// whenever it was omitted.
        /// </summary>
        public IfcElement GetRealizingElement() {
            if (realizingElement != null)
                return ifcDB.GetEntity(realizingElement.DbId) as IfcElement;
            return null;
        }

        public override void ReadStep(IfcReadStruct rs) {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter delim = RStepDelimiter.Komma;
            // The two port ids are both required and always followed by the realizing element, so
            // both use Komma.
            ReadNextIfcId(rs, RStepOccurrence.Required, delim, ref relatingPort);
            ReadNextIfcId(rs, RStepOccurrence.Required, delim, ref relatedPort);
            if (rs.reader.nesting == 0)
                delim = RStepDelimiter.KommaParen;
            // Read with Optional occurrence as the final attribute, so an omitted realizing
            // element is accepted even when it closes the record.
            ReadNextIfcId(rs, RStepOccurrence.Optional, delim, ref realizingElement);
        }
    }
    /// <summary>
    /// Links a relating element, stored as a select wrapper, to a structural activity stored as an
    /// id.
    /// </summary>
    public class IfcRelConnectsStructuralActivity : IfcRelConnects {                        // ENTITY
        private IfcStructuralActivityAssignmentSelect relatingElement;
        private IfcId relatedStructuralActivity;
        public override void DoDebug(ref DebugStruct ds) {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            // The select is printed with DebugSelect rather than DebugIfcId, because it wraps
            // whatever ReadNextIfcIdOrNamedType produced.
            DebugSelect(relatingElement, ref ds.firstAttrib);
            DebugIfcId(relatedStructuralActivity, ref ds.firstAttrib);
            if (ds.nesting == 0)
                Console.WriteLine(")");
        }
        public override string TypeString() { return "IFCRELCONNECTSSTRUCTURALACTIVITY"; }
        /// <summary>
        /// No Get method resolves the select; callers receive the wrapper exactly as it was read.
        /// </summary>
        public IfcStructuralActivityAssignmentSelect RelatingElement { get { return relatingElement; } }
        public IfcId RelatedStructuralActivity { get { return relatedStructuralActivity; } }
        public IfcStructuralActivity GetRelatedStructuralActivity() {
            if (relatedStructuralActivity != null)
                return ifcDB.GetEntity(relatedStructuralActivity.DbId) as IfcStructuralActivity;
            return null;
        }

        public override void ReadStep(IfcReadStruct rs) {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter delim = RStepDelimiter.Komma;
            // The wrapper is created only when a value was read. relatingElement stays null
            // otherwise.
            if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Required, delim, out IfcBase ifc))
                relatingElement = new IfcStructuralActivityAssignmentSelect(ifc);
            if (rs.reader.nesting == 0)
                delim = RStepDelimiter.KommaParen;
            // The activity id is the final attribute and is required.
            ReadNextIfcId(rs, RStepOccurrence.Required, delim, ref relatedStructuralActivity);
        }
    }
    /// <summary>
    /// Links an element id to a structural member id. Both are required and both are resolved
    /// lazily.
    /// </summary>
    public class IfcRelConnectsStructuralElement : IfcRelConnects {                         // ENTITY
        private IfcId relatingElement;
        private IfcId relatedStructuralMember;
        public override void DoDebug(ref DebugStruct ds) {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            DebugIfcId(relatingElement, ref ds.firstAttrib);
            DebugIfcId(relatedStructuralMember, ref ds.firstAttrib);
            if (ds.nesting == 0)
                Console.WriteLine(")");
        }
        public override string TypeString() { return "IFCRELCONNECTSSTRUCTURALELEMENT"; }
        public IfcId RelatingElement { get { return relatingElement; } }
        public IfcElement GetRelatingElement() {
            if (relatingElement != null)
                return ifcDB.GetEntity(relatingElement.DbId) as IfcElement;
            return null;
        }
        public IfcId RelatedStructuralMember { get { return relatedStructuralMember; } }
        /// <summary>
        /// The result is null when the id is missing or the entity is not an IfcStructuralMember.
        /// </summary>
        public IfcStructuralMember GetRelatedStructuralMember() {
            if (relatedStructuralMember != null)
                return ifcDB.GetEntity(relatedStructuralMember.DbId) as IfcStructuralMember;
            return null;

        }
        public override void ReadStep(IfcReadStruct rs) {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter delim = RStepDelimiter.Komma;
            // Read with Komma because relatedStructuralMember always follows.
            ReadNextIfcId(rs, RStepOccurrence.Required, delim, ref relatingElement);
            if (rs.reader.nesting == 0)
                delim = RStepDelimiter.KommaParen;
            ReadNextIfcId(rs, RStepOccurrence.Required, delim, ref relatedStructuralMember);
        }
    }
    /// <summary>
    /// Connects a structural member to a structural connection. It carries two required ids, two
    /// optional condition ids, an optional supported length and an optional coordinate system id,
    /// in that STEP order.
    /// </summary>
    public class IfcRelConnectsStructuralMember : IfcRelConnects {                          // ENTITY
        private IfcId relatingStructuralMember;
        private IfcId relatedStructuralConnection;
        private IfcId appliedCondition;
        private IfcId additionalConditions;
        private IfcLengthMeasure supportedLength;
        private IfcId conditionCoordinateSystem;

        public override void DoDebug(ref DebugStruct ds) {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            DebugIfcId(relatingStructuralMember, ref ds.firstAttrib);
            DebugIfcId(relatedStructuralConnection, ref ds.firstAttrib);
            DebugIfcId(appliedCondition, ref ds.firstAttrib);
            DebugIfcId(additionalConditions, ref ds.firstAttrib);
            // The length is printed through IfcType.DebugType, which takes the same
            // first-attribute flag as the id attributes around it.
            IfcType.DebugType(supportedLength, ref ds.firstAttrib);
            DebugIfcId(conditionCoordinateSystem, ref ds.firstAttrib);
            if (ds.nesting == 0)
                Console.WriteLine(")");
        }
        public override string TypeString() { return "IFCRELCONNECTSSTRUCTURALMEMBER"; }
        public IfcId RelatingStructuralMember { get { return relatingStructuralMember; } }
        public IfcStructuralMember GetRelatingStructuralMember() {
            if (relatingStructuralMember != null)
                return ifcDB.GetEntity(relatingStructuralMember.DbId) as IfcStructuralMember;
            return null;
        }
        public IfcId RelatedStructuralConnection { get { return relatedStructuralConnection; } }
        public IfcStructuralConnection GetRelatedStructuralConnection() {
            if (relatedStructuralConnection != null)
                return ifcDB.GetEntity(relatedStructuralConnection.DbId) as IfcStructuralConnection;
            return null;
        }
        public IfcId AppliedCondition { get { return appliedCondition; } }
        /// <summary>
        /// Both condition getters use the same null-or-cast pattern, so an omitted condition and a
        /// wrongly typed one both yield null.
        /// </summary>
        public IfcBoundaryCondition GetAppliedCondition() {
            if (appliedCondition != null)
                return ifcDB.GetEntity(appliedCondition.DbId) as IfcBoundaryCondition;
            return null;
        }
        public IfcId AdditionalConditions { get { return additionalConditions; } }
        public IfcStructuralConnectionCondition GetAdditionalConditions() {
            if (additionalConditions != null)
                return ifcDB.GetEntity(additionalConditions.DbId) as IfcStructuralConnectionCondition;
            return null;
        }
        /// <summary>
        /// Plain value, not an id, so no Get method is needed to resolve it.
        /// </summary>
        public IfcLengthMeasure SupportedLength { get { return supportedLength; } }
        public IfcId ConditionCoordinateSystem { get { return conditionCoordinateSystem; } }
        public IfcAxis2Placement3D GetConditionCoordinateSystem() {
            if (conditionCoordinateSystem != null)
                return ifcDB.GetEntity(conditionCoordinateSystem.DbId) as IfcAxis2Placement3D;
            return null;
        }

        public override void ReadStep(IfcReadStruct rs) {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter delim = RStepDelimiter.Komma;
            // The first five attributes are never last and so always use Komma, whatever the
            // nesting.
            ReadNextIfcId(rs, RStepOccurrence.Required, delim, ref relatingStructuralMember);
            ReadNextIfcId(rs, RStepOccurrence.Required, delim, ref relatedStructuralConnection);
            ReadNextIfcId(rs, RStepOccurrence.Optional, delim, ref appliedCondition);
            ReadNextIfcId(rs, RStepOccurrence.Optional, delim, ref additionalConditions);
            // The optional length is built from the raw attribute text only when ReadNextAttrib
            // returns true. The field stays null if the value was omitted.
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out string attrib)) {
                supportedLength = new IfcLengthMeasure(attrib);
            }
            // Only the coordinate system, read last among these six, can take KommaParen.
            if (rs.reader.nesting == 0)
                delim = RStepDelimiter.KommaParen;
            // Optional, like the two conditions and the length before it.
            ReadNextIfcId(rs, RStepOccurrence.Optional, delim, ref conditionCoordinateSystem);
        }
    }
    /// <summary>
    /// Extends the structural member connection with one required connection geometry id, read
    /// after all six inherited attributes.
    /// </summary>
    public class IfcRelConnectsWithEccentricity : IfcRelConnectsStructuralMember {          // ENTITY
        private IfcId connectionConstraint;
        public override void DoDebug(ref DebugStruct ds) {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            // Printed after the six inherited attributes, since the base DoDebug ran first with
            // nesting raised.
            DebugIfcId(connectionConstraint, ref ds.firstAttrib);
            if (ds.nesting == 0)
                Console.WriteLine(")");
        }
        public override string TypeString() { return "IFCRELCONNECTSWITHECCENTRICITY"; }
        public IfcId ConnectionConstraint { get { return connectionConstraint; } }
        public IfcConnectionGeometry GetConnectionConstraint() {
            if (connectionConstraint != null)
                return ifcDB.GetEntity(connectionConstraint.DbId) as IfcConnectionGeometry;
            return null;
        }

        public override void ReadStep(IfcReadStruct rs) {
            // Raising nesting makes the base read its coordinate system with Komma, because
            // connectionConstraint still follows in the same record.
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter delim = RStepDelimiter.Komma;
            // With a single attribute of its own, the class switches the delimiter before its only
            // read.
            if (rs.reader.nesting == 0)
                delim = RStepDelimiter.KommaParen;
            ReadNextIfcId(rs, RStepOccurrence.Required, delim, ref connectionConstraint);
        }
    }
    /// <summary>
    /// Adds a required set of realizing element ids and an optional connection type label to the
    /// inherited element connection.
    /// </summary>
    public class IfcRelConnectsWithRealizingElements : IfcRelConnectsElements {             // ENTITY
        private SetOf_IfcElement_1_n realizingElements;
        private IfcLabel connectionType;
        public override void DoDebug(ref DebugStruct ds) {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            bool debug = true;
            if (DebugListOpen(RealizingElements, ref ds.firstAttrib)) {
                // Set members are IfcIds, printed with DebugIfcId under the list's own first-item
                // flag.
                foreach (IfcId val in RealizingElements) {
                    DebugIfcId(val, ref debug);
                }
                Console.Write(")");
            }
            IfcType.DebugType(connectionType, ref ds.firstAttrib);
            if (ds.nesting == 0)
                Console.WriteLine(")");
        }
        public override string TypeString() { return "IFCRELCONNECTSWITHREALIZINGELEMENTS"; }
        public SetOf_IfcElement_1_n RealizingElements { get { return realizingElements; } }
        public IfcLabel ConnectionType { get { return connectionType; } }

        public override void ReadStep(IfcReadStruct rs) {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter delim = RStepDelimiter.Komma;
            string attrib;
            if (rs.reader.ReadListBegin(RStepOccurrence.Required, delim)) {
                realizingElements = new SetOf_IfcElement_1_n();
                bool last = false;
                while (!last) {
                    // ReadIfcId signals the end of the set through last. Ids it does not return
                    // are not added, so the set holds only those actually read.
                    if (ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out IfcId id, ref last)) {
                        realizingElements.Add(id);
                    }
                }
                // Ends the set with Komma, since the label still follows.
                rs.reader.ReadListEnd(delim);
            }
            if (rs.reader.nesting == 0)
                delim = RStepDelimiter.KommaParen;
            // The label is optional and is created only when text was read, so it stays null when
            // omitted.
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out attrib))
                connectionType = new IfcLabel(attrib);
        }
    }
    /// <summary>
    /// Places a required set of product ids in one spatial structure element, given by
    /// relatingStructure.
    /// </summary>
    public class IfcRelContainedInSpatialStructure : IfcRelConnects {                       // ENTITY
        private SetOf_IfcProduct_1_n relatedElements;
        private IfcId relatingStructure;
        public override void DoDebug(ref DebugStruct ds) {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            bool debug = true;
            // The set is printed before relatingStructure, matching the order in which ReadStep
            // reads them.
            if (DebugListOpen(RelatedElements, ref ds.firstAttrib)) {
                foreach (IfcId val in RelatedElements) {
                    DebugIfcId(val, ref debug);
                }
                Console.Write(")");
            }
            DebugIfcId(relatingStructure, ref ds.firstAttrib);
            if (ds.nesting == 0)
                Console.WriteLine(")");
        }
        public override string TypeString() { return "IFCRELCONTAINEDINSPATIALSTRUCTURE"; }
        public SetOf_IfcProduct_1_n RelatedElements { get { return relatedElements; } }
        public IfcId RelatingStructure { get { return relatingStructure; } }
        /// <summary>
        /// The result is null when the id is missing or the entity is not an
        /// IfcSpatialStructureElement.
        /// </summary>
        public IfcSpatialStructureElement GetRelatingStructure() {
            if (relatingStructure != null)
                return ifcDB.GetEntity(relatingStructure.DbId) as IfcSpatialStructureElement;
            return null;
        }

        public override void ReadStep(IfcReadStruct rs) {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter delim = RStepDelimiter.Komma;
            // The set comes first and is always followed by relatingStructure, so its list
            // delimiters stay Komma.
            if (rs.reader.ReadListBegin(RStepOccurrence.Required, delim)) {
                relatedElements = new SetOf_IfcProduct_1_n();
                bool bLast = false;
                while (!bLast) {
                    // Each member id is read with KommaParen so the reader can recognise the set's
                    // closing parenthesis and set bLast.
                    if (ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out IfcId id, ref bLast)) {
                        relatedElements.Add(id);
                    }
                }
                rs.reader.ReadListEnd(delim);
            }
            if (rs.reader.nesting == 0)
                delim = RStepDelimiter.KommaParen;
            // relatingStructure is required and closes the record when this class reads outermost.
            ReadNextIfcId(rs, RStepOccurrence.Required, delim, ref relatingStructure);
        }
    }
    /// <summary>
    /// Links one building element id to a required set of covering ids.
    /// </summary>
    public class IfcRelCoversBldgElements : IfcRelConnects {                                // ENTITY
        private IfcId relatingBuildingElement;
        private SetOf_IfcCovering_1_n relatedCoverings;

        public override void DoDebug(ref DebugStruct ds) {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            // Unlike the spatial containment class, the single id prints before the set here,
            // matching the read order.
            DebugIfcId(relatingBuildingElement, ref ds.firstAttrib);
            bool debug = true;
            if (DebugListOpen(RelatedCoverings, ref ds.firstAttrib)) {
                foreach (IfcId val in RelatedCoverings) {
                    DebugIfcId(val, ref debug);
                }
                Console.Write(")");
            }
            if (ds.nesting == 0)
                Console.WriteLine(")");
        }
        public override string TypeString() { return "IFCRELCOVERSBLDGELEMENTS"; }
        public IfcId RelatingBuildingElement { get { return relatingBuildingElement; } }
        /// <summary>
        /// The result is null when the id is missing or the entity is not an IfcElement.
        /// </summary>
        public IfcElement GetRelatingBuildingElement() {
            if (relatingBuildingElement != null)
                return ifcDB.GetEntity(relatingBuildingElement.DbId) as IfcElement;
            return null;
        }
        public SetOf_IfcCovering_1_n RelatedCoverings { get { return relatedCoverings; } }

        public override void ReadStep(IfcReadStruct rs) {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter delim = RStepDelimiter.Komma;
            ReadNextIfcId(rs, RStepOccurrence.Required, delim, ref relatingBuildingElement);
            // Here the set is the last attribute, so the switched delimiter goes to ReadListBegin
            // and ReadListEnd rather than to an id read.
            if (rs.reader.nesting == 0)
                delim = RStepDelimiter.KommaParen;
            if (rs.reader.ReadListBegin(RStepOccurrence.Required, delim)) {
                relatedCoverings = new SetOf_IfcCovering_1_n();
                bool bLast = false;
                while (!bLast) {
                    // Items inside the set always use KommaParen, whatever the nesting. Only the
                    // set's own opening and ending follow delim.
                    if (ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out IfcId id, ref bLast)) {
                        relatedCoverings.Add(id);
                    }
                }
                rs.reader.ReadListEnd(delim);
            }
        }
    }
    /// <summary>
    /// Links one space id to a required set of covering ids, with the same read and print order as
    /// the building element variant.
    /// </summary>
    public class IfcRelCoversSpaces : IfcRelConnects {                                      // ENTITY
        private IfcId relatedSpace;
        private SetOf_IfcCovering_1_n relatedCoverings;
        public override void DoDebug(ref DebugStruct ds) {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            DebugIfcId(relatedSpace, ref ds.firstAttrib);
            bool debug = true;
            if (DebugListOpen(RelatedCoverings, ref ds.firstAttrib)) {
                foreach (IfcId val in RelatedCoverings) {
                    DebugIfcId(val, ref debug);
                }
                Console.Write(")");
            }
            if (ds.nesting == 0)
                Console.WriteLine(")");
        }
        public override string TypeString() { return "IFCRELCOVERSSPACES"; }
        public IfcId RelatedSpace { get { return relatedSpace; } }
        /// <summary>
        /// The result is null when the id is missing or the entity is not an IfcSpace.
        /// </summary>
        public IfcSpace GetRelatedSpace() {
            if (relatedSpace != null)
                return ifcDB.GetEntity(relatedSpace.DbId) as IfcSpace;
            return null;
        }
        public SetOf_IfcCovering_1_n RelatedCoverings { get { return relatedCoverings; } }

        public override void ReadStep(IfcReadStruct rs) {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter delim = RStepDelimiter.Komma;
            ReadNextIfcId(rs, RStepOccurrence.Required, delim, ref relatedSpace);
            if (rs.reader.nesting == 0)
                delim = RStepDelimiter.KommaParen;
            // The covering set is again the final attribute, so its delimiters switch at nesting
            // zero.
            if (rs.reader.ReadListBegin(RStepOccurrence.Required, delim)) {
                relatedCoverings = new SetOf_IfcCovering_1_n();
                bool bLast = false;
                while (!bLast) {
                    if (ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out IfcId id, ref bLast)) {
                        relatedCoverings.Add(id);
                    }
                }
                rs.reader.ReadListEnd(delim);
            }
        }
    }
    /// <summary>
    /// Derives from IfcRelationship rather than IfcRelConnects, and holds one relating object id
    /// and a required set of related object ids.
    /// </summary>
    public class IfcRelDecomposes : IfcRelationship {                                       // ENTITY
        private IfcId relatingObject;
        private SetOf_IfcObjectDefinition_1_n relatedObjects;
        public override void DoDebug(ref DebugStruct ds) {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            DebugIfcId(relatingObject, ref ds.firstAttrib);
            bool debug = true;
            if (DebugListOpen(RelatedObjects, ref ds.firstAttrib)) {
                foreach (IfcId val in RelatedObjects) {
                    DebugIfcId(val, ref debug);
                }
                Console.Write(")");
            }
            // At nesting zero this ends the line with " ... " instead of the ")" written by the
            // connection classes.
            if (ds.nesting == 0)
                Console.WriteLine(" ... ");
        }
        public override string TypeString() { return "IFCRELDECOMPOSES"; }
        public IfcId RelatingObject { get { return relatingObject; } }
        /// <summary>
        /// The result is null when the id is missing or the entity is not an IfcObjectDefinition.
        /// </summary>
        public IfcObjectDefinition GetRelatingObject() {
            if (relatingObject != null)
                return ifcDB.GetEntity(relatingObject.DbId) as IfcObjectDefinition;
            return null;
        }
        public SetOf_IfcObjectDefinition_1_n RelatedObjects { get { return relatedObjects; } }

        public override void ReadStep(IfcReadStruct rs) {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter delim = RStepDelimiter.Komma;
            // The relating object comes first, so it is read with Komma.
            ReadNextIfcId(rs, RStepOccurrence.Required, delim, ref relatingObject);
            if (rs.reader.nesting == 0)
                delim = RStepDelimiter.KommaParen;
            // The related set closes the record for an outermost read, so ReadListEnd gets
            // KommaParen then.
            if (rs.reader.ReadListBegin(RStepOccurrence.Required, delim)) {
                relatedObjects = new SetOf_IfcObjectDefinition_1_n();
                bool bLast = false;
                while (!bLast) {
                    if (ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out IfcId id, ref bLast)) {
                        relatedObjects.Add(id);
                    }
                }
                rs.reader.ReadListEnd(delim);
            }
        }
    }
    /// <summary>
    /// Holds only a required set of related object ids on top of the inherited relationship
    /// attributes.
    /// </summary>
    public class IfcRelDefines : IfcRelationship {                                          // ENTITY
        private SetOf_IfcObject_1_n relatedObjects;
        public override void DoDebug(ref DebugStruct ds) {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            bool debug = true;
            if (DebugListOpen(RelatedObjects, ref ds.firstAttrib)) {
                foreach (IfcId val in RelatedObjects) {
                    DebugIfcId(val, ref debug);
                }
                Console.Write(")");
            }
            // Ends the line with " ... " like IfcRelDecomposes, and only when no subclass is still
            // printing.
            if (ds.nesting == 0)
                Console.WriteLine(" ... ");
        }
        public override string TypeString() { return "IFCRELDEFINES"; }
        public SetOf_IfcObject_1_n RelatedObjects { get { return relatedObjects; } }

        public override void ReadStep(IfcReadStruct rs) {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter delim = RStepDelimiter.Komma;
            // The set is this class's only attribute, so the delimiter is settled before anything
            // is read. A subclass calling in leaves it at Komma so its own attributes can follow.
            if (rs.reader.nesting == 0)
                delim = RStepDelimiter.KommaParen;
            if (rs.reader.ReadListBegin(RStepOccurrence.Required, delim)) {
                relatedObjects = new SetOf_IfcObject_1_n();
                bool bLast = false;
                while (!bLast) {
                    // Ids are added one by one until ReadIfcId sets bLast, which marks the end of
                    // the set.
                    if (ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out IfcId id, ref bLast)) {
                        relatedObjects.Add(id);
                    }
                }
                rs.reader.ReadListEnd(delim);
            }
        }
    }
}
