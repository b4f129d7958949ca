/*
 * Type object for kerbs whose PredefinedType enum is read as Required. ReadStep, DoDebug and
 * TransferData handle the IfcBuiltElementType attributes first and then this enum.
 */
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;
using System;
using System.Diagnostics.CodeAnalysis;

namespace DalneTra.Ifc4
{
  public class IfcKerbType : IfcBuiltElementType
  {
		private IfcKerbTypeEnum predefinedType;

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

    public IfcKerbTypeEnum PredefinedType { get { return predefinedType; } }
		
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
			// At nesting 0 the enum is the entity's final attribute and is read with KommaParen;
			// under a subclass it uses Komma.
			if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delim, out string s))
			{
				Enum.TryParse(s, out predefinedType);
			}
		}

		public override void TransferData(IfcTransfer ts)
		{
			// A false result from EntityBegin aborts the transfer before the base attributes are
			// added.
			if (ts.nesting == 0) if (!ts.EntityBegin(TypeString())) return;
			ts.nesting++;
			base.TransferData(ts);
			ts.nesting--;
			// When IgnoreEnumsNotSet is true, values at or below not_set are not written.
			if (!ts.IgnoreEnumsNotSet() || predefinedType > IfcKerbTypeEnum.not_set) ts.AddEnum("PredefinedType", predefinedType.ToString());
			if (ts.nesting == 0)
			{
				TransferAttached(ts);
				ts.EntityEnd();
			}
		}

    public const string mTypeString = "IFCKERBTYPE";
    public IfcKerbType() {}
  }
}
