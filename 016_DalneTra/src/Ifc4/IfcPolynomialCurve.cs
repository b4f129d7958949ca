/*
 * Describes a curve by a placement reference and up to three lists of real coefficients for X, Y
 * and Z. After the base attributes, ReadStep reads the placement and then each optional list in
 * turn. A list that is absent leaves its field null. DoDebug prints the same attributes in the
 * same order, and GetPosition resolves the placement through the entity database.
 */
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc4;

public class IfcPolynomialCurve : IfcCurve
{
    IfcId position;
    ListOf_IfcReal_2_n coefficientsX;
    ListOf_IfcReal_2_n coefficientsY;
    ListOf_IfcReal_2_n coefficientsZ;

    public override void DoDebug(ref Core.IfcEntity.DebugStruct ds)
    {
        ds.nesting++;
        base.DoDebug(ref ds);
        ds.nesting--;
        DebugIfcId(position, ref ds.firstAttrib);
        // fa is set back to true before each list, so every list's first coefficient is printed
        // without a leading separator.
        var fa = true;
        if (IfcEntity.DebugListOpen(CoefficientsX, ref ds.firstAttrib))
        {
            foreach (var e in CoefficientsX) IfcType.DebugType(e, ref fa);
            Console.Write(")");
        }

        fa = true;
        if (IfcEntity.DebugListOpen(CoefficientsY, ref ds.firstAttrib))
        {
            foreach (var e in CoefficientsY) IfcType.DebugType(e, ref fa);
            Console.Write(")");
        }

        fa = true;
        if (IfcEntity.DebugListOpen(CoefficientsZ, ref ds.firstAttrib))
        {
            foreach (var e in CoefficientsZ) IfcType.DebugType(e, ref fa);
            Console.Write(")");
        }

        if (ds.nesting == 0) Console.WriteLine(")");
    }

    public override string TypeString()
    {
        return "IFCPOLYNOMIALCURVE";
    }

    public IfcId Position => position;

    public IfcPlacement GetPosition()
    {
        // The as cast gives null if the referenced entity is not an IfcPlacement. A missing
        // reference also returns null.
        if (position != null)
            return ifcDB.GetEntity(position.DbId) as IfcPlacement;
        return null;
    }

    public ListOf_IfcReal_2_n CoefficientsX => coefficientsX;
    public ListOf_IfcReal_2_n CoefficientsY => coefficientsY;
    public ListOf_IfcReal_2_n CoefficientsZ => coefficientsZ;

    public override void ReadStep(IfcReadStruct rs)
    {
        rs.reader.nesting++;
        base.ReadStep(rs);
        rs.reader.nesting--;
        var delim = RStepDelimiter.Komma;
        ReadNextIfcId(rs, RStepOccurrence.Required, delim, ref position);
        // Each coefficient is read with a comma-or-parenthesis delimiter until ReadAttrib sets fa
        // at the list's end. Only values that were read successfully become IfcReal entries.
        if (rs.reader.ReadListBegin(RStepOccurrence.Optional, delim))
        {
            coefficientsX = new ListOf_IfcReal_2_n();
            var fa = false;
            while (!fa)
            {
                if (rs.reader.ReadAttrib(RStepOccurrence.Optional, RStepDelimiter.KommaParen, out var sbuf, ref fa))
                    coefficientsX.Add(new IfcReal(sbuf));
            }

            rs.reader.ReadListEnd(delim);
        }

        if (rs.reader.ReadListBegin(RStepOccurrence.Optional, delim))
        {
            coefficientsY = new ListOf_IfcReal_2_n();
            var fa = false;
            while (!fa)
            {
                if (rs.reader.ReadAttrib(RStepOccurrence.Optional, RStepDelimiter.KommaParen, out var sbuf, ref fa))
                    coefficientsY.Add(new IfcReal(sbuf));
            }

            rs.reader.ReadListEnd(delim);
        }

        // Only the Z list can be the entity's last attribute, so the X and Y lists always close
        // with a comma. At nesting 0 the Z list closes with the entity's parenthesis instead.
        if (rs.reader.nesting == 0)
            delim = RStepDelimiter.KommaParen;
        if (rs.reader.ReadListBegin(RStepOccurrence.Optional, delim))
        {
            coefficientsZ = new ListOf_IfcReal_2_n();
            var fa = false;
            while (!fa)
            {
                if (rs.reader.ReadAttrib(RStepOccurrence.Optional, RStepDelimiter.KommaParen, out var sbuf, ref fa))
                    coefficientsZ.Add(new IfcReal(sbuf));
            }

            rs.reader.ReadListEnd(delim);
        }
    }
};
