/*
 * Reads and debug-prints a grid: two required lists of grid-axis references (U and V) and an
 * optional third (W), after the inherited product attributes. ReadStep reads each list the same
 * way: open it, read ids until the reader flags the last one, then close it. Only the W list may
 * close the record. DoDebug prints the three lists in the same order. TransferData sends the
 * inherited attributes and, at the outermost level, the attached data and entity end.
 */
namespace DalneTra.Ifc2x3;

using DalneTra.Core;
using DalneTra.Step;
using System;
using System.Resources;

/*
 ENTITY IfcGrid
  SUBTYPE OF (IfcProduct);
  UAxes : LIST [1:?] OF IfcGridAxis;
  VAxes : LIST [1:?] OF IfcGridAxis;
  WAxes : OPTIONAL LIST [1:?] OF IfcGridAxis;
 END_ENTITY;
 */

public class IfcGrid : IfcProduct
{
    // ---------------
    // private members:

    private ListOf_IfcGridAxis_1_n uAxes;
    private ListOf_IfcGridAxis_1_n vAxes;
    private ListOf_IfcGridAxis_1_n wAxes;

    // --------
    // methods:

    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
        ds.nesting++;
        base.DoDebug(ref ds);
        ds.nesting--;

        // Each list needs its own first-item flag, so the flag is reset before each list.
        // Otherwise V's first axis would print with a separator.
        var firstAttrib = true;
        if (IfcEntity.DebugListOpen(this.UAxes, ref ds.firstAttrib))
        {
            foreach (var uAxis in this.UAxes)
            {
                DebugIfcId(uAxis, ref firstAttrib);
            }
            Console.Write(value: ")");
        }
        firstAttrib = true;
        if (IfcEntity.DebugListOpen(this.VAxes, ref ds.firstAttrib))
        {
            foreach (var vAxis in this.VAxes)
            {
                DebugIfcId(vAxis, ref firstAttrib);
            }
            Console.Write(value: ")");
        }
        firstAttrib = true;
        if (IfcEntity.DebugListOpen(this.WAxes, ref ds.firstAttrib))
        {
            foreach (var wAxis in this.WAxes)
            {
                DebugIfcId(wAxis, ref firstAttrib);
            }
            Console.Write(value: ")");
        }

        if (ds.nesting == 0)
        {
            Console.WriteLine(value: ")");
        }
    }
    public override string TypeString() { return "IFCGRID"; }

    // ----------
    // accessors:

    public ListOf_IfcGridAxis_1_n UAxes => this.uAxes;
    public ListOf_IfcGridAxis_1_n VAxes => this.vAxes;
    public ListOf_IfcGridAxis_1_n WAxes => this.wAxes;

    public override void ReadStep(IfcReadStruct rs)
    {
        rs.reader.nesting++;
        base.ReadStep(rs);
        rs.reader.nesting--;

        // final entry of root class;
        // all other entries must have Komma delimiter
        var delimiter = RStepDelimiter.Komma;

        // The U and V lists are always followed by more values, so they end with a plain comma
        // whatever the nesting.
        if (rs.reader.ReadListBegin(RStepOccurrence.Required, delimiter))
        {
            this.uAxes = new();
            var finalElement = false;
            while (!finalElement)
            {
                // Each item takes comma-or-parenthesis. For example, in (#5,#6) the id #6 sets
                // finalElement and ends the loop.
                if (IfcEntity.ReadIfcId(rs, RStepOccurrence.Optional,
                    RStepDelimiter.KommaParen, out var uAxisId,
                    ref finalElement))
                {
                    // Only the id is stored. The axis entities are not resolved while reading.
                    this.uAxes.Add(uAxisId);
                }
            }
            rs.reader.ReadListEnd(delimiter);
        }
        if (rs.reader.ReadListBegin(RStepOccurrence.Required, delimiter))
        {
            this.vAxes = new();
            var finalElement = false;
            while (!finalElement)
            {
                if (IfcEntity.ReadIfcId(rs, RStepOccurrence.Optional,
                    RStepDelimiter.KommaParen, out var vAxisId,
                    ref finalElement))
                {
                    this.vAxes.Add(vAxisId);
                }
            }
            rs.reader.ReadListEnd(delimiter);
        }
        // W is the last value, so its list end uses the closing ending when nothing derives from
        // IfcGrid.
        if (rs.reader.nesting == 0)
        {
            delimiter = RStepDelimiter.KommaParen;
        }
        // This list is optional. If it does not begin, wAxes stays unassigned.
        if (rs.reader.ReadListBegin(RStepOccurrence.Optional, delimiter))
        {
            this.wAxes = new();
            var finalElement = false;
            while (!finalElement)
            {
                if (IfcEntity.ReadIfcId(rs, RStepOccurrence.Optional,
                    RStepDelimiter.KommaParen, out var wAxisId,
                    ref finalElement))
                {
                    this.wAxes.Add(wAxisId);
                }
            }
            rs.reader.ReadListEnd(delimiter);
        }
    }
    /// <summary>
    /// If EntityBegin declines this entity, the method returns before any base attributes are sent.
    /// </summary>
    public override void TransferData(IfcTransfer ts)
    {
        if (ts.nesting == 0 && !ts.EntityBegin(this.TypeString()))
        {
            return;
        }

        ts.nesting++;
        base.TransferData(ts);
        ts.nesting--;

        if (ts.nesting == 0)
        {
            this.TransferAttached(ts);
            ts.EntityEnd();
        }
    }
}
