/*
 * Material layer set made of an ordered list of layer references plus an optional name. ReadStep
 * reads the list, collecting each IfcId into a new ListOf_IfcMaterialLayer_1_n, and then reads the
 * name. DoDebug prints the base attributes, then the list in parentheses, then the name. The list
 * holds ids, not the layer objects themselves.
 */
using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc2x3
{
    // TYPE IfcMaterialLayerSet
    // ATTRIBUTES
    // MaterialLayers : LIST [1 : ?] OF UNIQUE IfcMaterialLayer
    // LayerSetName : OPTIONAL IfcLabel

    public class IfcMaterialLayerSet : IfcEntity
    {
        private ListOf_IfcMaterialLayer_1_n materialLayers;
        private IfcLabel layerSetName;

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            
            bool firstAttrib = true;
            // DebugListOpen decides whether the list is printed; when it is, the ids use a local
            // first flag and a closing parenthesis is written after them.
            if (DebugListOpen(MaterialLayers, ref ds.firstAttrib))
            {
                foreach (IfcId ml in MaterialLayers)
                    DebugIfcId(ml, ref firstAttrib);
                Console.Write(")");
            }
            IfcType.DebugType(layerSetName, ref ds.firstAttrib);

            if (ds.nesting == 0)
                Console.WriteLine(")");
        }
        // IfcRoot
        public override String TypeString()
        {
            return "IFCMATERIALLAYERSET";
        }

        // ATTRIBUTES

        public ListOf_IfcMaterialLayer_1_n MaterialLayers
        {
            get { return materialLayers; }
        }

        public IfcLabel LayerSetName
        {
            get { return layerSetName; }
        }

        // IfcMaterialLayerSet

        public override void ReadStep(IfcReadStruct rs)
        {
            RStepDelimiter d = RStepDelimiter.Komma;

            string s;
            if (rs.reader.ReadListBegin(RStepOccurrence.Required, d))
            {
                // A new list is made only when the list opening is found; otherwise materialLayers
                // stays null.
                materialLayers = new ListOf_IfcMaterialLayer_1_n();

                bool open = false;
                while (!open)
                {
                    IfcId o;
                    // Each id is read with KommaParen because an item is followed either by a
                    // comma or by the list's closing parenthesis; the loop stops once the reader
                    // sets open.
                    if (ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out o, ref open))
                        materialLayers.Add(o);
                }
                rs.reader.ReadListEnd(d);
            }
            // The name is the final attribute, so at nesting 0 it takes KommaParen.
            if (rs.reader.nesting == 0)
                d = RStepDelimiter.KommaParen;
            if(rs.reader.ReadNextAttrib(RStepOccurrence.Optional, d, out s))
                layerSetName = new IfcLabel(s);
        }
    }
}
