/*
 * Maps the IFCPROPERTYSETTEMPLATE entity: a template type enum, the identifier of the entity it
 * applies to, and a required set of ids of property templates. ReadStep parses the three after the
 * IfcPropertyTemplateDefinition attributes, and DoDebug prints them, the set as a list of ids.
 * TransferData sends the enum and identifier inside a property-definition block that only the
 * outermost call opens and closes.
 */
using System;
using DalneTra.Core;

//- Entity ----------------------------------------
namespace DalneTra.Ifc4
{
    // ENTITY IfcPropertySetTemplate SUBTYPE of IfcPropertyTemplateDefinition
    public class IfcPropertySetTemplate : IfcPropertyTemplateDefinition
    {
        private Enums.IfcPropertySetTemplateTypeEnum templateType;
        private IfcIdentifier       applicableEntity;
        /// <summary>
        /// Holds ids only; the referenced templates are not looked up in this class.
        /// </summary>
        private SetOf_IfcPropertyTemplate_1_n hasPropertyTemplates;
        // --------------------------------------------
        public override void DoDebug(ref DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            DebugEnum (templateType.ToString("G"), ref ds.firstAttrib);
            DebugType (applicableEntity, ref ds.firstAttrib );
            bool first = true;
            if( DebugListOpen (HasPropertyTemplates, ref ds.firstAttrib) ) {
                foreach (var item in HasPropertyTemplates) DebugIfcId(item, ref first);
                Console.Write(")");
            }

            if( ds.nesting == 0 ) Console.WriteLine(")");
        }
        // --------------------------------------------
        public override string TypeString()
        {
            return "IFCPROPERTYSETTEMPLATE";
        }
        // --------------------------------------------
                // --------------------------------------------
        // --- with getters -------------------------
        // --------------------------------------------
        public Enums.IfcPropertySetTemplateTypeEnum TemplateType        { get { return this.templateType; }}
        public IfcIdentifier          ApplicableEntity     { get { return this.applicableEntity; }}
        public SetOf_IfcPropertyTemplate_1_n HasPropertyTemplates { get { return this.hasPropertyTemplates; }}
        
        
        
        
        // --------------------------------------------
        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            var delim = Step.RStepDelimiter.Komma;
            
            // An unparsable template type leaves the enum's zero value through TryParse; an absent
            // one keeps the current value.
            if( rs.reader.ReadNextEnum (Step.RStepOccurrence.Optional   , delim, out var strenum) ) System.Enum.TryParse<Enums.IfcPropertySetTemplateTypeEnum>(strenum, out templateType);
            if( rs.reader.ReadNextAttrib (Step.RStepOccurrence.Optional   , delim, out var strval) ) applicableEntity = new IfcIdentifier (strval);
            // The template set is last, so the switch to KommaParen happens before the list when
            // this class is outermost; items inside always use KommaParen.
            if( rs.reader.nesting==0 ) delim = Step.RStepDelimiter.KommaParen;
            if (rs.reader.ReadListBegin(Step.RStepOccurrence.Required, delim)) {
                hasPropertyTemplates = new SetOf_IfcPropertyTemplate_1_n();
                var listEnd = false;
                while (listEnd == false){
                    // Only ids that were actually read are added; the loop ends when the reader
                    // sets listEnd.
                    if (ReadIfcId(rs, Step.RStepOccurrence.Optional, Step.RStepDelimiter.KommaParen, out var current, ref listEnd)) hasPropertyTemplates.Add(current);
                }
                rs.reader.ReadListEnd(delim);
            }
        }
        // --------------------------------------------
        public override void TransferData(IfcTransfer ts)
        {
            if( ts.TransferPropertyDefinition() == false ) return;
            // The block is opened with the type string and the inherited Name value; a refusal
            // returns before anything is sent.
            if( ts.nesting == 0 && ! ts.PropertyDefinitionBegin(this.TypeString(), Name.Val) ) return;
            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;
            
            // Example: IgnoreEnumsNotSet true with templateType 0 omits TemplateType; any nonzero
            // value is always added by its name.
            if( ts.IgnoreEnumsNotSet() == false || templateType != 0 ) ts.AddEnum("TemplateType", templateType.ToString("G"));
            IfcBase.TypeTransferData(ts, applicableEntity      , "ApplicableEntity");

            if ( ts.nesting == 0 ) ts.PropertyDefinitionEnd();
        }
        
    } // IfcPropertySetTemplate
    
} // namespace
