using DalneTra.Step;

namespace DalneTra.Core
{
    /// <summary>
    /// Bundles the reader, database, id mapping and type factory that a ReadStep call needs;
    /// IfcDummyEntity, for example, reads rs.reader.
    /// </summary>
    public class IfcReadStruct
    {

        public IfcStepReader reader;
        public IfcDataBase db;
        public IfcIdMapping idmapping;
        public IfcTypeFactory ifctypefactory;

        /// <summary>
        /// The constructor leaves this unset, so it stays false until someone assigns it.
        /// </summary>
        public bool suspendRead4;

        // Konstruktor, um die Felder zu initialisieren
        public IfcReadStruct(IfcStepReader reader, IfcDataBase db,
            IfcIdMapping idmapping, IfcTypeFactory ifctypefactory)
        {
            this.reader = reader;
            this.db = db;
            this.idmapping = idmapping;
            this.ifctypefactory = ifctypefactory;
        }
    }
}
