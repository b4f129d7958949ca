/*
 * Holds the full set of default print formats, gap formats and number formats, which it can build
 * from fixed values, copy from another instance or compare field by field. The parameterless
 * constructor fills all twenty-four fields with built-in defaults. The copy constructor and
 * IsEqual each walk the same twenty-four fields. A field added here must therefore be added to
 * InitializeDefaultValues, the copy constructor and IsEqual together, or it will be left null, not
 * copied, or ignored in comparisons.
 */
using System;
using System.Drawing;

using LanbeVio.Config.Datatypes;
using LanbeVio.Config.Output;

namespace LanbeVio.Config.Settings
{
    /// <summary>
    /// All state lives in public fields, and the attribute makes every one of them part of what can
    /// be serialized.
    /// </summary>
    [Serializable]
    public class DefaultFontSettings
    {
        /// <summary>
        /// Base text format; InitializeDefaultValues gives it Arial 8, like FLangtext, while most
        /// other formats default to size 10.
        /// </summary>
        public PrintFormatObject FStandard;

        public PrintFormatObject FPositionsnummer;
        public PrintFormatObject FStichwort;
        public PrintFormatObject FMengeEinheit;
        public PrintFormatObject FLangtext;
        public PrintFormatObject FKommentar;

        public PrintFormatObject FPreisleiste;

        /// <summary>
        /// FBestPreis defaults to bold and underlined and FMaxPreis to underlined only, so both
        /// stand out from plain FPreis.
        /// </summary>
        public PrintFormatObject FPreis;
        public PrintFormatObject FBestPreis;
        public PrintFormatObject FMaxPreis;

        public PrintFormatObject FLueckentext;

        public PrintFormatObject FPunkte;

        public PrintFormatObject FTitle;

        // Berechnung
        public PrintFormatObject FBerechnungszeile;

        public PrintFormatObject FBerechnungssumme;
        public PrintFormatObject FBerechnungskommentar;

        // Bauzeitdiagramm
        public PrintFormatObject FBauzeitDatum;

        public PrintFormatObject FBauzeitBalken;

        /// <summary>
        /// One gap format per LueckenType value Ab, Al, Bl and Bo; their defaults differ only in
        /// that type and in the string passed second to the constructor.
        /// </summary>
        public LueckenFormatObject LueckenAB;
        public LueckenFormatObject LueckenAL;
        public LueckenFormatObject LueckenBL;
        public LueckenFormatObject LueckenBO;

        /// <summary>
        /// Quantities and prices get separate number formats, each started from its own
        /// NumberFormatParams default factory.
        /// </summary>
        public NumberFormatParams NfpMengen;
        public NumberFormatParams NfpPreise;

        public DefaultFontSettings()
        {
            InitializeDefaultValues();
        }

        /// <summary>
        /// Every field of dfs is dereferenced, so each must be non-null. Each print format is
        /// rebuilt from the source's Name plus the source object, and every other field goes
        /// through its type's constructor that takes an instance of that type.
        /// </summary>
        public DefaultFontSettings(DefaultFontSettings dfs)
        {
            FStandard = new PrintFormatObject(dfs.FStandard.Name, dfs.FStandard);
            FPositionsnummer = new PrintFormatObject(dfs.FPositionsnummer.Name, dfs.FPositionsnummer);
            FStichwort = new PrintFormatObject(dfs.FStichwort.Name, dfs.FStichwort);
            FMengeEinheit = new PrintFormatObject(dfs.FMengeEinheit.Name, dfs.FMengeEinheit);
            FLangtext = new PrintFormatObject(dfs.FLangtext.Name, dfs.FLangtext);
            FKommentar = new PrintFormatObject(dfs.FKommentar.Name, dfs.FKommentar);
            FPreisleiste = new PrintFormatObject(dfs.FPreisleiste.Name, dfs.FPreisleiste);
            FPreis = new PrintFormatObject(dfs.FPreis.Name, dfs.FPreis);
            FBestPreis = new PrintFormatObject(dfs.FBestPreis.Name, dfs.FBestPreis);
            FMaxPreis = new PrintFormatObject(dfs.FMaxPreis.Name, dfs.FMaxPreis);
            FLueckentext = new PrintFormatObject(dfs.FLueckentext.Name, dfs.FLueckentext);
            FPunkte = new PrintFormatObject(dfs.FPunkte.Name, dfs.FPunkte);
            FTitle = new PrintFormatObject(dfs.FTitle.Name, dfs.FTitle);

            FBerechnungszeile = new PrintFormatObject(dfs.FBerechnungszeile.Name, dfs.FBerechnungszeile);
            FBerechnungssumme = new PrintFormatObject(dfs.FBerechnungssumme.Name, dfs.FBerechnungssumme);
            FBerechnungskommentar = new PrintFormatObject(dfs.FBerechnungskommentar.Name, dfs.FBerechnungskommentar);

            FBauzeitDatum = new PrintFormatObject(dfs.FBauzeitDatum.Name, dfs.FBauzeitDatum);
            FBauzeitBalken = new PrintFormatObject(dfs.FBauzeitBalken.Name, dfs.FBauzeitBalken);

            LueckenAB = new LueckenFormatObject(dfs.LueckenAB);
            LueckenAL = new LueckenFormatObject(dfs.LueckenAL);
            LueckenBL = new LueckenFormatObject(dfs.LueckenBL);
            LueckenBO = new LueckenFormatObject(dfs.LueckenBO);

            NfpMengen = new NumberFormatParams(dfs.NfpMengen);
            NfpPreise = new NumberFormatParams(dfs.NfpPreise);
        }

        /// <summary>
        /// Builds a new object for every field on each call, so two instances created with the
        /// parameterless constructor do not share the objects made here.
        /// </summary>
        private void InitializeDefaultValues()
        {
            FStandard = new PrintFormatObject("Standard", new Font("Arial", 8), Color.Black);
            FPositionsnummer = new PrintFormatObject("Positionsnummer", new Font("Arial", 10), Color.Black);
            FStichwort = new PrintFormatObject("Stichwort", new Font("Arial", 10), Color.Black);
            FMengeEinheit = new PrintFormatObject("Menge/Einheit", new Font("Arial", 10), Color.Black);
            FLangtext = new PrintFormatObject("Langtext", new Font("Arial", 8), Color.Black);
            FKommentar = new PrintFormatObject("Kommentar/Notiz", new Font("Arial", 10), Color.Black);
            FPreisleiste = new PrintFormatObject("Preisleiste", new Font("Arial", 10), Color.Black);
            FPreis = new PrintFormatObject("Preis", new Font("Arial", 10), Color.Black);
            FBestPreis = new PrintFormatObject("Best-Preis", new Font("Arial", 10, FontStyle.Bold | FontStyle.Underline), Color.Black);
            FMaxPreis = new PrintFormatObject("Höchstpreis", new Font("Arial", 10, FontStyle.Underline), Color.Black);
            FPunkte = new PrintFormatObject("Punkte", new Font("Arial", 10), Color.Black);
            FTitle = new PrintFormatObject("Titel", new Font("Arial", 10, FontStyle.Bold), Color.Black);
            FLueckentext = new PrintFormatObject("Lückentext", new Font("Arial", 10), Color.Black);

            // Berechnung
            FBerechnungszeile = new PrintFormatObject("Berechnungszeile", new Font("Courier New", 10, FontStyle.Bold));
            // The calculation and schedule formats use the constructor without a colour argument;
            // FBerechnungszeile, just above, is the only one set to Courier New, a fixed-width
            // font, in bold.
            FBerechnungssumme = new PrintFormatObject("Berechnungssumme", new Font("Arial", 10, FontStyle.Bold));
            FBerechnungskommentar = new PrintFormatObject("Berechnungskommentar", new Font("Arial", 10, FontStyle.Italic));

            // Bauzeitdiagramm
            FBauzeitDatum = new PrintFormatObject("Datum", new Font("Arial", 10));
            FBauzeitBalken = new PrintFormatObject("Balken", new Font("Arial", 10));

            // Color.Empty is passed for every gap format, and the Bl and Bo formats get the same
            // string of dots.
            LueckenAB = new LueckenFormatObject(LanbeVio.DataTypes.Pos.Text.Luecke.LueckenType.Ab, "&", Color.Empty, false, false, false);
            LueckenAL = new LueckenFormatObject(LanbeVio.DataTypes.Pos.Text.Luecke.LueckenType.Al, "*", Color.Empty, false, false, false);
            LueckenBL = new LueckenFormatObject(LanbeVio.DataTypes.Pos.Text.Luecke.LueckenType.Bl, "....................", Color.Empty, false, false, false);
            LueckenBO = new LueckenFormatObject(LanbeVio.DataTypes.Pos.Text.Luecke.LueckenType.Bo, "....................", Color.Empty, false, false, false);

            // The factory result is passed through the NumberFormatParams constructor that takes
            // an instance, as the copy constructor does, instead of being assigned directly.
            NfpMengen = new NumberFormatParams(NumberFormatParams.DefaultMengenParams());
            NfpPreise = new NumberFormatParams(NumberFormatParams.DefaultPreiseParams());
        }

        /// <summary>
        /// Returns false for null; otherwise compares the same twenty-four fields pairwise with
        /// each type's IsEqual and stops at the first pair that differs.
        /// </summary>
        public bool IsEqual(DefaultFontSettings dfs)
        {
            if (dfs == null)
                return false;

            // Every field of this instance is dereferenced, so all must be set, which both
            // constructors do when their input is complete.
            return FStandard.IsEqual(dfs.FStandard) &&
                    FPositionsnummer.IsEqual(dfs.FPositionsnummer) &&
                    FStichwort.IsEqual(dfs.FStichwort) &&
                    FMengeEinheit.IsEqual(dfs.FMengeEinheit) &&
                    FLangtext.IsEqual(dfs.FLangtext) &&
                    FKommentar.IsEqual(dfs.FKommentar) &&
                    FPreisleiste.IsEqual(dfs.FPreisleiste) &&
                    FPreis.IsEqual(dfs.FPreis) && FBestPreis.IsEqual(dfs.FBestPreis) &&
                    FMaxPreis.IsEqual(dfs.FMaxPreis) &&
                    FPunkte.IsEqual(dfs.FPunkte) &&
                    FTitle.IsEqual(dfs.FTitle) &&
                    FLueckentext.IsEqual(dfs.FLueckentext) &&

                    FBerechnungszeile.IsEqual(dfs.FBerechnungszeile) &&
                    FBerechnungssumme.IsEqual(dfs.FBerechnungssumme) &&
                    FBerechnungskommentar.IsEqual(dfs.FBerechnungskommentar) &&

                    FBauzeitDatum.IsEqual(dfs.FBauzeitDatum) &&
                    FBauzeitBalken.IsEqual(dfs.FBauzeitBalken) &&

                    LueckenAB.IsEqual(dfs.LueckenAB) &&
                    LueckenAL.IsEqual(dfs.LueckenAL) &&
                    LueckenBL.IsEqual(dfs.LueckenBL) &&
                    LueckenBO.IsEqual(dfs.LueckenBO) &&

                    NfpMengen.IsEqual(dfs.NfpMengen) &&
                    NfpPreise.IsEqual(dfs.NfpPreise);
        }
    }
}
