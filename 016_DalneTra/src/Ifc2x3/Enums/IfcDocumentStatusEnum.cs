/*
 * Document status values, with not_set as 0 and NOTDEFINED as 5.
 */
namespace DalneTra.Ifc2x3.Enums
{
    public enum IfcDocumentStatusEnum
    {
        not_set,
        DRAFT,
        FINALDRAFT,
        FINAL,
        REVISION,
        NOTDEFINED,
    }   
}
