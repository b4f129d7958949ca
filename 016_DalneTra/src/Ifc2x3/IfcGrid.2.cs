/*
 * Reads a grid's three lists of grid-axis ids from STEP after the product base attributes, and
 * prints them as parenthesised lists. The U and V lists are required and the W list is optional.
 * Each list is read element by element until the reader reports its end, and only the last list
 * can close the record.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{
public class IfcGrid : IfcProduct
{
    /// <summary>
    /// Each list stays null unless its opening is found in the record.
    /// </summary>
    ListOf_IfcGridAxis_1_n uAxes = null;
    ListOf_IfcGridAxis_1_n vAxes = null;
    ListOf_IfcGridAxis_1_n wAxes = null;

    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
        ds.nesting++;
        base.DoDebug(ref ds);
        ds.nesting--;
        bool first = true;
        if(DebugListOpen(UAxes, ref ds.firstAttrib))
        {
            foreach(IfcId coe in UAxes)
                DebugIfcId(coe, ref first);
            Console.Write(")");
        }
        // Resetting first starts each list with its first-element flag set again.
        first = true;
        if(DebugListOpen(VAxes, ref ds.firstAttrib))
        {
            foreach(IfcId coe in VAxes)
                DebugIfcId(coe, ref first);
            Console.Write(")");
        }
        first = true;
        if(DebugListOpen(WAxes, ref ds.firstAttrib))
        {
            foreach(IfcId coe in WAxes)
                DebugIfcId(coe, ref first);
            Console.Write(")");
        }
        if(ds.nesting==0)
            Console.WriteLine(")");
    }

    public override string TypeString() { return "IFCGRID"; }


     public ListOf_IfcGridAxis_1_n UAxes { get { return uAxes; } }
     public ListOf_IfcGridAxis_1_n VAxes { get { return vAxes; } }
     public ListOf_IfcGridAxis_1_n WAxes { get { return wAxes; } } // optional

    public override void ReadStep(IfcReadStruct rs)
    {
        rs.reader.nesting++;
        base.ReadStep(rs);
        rs.reader.nesting--;
        RStepDelimiter delim = RStepDelimiter.Komma;
        // Elements are read with the comma-or-parenthesis delimiter so the last id may end at the
        // list's closing parenthesis. The outer delim governs what follows the whole list.
        if(rs.reader.ReadListBegin(RStepOccurrence.Required, delim))
        {
            uAxes = new ListOf_IfcGridAxis_1_n();
            IfcId k;
            bool done = false;
            while(!done)
            {
                if(ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out k, ref done))
                    uAxes.Add(k);
            }
            rs.reader.ReadListEnd(delim);
        }
        if(rs.reader.ReadListBegin(RStepOccurrence.Required, delim))
        {
            vAxes = new ListOf_IfcGridAxis_1_n();
            IfcId k;
            bool done = false;
            while(!done)
            {
                if(ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out k, ref done))
                    vAxes.Add(k);
            }
            rs.reader.ReadListEnd(delim);
        }
        // Only W closes the record, so only W may take the closing parenthesis at top level.
        if(rs.reader.nesting==0)
        delim = RStepDelimiter.KommaParen;
        if(rs.reader.ReadListBegin(RStepOccurrence.Optional, delim))
        {
            wAxes = new ListOf_IfcGridAxis_1_n();
            IfcId k;
            bool done = false;
            while(!done)
            {
                if(ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out k, ref done))
                    wAxes.Add(k);
            }
            rs.reader.ReadListEnd(delim);
        }
    }

    public override void TransferData(IfcTransfer ts)
    {
        // At top level, a false EntityBegin skips the entity entirely. In a subclass call nesting
        // is above zero, so this check is not made.
        if(ts.nesting==0 && !ts.EntityBegin(TypeString()))
            return;
        // Raising nesting around the base call lets only the outermost TransferData write the
        // attached data and end the entity.
        ts.nesting++;
        base.TransferData(ts);
        ts.nesting--;
        if(ts.nesting==0)
        {
            TransferAttached(ts);
            ts.EntityEnd();
        }
    }
}
}
