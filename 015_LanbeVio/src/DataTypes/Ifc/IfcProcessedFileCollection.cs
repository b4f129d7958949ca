using LanbeVio.DataTypes.Elements;
using LanbeVio.DataTypes.Lb;
using DevExpress.Pdf.Native;

namespace LanbeVio.DataTypes.Ifc
{
    public class IfcProcessedFileCollection : AvaCollection<IfcFileProcessed>
    {
        public string IdsFile;

        public IfcProcessedFileCollection() : base(true)
        {
        }

        protected override AvaCollection<IfcFileProcessed> GetCollectionConstructor()
        {
            return new IfcProcessedFileCollection();
        }

        protected override IfcFileProcessed Copy(IfcFileProcessed item)
        {
            // Unlike the compare collections, Copy here builds a new IfcFileProcessed from the
            // item.
            return new IfcFileProcessed(item);
        }

        /// <summary>
        /// Ruft in allen angelegten IfcFileProcessed-Objekten die Methode InitUsed auf. Initialisiert also, welche Elemente verwendet werden
        /// </summary>
        public void InitUsed(ElementCollection ecol)
        {
            foreach (IfcFileProcessed fhp in this.Dictionary.Values)
            {
                // Every processed file gets the same element collection, and the calls run in
                // dictionary order.
                fhp.InitUsed(ecol);
            }
        }

        /// <summary>
        /// Ruft in allen angelegten IfcFileProcessed-Objekten die Methode InitKnownElement auf. Initialisiert also, zu welchen Elementen LBs bekannt sind
        /// </summary>
        public void InitKnownElements(ElementCollection ecol, Leistungsbuch lb)
        {
            foreach (IfcFileProcessed fhp in this.Dictionary.Values)
            {
                fhp.InitKnownElements(ecol, lb);
            }
        }
    }
}
