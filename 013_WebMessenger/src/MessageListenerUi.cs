using System.ComponentModel;
using System.Net;
using System.Text.RegularExpressions;

namespace WebMessenger
{
    /// <summary>
    /// The news view of the programs: loads the message index and the messages from the news
    /// server in the background, lists the titles and shows the selected message as text. A
    /// message can be marked as not to be shown again; that goes into the caller's ignore list.
    /// </summary>
    public class MessageListenerUi : UserControl
    {
        /// <summary>
        /// Raised on the UI thread once messages to show were loaded; not raised when there are
        /// none or the server was not reached.
        /// </summary>
        public event EventHandler NewsLoaded;

        private MessageListener _listener;
        private BackgroundWorker _worker;
        private SplitContainer splitContainer;
        private ListBox listBoxMessages;
        private TextBox textBoxMessage;
        private CheckBox checkBoxIgnore;
        private bool _suspendIgnore;

        public MessageListenerUi()
        {
            InitializeComponent();
        }

        public void InitControl(List<int> ignoredMessages, Version version, string specialVersion, IShouldDisplayMessage displayFilter)
        {
            Clear();
            _worker = new BackgroundWorker { WorkerReportsProgress = true };
            _listener = new MessageListener(ignoredMessages ?? new List<int>(), version, specialVersion, _worker, displayFilter);
            _worker.DoWork += (_, _) => _listener.DownloadMessageIndex();
            _worker.RunWorkerCompleted += Worker_RunWorkerCompleted;
            _worker.RunWorkerAsync();
        }

        /// <summary>
        /// Deletes the stored files of the messages marked as ignored.
        /// </summary>
        public void RemoveIgnoredMessages()
        {
            _listener?.RemoveIgnoredMessagesLocal();
        }

        public void Clear()
        {
            listBoxMessages.Items.Clear();
            textBoxMessage.Clear();
            checkBoxIgnore.Checked = false;
        }

        private void Worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // No server, no index or nothing to show: the news stay hidden.
            if (IsDisposed || e.Error != null || _listener.Messages == null)
                return;

            var messages = _listener.Messages.Where(SydanixWebMessenger.ContentExists).ToList();
            if (messages.Count == 0)
                return;

            listBoxMessages.Items.Clear();
            foreach (var message in messages)
                listBoxMessages.Items.Add(new MessageItem(message));
            listBoxMessages.SelectedIndex = 0;
            NewsLoaded?.Invoke(this, EventArgs.Empty);
        }

        private void listBoxMessages_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (listBoxMessages.SelectedItem is not MessageItem item)
                return;

            var file = Path.Combine(SydanixWebMessenger.LocalTempDirectory, item.Message.ToFileName());
            textBoxMessage.Text = File.Exists(file) ? HtmlToText(File.ReadAllText(file)) : "";
            _suspendIgnore = true;
            checkBoxIgnore.Checked = _listener.IgnoredMessages.Contains(item.Message.Id);
            _suspendIgnore = false;
        }

        private void checkBoxIgnore_CheckedChanged(object sender, EventArgs e)
        {
            if (_suspendIgnore || listBoxMessages.SelectedItem is not MessageItem item)
                return;

            if (checkBoxIgnore.Checked && !_listener.IgnoredMessages.Contains(item.Message.Id))
                _listener.IgnoredMessages.Add(item.Message.Id);
            else if (!checkBoxIgnore.Checked)
                _listener.IgnoredMessages.Remove(item.Message.Id);
        }

        /// <summary>
        /// The text of an HTML message: block ends become line breaks, tags are dropped, entities
        /// decoded.
        /// </summary>
        internal static string HtmlToText(string html)
        {
            var text = Regex.Replace(html, @"<(script|style)[^>]*>.*?</\1>", "", RegexOptions.Singleline | RegexOptions.IgnoreCase);
            text = Regex.Replace(text, @"<\s*(br|/p|/h\d|/li|/div|/tr)[^>]*>", "\r\n", RegexOptions.IgnoreCase);
            text = Regex.Replace(text, @"<[^>]+>", "");
            text = WebUtility.HtmlDecode(text);
            text = Regex.Replace(text, @"[ \t]+", " ");
            text = Regex.Replace(text, @"(\r?\n\s*){3,}", "\r\n\r\n");
            return text.Trim();
        }

        private sealed class MessageItem
        {
            public readonly WebMessageIndex Message;

            public MessageItem(WebMessageIndex message)
            {
                Message = message;
            }

            public override string ToString() => Message.Title;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                _worker?.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            splitContainer = new SplitContainer();
            listBoxMessages = new ListBox();
            textBoxMessage = new TextBox();
            checkBoxIgnore = new CheckBox();
            ((ISupportInitialize)splitContainer).BeginInit();
            splitContainer.Panel1.SuspendLayout();
            splitContainer.Panel2.SuspendLayout();
            splitContainer.SuspendLayout();
            SuspendLayout();

            // The list keeps its width when the view grows; the distance is set once the
            // container has the view's size, or it would be cut down to the default size first.
            splitContainer.Dock = DockStyle.Fill;
            splitContainer.FixedPanel = FixedPanel.Panel1;
            splitContainer.Name = "splitContainer";
            splitContainer.Size = new Size(600, 400);
            splitContainer.Panel1.Controls.Add(listBoxMessages);
            splitContainer.Panel2.Controls.Add(textBoxMessage);
            splitContainer.Panel2.Controls.Add(checkBoxIgnore);
            splitContainer.SplitterDistance = 180;

            listBoxMessages.Dock = DockStyle.Fill;
            listBoxMessages.IntegralHeight = false;
            listBoxMessages.Name = "listBoxMessages";
            listBoxMessages.SelectedIndexChanged += listBoxMessages_SelectedIndexChanged;

            textBoxMessage.Dock = DockStyle.Fill;
            textBoxMessage.Multiline = true;
            textBoxMessage.ReadOnly = true;
            textBoxMessage.ScrollBars = ScrollBars.Vertical;
            textBoxMessage.BackColor = SystemColors.Window;
            textBoxMessage.Name = "textBoxMessage";

            checkBoxIgnore.Dock = DockStyle.Bottom;
            checkBoxIgnore.Name = "checkBoxIgnore";
            checkBoxIgnore.Text = "Diese Nachricht nicht mehr anzeigen";
            checkBoxIgnore.CheckedChanged += checkBoxIgnore_CheckedChanged;

            Controls.Add(splitContainer);
            Name = "MessageListenerUi";
            Size = new Size(600, 400);
            splitContainer.Panel1.ResumeLayout(false);
            splitContainer.Panel2.ResumeLayout(false);
            splitContainer.Panel2.PerformLayout();
            ((ISupportInitialize)splitContainer).EndInit();
            splitContainer.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
