/*
 * Ambient light source that adds no attributes of its own, so debug output and STEP reading pass
 * straight through to the light-source base.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;

namespace DalneTra.Ifc4 {
	public class IfcLightSourceAmbient : IfcLightSource {
		public override void DoDebug(ref IfcEntity.DebugStruct ds) {
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			if (ds.nesting == 0) 
				Console.WriteLine(")");
		}
		
		public override string TypeString() { 
			return "IFCLIGHTSOURCEAMBIENT"; 
		}

		public override void ReadStep(IfcReadStruct rs) {
			base.ReadStep(rs);
		}


	}
}
