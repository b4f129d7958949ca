/*
 * Error that records a price as entered next to its corrected form for one position. Message is
 * built on first read and cached in the base message, so later reads reuse the text.
 */
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Preis;
using LanbeVio.DataTypes.Preis.Spiegel;
using LanbeVio.Logics;

namespace LanbeVio.DataTypes.Error;

[Serializable]
public class PriceInputError : ErrorData
{
    public InputPreis EnteredPrice;
    public PreisClass CorrectedPrice;
    public PreisanteileMode Mode;

    public PriceInputError() : base("", ErrorType.Error, "")
    {
        EnteredPrice = new InputPreis();
        CorrectedPrice = new PreisClass();
        Mode = PreisanteileMode.NichtGesetzt;
    }

    public PriceInputError(InputPreis inputPreis, PreisClass correctedPreis, PreisanteileMode mode)
            : base(inputPreis.ReferencePos != null ? inputPreis.ReferencePos.PrintPrefix() : "", ErrorType.Error, "")
    {
        EnteredPrice = inputPreis;
        CorrectedPrice = correctedPreis;
        Mode = mode;
    }

    /// <summary>
    /// Errors without a referenced position share the empty key.
    /// </summary>
    public override string Index => EnteredPrice.ReferencePos?.PosIndex ?? "";

    public override string Message
    {
        get
        {
            NumberFormatParams nfp = Globals.NfpPreise;
            // A message that is already cached, or set through the setter, is returned unchanged;
            // setting an empty string makes the next read rebuild it.
            if (!string.IsNullOrEmpty(base.Message))
            {
                return base.Message;
            }
            base.Message = EnteredPrice.ReferencePos.PrintPrefix() + ": Original [";
            // Price parts appear only in two- and three-part modes, and PA3 only in the three-part
            // mode. Otherwise only EP and PP are shown.
            if (Mode == PreisanteileMode.ZweiPreisanteile || Mode == PreisanteileMode.DreiPreisanteile)
            {
                base.Message = base.Message + $"PA1: {EnteredPrice.GetPreisanteilString(1, nfp)} + PA2: {EnteredPrice.GetPreisanteilString(2, nfp)}{((Mode == PreisanteileMode.DreiPreisanteile) ? " + PA3: " + EnteredPrice.GetPreisanteilString(3, nfp) : "")} ";
            }
            base.Message = base.Message + $"= EP : {ConvertUtils.DecimalToString(EnteredPrice.Einheitspreis, nfp)}, PP: {ConvertUtils.DecimalToString(EnteredPrice.Positionspreis, nfp)}";
            base.Message += "] - Korrigiert [";
            if (Mode == PreisanteileMode.ZweiPreisanteile || Mode == PreisanteileMode.DreiPreisanteile)
            {
                base.Message = base.Message + $"PA1: {CorrectedPrice.GetPreisanteilString(1, nfp)} + PA2: {CorrectedPrice.GetPreisanteilString(2, nfp)}{((Mode == PreisanteileMode.DreiPreisanteile) ? "+ PA3 : " + CorrectedPrice.GetPreisanteilString(3, nfp) : "")} ";
            }
            // The corrected position price is derived from the corrected price together with the
            // entered quantity.
            base.Message += $"= EP: {CorrectedPrice.GetGesamtpreisString(nfp)}, PP: {CorrectedPrice.GetGesamtpreisString(nfp, EnteredPrice.Menge)}]";
            return base.Message;
        }
        set => base.Message = value;
    }

    public override bool IsEmpty()
    {
        return EnteredPrice == null || EnteredPrice.ReferencePos == null;
    }
}
