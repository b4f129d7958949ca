using System;
using DalneTra.Core;
using DalneTra.Step;


namespace DalneTra.Ifc4
{
    /// <summary>
    /// <para>
    /// IFC4 Specification:
    /// &lt;253074 IfcLibraryReference&gt;= 
    /// EXTERNAL_REFERENCE_RESOURCE.IfcLibraryReference.
    /// ENTITY IfcLibraryReference
    ///  SUBTYPE OF (IfcExternalReference); 
    /// &lt;76880 Description&gt;   : OPTIONAL IfcText;
    /// &lt;464630 Language&gt;   : OPTIONAL IfcLanguageId;
    /// &lt;447411 ReferencedLibrary&gt;   : OPTIONAL 
    ///  IfcLibraryInformation;
    /// END_ENTITY; -- IfcLibraryReference
    /// 
    /// <para>
    /// &lt;299361 IfcExternalReference&gt;= 
    /// &lt;!288 EXTERNAL_REFERENCE_RESOURCE.IfcExternalReferenceInst&gt;(-- negative)
    /// ENTITY IfcExternalReference
    /// &lt;SUPERTYPE OF
    /// &lt;
    /// (IfcClassificationReference, 
    ///  IfcDocumentReference, 
    ///  IfcExternallyDefinedHatchStyle, 
    ///  IfcExternallyDefinedSymbol, 
    ///  IfcExternallyDefinedTextFont, 
    ///  IfcLibraryReference)&gt;
    /// SUBTYPE OF (IfcExternalReferenceSELECT); 
    /// &lt;299370 Location&gt;  : OPTIONAL IfcURIReference;
    /// &lt;299373 ItemReference&gt;  : OPTIONAL IfcIdentifier;
    /// &lt;299372 Name&gt;  : OPTIONAL IfcLabel;
    /// WHERE
    /// &lt;299434 WR1&gt;  : EXISTS (Location) OR EXISTS 
    ///  (ItemReference) OR EXISTS (Name);
    /// INVERSE
    /// &lt;299375 ExternalReferenceForResources&gt;  : SET [0 : ?] OF
    /// &lt;
    /// IfcExternalReferenceRelationship FOR
    /// RelatedResourceObjects;
    /// END_ENTITY; -- IfcExternalReference
    /// </para>
    /// </summary>
    public class IfcLibraryReference : IfcExternalReference
    {
        /// <summary>
        /// the corresponding IFC attribute is marked as optional
        /// </summary>
        private IfcText description;

        /// <summary>
        /// the corresponding IFC attribute is marked as optional
        /// </summary>
        private IfcLanguageId language;

        /// <summary>
        /// the corresponding IFC attribute is marked as optional
        /// </summary>
        private IfcId referencedLibrary;   // IfcLibraryInformation

        /// <summary>
        /// ReferencedLibrary is stored as an id, so it prints as an id and not as the referenced
        /// entity.
        /// </summary>
        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            IfcType.DebugType(description, ref ds.firstAttrib);
            IfcType.DebugType(language, ref ds.firstAttrib);
            DebugIfcId(referencedLibrary, ref ds.firstAttrib);

            if (ds.nesting == 0) Console.WriteLine(")");
        }

        public override string TypeString() { return "IFCLIBRARYREFERENCE"; }

        public IfcText Description { get { return description; } }

        public IfcLanguageId Language { get { return language; } }

        /// <summary>
        /// Returns the raw id; GetReferencedLibrary resolves it through the database.
        /// </summary>
        public IfcId ReferencedLibrary { get { return referencedLibrary; } }

        /// <summary>
        /// Returns null when no reference was read, or when the id resolves to an entity that is
        /// not an IfcLibraryInformation, because of the 'as' cast.
        /// </summary>
        public IfcLibraryInformation GetReferencedLibrary()
        {
            if (referencedLibrary != null)
                return ifcDB.GetEntity(referencedLibrary.DbId) as IfcLibraryInformation;
            return null;
        }

        /// <summary>
        /// Reads the base reference attributes, then Description, Language and the library id, in
        /// schema order.
        /// </summary>
        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            RStepDelimiter delim = RStepDelimiter.Komma;
            string str;

            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out str))
                description = new IfcText(str);
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out str))
                language = new IfcLanguageId(str);
            // The library id is the final field, so it takes the closing parenthesis when this
            // class is outermost.
            if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;
            // The id is written through ref, so an omitted optional value leaves referencedLibrary
            // as it was before the call.
            ReadNextIfcId(rs, RStepOccurrence.Optional, delim, ref referencedLibrary);
        }

    } // class IfcLibraryReference
} // namespace Ifc4
