#nullable enable

using LanbeVio;
using LanbeVio.DataTypes.Contact.Gaeb;
using LanbeVio.DataTypes.Project.Kenndaten.Gaeb;

namespace AVALibrary.ExchangeUi.SubForms
{
    /// <summary>
    /// Dialog that edits a copy of the project's client (Auftraggeber) for GAEB and writes it back
    /// to the project info when the dialog closes with accepted changes, as the bidder dialog does.
    /// </summary>
    public class FormGaebAuftraggeber : FormGaebContact<AuftraggeberGaeb>
    {
        public FormGaebAuftraggeber(DataControl dc, ProjektInfoGaeb proInfo)
            : base(dc, proInfo, new AuftraggeberGaeb(proInfo.Auftraggeber), "Auftraggeber", "Vergabenummer", "DV-Nummer", "Debitorennummer")
        {
        }

        protected override bool IsDirty => !ProInfo.Auftraggeber.IsEqual(Current);

        protected override string[] FieldValues
        {
            get => [Current.VergabeNumber, Current.DvNumber, Current.DebitorenNumber];
            set => (Current.VergabeNumber, Current.DvNumber, Current.DebitorenNumber) = (value[0], value[1], value[2]);
        }

        protected override void Store() => ProInfo.Auftraggeber = Current;
    }
}
