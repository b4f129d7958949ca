/*
 * Builds a contact manager with two trades and three companies, gives it to a contact list hosted
 * in a shown window, and reads back the company names the list displays. Search text and manager
 * changes show only after another SetForm, while a new trade selection updates the list by itself.
 */
using System.Reflection;
using AVALibrary.ContactUi;
using LanbeVio.DataTypes.Contact;
using LanbeVio.DataTypes.Error;
using LanbeVio.Logics;
using LanbeVio.UiControls;
using Xunit;

namespace AVA.Tests.AVALibrary
{
    /// <summary>
    /// The contact database's list: the companies shown follow the chosen trade and the search
    /// text, and the manager's changes (add, edit, delete) show in it.
    /// </summary>
    public class ContactDatabaseTests : IDisposable
    {
        // the dialog shows the list in a window; the list's selection needs its handle
        private readonly Form _window = new();

        public void Dispose() => _window.Dispose();

        /// <summary>
        /// Builds a company with one person, whose surname the search text can match, and any
        /// number of trades; with none given, the company belongs to no trade.
        /// </summary>
        private static ContactInfoDb Firma(string name, string ort, string person, params Gewerk[] gewerke)
        {
            var firma = new ContactInfoDb { FirmenName = name, Adressdaten = new Address { Ort = ort } };
            firma.Personen.Add(new ContactInfoPersonDb { Vorname = "", Nachname = person, Adressdaten = new Address() });
            foreach (var gewerk in gewerke)
                firma.Gewerke.Add(gewerk);
            return firma;
        }

        private static readonly Gewerk Baumeister = new("1", "Baumeister");
        private static readonly Gewerk Elektro = new("2", "Elektriker");

        /// <summary>
        /// The third company carries both trades, so it stays listed whichever of the two is
        /// chosen.
        /// </summary>
        private (ContactDbControl list, ComboBoxGewerke gewerke, FilterControl filter, ContactManager cm) Setup()
        {
            var cm = new ContactManager();
            cm.InitContactManager(new AvaError("Kontakte"));
            cm.AddGewerk(Baumeister);
            cm.AddGewerk(Elektro);
            cm.AddContact(Firma("Bau Huber GmbH", "Linz", "Huber", Baumeister));
            cm.AddContact(Firma("Elektro Maier", "Wels", "Maier", Elektro));
            cm.AddContact(Firma("Gruber & Söhne", "Linz", "Pichler", Baumeister, Elektro));
            var gewerke = new ComboBoxGewerke();
            var filter = new FilterControl();
            var list = new ContactDbControl();
            _window.Controls.AddRange([gewerke, filter, list]);
            _window.Show();
            list.InitControl(gewerke, filter, null, cm);
            list.SetForm();
            return (list, gewerke, filter, cm);
        }

        private static List<string> Shown(ContactDbControl list)
        {
            // The list view is private, so it is read by reflection; if the field is renamed,
            // GetField returns null and the access throws.
            var view = (ListView)typeof(ContactDbControl).GetField("listViewFirmen", BindingFlags.NonPublic | BindingFlags.Instance)!.GetValue(list);
            return view.Items.Cast<ListViewItem>().Select(i => i.Text).ToList();
        }

        [Fact]
        public void AllCompaniesAreListedByName()
        {
            var (list, _, _, _) = Setup();
            Assert.Equal(new[] { "Bau Huber GmbH", "Elektro Maier", "Gruber & Söhne" }, Shown(list));
            // After filling, the first company in name order is the selected one.
            Assert.Equal("Bau Huber GmbH", list.SelectedFirma.FirmenName);
        }

        [Fact]
        public void TradeAndSearchTextNarrowTheList()
        {
            var (list, gewerke, filter, _) = Setup();
            // Choosing the electrician trade keeps the two companies that carry it, the last one
            // through its second trade.
            gewerke.SelectedItem = Elektro;
            Assert.Equal(new[] { "Elektro Maier", "Gruber & Söhne" }, Shown(list));

            // Lower-case text matches a capitalised surname, and it combines with the trade still
            // chosen.
            filter.Text = "pichler";
            list.SetForm();
            Assert.Equal(new[] { "Gruber & Söhne" }, Shown(list));

            // Clearing the trade lifts that filter, so the text alone keeps the two companies
            // whose town matches.
            gewerke.Value = null;
            filter.Text = "linz";
            list.SetForm();
            Assert.Equal(new[] { "Bau Huber GmbH", "Gruber & Söhne" }, Shown(list));
        }

        [Fact]
        public void ChangesOfTheManagerShowInTheList()
        {
            var (list, _, _, cm) = Setup();
            var maier = cm.Contacts.First(c => c.FirmenName == "Elektro Maier");
            cm.RemoveContact(maier);
            // The stored contact is looked up again as the target; its old name still finds it,
            // since the rename exists only in the copy until UpdateContact.
            var renamed = new ContactInfoDb(cm.Contacts.First(c => c.FirmenName == "Bau Huber GmbH")) { FirmenName = "Bau Huber KG" };
            cm.UpdateContact(cm.Contacts.First(c => c.FirmenName == "Bau Huber GmbH"), renamed);
            list.SetForm();

            Assert.Equal(new[] { "Bau Huber KG", "Gruber & Söhne" }, Shown(list));
        }
    }
}
