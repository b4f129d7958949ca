/*
 * Real-valued type tagged IFCABSORBEDDOSEMEASURE; the constructor string goes straight to
 * IfcRealType.
 */
namespace DalneTra.Ifc4
{
	public class IfcAbsorbedDoseMeasure : IfcRealType
	{
		public override string TypeString() { return "IFCABSORBEDDOSEMEASURE"; }

		#region Constructors

		public IfcAbsorbedDoseMeasure(string s) : base(s) { }

		#endregion
	}
}
