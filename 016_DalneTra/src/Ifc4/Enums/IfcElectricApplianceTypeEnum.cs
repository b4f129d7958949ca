namespace DalneTra.Ifc4.Enums
{
    /// <summary>
    /// Values of the IFC4X3 schema enumeration; not_set is 0, the default, for a value missing in the file.
    /// </summary>
    public enum IfcElectricApplianceTypeEnum
    {
        not_set,
        DISHWASHER,
        ELECTRICCOOKER,
        FREESTANDINGELECTRICHEATER,
        FREESTANDINGFAN,
        FREESTANDINGWATERCOOLER,
        FREESTANDINGWATERHEATER,
        FREEZER,
        FRIDGE_FREEZER,
        HANDDRYER,
        KITCHENMACHINE,
        MICROWAVE,
        PHOTOCOPIER,
        REFRIGERATOR,
        TUMBLEDRYER,
        VENDINGMACHINE,
        WASHINGMACHINE,
        USERDEFINED,
        NOTDEFINED,
    }
}
