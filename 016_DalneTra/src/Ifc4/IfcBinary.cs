/*
 * IfcBinaryType subclass tagged IFCBINARY, forwarding its constructor string to that base.
 */
namespace DalneTra.Ifc4
{
	public class IfcBinary : IfcBinaryType
	{
		public override string TypeString() { return "IFCBINARY"; }

		#region Constructors

		public IfcBinary(string s) : base(s) { }

		#endregion
	}
}
