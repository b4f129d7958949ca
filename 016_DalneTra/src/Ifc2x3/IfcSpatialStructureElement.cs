/*
 * Adds an optional long name and a composition type to the product attributes shared by spatial
 * structure elements. Its methods are written for use as a base class. DoDebug ends an outermost
 * print with an ellipsis. TransferData adds nothing unless a subclass calls it with nesting above
 * 0, and that subclass has already opened the entity.
 */
using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc2x3
{
    public class IfcSpatialStructureElement : IfcProduct
    {
        /*
         ENTITY IfcSpatialStructureElement 
      SUBTYPE OF ( IfcProduct );   
         LongName : OPTIONAL IfcLabel;
         CompositionType : IfcElementCompositionEnum;
		*/

        IfcLabel longName;
        IfcElementCompositionEnum compositionType;

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            IfcType.DebugType(longName, ref ds.firstAttrib);
            DebugEnum(compositionType.ToString(), ref ds.firstAttrib);

            // When printed directly, the line ends with an ellipsis rather than a closing
            // parenthesis.
            if (ds.nesting == 0)
                Console.WriteLine(" ... ");
        }

        public override string TypeString()
        {
            return "IFCSPATIALSTRUCTUREELEMENT";
        }

        public IfcLabel LongName { get { return longName; } }
        public IfcElementCompositionEnum CompositionType { get { return compositionType; } }

        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            RStepDelimiter del = RStepDelimiter.Komma;

            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, del, out string sbuf))
                longName = new IfcLabel(sbuf);

            // Composition type is the last attribute of its own. When a subclass such as IfcSpace
            // reads through here, nesting is above 0 and a comma follows it.
            if (rs.reader.nesting == 0)
                del = RStepDelimiter.KommaParen;
            if (rs.reader.ReadNextEnum(RStepOccurrence.Required, del, out sbuf))
                Enum.TryParse(sbuf, out compositionType);
        }

        public override void TransferData(IfcTransfer ts)
        {
            // At nesting 0 no entity has been begun, so nothing is transferred. Subclasses raise
            // nesting before calling in.
            if (ts.nesting == 0)
                return;

            // Nesting is not raised here, so the base class sees the same level as this call.
            base.TransferData(ts);

            TypeTransferData(ts, longName, "LongName");
            if (!ts.IgnoreEnumsNotSet() || compositionType != 0)
                ts.AddEnum("CompositionType", compositionType.ToString());
        }
    }
}
