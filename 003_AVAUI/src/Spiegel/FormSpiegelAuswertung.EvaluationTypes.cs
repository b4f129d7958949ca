using System;
using System.Collections.Generic;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.UiControls;

namespace AVAUI.Spiegel;

/// <summary>
/// Sonderauswertung
/// </summary>
public partial class FormSpiegelAuswertung : AvaForm
{
    /// <summary>
    /// maps the PosType to a Function that resolves to the correct Value from the worked out DruckParams
    /// </summary>
    private static readonly Dictionary<PosTyp, Func<DruckParamsPositionSpiegelSonderauswertung, bool>> PosTypePrintMap
            = new Dictionary<PosTyp, Func<DruckParamsPositionSpiegelSonderauswertung, bool>>
            {
                { PosTyp.Hg, (sap) => sap.PrintHgSumme },
                { PosTyp.Og, (sap) => sap.PrintOgSumme },
                { PosTyp.Lg, (sap) => sap.PrintLgSumme },
                { PosTyp.Ulg, (sap) => sap.PrintUlgSumme }
            };
    
    
    /// <summary>
    /// Values are grouped in steps of ten (0–1, 10–11, 20, 30, 40), so each kind of statistic has
    /// its own block and new members fit into their block without renumbering the others.
    /// </summary>
    private enum StatisticalValueType
    {
        /// <summary>
        /// prozentueller Anteil der Position vom jeweiligen Referenzpreis (bei Position wäre dies 95%)
        /// </summary>
        PositionPricePercentOnReferenceNumber = 0,
        /// <summary>
        /// graphische Darstellung der Einheitspreise um den Durchschnittspreis mit Standardabweichungsmarkern
        /// </summary>
        PositionPriceGraphical = 1,
        
        /// <summary>
        /// prozentueller Anteil des Positionspreises am Gesamt-Arbeitspreis
        /// </summary>
        PercentOfPa = 10,
        
        /// <summary>
        /// PositionsPreis - Gesamt-Arbeitspreis
        /// </summary>
        AbsolutPa = 11,
        
        /// <summary>
        /// Abweichung vom Referenzpreis in Prozent (z.B. 95% = -5%)
        /// </summary>
        DeviationOnReference = 20,
        /// <summary>
        /// graphische darstellung von : Summenwert unterhalb der Position / Gesamt-Arbeitspreis
        /// </summary>
        SummenRelative = 30,
        /// <summary>
        /// Prozentualer Anteil vom Einzelansatz am Positionspreis
        /// </summary>
        PositionDiscount = 40
    }
    /// <summary>
    /// Auswertungstyp für summen
    /// </summary>
    private enum SumType
    {
        /// <summary>
        /// Numbering is explicit and has a gap at 3, so the numbers are fixed identifiers rather
        /// than a running index; changing them changes which evaluation a stored or compared number
        /// selects.
        /// </summary>
        Einheitspreis = 0,
        Positionspreis = 1,
        PositionspreisGroup = 2,
        Preisanteile = 4,
        /// <summary>
        /// Shares its name with StatisticalValueType.DeviationOnReference but carries the value 10
        /// instead of 20, so the two enums must not be cast into each other.
        /// </summary>
        DeviationOnReference = 10
    }
}
