/*
 * Binds a row collection, where each row pairs an input control, a label, a property and an
 * optional mass code, to an element's property collection and mass ratios. InitControl stores the
 * dependencies, subscribes to the row controls' events and fills the controls from MRatios. The
 * overload that takes a MassenReferenceControl also reacts to IFC source changes, refresh requests
 * and calls to the editing dialog. After every content or source change the same steps run:
 * SetValues, SetPropertyLabels, SetControlsEnabled and UpdateMassencodes, which rebuilds
 * CurrentMassencodes and raises AvailableMassenCodesUpdated. SaveControl writes the control
 * contents back into DefinedProperties.
 */
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Elements;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Ifc;
using LanbeVio.Logics;
using LanbeVio.UiControls;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.Logics.Ifc;

namespace AVALibrary.Ifc;

public class MassenControl : AvaUserControl
{
    public Element CurrentElement;
    protected AvaError Ae;
    /// <summary>
    /// InitControlInternal iterates this collection, so it must be filled before any InitControl
    /// call.
    /// </summary>
    protected MassenControlUiInfoCollection UiInfoCollection;
    
    public event EventHandler<EventArgsTyped<List<string>>> AvailableMassenCodesUpdated;
    public event EventHandler<EventArgsTyped<AvaElementPropertyCollection>> PropertiesUpdated;
    public event EventHandler<EventArgsTyped<AvaElementProperty>> ActivePropertyChanged;
    public event EventHandler NewFileLoaded;
    
    /// <summary>
    /// Recomputed on every access: the short display of the mass code of each row that has one, in
    /// collection order.
    /// </summary>
    public List<string> AllowedMassencodes => UiInfoCollection.Where(ui => ui.MCode != null)
        .Select(mc => mc.MCode.ShortDisplay).ToList();
    
    /// <summary>
    /// Filled by GenerateMassencodeList; the same list instance is passed in
    /// AvailableMassenCodesUpdated, so subscribers holding it see later Clear and Add calls.
    /// </summary>
    public List<string> CurrentMassencodes;

    protected ElementCategory Category;
    protected MassenberechnungContent MbContent;
    protected DataControl Dc;
    /// <summary>
    /// When true, InitControlInternal skips the lengthy-operation block even if the element has IFC
    /// content.
    /// </summary>
    protected bool SuspendFileLoad;
    private MassenReferenceControl _mrc;
    private System.ComponentModel.IContainer components;

    public MassenControl()
    {
        InitializeComponent();
    }

    /// <summary>
    /// CurrentElement must be assigned before UpdateMassencodes, because GenerateMassencodeList
    /// reads its Category, IfcContent and FreeProperties.
    /// </summary>
    private void InitControlInternal(DataControl dc, Element currentElement, AvaError ae)
    {
        Dc = dc;
        Ae = ae;
        CurrentElement = currentElement;
        CurrentMassencodes = new List<string>();
        UpdateMassencodes();
        MbContent = new MassenberechnungContent();
        MbContent.IfcContentUpdated += IfcContentUpdated;

        if (!SuspendFileLoad && currentElement.IfcContent != null) 
        {
            // Errors collected during the lengthy operation are copied into the caller's ae before
            // the dialog is closed, so they reach the caller.
            AvaError errorStorage = new AvaError("IFC - Dateien laden");
            errorStorage.InitCancelPossibility(null);
            LengthyOperation lengthyOperation = new LengthyOperation(Dc, errorStorage, "");
            lengthyOperation.Show();

            ae.ErrorList.AddRange(errorStorage.ErrorList);
            lengthyOperation.Close();
        }
        
        // Each call adds these subscriptions again, so a second InitControl on the same instance
        // makes the handlers run twice.
        foreach (var controlRow in UiInfoCollection)
        {
            if (controlRow.InputControl is SydanixTextBox abisTb)
            {
                abisTb.UserInputChanged += TbOnUserInputChanged;
                abisTb.GotFocus += ControlOnGotFocus;
            }
            if (controlRow.InputControl is CheckBox cb)
            {
                cb.Click += CbOnClick;
                cb.GotFocus += ControlOnGotFocus;
            }
            if (controlRow.InputControl is ComboBox combo)
            {
                combo.GotFocus += ControlOnGotFocus;
            }
        }
        
    }
    /// <summary>
    /// Raises ActivePropertyChanged with the Property of the first row whose input control is the
    /// sender; with no subscriber the search is skipped.
    /// </summary>
    private void ControlOnGotFocus(object sender, EventArgs e)
    {
        if (ActivePropertyChanged == null)
        {
            return;
        }
        
        foreach (MassenControlUiInfo ui in UiInfoCollection)
        {
            if (ui.InputControl == sender)
            {
                ActivePropertyChanged.Invoke(this, new EventArgsTyped<AvaElementProperty>(ui.Property));
                return;
            }
        }
    }

    /// <summary>
    /// Writes the text box content into DefinedProperties at the row property's Index. If no entry
    /// exists there yet, a copy of the row property is added first.
    /// </summary>
    private void TbOnUserInputChanged(object sender, EventArgs e)
    {
        if (sender is not SydanixTextBox tb)
        {
            return;
        }
        
        var props = CurrentElement.DefinedProperties;
        var ctrlRow = UiInfoCollection.FirstOrDefault(plm => plm.InputControl == tb);
        
        if (ctrlRow == null)
        {
            return;
        }
        
        if (!props.Contains(ctrlRow.Property))
        {
            props.Add(new AvaElementProperty(ctrlRow.Property));
        }
        props[ctrlRow.Property.Index].SetValue(tb.Text, "", Guid.Empty, true, true, 1M);
        
        // Only rows with a mass code can change which codes are listed, so only those rebuild the
        // list.
        if (ctrlRow.MCode != null)
        {
            UpdateMassencodes();
        }

        // The label is enabled exactly when the stored property counts as set after this input.
        ctrlRow.Label.Enabled = props[ctrlRow.Property.Index].IsSet;
    }

    /// <summary>
    /// Erlaubt es, die Checkbox umzuklappen
    /// </summary>
    private void CbOnClick(object sender, EventArgs e)
    {
        if (sender is not CheckBox cb)
        {
            return;
        }
        
        var ctrlRow = UiInfoCollection.FirstOrDefault(plm => plm.InputControl == cb);
        if (ctrlRow == null)
        {
            return;
        }
        
        // A disabled checkbox keeps its state.
        if (cb.Enabled == false)
        {
            return;
        }
        
        // Click cycles the three states: Indeterminate to Checked, Checked to Unchecked, Unchecked
        // back to Indeterminate.
        if (cb.CheckState == CheckState.Indeterminate)
        {
            cb.CheckState = CheckState.Checked;
        }
        else if (cb.CheckState == CheckState.Checked)
        {
            cb.CheckState = CheckState.Unchecked;
            cb.PerformLayout();
        }
        else if (cb.CheckState == CheckState.Unchecked)
        {
            cb.CheckState = CheckState.Indeterminate;
        }
    }

    /// <summary>
    /// Without a reference control the values come only from the element's mass ratios.
    /// </summary>
    public virtual void InitControl(DataControl dc, Element currentElement, AvaError ae)
    {
        InitControlInternal(dc, currentElement, ae);
        
        SetValues(currentElement.MRatios);
    }
    
    /// <summary>
    /// Stores mrc, so later updates can call SetControl on it. The property pass at the end
    /// overwrites ratio values for every code that has a matching property in DefinedProperties.
    /// </summary>
    protected void InitControl(DataControl dc, Element currentElement, MassenReferenceControl mrc, AvaError ae)
    {
        InitControlInternal(dc, currentElement, ae);
        
        //MassenReferenceControl
        _mrc = mrc;
        mrc.IfcSourceChanged += MassenReferenceControlOnIfcSourceChanged;
        mrc.CallFormMassenberechnung += CallFormMassenberechnung;
        mrc.RefreshIfcValues += MassenReferenceControlOnRefreshIfcValues;
        mrc.SetControl(this);
        
        //Values setzen.
        SetValues(currentElement.MRatios);
        IfcContentCollectionUpdated(this, new EventArgsTyped<AvaElementPropertyCollection>(currentElement.DefinedProperties));
    }

    /// <summary>
    /// Looks up each mass-code row's ratio by the code's ShortDisplay and shows it; rows without a
    /// code are not touched.
    /// </summary>
    protected void SetValues(MRatioCollection mrCol)
    {
        foreach (MassenControlUiInfo ctrlRow in UiInfoCollection)
        {
            if (ctrlRow.MCode != null)
            {
                decimal mRatio = mrCol.GetValue(ctrlRow.MCode.ShortDisplay).Result;
                SetValueControls(ctrlRow, mRatio);
            }
        }
    }

    /// <summary>
    /// A check text box counts as checked when the absolute ratio exceeds 0.00005. For example,
    /// 0.00004 leaves it unchecked while its DecimalValue still shows 0.00004.
    /// </summary>
    private static void SetValueControls(MassenControlUiInfo mcUi, decimal mRatio)
    {
        if (mcUi.InputControl is SydanixMengenTextBox amTb)
        {
            amTb.DecimalValue = mRatio;
        }
        if (mcUi.InputControl is SydanixCheckTextBox acheckTb)
        {
            acheckTb.Checked = Math.Abs(mRatio) > 0.00005M;
            acheckTb.DecimalValue = mRatio;
        }
        
    }


    /// <summary>
    /// Rows without a mass code only take over the Components of the matching property. Mass-code
    /// rows show the value of the property found for their code, or 0 when that property is not
    /// set.
    /// </summary>
    protected void SetValues(AvaElementPropertyCollection properties)
    {
        if (properties == null)
        {
            return;
        }
        
        foreach (MassenControlUiInfo ctrlRow in UiInfoCollection)
        {
            if (ctrlRow.MCode == null)
            {
                //MassenControlUiInfo.Other
                if (properties.Contains(ctrlRow.Property)) 
                {
                    ctrlRow.Property.Components = properties[ctrlRow.Property.Index].Components;
                }
                continue;
            }
            
            var prop = properties.GetPropertyForMassencode(ctrlRow.MCode);
            
            if (prop == null)
            {
                continue;
            }
            
            SetValueControls(ctrlRow, prop.IsSet ? ConvertUtils.StringToDecimalInternal(prop.Value, null) : 0M);
            ctrlRow.Property.Components = prop.Components;
        }
    }
    
    /// <summary>
    /// Rows whose property index is missing are reset: empty text, Indeterminate tri-state, combo
    /// index 0. Otherwise the stored value is shown according to the control type.
    /// </summary>
    protected void SetPropertyLabels(AvaElementPropertyCollection properties)
    {
        foreach (MassenControlUiInfo ctrlRow in UiInfoCollection)
        {
            SydanixTextBox? textBox = ctrlRow.InputControl as SydanixTextBox;
            CheckBox? tristate = ctrlRow.InputControl as AvaTriStateCheckBox;
            IAvaComboBox? combo = ctrlRow.InputControl as IAvaComboBox;
            if (properties == null || !properties.Contains(ctrlRow.Property.Index))
            {
                if (textBox != null)
                {
                    textBox.Text = "";
                }
                else if (tristate != null)
                {
                    tristate.CheckState = CheckState.Indeterminate;
                }
                else if (combo != null)
                {
                    combo.SelectedIndex = 0;
                }
            
                continue;
            }
            
            var prop = properties[ctrlRow.Property.Index];
            if (textBox != null)
            {
                textBox.Text = prop.Value;
            } else if (tristate != null)
            {
                tristate.CheckState = IfcConvertUtils.ConvertToCheckState(prop.Value);
            } 
            else if (combo != null)
            {
                // The enum type is only known at run time from EnumTypeName, so SetAvaCombobox is
                // closed over that type by reflection. Type.GetType needs an assembly-qualified
                // name for types outside the calling assembly and the core library, which
                // SavePropertyValues stores.
                try
                {
                    // Reflection-Helfer-Funktion finden
                    MethodInfo?genericMethod = GetType().GetMethod(nameof(SetAvaCombobox));
                    // GetMethod(string) finds only public methods, so SetAvaCombobox must stay
                    // public for this lookup to succeed.
                    if (genericMethod == null)
                    {
                        continue;
                    }
                    // Einen generischen "Typen" zurückholen (aus dem Typen-Namen aus der Datenbank)
                    Type? enumType = Type.GetType(prop.EnumTypeName);
                    
                    if (enumType == null)
                    {
                        continue;
                    }
                    
                    // Methode mit korrektem Typen aufrufen
                    genericMethod
                        .MakeGenericMethod(enumType)
                        .Invoke(this, new object[] { combo, prop, Ae });
                }
                catch (Exception e)
                {
                    // A failure is reported through Ae, and the loop goes on with the next row.
                    Ae.OnError(e, "", true);
                }
            }
        }
    }

    /// <summary>
    /// Derives a string for each row: a tri-state gives "True" or "False" unless it is
    /// Indeterminate, a text box gives its text, and a combo gives its enum value via reflection.
    /// Other controls are skipped.
    /// </summary>
    protected void SavePropertyValues(AvaElementPropertyCollection properties)
    {
        foreach (var ctrlRow in UiInfoCollection)
        {
            var prop = ctrlRow.Property;
            string? val = null;

            if (ctrlRow.InputControl is AvaTriStateCheckBox && ctrlRow.InputControl as AvaTriStateCheckBox is { } triCb)
            {
                if (triCb.CheckState != CheckState.Indeterminate)
                {
                    val = triCb.Checked.ToString();
                }
            }
            else if (ctrlRow.InputControl is SydanixTextBox && ctrlRow.InputControl as SydanixTextBox is { } tb)
            {
                val = tb.Text;
            }
            else if (ctrlRow.InputControl is IAvaComboBox combo)
            {
                // Reflection-Helfer-Funktion finden
                MethodInfo? genericMethod = GetType().GetMethod(nameof(GetAvaCombobox));
                if (genericMethod != null)
                {
                    // Einen generischen "Typen" zurückholen (aus dem Typen-Namen aus der Datenbank)
                    Type? enumType = Type.GetType(prop.EnumTypeName);

                    if (enumType != null)
                    {
                        // Methode mit korrektem Typen aufrufen
                        object? o = genericMethod
                            .MakeGenericMethod(enumType)
                            .Invoke(this, new object[] { combo });
                        if (o != null)
                        {
                            val = o.ToString();
                        }

                        // Records the assembly-qualified enum type name so that SetPropertyLabels
                        // can resolve it later with Type.GetType.
                        if (properties.Contains(prop.Index))
                        {
                            properties[prop.Index].EnumTypeName = enumType.AssemblyQualifiedName;    
                        }
                    }
                }
            }
            else
            {
                continue;
            }

            if (string.IsNullOrEmpty(val)) //bei nicht gesetzten Werten gar nicht first mal properties füllen!
            {
                if (properties.Contains(prop.Index))
                {
                    properties.Remove(prop.Index);    
                }
                continue;
            }
            
            // A non-empty value adds a copy of the row property if needed, then stores the value
            // and the row's Components.
            if (!properties.Contains(prop.Index))
            {
                properties.Add(new AvaElementProperty(prop));
            }
            
            properties[prop.Index].SetValue(val, "", Guid.Empty, false, true, 1M);
            properties[prop.Index].Components = prop.Components;
        }
    }
    /// <summary>
    /// The value starts as the enum member named "None", so Enum.Parse throws if T has no such
    /// member. Empty values, "not_set" and "notDefined" (ignoring case) keep None. Any other value
    /// is parsed through Dc.M3dEnumExt, which reports to ae.
    /// </summary>
    public virtual void SetAvaCombobox<T>(Control uc, AvaElementProperty prop, AvaError ae) where T : struct//enum
    {
        AvaComboBox<T>? combo = uc as AvaComboBox<T>;
        if (combo == null)
        {
            return;
        }

        T val = (T)Enum.Parse(typeof(T), "None");
        if (!string.IsNullOrEmpty(prop.Value) && !prop.Value.Equals("not_set", StringComparison.OrdinalIgnoreCase) &&
            !prop.Value.Equals("notDefined", StringComparison.OrdinalIgnoreCase))
        {//Typ-Check:
            val =  Dc.M3dEnumExt.Parse<T>(prop.Value, ae);
        }
        
        combo.Value = val;
    }
    /// <summary>
    /// Returns an empty string when the control is not an AvaComboBox of T, which
    /// SavePropertyValues treats as unset and removes the property.
    /// </summary>
    public virtual string GetAvaCombobox<T>(Control uc) //enum
    {
        AvaComboBox<T>? combo = uc as AvaComboBox<T>;
        if (combo == null)
        {
            return "";
        }

        return combo.Value.ToString();
    }

    /// <summary>
    /// A label is enabled only when its property is present and set. Text boxes, tri-states and
    /// combos become read-only when set is false.
    /// </summary>
    protected void SetControlsEnabled(AvaElementPropertyCollection? properties, bool set)
    {
        foreach (var row in UiInfoCollection)
        {
            bool inColl = properties != null && properties.Contains(row.Property.Index) && properties[row.Property.Index].IsSet;
            if (row.Label != null)
            {
                row.Label.Enabled = inColl;
            }

            SydanixTextBox? tb = row.InputControl as SydanixTextBox;
            if (tb != null)
            {
                tb.ReadOnly = !set;
            }
            AvaTriStateCheckBox? cb = row.InputControl as AvaTriStateCheckBox;
            if (cb != null)
            {
                cb.ReadOnly = !set;
            }

            IAvaComboBox? combo = row.InputControl as IAvaComboBox;
            if (combo != null)
            {
                combo.ReadOnly = !set;
            }
        }
    }

    /// <summary>
    /// Rebuilds the element's content from its existing IDs and shows a report if any error was
    /// collected.
    /// </summary>
    private void MassenReferenceControlOnRefreshIfcValues(object sender, EventArgs e)
    {
        AvaError errorStorage = new AvaError("Element-Properties aktualisieren");
        MbContent.SetContentFromExistingIds(CurrentElement, errorStorage);
        errorStorage.ShowReportWhenError(Dc, "Fehler beim Aktualisieren der Element-Properties", true);
    }
    
    /// <summary>
    /// None and Default are always listed, and Anzahl is added when the element has a category. A
    /// row's code follows only when a set property with that code exists in IfcContent, or in
    /// FreeProperties when there is no IFC content. For example, a categorized element whose IFC
    /// content has one set property for code X gives None, Default, Anzahl, X.
    /// </summary>
    protected virtual void GenerateMassencodeList()
    {
        CurrentMassencodes.Clear();
        CurrentMassencodes.Add(Massencode.None.ShortDisplay);
        CurrentMassencodes.Add(Massencode.Default.ShortDisplay);
        if (CurrentElement.Category != ElementCategory.None)
        {
            CurrentMassencodes.Add(Massencode.Anzahl.ShortDisplay);
        }
        
        foreach (var mCUi in UiInfoCollection.Where(ui => ui.MCode != null))
        {
            if (CurrentElement.IfcContent != null)
            {
                if (!CurrentElement.IfcContent.Properties.Any(prop => prop.Code != null && prop.Code.Equals(mCUi.MCode) && prop.IsSet))
                {
                    continue;
                }
            }
            else
            {
                if (!CurrentElement.FreeProperties.Any(prop => prop.Code != null && prop.Code.Equals(mCUi.MCode) && prop.IsSet))
                {
                    continue;
                }
            }
            
            CurrentMassencodes.Add(mCUi.MCode.ShortDisplay);
        }
        
    }
    
    /// <summary>
    /// Stores the new content on the element and reuses the collection path with its properties.
    /// </summary>
    protected void IfcContentUpdated(object sender, EventArgsTyped<UnitedIfcContent> e)
    {
        CurrentElement.IfcContent = e.Value;

        IfcContentCollectionUpdated(sender, new EventArgsTyped<AvaElementPropertyCollection>(e.Value.Properties));
    }
    /// <summary>
    /// Values, labels and enabled state are refreshed in this order. The controls stay editable
    /// only while the element has no IFC content, and subscribers are notified last.
    /// </summary>
    protected virtual void IfcContentCollectionUpdated(object sender, EventArgsTyped<AvaElementPropertyCollection> e)
    {
        var props = e.Value;
        SetValues(props);
        SetPropertyLabels(props);
        SetControlsEnabled(props, CurrentElement.IfcContent == null);
        UpdateMassencodes();
        _mrc.SetControl(this);
        PropertiesUpdated?.Invoke(sender, e);
    }
    
    protected virtual void MassenReferenceControlOnIfcSourceChanged(object sender, EventArgsTyped<bool> e)
    {
        // Asks only when set IFC values exist. Cancel keeps the source and returns. Yes copies
        // each set IFC property into FreeProperties at its index. Yes and No both keep the old
        // content as PreviousIfcContent.
        if (e.Value) // => Entfernung der IFC-Quelle
        {
            if (CurrentElement.IfcContent != null && CurrentElement.IfcContent.Properties.Any(x => x.IsSet)) // Daten existieren
            {
                DialogResult result = AvaMessageBox.Show(Properties.Resources.MassenControl_QTakeIfcValuesAsFreeValues, ProductConfig.Instance.ProgramName,
                    MessageBoxButtons.YesNoCancel);

                if (result == DialogResult.Cancel)
                {
                    _mrc.SetControl(this);
                    return;
                }
                if (result == DialogResult.Yes)
                {
                    foreach (var ifcProp in CurrentElement.IfcContent.Properties)
                    {
                        if (ifcProp.IsSet) // hinzufügen in frei?
                        {
                            CurrentElement.FreeProperties[ifcProp.Index] = ifcProp;
                        }
                    }
                }

                CurrentElement.PreviousIfcContent = CurrentElement.IfcContent;
            }
            else
            {
                CurrentElement.PreviousIfcContent = null;
            }
            //referenz entfernen!
            CurrentElement.IfcContent = null;
        }

        _mrc.SetControl(this);


        // After a removal IfcContent is null, so the free properties are shown; controls are
        // editable only when e.Value is true.
        var pprop = CurrentElement.IfcContent != null ? CurrentElement.IfcContent.Properties : CurrentElement.FreeProperties;

        UpdateMassencodes();
        SetValues(pprop);
        SetPropertyLabels(pprop);
        SetControlsEnabled(pprop, e.Value);
    }

    /// <summary>
    /// Subscribers receive the same CurrentMassencodes list instance.
    /// </summary>
    public virtual void UpdateMassencodes()
    {
        GenerateMassencodeList();
        AvailableMassenCodesUpdated?.Invoke(this, new EventArgsTyped<List<string>>(CurrentMassencodes));
    }

    public virtual void SaveControl()
    {
        SavePropertyValues(CurrentElement.DefinedProperties);
        // The ratios are replaced by an empty collection and Grundwert by None, so only
        // DefinedProperties carry the values saved here.
        CurrentElement.MRatios = new MRatioCollection();
        CurrentElement.Grundwert = Massencode.None;
    }
    
   
    protected void CallFormMassenberechnung(object sender, EventArgs e)
    {
        // Uses the current IFC content, or a category-specific constructor when there is none.
        // Dialog updates flow through IfcContentUpdated.
        FormElementEditIfcReferenz form = new FormElementEditIfcReferenz(Dc, CurrentElement.IfcContent ?? UnitedIfcContent.GetIfcContentConstructor(CurrentElement.Category));
        form.ContentUpdated += IfcContentUpdated;
        // This adds the handlers subscribed to NewFileLoaded at this moment; handlers subscribed
        // later are not forwarded to this form.
        form.NewFileLoaded += NewFileLoaded;
        form.ShowDialog();
    }

    protected override void Dispose(bool disposing)
    {
        // Only the components container is disposed here; child controls are left to the base
        // class.
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        components = new System.ComponentModel.Container();
        AutoScaleMode = AutoScaleMode.Font;
    }
}
