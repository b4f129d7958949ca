/*
 * Describes a move task with two required location references and an optional list of text
 * entries, layered on top of the task base class. ReadStep reads the inherited attributes first
 * and then these three. The getters either return the raw ids or resolve them through the entity
 * database to spatial structure elements. Debug output and transfer follow the shared nesting
 * protocol, so only the outermost call closes the record or entity.
 */
using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc2x3
{
    public class IfcMove : IfcTask
    {
        private IfcId moveFrom;
        private IfcId moveTo;
        /// <summary>
        /// Created only when the STEP record contains a list for this attribute; otherwise it stays
        /// unassigned.
        /// </summary>
        private ListOf_IfcText_1_n punchList;

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            DebugIfcId(moveFrom, ref ds.firstAttrib);
            DebugIfcId(moveTo, ref ds.firstAttrib);
            // List items use their own firstLine flag, separate from ds.firstAttrib, so separators
            // restart inside the list.
            bool firstLine = true;
            if (IfcEntity.DebugListOpen(PunchList, ref ds.firstAttrib))
            {
                foreach (IfcText item in PunchList)
                    IfcType.DebugType(item, ref firstLine);
                Console.Write(")");
            }
            if (ds.nesting == 0)
                Console.WriteLine(")");
        }

        public override string TypeString() { return "IFCMOVE"; }
        #region Getter_Setter
        public IfcId MoveFrom { 
            get { return moveFrom; }
        }

        /// <summary>
        /// Looks up the referenced entity by its database id. The result is null when no id was
        /// read, and also when the entity found is not an IfcSpatialStructureElement, because of
        /// the as-cast.
        /// </summary>
        public IfcSpatialStructureElement? GetMoveFrom()
        {
            return moveFrom == null ? null : ifcDB.GetEntity(moveFrom.DbId) as IfcSpatialStructureElement;
        }

        public IfcId MoveTo {
            get { return moveTo; } 
        }

        public IfcSpatialStructureElement? GetMoveTo()
        {
            return moveTo == null ? null : ifcDB.GetEntity(moveTo.DbId) as IfcSpatialStructureElement;
        }

        public ListOf_IfcText_1_n PunchList {
            get { return punchList; } 
        }
        #endregion Getter_Setter

        /// <summary>
        /// The two references are read with Komma because the punch list always follows them. Only
        /// the list uses the top-level KommaParen terminator.
        /// </summary>
        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter delimiter = RStepDelimiter.Komma;
            // Both references are marked required, yet the fields are passed by ref, so what they
            // hold after a failed read depends on ReadNextIfcId.
            IfcEntity.ReadNextIfcId(rs, RStepOccurrence.Required, delimiter, ref moveFrom);
            IfcEntity.ReadNextIfcId(rs, RStepOccurrence.Required, delimiter, ref moveTo);
            if (rs.reader.nesting == 0)
                delimiter = RStepDelimiter.KommaParen;
            // A missing optional list leaves punchList unassigned. A present list, even an empty
            // one, produces a new list object.
            if (rs.reader.ReadListBegin(RStepOccurrence.Optional, delimiter))
            {
                punchList = new ListOf_IfcText_1_n();
                bool complete = false;
                while (!complete)
                {
                    string str;
                    // Each text item ends with a comma or the closing parenthesis, hence
                    // KommaParen. complete is set by ReadAttrib when the list's end is reached.
                    if (rs.reader.ReadAttrib(RStepOccurrence.Optional, RStepDelimiter.KommaParen, out str, ref complete))
                        punchList.Add(new IfcText(str));
                }
                rs.reader.ReadListEnd(delimiter);
            }
        }

        /// <summary>
        /// Opens an "IFCMOVE" entity only at the outermost level, then transfers the inherited task
        /// data before attached data and EntityEnd.
        /// </summary>
        public override void TransferData(IfcTransfer ts)
        {
            if (ts.nesting == 0)
                if (!ts.EntityBegin(TypeString()))
                    return;
            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;
            if (ts.nesting == 0)
            {
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }
    }
}
