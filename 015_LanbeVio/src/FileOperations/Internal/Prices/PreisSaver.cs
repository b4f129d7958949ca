using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Preis;
using LanbeVio.DataTypes.Preis.Angebot;
using LanbeVio.DataTypes.Preis.Kostenschaetzung;
using LanbeVio.DataTypes.Preis.Spiegel;
using LanbeVio.Logics;
using System;
using System.Linq;
using System.Xml;

namespace LanbeVio.FileOperations.Internal.Prices;

/// <summary>
/// Class that saves an (Calculatedprice)-to an xml file
/// </summary>
public class PreisSaver : XmlSaver
{
    public PreisSaver(string filePath, XmlWriter writer)
        : base(filePath, writer) { }

    /// <summary>
    /// Saves a Calculated Price for a Position of Type Vorlage
    /// </summary>
    /// <param name="vpr"></param>
    public void WriteVorlagenPreis(KalkulierterPreis vpr)
    {
        WriteStartElement("Preis", "TextIndex", vpr.ParentPt.TextIndex);
        WriteEnum("Preisanteile", vpr.Mode);

        // Shares are numbered 1 to 6 and written as PA1 to PA6.
        for (var i = 0; i < 6; i++)
        {
            // Unlike WritePreisanteile, this writes the shares unrounded, so a Vorlage price keeps
            // all its decimals in the file.
            WriteDecimal("PA" + (i + 1), vpr.GetPreisanteil(i + 1));
        }

        WriteEndElement();
    }

    /// <summary>
    /// Saves a Kostenschätzungspreis for a Position of Type Vorlage and Projekt
    /// </summary>
    /// <param name="spr"></param>
    public void WriteSchaetzpreis(SchaetzDatenPreis spr)
    {
        // These are two independent type checks, so an instance matching neither type writes
        // nothing at all.
        if (spr is SchaetzDatenPreisVorlage v0)
            WriteSchaetzpreisVorlage(v0);
        if (spr is SchaetzDatenPreisProjekt v1)
            WriteSchaetzpreisProjekt(v1);
    }

    /// <summary>
    /// Saves a Kostenschätzungspreis for a Position of Type Projekt
    /// </summary>
    /// <param name="sdpp"></param>
    private void WriteSchaetzpreisProjekt(SchaetzDatenPreisProjekt sdpp)
    {
        WriteStartElement("Preis", "PosIndex", sdpp.Index);
        WriteEnum("Preisanteile", sdpp.Mode);
        WritePreisanteile(sdpp.MittelPreis);
        WritePreisIndex(sdpp.PreisIndex);
        WriteEndElement();
    }

    /// <summary>
    /// Saves a Kostenschätzungspreis for a Position of Type Vorlage.
    /// Saves onnly the PreisStreung and the history
    /// </summary>
    /// <param name="sdv"></param>
    private void WriteSchaetzpreisVorlage(SchaetzDatenPreisVorlage sdv)
    {
        WriteStartElement("Preis", "TextIndex", sdv.Index);
        // The old spread is written only for history made purely of stock data, and only when it
        // is non-zero; otherwise the element is absent.
        if (sdv.History.OnlyBestandsdaten && sdv.PreisStreuungOld != decimal.Zero)
        {
            WriteDecimal("Preisstreuung", sdv.PreisStreuungOld);
        }
        WritePreisHistory(sdv.History);
        WriteEndElement();
    }

    /// <summary>
    /// Saves the price history list.
    /// The entries are writen in a new line
    /// </summary>
    /// <param name="history"></param>
    private void WritePreisHistory(PreisHistoryCollection history)
    {
        WriteStartElement("History");
        foreach (var ph in history)
        {
            WriteStartElement("Preis");

            WriteEnum("Type", ph.DataType);
            WriteString("Projekt", ph.ProjektName);
            WriteString("Lv", ph.LvName);
            WriteString("Bieter", ph.BieterName);
            WriteString("Mfv", ph.Mfv);
            WriteAvaDateTime("PreisDate", ph.PreisDate);
            WriteEnum("Preisanteile", ph.Preis.Mode);
            WritePreisanteile(ph.Preis);
            WritePreisIndex(ph.PreisIndex);

            // Six decimal places are kept here, unlike the two used for the price shares.
            WriteDecimal("MinPreisFactor", ph.MinPreisFactor, 6);
            WriteBool("Active", ph.Active);

            WriteEndElement();
        }

        WriteEndElement();
    }

    /// <summary>
    /// Saves a calculated price (CalcPreis) for a position
    /// </summary>
    /// <param name="cp"></param>
    public void WriteCalcPreis(CalcPreis cp)
    {
        // The position index is stored as an attribute here, while WritePositionPreis stores it as
        // a child element.
        WriteStartElement("CalcPreis", "Index", cp.Parent.PosIndex);

        WritePreisanteile(cp);

        WriteBool("IgnoreCalcPreis", cp.IgnoreCalcPreis);

        WriteEndElement();
    }

    /// <summary>
    /// Saves a PositionPreis, In detail the entered prices (Einheitspreis and Positionspreis)
    /// </summary>
    /// <param name="ppr"></param>
    public void WritePositionPreis(PositionPreis ppr)
    {
        WriteStartElement("Preis");
        WriteString("Position", ppr.Parent.PosIndex);
        WriteEnum("Herkunft", ppr.Herkunft);

        WritePreisanteile(ppr);

        WriteEndElement();
    }

    /// <summary>
    /// Saves a PositionPreisIndexed
    /// </summary>
    /// <param name="ppi"></param>
    public void WritePositionPreisIndexed(PositionPreisIndexed ppi)
    {
        WriteStartElement("Preis");
        WriteString("Position", ppi.Parent.PosIndex);
        WritePreisanteile(ppi);

        if (ppi.TimeDependedPriceData.Any(x => !x.IsAutoGenerated))
        {
            WriteStartElement("PositionPreisGroupDependent");
            foreach (var pppgd in ppi.TimeDependedPriceData)
            {
                // Many groups will be evaluated automatically
                if (!pppgd.IsAutoGenerated)
                {
                    WriteStartElement("Entry");
                    // Each entry nests a complete "Preis" element, including its own Position and
                    // Herkunft, inside "Entry".
                    WritePositionPreis(pppgd);
                    // A missing price group is saved as an empty string rather than leaving the
                    // element out.
                    WriteString("PriceGroup", pppgd.PriceGroup?.GetIndex() ?? "");
                    WriteEndElement();
                }
            }

            WriteEndElement();
        }

        WriteEndElement();
    }

    /// <summary>
    /// Saves a PriceInputError
    /// </summary>
    /// <param name="pce"></param>
    public void WritePreisCheckError(PriceInputError pce)
    {
        WriteStartElement("PriceCheckError");
        WriteString("PosIndex", pce.EnteredPrice.ReferencePos.PosIndex);
        WriteString("Message", pce.Message);
        WriteEnum("Preisanteile", pce.Mode);

        WritePreisanteile(pce.EnteredPrice);

        // The edit flags and the entered unit and total prices are saved next to the shares so the
        // faulty entry can be restored exactly as it was typed.
        WriteBool("EditPreisanteile", pce.EnteredPrice.EditPreisanteile);
        WriteBool("EditEinheitspreis", pce.EnteredPrice.EditEinheitspreis);
        WriteBool("EditPositionspreis", pce.EnteredPrice.EditPositionspreis);
        WriteDecimal("Einheitspreis", pce.EnteredPrice.Einheitspreis);
        WriteDecimal("Positionspreis", pce.EnteredPrice.Positionspreis);

        WriteEndElement();
    }

    /// <summary>
    /// Saves a special Sum (Kontrollpreis) that can be calculated in the price evaluation
    /// </summary>
    /// <param name="cp"></param>
    public void WriteKontrollpreis(Kontrollpreis cp)
    {
        WriteStartElement("CheckPreis");

        // The position and the variant are each optional and are left out when they are null, so a
        // reader must cope with either one being missing.
        if (cp.ParentPos != null)
            WriteString("PositionsIndex", cp.ParentPos.PosIndex);

        if (cp.Variante != null)
            WriteString("Variante", cp.Variante.Nummer);

        WriteEnum("Type", cp.Type);
        WriteDecimal("Value", cp.Value);

        WriteEndElement();
    }

    /// <summary>
    /// Helper function for saving a collection of percentages (Preisanteile)
    /// </summary>
    /// <param name="preis"></param>
    private void WritePreisanteile(PreisClass preis)
    {
        for (var i = 0; i < 6; i++)
        {
            // Shares are rounded to two decimals with midpoint away from zero before writing, so
            // 12.345 is stored as 12.35 and -12.345 as -12.35; the in-memory value keeps its full
            // precision.
            WriteDecimal("PA" + (i + 1), decimal.Round(preis.GetPreisanteil(i + 1), 2, MidpointRounding.AwayFromZero));
        }
    }

    /// <summary>
    /// Helper function for saving a price index (Preisindex)
    /// </summary>
    /// <param name="pi"></param>
    public void WritePreisIndex(PreisIndex pi)
    {
        for (var i = 0; i < pi.Length; i++)
        {
            // Only entries that differ from 100 are written, each tagged with its position "i"; a
            // reader must treat a missing index as 100.
            if (pi[i] != 100m)
            {
                WriteStartElement("PreisIndex", "i", i.ToString());
                // The value is written as the element's text content rather than as an attribute,
                // formatted with the internal number format and two decimals.
                GetWriter().WriteValue(ConvertUtils.DecimalToString(pi[i], NumberFormatParams.DefaultInternalFormatParams(), 2));
                WriteEndElement();
            }
        }
    }
}
