/*
 * Extends a layer assignment with three required logical flags and a set of style references.
 * ReadStep raises the reader's nesting before calling the base, so the inherited identifier is
 * followed by a plain comma. It then reads the flags and the style set, which is the last
 * attribute of the record. DoDebug prints in the same order, listing the style references in their
 * own parentheses.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;

namespace DalneTra.Ifc4
{
    /// <summary>
    /// ENTITY IfcPresentationLayerWithStyle
    /// </summary>
    public class IfcPresentationLayerWithStyle : IfcPresentationLayerAssignment
    {
        // Private fields for properties

        private IfcLogical layerOn;
        private IfcLogical layerFrozen;
        private IfcLogical layerBlocked;
        private SetOf_IfcPresentationStyle_0_n layerStyles;

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            IfcType.DebugType(layerOn, ref ds.firstAttrib);
            IfcType.DebugType(layerFrozen, ref ds.firstAttrib);
            IfcType.DebugType(layerBlocked, ref ds.firstAttrib);

            // Style references track their own separator state, separate from the attribute
            // separator in ds.firstAttrib.
            bool firstInstance = true;
            if (IfcEntity.DebugListOpen(LayerStyles, ref ds.firstAttrib))
            {
                foreach (IfcId _ifcId in LayerStyles)
                    DebugIfcId(_ifcId, ref firstInstance);
                Console.Write(")");
            }

            if (ds.nesting == 0)
                Console.WriteLine(")");
        }

        public override string TypeString()
        {
            return "IFCPRESENTATIONLAYERWITHSTYLE";
        }

        // Public Properties

        public IfcLogical LayerOn { get { return layerOn; } }

        public IfcLogical LayerFrozen { get { return layerFrozen; } }

        public IfcLogical LayerBlocked { get { return layerBlocked; } }


        public SetOf_IfcPresentationStyle_0_n LayerStyles { get { return layerStyles; } }


        // Public Methods

        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            RStepDelimiter delim = RStepDelimiter.Komma;

            string text;
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delim, out text))
                layerOn = new IfcLogical(text);
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delim, out text))
                layerFrozen = new IfcLogical(text);
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delim, out text))
                layerBlocked = new IfcLogical(text);

            // The style set is the final attribute. At nesting zero both its list start and its
            // list end use the closing delimiter, while a subclass that raises nesting keeps the
            // plain comma.
            if (rs.reader.nesting == 0)
                delim = RStepDelimiter.KommaParen;

            if (rs.reader.ReadListBegin(RStepOccurrence.Required, delim))
            {
                layerStyles = new SetOf_IfcPresentationStyle_0_n();

                bool done = false;
                while (!done)
                {
                    IfcId _ifcId;
                    // Elements are stored as plain entity references and are not wrapped like the
                    // assigned items. The loop ends once the reader sets done, and if the list
                    // does not begin, layerStyles stays null.
                    if (ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out _ifcId, ref done))
                        layerStyles.Add(_ifcId);
                }

                rs.reader.ReadListEnd(delim);
            }
        }
    } // cls

} // ns
