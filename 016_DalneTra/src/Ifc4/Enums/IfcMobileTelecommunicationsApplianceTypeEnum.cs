namespace DalneTra.Ifc4.Enums
{
    /// <summary>
    /// Values of the IFC4X3 schema enumeration; not_set is 0, the default, for a value missing in the file.
    /// </summary>
    public enum IfcMobileTelecommunicationsApplianceTypeEnum
    {
        not_set,
        ACCESSPOINT,
        BASEBANDUNIT,
        BASETRANSCEIVERSTATION,
        E_UTRAN_NODE_B,
        GATEWAY_GPRS_SUPPORT_NODE,
        MASTERUNIT,
        MOBILESWITCHINGCENTER,
        MSCSERVER,
        PACKETCONTROLUNIT,
        REMOTERADIOUNIT,
        REMOTEUNIT,
        SERVICE_GPRS_SUPPORT_NODE,
        SUBSCRIBERSERVER,
        USERDEFINED,
        NOTDEFINED,
    }
}
