/*
 * Holds a styled item's optional target item, its set of presentation style ids and an optional
 * name, read from STEP and printed for debugging after the inherited attributes. Both entry points
 * branch on the schema: under IFC4, debug printing goes to DoDebug4 and reading to ReadStep4,
 * otherwise the bodies here run. Each read path takes an optional item id, then a required
 * parenthesised list of style ids, then the name.
 */
using System;

using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
/* ENTITY IfcStyledItem
  SUBTYPE OF (IfcRepresentationItem);
    Item : OPTIONAL IfcRepresentationItem;
    Styles : SET [1:?] OF IfcPresentationStyle;
    Name : OPTIONAL IfcLabel;
  END_ENTITY; */

    public partial class IfcStyledItem : IfcRepresentationItem
    {
        IfcId item;
        /// <summary>
        /// Null until a style list has been read; a new set is created each time a list opens
        /// during reading.
        /// </summary>
        SetOf_IfcPresentationStyle_1_n styles;
        IfcLabel name;

        #region DO DEBUG
        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            // The schema check happens before any nesting change, so DoDebug4 starts from the
            // caller's nesting level.
            if (ds.IsIfcSchema4())
            {
                DoDebug4(ref ds);
                return;
            }

            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            DebugIfcId(item, ref ds.firstAttrib);

            // A fresh flag restarts the separators inside the list, independent of ds.firstAttrib,
            // which governs the separators between attributes.
            bool first = true;
            if (IfcEntity.DebugListOpen(Styles, ref ds.firstAttrib))
            {
                foreach (IfcId id in Styles)
                    DebugIfcId(id, ref first);
                // Closes the style list opened by DebugListOpen.
                Console.Write(")");
            }
            IfcType.DebugType(name, ref ds.firstAttrib);
            if (ds.nesting == 0)
            {
                Console.WriteLine(")");
                return;
            }
        }

        #endregion

        #region Type string
        public override string TypeString()
        {
            return "IFCSTYLEDITEM";
        }

        #endregion

        #region Getting Attributes
        public IfcId Item => item;

        /// <summary>
        /// Returns null for a missing id, or for an entity that is not a representation item.
        /// </summary>
        public IfcRepresentationItem GetItem()
        {
            return item != null ? ifcDB.GetEntity(item.DbId) as IfcRepresentationItem : null;
        }
        public SetOf_IfcPresentationStyle_1_n Styles => styles;
        public IfcLabel Name => name;
        #endregion

        #region Read Step data
        public void ReadStep4(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter delim = RStepDelimiter.Komma;
            IfcEntity.ReadNextIfcId(rs, RStepOccurrence.Optional, delim, ref item);
            // The list is created only when ReadListBegin succeeds; otherwise styles keeps its
            // previous value.
            if (rs.reader.ReadListBegin(RStepOccurrence.Required, delim))
            {
                styles = new SetOf_IfcPresentationStyle_1_n();
                bool doneReading = false;
                while (!doneReading)
                {
                    // Each element is read with the delimiter that also accepts the list's closing
                    // parenthesis, and the loop runs until ReadIfcId sets doneReading. Ids are
                    // added only when the call returns true.
                    if (IfcEntity.ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out IfcId id, ref doneReading))
                        styles.Add(id);
                }
                // Consumes the delimiter after the list: a plain comma, since name still follows.
                rs.reader.ReadListEnd(delim);
            }
            // name is last, so at nesting 0 it reads with the closing delimiter.
            if (rs.reader.nesting == 0)
                delim = RStepDelimiter.KommaParen;
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out string attribStr))
                name = new IfcLabel(attribStr);
        }
        public override void ReadStep(IfcReadStruct rs)
        {
            // The schema check comes first, so ReadStep4 performs its own nesting increment and
            // base read.
            if (rs.reader.IsIfcSchema4())
            {
                ReadStep4(rs);
                return;
            }
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter delim = RStepDelimiter.Komma;
            IfcEntity.ReadNextIfcId(rs, RStepOccurrence.Optional, delim, ref item);
            if (rs.reader.ReadListBegin(RStepOccurrence.Required, delim))
            {
                styles = new SetOf_IfcPresentationStyle_1_n();
                bool doneReading = false;
                while (!doneReading)
                {
                    if (IfcEntity.ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out IfcId id, ref doneReading))
                        styles.Add(id);
                }
                rs.reader.ReadListEnd(delim);
            }
            if (rs.reader.nesting == 0)
                delim = RStepDelimiter.KommaParen;
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out string attribStr))
                name = new IfcLabel(attribStr);
        }
        #endregion

    }

}
