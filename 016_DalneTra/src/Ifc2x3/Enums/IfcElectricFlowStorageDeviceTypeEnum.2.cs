/*
 * Five device kinds take 1 to 5; USERDEFINED is 6 and NOTDEFINED 7.
 */
namespace DalneTra.Ifc2x3.Enums {

  public enum IfcElectricFlowStorageDeviceTypeEnum {
    not_set, BATTERY, CAPACITORBANK, HARMONICFILTER, INDUCTORBANK, UPS, USERDEFINED, NOTDEFINED
  }
}
