/*
 * Edits the general LV data of an A2063 export. SetForm(exportInfo) keeps the export info and its
 * LvKenndaten, then fills the text boxes, the four contact controls, the currency selector, the
 * price-part options and the processing-date picker from them. SaveForm writes the edited values
 * back into those same objects. It reads _lvKenndaten without a null check, so SetForm has to run
 * first. SetBieterLine and SetAuftragscodeLine show or hide optional table rows, resize the
 * control by the row height and return that change.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using LanbeVio.Config.Settings;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Localization;
using LanbeVio.DataTypes.Project;
using LanbeVio.DataTypes.Project.Kenndaten;
using LanbeVio.DataTypes.Project.Spiegel;
using LanbeVio.FileOperations.Dtr.A2063.Def;
using LanbeVio.Logics;
using LanbeVio.Logics.Validator;
using LanbeVio.UiControls;
using AVALibrary.ContactUi;
using AVALibrary.Localization.CurUi;
using static LanbeVio.UiControls.FormUtils;

namespace AVALibrary.ExchangeUi.DataRecording.A2063
{
  /// <summary>
  /// A2063：Allgemein（LV情報）
  /// </summary>
  public partial class LvA2063Allgemein : AvaUserControl
  {
    /// <summary>
    /// The Kenndaten object of ParamsLv. SetForm reads it and SaveForm writes into it directly.
    /// </summary>
    LvKenndaten _lvKenndaten;
    /// <summary>
    /// Null until SetForm(exportInfo) runs. SaveForm checks it before touching the Bieter, price
    /// parts and currency.
    /// </summary>
    ExportSpecificUi _exportInfo;

		/// <summary>
		/// Height as laid out by the designer, before lines are hidden.
		/// </summary>
		public int OriginalHeight { get; }

		/// <summary>
		/// Constructor
		/// </summary>
		public LvA2063Allgemein()
    {
      InitializeComponent();
      // Taken right after InitializeComponent, before SetOptionalRow can add or subtract row
      // heights from Height.
      OriginalHeight = Height;
      CaptureDesignerLayoutBaseline();
    }


    /// <summary>
    /// KenndatenControlを設定する
    /// </summary>
    /// <param name="exportInfo"></param>
    public void SetForm(ExportSpecificUi exportInfo)
    {
      _exportInfo = exportInfo;
      _lvKenndaten = exportInfo.ParamsLv.Kenndaten;

      SetForm();
    }

    /// <summary>
    /// フォームにデータをセットする
    /// </summary>
    void SetForm()
    {
      //連絡先
      contactEditControlAuftraggeber.InitControl(_exportInfo.ParentForm.Dc, _lvKenndaten.AuftraggeberFirma,
        _lvKenndaten.AuftraggeberPerson, "Auftraggeber", ValidatorType.A2063Lax, _exportInfo.ContactDbFile,
        textBoxAuftragsgeber);
      // Each contact control gets the firm and person objects plus the text box that shows their
      // short form.
      contactEditControlVergebendeStelle.InitControl(_exportInfo.ParentForm.Dc, _lvKenndaten.VergebendeStelleFirma,
        _lvKenndaten.VergebendeStellePerson, "Vergebende Stelle", ValidatorType.A2063Lax,
        _exportInfo.ContactDbFile, textBoxVergebendeStelle);
      contactEditControlLvErsteller.InitControl(_exportInfo.ParentForm.Dc, _lvKenndaten.LvErstellerFirma,
        _lvKenndaten.LvErstellerPerson, "LV-Ersteller", ValidatorType.A2063Lax, _exportInfo.ContactDbFile,
        textBoxLvErsteller);
      // The Bieter control is built from the CurrentBieter object itself rather than from a firm
      // and person pair.
      contactEditControlBieter.InitControl(_exportInfo.ParentForm.Dc, _exportInfo.ParamsLv.CurrentBieter,
        ValidatorType.A2063Lax, _exportInfo.ContactDbFile, textBoxBieter);
      textBoxLVCode.Text = _lvKenndaten.LvCode;
      textBoxLVVorhaben.Text = _lvKenndaten.Vorhaben;
      textBoxLVBezeichnung.Text = _lvKenndaten.LvBezeichnung;
      textBoxAuftragcode.Text = _lvKenndaten.AuftragCode;
      textBoxAuftragsgeber.Text = GetShortContact(_lvKenndaten.AuftraggeberFirma, _lvKenndaten.AuftraggeberPerson);
      textBoxVergebendeStelle.Text = GetShortContact(_lvKenndaten.VergebendeStelleFirma, _lvKenndaten.VergebendeStellePerson);
      textBoxLvErsteller.Text = GetShortContact(_lvKenndaten.LvErstellerFirma, _lvKenndaten.LvErstellerPerson);

      //通貨
      currencySelector.InitializeComboBox(LocalizationManager.Currencies, true,
        LocalizationManager.GetCurrencyById(_exportInfo.ParamsLv.Currency));

      //Bieter
      if(_exportInfo.ParamsLv.CurrentBieter != null)
      {
        // SetBieter fills the text from bieter.Name and may make the box read-only. If Name is
        // empty, the short contact of the company and person is used instead.
        SetBieter(_exportInfo.ParamsLv.CurrentBieter);

        if(string.IsNullOrEmpty(textBoxBieter.Text))
        {
          //Bieterが未設定の場合は連絡先の名前を入力する
          textBoxBieter.Text = GetShortContact(_exportInfo.ParamsLv.CurrentBieter.Company,
            _exportInfo.ParamsLv.CurrentBieter.Person);
        }
      }

      // 価格シートレベルの表示モードを設定
      if(_exportInfo.ParamsLv.Preisanteile == LanbeVio.DataTypes.Preis.PreisanteileMode.KeinePreisanteile)
      {
        radioButtonNoPriceparts.Checked = true;
      } else if(_exportInfo.ParamsLv.Preisanteile == LanbeVio.DataTypes.Preis.PreisanteileMode.ZweiPreisanteile)
      {
        radioButtonTwoPriceParts.Checked = true;

        // The box is checked when either stored name differs from its A2063 default. When both
        // equal the defaults it stays unchecked, and its handler keeps both name boxes disabled.
        checkBoxCustomPreisanteilNames.Checked = (_exportInfo.ParamsLv.PreisanteilNames[0] != A2063Names.A2063Preisanteil1
                                                  || _exportInfo.ParamsLv.PreisanteilNames[1] != A2063Names.A2063Preisanteil2);
        textBoxPreisanteil1.Text = _exportInfo.ParamsLv.PreisanteilNames[0];
        textBoxPreisanteil2.Text = _exportInfo.ParamsLv.PreisanteilNames[1];
      } else
      {
        // For any other mode neither radio button is checked. The validator's message is shown on
        // the custom-names checkbox, and the names array is passed by ref.
        avaErrorProvider.SetError(checkBoxCustomPreisanteilNames, A2063Validator.CheckPreisanteile(ref _exportInfo.ParamsLv.PreisanteilNames, _exportInfo.ParamsLv.Preisanteile, "", LanbeVio.Logics.Validator.ValidatorMode.Validation));
      }

      //更新日
      if(_lvKenndaten.BearbeitungsstandDate != null && _lvKenndaten.BearbeitungsstandDate.IsValid())
      {
        // Changing Checked fires checkBoxLVStand_CheckedChanged, which enables or disables the
        // date picker to match.
        checkBoxLVStand.Checked = true;
        dateTimePickerBearbeitungsstand.Value = _lvKenndaten.BearbeitungsstandDate.ToDateTime();
      } else
      {
        checkBoxLVStand.Checked = false;
      }
    }

    /// <summary>
    /// LvControlのデータを保存する
    /// </summary>
    public void SaveForm()
    {
      _lvKenndaten.LvCode = textBoxLVCode.Text;
      _lvKenndaten.LvBezeichnung = textBoxLVBezeichnung.Text;
      _lvKenndaten.Vorhaben = textBoxLVVorhaben.Text;
      _lvKenndaten.AuftragCode = textBoxAuftragcode.Text;
      // Passes each edited short text together with the firm and person objects it belongs to.
      SaveShortContact(textBoxAuftragsgeber.Text, _lvKenndaten.AuftraggeberFirma,
        _lvKenndaten.AuftraggeberPerson);
      SaveShortContact(textBoxVergebendeStelle.Text, _lvKenndaten.VergebendeStelleFirma,
        _lvKenndaten.VergebendeStellePerson);
      SaveShortContact(textBoxLvErsteller.Text, _lvKenndaten.LvErstellerFirma, _lvKenndaten.LvErstellerPerson);

      //Bieter
      if(_exportInfo != null && _exportInfo.ParamsLv.CurrentBieter != null && !textBoxBieter.ReadOnly)
      {
        SaveShortContact(textBoxBieter.Text, _exportInfo.ParamsLv.CurrentBieter.Company,
          _exportInfo.ParamsLv.CurrentBieter.Person);
      }

      if(_exportInfo != null)
      {
        // 価格シートレベルの表示モードを保存
        if(radioButtonNoPriceparts.Checked)
        {
          _exportInfo.ParamsLv.Preisanteile = LanbeVio.DataTypes.Preis.PreisanteileMode.KeinePreisanteile;
        } else if(radioButtonTwoPriceParts.Checked)
        {
          _exportInfo.ParamsLv.Preisanteile = LanbeVio.DataTypes.Preis.PreisanteileMode.ZweiPreisanteile;
        }

        //価格名称
        if(checkBoxCustomPreisanteilNames.Checked)
        {
          _exportInfo.ParamsLv.PreisanteilNames[0] = textBoxPreisanteil1.Text;
          _exportInfo.ParamsLv.PreisanteilNames[1] = textBoxPreisanteil2.Text;
        } else
        {
          _exportInfo.ParamsLv.PreisanteilNames[0] = A2063Names.A2063Preisanteil1;
          _exportInfo.ParamsLv.PreisanteilNames[1] = A2063Names.A2063Preisanteil2;
        }

        //通貨
        _exportInfo.ParamsLv.Currency = currencySelector.Value.Kennzeichen;
      }

      //更新日
      if(checkBoxLVStand.Checked)
      {
        _lvKenndaten.BearbeitungsstandDate = new AvaDateTime(dateTimePickerBearbeitungsstand.Value, false);
      } else
      {
        // If no date object exists there is nothing to invalidate, and the field stays null.
        _lvKenndaten.BearbeitungsstandDate?.SetInvalid();
      }
    }

    /// <summary>
    /// 行の表示状態を変更し、返還された値は変更後の縦の変化値（マイナス値もあり得る）
    /// </summary>
    public int SetBieterLine(bool set)
    {
      // Returns the pixel change in height: positive when the row appears, negative when it is
      // hidden, 0 when nothing changed.
      return SetOptionalRow(
        new Control[]
        {
          labelBieter, textBoxBieter, contactEditControlBieter
        }, set);
    }

    /// <summary>
    /// 行の表示状態を変更し、返還された値は変更後の縦の変化値（マイナス値もあり得る）
    /// </summary>
    public int SetAuftragscodeLine(bool set)
    {
      return SetOptionalRow(
        new Control[]
        {
          labelAuftragcode, textBoxAuftragcode
        }, set);
    }

    /// <summary>
    /// Adds up the absolute rows whose height is above 0 and ignores the final percent row. With
    /// the designer rows, 4×30 + 9 + 4×30 + 60 + 30 + 30 = 369, matching the designed size. With
    /// the Bieter row hidden it gives 339.
    /// </summary>
    internal int GetVisibleLayoutHeight()
    {
      var height = 0;

      foreach(RowStyle rowStyle in tableLayoutPanel.RowStyles)
      {
        if(rowStyle.SizeType == SizeType.Absolute && rowStyle.Height > 0)
        {
          height += (int)rowStyle.Height;
        }
      }

      return height;
    }

    private int SetOptionalRow(Control[] controls, bool visible)
    {
      // The row is taken from the first control, so every control in the array must sit in that
      // same row.
      var rowIndex = tableLayoutPanel.GetPositionFromControl(controls[0]).Row;
      var rowWasVisible = tableLayoutPanel.RowStyles[rowIndex].Height > 0;
      // Read before the row is changed, so the amount added or removed is the row's baseline
      // height.
      var rowBaselineHeight = DpiLayout.GetTableLayoutRowBaselineHeight(tableLayoutPanel, rowIndex);

      DpiLayout.SetTableLayoutRowVisible(tableLayoutPanel, controls, visible);

      // Height only changes on an actual transition. For example, hiding a visible 30-pixel row
      // lowers Height by 30 and returns -30, and a second hide call returns 0.
      if(visible && !rowWasVisible)
      {
        Height += rowBaselineHeight;
        return rowBaselineHeight;
      }

      if(!visible && rowWasVisible)
      {
        Height -= rowBaselineHeight;
        return -rowBaselineHeight;
      }

      return 0;
    }

    /// <summary>
    /// Bieterを設定する
    /// </summary>
    /// <param name="bieter">Spiegeldateienampleの bieter へのリファレンス</param>
    public void SetBieter(BieterClass bieter)
    {
      // Read-only only for a BieterSpiegel with a non-empty DisplayName. The text is still taken
      // from Name in every case.
      textBoxBieter.ReadOnly = (bieter is BieterSpiegel && !string.IsNullOrEmpty(((BieterSpiegel)bieter).DisplayName));

      textBoxBieter.Text = bieter.Name;
    }

    #region Control Events

    private void checkBoxLVStand_CheckedChanged(object sender, EventArgs e)
    {
      dateTimePickerBearbeitungsstand.Enabled = checkBoxLVStand.Checked;
    }

    /// <summary>
    /// Runs whenever this button's Checked state flips. The name boxes follow the custom-names
    /// checkbox.
    /// </summary>
    private void radioButtonTwoPriceParts_CheckedChanged(object sender, EventArgs e)
    {
      checkBoxCustomPreisanteilNames.Enabled = true;
      textBoxPreisanteil1.Enabled = checkBoxCustomPreisanteilNames.Checked;
      textBoxPreisanteil2.Enabled = checkBoxCustomPreisanteilNames.Checked;
    }

    /// <summary>
    /// The names are editable only while checked. When the box is unchecked, SaveForm replaces them
    /// with the defaults.
    /// </summary>
    private void checkBoxCustomPreisanteilNames_CheckedChanged(object sender, EventArgs e)
    {
      textBoxPreisanteil1.Enabled = checkBoxCustomPreisanteilNames.Checked;
      textBoxPreisanteil2.Enabled = checkBoxCustomPreisanteilNames.Checked;
    }
    #endregion
  }
}
