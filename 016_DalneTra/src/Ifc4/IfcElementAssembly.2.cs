/*
 * Reads, prints and transfers two optional enums, assembly place and predefined type, after the
 * IfcElement attributes. Each method runs the base first with the nesting counter raised, and only
 * the call at nesting zero closes the debug line or sends attached data and ends the entity.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;

namespace DalneTra.Ifc4 {
   //ENTITY IfcElementAssembly
   //  SUBTYPE OF (IfcElement);
   //  AssemblyPlace : OPTIONAL IfcAssemblyPlaceEnum;
   //  PredefinedType : OPTIONAL IfcElementAssemblyTypeEnum;
   //END_ENTITY;
    public class IfcElementAssembly : IfcElement {
        /// <summary>
        /// Both enum fields stay at zero when their attribute is absent or its text fails
        /// Enum.TryParse.
        /// </summary>
        private IfcAssemblyPlaceEnum assemblyPlace;
        private IfcElementAssemblyTypeEnum predefinedType;
        
        public override void DoDebug(ref DebugStruct ds) {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
           
            DebugEnum(assemblyPlace.ToString("G"), ref ds.firstAttrib);
            DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);

            if (ds.nesting == 0) {
                Console.WriteLine(")");
            }
        }

        public override string TypeString() => "IFCELEMENTASSEMBLY";

        public IfcAssemblyPlaceEnum AssemblyPlace {
            get {
                return assemblyPlace;
            }
        }

        public IfcElementAssemblyTypeEnum PredefinedType {
            get {
                return predefinedType;
            }
        }

        public override void ReadStep(IfcReadStruct rs) {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            // AssemblyPlace is never the last attribute, so it always uses the plain comma; only
            // PredefinedType may switch to KommaParen.
            RStepDelimiter d = RStepDelimiter.Komma;
            string ei;
            if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, d, out ei)) {
                Enum.TryParse(ei, out assemblyPlace);
            }

            // Example: read directly, nesting is zero, so AssemblyPlace uses Komma and
            // PredefinedType uses KommaParen; under a subtype nesting is one and both use Komma,
            // so the subtype can go on reading.
            if (rs.reader.nesting == 0) {
                d = RStepDelimiter.KommaParen;
            }

            if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, d, out ei)) {
                Enum.TryParse(ei, out predefinedType);
            }
        } // ReadStep

        public override void TransferData(IfcTransfer ts) {
            if ((ts.nesting == 0) && !ts.EntityBegin(TypeString())) {
                return;
            }

            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;

            // Each enum is tested on its own: with IgnoreEnumsNotSet on and only PredefinedType
            // set, just PredefinedType is added.
            if (!ts.IgnoreEnumsNotSet() || (assemblyPlace != 0)) {
                ts.AddEnum("AssemblyPlace", assemblyPlace.ToString("G"));
            }

            if (!ts.IgnoreEnumsNotSet() || (predefinedType != 0)) {
                ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
            }

            if (ts.nesting == 0) {
                // Attached data is sent after both enums and before the entity ends.
                TransferAttached(ts);
                ts.EntityEnd();
            }
        } // TransferData
    } // class IfcElementAssembly
} // namespace DalneTra.Ifc4
