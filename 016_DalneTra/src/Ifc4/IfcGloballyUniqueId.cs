/*
 * Derives from the same-named Core.IfcGloballyUniqueId, overriding TypeString to
 * IFCGLOBALLYUNIQUEID and forwarding its string.
 */
namespace DalneTra.Ifc4
{
	public class IfcGloballyUniqueId : Core.IfcGloballyUniqueId
	{
		public override string TypeString() { return "IFCGLOBALLYUNIQUEID"; }

		#region Constructors

		public IfcGloballyUniqueId(string s) : base(s) { }

		#endregion
	}
}
