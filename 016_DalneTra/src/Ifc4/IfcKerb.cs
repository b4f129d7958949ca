/*
 * Kerb element whose only own attribute is an optional PredefinedType enum. ReadStep, DoDebug and
 * TransferData handle it after the IfcBuiltElement attributes.
 */
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;
using System;
using System.Diagnostics.CodeAnalysis;

namespace DalneTra.Ifc4
{
  public class IfcKerb : IfcBuiltElement
  {
		private IfcKerbTypeEnum predefinedType;

    #region class implementations

    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;

      // ToString("G") prints the enum member's name, or the number if the value has no named
      // member.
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
			// On this Optional occurrence, predefinedType keeps its current value when nothing is
			// read. A name TryParse cannot match sets it to the enum default.
			if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, delim, out string s))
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
			if (!ts.IgnoreEnumsNotSet() || predefinedType > IfcKerbTypeEnum.not_set) ts.AddEnum("PredefinedType", predefinedType.ToString());
			// Attached data and the record end are written only by the outermost call, after all
			// inherited and own attributes.
			if (ts.nesting == 0)
			{
				TransferAttached(ts);
				ts.EntityEnd();
			}
		}

    public const string mTypeString = "IFCKERB";
    public IfcKerb() {}
  }
}
