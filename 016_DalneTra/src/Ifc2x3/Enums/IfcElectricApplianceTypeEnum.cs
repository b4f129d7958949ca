/*
 * Electric appliance type values, twenty-seven members in all, with not_set as 0, the appliance
 * kinds as 1 through 24, USERDEFINED as 25 and NOTDEFINED as 26. The numbers follow declaration
 * order, so inserting or reordering a member changes every value after it, including any stored as
 * numbers.
 */
namespace DalneTra.Ifc2x3.Enums
{
    public enum IfcElectricApplianceTypeEnum
    {
        not_set,
        COMPUTER,
        DIRECTWATERHEATER,
        DISHWASHER,
        ELECTRICCOOKER,
        ELECTRICHEATER,
        FACSIMILE,
        FREESTANDINGFAN,
        FREEZER,
        FRIDGE_FREEZER,
        HANDDRYER,
        INDIRECTWATERHEATER,
        MICROWAVE,
        PHOTOCOPIER,
        PRINTER,
        REFRIGERATOR,
        RADIANTHEATER,
        SCANNER,
        TELEPHONE,
        TUMBLEDRYER,
        TV,
        VENDINGMACHINE,
        WASHINGMACHINE,
        WATERHEATER,
        WATERCOOLER,
        USERDEFINED,
        NOTDEFINED,
    }   
}
