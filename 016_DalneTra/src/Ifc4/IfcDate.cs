/*
 * String-based value tagged IFCDATE; the text is handed to IfcStringType.
 */
namespace DalneTra.Ifc4
{
	public class IfcDate : IfcStringType
	{
		public override string TypeString() { return "IFCDATE"; }

		#region Constructors

		public IfcDate(string s) : base(s) { }

		#endregion
	}
}
