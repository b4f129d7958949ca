/*
 * Identifier subtype tagged IFCLANGUAGEID; its text passes through IfcIdentifier to IfcStringType.
 */
namespace DalneTra.Ifc4
{
	public class IfcLanguageId : IfcIdentifier
	{
		public override string TypeString() { return "IFCLANGUAGEID"; }

		#region Constructors

		public IfcLanguageId(string s) : base(s) { }

		#endregion
	}
}
