/*
 * Manages the list of news messages: a background worker downloads the message index once on
 * initialization, and its completion fills the list view. Each row carries its WebMessageIndex in
 * Tag, so the title box and the published check box edit entries of the shared Messages list
 * directly. New, edit and save all change that list and then redraw it, and saving writes the
 * whole list as XML into the local temp folder.
 */
using System.ComponentModel;
using System.Xml.Serialization;
using LanbeVio;

namespace WebMessenger
{
    /// <summary>
    /// The news management view: loads every message of the news server, lists them with their
    /// version range and publish state, creates a new message under the next free id, opens a
    /// message in the editor, and writes the index file (index.awm) to the local news folder, from
    /// where it is put on the server.
    /// </summary>
    public class MessageCreatorUi : UserControl
    {
        private DataControl _dc;
        private MessageCreator _creator;
        private BackgroundWorker _worker;
        private ListView listViewMessages;
        private TextBox textBoxTitle;
        private CheckBox checkBoxPublished;
        private Button buttonNew;
        private Button buttonEdit;
        private Button buttonSaveIndex;
        private FlowLayoutPanel panelButtons;

        public MessageCreatorUi()
        {
            InitializeComponent();
        }

        /// <summary>
        /// This has to be called before the buttons do anything, because New and Save return at
        /// once while _creator is null. The download runs on the worker thread; FillList runs on
        /// completion, back on the calling UI thread.
        /// </summary>
        public void InitMessageCreator(DataControl dc)
        {
            _dc = dc;
            _worker = new BackgroundWorker { WorkerReportsProgress = true };
            _creator = new MessageCreator(DataControl.Version, "", _worker);
            _worker.DoWork += (_, _) => _creator.DownloadMessageIndex();
            _worker.RunWorkerCompleted += (_, _) => FillList();
            _worker.RunWorkerAsync();
        }

        private void FillList()
        {
            // The download can finish after the control was closed, and touching the disposed list
            // view would throw.
            if (IsDisposed)
                return;

            listViewMessages.Items.Clear();
            // A null Messages list is shown as an empty list.
            foreach (var message in _creator.Messages ?? new List<WebMessageIndex>())
            {
                var item = new ListViewItem(message.Id.ToString()) { Tag = message };
                item.SubItems.Add(message.Title);
                item.SubItems.Add(message.VersionRangeToString());
                item.SubItems.Add(message.Published ? "ja" : "nein");
                listViewMessages.Items.Add(item);
            }
        }

        /// <summary>
        /// Null unless exactly one row is selected; because MultiSelect is off, that means null
        /// only when nothing is selected.
        /// </summary>
        private WebMessageIndex Selected =>
            listViewMessages.SelectedItems.Count == 1 ? (WebMessageIndex)listViewMessages.SelectedItems[0].Tag : null;

        private void listViewMessages_SelectedIndexChanged(object sender, EventArgs e)
        {
            textBoxTitle.Text = Selected?.Title ?? "";
            checkBoxPublished.Checked = Selected?.Published ?? false;
        }

        private void buttonNew_Click(object sender, EventArgs e)
        {
            if (_creator == null)
                return;

            // A negative id is treated as meaning no id is available, and nothing is added.
            var id = _creator.GetNextFreeId();
            if (id < 0)
                return;

            var version = DataControl.Version;
            _creator.Messages.Add(new WebMessageIndex(id, string.IsNullOrEmpty(textBoxTitle.Text) ? "Neue Nachricht" : textBoxTitle.Text,
                new Version(version.Major, 0, 0, 0), new Version(version.Major, 99, 9999, 9999), ContentType.HtmlMessage, LicenceType.AllVersions));
            FillList();
        }

        private void buttonEdit_Click(object sender, EventArgs e)
        {
            var message = Selected;
            if (message == null)
                return;

            // The title and flag are written into the shared index entry before the editor opens,
            // so they are kept even if the editor is cancelled. The document is the message's file
            // name with .docx in the local temp folder.
            message.Title = textBoxTitle.Text;
            message.Published = checkBoxPublished.Checked;
            var document = Path.Combine(SydanixWebMessenger.LocalTempDirectory, Path.ChangeExtension(message.ToFileName(), ".docx"));
            using (var form = new FormDevXEditor(_dc, document, message))
                form.ShowDialog(this);
            FillList();
        }

        private void buttonSaveIndex_Click(object sender, EventArgs e)
        {
            if (_creator == null)
                return;

            // Applies pending edits to the selected entry so that they are part of the saved
            // index.
            if (Selected != null)
            {
                Selected.Title = textBoxTitle.Text;
                Selected.Published = checkBoxPublished.Checked;
            }

            var serializer = new XmlSerializer(typeof(List<WebMessageIndex>));
            // FileMode.Create replaces any existing index file completely with the current list.
            using (var stream = new FileStream(Path.Combine(SydanixWebMessenger.LocalTempDirectory, SydanixWebMessenger.WebMessageIndexFile), FileMode.Create))
                serializer.Serialize(stream, _creator.Messages);
            FillList();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                _worker?.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            listViewMessages = new ListView();
            textBoxTitle = new TextBox();
            checkBoxPublished = new CheckBox();
            buttonNew = new Button();
            buttonEdit = new Button();
            buttonSaveIndex = new Button();
            panelButtons = new FlowLayoutPanel();
            SuspendLayout();

            listViewMessages.Dock = DockStyle.Fill;
            listViewMessages.FullRowSelect = true;
            listViewMessages.HideSelection = false;
            listViewMessages.MultiSelect = false;
            listViewMessages.View = View.Details;
            listViewMessages.Columns.Add("Id", 50);
            listViewMessages.Columns.Add("Titel", 300);
            listViewMessages.Columns.Add("Versionen", 180);
            listViewMessages.Columns.Add("Veröffentlicht", 90);
            listViewMessages.Name = "listViewMessages";
            listViewMessages.SelectedIndexChanged += listViewMessages_SelectedIndexChanged;

            textBoxTitle.Width = 250;
            textBoxTitle.Name = "textBoxTitle";
            checkBoxPublished.Text = "Veröffentlicht";
            checkBoxPublished.AutoSize = true;
            checkBoxPublished.Name = "checkBoxPublished";
            buttonNew.Text = "Neu";
            buttonNew.Name = "buttonNew";
            buttonNew.Click += buttonNew_Click;
            buttonEdit.Text = "Bearbeiten";
            buttonEdit.Name = "buttonEdit";
            buttonEdit.Click += buttonEdit_Click;
            buttonSaveIndex.Text = "Index speichern";
            buttonSaveIndex.AutoSize = true;
            buttonSaveIndex.Name = "buttonSaveIndex";
            buttonSaveIndex.Click += buttonSaveIndex_Click;

            panelButtons.Dock = DockStyle.Bottom;
            panelButtons.Height = 32;
            panelButtons.Controls.AddRange(new Control[] { textBoxTitle, checkBoxPublished, buttonNew, buttonEdit, buttonSaveIndex });

            Controls.Add(listViewMessages);
            Controls.Add(panelButtons);
            Name = "MessageCreatorUi";
            Size = new Size(644, 437);
            ResumeLayout(false);
        }
    }
}
