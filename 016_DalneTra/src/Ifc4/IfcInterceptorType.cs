/*
 * Type object for interceptors, carrying a PredefinedType enum that, unlike on the occurrence, is
 * read as Required. Parsing, debug output and transfer all handle the base attributes first, with
 * the enum appended last.
 */
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;
using System;
using System.Diagnostics.CodeAnalysis;

namespace DalneTra.Ifc4
{
  public class IfcInterceptorType : IfcFlowTreatmentDeviceType
  {
		private IfcInterceptorTypeEnum predefinedType;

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

    public IfcInterceptorTypeEnum PredefinedType { get { return predefinedType; } }
		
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
			// The Required occurrence tells the reader this attribute must be present. An unknown
			// name still makes TryParse store the enum default in predefinedType.
			if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delim, out string s))
			{
				Enum.TryParse(s, out predefinedType);
			}
		}

		public override void TransferData(IfcTransfer ts)
		{
			// EntityBegin is called only at nesting 0, and a false result ends the transfer before
			// anything is written.
			if (ts.nesting == 0) if (!ts.EntityBegin(TypeString())) return;
			ts.nesting++;
			base.TransferData(ts);
			ts.nesting--;
			if (!ts.IgnoreEnumsNotSet() || predefinedType > IfcInterceptorTypeEnum.not_set) ts.AddEnum("PredefinedType", predefinedType.ToString());
			if (ts.nesting == 0)
			{
				TransferAttached(ts);
				ts.EntityEnd();
			}
		}

    public const string mTypeString = "IFCINTERCEPTORTYPE";
    public IfcInterceptorType() {}
  }
}
