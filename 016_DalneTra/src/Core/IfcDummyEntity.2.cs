/*
 * Entity that keeps no data: reading it only skips the instance in the reader.
 */
namespace DalneTra.Core {
  public class IfcDummyEntity : IfcEntity {
    public override void ReadStep(IfcReadStruct rs) { rs.reader.SkipInstance(); }
  }
}
