using AVA.Tests.AVAUI;
using AVA.Tests.AVAUI.Mb;
using AVALibrary.Localization.CurUi;
using AVALibrary.Localization.LangUi;
using LanbeVio.DataTypes.Localization;
using LanbeVio.Logics;
using LanbeVio.UiControls.DataGrid;
using Xunit;

namespace AVA.Tests.AVALibrary
{
    /// <summary>The lists of the main window's menu Lokalisierung: "Sprachen verwalten..." and "Währungen verwalten...".</summary>
    public class LocalizationListTests : IDisposable
    {
        private readonly MainWindow _mw = new();
        // the languages are the process's: the list committed here is given back
        private readonly LanguageCollection _languages = LocalizationManager.Languages;
        private readonly Language _translationLanguage = LocalizationManager.SelectedTranslationLanguage;
        private readonly CurrencyCollection _currencies = LocalizationManager.Currencies;

        public void Dispose()
        {
            _mw.Dispose();
            LocalizationManager.Languages = _languages;
            LocalizationManager.SelectedTranslationLanguage = _translationLanguage;
            LocalizationManager.Currencies = _currencies;
        }

        [Fact]
        public void ALanguageTypedInTheListIsCreated()
        {
            // the ID box makes a typed "en" the upper-case "EN", which the check refused (it wanted "en")
            _mw.Show();
            _mw.Answer<FormLanguageEdit>(() => _mw.Click("menuLokalisierungSprachenVerwalten"), d =>
            {
                // as the box shows "en" typed (it upper-cases input)
                FormDriver.Find<TextBox>(d, "TextBoxIdentifier").Text = "EN";
                FormDriver.Find<TextBox>(d, "TextBoxData").Text = "Englisch";
                FormDriver.Find<Button>(d, "ButtonInsert").PerformClick();
                FormDriver.Find<Button>(d, "ButtonOk").PerformClick();
            });

            Assert.Empty(_mw.Messages);
            Assert.Equal("Englisch", LocalizationManager.Languages["EN"].Bezeichnung);
        }

        [Fact]
        public void TheCurrencyDetailsShowTheirInternetButton()
        {
            // the button's row got 17 px of the list manager's 250 px high window: 11 px of the button
            _mw.Show();
            var (onScreen, height, buttonHeight) = (false, 0, 0);
            _mw.Answer<FormCurrencyEdit>(() => _mw.Click("menuLokalisierungWaehrungenVerwalten"), d =>
            {
                var internet = FormDriver.Find<Button>(d, "buttonFromInternet");
                (onScreen, height, buttonHeight) = (FormDriver.OnScreen(internet), internet.Height, FormDriver.Find<Button>(d, "ButtonEdit").Height);
                FormDriver.Find<Button>(d, "buttonCancel").PerformClick();
            });

            Assert.True(onScreen);
            // as high as the list's own buttons
            Assert.True(height >= buttonHeight, $"{height} px high");
        }

        [Fact]
        public void AStandardCurrencyIsNotDeleted()
        {
            // the refusal was a warning, so the removal went on and OK saved the list without CHF
            _mw.Show();
            _mw.Answer<FormCurrencyEdit>(() => _mw.Click("menuLokalisierungWaehrungenVerwalten"), d =>
            {
                FormDriver.Find<AvaDataGridView>(d, "DataGridView").SelectedIndex = "CHF";
                FormDriver.Find<Button>(d, "buttonRemove").PerformClick();
                FormDriver.Find<Button>(d, "ButtonOk").PerformClick();
            });

            Assert.Contains(_mw.Messages, m => m.StartsWith("FormErrorProtocol"));
            Assert.True(LocalizationManager.Currencies.Contains("CHF"));
        }
    }
}
