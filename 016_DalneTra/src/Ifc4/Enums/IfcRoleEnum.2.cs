/*
 * Actor roles: SUPPLIER is 1 and each later role is one higher, so ARCHITECT is 5 and CLIENT 8.
 */
namespace DalneTra.Ifc4.Enums
{
    public enum IfcRoleEnum
    {
        not_set = 0, //descriptive only
        SUPPLIER,
        MANUFACTURER,
        CONTRACTOR,
        SUBCONTRACTOR,
        ARCHITECT,
        STRUCTURALENGINEER,
        COSTENGINEER,
        CLIENT,
        BUILDINGOWNER,
        BUILDINGOPERATOR,
        MECHANICALENGINEER,
        ELECTRICALENGINEER,
        PROJECTMANAGER,
        FACILITIESMANAGER,
        CIVILENGINEER,
        COMMISSIONINGENGINEER,
        ENGINEER,
        OWNER,
        CONSULTANT,
        CONSTRUCTIONMANAGER,
        FIELDCONSTRUCTIONMANAGER,
        RESELLER,
        /// <summary>
        /// USERDEFINED is 23 and ends the list. This enum has no NOTDEFINED, so zero not_set is its
        /// only unset value.
        /// </summary>
        USERDEFINED
    }
}
