using AVA.Tests.LanbeVio.Core;
using LanbeVio;
using LanbeVio.Config.Settings;
using LanbeVio.DataTypes.Abre;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Lb;
using LanbeVio.DataTypes.Preis;
using LanbeVio.DataTypes.Project.Export;
using LanbeVio.FileOperations.Dtr;
using LanbeVio.Logics;
using Xunit;

namespace AVA.Tests.AVAAbrechnung
{
    /// <summary>
    /// The billing's LV written as ÖNORM A2063 file, as the billing tab's LV export hands it to the
    /// export dialog, and inserted into a billing of the same LV as the billing's LV import does.
    /// </summary>
    [Collection(CoreFixture.Collection)]
    public class LvExchangeTests : IDisposable
    {
        private readonly CoreFixture _f = new();
        private readonly LeistungsbuchCollection _lbs = Globals.LbDictionary;

        public void Dispose()
        {
            Globals.LbDictionary = _lbs;
            _f.Dispose();
        }

        [Fact]
        public void ExportedLvInsertedIntoABillingWithOtherPricesNamesTheDifferingPrice()
        {
            var p = new BilledProject(_f);
            // the billing tab is the current module, so the export writes the billing's LV
            p.Dc.CurrentModule = ProgramModule.Abrechnung;
            // the project data the LV file needs
            p.Abre.Kenndaten.AuftragCode = "AC2024";
            p.Abre.Kenndaten.LvCode = "LV1";
            p.Abre.Kenndaten.AuftraggeberFirma.FirmenName = "Gemeinde";
            p.Abre.Kenndaten.AuftragnehmerFirma.FirmenName = "Bau GmbH";
            p.Abre.Kenndaten.Vorhaben = "Neubau";
            p.Abre.Kenndaten.AuftragsKenndaten.LvBezeichnung = "Baumeisterarbeiten";
            // the names of the price shares of the configuration the program loads
            p.Dc.Config.PreisanteilNames[0] = "Lohn";
            p.Dc.Config.PreisanteilNames[1] = "Sonstiges";
            // the start loads the LV's book into the program's books
            Globals.LbDictionary = new LeistungsbuchCollection();
            Globals.LbDictionary[p.Dc.Project.SelectedLb.Nummer] = p.Dc.Project.SelectedLb;
            var path = Path.Combine(_f.Root, "abre.onlv");
            var lvData = AbreDataLvDataAdapter.AbreDataToLvProjectData(p.Abre);
            var ep = new ExportParamsLv(p.Dc, lvData, p.Dc.Config, DataExchangeFileFormat.A2063, lvData.LocalBieter)
            {
                ZusatzInfoCol = AbreDataLvDataAdapter.AbreDataToZusatzauftragInfo(p.Abre, lvData.Positions),
                FilePath = path
            };
            var ae = new AvaError("LV-Export");
            LvExporter.ExportLv(p.Dc, LvExporter.ArrangeProjectForExport(p.Dc.AccessControl.ProgramMode, lvData, p.Dc.Config, ep, ae), ep, ae);
            Assert.True(ae.IsSuccessful(false), ae.PrintToString());

            // the billing it goes into has 55 for position 02 where the file has 50
            var q = new BilledProject(_f);
            var price02 = q.Abre.AbrePreise[q.Pos("02").Index];
            price02.SetPreisanteil(1, 55m);
            // the import works on a copy of the billing, as the import dialog does
            Assert.True(q.Abre.TryCreateImportCopy(new AvaError("Arbeitskopie"), out var abre));
            var ip = ImportParams.InitImportParams(q.Dc, abre.Positions, DataExchangeFileFormat.A2063);
            ip.FilePath = path;
            var aeImport = new AvaError("LV-Import");
            // the dialog reads the file's short info when it opens, and imports when OK is clicked
            LvImporter.InitialiseLvImporter(q.Dc, ip, aeImport).RunPreImport();
            ip.ImportLv = ip.ImportBieter = ip.InsertInProject = ip.InsertInBieter = true;
            var importer = LvImporter.InitialiseLvImporter(q.Dc, ip, aeImport);
            importer.Run();
            ip.SetUnitedImport(AbreDataLvDataAdapter.AbreDataToLvProjectData(abre), importer.Project);
            if (LogicLvmMerge.CheckProjectMergePossibility(abre, importer.Project, aeImport))
                new LogicLvmMerge(aeImport, abre, importer.Project).MergeProjects(new MergeParams(ip));
            importer.Done();
            var konflikte = new List<PreisKonflikt>();
            abre.InsertLv(importer.Project, q.Dc.Config, null, false, aeImport, konflikte);

            Assert.True(aeImport.IsSuccessful(false), aeImport.PrintToString());
            var konflikt = Assert.Single(konflikte);
            Assert.Equal(price02.Index, konflikt.Existing.Index);
            Assert.Equal(55m, konflikt.Existing.Gesamtpreis);
            Assert.Equal(50m, konflikt.Incoming.Gesamtpreis);
        }
    }
}
