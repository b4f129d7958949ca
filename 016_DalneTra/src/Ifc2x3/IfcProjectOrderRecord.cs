/*
 * Reads, prints and transfers a project order record: a required list of references to assignment
 * relationships and a required type enum, following IfcControl's attributes. ReadStep collects the
 * list element by element through ReadIfcId, then parses the enum. DoDebug prints the list in
 * parentheses followed by the enum. TransferData adds the base data and the enum.
 */
using System;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;
using DalneTra.Core;

namespace DalneTra.Ifc2x3
{
    public class IfcProjectOrderRecord : IfcControl
    {
        public override void DoDebug(ref DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            bool isFirst = true;
            if (DebugListOpen(Records, ref ds.firstAttrib))
            {
                foreach (IfcId record in Records)
                    DebugIfcId(record, ref isFirst);
                Console.Write(")");
            }

            DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);

            if (ds.nesting == 0)
                Console.WriteLine(")");
        }
        public override String TypeString() { return "IFCPROJECTORDERRECORD"; }

        private ListOf_IfcRelAssignsToProjectOrder_1_n records;
        public ListOf_IfcRelAssignsToProjectOrder_1_n Records { get { return records; } }

        private IfcProjectOrderRecordTypeEnum predefinedType;
        public IfcProjectOrderRecordTypeEnum PredefinedType { get { return predefinedType; } }

        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            RStepDelimiter nextDelimiter = RStepDelimiter.Komma;

            String tempstr;
            // The list is not the last attribute, so its closing parenthesis is always followed by
            // a comma.
            if (rs.reader.ReadListBegin(RStepOccurrence.Required, nextDelimiter))
            {
                records = new ListOf_IfcRelAssignsToProjectOrder_1_n();

                bool isEnd = false;
                while (isEnd == false)
                {
                    IfcId record;
                    // Each element ends with a comma or the list's ')'; isEnd stops the loop, and
                    // elements ReadIfcId reports as not read are not added.
                    if (ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out record, ref isEnd) == true)
                        records.Add(record);
                }

                rs.reader.ReadListEnd(nextDelimiter);
            }

            // The enum is last, so at nesting zero it is followed by the entity's closing
            // parenthesis.
            if (rs.reader.nesting == 0) nextDelimiter = RStepDelimiter.KommaParen;
            // A token that TryParse cannot map sets predefinedType to the enum's default value.
            if (rs.reader.ReadNextEnum(RStepOccurrence.Required, nextDelimiter, out tempstr))
                Enum.TryParse(tempstr, out predefinedType);
        }

        public override void TransferData(IfcTransfer ts)
        {
            if (ts.nesting == 0)
                if (ts.EntityBegin(TypeString()) == false) return;

            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;

            // The enum is left out only when unset enums are ignored and the value is not_set.
            if ((ts.IgnoreEnumsNotSet() == false) || (predefinedType != IfcProjectOrderRecordTypeEnum.not_set))
                ts.AddEnum("PredefinedType", predefinedType.ToString("G"));

            // Only the outermost call transfers attached data and ends the entity.
            if (ts.nesting == 0)
            {
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }
    }
}
