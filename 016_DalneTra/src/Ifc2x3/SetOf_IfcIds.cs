/*
 * Id set type that takes its list storage and enumeration from ListOf_IfcIds.
 */
using DalneTra.Core;

namespace DalneTra.Ifc2x3
{
    public class SetOf_IfcIds : ListOf_IfcIds
    {
    }
}
