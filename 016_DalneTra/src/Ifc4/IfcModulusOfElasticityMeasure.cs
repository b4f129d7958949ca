/*
 * Real-based value whose TypeString is IFCMODULUSOFELASTICITYMEASURE; the string goes to
 * IfcRealType.
 */
namespace DalneTra.Ifc4
{
	public class IfcModulusOfElasticityMeasure : IfcRealType
	{
		public override string TypeString() { return "IFCMODULUSOFELASTICITYMEASURE"; }

		#region Constructors

		public IfcModulusOfElasticityMeasure(string s) : base(s) { }

		#endregion
	}
}
