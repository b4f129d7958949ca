/*
 * IfcStringType subclass reporting IFCFONTVARIANT, passing its text to the base.
 */
namespace DalneTra.Ifc4
{
	public class IfcFontVariant : IfcStringType
	{
		public override string TypeString() { return "IFCFONTVARIANT"; }

		#region Constructors

		public IfcFontVariant(string s) : base(s) { }

		#endregion
	}
}
