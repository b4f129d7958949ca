/*
 * Extends a layer assignment with three logical flags and a set of style references read from a
 * STEP record. ReadStep first lets the base read its attributes with nesting raised, then reads
 * the three flags as required values, then the style list. DoDebug prints the same fields in the
 * same order after the base output.
 */
using System;

using DalneTra.Core;
using Enums = DalneTra.Ifc4.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
    public class IfcPresentationLayerWithStyle : IfcPresentationLayerAssignment
    {
        #region FIELDS

        IfcLogical layerOn;
        IfcLogical layerFrozen;
        IfcLogical layerBlocked;
        SetOf_IfcPresentationStyle_0_n layerStyles;

        #endregion

        #region DEBUG IfcBase

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            IfcType.DebugType(layerOn, ref ds.firstAttrib);
            IfcType.DebugType(layerFrozen, ref ds.firstAttrib);
            IfcType.DebugType(layerBlocked, ref ds.firstAttrib);

            // Tracks the first element inside the list on its own, apart from ds.firstAttrib,
            // which belongs to the attribute level.
            Boolean firstListNode = true;
            if (DebugListOpen(LayerStyles, ref ds.firstAttrib))
            {
                foreach (IfcId node in LayerStyles)
                {
                    DebugIfcId(node, ref firstListNode);
                }
                Console.Write(")");
            }
            if (ds.nesting == 0) Console.WriteLine(")");
        }
        #endregion

        #region TYPE IfcBase

        public override String TypeString()
        { return "IFCPRESENTATIONLAYERWITHSTYLE"; }
        #endregion

        #region ATTRIBUTES

        public IfcLogical LayerOn { get { return layerOn; } }

        public IfcLogical LayerFrozen { get { return layerFrozen; } }

        public IfcLogical LayerBlocked { get { return layerBlocked; } }

        public SetOf_IfcPresentationStyle_0_n LayerStyles { get { return layerStyles; } }

        #endregion

        #region READ STEP FILE

        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            RStepDelimiter deli = RStepDelimiter.Komma; // stop comma after 1st attrib

            String next;
            // Each flag is built only when the reader reports success; otherwise the field keeps
            // its current value.
            if (rs.reader.ReadNextAttrib(DalneTra.Step.RStepOccurrence.Required, deli, out next))
                layerOn = new IfcLogical(next);

            if (rs.reader.ReadNextAttrib(DalneTra.Step.RStepOccurrence.Required, deli, out next))
                layerFrozen = new IfcLogical(next);

            if (rs.reader.ReadNextAttrib(DalneTra.Step.RStepOccurrence.Required, deli, out next))
                layerBlocked = new IfcLogical(next);

            if (rs.reader.nesting == 0)
                deli = RStepDelimiter.KommaParen; // stop comma or parentheses after last attrib

            // The set is created only when a list opening is found, so LayerStyles stays unset if
            // ReadListBegin returns false. Each element is read with KommaParen because it ends at
            // a comma or at the list's closing parenthesis. The loop runs until ReadIfcId sets
            // theEnd, and any element that ReadIfcId does not return is skipped. ReadListEnd then
            // consumes the end of the list using deli, the delimiter chosen for this position in
            // the record.
            if (rs.reader.ReadListBegin(DalneTra.Step.RStepOccurrence.Required, deli))
            {
                layerStyles = new SetOf_IfcPresentationStyle_0_n();
                Boolean theEnd = false;
                while (!theEnd)
                {
                    IfcId theId;
                    if (ReadIfcId(rs, DalneTra.Step.RStepOccurrence.Optional, RStepDelimiter.KommaParen, out theId, ref theEnd))
                        layerStyles.Add(theId);
                }
                rs.reader.ReadListEnd(deli);
            }
        }

        #endregion

        #region STATISTICS

        #endregion
    }
}
