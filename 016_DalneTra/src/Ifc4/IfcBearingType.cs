/*
 * Holds a bearing type's predefined-type enum. ReadStep reads it after the base attributes and
 * DoDebug prints it. TransferData sends it to an IfcTransfer target between EntityBegin and
 * EntityEnd, and only the outermost call at nesting zero issues those two calls.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;

namespace DalneTra.Ifc4
{
    /// IfcBearingType
    /// <summary>
    /// The type information for a bearing contains predefined types. The type might also define a list of material constituents if supplied. 
    /// </summary>
    public class IfcBearingType: IfcBuiltElementType
    {
        IfcBearingTypeEnum predefinedType;

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
            if (ds.nesting == 0)
            {
                Console.WriteLine(")");
            }
        }

        public override string TypeString()
        {
            return "IFCBEARINGTYPE";
        }

        public IfcBearingTypeEnum PredefinedType
        {
            get => predefinedType;
        }

        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            var delimiter = RStepDelimiter.Komma;
            if (rs.reader.nesting == 0) delimiter = RStepDelimiter.KommaParen;
            // The enum is required here and is the last attribute, so at nesting zero a closing
            // parenthesis may end it.
            if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delimiter, out var sbuf))
            {
                Enum.TryParse<IfcBearingTypeEnum>(sbuf, out predefinedType);
            }
        }

        public override void TransferData(IfcTransfer ts)
        {
            // If EntityBegin returns false, nothing is transferred for this entity, including base
            // attributes and attached data.
            if (ts.nesting == 0 && !ts.EntityBegin(TypeString()))
                return;

            // Raising nesting stops the base classes from opening or closing the entity
            // themselves.
            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;

            // The enum is skipped only when the target ignores unset enums and the value is 0, the
            // enum's default.
            if (!ts.IgnoreEnumsNotSet() || predefinedType != 0)
            {
                ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
            }
            if (ts.nesting == 0)
            {
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }
    }
}
