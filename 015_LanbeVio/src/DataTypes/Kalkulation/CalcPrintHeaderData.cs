/*
 * Header values for a printed calculation: project, company, two reference fields, a price note
 * and the print date. The copy constructor and IsEqual cover all six fields.
 */
using System;

namespace LanbeVio.DataTypes.Kalkulation;

public class CalcPrintHeaderData
{
    public string Projekt;
    public string Unternehmen;
    public string GzUn;
    public string GzAg;
    public string Preisinformation;
    public AvaDateTime Druckdatum;

    public CalcPrintHeaderData()
    {
        Projekt = "";
        Unternehmen = "";
        GzUn = "";
        GzAg = "";
        Preisinformation = "Preisbasis lt. Angebotsunterlagen";
        // The default print date is taken from the clock when the object is created.
        Druckdatum = new AvaDateTime(DateTime.Now, false);
    }

    public CalcPrintHeaderData(CalcPrintHeaderData cphd)
    {
        Projekt = cphd.Projekt;
        Unternehmen = cphd.Unternehmen;
        GzUn = cphd.GzUn;
        GzAg = cphd.GzAg;
        Preisinformation = cphd.Preisinformation;
        // A new AvaDateTime is built, so the copy's date is a separate instance from the source's.
        Druckdatum = new AvaDateTime(cphd.Druckdatum);
    }

    public bool IsEqual(CalcPrintHeaderData cphd)
    {
        // Dates are compared through AvaDateTime.IsEqual, not by reference.
        return Projekt == cphd.Projekt && Unternehmen == cphd.Unternehmen && GzUn == cphd.GzUn && GzAg == cphd.GzAg && Preisinformation == cphd.Preisinformation && Druckdatum.IsEqual(cphd.Druckdatum, false);
    }
}
