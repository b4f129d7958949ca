/*
 * Eight chamber kinds take 1 to 8; USERDEFINED is 9 and NOTDEFINED 10.
 */
namespace DalneTra.Ifc2x3.Enums {

  public enum IfcDistributionChamberElementTypeEnum {
    not_set, FORMEDDUCT, INSPECTIONCHAMBER, INSPECTIONPIT, MANHOLE, METERCHAMBER, SUMP, TRENCH, VALVECHAMBER, USERDEFINED, NOTDEFINED
  }
}
