/*
 * Bundles the step reader, entity database, file-to-database id mapping and type factory into one
 * object for ReadStep. IfcDummyEntity uses its reader field.
 */
using DalneTra.Step;

namespace DalneTra.Core {

  public class IfcReadStruct {

    public IfcStepReader reader;
    public IfcDataBase db;
    public IfcIdMapping idmapping;
    public IfcTypeFactory ifctypefactory;

    public IfcReadStruct(IfcStepReader reader, IfcDataBase db, IfcIdMapping idmapping, IfcTypeFactory ifctypefactory) {
      this.reader = reader;
      this.db = db;
      this.idmapping = idmapping;
      this.ifctypefactory = ifctypefactory;
    }
  }
}
