/*
 * Reads and prints a profile definition's required type enum and optional name, in that order,
 * without calling the base reader. The name is the last attribute, so only the name switches to
 * the closing delimiter when this class is the outermost reader.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;

namespace DalneTra.Ifc4
{
    /// <summary>
    /// ENTITY IfcProfileDef
    /// </summary>
    public class IfcProfileDef : IfcEntity
    {
        // Private fields for properties

        private IfcProfileTypeEnum profileType;
        private IfcLabel profileName;

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            DebugEnum(profileType.ToString("G"), ref ds.firstAttrib);
            IfcType.DebugType(profileName, ref ds.firstAttrib);

            if (ds.nesting == 0)
                Console.WriteLine(")");
        }

        public override string TypeString()
        {
            return "IFCPROFILEDEF";
        }

        // Public Properties

        public IfcProfileTypeEnum ProfileType { get { return profileType; } }

        public IfcLabel ProfileName { get { return profileName; } }

        // Public Methods

        public override void ReadStep(IfcReadStruct rs)
        {
            RStepDelimiter delim = RStepDelimiter.Komma;

            string text;
            // If the text does not parse as an IfcProfileTypeEnum value, TryParse leaves
            // profileType at its default value and the failure is not reported.
            if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delim, out text))
                Enum.TryParse(text, out profileType);

            if (rs.reader.nesting == 0)
                delim = RStepDelimiter.KommaParen;

            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out text))
                profileName = new IfcLabel(text);
        }

    } // cls

} // ns
