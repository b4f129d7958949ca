#nullable enable

using LanbeVio;
using LanbeVio.DataTypes.Contact.Gaeb;
using LanbeVio.DataTypes.Project.Kenndaten.Gaeb;

namespace AVALibrary.ExchangeUi.SubForms
{
    /// <summary>
    /// Dialog that edits a copy of the project's (first) requisitioner (Bedarfsträger) for GAEB and
    /// writes it back to the project info when the dialog closes with accepted changes, as the
    /// client and bidder dialogs do.
    /// </summary>
    public class FormGaebBedarfstraeger : FormGaebContact<BedarfstraegerGaeb>
    {
        public FormGaebBedarfstraeger(DataControl dc, ProjektInfoGaeb proInfo)
            : base(dc, proInfo, new BedarfstraegerGaeb(First(proInfo)), "Bedarfsträger", "Bedarfsträger-ID", "Bedarfsträger")
        {
        }

        private static BedarfstraegerGaeb First(ProjektInfoGaeb proInfo)
        {
            if (proInfo.Bedarfstraeger.Count == 0)
                proInfo.Bedarfstraeger.Add(new BedarfstraegerGaeb());
            return proInfo.Bedarfstraeger.First();
        }

        protected override bool IsDirty => !ProInfo.Bedarfstraeger.First().IsEqual(Current);

        protected override string[] FieldValues
        {
            get => [Current.BedarfstraegerId, Current.BedarfstraegerName];
            set => (Current.BedarfstraegerId, Current.BedarfstraegerName) = (value[0], value[1]);
        }

        // The collection is keyed by the requisitioner's ID (it takes no Insert): the edited copy
        // takes the place of the first one under its own ID.
        protected override void Store()
        {
            ProInfo.Bedarfstraeger.Remove(ProInfo.Bedarfstraeger.First());
            ProInfo.Bedarfstraeger.Add(Current);
        }
    }
}
