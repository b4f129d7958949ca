/*
 * Reads a grid from a STEP line (the base-class attributes first, then up to three lists of axis
 * references and a predefined type), prints it for debugging and passes it on to other
 * representations. DoDebug, ReadStep and TransferData all call the base class first with `nesting`
 * raised by one. As a result, only the call at nesting zero, the outermost one, closes the line,
 * chooses the final delimiter or opens and ends the transferred entity. The axis lists hold IfcId
 * references, not axis objects.
 */
using DalneTra.Ifc4.Enums;
using DalneTra.Core;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc4
{
    public class IfcGrid : IfcPositioningElement
    {
        /// <summary>Debug print for the members of IfcGrid.</summary>
        /// <param name="ds">Debug information.</param>
        override public void DoDebug(ref DebugStruct ds)
        {
            // Raising nesting keeps the base class from writing the closing parenthesis, which
            // only the outermost call writes.
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            // Each list gets its own isFirst flag, so the first item of every list is printed
            // without a leading separator.
            bool isFirst = true;
            // Items and the closing parenthesis are written only when DebugListOpen reports that
            // the list was opened, so the brackets stay balanced.
            if (DebugListOpen(UAxes, ref ds.firstAttrib))
            {
                foreach (IfcId item in UAxes)
                    DebugIfcId(item, ref isFirst);
                Console.Write(")");
            }
            isFirst = true;
            if (DebugListOpen(VAxes, ref ds.firstAttrib))
            {
                foreach (IfcId item in VAxes)
                    DebugIfcId(item, ref isFirst);
                Console.Write(")");
            }
            isFirst = true;
            if (DebugListOpen(WAxes, ref ds.firstAttrib))
            {
                foreach (IfcId item in WAxes)
                    DebugIfcId(item, ref isFirst);
                Console.Write(")");
            }
            DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
            if (ds.nesting == 0) Console.WriteLine(")");
        }

        /// <summary>This function is only needed because the type for IfcGrid is not given as simple string.</summary>
        /// <returns>Type name of this object.</returns>
        override public string TypeString()
        {
            return "IFCGRID";
        }

        /// <summary>
        /// These fields stay null until ReadStep assigns them, and wAxes stays null when its
        /// optional list is absent.
        /// </summary>
        private ListOf_IfcGridAxis_1_n uAxes;
        /// <summary>Getter for attribute UAxes.</summary>
        public ListOf_IfcGridAxis_1_n UAxes { get => uAxes; }
        private ListOf_IfcGridAxis_1_n vAxes;
        /// <summary>Getter for attribute VAxes.</summary>
        public ListOf_IfcGridAxis_1_n VAxes { get => vAxes; }
        private ListOf_IfcGridAxis_1_n wAxes;
        /// <summary>Getter for attribute WAxes.</summary>
        public ListOf_IfcGridAxis_1_n WAxes { get => wAxes; }
        private IfcGridTypeEnum predefinedType;
        /// <summary>Getter for attribute PredefinedType.</summary>
        public IfcGridTypeEnum PredefinedType { get => predefinedType; }

        /// <summary>Parse a STEP line to fill this class with data.</summary>
        /// <param name="rs">Details for reading and error reports.</param>
        override public void ReadStep(IfcReadStruct rs)
        {
            // The base attributes come first on the line, and raising nesting keeps the base from
            // treating its last attribute as the end of the line.
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter delim = RStepDelimiter.Komma;
            // UAxes and VAxes are read as required lists, while WAxes further down is read as
            // optional.
            if (rs.reader.ReadListBegin(RStepOccurrence.Required, delim))
            {
                uAxes = new ListOf_IfcGridAxis_1_n();
                bool itsLast = false;
                while (!itsLast)
                {
                    RStepOccurrence occurrence = RStepOccurrence.Optional;
                    // Items are read with KommaParen so that either a comma or the list's closing
                    // parenthesis can end them, and ReadIfcId sets itsLast at the end of the list.
                    // An item for which it returns false is skipped without ending the loop.
                    if (ReadIfcId(rs, occurrence, RStepDelimiter.KommaParen, out IfcId attribId, ref itsLast))
                        uAxes.Add(attribId);
                }
                rs.reader.ReadListEnd(delim);
            }
            if (rs.reader.ReadListBegin(RStepOccurrence.Required, delim))
            {
                vAxes = new ListOf_IfcGridAxis_1_n();
                bool itsLast = false;
                while (!itsLast)
                {
                    RStepOccurrence occurrence = RStepOccurrence.Optional;
                    if (ReadIfcId(rs, occurrence, RStepDelimiter.KommaParen, out IfcId attribId, ref itsLast))
                        vAxes.Add(attribId);
                }
                rs.reader.ReadListEnd(delim);
            }
            if (rs.reader.ReadListBegin(RStepOccurrence.Optional, delim))
            {
                wAxes = new ListOf_IfcGridAxis_1_n();
                bool itsLast = false;
                while (!itsLast)
                {
                    RStepOccurrence occurrence = RStepOccurrence.Optional;
                    if (ReadIfcId(rs, occurrence, RStepDelimiter.KommaParen, out IfcId attribId, ref itsLast))
                        wAxes.Add(attribId);
                }
                rs.reader.ReadListEnd(delim);
            }
            // At nesting zero this enum is the last attribute of the line, so its delimiter must
            // also accept the closing parenthesis.
            if (rs.reader.nesting == 0)
                delim = RStepDelimiter.KommaParen;
            // If Enum.TryParse fails, predefinedType is left at its default value.
            if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, delim, out string attribString))
                Enum.TryParse(attribString, out predefinedType);
        }

        /// <summary>Transfer the data of this object to another representation (e.g. XML, HTML...).</summary>
        /// <param name="ts">Details for the transformation and the created output.</param>
        override public void TransferData(IfcTransfer ts)
        {
            // If EntityBegin refuses the entity at the top level, nothing is written for this
            // object.
            if (ts.nesting == 0)
                if (!ts.EntityBegin(TypeString()))
                    return;
            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;
            // The enum is written unless the transfer ignores unset enums and the value is still
            // the default.
            if ((!ts.IgnoreEnumsNotSet() || predefinedType != default))
                ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
            if (ts.nesting == 0)
            {
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }

    // End of the schema specific implementations
    }
}
