/*
 * A navigator that steps through a list of positions and, inside the current position, through its
 * editable blanks, meaning the entries of Data not marked ReadOnly. SetControl loads the list and
 * resets both indices. SetPosition then renders the position's long text with its blank fields in
 * the editor, rebuilds the list of editable blank indices and calls SetLuecke. SetLuecke shows the
 * chosen blank either in the blank editor or in a plain text box. Before each switch, and in
 * SaveForm, the blank editor's content is written back into the current blank. The Enabled state
 * of the buttons also serves as the bounds check for the Next and Previous methods.
 */
using LanbeVio;
using LanbeVio.DataTypes.Pos.Text.Luecke;
using static LanbeVio.Logics.LogicLuecken;
using LanbeVio.UiControls;
using System;
using System.Collections.Generic;
using System.Linq;
using LanbeVio.DataTypes.Error;

namespace AVALibrary.Selectors;

public partial class LueckenSelector : AvaUserControl
{
    public LueckenSelector()
    {
        InitializeComponent();
    }

    public event EventHandler<EventArgsTyped<LueckenFillInfo>>? LueckeValueChanged;
    public event EventHandler<EventArgsTyped<LueckenPosition>>? PositionValueChanged;

    public LueckenPosition ValuePos { get; private set; }
    public LueckenFillInfo ValueLuecke { get; private set; }

    private DataControl _dc;
    private RichTextEdit.DevXEditor _langtextView;
    private RichTextEdit.Luecken.AvaLueckenControl _lueckenControl;
    private AbisTextBox _lueckenView;
    private AvaError _ae;      

    private int _posId;
    private int _lId;
    private Positionsluecke.Access _access;

    private List<int> _availableLIds;

    private bool _replaceBr;

    private PositionsLueckenDictionary _plDic;

    private List<LueckenPosition> _data;

    /// <summary>
    /// Must run before the other members, since it hooks the double-click handler and creates the
    /// index list that SetPosition fills.
    /// </summary>
    public void InitializeControl(DataControl dc, RichTextEdit.DevXEditor langtextView, RichTextEdit.Luecken.AvaLueckenControl lueckenControl, Positionsluecke.Access access,  AvaError ae)
    {
        _dc = dc;
        _ae = ae;
        _langtextView = langtextView;
        _langtextView.LueckenMouseDoubleClick += LangtextViewOnLueckenMouseDoubleClick;
        _lueckenControl = lueckenControl;
        _availableLIds = [];
        _access = access;
    }

    /// <summary>
    /// Passes null as the blank editor, so SaveLueckenContent writes nothing back. If replaceBr is
    /// true, "&lt;br /&gt;" becomes a line break for long-text blanks.
    /// </summary>
    public void InitializeControl(DataControl dc, RichTextEdit.DevXEditor langtextView, AbisTextBox lueckenView, AvaError ae, bool replaceBr = false)
    {
        InitializeControl(dc, langtextView, null!, Positionsluecke.Access.All, ae);
        _lueckenView = lueckenView;
        _replaceBr = replaceBr;
    }

    /// <summary>
    /// Only resets the indices; nothing is shown until SetPosition or SetToPosition runs.
    /// ValueLuecke is kept, so the next SetLuecke still saves into the blank shown before.
    /// </summary>
    public void SetControl(List<LueckenPosition> data, PositionsLueckenDictionary plDic)
    {
        _data = data;
        _plDic = plDic;
        _posId = 0;
        _lId = 0;
    }

    /// <summary>
    /// Searches in order, so the first matching Reference wins. If nothing matches, _posId is
    /// unchanged and the result is false.
    /// </summary>
    public bool SetToPosition(string reference)
    {
        for (var a = 0; a < _data.Count; a++)
        {
            if (_data[a].Reference == reference)
            {
                _posId = a;
                return SetPosition();
            }
        }

        return false;
    }

    public bool SetPosition()
    {
        // The buttons are set before the empty check, so an empty list disables both. For example,
        // with Count 3 and _posId 2, next is off and prev is on.
        buttonNextPos.Enabled = _data.Count > _posId + 1;
        buttonPrevPos.Enabled = 0 < _posId;

        if (_data.Count == 0)
        {
            // A null ValuePos makes SetLuecke disable blank navigation.
            ValuePos = null!;
            SetLuecke();
            return false;
        }

        ValuePos = _data[_posId];

        textBoxPosition.Text = ValuePos.ReferenceDisplay;

        // When plDic is null, an empty list of position blanks is passed instead.
        _langtextView.SetTextWithLueckenFieldsMixed(_dc, ValuePos.Langtext, _dc.ConfigPrg.UiP.FLangtext, _ae, new(ValuePos.ReferenceDisplay), _plDic?.GetLueckenForPosition(ValuePos.Reference) ?? new PositionslueckenList(), _access);

        // Holds editable indices in Data order; ReadOnly flags [false, true, false] give [0, 2].
        _availableLIds.Clear();
        for (var a = 0; a < ValuePos.Data.Count; a++)
        {
            if (!ValuePos.Data[a].ReadOnly)
            {
                _availableLIds.Add(a);
            }
        }
        // When no blank is editable, FirstOrDefault yields 0, so Data[0] is shown even though it
        // is read-only.
        _lId = _availableLIds.FirstOrDefault();

        _ae.ShowReportWhenError(_dc, "Fehler beim Laden der Position", false);

        PositionValueChanged?.Invoke(this, new EventArgsTyped<LueckenPosition>(ValuePos));

        SetLuecke();

        return true;
    }

    private void LangtextViewOnLueckenMouseDoubleClick(object? sender, EventArgsTyped<string> e)
    {
        // The first field whose SelectTextField result equals the double-clicked value decides. If
        // none matches, _lId is unchanged and the current blank is shown again.
        for (var a = 0; a < ValuePos.Data.Count; a++)
        {
            if (_langtextView.SelectTextField(a) == e.Value)
            {
                // Long-text fields are counted among editable blanks without the short-text blank, so
                // the rank is one higher when Data[0] is an editable short-text blank.
                _lId = _availableLIds[a + (ValuePos.Data[0].IsKurztextLuecke && !ValuePos.Data[0].ReadOnly ? 1 : 0)];
                break;
            }
        }

        SetLuecke();
    }

    public void SetLuecke()
    {
        // Saving here keeps the edits of the blank being left, even when the same blank is shown
        // again.
        if (ValueLuecke is not null)
        {
            SaveLueckenContent();
        }

        if (ValuePos is null || ValuePos.Data.Count == 0)
        {
            buttonNextLuecke.Enabled = buttonPrevLuecke.Enabled = false;
            return;
        }

        // Bounds come from the rank of _lId in _availableLIds. For the read-only fallback index,
        // IndexOf is -1, so next is on whenever any blank is editable and prev is off.
        buttonNextLuecke.Enabled = _availableLIds.Count > _availableLIds.IndexOf(_lId) + 1;
        buttonPrevLuecke.Enabled = 0 < _availableLIds.IndexOf(_lId);

        ValueLuecke = ValuePos.Data[_lId];
        textBoxLueckentext.Text = ValueLuecke.TypeNum;

        if (ValueLuecke.IsKurztextLuecke)
        {
            _langtextView.SelectTextField(-1);

            if (_lueckenControl is not null)
            {
                _lueckenControl.SetFormKurztextLuecke(ValueLuecke.Vi.Value, ValuePos.Kurztext);
            }
            else if (_lueckenView is not null)
            {
                _lueckenView.Text = ValueLuecke.Vi.Value;
            }
        }
        else
        {
            // Turns the rank into an editor field index; with an editable short-text blank at
            // Data[0], rank 2 becomes field 1.
            var sId = _availableLIds.IndexOf(_lId);

            if (ValuePos.Data[0].IsKurztextLuecke && !ValuePos.Data[0].ReadOnly)
            {
                sId--;
            }
            _langtextView.SelectTextField(sId);

            if (_lueckenControl is not null)
            {
                _lueckenControl.SetForm(ValueLuecke.Vi, _ae);
            }
            else if (_lueckenView is not null)
            {
                _lueckenView.Text = _replaceBr ? ValueLuecke.Vi.Value.Replace("<br />", "\r\n") : ValueLuecke.Vi.Value;
            }
        }

        _ae.ShowReportWhenError(_dc, "Fehler beim Laden der Lücke", false);

        LueckeValueChanged?.Invoke(this, new EventArgsTyped<LueckenFillInfo>(ValueLuecke));
    }

    /// <summary>
    /// Only the blank-editor setup writes back; with a text-box view the data is left unchanged.
    /// </summary>
    private void SaveLueckenContent()
    {
        if (_lueckenControl is not null)
        {
            ValueLuecke.Vi = _lueckenControl.SaveForm();
        }
    }

    /// <summary>
    /// Stores the current blank first, then returns the same list given to SetControl, with the
    /// edits made in place.
    /// </summary>
    public List<LueckenPosition> SaveForm()
    {
        SaveLueckenContent();

        return _data;
    }

    private void buttonNextLuecke_Click(object sender, EventArgs e)
    {
        NextLuecke();
    }

    private void buttonPrevLuecke_Click(object sender, EventArgs e)
    {
        PreviousLuecke();
    }

    /// <summary>
    /// The Enabled check stops the index from leaving the list; while disabled, the call does
    /// nothing.
    /// </summary>
    public void NextLuecke()
    {
        if (!buttonNextLuecke.Enabled)
        {
            return;
        }

        _lId = _availableLIds[_availableLIds.IndexOf(_lId) + 1];
        SetLuecke();
    }

    public void PreviousLuecke()
    {
        if (!buttonPrevLuecke.Enabled)
        {
            return;
        }

        _lId = _availableLIds[_availableLIds.IndexOf(_lId) - 1];
        SetLuecke();
    }

    private void buttonNextPos_Click(object sender, EventArgs e)
    {
        NextPos();
    }

    private void buttonPrevPos_Click(object sender, EventArgs e)
    {
        PreviousPos();
    }

    public void NextPos()
    {
        if (!buttonNextPos.Enabled)
        {
            return;
        }

        // SetPosition resets _lId for the new position. The old blank is still saved, because
        // ValueLuecke refers to it until SetLuecke stores it.
        _posId++;
        SetPosition();
    }

    public void PreviousPos()
    {
        if (!buttonPrevPos.Enabled)
        {
            return;
        }

        _posId--;
        SetPosition();
    }
}
