/*
 * Represents an interceptor flow treatment device whose only own attribute is an optional
 * PredefinedType enum. ReadStep fills it after the inherited attributes, and DoDebug prints it.
 * TransferData sends it to an IfcTransfer target between the base attributes and the attached
 * data.
 */
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;
using System;
using System.Diagnostics.CodeAnalysis;

namespace DalneTra.Ifc4
{
  public class IfcInterceptor : IfcFlowTreatmentDevice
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
			// The enum is Optional on the occurrence, so if nothing is read the field keeps its
			// current value. When a name is present, Enum.TryParse matches it case-sensitively
			// and, on failure, sets predefinedType to the enum's default.
			if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, delim, out string s))
			{
				Enum.TryParse(s, out predefinedType);
			}
		}

		public override void TransferData(IfcTransfer ts)
		{
			// Only the outermost call opens the entity record, and it stops at once if EntityBegin
			// refuses it. Nested calls from subclasses just add attributes.
			if (ts.nesting == 0) if (!ts.EntityBegin(TypeString())) return;
			ts.nesting++;
			base.TransferData(ts);
			ts.nesting--;
			// The enum is skipped only when the target asks to ignore unset enums and the value is
			// not above not_set.
			if (!ts.IgnoreEnumsNotSet() || predefinedType > IfcInterceptorTypeEnum.not_set) ts.AddEnum("PredefinedType", predefinedType.ToString());
			if (ts.nesting == 0)
			{
				TransferAttached(ts);
				ts.EntityEnd();
			}
		}

    public const string mTypeString = "IFCINTERCEPTOR";
    public IfcInterceptor() {}
  }
}
