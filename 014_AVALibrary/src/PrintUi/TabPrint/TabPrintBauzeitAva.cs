/*
 * Binds a DruckParamsBauzeitplan print configuration to this options tab. SetForm copies its
 * time-scale, content-level, keyword and numbering flags and its range choice into the controls,
 * and SaveForm writes the control states back into the object it is given. UpdateDateTime fills
 * the date pickers and the overall-range labels from schedule data. It reads the _dp stored by an
 * earlier SetForm or SaveForm without a null check, so one of those must have succeeded first.
 */
using LanbeVio;
using static LanbeVio.Config.Datatypes.PrintEnums;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Error;
using static LanbeVio.Reporting.DataTypes.BauzeitData;
using LanbeVio.UiControls;

namespace AVALibrary.PrintUi.TabPrint;

public partial class TabPrintBauzeitAva : AvaUserControl, IPrintOptionsInterface
{
    /// <summary>
    /// Set to true only while SetForm pushes stored values into the controls.
    /// </summary>
    public bool FormIsLoading { get; set; }

    public TabPrintBauzeitAva()
    {
        InitializeComponent();

        // Runs after InitializeComponent because the controls it works on are created there.
        CaptureDesignerLayoutBaseline();
    }

    /// <summary>
    /// The configuration from the last SetForm or SaveForm call; it is null when that object was
    /// not a DruckParamsBauzeitplan.
    /// </summary>
    private DruckParamsBauzeitplan? _dp;

    public void SetForm(LanbeVio.DataControl dc, DruckParams dp, AvaError ae)
    {
        // A configuration of any other type is reported through ae, and the controls keep their
        // current values.
        _dp = dp as DruckParamsBauzeitplan;
        if (_dp is null)
        {
            ae.OnError("Tab Print", ErrorType.Error, Properties.Resources.TabPrint_WrongConfigurationObjectLoaded);
            return;
        }

        FormIsLoading = true;
        SetSettingSpecificTexts();

        checkBoxPrintYear.Checked = _dp.PrintYear;
        checkBoxPrintMonth.Checked = _dp.PrintMonth;
        checkBoxPrintWeek.Checked = _dp.PrintWeek;
        checkBoxPrintDay.Checked = _dp.PrintDay;

        checkBoxPrintHg.Checked = _dp.PrintContentL1;
        checkBoxPrintOg.Checked = _dp.PrintContentL2;
        checkBoxPrintLg.Checked = _dp.PrintContentL3;
        checkBoxPrintUlg.Checked = _dp.PrintContentL4;

        checkBoxPrintStiichwortColumnn.Checked = _dp.PrintStichwortColumn;
        checkBoxPrintStichwortInData.Checked = _dp.PrintStichwortInData;

        // If PrintModeNummer matches none of the four values, no radio button is set here, so the
        // previous or designer selection (Positionsnummer) stays.
        if (_dp.PrintModeNummer == PrintContentNummerierung.NoNumber)
            radioButtonNoNumbering.Checked = true;
        else if (_dp.PrintModeNummer == PrintContentNummerierung.PosNumber)
            radioButtonPosNummer.Checked = true;
        else if (_dp.PrintModeNummer == PrintContentNummerierung.ForNummer)
            radioButtonFortlaufendeNummer.Checked = true;
        else if (_dp.PrintModeNummer == PrintContentNummerierung.PosNummerAndForNumber)
            radioButtonPosnummerUndFortlaufendeNummer.Checked = true;

        // Checking radioButtonLast or radioButtonTotal raises radioButtonLast_CheckedChanged,
        // which enables the pickers for the user-defined range only.
        if (_dp.ShowUserDefinedDuration)
            radioButtonLast.Checked = true;
        else
            radioButtonTotal.Checked = true;


        // The header and footer date options are loaded from the same configuration object.
        printOptionDate.SetForm(_dp);

        FormIsLoading = false;
    }

    public void UpdateDateTime(List<ZeitAbschnitt> bzData, AvaError ae)
    {
        // For the pickers, a valid stored date takes priority; otherwise the date is taken from
        // bzData, with the pickers' MinDate and MaxDate passed as bounds.
        var dtStart = _dp!.UserDefinedStartDate.IsValid()
            ? _dp.UserDefinedStartDate.ToDateTime()
            : GetStartDate(bzData, dateTimePickerFrom.MinDate, dateTimePickerFrom.MaxDate, ae).ToDateTime();

        var dtEnd = _dp.UserDefinedEndDate.IsValid()
            ? _dp.UserDefinedEndDate.ToDateTime()
            : GetEndDate(bzData, dateTimePickerTo.MinDate, dateTimePickerTo.MaxDate, ae).ToDateTime();

        dateTimePickerFrom.Value = dtStart;
        dateTimePickerTo.Value = dtEnd;

        // The labels always show the schedule's own span. Where a stored date filled the picker,
        // that end of the range is recomputed from bzData; otherwise dtStart or dtEnd already
        // holds it. Example: with a valid stored start, the From picker shows the stored date and
        // labelTotalTimeStart shows the GetStartDate result.
        if (_dp.UserDefinedStartDate.IsValid())
            dtStart = GetStartDate(bzData, dateTimePickerFrom.MinDate, dateTimePickerFrom.MaxDate, ae).ToDateTime();
        if (_dp.UserDefinedEndDate.IsValid())
            dtEnd = GetEndDate(bzData, dateTimePickerTo.MinDate, dateTimePickerTo.MaxDate, ae).ToDateTime();

        labelTotalTimeStart.Text = dtStart.ToLongDateString();
        labelTotalTimeEnd.Text = dtEnd.ToLongDateString();
    }

    private void SetSettingSpecificTexts()
    {
        // The four content-level captions come from VersionSpecific and replace the designer
        // texts.
        checkBoxPrintHg.Text = VersionSpecific.HgPlural;
        checkBoxPrintOg.Text = VersionSpecific.OgPlural;
        checkBoxPrintLg.Text = VersionSpecific.LgPlural;
        checkBoxPrintUlg.Text = VersionSpecific.UlgPlural;
    }

    public void SaveForm(DruckParams dp, AvaError ae)
    {
        _dp = dp as DruckParamsBauzeitplan;
        if (_dp is null)
        {
            ae.OnError("Tab Print", ErrorType.Error, Properties.Resources.TabPrint_WrongConfigurationObjectLoaded);
            return;
        }

        _dp.PrintYear = checkBoxPrintYear.Checked;
        _dp.PrintMonth = checkBoxPrintMonth.Checked;
        _dp.PrintWeek = checkBoxPrintWeek.Checked;
        _dp.PrintDay = checkBoxPrintDay.Checked;

        _dp.PrintContentL1 = checkBoxPrintHg.Checked;
        _dp.PrintContentL2 = checkBoxPrintOg.Checked;
        _dp.PrintContentL3 = checkBoxPrintLg.Checked;
        _dp.PrintContentL4 = checkBoxPrintUlg.Checked;

        _dp.PrintStichwortColumn = checkBoxPrintStiichwortColumnn.Checked;
        _dp.PrintStichwortInData = checkBoxPrintStichwortInData.Checked;

        if (radioButtonNoNumbering.Checked)
            _dp.PrintModeNummer = PrintContentNummerierung.NoNumber;
        else if (radioButtonPosNummer.Checked)
            _dp.PrintModeNummer = PrintContentNummerierung.PosNumber;
        else if (radioButtonFortlaufendeNummer.Checked)
            _dp.PrintModeNummer = PrintContentNummerierung.ForNummer;
        else if (radioButtonPosnummerUndFortlaufendeNummer.Checked)
            _dp.PrintModeNummer = PrintContentNummerierung.PosNummerAndForNumber;

        _dp.ShowUserDefinedDuration = radioButtonLast.Checked;
        // Only a chosen range is stored: with the overall range the pickers show the schedule's
        // span, which the stored dates must not replace (they are then kept).
        if (radioButtonLast.Checked)
        {
            _dp.UserDefinedStartDate = new AvaDateTime(dateTimePickerFrom.Value, false);
            _dp.UserDefinedEndDate = new AvaDateTime(dateTimePickerTo.Value, false);
        }

        // The header and footer settings are written into the same configuration object after the
        // tab's own fields.
        printOptionDate.SaveForm(_dp);
    }


    private void radioButtonLast_CheckedChanged(object sender, EventArgs e)
    {
        // The From and To pickers are editable only while the user-defined range is selected.
        dateTimePickerTo.Enabled = dateTimePickerFrom.Enabled
            = radioButtonLast.Checked;
    }
}
