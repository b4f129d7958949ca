using System;
using DalneTra.Core;
using DalneTra.Step;


namespace DalneTra.Ifc4
{
    /// <summary>
    /// IFC4 Specification:
    /// 
    /// <para>
    /// &lt;340437 IfcLibraryInformation&gt;= 
    /// CLASSIFICATION.IfcLibraryInformation.
    /// ENTITY IfcLibraryInformation
    ///  SUBTYPE OF (IfcExternalInformation); 
    /// &lt;340438 Name&gt;   : IfcLabel;
    /// &lt;340528 Version&gt;   : OPTIONAL IfcLabel;
    /// &lt;340491 Publisher&gt;   : OPTIONAL IfcActorSelect;
    /// &lt;340474 VersionDate&gt;   : OPTIONAL IfcDateTime;
    /// &lt;340522 Location&gt;   : OPTIONAL IfcURIReference;
    /// &lt;340507 Description&gt;   : OPTIONAL IfcText;
    /// END_ENTITY; -- IfcLibraryInformation
    /// </para>
    ///
    /// <para>
    /// &lt;299359 IfcExternalInformation&gt;= 
    /// &lt;!287 EXTERNAL_REFERENCE_RESOURCE.IfcExternalInformationInst&gt;(negative)
    /// ENTITY IfcExternalInformation
    /// &lt;ABSTRACT SUPERTYPE OF
    /// &lt;
    /// (IfcClassification,
    ///  IfcLibraryInformation) &gt;; 
    /// END_ENTITY; -- IfcExternalInformation
    /// </para>
    /// </summary>
    public class IfcLibraryInformation : IfcExternalInformation
    {
        /// <summary>
        /// the corresponding IFC attribute is marked as required
        /// </summary>
        private IfcLabel name;

        /// <summary>
        /// the corresponding IFC attribute is marked as optional
        /// </summary>
        private IfcLabel version;

        /// <summary>
        /// the corresponding IFC attribute is marked as optional
        /// </summary>
        private IfcActorSelect publisher;

        /// <summary>
        /// the corresponding IFC attribute is marked as optional
        /// </summary>
        private IfcDateTime versionDate;

        /// <summary>
        /// the corresponding IFC attribute is marked as optional
        /// </summary>
        private IfcURIReference location;

        /// <summary>
        /// the corresponding IFC attribute is marked as optional
        /// </summary>
        private IfcText description;



        /// <summary>
        /// Publisher is a select and prints through DebugSelect; the others print as simple types,
        /// in STEP order.
        /// </summary>
        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            IfcType.DebugType(name, ref ds.firstAttrib);
            IfcType.DebugType(version, ref ds.firstAttrib);
            DebugSelect(publisher, ref ds.firstAttrib);
            IfcType.DebugType(versionDate, ref ds.firstAttrib);
            IfcType.DebugType(location, ref ds.firstAttrib);
            IfcType.DebugType(description, ref ds.firstAttrib);


            if (ds.nesting == 0) Console.WriteLine(")");
        }

        public override string TypeString() { return "IFCLIBRARYINFORMATION"; }

        public IfcLabel Name { get { return name; } }

        public IfcLabel Version { get { return version; } }

        public IfcActorSelect Publisher { get { return publisher; } }

        public IfcDateTime VersionDate { get { return versionDate; } }

        public IfcURIReference Location { get { return location; } }

        public IfcText Description { get { return description; } }

        /// <summary>
        /// Reads Name, Version, Publisher, VersionDate, Location and Description in schema order.
        /// Each call consumes one field, so the order is fixed.
        /// </summary>
        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            RStepDelimiter delim = RStepDelimiter.Komma;
            string str;
            IfcBase Ent;

            // Name is required, but a failed read leaves it null rather than raising an error
            // here.
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delim, out str))
                name = new IfcLabel(str);
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out str))
                version = new IfcLabel(str);
            // Publisher may be an id or an inline named type, so it uses the id-or-named-type
            // reader rather than a string read.
            if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Optional,
                delim, out Ent))
                publisher = new IfcActorSelect(Ent);
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out str))
                versionDate = new IfcDateTime(str);
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out str))
                location = new IfcURIReference(str);
            // Description is the last field, so it takes the closing parenthesis when this class
            // is outermost.
            if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out str))
                description = new IfcText(str);
        }

    } // class IfcLibraryInformation
} // namespace Ifc4
