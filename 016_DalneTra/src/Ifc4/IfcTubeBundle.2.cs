/*
 * Represents a tube bundle occurrence whose only attribute of its own is an optional predefined
 * type enum. ReadStep, DoDebug and TransferData each run the base class first with the nesting
 * counter raised, then handle the enum as the last attribute. Only the outermost call, at nesting
 * 0, closes the debug line, chooses the closing delimiter, or opens the transferred entity, adds
 * attached data and ends it. Each counter is passed down the whole inheritance chain, so every
 * increment must be undone right after the base call.
 */
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc4
{
    public class IfcTubeBundle : IfcEnergyConversionDevice
    {
        #region Members
        // Define members according to the official documentation
        // -----------------------------------------------------------------------
        //  Attribute definitions
        // -----------------------------------------------------------------------
        private IfcTubeBundleTypeEnum predefinedType;  // Definition from IfcTubeBundle
        #endregion

        #region Dump the entity into console for debugging
        // -----------------------------------------------------------------------
        //                              Debugging
        // -----------------------------------------------------------------------
        public override void DoDebug(ref DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            // The enum goes out by name after all inherited attributes, matching its position in
            // the STEP record.
            DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
            if (ds.nesting == 0)
            {
                Console.WriteLine(")");
            }
        }
        #endregion

        #region Entity implementation
        public override string TypeString()
        {
            return "IFCTUBEBUNDLE";
        }

        #region Attribute properties (getter only)
        public IfcTubeBundleTypeEnum PredefinedType { get { return predefinedType; } }
        #endregion

        #region Read and transfer content to internal model
        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            RStepDelimiter delim = RStepDelimiter.Komma;

            // PredefinedType ends the attribute list, so KommaParen is used only at nesting 0.
            if (rs.reader.nesting == 0)
                delim = RStepDelimiter.KommaParen;

            // Optional: when nothing is read, the field keeps its default. An unknown name passed
            // to Enum.TryParse also leaves the enum default.
            if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, delim, out string step4List))
            {
                Enum.TryParse(step4List, out IfcTubeBundleTypeEnum val);
                predefinedType = val;
            }
        }

        public override void TransferData(IfcTransfer ts)
        {
            // The outermost call opens the entity first. If EntityBegin returns false, nothing at
            // all is transferred.
            if ((ts.nesting == 0) && !ts.EntityBegin(TypeString()))
            {
                return;
            }

            // The base transfer sees nesting above zero, so it adds only inherited attributes and
            // neither begins nor ends the entity.
            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;

            // With IgnoreEnumsNotSet on, a value equal to the enum default (numeric 0) counts as
            // unset and is left out. With it off, the name is added in every case, including the
            // default.
            if (!ts.IgnoreEnumsNotSet() || (predefinedType != default(IfcTubeBundleTypeEnum)))
            {
                ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
            }

            if (ts.nesting == 0)
            {
                // Attached data and the entity end come only after every inherited and own
                // attribute has been added.
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }
        #endregion
        #endregion
    }
}
