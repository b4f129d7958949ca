// Stands in for DevExpress (DevExpress.XtraRichEdit.Commands, .Services, .Localization,
// DevExpress.Utils.Commands, DevExpress.Office.Commands.Internal): the editor's commands, created
// by a replaceable factory service; each does its work on the editor box and its document.
using DevExpress.Utils.Commands;
using DevExpress.XtraRichEdit.Commands;
using DevExpress.XtraRichEdit.Localization;

namespace DevExpress.Utils.Commands
{
	public interface ICommandUIState
	{
		bool Enabled { get; set; }
		bool Visible { get; set; }
		bool Checked { get; set; }
		object EditValue { get; set; }
	}

	public class DefaultCommandUIState : ICommandUIState
	{
		public bool Enabled { get; set; } = true;
		public bool Visible { get; set; } = true;
		public bool Checked { get; set; }
		public object EditValue { get; set; }
	}
}

namespace DevExpress.Office.Commands.Internal
{
	public abstract class PasteSource { public abstract object GetData(string format); }
	public class ClipboardPasteSource : PasteSource { public override object GetData(string format) => Clipboard.GetData(format); }
}

namespace DevExpress.XtraRichEdit.Localization
{
	public enum XtraRichEditStringId { MenuCmd_CheckSpelling, MenuCmd_CheckSpellingDescription, MenuCmd_Copy, MenuCmd_Paste, MenuCmd_PrintPreview, MenuCmd_None }
}

namespace DevExpress.XtraRichEdit.Services
{
	public interface IRichEditCommandFactoryService
	{
		RichEditCommand CreateCommand(RichEditCommandId id);
	}

	/// <summary>The editor's own commands.</summary>
	public class RichEditCommandFactoryService : IRichEditCommandFactoryService
	{
		readonly IRichEditControl _control;
		public RichEditCommandFactoryService(IRichEditControl control) { _control = control; }

		/// <summary>
		/// Every id not listed here gives null in this stub, while DevExpress's factory service
		/// creates a command for each id.
		/// </summary>
		public RichEditCommand CreateCommand(RichEditCommandId id) => id switch
		{
			RichEditCommandId.CopySelection => new CopySelectionCommand(_control),
			RichEditCommandId.PasteSelection => new PasteSelectionCommand(_control),
			RichEditCommandId.CutSelection => new CutSelectionCommand(_control),
			RichEditCommandId.DragCopyContent => new DragCopyContentCommand(_control),
			RichEditCommandId.CheckSpelling => new CheckSpellingCommand(_control),
			RichEditCommandId.PrintPreview => new PrintPreviewCommand(_control),
			_ => null
		};
	}
}

namespace DevExpress.XtraRichEdit.Commands
{
	public enum RichEditCommandId { None, CopySelection, PasteSelection, CutSelection, DragCopyContent, DragMoveContent, CheckSpelling, PrintPreview, Print, Undo, Redo }

	public abstract class Command
	{
		/// <summary>
		/// Execute goes straight to ForceExecute here, without first updating the UI state, and
		/// CanExecute is always true; DevExpress runs a command only when its updated state is
		/// enabled.
		/// </summary>
		public virtual void Execute() => ForceExecute(CreateDefaultCommandUIState());
		public virtual void ForceExecute(ICommandUIState state) { }
		public virtual ICommandUIState CreateDefaultCommandUIState() => new DefaultCommandUIState();
		public void UpdateUIState(ICommandUIState state) => UpdateUIStateCore(state);
		protected virtual void UpdateUIStateCore(ICommandUIState state) { state.Enabled = true; }
		public virtual bool CanExecute() => true;
	}

	/// <summary>A command of an editor; Execute runs ExecuteCore.</summary>
	public abstract class RichEditCommand : Command
	{
		protected RichEditCommand(IRichEditControl control) { Control = control; }
		public IRichEditControl Control { get; }
		protected RichEditControl Box => Control as RichEditControl;
		public override void ForceExecute(ICommandUIState state) => ExecuteCore();
		protected virtual void ExecuteCore() { }
		public virtual XtraRichEditStringId MenuCaptionStringId => XtraRichEditStringId.MenuCmd_None;
		public virtual XtraRichEditStringId DescriptionStringId => XtraRichEditStringId.MenuCmd_None;
	}

	public class CopySelectionCommand : RichEditCommand
	{
		public CopySelectionCommand(IRichEditControl control) : base(control) { }
		protected override void ExecuteCore() => Box?.BaseCopy();
	}

	public class CutSelectionCommand : RichEditCommand
	{
		public CutSelectionCommand(IRichEditControl control) : base(control) { }
		protected override void ExecuteCore() => Box?.BaseCut();
	}

	/// <summary>Pastes through the insert command it creates.</summary>
	public class PasteSelectionCommand : RichEditCommand
	{
		public PasteSelectionCommand(IRichEditControl control) : base(control) { }
		protected virtual RichEditCommand CreateInsertObjectCommand() => new PasteSelectionCoreCommand(Control, new DevExpress.Office.Commands.Internal.ClipboardPasteSource());
		public override void ForceExecute(ICommandUIState state) => CreateInsertObjectCommand().ForceExecute(state);
	}

	public class PasteSelectionCoreCommand : RichEditCommand
	{
		public PasteSelectionCoreCommand(IRichEditControl control, DevExpress.Office.Commands.Internal.PasteSource source) : base(control) { PasteSource = source; }
		public DevExpress.Office.Commands.Internal.PasteSource PasteSource { get; }
		/// <summary>
		/// The PasteSource is ignored here, and the clipboard is always pasted through the
		/// document; DevExpress reads the data from the given source.
		/// </summary>
		protected override void ExecuteCore() => Control.Document.Paste();
	}

	public class DragCopyContentCommand : RichEditCommand
	{
		public DragCopyContentCommand(IRichEditControl control) : base(control) { }
		protected override void ExecuteCore() => Control.Document.Paste();
	}

	/// <summary>Checks the words of the document with the editor's spell checker and reports what it doesn't know.</summary>
	public class CheckSpellingCommand : RichEditCommand
	{
		public CheckSpellingCommand(IRichEditControl control) : base(control) { }
		protected override void ExecuteCore()
		{
			if (!(Control is RichEditControl box) || box.SpellChecker == null) return;
			box.SpellChecker.Check(box);
		}
	}

	/// <summary>Shows the document's pages in a preview window.</summary>
	public class PrintPreviewCommand : RichEditCommand
	{
		public PrintPreviewCommand(IRichEditControl control) : base(control) { }
		protected override void ExecuteCore()
		{
			var report = new DevExpress.XtraReports.UI.XtraReport();
			var band = new DevExpress.XtraReports.UI.DetailBand();
			// The preview shows the document's plain text in a single label, not its formatted
			// pages as DevExpress does.
			band.Controls.Add(new DevExpress.XtraReports.UI.XRLabel { Text = Control.Text, WidthF = 650, HeightF = 20 });
			report.Bands.Add(band);
			new DevExpress.XtraReports.UI.ReportPrintTool(report).ShowPreviewDialog();
		}
	}
}
