/*
 * Holds the reinforcement description of a section: two required lengths and one optional length,
 * a bar-role enum, a reference to an IfcSectionProperties record and a set of references to bar
 * property records. ReadStep fills these in record order after the base properties and ends with a
 * list loop for the set. DoDebug prints all six attributes. TransferData sends the entity as a
 * property but emits only the three lengths and the role; the section reference and the set are
 * reached through their getters.
 */
using System;

namespace DalneTra.Ifc4
{
    using DalneTra.Core;

    using Step;

    public class IfcSectionReinforcementProperties: IfcPreDefinedProperties 
    {
        private IfcLengthMeasure longitudinalStartPosition; // 	:	IfcLengthMeasure; 
        private IfcLengthMeasure longitudinalEndPosition; // 	:	IfcLengthMeasure; 
        private IfcLengthMeasure transversePosition; // 	: 	OPTIONAL IfcLengthMeasure; 
        private Enums.IfcReinforcingBarRoleEnum reinforcementRole; // 	:	IfcReinforcingBarRoleEnum; 
        private IfcId sectionDefinition; // 	: 	IfcSectionProperties; 
        /// <summary>
        /// Stays unset until ReadStep finds the list. Each element is an IfcId handle, not a
        /// resolved object.
        /// </summary>
        private SetOf_IfcReinforcementBarProperties_1_n crossSectionReinforcementDefinitions; // 	 	: 	SET [1:?]  OF IfcReinforcementBarProperties; 

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            IfcType.DebugType(longitudinalStartPosition, ref ds.firstAttrib);
            IfcType.DebugType(longitudinalEndPosition, ref ds.firstAttrib);
            IfcType.DebugType(transversePosition, ref ds.firstAttrib);
            DebugEnum(reinforcementRole.ToString("G"), ref ds.firstAttrib);
            DebugIfcId(sectionDefinition, ref ds.firstAttrib);
            // This separate flag lets the first list element print without a leading separator,
            // independent of the record's first-attribute flag.
            bool first;
            first = true;
            // Only when DebugListOpen returns true are the elements printed and the list closed
            // with ")".
            if(DebugListOpen(CrossSectionReinforcementDefinitions, ref ds.firstAttrib))
            {
                foreach(IfcId val in CrossSectionReinforcementDefinitions)
                {
                    DebugIfcId(val, ref first);
                }
                Console.Write(")");
            }

            if(ds.nesting==0) Console.WriteLine(")");

        }
   
        public override string TypeString()
        {
          return "IFCSECTIONREINFORCEMENTPROPERTIES";
        }
  
        public IfcLengthMeasure LongitudinalStartPosition
        {
            get { return this.longitudinalStartPosition;  }
        }

        public IfcLengthMeasure LongitudinalEndPosition
        {
            get { return this.longitudinalEndPosition;  }
        }

        public IfcLengthMeasure TransversePosition
        {
            get { return this.transversePosition;  }
        }

        public Enums.IfcReinforcingBarRoleEnum ReinforcementRole
        {
            get { return this.reinforcementRole;  }
        }

        public IfcId SectionDefinition
        {
            get { return this.sectionDefinition;  }
        }

        /// <summary>
        /// Returns null when no reference was read or when the id resolves to an entity of another
        /// type.
        /// </summary>
        public IfcSectionProperties GetSectionDefinition()
        {
            return  ((sectionDefinition != null) 
                  ? ifcDB.GetEntity(sectionDefinition.DbId) as IfcSectionProperties
                  : null);
        }

        public SetOf_IfcReinforcementBarProperties_1_n CrossSectionReinforcementDefinitions
        {
            get { return this.crossSectionReinforcementDefinitions;  }
        }

   
        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            RStepDelimiter d =  RStepDelimiter.Komma;

            string s;
            if(rs.reader.ReadNextAttrib(RStepOccurrence.Required, d, out s))
            {
                longitudinalStartPosition = new IfcLengthMeasure(s);
            }

            if(rs.reader.ReadNextAttrib(RStepOccurrence.Required, d, out s))
            {
                longitudinalEndPosition = new IfcLengthMeasure(s);
            }

            // TransversePosition is optional; when it is absent the field keeps whatever it held
            // before.
            if(rs.reader.ReadNextAttrib(RStepOccurrence.Optional, d, out s))
            {
                transversePosition = new IfcLengthMeasure(s);
            }

            if(rs.reader.ReadNextEnum(RStepOccurrence.Required, d, out s))
            {
                Enum.TryParse(s, out reinforcementRole);
            }

            // SectionDefinition is read with a plain comma, because the list always follows it.
            ReadNextIfcId(rs, RStepOccurrence.Required, d, ref sectionDefinition);

            // The set is the final attribute, so only its closing delimiter changes at top level.
            // Elements inside the list always use the comma-or-parenthesis delimiter.
            if(rs.reader.nesting==0) d = RStepDelimiter.KommaParen;

            if(rs.reader.ReadListBegin(RStepOccurrence.Required, d))
            {
                // Each time the list opens, a new collection replaces any earlier one.
                crossSectionReinforcementDefinitions = new SetOf_IfcReinforcementBarProperties_1_n();
                bool ListEnds = false;
                // The loop keeps reading elements until ReadIfcId sets ListEnds.
                while(!ListEnds)
                {
                    IfcId val;
                    // An element is added only when ReadIfcId returns true.
                    if(ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out val, ref ListEnds))
                    {
                        crossSectionReinforcementDefinitions.Add( val );
                    }
                }
                // The list is closed with the outer delimiter d, which is a comma unless this is
                // the end of a top-level record.
                rs.reader.ReadListEnd(d);
            }
        }
   

        public override void TransferData(IfcTransfer ts)
        {
            if(!ts.TransferProperty()) return;
            if(ts.nesting == 0 && ! ts.PropertyBegin(TypeString()) ) return;
            ts.nesting++;

            base.TransferData(ts);

            ts.nesting--;

            // TypeTransferData passes each length measure to the target under its attribute name.
            TypeTransferData(ts, longitudinalStartPosition, "LongitudinalStartPosition");
            TypeTransferData(ts, longitudinalEndPosition, "LongitudinalEndPosition");
            TypeTransferData(ts, transversePosition, "TransversePosition");

            // The role is written unless it is zero and the target ignores unset enums.
            if(!ts.IgnoreEnumsNotSet() || reinforcementRole != 0)
                ts.AddEnum("ReinforcementRole", reinforcementRole.ToString("G"));
            

            if(ts.nesting==0) ts.PropertyEnd();
        }
    }
}
