/*
 * Lets the user copy or move a list of positions into the main group and upper group chosen in the
 * two selectors. The constructor keeps only positions whose Einheit is set. Load cancels when none
 * remain, otherwise hides empty group rows, wires the selectors and shows the first position. The
 * next and previous buttons move _currentIndex, and SetForm refreshes the read-only fields for
 * _currentPos. Okay sets DialogResult.OK and closes, and the FormClosing handler then runs
 * CommitData and reports either the errors or the count.
 */
using LanbeVio;
using LanbeVio.DataTypes.Abre;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Pos.Structure;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.DataTypes.Project;
using LanbeVio.Logics;
using LanbeVio.UiControls;
using Hauptgruppe = LanbeVio.DataTypes.Pos.Structure.Hauptgruppe;
using Obergruppe = LanbeVio.DataTypes.Pos.Structure.Obergruppe;
using Position = LanbeVio.DataTypes.Pos.Position;

namespace AVAUI.General;

public partial class FormCopyPositionNew : AvaForm
{
    private readonly LvProjectData _project;
    private Position _currentPos;

    private readonly List<Position> _positionsToShow;
    private int _currentIndex;

    public event EventHandler<EventArgsTyped<Hauptgruppe>>? HgChanged;
    public event EventHandler<EventArgsTyped<Obergruppe>>? OgChanged;

    public FormCopyPositionNew(DataControl dc, LvProjectData project, PositionCollection positions) 
        : base(dc, "WsFromCopyPositionNew", "1", false)
    {
        _project = project;
        // Positions without a set Einheit are dropped here, so the counter, the navigation and the
        // commit all work only on the remaining list.
        _positionsToShow = positions.Where(x => EinheitClass.IsSet(x.Einheit)).ToList();
        // Can be null when the filtered list is empty; Load closes the form before SetForm would
        // read it.
        _currentPos = _positionsToShow.FirstOrDefault()!;
        _currentIndex = 0;

        InitializeComponent();

        DpiLayout.RegisterDpiAwareButtonImage(
            buttonPrevPos,
            Properties.Resources.Prev_16x16,
            Properties.Resources.Prev_32x32,
            new Size(16, 16));
        DpiLayout.RegisterDpiAwareButtonImage(
            buttonNextPos,
            Properties.Resources.Next_16x16,
            Properties.Resources.Next_32x32,
            new Size(16, 16));
    }

    private void FormAbrePosNew_Load(object sender, EventArgs e)
    {
        if (_positionsToShow.Count == 0)
        {
            // Setting Cancel before Close makes the closing handler return early, so nothing is
            // committed.
            DialogResult = DialogResult.Cancel;
            Close();
            FormUtils.ShowMessageBoxWarning("Keine Mengenpositionen ausgewählt!");
            return;
        }
        foreach (var pos in _positionsToShow)
        {
            if (pos is AbrePosition abrePos)
            {
                abrePos.IsCustomInsert = true;
            }
        }

        // Runs before the selectors are initialised, so a selector for a group kind the project
        // lacks is removed from the layout first.
        SetLayoutHgOg();
        
        hgSelector.InitControl(Dc);
        hgSelector.InitData(_project);
        hgSelector.HgUpdated += HgSelectorOnHgUpdated;

        ogSelector.InitControl(Dc);
        ogSelector.InitData(_project);
        ogSelector.OgUpdated += OgSelectorOnOgUpdated;
        
        SetForm();
    }
    
    private void SetForm()
    {
        // With 3 positions and index 2, Next is disabled, Prev is enabled and the counter reads
        // "3/3".
        buttonNextPos.Enabled = (_currentIndex < _positionsToShow.Count - 1);
        buttonPrevPos.Enabled = (_currentIndex > 0);

        textBoxPosition.Text = _currentPos.PrintPosNumber(_project.GetUnitedOg(_currentPos.Hauptgruppe), "Z", false);
        textBoxStichwort.Text = _currentPos.Stichwort;  
        textBoxMenge.DecimalValue = _project.GetLvMenge(_currentPos, _project.CurrentVariantengruppe, _project.GetUnitedOg(_currentPos.Hauptgruppe), Dc.Config.Mro);
        textBoxEinheit.Text = _currentPos.Einheit.ToString();
        textBoxNextPreviousPos.Text = $@"{_currentIndex + 1}/{_positionsToShow.Count}";
    } 

    /// <summary>
    /// In copy mode each position is copied, given the selected groups and added unless the project
    /// already contains it; that case is recorded as an error and not counted. In move mode the
    /// original position is regrouped in place. Returns how many were added or moved.
    /// </summary>
    private int CommitData(AvaError ae)
    {  
        int count = 0;
        bool isCopy = radioButtonCopy.Checked; 

        foreach (var p in _positionsToShow)
        {
            var actPos = p.Copy();
            
            if (isCopy)
            {
                actPos.Hauptgruppe = hgSelector.Value;
                actPos.Obergruppe = ogSelector.Value;
                // The check runs after the target groups are set, so it tests the copy as it would
                // sit in its new groups.
                if (_project.Positions.Contains(actPos))
                {
                    ae.OnError(p.PrintPrefix(false, "Z"), ErrorType.Error, "Position ist im LV bereits vorhanden!");
                    continue;
                }
                _project.Positions.Add(actPos);
                count++;
                LogicGroup.CopyLeistungspositionToNewGroup(_project, p, actPos, ae);
                // The structure repair runs after every added copy, inside the loop.
                LogicItemLoad.RepairPositionStructureInProject(Dc, _project, _project.Positions, ae, true);
            }
            else
            {
                p.Hauptgruppe = hgSelector.Value;
                p.Obergruppe = ogSelector.Value;
                count++;
                LogicGroup.MoveLeistungspositionToNewGroup(_project, ae);
            }
        }
        return count;
    }

    private void SetLayoutHgOg() 
    {
        if (_project.Hauptgruppen.Count == 0)
        {
            tableLayoutPanel.Controls.Remove(hgSelector);
            // An absolute row with height 0 collapses; index 1 is the row that holds hgSelector in
            // the layout.
            tableLayoutPanel.RowStyles[1].Height = 0f; // Zeile 1 ausblenden
        }
        if (_project.Obergruppen.Count == 0) 
        {
            tableLayoutPanel.Controls.Remove(ogSelector);
            tableLayoutPanel.RowStyles[2].Height = 0f; // Zeile 2 ausblenden
        }
    }

    private void HgSelectorOnHgUpdated(object? sender, EventArgsTyped<Hauptgruppe> e)
    {
        hgSelector.UpdateHauptgruppe(this, e);
        HgChanged?.Invoke(this, new EventArgsTyped<Hauptgruppe>(e.Value!));
        // After a main group change, the upper group is reset to the first upper group whose
        // parent is the new main group. It goes through the same handler, so OgChanged fires as
        // well. The value is null if there is no such group.
        OgSelectorOnOgUpdated(sender, new EventArgsTyped<Obergruppe>(_project.Obergruppen.FirstOrDefault(o => o.HauptgruppeParent == hgSelector.Value)!));
    }
    
    private void OgSelectorOnOgUpdated(object? sender, EventArgsTyped<Obergruppe> e)
    {
        ogSelector.UpdateObergruppe(this, e);
        OgChanged?.Invoke(this, new EventArgsTyped<Obergruppe>(e.Value!));
    }

    private void buttonNextPos_Click(object sender, EventArgs e)
    {
        // Stops at the last position even if the click arrives while the button is disabled.
        if (_positionsToShow.Count <= _currentIndex + 1)
        {
            return;
        }
        _currentIndex += 1;
        _currentPos = _positionsToShow[_currentIndex];
        SetForm();
    }

    private void buttonPrevPos_Click(object sender, EventArgs e)
    {
        if (_currentIndex < 1)
        {
            return;
        }
        _currentIndex -= 1;
        _currentPos = _positionsToShow[_currentIndex];
        SetForm();
    }
    
    

    private void FormAbrePositionNew_FormClosing(object sender, FormClosingEventArgs e)
    {
        // Only an OK result commits; the cancel button and the window close button skip all
        // changes.
        if (DialogResult != DialogResult.OK)
        {
            return;
        }

        AvaError ae = new AvaError("Einfügen der Positionen");

        var count = CommitData(ae);

        var isCopy = radioButtonCopy.Checked;

        // Any recorded error shows the report instead of the success count; e.Cancel is never set,
        // so the form still closes.
        if (ae.ErrorList.Count > 0)
        {
            ae.ShowReportMessages(Dc, "Informationen beim Einfügen der Position", "Fehler beim Einfügen der Position", true);
            return;
        }
        
        FormUtils.ShowMessageBoxInformation($"{count} Positionen {(isCopy ? "eingefügt" : "verschoben")}!");
    }

    private void buttonOkay_Click(object sender, EventArgs e)
    {
        // Close raises FormClosing, which is where the changes are committed.
        DialogResult = DialogResult.OK;
        
        Close();
    }
}
