/*
 * Named id list that inherits all storage and enumeration from ListOf_IfcIds.
 */
using DalneTra.Core;

namespace DalneTra.Ifc2x3
{
    public class ListOf_IfcCartesianPoint_2_n : ListOf_IfcIds
    {
    }
}
