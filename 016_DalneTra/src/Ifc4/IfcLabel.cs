/*
 * String-based value tagged IFCLABEL; IfcBoxAlignment builds on this class.
 */
namespace DalneTra.Ifc4
{
	public class IfcLabel : IfcStringType
	{
		public override string TypeString() { return "IFCLABEL"; }

		#region Constructors

		public IfcLabel(string s) : base(s) { }

		#endregion
	}
}
