// Stands in for DevExpress (DevExpress.XtraBars, DevExpress.XtraBars.Ribbon): bar items and a
// ribbon shown as a Windows Forms tool strip whose buttons raise the items' ItemClick.
using System.ComponentModel;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars
{
	public enum CheckBoxVisibility { None, BeforeText, AfterText }
	public enum BarItemVisibility { Always, Never, OnlyInCustomizing, OnlyInRuntime }
	public enum RibbonStyle { Default, Office2007, Office2010, Office2013, Office2019 }

	public class ItemClickEventArgs : EventArgs { public ItemClickEventArgs(BarItem item) { Item = item; } public BarItem Item { get; } }
	public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

	/// <summary>A command of a bar or ribbon.</summary>
	public class BarItem : Component
	{
		public BarItem() { }
		public BarItem(BarManager manager, string caption) { Caption = caption; manager?.Items.Add(this); }
		public string Name { get; set; } = "";
		public string Caption { get; set; } = "";
		public int Id { get; set; }
		public object Tag { get; set; }
		public bool Enabled { get; set; } = true;
		public BarItemVisibility Visibility { get; set; }
		public string Hint { get; set; }
		public Image Glyph { get; set; }
		public BarItemImageOptions ImageOptions { get; } = new BarItemImageOptions();
		public LinkPersistInfoCollection LinksPersistInfo { get; } = new LinkPersistInfoCollection();
		public event ItemClickEventHandler ItemClick;
		public void PerformClick() => OnClick();
		protected virtual void OnClick() => ItemClick?.Invoke(this, new ItemClickEventArgs(this));
	}

	public class BarItemImageOptions { public Image Image { get; set; } public Image LargeImage { get; set; } }
	public class BarButtonItem : BarItem { public BarButtonItem() { } public BarButtonItem(BarManager manager, string caption) : base(manager, caption) { } public BarButtonStyle ButtonStyle { get; set; } public PopupMenu DropDownControl { get; set; } }
	public enum BarButtonStyle { Default, Check, DropDown, CheckDropDown }
	public class BarCheckItem : BarItem { public bool Checked { get; set; } public CheckBoxVisibility CheckBoxVisibility { get; set; } protected override void OnClick() { Checked = !Checked; base.OnClick(); } }
	public class BarSubItem : BarItem { }
	public class BarStaticItem : BarItem { }
	public class BarEditItem : BarItem { public RepositoryItem Edit { get; set; } public object EditValue { get; set; } public int EditWidth { get; set; } }
	public class BarButtonGroup : BarItem { public BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection(); }
	public class PopupMenu : Component { public BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection(); }

	public class BarItemLink { public BarItemLink(BarItem item) { Item = item; } public BarItem Item { get; } public bool BeginGroup { get; set; } }
	public class BarItemLinkCollection : List<BarItemLink>
	{
		public BarItemLink Add(BarItem item) { var l = new BarItemLink(item); Add(l); return l; }
		public BarItemLink Add(BarItem item, bool beginGroup) { var l = new BarItemLink(item) { BeginGroup = beginGroup }; Add(l); return l; }
	}

	public class LinkPersistInfo { public LinkPersistInfo(BarItem item) { Item = item; } public LinkPersistInfo(BarItem item, bool beginGroup) { Item = item; BeginGroup = beginGroup; } public BarItem Item { get; } public bool BeginGroup { get; } }
	public class LinkPersistInfoCollection : List<LinkPersistInfo> { }
	public class BarItems : List<BarItem> { }

	public class Bar
	{
		public Bar() { }
		public Bar(BarManager manager, string name) { BarName = name; Manager = manager; }
		public string BarName { get; set; }
		public BarManager Manager { get; }
		public BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection();
		public BarItemLink AddItem(BarItem item) => ItemLinks.Add(item);
	}

	public class Bars : List<Bar> { }

	public class BarManager : Component
	{
		public BarManager() { }
		public BarManager(IContainer container) { container?.Add(this); }
		public Bars Bars { get; } = new Bars();
		public BarItems Items { get; } = new BarItems();
		public Control Form { get; set; }
		public int MaxItemId { get; set; }
		/// <summary>
		/// Does nothing here; in DevExpress it makes the manager finish initializing and create its
		/// bar controls at once.
		/// </summary>
		public void ForceInitialize() { }
	}
}

namespace DevExpress.XtraBars.Ribbon
{
	using DevExpress.XtraBars;

	public enum ReduceOperationBehavior { Single, UntilAvailable }
	public enum ReduceOperationType { LargeButtons, SmallButtonsWithText, ButtonGroups, Gallery, CollapseGroup }

	public class ReduceOperation { public ReduceOperationBehavior Behavior { get; set; } public RibbonPageGroup Group { get; set; } public int ItemLinkIndex { get; set; } public int ItemLinksCount { get; set; } public ReduceOperationType Operation { get; set; } }

	public class RibbonPageGroup : Component
	{
		public RibbonPageGroup() { }
		public RibbonPageGroup(string text) { Text = text; }
		public string Name { get; set; } = "";
		public string Text { get; set; } = "";
		public Image Glyph { get; set; }
		public bool AllowTextClipping { get; set; }
		public bool ShowCaptionButton { get; set; }
		public bool Visible { get; set; } = true;
		public BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection();
	}

	public class RibbonPageGroupCollection : List<RibbonPageGroup> { public void AddRange(RibbonPageGroup[] groups) => base.AddRange(groups); }

	public class RibbonPage : Component
	{
		public RibbonPage() { }
		public RibbonPage(string text) { Text = text; }
		public string Name { get; set; } = "";
		public string Text { get; set; } = "";
		public bool Visible { get; set; } = true;
		public RibbonPageGroupCollection Groups { get; } = new RibbonPageGroupCollection();
		public List<ReduceOperation> ReduceOperations { get; } = new List<ReduceOperation>();
	}

	public class RibbonPageCollection : List<RibbonPage> { public void AddRange(RibbonPage[] pages) => base.AddRange(pages); }

	public class RibbonPageCategory : Component
	{
		public string Name { get; set; } = "";
		public string Text { get; set; } = "";
		public Color Color { get; set; }
		public bool Visible { get; set; } = true;
		public RibbonPageCollection Pages { get; } = new RibbonPageCollection();
	}

	public class RibbonPageCategoryCollection : List<RibbonPageCategory> { public void AddRange(RibbonPageCategory[] categories) => base.AddRange(categories); }

	public class GalleryItem { public string Caption { get; set; } public object Value { get; set; } }
	public class GalleryItemGroup { public string Caption { get; set; } public List<GalleryItem> Items { get; } = new List<GalleryItem>(); }
	public class GalleryItemGroupCollection : List<GalleryItemGroup> { public void AddRange(GalleryItemGroup[] groups) => base.AddRange(groups); }
	public class RibbonGallery { public int ColumnCount { get; set; } public Size ImageSize { get; set; } public GalleryItemGroupCollection Groups { get; } = new GalleryItemGroupCollection(); }

	public class RibbonGalleryBarItem : BarItem
	{
		public RibbonGallery Gallery { get; } = new RibbonGallery();
		public object CurrentItem { get; set; }
		public BarItemLink DeleteItemLink { get; set; }
		public BarItemLink ModifyItemLink { get; set; }
		public BarItemLink NewItemLink { get; set; }
		public PopupMenu PopupGallery { get; set; }
	}

	public class RibbonItemCollection : List<BarItem> { public void AddRange(BarItem[] items) => base.AddRange(items); }

	/// <summary>The ribbon: a tool strip with one button for each item of its pages' groups.</summary>
	public class RibbonControl : ToolStrip, ISupportInitialize
	{
		/// <summary>
		/// Both do nothing here, while the real ribbon defers its layout between them and applies
		/// it at the end.
		/// </summary>
		public void BeginInit() { }
		public void EndInit() { }
		public RibbonControl() { Dock = DockStyle.Top; GripStyle = ToolStripGripStyle.Hidden; }
		public new RibbonItemCollection Items { get; } = new RibbonItemCollection();
		public RibbonPageCollection Pages { get; } = new RibbonPageCollection();
		public RibbonPageCategoryCollection PageCategories { get; } = new RibbonPageCategoryCollection();
		public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();
		public BarButtonItem ExpandCollapseItem { get; } = new BarButtonItem();
		public int MaxItemId { get; set; }
		public RibbonStyle RibbonStyle { get; set; }
		public bool ShowApplicationButton { get; set; }
		public RibbonPage SelectedPage { get; set; }

		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated(e);
			// The strip is built once, when the handle is created, so pages, groups or items added
			// later never show; the real ribbon updates as they change.
			base.Items.Clear();
			// Every page is shown at once as a run of buttons between separators, including hidden
			// pages and those of categories, and SelectedPage is not read. The real ribbon shows
			// only the selected page's groups, under tabs.
			foreach (RibbonPage page in Pages.Concat(PageCategories.SelectMany(c => c.Pages)))
			{
				if (base.Items.Count > 0) base.Items.Add(new ToolStripSeparator());
				foreach (BarItem item in page.Groups.SelectMany(g => g.ItemLinks).Select(l => l.Item).SelectMany(i => i is BarButtonGroup bg ? bg.ItemLinks.Select(l => l.Item) : new[] { i }))
				{
					// Only the caption and glyph are read. Enabled, Visibility, Hint and the links
					// of sub-items and popup menus are ignored, so a disabled item can still be
					// clicked, unlike in DevExpress.
					if (string.IsNullOrEmpty(item.Caption)) continue;
					BarItem target = item;
					base.Items.Add(new ToolStripButton(item.Caption, item.Glyph, (s, a) => target.PerformClick()) { DisplayStyle = item.Glyph != null ? ToolStripItemDisplayStyle.Image : ToolStripItemDisplayStyle.Text, ToolTipText = item.Caption });
				}
			}
		}
	}

	public class RibbonForm : Form { public RibbonControl Ribbon { get; set; } }
}
