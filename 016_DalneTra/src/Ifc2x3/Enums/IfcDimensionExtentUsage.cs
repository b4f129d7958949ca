/*
 * Dimension extent usage values with not_set as 0, then ORIGIN and TARGET.
 */
namespace DalneTra.Ifc2x3.Enums
{
    public enum IfcDimensionExtentUsage 
    {
        not_set,
		ORIGIN,
		TARGET,
    }   
}
