/*
 * String-based value tagged IFCIDENTIFIER; the text is handed to IfcStringType.
 */
namespace DalneTra.Ifc4
{
	public class IfcIdentifier : IfcStringType
	{
		public override string TypeString() { return "IFCIDENTIFIER"; }

		#region Constructors

		public IfcIdentifier(string s) : base(s) { }

		#endregion
	}
}
