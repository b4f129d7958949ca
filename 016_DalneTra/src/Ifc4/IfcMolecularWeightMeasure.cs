/*
 * IfcRealType subclass reporting IFCMOLECULARWEIGHTMEASURE, built by forwarding a string to the
 * base.
 */
namespace DalneTra.Ifc4
{
	public class IfcMolecularWeightMeasure : IfcRealType
	{
		public override string TypeString() { return "IFCMOLECULARWEIGHTMEASURE"; }

		#region Constructors

		public IfcMolecularWeightMeasure(string s) : base(s) { }

		#endregion
	}
}
