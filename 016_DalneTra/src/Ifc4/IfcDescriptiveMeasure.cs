/*
 * String-based value tagged IFCDESCRIPTIVEMEASURE; the text is handed to IfcStringType.
 */
namespace DalneTra.Ifc4
{
	public class IfcDescriptiveMeasure : IfcStringType
	{
		public override string TypeString() { return "IFCDESCRIPTIVEMEASURE"; }

		#region Constructors

		public IfcDescriptiveMeasure(string s) : base(s) { }

		#endregion
	}
}
