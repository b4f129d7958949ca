/*
 * String-based value tagged IFCFONTSTYLE; the text is handed to IfcStringType.
 */
namespace DalneTra.Ifc4
{
	public class IfcFontStyle : IfcStringType
	{
		public override string TypeString() { return "IFCFONTSTYLE"; }

		#region Constructors

		public IfcFontStyle(string s) : base(s) { }

		#endregion
	}
}
