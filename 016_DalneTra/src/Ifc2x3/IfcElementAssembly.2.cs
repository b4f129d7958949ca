/*
 * Adds two enum attributes, an optional assembly place and a required predefined type, after the
 * element attributes. Reading, debug output and transfer each go through the base chain first. The
 * outermost call opens and closes the entity record, then appends anything attached to the object
 * through TransferAttached.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc2x3;
using DalneTra.Ifc2x3.Enums;

namespace DalneTra.Ifc2x3
{
	public class IfcElementAssembly : IfcElement
	{
		DalneTra.Ifc2x3.Enums.IfcAssemblyPlaceEnum	assemblyPlace;
		DalneTra.Ifc2x3.Enums.IfcElementAssemblyTypeEnum	predefinedType;

		public override void DoDebug(ref IfcEntity.DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			
			DebugEnum(assemblyPlace.ToString("G"), ref ds.firstAttrib);
			DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
			if (ds.nesting == 0) Console.WriteLine(")");
		}

		public override string TypeString() 
		{
			return "IFCELEMENTASSEMBLY";
		} 

		public DalneTra.Ifc2x3.Enums.IfcAssemblyPlaceEnum		AssemblyPlace { get { return assemblyPlace; } }
		public DalneTra.Ifc2x3.Enums.IfcElementAssemblyTypeEnum		PredefinedType { get { return predefinedType; } }
		
		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;
			RStepDelimiter delim = RStepDelimiter.Komma;
			string attr;
			// Optional enum: if the value is absent or unparsable, assemblyPlace stays at zero.
			if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, delim, out attr))
			{	Enum.TryParse(attr, out assemblyPlace);
			}
			// Only predefinedType, as the final attribute, can end the record at the top level, so
			// the delimiter changes between the two reads.
			if (rs.reader.nesting == 0)
			{
				delim = RStepDelimiter.KommaParen;
			}
			if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delim, out attr))
			{	Enum.TryParse(attr, out predefinedType);
			}
		}
		public override void TransferData(IfcTransfer ts)
		{

			if (ts.nesting == 0 && !ts.EntityBegin(TypeString())) return;
			ts.nesting++;
			base.TransferData(ts);
			ts.nesting--;

			// Each enum is checked on its own. For example, with assemblyPlace at zero and
			// predefinedType at 2, only PredefinedType is sent when unset enums are ignored.
			if (assemblyPlace != 0 || !ts.IgnoreEnumsNotSet()) 
				ts.AddEnum("AssemblyPlace", assemblyPlace.ToString("G"));

			if (predefinedType != 0 || !ts.IgnoreEnumsNotSet()) 
				ts.AddEnum("PredefinedType", predefinedType.ToString("G"));

			if (ts.nesting == 0) 
			{
				TransferAttached(ts);
				ts.EntityEnd();
			}
		}
	}
}
