/*
 * Collects an ordered list of material layers with an optional set name and description. The
 * layers are stored as entity ids, not resolved objects. ReadStep reads the list first, then the
 * two strings, after the base reader, which consumes nothing. Debug output follows the same order.
 */
using DalneTra.Core;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc4
{
    public class IfcMaterialLayerSet : IfcMaterialDefinition
    {
        private ListOf_IfcMaterialLayer_1_n materialLayers;
        private IfcLabel? layerSetName;
        private IfcText? description;

        public override void DoDebug(ref DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            
            ds.nesting--;
            // The layer ids share a local comma flag, independent of the attribute-level flag used
            // for the name and description.
            bool first = true;
            if (DebugListOpen(MaterialLayers, ref ds.firstAttrib))
            {
                foreach (IfcId id in MaterialLayers)
                    DebugIfcId(id, ref first);
                Console.Write(")");
            }
            IfcType.DebugType(layerSetName, ref ds.firstAttrib);
            IfcType.DebugType(description, ref ds.firstAttrib);
            
            if (ds.nesting == 0)
            {
                Console.WriteLine(")");
            }
        }

        public override string TypeString()
        {
            return "IFCMATERIALLAYERSET";
        }

        public ListOf_IfcMaterialLayer_1_n MaterialLayers { get { return materialLayers; } }
        public IfcLabel? LayerSetName { get { return layerSetName; } }
        public IfcText? Description { get { return description; } }

        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            
            rs.reader.nesting--;
            RStepDelimiter delim = RStepDelimiter.Komma;
            // The layer list is created only when a list begins; otherwise it stays null.
            if (rs.reader.ReadListBegin(RStepOccurrence.Required, delim))
            {
                materialLayers = new ListOf_IfcMaterialLayer_1_n();
                bool done = false;
                while (!done)
                {
                    // Ids are appended in file order, so the layer order in the record is kept. An
                    // empty slot adds nothing.
                    if (ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out IfcId? id, ref done))
                        materialLayers.Add(id!);
                }
                // Consumes the comma after the list, because more attributes follow.
                rs.reader.ReadListEnd(delim);
            }
            // The delimiter is still a comma here, since the set name is never the last field.
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out string n_layerSetName))
                layerSetName = new IfcLabel(n_layerSetName);
            // The description ends the record, so at top level it is read up to the closing
            // parenthesis.
            if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out string n_description))
                description = new IfcText(n_description);
        }
    }
}
