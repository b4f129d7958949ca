/*
 * Dialog that edits the AuswertungsKennZeichen collection on top of the generic item-list manager.
 * The constructor describes the list (columns, validators from Validator, window size, selection
 * mode) and passes it to InitData. When an entry changes, OnUpdateItem carries the change into the
 * Mengenberechnung rows and moves the per-index amounts stored in each Rechnung. Removing an entry
 * is refused while Mengenberechnung rows use it, CommitData writes the edited items back into the
 * collection, and the window size is stored in ConfigMch on close.
 */
using LanbeVio;
using LanbeVio.DataTypes;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using LanbeVio.DataTypes.Abre;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Mb;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.Logics;
using LanbeVio.Logics.Validator;
using LanbeVio.UiControls;

namespace AVALibrary.GroupUi;

public class FormAkz : FormAvaItemListManager<AuswertungsKennZeichen>
{
    private readonly AuswertungsKennZeichenCollection _akzCol;
    private readonly List<Mengenberechnung> _mbList;
    private readonly List<Rechnung> _arList;

    public FormAkz(DataControl dc, AuswertungsKennZeichenCollection akzCol, List<Mengenberechnung> mbList, List<Rechnung> arList, string selectedItem) : base(dc, "61")
    {
        _akzCol = akzCol;
        _mbList = mbList;
        _arList = arList;

        FormGenericListManagerData<AuswertungsKennZeichen> data = new FormGenericListManagerData<AuswertungsKennZeichen>(akzCol, "Auswertungskennzeichen", "Akz", "Bezeichnung");
        Validator v = Validator.InitializeValidator(dc, Ae);
        data.ValidateIdCol = v.CheckAkzNumber;
        data.ValidateDataCol = v.CheckAkzBezeichnung;
        data.IdColWidth = 200;
        data.WindowSize = dc.ConfigMch.WsFormAkz;
        // Any non-null string turns on select mode, including the empty string AkzSelector passes
        // when nothing is selected.
        data.SelectMode = selectedItem != null;
        data.InitialSelectedItem = selectedItem;
        data.MinimumFormSize = new System.Drawing.Size(500, 380);
        data.IdColInputLength = 30;
        data.ShowEmptyKey = true;

        // Subscribed before InitData so the handler is in place before the form shows any data.
        UpdateItem += OnUpdateItem;
        InitData(data);
    }

    private void OnUpdateItem(object? sender, EventArgsTypedUpdate<AuswertungsKennZeichen> e)
    {
        // Update the AKZ name in all related Mengenberechnung rows.
        LogicProject.ApplyAkzChangesToMengenberechnung(_mbList, e.ExistingValue, e.NewValue);

        // The AngewiesenBetr contains a list of betrag per AKZ index. Update the key if the index changed.
        if (_arList != null)
        {
            foreach (Rechnung ar in _arList)
            {
                if (ar.AngewiesenBetr != null)
                {
                    // Get the betrag for the old AKZ index.
                    KeyValuePair<string, decimal> betrag = ar.AngewiesenBetr.BetragPerAkz.FirstOrDefault(x => x.Key == e.ExistingValue.Index);

                    // Only an amount stored under the old index is moved; its value is kept and
                    // re-added under the new index.
                    if (betrag.Key != null!)
                    {
                        // remove it and recreate it with the new index.
                        ar.AngewiesenBetr.BetragPerAkz.Remove(betrag.Key);
                        ar.AngewiesenBetr.BetragPerAkz.Add(e.NewValue.Index, betrag.Value);
                    }
                }
            }
        }
    }

    protected override void CommitData()
    {
        // Edits reach the shared collection only here, so changes made in the dialog are not
        // written back until the base class commits.
        _akzCol.Update(CurrentItems);
    }

    protected override void SaveWindowSizeOnClose(string windowSize)
    {
        Dc.ConfigMch.WsFormAkz = windowSize;
    }

    protected override bool ValidateRemoveItem()
    {
        // Count usage of the AKZ.
        int akzCount = LogicProject.GetCountOfAkzUsage(_mbList, GetOriginalItem());
        // Usage is counted only in the Mengenberechnung list; the Rechnung amounts are not
        // consulted.
        if (akzCount > 0)
        {
            Ae.OnError(
                "AKZ löschen",
                ErrorType.Information,
                "Dieses Auswertungskennzeichen wird in {0} Zeilen der Mengenberechnung verwendet und kann daher nicht gelöscht werden!",
                akzCount);
        }

        // Returning false after the message blocks the removal.
        return akzCount == 0;
    }
}
