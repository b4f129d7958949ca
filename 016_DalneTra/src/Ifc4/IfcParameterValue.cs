/*
 * IfcRealType subclass tagged IFCPARAMETERVALUE, forwarding its constructor string to the base.
 */
namespace DalneTra.Ifc4
{
	public class IfcParameterValue : IfcRealType
	{
		public override string TypeString() { return "IFCPARAMETERVALUE"; }

		#region Constructors

		public IfcParameterValue(string s) : base(s) { }

		#endregion
	}
}
