/*
 * Junction box fitting whose only own attribute is an optional PredefinedType enum. The enum is
 * read after the IfcFlowFitting attributes, printed by DoDebug and emitted by TransferData after
 * the base attributes.
 */
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;
using System;
using System.Diagnostics.CodeAnalysis;

namespace DalneTra.Ifc4
{
  public class IfcJunctionBox : IfcFlowFitting
  {
		private IfcJunctionBoxTypeEnum predefinedType;

    #region class implementations

    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;

      DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);

			if (ds.nesting == 0) Console.WriteLine(")");
    }

    public override string TypeString()
    {
      return mTypeString;
    }

    #endregion

    #region specific attributes

    public IfcJunctionBoxTypeEnum PredefinedType { get { return predefinedType; } }
		
		#endregion

		#region specific methods

		#endregion

		public override void ReadStep(IfcReadStruct rs)
    {
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;

			var delim = RStepDelimiter.Komma;
			if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;
			// If the enum value is missing, the field keeps its current value; an unknown name
			// makes TryParse store the enum default.
			if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, delim, out string s))
			{
				Enum.TryParse(s, out predefinedType);
			}
		}

		public override void TransferData(IfcTransfer ts)
		{
			// Nesting is raised around the base call so that only this outermost level opens the
			// record, adds attached data and closes it with EntityEnd.
			if (ts.nesting == 0) if (!ts.EntityBegin(TypeString())) return;
			ts.nesting++;
			base.TransferData(ts);
			ts.nesting--;
			if (!ts.IgnoreEnumsNotSet() || predefinedType > IfcJunctionBoxTypeEnum.not_set) ts.AddEnum("PredefinedType", predefinedType.ToString());
			if (ts.nesting == 0)
			{
				TransferAttached(ts);
				ts.EntityEnd();
			}
		}

    public const string mTypeString = "IFCJUNCTIONBOX";
    public IfcJunctionBox() {}
  }
}
