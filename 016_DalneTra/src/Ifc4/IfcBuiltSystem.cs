/*
 * Represents a built system carrying an optional predefined-type enum and an optional long-name
 * label after the system attributes. ReadStep reads the enum with a plain comma, and the label
 * with the closing delimiter when this is the outermost class. DoDebug and TransferData output
 * both in that order after the base, with a nesting counter so only the outermost call closes the
 * entity.
 */
using System;
using DalneTra.Core;
using DalneTra.Ifc4.Enums;

namespace DalneTra.Ifc4
{
    /// <summary>
    /// IFC 4 Official Reference: http://www.buildingsmart-tech.org/ifc/IFC4/Final/html/link/ifcbuiltsystem.htm
    /// </summary>
    public class IfcBuiltSystem : IfcSystem
    {
        /// <summary>
        /// Keeps its default when absent; a failed TryParse sets it to the enum's zero value.
        /// </summary>
        IfcBuiltSystemTypeEnum predefinedType; // : OPTIONAL;		
        IfcLabel longName; // : OPTIONAL IfcLabel;		

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++; // Let children add own indent
            base.DoDebug(ref ds);
            ds.nesting--;

            IfcEntity.DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
            IfcType.DebugType(longName, ref ds.firstAttrib);
            if (ds.nesting == 0) Console.WriteLine(")");
        }

        public override string TypeString() { return "IFCBUILTSYSTEM"; }

		public IfcBuiltSystemTypeEnum PredefinedType { get { return predefinedType; } }
		public IfcLabel LongName { get { return longName; } }

		public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            
			Step.RStepDelimiter delim = Step.RStepDelimiter.Komma;
            string attribVal;
			if( rs.reader.ReadNextEnum(Step.RStepOccurrence.Optional, delim, out attribVal) )
			{
				Enum.TryParse(attribVal, out predefinedType);
			}
			// For example, when an IfcBuiltSystem is read directly, the enum is read with Komma,
			// then nesting 0 switches the label to KommaParen.
			if (rs.reader.nesting == 0) delim = Step.RStepDelimiter.KommaParen;
			if( rs.reader.ReadNextAttrib(Step.RStepOccurrence.Optional, delim, out attribVal) )
			{
				longName = new IfcLabel(attribVal);
			}
        }
        
        public override void TransferData(IfcTransfer ts)
        {
            if (ts.nesting == 0 && !ts.EntityBegin(TypeString())) return;
            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;
			
			// NOTDEFINED is dropped only when IgnoreEnumsNotSet is on.
			if (!ts.IgnoreEnumsNotSet() || predefinedType != IfcBuiltSystemTypeEnum.NOTDEFINED) ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
			TypeTransferData(ts, longName, "LongName");

            if (ts.nesting == 0)
            {
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }
    }
}
