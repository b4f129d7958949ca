/*
 * String-based value tagged IFCFONTWEIGHT; the text goes to IfcStringType.
 */
namespace DalneTra.Ifc4
{
	public class IfcFontWeight : IfcStringType
	{
		public override string TypeString() { return "IFCFONTWEIGHT"; }

		#region Constructors

		public IfcFontWeight(string s) : base(s) { }

		#endregion
	}
}
