/*
 * Label subtype tagged IFCBOXALIGNMENT; its string passes through IfcLabel to IfcStringType.
 */
namespace DalneTra.Ifc4
{
	public class IfcBoxAlignment : IfcLabel
	{
		public override string TypeString() { return "IFCBOXALIGNMENT"; }

		#region Constructors

		public IfcBoxAlignment(string s) : base(s) { }

		#endregion
	}
}
