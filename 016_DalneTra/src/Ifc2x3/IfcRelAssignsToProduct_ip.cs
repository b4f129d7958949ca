/*
 * Reads the required RelatingProduct id after the inherited attributes and resolves it through
 * ifcDB as an IfcProduct.
 */
namespace DalneTra.Ifc2x3
{
	using DalneTra.Core;
	using DalneTra.Ifc2x3.Enums;

	public partial class IfcRelAssignsToProduct : IfcRelAssigns
	{
		private IfcId relatingProduct;

		public IfcId RelatingProduct { get { return relatingProduct; } }

		/// <summary>
		/// Returns null when no id was read or when the stored entity is not an IfcProduct.
		/// </summary>
		public IfcProduct GetRelatingProduct()
		{
			if(relatingProduct != null)
			{
				return ifcDB.GetEntity(relatingProduct.DbId) as IfcProduct;
			}
			return null;
		}

		override public void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;

			Step.RStepDelimiter nextDelimiter = Step.RStepDelimiter.Komma;
			if(rs.reader.nesting == 0) nextDelimiter = Step.RStepDelimiter.KommaParen;
			ReadNextIfcId(rs, Step.RStepOccurrence.Required, nextDelimiter, ref relatingProduct);
		}
	}
}
