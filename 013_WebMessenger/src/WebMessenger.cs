/*
 * Fetches message files from a news server into a per-user temp folder and offers UI pickers plus
 * the record type that describes each message. SydanixWebMessenger first downloads the index file
 * and then deserializes it into Messages, so that download has to finish before the load.
 * MessageListener prunes the list and fetches only missing files. MessageCreator fetches every
 * listed message together with a .docx companion. Each transfer goes through WebHandler, which
 * blocks until the file is written and hides any failure. The two combo-box controls offer every
 * value of an enum and raise an event carrying the chosen value.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml.Serialization;
using LanbeVio.UiControls;
using DevExpress.XtraEditors;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.Commands;

namespace WebMessenger
{
    #region ClientMessenger

    /// <summary>
    /// Fallback used by MessageListener when no display filter is supplied; it accepts every
    /// content and licence combination.
    /// </summary>
    internal class DefaultDisplay : IShouldDisplayMessage
    {
        public bool ShouldDisplayMessage(ContentType content, LicenceType licence)
        {
            return true; // default display behaviour
        }
    }
    /// <summary>
    /// Client-side messenger that keeps only the messages this program version should see and
    /// caches their files locally.
    /// </summary>
    public class MessageListener : SydanixWebMessenger
    {
        /// <summary>
        /// Holds the caller's list rather than a copy, so ids the caller adds later also take
        /// effect in later filtering and cleanup.
        /// </summary>
        public readonly List<int> IgnoredMessages;
        private readonly Version _currentVersion;
        private readonly IShouldDisplayMessage _shouldDisplayMessage;

        public MessageListener(List<int> ignoredMessages, Version currentProgramVersion, string specialVersion, BackgroundWorker bgWorker, IShouldDisplayMessage shouldDisplayMessage = null)
            : base(currentProgramVersion, specialVersion, bgWorker)
        {
            
            _currentVersion = currentProgramVersion;
            IgnoredMessages = ignoredMessages;
            // Starts with the accept-all default so _shouldDisplayMessage is never null, then
            // swaps in the caller's filter if one was given.
            _shouldDisplayMessage = new DefaultDisplay();

            if (shouldDisplayMessage != null)
            {
                _shouldDisplayMessage = shouldDisplayMessage;
            }
        }

        public override void DownloadMessageIndex()
        {
            base.DownloadMessageIndex();

            // Iterates over a snapshot because entries are removed from Messages inside the loop;
            // removing while enumerating the live list would throw.
            foreach (WebMessageIndex awmi in Messages.ToList())
            {
                if(!ShouldLoadMessage(awmi) || !_shouldDisplayMessage.ShouldDisplayMessage(awmi.Content, awmi.Licence))
                {
                    Messages.Remove(awmi);
                    continue;
                }

                // A message already present in the temp folder is not fetched again, so a stale
                // local copy stays until it is deleted.
                var localFile = Path.Combine(LocalTempDirectory, awmi.ToFileName());
                if (!File.Exists(localFile))
                {
                    DownloadMessage(awmi);
                }   
            }
        }

        /// <summary>
        /// Deletes cached files of ignored messages, looking only at entries still in Messages;
        /// delete failures are swallowed so one locked file does not stop the rest.
        /// </summary>
        public void RemoveIgnoredMessagesLocal()
        {
            foreach (WebMessageIndex awmi in Messages)
            {
                if (!IgnoredMessages.Contains(awmi.Id)) continue;

                string destinationPath = Path.Combine(LocalTempDirectory, awmi.ToFileName());
                try
                {
                    if(File.Exists(destinationPath))
                        File.Delete(destinationPath);
                }
                catch (Exception)
                {
                    // not important
                }
            }
        }

        /// <summary>
        /// A message passes only if it is published, the current version lies within its range and
        /// its id is not ignored; for example, id 7 with 7 in IgnoredMessages is rejected even when
        /// published.
        /// </summary>
        private bool ShouldLoadMessage(WebMessageIndex awmi)
        {
            return awmi.Published && awmi.IsVersionInRange(_currentVersion) && !IgnoredMessages.Contains(awmi.Id);

        }
    }
    #endregion

    #region ManagementMessenger

    /// <summary>
    /// Management-side messenger that fetches every listed message regardless of publish state or
    /// version.
    /// </summary>
    public class MessageCreator : SydanixWebMessenger
    {
        public MessageCreator(Version version, string specialVersion, BackgroundWorker bgWorker) : base(version, specialVersion, bgWorker)
        {

        }

        /// <summary>
        /// Returns the lowest id from 0 to 9998 not used by any message, e.g. 2 when ids 0, 1 and 3
        /// exist; -1 means all of them are taken. Each candidate scans the whole list.
        /// </summary>
        public int GetNextFreeId()
        {
            for (int i = 0; i < 9999; i++)
            {
                if (Messages.All(m => m.Id != i))
                    return i;
            }

            return -1;
        }

        public override void DownloadMessageIndex()
        {
            base.DownloadMessageIndex();

            foreach (WebMessageIndex awmi in Messages)
            {
                DownloadMessage(awmi);
            }
        }

        public override void DownloadMessage(WebMessageIndex wmi)
        {
            base.DownloadMessage(wmi);
            // Also fetches a same-named .docx, e.g. 42.html gives 42.docx.
            WebHandler.DownloadFileAsync(Path.ChangeExtension(wmi.ToFileName(), ".docx"));
        }
    }
    #endregion

    #region SydanixWebMessenger
    public class SydanixWebMessenger
    {
        /// <summary>
        /// Name of the index file, fetched and read before any single message can be located.
        /// </summary>
        public const string WebMessageIndexFile = "index.awm"; // only "real" WebMessage file

        /// <summary>
        /// Computed on each access from the user's temp path; every messenger shares this folder.
        /// </summary>
        public static string LocalTempDirectory
        {
            get
            {
                return Path.Combine(Path.GetTempPath(), "Sydanix", "WM");
            }
        }

        public List<WebMessageIndex> Messages;

        protected readonly WebHandler WebHandler;

        /// <summary>
        /// If creating the folder or handler throws, the message is written to the console and
        /// WebHandler and Messages stay null, so later calls would fail.
        /// </summary>
        internal SydanixWebMessenger(Version version, string specialVersion, BackgroundWorker bgWorker)
        {
            try
            {
                if (!Directory.Exists(LocalTempDirectory))
                    Directory.CreateDirectory(LocalTempDirectory);

                WebHandler = new WebHandler(LocalTempDirectory, version, specialVersion, bgWorker);

                Messages = new List<WebMessageIndex>();
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }

        public virtual void DownloadMessage(WebMessageIndex wmi)
        {
            WebHandler.DownloadFileAsync(wmi.ToFileName());
        }

        public virtual void DownloadMessageIndex()
        {
            WebHandler.DownloadFileAsync(WebMessageIndexFile);
            // Runs after the download returns; if that download failed silently, this reads
            // whatever index file is already on disk, or throws when none exists.
            LoadMessageIndex();
        }

        private void LoadMessageIndex()
        {
            // The file holds an XML-serialized List of WebMessageIndex and replaces Messages
            // completely.
            var fs = new FileStream(Path.Combine(LocalTempDirectory, WebMessageIndexFile), FileMode.Open);
            var deserializer = new XmlSerializer(typeof(List<WebMessageIndex>));

            Messages = (List<WebMessageIndex>)deserializer.Deserialize(fs);
            fs.Close();
        }

        /// <summary>
        /// True when the message's file is already in the temp folder; a null entry counts as
        /// absent.
        /// </summary>
        public static bool ContentExists(WebMessageIndex wmi)
        {
            if (wmi == null)
                return false;

            return File.Exists(Path.Combine(LocalTempDirectory, wmi.ToFileName()));
        }
    }

    #endregion

    #region WebHandler
    public class WebHandler
    {
        /// <summary>
        /// The news server (setting "NewsServerAddress" of the program's .config file); by default
        /// the stand-in server on this machine (stubs/Servers).
        /// </summary>
        public static string LocationServerDomain { get; set; } =
            System.Configuration.ConfigurationManager.AppSettings["NewsServerAddress"] ?? "http://localhost:8765/";
        private const string LocationHttpPathRelative = "support/wartung_ava/news/";

        public WebHandler(string localTempDirectory, Version version, string specialVersion, BackgroundWorker bgWorker)
        {
            _localTempDirectory = localTempDirectory;
            _version = version;
            _specialVersion = specialVersion;
            _bgWorker = bgWorker;
        }

        /// <summary>
        /// Returns once the file is stored (or the download failed), so that a caller can read it
        /// next; the messengers call it from their background worker.
        /// </summary>
        public void DownloadFileAsync(string fileName)
        {
            // Every error (bad URI, network, non-success status, disk) is caught here, so callers
            // cannot tell a failed download from a successful one.
            try
            {
                Uri sourceFile = new Uri(new Uri(new Uri(LocationServerDomain), LocationHttpPathRelative), fileName);
                var destinationPath = Path.Combine(_localTempDirectory, fileName);

                // Blocks the calling thread; the inner awaits use ConfigureAwait(false) so this
                // wait does not deadlock on a thread with a synchronization context.
                DownloadFileAsync(sourceFile, destinationPath).GetAwaiter().GetResult();
            }
            catch (Exception)
            {
                // not important
            }
        }

        private async Task DownloadFileAsync(Uri sourceFile, string destinationPath)
        {
            using (var client = new HttpClient())
            {
                client.DefaultRequestHeaders.UserAgent.ParseAdd(GetUserInfo());
                HttpResponseMessage response = await client.GetAsync(sourceFile).ConfigureAwait(false);
                // Throws before the file is opened, so an error response leaves any existing local
                // copy untouched.
                response.EnsureSuccessStatusCode();

                // FileMode.Create truncates an earlier copy; FileShare.None keeps others from
                // reading the half-written file.
                using (FileStream fs = new FileStream(destinationPath, FileMode.Create, FileAccess.Write, FileShare.None))
                {
                    // Copy the content stream to the file stream
                    await response.Content.CopyToAsync(fs).ConfigureAwait(false);

                    // Reported only after the copy finishes; a worker that does not report
                    // progress throws here, and that error is swallowed by the caller's catch.
                    _bgWorker?.ReportProgress(50, $"Download File {sourceFile} complete");
                }
            }
        }

        private string GetUserInfo()
        {
            var agent = new StringBuilder("SYDANIX-AVA2020/");

            agent.Append(_version ?? new Version());
            if (!string.IsNullOrEmpty(_specialVersion))
            {
                agent.Append(_specialVersion);
            }
            
            return agent.ToString();
        }

        private string _localTempDirectory;
        private Version _version;
        private string _specialVersion;
        private BackgroundWorker _bgWorker;
    }
    #endregion

    #region UI

    #region ComboBoxContent

    public class ComboBoxContent : UserControl
    {
        public delegate void ContentEventHandler(object sender, ContentEventArgs e);
        public event ContentEventHandler SelectedContentChanged;
        private ContentType _selectedCt;
        private IContainer components;
        private AvaComboBox comboBox;

        public ComboBoxContent()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Lists every ContentType, selects the first, then the first entry whose text starts with
        /// the requested name. Each index change raises SelectedContentChanged. Returns the
        /// requested value when found, otherwise HtmlMessage.
        /// </summary>
        public ContentType InitializeComboBox(ContentType selectedCt)
        {
            _selectedCt = selectedCt;
            comboBox.Items.Clear();
            foreach (ContentType ct in Enum.GetValues(typeof(ContentType)))
            {
                comboBox.Items.Add(ct);
            }
            comboBox.SelectedIndex = 0;

            int index = comboBox.FindString(_selectedCt.ToString());
            if (index != -1)
            {
                comboBox.SelectedIndex = index;
            }

            // A single-value enum leaves nothing to choose, so the box is disabled.
            comboBox.Enabled = comboBox.Items.Count > 1;

            return index == -1 ? ContentType.HtmlMessage : _selectedCt;           
        }

        private void comboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Items are enum values, so their text parses back to the same value.
            Enum.TryParse(comboBox.SelectedItem.ToString(), out _selectedCt);
            if (SelectedContentChanged != null)
            {
                SelectedContentChanged(this, new ContentEventArgs(_selectedCt));
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            comboBox = new AvaComboBox();
            SuspendLayout();
            comboBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBox.FormattingEnabled = true;
            comboBox.Location = new Point(0, 0);
            comboBox.Margin = new Padding(0);
            comboBox.Name = "comboBox";
            comboBox.Size = new Size(98, 24);
            comboBox.TabIndex = 0;
            comboBox.SelectedIndexChanged += comboBox_SelectedIndexChanged;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(comboBox);
            MaximumSize = new Size(0, 0);
            MinimumSize = new Size(0, 0);
            Name = "ComboBoxSpiegelBieter";
            Size = new Size(98, 21);
            ResumeLayout(false);
        }

        /// <summary>
        /// Carries the content type chosen in the box to SelectedContentChanged handlers.
        /// </summary>
        public class ContentEventArgs : EventArgs
        {
            public readonly ContentType Content;
            public ContentEventArgs(ContentType content)
            {
                Content = content;
            }
        }
    }
    #endregion

    #region ComboBoxVersion

    public class ComboBoxVersion : UserControl
    {
        public delegate void LicenseEventHandler(object sender, LicenceEventArgs e);
        public event LicenseEventHandler SelectedLicenceChanged;
        private LicenceType _selectedLt;
        private IContainer components;
        private AvaComboBox comboBox;

        public ComboBoxVersion()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Same steps as the content picker, over LicenceType, falling back to AllVersions when the
        /// requested name is not found.
        /// </summary>
        public LicenceType InitializeComboBox(LicenceType selectedLt)
        {
            _selectedLt = selectedLt;
            comboBox.Items.Clear();
            foreach (LicenceType lt in Enum.GetValues(typeof(LicenceType)))
            {
                comboBox.Items.Add(lt);
            }
            comboBox.SelectedIndex = 0;

            int index = comboBox.FindString(_selectedLt.ToString());
            if (index != -1)
            {
                comboBox.SelectedIndex = index;
            }

            comboBox.Enabled = comboBox.Items.Count > 1;

            return (index == -1) ? LicenceType.AllVersions : _selectedLt;
        }

        public void SelectItem(string item)
        {
            comboBox.SelectedItem = item;
        }

        public LicenceType GetSelectedItem()
        {
            // Unboxes the selected item; this throws when nothing is selected.
            return (LicenceType)comboBox.SelectedItem;
        }

        private void comboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            Enum.TryParse(comboBox.SelectedItem.ToString(), out _selectedLt);
            if (SelectedLicenceChanged != null)
            {
                SelectedLicenceChanged(this, new LicenceEventArgs(_selectedLt));
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            comboBox = new AvaComboBox();
            SuspendLayout();
            comboBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBox.FormattingEnabled = true;
            comboBox.Location = new Point(0, 0);
            comboBox.Margin = new Padding(0);
            comboBox.Name = "comboBox";
            comboBox.Size = new Size(98, 24);
            comboBox.TabIndex = 0;
            comboBox.SelectedIndexChanged += comboBox_SelectedIndexChanged;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(comboBox);
            MaximumSize = new Size(0, 0);
            MinimumSize = new Size(0, 0);
            Name = "ComboBoxSpiegelBieter";
            Size = new Size(98, 21);
            ResumeLayout(false);
        }

        /// <summary>
        /// Carries the licence chosen in the box to SelectedLicenceChanged handlers.
        /// </summary>
        public class LicenceEventArgs : EventArgs
        {
            public readonly LicenceType License;
            public LicenceEventArgs(LicenceType license)
            {
                License = license;
            }
        }
    }
    #endregion
    #endregion

    #region WebObject
    /// <summary>
    /// Entry of the index file; the public fields are what XmlSerializer reads and writes.
    /// </summary>
    [Serializable]
    public class WebMessageIndex
    {
        public int Id;
        public string Title;
        public ContentType Content;
        public LicenceType Licence;
        /// <summary>
        /// Versions are kept as separate ints so the XML holds plain numbers; IsVersionInRange
        /// rebuilds them with the four-part Version constructor, which rejects negative parts.
        /// </summary>
        public int MinMajor; public int MinMinor; public int MinBuild; public int MinRevision;
        public int MaxMajor; public int MaxMinor; public int MaxBuild; public int MaxRevision;
        public Boolean Published;

        public WebMessageIndex()
        {
            Content = ContentType.HtmlMessage;
            Licence = LicenceType.AllVersions;
            Published = false;
        }

        /// <summary>
        /// Both versions should carry all four parts: Version(1,2) has Build and Revision of -1,
        /// which the range methods cannot turn back into a Version. Published keeps its default of
        /// false.
        /// </summary>
        public WebMessageIndex(int id, string title, Version minVersion, Version maxVersion, ContentType content, LicenceType licence)
        {
            Id = id;
            Title = title;
            Content = content;
            Licence = licence;

            MinMajor = minVersion.Major;
            MinMinor = minVersion.Minor;
            MinBuild = minVersion.Build;
            MinRevision = minVersion.Revision;

            MaxMajor = maxVersion.Major;
            MaxMinor = maxVersion.Minor;
            MaxBuild = maxVersion.Build;
            MaxRevision = maxVersion.Revision;
        }

        public bool IsVersionInRange(Version checkedVersion)
        {
            return checkedVersion >= new Version(MinMajor, MinMinor, MinBuild, MinRevision) && checkedVersion <= new Version(MaxMajor, MaxMinor, MaxBuild, MaxRevision);
        }

        public string VersionRangeToString()
        {
            return new Version(MinMajor, MinMinor, MinBuild, MinRevision) + " - " + new Version(MaxMajor, MaxMinor, MaxBuild, MaxRevision);
        }

        /// <summary>
        /// The file name is the id with an html extension, e.g. 42 gives 42.html; any other content
        /// type yields null.
        /// </summary>
        public string ToFileName()
        {
            switch (Content)
            {
                case ContentType.HtmlMessage:
                    return Path.ChangeExtension(Id.ToString(), "html");
            }

            return null;
        }
    }
    #endregion
}
