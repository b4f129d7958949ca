/*
 * Groups material layers, held as a list of entity ids, under an optional set name. ReadStep reads
 * the parenthesised id list and then the name. The list keeps the ids in the order read, and no
 * method here resolves them to entities.
 */
namespace DalneTra.Ifc2x3 {
    using System;
    using DalneTra.Core;
    using DalneTra.Step;
    using DalneTra.Ifc2x3.Enums;

    public class IfcMaterialLayerSet : IfcEntity {
        
        private ListOf_IfcMaterialLayer_1_n materialLayers;
        private IfcLabel layerSetName;
        
        public override void DoDebug(ref DebugStruct ds) {
            // begin
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            // MaterialLayers
            bool first = true;
            // Each layer id is printed inside the list's own parentheses. The local first flag
            // spaces the items apart from ds.firstAttrib.
            if (DebugListOpen(MaterialLayers, ref ds.firstAttrib)) {
                foreach (IfcId item in MaterialLayers) {
                    DebugIfcId(item, ref first);
                }
                Console.Write(")");
            }
            // LayerSetName (Optional)
            IfcType.DebugType(layerSetName, ref ds.firstAttrib);
            // end
            if (ds.nesting == 0) Console.WriteLine(")");
        }
        
        public override string TypeString() {
            return "IFCMATERIALLAYERSET";
        }
        
        public ListOf_IfcMaterialLayer_1_n MaterialLayers {
            get { return materialLayers; }
        }
        public IfcLabel LayerSetName {
            get { return layerSetName; }
        }

        public override void ReadStep(IfcReadStruct rs) {
            RStepDelimiter delim = RStepDelimiter.Komma;
            string attr;
            if (rs.reader.ReadListBegin(RStepOccurrence.Required, delim)) {
                // The container is created once the list begins. Ids that ReadIfcId does not
                // return are skipped, and the loop stops once it sets more to true.
                materialLayers = new ListOf_IfcMaterialLayer_1_n();
                bool more = false;
                while (!more) {
                    IfcId entId;
                    if (ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out entId, ref more)) {
                        materialLayers.Add(entId);
                    }
                }
                rs.reader.ReadListEnd(delim);
            }
            // The list closes on a plain comma because the name still follows. The name may then
            // close the record at nesting 0.
            if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out attr))
                layerSetName = new IfcLabel(attr);
        }
        public IfcMaterialLayerSet() {
        }
    }
}
