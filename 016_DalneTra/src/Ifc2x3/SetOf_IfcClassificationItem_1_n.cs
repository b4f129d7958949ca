/*
 * Named id set that inherits all storage and enumeration from SetOf_IfcIds.
 */
using DalneTra.Core;

namespace DalneTra.Ifc2x3
{
    public class SetOf_IfcClassificationItem_1_n : SetOf_IfcIds
    {
    }
}
