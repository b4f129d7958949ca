/*
 * Holds B2063 project data: five text fields, three dates, BieterNummer, Alternativangebot and the
 * WritePreisbasis flag. Defaults are empty strings, AvaDateTime(false) dates and false, and the
 * copy constructor builds a new AvaDateTime from each source date. FromBieter fills the Bieter
 * fields from a BieterSpiegel.
 */
using System;
using LanbeVio.DataTypes.Project.Spiegel;

namespace LanbeVio.DataTypes.Project.Kenndaten;

/// <summary>
/// Projektinfo für das B2063
/// </summary>
[Serializable]
public class ProjektInfoB2063
{
    public string Bauvorhaben;
    public string Auftragsbezeichnung;
    public string Ausschreiber;
    public AvaDateTime AusschreiberDate;
    public string Planer;
    public AvaDateTime PlanerDate;
    public string Bieter;
    public AvaDateTime BieterDate;
    public string BieterNummer;
    public string Alternativangebot;
    public bool WritePreisbasis;

    public ProjektInfoB2063()
    {
        Bauvorhaben = "";
        Auftragsbezeichnung = "";
        Ausschreiber = "";
        Planer = "";
        Bieter = "";
        BieterNummer = "";
        Alternativangebot = "";
        PlanerDate = new AvaDateTime(false);
        BieterDate = new AvaDateTime(false);
        AusschreiberDate = new AvaDateTime(false);
        WritePreisbasis = false;
    }

    public ProjektInfoB2063(ProjektInfoB2063 piB2063)
    {
        Bauvorhaben = piB2063.Bauvorhaben;
        Auftragsbezeichnung = piB2063.Auftragsbezeichnung;
        Ausschreiber = piB2063.Ausschreiber;
        Planer = piB2063.Planer;
        Bieter = piB2063.Bieter;
        BieterNummer = piB2063.BieterNummer;
        Alternativangebot = piB2063.Alternativangebot;
        PlanerDate = new AvaDateTime(piB2063.PlanerDate);
        BieterDate = new AvaDateTime(piB2063.BieterDate);
        AusschreiberDate = new AvaDateTime(piB2063.AusschreiberDate);
        WritePreisbasis = piB2063.WritePreisbasis;
    }

    /// <summary>
    /// Only Bauvorhaben, Auftragsbezeichnung, Ausschreiber, Planer and Bieter are checked; dates,
    /// BieterNummer, Alternativangebot and WritePreisbasis are ignored, so an instance with only a
    /// BieterNummer still counts as empty.
    /// </summary>
    public bool IsEmpty()
    {
        return string.IsNullOrEmpty(Bauvorhaben)
               && string.IsNullOrEmpty(Auftragsbezeichnung)
               && string.IsNullOrEmpty(Ausschreiber)
               && string.IsNullOrEmpty(Planer)
               && string.IsNullOrEmpty(Bieter);
    }
    /// <summary>
    /// Unlike IsEmpty this compares every field, the dates through AvaDateTime.IsEqual with false
    /// as second argument.
    /// </summary>
    public bool IsEqual(ProjektInfoB2063 piB2063)
    {
        return Bauvorhaben == piB2063.Bauvorhaben
            && Auftragsbezeichnung == piB2063.Auftragsbezeichnung
            && Ausschreiber == piB2063.Ausschreiber
            && Planer == piB2063.Planer
            && Bieter == piB2063.Bieter
            && BieterNummer == piB2063.BieterNummer
            && Alternativangebot == piB2063.Alternativangebot
            && PlanerDate.IsEqual(piB2063.PlanerDate, false)
            && BieterDate.IsEqual(piB2063.BieterDate, false)
            && AusschreiberDate.IsEqual(piB2063.AusschreiberDate, false)
            && WritePreisbasis == piB2063.WritePreisbasis;
    }

    /// <summary>
    /// Writes BieterNumber as text through ToString and takes the name. It replaces BieterDate with
    /// a parameterless AvaDateTime rather than the AvaDateTime(false) the constructor uses, and
    /// leaves the other fields unchanged.
    /// </summary>
    public void FromBieter(BieterSpiegel bieter)
    {
        BieterNummer = bieter.BieterNumber.ToString();
        Bieter = bieter.Name;
        BieterDate = new AvaDateTime();
    }
}
