using System;
using DalneTra.Core;
using DalneTra.Step;
using static DalneTra.Core.IfcEntity;

namespace DalneTra.Ifc4
{
    /// <summary>
    /// <div xmlns="">
    /// <div class="definitionContent">
    ///   <p>
    /// In IfcReinforcementDefinitionProperties the design of the reinforcement bar placement e.g. doweled, stirrups, strengthening stirrups,...) is represented.
    /// It is possible that a reinforcing bar element is part of not only one but a couple of reinforcing bar layout definitions.
    /// </p>
    /// <h3>Attributes</h3>
    /// <dl>
    ///   <dt id="IfcReinforcementDefinitionProperties_DefinitionType">DefinitionType</dt>
    ///   <dd><p xmlns:html="http://www.w3.org/1999/xhtml">Definition type jointly with definition will identify the reinforcing bar position in the running project's documentation.</p></dd>
    ///   <dt id="IfcReinforcementDefinitionProperties_ReinforcementSectionDefinitions">ReinforcementSectionDefinitions</dt>
    ///   <dd><p xmlns:html="http://www.w3.org/1999/xhtml">Set of section bar mesh reinforcement positions in which this bar element is involved.</p></dd>
    /// </dl>
    /// <p>
    /// </p>
    /// 
    /// </div>
    /// </div>
    /// </summary>
    public class IfcReinforcementDefinitionProperties : IfcPreDefinedPropertySet
    {
        // Attributes

        /// <summary>
        /// <div xmlns="">
        /// <p>
        /// DefinitionType: Definition type jointly with definition will identify the reinforcing bar position in the running projectâ€™s documentation.
        /// </p>
        /// </div>
        /// </summary>
        private IfcLabel definitionType;
        /// <summary>
        /// <div xmlns="">
        /// <p>
        /// ReinforcementSectionDefinitions: Set of section bar mesh reinforcement positions in which this bar element is involved.
        /// </p>
        /// </div>
        /// </summary>
        private ListOf_IfcSectionReinforcementProperties_1_n reinforcementSectionDefinitions;

        // Methods and IFC functions

        public override void DoDebug(ref DebugStruct ds)
        {
            ds.nesting += 1;
            base.DoDebug(ref ds);
            ds.nesting -= 1;

            IfcType.DebugType(definitionType, ref ds.firstAttrib);
            // DebugListOpen writes the opening parenthesis and returns false for an absent list,
            // so the closing parenthesis below is only written when the list was opened.
            if (DebugListOpen(ReinforcementSectionDefinitions, ref ds.firstAttrib))
            {
                bool firstDebugList = true;
                // Members are printed as entity references, not expanded.
                foreach (IfcId v in ReinforcementSectionDefinitions)
                {
                    DebugIfcId(v, ref firstDebugList);
                }
                Console.Write(")");
            }

            if (ds.nesting == 0) Console.WriteLine(")");
        }

        public override string TypeString()
        {
            return "IFCREINFORCEMENTDEFINITIONPROPERTIES";
        }

        // Properties

        public IfcLabel DefinitionType => definitionType;
        public ListOf_IfcSectionReinforcementProperties_1_n ReinforcementSectionDefinitions => reinforcementSectionDefinitions;

        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting += 1;
            base.ReadStep(rs);
            rs.reader.nesting -= 1;

            RStepDelimiter d = RStepDelimiter.Komma;
            // DefinitionType is optional; a missing value leaves the field null.
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, d, out string strdefinitionType)) definitionType = new IfcLabel(strdefinitionType);
            // The list is the last attribute, so at the outermost level it closes the record.
            if (rs.reader.nesting == 0) d = RStepDelimiter.KommaParen;
            // The list is required; it is created only when a list start is found, otherwise the
            // field stays null.
            if(rs.reader.ReadListBegin(RStepOccurrence.Required, d))
            {
                reinforcementSectionDefinitions = new ListOf_IfcSectionReinforcementProperties_1_n();
                bool done = false;
                // ReadIfcId sets done once it meets the list's closing parenthesis; each element
                // is read with KommaParen for that reason.
                while (!done)
                {
                    // Entries that fail to read are skipped rather than added, so the list can end
                    // up shorter than in the file.
                    if(IfcEntity.ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out IfcId val, ref done)) reinforcementSectionDefinitions.Add(val);
                }
                // After the list's own parenthesis, d consumes either the following comma or the
                // record's closing parenthesis.
                rs.reader.ReadListEnd(d);
            }
        }

        public override void TransferData(IfcTransfer ts)
        {
            if (!ts.TransferPropertyDefinition()) return;
            if (ts.nesting == 0)
            {
                // Name comes from the base property set and is dereferenced here, so it has to be
                // set at the outermost level.
                if (!ts.PropertyDefinitionBegin(TypeString(), Name.Val)) return;
            }
            ts.nesting += 1;
            base.TransferData(ts);
            ts.nesting -= 1;

            IfcBase.TypeTransferData(ts, definitionType, "DefinitionType");
            if(reinforcementSectionDefinitions != null)
            {
                // nestingProperty is set to zero while the referenced section properties are
                // written, then put back to -1 after them.
                ts.nestingProperty = 0;
                foreach (IfcId v in ReinforcementSectionDefinitions)
                {
                    // References are resolved through the database; ids with no entity are skipped
                    // silently.
                    Core.IfcEntity ent = ifcDB.GetEntity(v.DbId);
                    if (ent != null) ent.TransferData(ts);
                }
                ts.nestingProperty = -1;
            }

            if (ts.nesting == 0) ts.PropertyDefinitionEnd();
        }
    }
}
