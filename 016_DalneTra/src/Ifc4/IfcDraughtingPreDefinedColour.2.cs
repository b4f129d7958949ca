/*
 * Represents a predefined draughting colour with no attributes of its own, relying on
 * IfcPreDefinedColour for everything it reads.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
    public class IfcDraughtingPreDefinedColour : IfcPreDefinedColour
    {
		#region boilerplate

		public override void DoDebug(ref DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
			if (ds.nesting == 0)
				Console.WriteLine(")");
        }
        public override string TypeString()
        {
            return "IFCDRAUGHTINGPREDEFINEDCOLOUR";
        }
        /// <summary>
        /// The base is called without raising reader.nesting, so it treats its own last attribute
        /// as the entity's last.
        /// </summary>
        public override void ReadStep(IfcReadStruct rs)
        {
            base.ReadStep(rs);
        }

		#endregion boilerplate
	}

}
