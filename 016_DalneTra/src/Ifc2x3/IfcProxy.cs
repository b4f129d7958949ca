/*
 * Reads, prints and transfers a proxy's required object type enum and optional tag label after its
 * inherited attributes. When it is the outermost type of the record, it alone opens the entity
 * with EntityBegin, transfers attached data and closes it with EntityEnd. Inner calls only add
 * attributes.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc2x3.Enums;

namespace DalneTra.Ifc2x3
{
	public class IfcProxy : IfcProduct
	{
		IfcObjectTypeEnum proxyType;
		IfcLabel tag;


		public override void DoDebug(ref IfcEntity.DebugStruct ds)
		{
			ds.nesting += 1;
			base.DoDebug(ref ds);
			ds.nesting -= 1;

			IfcEntity.DebugEnum(ProxyType.ToString("G"), ref ds.firstAttrib);

			IfcType.DebugType(tag, ref ds.firstAttrib);

			if (ds.nesting == 0) { Console.WriteLine(")"); }
		}

		public override string TypeString()
		{
			return "IFCPROXY";
		}

		public IfcObjectTypeEnum ProxyType
		{
			get { return proxyType; }
		}

		public IfcLabel Tag
		{
			get { return tag; }
		}

		/*
		ProxyType : IfcObjectTypeEnum;
		Tag : OPTIONAL IfcLabel;
		*/

		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting += 1;
			base.ReadStep(rs);
			rs.reader.nesting -= 1;

			RStepDelimiter delimiter = RStepDelimiter.Komma;
			// ProxyType is followed by Tag, so it always reads with Komma; text that names no enum
			// member leaves proxyType at zero through Enum.TryParse.
			if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delimiter, out string s))
			{
				Enum.TryParse(s, out proxyType);
			}

			if (rs.reader.nesting == 0) { delimiter = RStepDelimiter.KommaParen; }

			if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out s))
			{
				tag = new IfcLabel(s);
			}
		}

		public override void TransferData(IfcTransfer ts)
		{
			if (ts.nesting == 0)
			{
				if (ts.EntityBegin(TypeString()) == false) { return; }
			}

			ts.nesting += 1;
			base.TransferData(ts);
			ts.nesting -= 1;

			// A zero proxyType is skipped only when IgnoreEnumsNotSet is true.
			if (ts.IgnoreEnumsNotSet() == false || proxyType != 0)
			{
				ts.AddEnum("ProxyType", proxyType.ToString("G"));
			}

			IfcBase.TypeTransferData(ts, tag, "Tag");

			if (ts.nesting == 0)
			{
				TransferAttached(ts);
				ts.EntityEnd();
			}
		}

	}
}
