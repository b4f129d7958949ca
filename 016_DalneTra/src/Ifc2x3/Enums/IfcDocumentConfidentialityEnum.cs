/*
 * Document confidentiality values, with not_set as the zero default.
 */
namespace DalneTra.Ifc2x3.Enums
{
    public enum IfcDocumentConfidentialityEnum
    {
        not_set,
        PUBLIC,
        RESTRICTED,
        CONFIDENTIAL,
        PERSONAL,
        USERDEFINED,
        NOTDEFINED,
    }   
}
