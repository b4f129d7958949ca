/*
 * Describes reinforcement over a stretch of a section: start, end and transverse lengths, a bar
 * role, a reference to the section's properties, and a set of references to bar properties.
 * ReadStep fills these in STEP order after the base attributes, reading the set as a parenthesised
 * list of ids. GetSectionDefinition resolves the section reference through ifcDB, while the
 * bar-property items stay as raw ids. TransferData emits the three lengths and the role but not
 * the references.
 */
namespace DalneTra.Ifc4
{
    using System;
    using DalneTra.Core;
    using DalneTra.Step;
    using DalneTra.Ifc4.Enums;


    public class IfcSectionReinforcementProperties: IfcPreDefinedProperties
    {
        private IfcLengthMeasure longitudinalStartPosition = null;
        private IfcLengthMeasure longitudinalEndPosition = null;
        private IfcLengthMeasure transversePosition = null;
        private IfcReinforcingBarRoleEnum reinforcementRole;
        private IfcId sectionDefinition = null;
        /// <summary>
        /// Stays null when the list is not read. Once ReadListBegin succeeds it is a new set, which
        /// stays empty if no item is read.
        /// </summary>
        private SetOf_IfcReinforcementBarProperties_1_n crossSectionReinforcementDefinitions = null;


        public override void DoDebug(ref IfcEntity.DebugStruct ds)
	    {
	        ds.nesting++;
	        base.DoDebug(ref ds);
	        ds.nesting--;
	        DebugType(longitudinalStartPosition, ref ds.firstAttrib);
	        DebugType(longitudinalEndPosition, ref ds.firstAttrib);
	        DebugType(transversePosition, ref ds.firstAttrib);
	        DebugEnum(reinforcementRole.ToString("G"), ref ds.firstAttrib);
	        DebugIfcId(sectionDefinition, ref ds.firstAttrib);
	        // List items get their own first flag, so their first/next state is kept apart from
	        // ds.firstAttrib, which the attribute calls share.
	        Boolean first = true;
	        if (DebugListOpen(CrossSectionReinforcementDefinitions, ref ds.firstAttrib))
	        {
	            foreach (var item in CrossSectionReinforcementDefinitions)
	            {
	                DebugIfcId(item, ref first);
	            }
	            Console.Write(")");
	        }
	        if (ds.nesting == 0) {
   	            Console.WriteLine(")");
	        }
	    }


        public override string TypeString()
        {
            return "IFCSECTIONREINFORCEMENTPROPERTIES";
        }


        // Getters
        public IfcLengthMeasure LongitudinalStartPosition { get { return this.longitudinalStartPosition; } }
        public IfcLengthMeasure LongitudinalEndPosition { get { return this.longitudinalEndPosition; } }
        public IfcLengthMeasure TransversePosition { get { return this.transversePosition; } }
        public IfcReinforcingBarRoleEnum ReinforcementRole { get { return this.reinforcementRole; } }
        public IfcId SectionDefinition { get { return this.sectionDefinition; } }


        /// <summary>
        /// Returns null when no id was read, or when the stored entity is not an
        /// IfcSectionProperties.
        /// </summary>
        public IfcSectionProperties GetSectionDefinition()
        {
            if (this.sectionDefinition != null) return ifcDB.GetEntity(sectionDefinition.DbId) as IfcSectionProperties;
            return null;
        }


        public SetOf_IfcReinforcementBarProperties_1_n CrossSectionReinforcementDefinitions { get { return this.crossSectionReinforcementDefinitions; } }


        public override void ReadStep(IfcReadStruct rs)
        {
	        rs.reader.nesting++;
	        base.ReadStep(rs);
	        rs.reader.nesting--;
	        var delim = RStepDelimiter.Komma;
	        String localString;

	        if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delim, out localString))
	            this.longitudinalStartPosition = new IfcLengthMeasure (localString);
	        if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delim, out localString))
	            this.longitudinalEndPosition = new IfcLengthMeasure (localString);
	        if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out localString))
	            this.transversePosition = new IfcLengthMeasure (localString);
	        // Value 0 results when the role text does not parse, and TransferData then treats it
	        // as unset.
	        if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delim, out localString))
	            Enum.TryParse<IfcReinforcingBarRoleEnum>(localString, out this.reinforcementRole);
	        ReadNextIfcId(rs, RStepOccurrence.Required, delim, ref this.sectionDefinition);
            if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;
	        // The set is the last attribute, so only it may take KommaParen at nesting 0. The
	        // delimiter is fixed before ReadListBegin and reused by ReadListEnd.
	        if (rs.reader.ReadListBegin(RStepOccurrence.Required, delim))
	        {
	            this.crossSectionReinforcementDefinitions = new SetOf_IfcReinforcementBarProperties_1_n();
	            for (Boolean stop = false; stop == false;)
	            {
	                IfcId item;
	                // Each item is read with KommaParen, and the loop runs until ReadIfcId sets
	                // stop. Items for which it returns false are skipped, not added as null.
	                if (ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out item, ref stop))
	                    this.crossSectionReinforcementDefinitions.Add(item);
	            }
	            rs.reader.ReadListEnd(delim);
	        }
        }


        public override void TransferData(IfcTransfer ts)
        {
	        if (ts.TransferProperty() == false) return;
	        if (ts.nesting == 0) { if (ts.PropertyBegin(TypeString(), null) == false) return; }
	        ts.nesting++;
	        base.TransferData(ts);
	        ts.nesting--;

            TypeTransferData(ts, longitudinalStartPosition, "LongitudinalStartPosition");
            TypeTransferData(ts, longitudinalEndPosition, "LongitudinalEndPosition");
            TypeTransferData(ts, transversePosition, "TransversePosition");
            // With unset enums ignored, a role of value 0 is left out, whether it was absent or
            // unparsable.
            if (ts.IgnoreEnumsNotSet() == false || reinforcementRole != 0)
                ts.AddEnum ("ReinforcementRole", this.reinforcementRole.ToString("G"));

	        if (ts.nesting == 0) { ts.PropertyEnd(); }
        }
    }

    

}
