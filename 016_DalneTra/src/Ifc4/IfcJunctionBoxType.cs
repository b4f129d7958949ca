/*
 * Type object for junction boxes holding a required PredefinedType enum. Reading, debug printing
 * and transfer each handle the base IfcFlowFittingType attributes first and this enum last.
 */
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;
using System;
using System.Diagnostics.CodeAnalysis;

namespace DalneTra.Ifc4
{
  public class IfcJunctionBoxType : IfcFlowFittingType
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
      // Raising nesting during base.ReadStep makes the base read its last attribute with Komma,
      // leaving KommaParen for this enum when the entity is read at the top level.
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;

			var delim = RStepDelimiter.Komma;
			if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;
			if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delim, out string s))
			{
				Enum.TryParse(s, out predefinedType);
			}
		}

		public override void TransferData(IfcTransfer ts)
		{
			if (ts.nesting == 0) if (!ts.EntityBegin(TypeString())) return;
			ts.nesting++;
			base.TransferData(ts);
			ts.nesting--;
			// PredefinedType is emitted unless unset enums are to be ignored and the value is not
			// greater than not_set.
			if (!ts.IgnoreEnumsNotSet() || predefinedType > IfcJunctionBoxTypeEnum.not_set) ts.AddEnum("PredefinedType", predefinedType.ToString());
			if (ts.nesting == 0)
			{
				TransferAttached(ts);
				ts.EntityEnd();
			}
		}

    public const string mTypeString = "IFCJUNCTIONBOXTYPE";
    public IfcJunctionBoxType() {}
  }
}
