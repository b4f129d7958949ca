using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;

namespace DalneTra.Ifc4 {
	/// <summary>
	/// definition from IFC4 documentation
	/// IfcAudioVisualAppliance defines equipment that enables signals to be recorded, produced and transmitted.  These applicances can be used for audio, video, image and speech communications. Peripherals for example keyboards and joysticks are used to provide user input to a computer system.  A variety of output modalities are used including graphic display, sound (to transmit music or speech) and speech to synthesise oral output.
	/// </summary>
	public class IfcAudioVisualAppliance : IfcFlowTerminal {
	    private IfcAudioVisualApplianceTypeEnum predefinedType;
	    
        // constructor
        public IfcAudioVisualAppliance() {
	    }
	    
	    /// <summary>
	    /// Prints the predefined type by its enum name after the base attributes.
	    /// </summary>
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
	        return "IFCAUDIOVISUALAPPLIANCE";
	    }
	    
	    // start accessors
	    ///<summary>
	    /// Predefined generic types for a audio visual appliance that are specifically named in this schema. If a type is required which is not yet included as a predefined type, then the type should be set to USERDEFINED and the attribute PredefinedType should be set to the value of that predefined type.
	    /// </summary>
	    public IfcAudioVisualApplianceTypeEnum PredefinedType { get { return predefinedType; } }

        // end accessors
        
        public override void ReadStep(IfcReadStruct rs) {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            // entity specific attributes
            var sticky = RStepDelimiter.Komma;
            // PredefinedType is the only own attribute, so it is also the last and takes the
            // comma-or-paren delimiter at the outermost level.
            if (rs.reader.nesting == 0)
                sticky = RStepDelimiter.KommaParen;
            // An unparsable value leaves predefinedType at the enum's default value.
            if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, sticky, out string se))
                        Enum.TryParse(se, out predefinedType);
        }
	    
	    /// <summary>
	    /// The enum is skipped only when the transfer ignores unset enums and the value is
	    /// NOTDEFINED; otherwise it is always sent.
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
