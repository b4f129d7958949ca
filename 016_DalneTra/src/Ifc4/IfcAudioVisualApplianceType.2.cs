using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;

namespace DalneTra.Ifc4 {
	/// <summary>
	/// definition from IFC4 documentation
	/// The IfcAudioVisualApplianceType defines an audio visual appliance to be used at spatial locations within a building project.
	/// </summary>
	public class IfcAudioVisualApplianceType : IfcFlowTerminalType {
	    private IfcAudioVisualApplianceTypeEnum predefinedType;
	    
        // constructor
        public IfcAudioVisualApplianceType() {
	    }
	    
	    public override void DoDebug(ref IfcEntity.DebugStruct ds) {
	        ds.nesting++;
            base.DoDebug(ref ds); // fills ds.firstAttrib if any base data
            ds.nesting--;
            // start type specific attributes
            DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib); // debug print to console
            // finish entity, if required
            if (ds.nesting == 0) Console.WriteLine(")");
	    }
	    
	    public override string TypeString() {
	        return "IFCAUDIOVISUALAPPLIANCETYPE";
	    }
	    
	    // start accessors
	    ///<summary>
	    /// Identifies the predefined types of an audio visual appliance type from which the type required may be set.
	    /// </summary>
	    public IfcAudioVisualApplianceTypeEnum PredefinedType { get { return predefinedType; } }

        // end accessors
        
        public override void ReadStep(IfcReadStruct rs) {
            // Base type attributes come first in the record and keep a plain comma after them
            // because nesting is raised.
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            // entity specific attributes
            var sticky = RStepDelimiter.Komma;
            if (rs.reader.nesting == 0)
                sticky = RStepDelimiter.KommaParen;
            // Here PredefinedType is read as required, while the occurrence class reads the same
            // attribute as optional.
            if (rs.reader.ReadNextEnum(RStepOccurrence.Required, sticky, out string se))
                        Enum.TryParse(se, out predefinedType);
        }
	    
	    /// <summary>
	    /// Sends base data first, then the predefined type unless it is NOTDEFINED and the transfer
	    /// ignores unset enums.
	    /// </summary>
	    public override void TransferData(IfcTransfer ts) {
	        if(ts.nesting==0) if (!ts.EntityBegin(TypeString())) return;
            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;
	        // start type specific attributes
            if(!ts.IgnoreEnumsNotSet()||predefinedType != IfcAudioVisualApplianceTypeEnum.NOTDEFINED)
                ts.AddEnum("PredefinedType",predefinedType.ToString("G"));
            // finish entity, if required
	        if (ts.nesting == 0) {
	            TransferAttached(ts);
	            ts.EntityEnd();
	        }
	    }
	    
	}
}
