/*
 * Represents a part of a building element as an element component with one optional
 * predefined-type enum. ReadStep, DoDebug and TransferData each call the base with the nesting
 * counter raised and then handle the enum, so only the outermost level ends the entity.
 */
using System;
using DalneTra.Core;
using DalneTra.Ifc4.Enums;

namespace DalneTra.Ifc4
{
    /// <summary>
    /// IFC 4 Official Reference: http://www.buildingsmart-tech.org/ifc/IFC4/Final/html/link/ifcbuildingelementpart.htm
    /// </summary>
    public class IfcBuildingElementPart : IfcElementComponent
    {
        IfcBuildingElementPartTypeEnum predefinedType; // : OPTIONAL;		

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            // For example, when called at 0 the base runs at 1 and prints no ')', then this call,
            // back at 0, prints the enum and ')'. When called from a subclass at 1, the ')' is
            // left to that subclass.
            ds.nesting++; // Let children add own indent
            base.DoDebug(ref ds);
            ds.nesting--;

            IfcEntity.DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
            if (ds.nesting == 0) Console.WriteLine(")");
        }

        public override string TypeString() { return "IFCBUILDINGELEMENTPART"; }

		public IfcBuildingElementPartTypeEnum PredefinedType { get { return predefinedType; } }

		public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            Step.RStepDelimiter delim = Step.RStepDelimiter.Komma;
            if (rs.reader.nesting == 0) delim = Step.RStepDelimiter.KommaParen;
            
            string attribVal;
			if( rs.reader.ReadNextEnum(Step.RStepOccurrence.Optional, delim, out attribVal) )
			{
				Enum.TryParse(attribVal, out predefinedType);
			}
        }

        public override void TransferData(IfcTransfer ts)
        {
            if (ts.nesting == 0 && !ts.EntityBegin(TypeString())) return;
            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;
			
			// The enum is always sent unless IgnoreEnumsNotSet is on and the value is NOTDEFINED.
			if (!ts.IgnoreEnumsNotSet() || predefinedType != IfcBuildingElementPartTypeEnum.NOTDEFINED) ts.AddEnum("PredefinedType", predefinedType.ToString("G"));

            if (ts.nesting == 0)
            {
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }
    }
}
