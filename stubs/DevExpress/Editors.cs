// Stands in for DevExpress (DevExpress.Utils, DevExpress.XtraEditors and their sub-namespaces,
// DevExpress.LookAndFeel, DevExpress.Skins, DevExpress.XtraSplashScreen): editors derive from the
// matching Windows Forms controls, so screens open and their values work.
using System.ComponentModel;

namespace DevExpress.Utils
{
	public enum DefaultBoolean { True, False, Default }
	public enum HorzAlignment { Default, Near, Center, Far }
	public enum VertAlignment { Default, Top, Center, Bottom }
	public enum WordWrap { Default, NoWrap, Wrap }
	public enum ToolTipType { Default, Standard, SuperTip, Flyout }
	public enum ToolTipLocation { Default, BottomLeft, BottomCenter, BottomRight, TopLeft, TopCenter, TopRight, LeftTop, LeftCenter, LeftBottom, RightTop, RightCenter, RightBottom, Fixed }

	public static class Guard
	{
		public static void ArgumentNotNull(object value, string name) { if (value == null) throw new ArgumentNullException(name); }
		public static void ArgumentIsNotNullOrEmpty(string value, string name) { if (string.IsNullOrEmpty(value)) throw new ArgumentException(name); }
	}

	public class TextOptions
	{
		public HorzAlignment HAlignment { get; set; }
		public VertAlignment VAlignment { get; set; }
		public WordWrap WordWrap { get; set; }
	}

	/// <summary>Look of an element: colours, font and text options.</summary>
	public class AppearanceObject
	{
		public Color BackColor { get; set; }
		public Color BackColor2 { get; set; }
		public Color ForeColor { get; set; }
		public Color BorderColor { get; set; }
		public Font Font { get; set; } = Control.DefaultFont;
		public TextOptions TextOptions { get; } = new TextOptions();
		public AppearanceOptions Options { get; } = new AppearanceOptions();
		/// <summary>
		/// Only the back colour, fore colour and font are copied; BackColor2, BorderColor, the text
		/// options and the Use flags stay as they were, whereas the DevExpress Assign copies the
		/// whole appearance.
		/// </summary>
		public void Assign(AppearanceObject o) { BackColor = o.BackColor; ForeColor = o.ForeColor; Font = o.Font; }
		public void Reset() { BackColor = ForeColor = Color.Empty; Font = Control.DefaultFont; }
	}

	public class AppearanceOptions
	{
		public bool UseBackColor { get; set; }
		public bool UseForeColor { get; set; }
		public bool UseFont { get; set; }
		public bool UseTextOptions { get; set; }
		public bool UseBorderColor { get; set; }
	}

	public class AppearanceDefault : AppearanceObject { }

	/// <summary>Shows tooltips for controls through a Windows Forms tooltip.</summary>
	public class ToolTipController : Component
	{
		readonly ToolTip _tip = new ToolTip();
		public static ToolTipController DefaultController { get; } = new ToolTipController();
		public int InitialDelay { get => _tip.InitialDelay; set => _tip.InitialDelay = value; }
		public int AutoPopDelay { get => _tip.AutoPopDelay; set => _tip.AutoPopDelay = value; }
		public int ReshowDelay { get => _tip.ReshowDelay; set => _tip.ReshowDelay = value; }
		public bool AllowHtmlText { get; set; }
		public bool Active { get => _tip.Active; set => _tip.Active = value; }
		public ToolTipType ToolTipType { get; set; }
		public ToolTipLocation ToolTipLocation { get; set; }
		public bool KeepWhileHovered { get; set; }
		public bool Rounded { get; set; }
		public AppearanceObject Appearance { get; } = new AppearanceObject();
		public event ToolTipControllerBeforeShowEventHandler BeforeShow;
		/// <summary>
		/// No code in this stub raises GetActiveObjectInfo, so its handlers never run; DevExpress
		/// raises it as the mouse moves over a control so the handler can choose the hint.
		/// </summary>
		public event EventHandler<ToolTipControllerGetActiveObjectInfoEventArgs> GetActiveObjectInfo;
		public void SetToolTip(Control control, string text) => _tip.SetToolTip(control, text);
		public string GetToolTip(Control control) => _tip.GetToolTip(control);
		/// <summary>
		/// The title is dropped in this stub, unlike DevExpress, which shows it above the hint
		/// text.
		/// </summary>
		public void SetTitle(Control control, string title) { }
		public void ShowHint(string text) => ShowHint(text, Cursor.Position);
		public void ShowHint(string text, Point location)
		{
			var e = new ToolTipControllerShowEventArgs { ToolTip = text };
			BeforeShow?.Invoke(this, e);
			Form f = Form.ActiveForm;
			if (f != null && !string.IsNullOrEmpty(e.ToolTip)) _tip.Show(e.ToolTip, f, f.PointToClient(location), 3000);
		}
		public void ShowHint(ToolTipControllerShowEventArgs e) => ShowHint(e.ToolTip, Cursor.Position);
		/// <summary>
		/// Title and location are ignored in this stub: the text always shows just below the
		/// control's left edge for three seconds.
		/// </summary>
		public void ShowHint(string text, string title, Control control, ToolTipLocation location) { if (control != null) _tip.Show(text, control, 0, control.Height, 3000); }
		public void HideHint() { Form f = Form.ActiveForm; if (f != null) _tip.Hide(f); }
		public ToolTipControllerShowEventArgs CreateShowArgs() => new ToolTipControllerShowEventArgs();
		public ToolTipController() { }
		public ToolTipController(IContainer container) { container?.Add(this); }
		/// <summary>The object under the mouse that the hint is shown for; the control showing it sets it.</summary>
		public object ActiveObject { get; set; }

		/// <summary>
		/// Called by a control when the mouse comes onto another of its objects: that object becomes
		/// ActiveObject, BeforeShow may change the control's text, and the hint shows beside the mouse;
		/// no object, or no text left, hides it.
		/// </summary>
		internal void ShowHintFor(Control control, object activeObject, string text, Point location)
		{
			ActiveObject = activeObject;
			var e = new ToolTipControllerShowEventArgs { ToolTip = text, SelectedControl = control, SelectedObject = activeObject, ToolTipType = ToolTipType, ToolTipLocation = ToolTipLocation, AllowHtmlText = AllowHtmlText };
			if (activeObject != null) BeforeShow?.Invoke(this, e);
			if (activeObject == null || string.IsNullOrEmpty(e.ToolTip)) _tip.Hide(control);
			else _tip.Show(e.ToolTip, control, location.X + 12, location.Y + 18, AutoPopDelay);
		}
	}

	public class ToolTipControllerShowEventArgs : EventArgs
	{
		public string ToolTip { get; set; }
		public string Title { get; set; }
		public object SelectedObject { get; set; }
		public Control SelectedControl { get; set; }
		public ToolTipType ToolTipType { get; set; }
		public ToolTipLocation ToolTipLocation { get; set; }
		public bool AllowHtmlText { get; set; }
		public bool ShowBeak { get; set; }
		public int AutoHideDelay { get; set; }
		public ToolTipIconType IconType { get; set; }
	}

	public enum ToolTipIconType { None, Application, Asterisk, Error, Exclamation, Hand, Information, Question, Warning, WindLogo }

	public class ToolTipControllerGetActiveObjectInfoEventArgs : EventArgs { public Control SelectedControl { get; set; } public object Info { get; set; } public Point ControlMousePosition { get; set; } }
	public delegate void ToolTipControllerBeforeShowEventHandler(object sender, ToolTipControllerShowEventArgs e);

	public class SuperToolTip { public ToolTipItemCollection Items { get; } = new ToolTipItemCollection(); }
	public class ToolTipItemCollection : List<object> { public void Add(string text) => base.Add(text); }
	public class ImageCollection : Component { public List<Image> Images { get; } = new List<Image>(); public Size ImageSize { get; set; } = new Size(16, 16); }
	public class SvgImageCollection : Component { }

	public static class StyleUtils { }
}

namespace DevExpress.Utils.Drawing.Helpers
{
	using System.Runtime.InteropServices;

	/// <summary>
	/// Painting a window outside its Paint event. On Windows through user32; under Mono through the
	/// toolkit's own paint start and end, which hand out the window's graphics and mark it painted.
	/// </summary>
	public static class NativeMethods
	{
		[StructLayout(LayoutKind.Sequential)]
		public struct RECT { public int Left, Top, Right, Bottom; }

		[StructLayout(LayoutKind.Sequential)]
		public struct PAINTSTRUCT
		{
			public IntPtr hdc;
			public bool fErase;
			public RECT rcPaint;
			public bool fRestore;
			public bool fIncUpdate;
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)] public byte[] rgbReserved;
		}

		[DllImport("user32.dll", EntryPoint = "BeginPaint")] static extern IntPtr BeginPaintWin(IntPtr hWnd, ref PAINTSTRUCT ps);
		[DllImport("user32.dll", EntryPoint = "EndPaint")] static extern bool EndPaintWin(IntPtr hWnd, ref PAINTSTRUCT ps);

		static readonly bool IsWindows = Environment.OSVersion.Platform == PlatformID.Win32NT;
		static readonly Dictionary<IntPtr, (Graphics g, object paint)> Open = new Dictionary<IntPtr, (Graphics, object)>();
		static readonly Type XplatUI = typeof(Control).Assembly.GetType("System.Windows.Forms.XplatUI");

		static object PaintEvent(string name, IntPtr hWnd, object paint = null)
		{
			var m = Message.Create(hWnd, 0x000F, IntPtr.Zero, IntPtr.Zero);
			var method = XplatUI?.GetMethod(name, System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public);
			if (method == null) return null;
			object[] args = method.GetParameters().Length == 4 ? new object[] { m, hWnd, true, paint } : new object[] { m, hWnd, true };
			return method.Invoke(null, args);
		}

		public static IntPtr BeginPaint(IntPtr hWnd, ref PAINTSTRUCT ps)
		{
			if (IsWindows) return BeginPaintWin(hWnd, ref ps);
			var paint = PaintEvent("PaintEventStart", hWnd) as PaintEventArgs;
			Graphics g = paint?.Graphics ?? Graphics.FromHwnd(hWnd);
			ps.hdc = g.GetHdc();
			lock (Open) Open[ps.hdc] = (g, paint);
			return ps.hdc;
		}

		public static bool EndPaint(IntPtr hWnd, ref PAINTSTRUCT ps)
		{
			if (IsWindows) return EndPaintWin(hWnd, ref ps);
			(Graphics g, object paint) open;
			lock (Open) { if (!Open.TryGetValue(ps.hdc, out open)) return false; Open.Remove(ps.hdc); }
			open.g.ReleaseHdc(ps.hdc);
			if (open.paint != null) PaintEvent("PaintEventEnd", hWnd, open.paint);
			else open.g.Dispose();
			return true;
		}
	}
}

namespace DevExpress.Utils.Svg
{
	public class SvgImage { }
}

namespace DevExpress.LookAndFeel
{
	public enum LookAndFeelStyle { Flat, UltraFlat, Style3D, Office2003, WindowsXP, Skin }

	public class UserLookAndFeel
	{
		public static UserLookAndFeel Default { get; } = new UserLookAndFeel();
		public string SkinName { get; private set; } = "Default";
		public LookAndFeelStyle Style { get; set; } = LookAndFeelStyle.Skin;
		public bool UseDefaultLookAndFeel { get; set; } = true;
		public bool UseWindowsXPTheme { get; set; }
		public void SetSkinStyle(string skinName) => SkinName = skinName;
		/// <summary>
		/// The palette name is ignored here; only the skin name is kept.
		/// </summary>
		public void SetSkinStyle(string skinName, string paletteName) => SkinName = skinName;
		public void SetDefaultStyle() => SkinName = "Default";
		/// <summary>
		/// Handlers are neither stored nor called, so a skin change never notifies anyone in this
		/// stub, unlike DevExpress, which raises StyleChanged when the look changes.
		/// </summary>
		public event EventHandler StyleChanged { add { } remove { } }
	}

	public class DefaultLookAndFeel : Component { public UserLookAndFeel LookAndFeel => UserLookAndFeel.Default; }
}

namespace DevExpress.Skins
{
	public static class SkinManager
	{
		/// <summary>
		/// Both calls do nothing here, so forms keep the standard Windows title bar instead of a
		/// skinned one.
		/// </summary>
		public static void EnableFormSkins() { }
		public static void EnableMdiFormSkins() { }
		public static SkinManagerDefault Default { get; } = new SkinManagerDefault();
	}

	public class SkinManagerDefault { public void RegisterAssembly(System.Reflection.Assembly a) { } public List<string> Skins { get; } = new List<string> { "Default" }; }
}

namespace DevExpress.XtraEditors
{
	using DevExpress.Utils;
	using DevExpress.XtraEditors.Controls;
	using DevExpress.XtraEditors.Repository;

	public static class WindowsFormsSettings
	{
		public static void EnableFormSkins() { }
		public static void ForceDirectXPaint() { }
		public static void SetDPIAware() { }
		public static void SetPerMonitorDpiAware() { }
		public static void LoadApplicationSettings() { }
		public static Font DefaultFont { get; set; } = Control.DefaultFont;
		public static Font DefaultMenuFont { get; set; } = Control.DefaultFont;
		public static DefaultBoolean AllowDpiScale { get; set; }
		public static DefaultBoolean AllowAutoScale { get; set; }
		public static bool AllowDefaultSvgImages { get; set; }
		public static DefaultBoolean AllowRoundedWindowCorners { get; set; }
		public static DefaultBoolean UseDXDialogs { get; set; }
		public static DefaultBoolean AnimationMode { get; set; }
		public static ScrollUIMode ScrollUIMode { get; set; }
		public static DefaultBoolean CustomizationFormSnapMode { get; set; }
		public static bool FocusRectStyle { get; set; }
	}

	public enum ScrollUIMode { Default, Desktop, Touch, Fluent }

	/// <summary>A form of the suite: a Windows Forms form.</summary>
	public class XtraForm : Form
	{
		public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel { get; } = new DevExpress.LookAndFeel.UserLookAndFeel();
		public AppearanceObject Appearance { get; } = new AppearanceObject();
		public DefaultBoolean AllowFormGlass { get; set; }
		public bool IconOptions_ShowIcon { get; set; }
	}

	public class XtraUserControl : UserControl { public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel { get; } = new DevExpress.LookAndFeel.UserLookAndFeel(); }

	/// <summary>
	/// Every overload passes straight to the standard Windows Forms message box, so the dialog is
	/// not skinned as the DevExpress XtraMessageBox is.
	/// </summary>
	public static class XtraMessageBox
	{
		public static DialogResult Show(string text) => MessageBox.Show(text);
		public static DialogResult Show(string text, string caption) => MessageBox.Show(text, caption);
		public static DialogResult Show(string text, string caption, MessageBoxButtons buttons) => MessageBox.Show(text, caption, buttons);
		public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) => MessageBox.Show(text, caption, buttons, icon);
		public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton) => MessageBox.Show(text, caption, buttons, icon, defaultButton);
		public static DialogResult Show(IWin32Window owner, string text) => MessageBox.Show(owner, text);
		public static DialogResult Show(IWin32Window owner, string text, string caption) => MessageBox.Show(owner, text, caption);
		public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons) => MessageBox.Show(owner, text, caption, buttons);
		public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) => MessageBox.Show(owner, text, caption, buttons, icon);
		public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton) => MessageBox.Show(owner, text, caption, buttons, icon, defaultButton);
	}

	/// <summary>
	/// AllowHtmlString is only stored: the label shows any markup as plain text, while DevExpress
	/// draws the formatting tags.
	/// </summary>
	public class LabelControl : Label { public AppearanceObject Appearance { get; } = new AppearanceObject(); public LabelAutoSizeMode AutoSizeMode { get; set; } public bool AllowHtmlString { get; set; } }
	public enum LabelAutoSizeMode { Default, None, Horizontal, Vertical }

	/// <summary>A label with a link: a Windows Forms link label.</summary>
	public class HyperlinkLabelControl : LinkLabel
	{
		public AppearanceObject Appearance { get; } = new AppearanceObject();
		public event HyperlinkClickEventHandler HyperlinkClick;
		protected override void OnLinkClicked(LinkLabelLinkClickedEventArgs e)
		{
			base.OnLinkClicked(e);
			HyperlinkClick?.Invoke(this, new HyperlinkClickEventArgs { Text = Text, Link = e.Link?.LinkData as string ?? Text });
		}
	}

	public class HyperlinkClickEventArgs : EventArgs { public string Text { get; set; } public string Link { get; set; } public MouseEventArgs MouseArgs { get; set; } }
	public delegate void HyperlinkClickEventHandler(object sender, HyperlinkClickEventArgs e);

	public class SimpleButton : Button
	{
		public AppearanceObject Appearance { get; } = new AppearanceObject();
		public SimpleButtonImageOptions ImageOptions { get; } = new SimpleButtonImageOptions();
		public bool AllowFocus { get; set; } = true;
	}

	public class SimpleButtonImageOptions { public Image Image { get; set; } public ImageLocation Location { get; set; } }
	public enum ImageLocation { Default, TopLeft, TopCenter, MiddleLeft, MiddleCenter, MiddleRight }

	public class CheckEdit : CheckBox
	{
		public RepositoryItemCheckEdit Properties { get; } = new RepositoryItemCheckEdit();
		public object EditValue { get => Checked; set => Checked = value is bool b && b; }
		public event EventHandler EditValueChanged;
		protected override void OnCheckedChanged(EventArgs e) { base.OnCheckedChanged(e); EditValueChanged?.Invoke(this, e); }
	}

	/// <summary>Base of the text editors: a text box with an edit value.</summary>
	public class BaseEdit : TextBox
	{
		public virtual object EditValue { get => Text; set => Text = value?.ToString() ?? ""; }
		public event EventHandler EditValueChanged;
		public event ChangingEventHandler EditValueChanging;
		protected void RaiseEditValueChanged() => EditValueChanged?.Invoke(this, EventArgs.Empty);
		protected bool RaiseEditValueChanging(object oldValue, object newValue)
		{
			var e = new ChangingEventArgs(oldValue, newValue);
			EditValueChanging?.Invoke(this, e);
			return !e.Cancel;
		}
		protected override void OnTextChanged(EventArgs e) { base.OnTextChanged(e); RaiseEditValueChanged(); }
		public bool IsModified { get; set; }
		/// <summary>
		/// Each read returns a new object, so a setting made through Appearance is lost at once,
		/// unlike DevExpress, where the editor keeps one appearance object.
		/// </summary>
		public AppearanceObject Appearance => new AppearanceObject();
	}

	public class TextEdit : BaseEdit { public RepositoryItemTextEdit Properties { get; } = new RepositoryItemTextEdit(); }
	public class ButtonEdit : TextEdit { public new RepositoryItemButtonEdit Properties { get; } = new RepositoryItemButtonEdit(); }
	public class MemoEdit : TextEdit { public MemoEdit() { Multiline = true; } }
	public class SpinEdit : TextEdit { public decimal Value { get => decimal.TryParse(Text, out decimal d) ? d : 0m; set => Text = value.ToString(); } }

	/// <summary>A colour picker: shows the colour and opens the colour dialog on a click.</summary>
	public class ColorPickEdit : BaseEdit
	{
		Color _color = Color.Empty;

		public ColorPickEdit() { ReadOnly = true; Cursor = Cursors.Hand; }

		public RepositoryItemColorPickEdit Properties { get; } = new RepositoryItemColorPickEdit();

		public Color Color
		{
			get => _color;
			set
			{
				if (_color == value) return;
				_color = value;
				BackColor = value.IsEmpty ? SystemColors.Window : value;
				base.Text = value.IsEmpty ? "" : value.IsNamedColor ? value.Name : ColorTranslator.ToHtml(value);
				RaiseEditValueChanged();
			}
		}

		public override object EditValue { get => _color; set => Color = value is Color c ? c : value is string s && s.Length > 0 ? ColorTranslator.FromHtml(s) : Color.Empty; }

		protected override void OnTextChanged(EventArgs e) { }

		protected override void OnClick(EventArgs e)
		{
			base.OnClick(e);
			ShowPopup();
		}

		/// <summary>A click on one of the editor's buttons opens the colour choice.</summary>
		public void PerformClick(EditorButton button)
		{
			Properties.RaiseButtonClick(this, button);
			ShowPopup();
		}

		public void ShowPopup()
		{
			if (!Enabled || Properties.ReadOnly) return;
			// The standard colour dialog opens in place of the DevExpress palette drop-down; with
			// no colour chosen it starts at AutomaticColor, black by default.
			using var dlg = new ColorDialog { Color = _color.IsEmpty ? Properties.AutomaticColor : _color, FullOpen = true };
			if (dlg.ShowDialog(this) == DialogResult.OK && RaiseEditValueChanging(_color, dlg.Color)) Color = dlg.Color;
		}
	}

	public class ComboBoxEdit : ComboBox
	{
		public RepositoryItemComboBox Properties { get; }
		public ComboBoxEdit() { Properties = new RepositoryItemComboBox(Items); }
		public object EditValue { get => SelectedItem ?? Text; set { SelectedItem = value; if (SelectedItem == null) Text = value?.ToString() ?? ""; } }
		public event EventHandler EditValueChanged;
		protected override void OnSelectedIndexChanged(EventArgs e) { base.OnSelectedIndexChanged(e); EditValueChanged?.Invoke(this, e); }
	}

	public class FontEdit : ComboBoxEdit
	{
		public FontEdit() { foreach (FontFamily f in FontFamily.Families) Items.Add(f.Name); }
	}

	public class PanelControl : Panel { public AppearanceObject Appearance { get; } = new AppearanceObject(); public BorderStyles BorderStyle2 { get; set; } }
	public class GroupControl : GroupBox { public AppearanceObject AppearanceCaption { get; } = new AppearanceObject(); }
	public class SplitContainerControl : SplitContainer { }
	public class PictureEdit : PictureBox { public object EditValue { get => Image; set => Image = value as Image; } }
	public class ProgressBarControl : ProgressBar { }
	public class MarqueeProgressBarControl : ProgressBar { public MarqueeProgressBarControl() { Style = ProgressBarStyle.Marquee; } }
	public class ListBoxControl : ListBox { }
	public class CheckedListBoxControl : CheckedListBox { }
	/// <summary>
	/// Setting null or any value that is not a DateTime keeps the previous date, whereas the
	/// DevExpress DateEdit takes null and shows an empty editor.
	/// </summary>
	public class DateEdit : DateTimePicker { public object EditValue { get => Value; set { if (value is DateTime d) Value = d; } } public DateTime DateTime { get => Value; set => Value = value; } }
	public class XtraScrollableControl : ScrollableControl { }
	public enum BorderStyles { Default, NoBorder, Simple, Flat, HotFlat, UltraFlat, Style3D, Office2003 }

	public class ChangingEventArgs : CancelEventArgs
	{
		public ChangingEventArgs(object oldValue, object newValue) { OldValue = oldValue; NewValue = newValue; }
		public object OldValue { get; }
		public object NewValue { get; set; }
	}
	public delegate void ChangingEventHandler(object sender, ChangingEventArgs e);
}

namespace DevExpress.XtraEditors.Controls
{
	public enum ButtonPredefines { Glyph, Close, Right, Left, Up, Down, Ellipsis, Combo, OK, Plus, Minus, Redo, Undo, Delete, Search, Clear, DropDown }
	public enum TextEditStyles { Standard, DisableTextEditor, HideTextEditor }

	public class EditorButton
	{
		public EditorButton() : this(ButtonPredefines.Ellipsis) { }
		public EditorButton(ButtonPredefines kind) { Kind = kind; }
		public ButtonPredefines Kind { get; set; }
		public string Caption { get; set; }
		public bool Visible { get; set; } = true;
		public bool Enabled { get; set; } = true;
		public object Tag { get; set; }
	}

	public class EditorButtonCollection : List<EditorButton> { }

	public class ButtonPressedEventArgs : EventArgs { public ButtonPressedEventArgs(EditorButton button) { Button = button; } public EditorButton Button { get; } }
	public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);

	public class ComboBoxItemCollection
	{
		readonly ComboBox.ObjectCollection _items;
		internal ComboBoxItemCollection(ComboBox.ObjectCollection items) { _items = items; }
		public int Count => _items.Count;
		public object this[int i] => _items[i];
		public void Add(object item) => _items.Add(item);
		public void AddRange(object[] items) => _items.AddRange(items);
		public void Clear() => _items.Clear();
		public void Remove(object item) => _items.Remove(item);
		public void BeginUpdate() { }
		public void EndUpdate() { }
	}
}

namespace DevExpress.XtraEditors.Repository
{
	using DevExpress.XtraEditors.Controls;

	public class RepositoryItem : Component, ISupportInitialize
	{
		public void BeginInit() { }
		public void EndInit() { }
		public bool ReadOnly { get; set; }
		public bool AutoHeight { get; set; } = true;
		public DevExpress.Utils.AppearanceObject Appearance { get; } = new DevExpress.Utils.AppearanceObject();
		public DevExpress.Utils.AppearanceObject AppearanceDisabled { get; } = new DevExpress.Utils.AppearanceObject();
		public string Name { get; set; }
		public DevExpress.XtraEditors.BorderStyles BorderStyle { get; set; }
		public void BeginUpdate() { }
		public void EndUpdate() { }
	}

	public class RepositoryItemTextEdit : RepositoryItem { public int MaxLength { get; set; } public string NullText { get; set; } public char PasswordChar { get; set; } public RepositoryMask Mask { get; } = new RepositoryMask(); }
	public class RepositoryMask { public string EditMask { get; set; } public bool UseMaskAsDisplayFormat { get; set; } }
	public class RepositoryItemButtonEdit : RepositoryItemTextEdit
	{
		public EditorButtonCollection Buttons { get; } = new EditorButtonCollection();
		public TextEditStyles TextEditStyle { get; set; }
		public event ButtonPressedEventHandler ButtonClick;
		internal void RaiseButtonClick(object sender, EditorButton b) => ButtonClick?.Invoke(sender, new ButtonPressedEventArgs(b));
	}
	public class RepositoryItemPopupBase : RepositoryItemButtonEdit { public bool ShowPopupCloseButton { get; set; } }
	public class RepositoryItemColorEdit : RepositoryItemPopupBase
	{
		public Color AutomaticColor { get; set; } = Color.Black;
		public bool ShowWebColors { get; set; } = true;
		public bool ShowSystemColors { get; set; } = true;
		public bool ShowCustomColors { get; set; } = true;
		public bool StoreColorAsInteger { get; set; }
		public bool ShowColorDialog { get; set; } = true;
		public string ColorAlignment { get; set; }
	}
	public class RepositoryItemColorPickEdit : RepositoryItemColorEdit { public bool ShowWebSafeColors { get; set; } public bool ShowMoreColorsButton { get; set; } public bool ShowAutomaticColors { get; set; } }
	public class RepositoryItemCheckEdit : RepositoryItem { public string Caption { get; set; } }
	public class RepositoryItemComboBox : RepositoryItemButtonEdit
	{
		public RepositoryItemComboBox() { }
		internal RepositoryItemComboBox(ComboBox.ObjectCollection items) { Items = new ComboBoxItemCollection(items); }
		public ComboBoxItemCollection Items { get; }
		public int DropDownRows { get; set; } = 7;
	}
	public class RepositoryItemFontEdit : RepositoryItemComboBox { }
	public class RepositoryItemSpinEdit : RepositoryItemButtonEdit { public decimal MinValue { get; set; } public decimal MaxValue { get; set; } public decimal Increment { get; set; } = 1m; public bool IsFloatValue { get; set; } }
	public class RepositoryItemCollection : List<RepositoryItem> { }
	public class PersistentRepository : Component { public RepositoryItemCollection Items { get; } = new RepositoryItemCollection(); }
}

namespace DevExpress.XtraEditors.DXErrorProvider
{
	public enum ErrorType { None, Default, Information, Warning, Critical, User1 }

	/// <summary>Marks controls with an error text through a Windows Forms error provider.</summary>
	public class DXErrorProvider : Component
	{
		readonly ErrorProvider _provider = new ErrorProvider();
		public ContainerControl ContainerControl { get => _provider.ContainerControl; set => _provider.ContainerControl = value; }
		public void SetError(Control control, string text) => _provider.SetError(control, text);
		/// <summary>
		/// The error type is ignored, so every error shows the same icon, while DevExpress picks
		/// the icon from the type.
		/// </summary>
		public void SetError(Control control, string text, ErrorType type) => _provider.SetError(control, text);
		public string GetError(Control control) => _provider.GetError(control);
		/// <summary>
		/// HasErrors is always false in this stub, even after SetError, unlike DevExpress, which
		/// reports whether any control has an error set.
		/// </summary>
		public bool HasErrors => false;
		public void ClearErrors() => _provider.Clear();
	}
}

namespace DevExpress.XtraEditors.Filtering
{
	public class FilterControl : Control { public string FilterString { get; set; } public object SourceControl { get; set; } }
}

namespace DevExpress.XtraSplashScreen
{
	/// <summary>Shows and closes a wait window.</summary>
	public static class SplashScreenManager
	{
		static Form _form;
		public static void ShowForm(Type formType) => ShowForm(null, formType);
		public static void ShowForm(Form parent, Type formType) => ShowForm(parent, formType, true, true);
		public static void ShowForm(Form parent, Type formType, bool useFadeIn, bool useFadeOut) => ShowForm(parent, formType, useFadeIn, useFadeOut, false);
		/// <summary>
		/// The fade flags and throwExceptionIfAlreadyOpened are ignored: a second call while a form
		/// is open just returns. The form is shown on the calling thread, while DevExpress runs the
		/// splash form on a thread of its own.
		/// </summary>
		public static void ShowForm(Form parent, Type formType, bool useFadeIn, bool useFadeOut, bool throwExceptionIfAlreadyOpened)
		{
			if (_form != null && !_form.IsDisposed) return;
			_form = (Form)Activator.CreateInstance(formType);
			_form.StartPosition = FormStartPosition.CenterScreen;
			_form.Show(parent);
		}
		public static void ShowDefaultWaitForm() => ShowDefaultWaitForm("", "");
		public static void ShowDefaultWaitForm(string caption, string description)
		{
			if (_form != null && !_form.IsDisposed) return;
			_form = new Form { Text = caption, Width = 300, Height = 100, FormBorderStyle = FormBorderStyle.FixedDialog, StartPosition = FormStartPosition.CenterScreen, ControlBox = false };
			_form.Controls.Add(new Label { Text = description, Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter });
			_form.Show();
		}
		public static void CloseForm() => CloseForm(false);
		/// <summary>
		/// Closing when no form is open does nothing here even with throwExceptionIfAlreadyClosed
		/// set, whereas DevExpress throws in that case.
		/// </summary>
		public static void CloseForm(bool throwExceptionIfAlreadyClosed) { _form?.Close(); _form = null; }
		public static void CloseForm(bool throwExceptionIfAlreadyClosed, int closingDelay, Form parent) => CloseForm();
		public static bool IsSplashFormVisible => _form != null && !_form.IsDisposed && _form.Visible;
		public static SplashScreenManagerDefault Default { get; } = new SplashScreenManagerDefault();
	}

	public class SplashScreenManagerDefault
	{
		public bool IsSplashFormVisible => SplashScreenManager.IsSplashFormVisible;
		/// <summary>
		/// Caption, description and command calls do nothing here, so an open wait form keeps the
		/// text it was shown with.
		/// </summary>
		public void SetWaitFormCaption(string caption) { }
		public void SetWaitFormDescription(string description) { }
		public void SendCommand(Enum cmd, object arg) { }
	}

	public class SplashScreen : Form { }
	public class WaitForm : Form { public virtual void SetCaption(string caption) => Text = caption; public virtual void SetDescription(string description) { } public virtual void ProcessCommand(Enum cmd, object arg) { } }
}
