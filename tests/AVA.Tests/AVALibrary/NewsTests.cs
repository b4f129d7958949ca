/*
 * Checks how the start screen's news are fetched and filtered against a local web server serving a
 * temporary folder. The constructor builds the folder the index is looked for in, starts the
 * server on it and points the static WebHandler.LocationServerDomain at it. Dispose restores the
 * previous domain before stopping the server and deleting the folder, so later tests see the
 * global setting unchanged. Each message is given as an index entry built by Entry plus an HTML
 * file named by its id.
 */
using System.ComponentModel;
using AVALibrary.Launcher;
using LanbeVio;
using WebMessenger;
using Xunit;

namespace AVA.Tests.AVALibrary
{
    /// <summary>
    /// The news of the start screen: the index is loaded from the news server and only the
    /// messages the program may show are kept and stored.
    /// </summary>
    public class NewsTests : IDisposable
    {
        private readonly string _root = Path.Combine(Path.GetTempPath(), "ava-news-" + Guid.NewGuid().ToString("N"));
        private readonly string _news;
        /// <summary>
        /// The static domain is read at construction, before the constructor replaces it, so
        /// Dispose can put it back.
        /// </summary>
        private readonly string _previousServer = WebHandler.LocationServerDomain;
        private readonly LocalServer _server;

        public NewsTests()
        {
            _news = Path.Combine(_root, "support", "wartung_ava", "news");
            Directory.CreateDirectory(_news);
            _server = new LocalServer(_root);
            WebHandler.LocationServerDomain = _server.Address;
        }

        public void Dispose()
        {
            WebHandler.LocationServerDomain = _previousServer;
            _server.Dispose();
            Directory.Delete(_root, true);
        }

        /// <summary>
        /// Builds one index entry; its version window runs from MinMajor.0.0.0 to
        /// MaxMajor.99.9999.9999, and the defaults 0 and 99 admit any major version used here.
        /// </summary>
        private static string Entry(int id, bool published, LicenceType licence, int minMajor = 0, int maxMajor = 99) =>
            $"<WebMessageIndex><Id>{id}</Id><Title>Nachricht {id}</Title><Content>HtmlMessage</Content><Licence>{licence}</Licence>" +
            $"<MinMajor>{minMajor}</MinMajor><MinMinor>0</MinMinor><MinBuild>0</MinBuild><MinRevision>0</MinRevision>" +
            $"<MaxMajor>{maxMajor}</MaxMajor><MaxMinor>99</MaxMinor><MaxBuild>9999</MaxBuild><MaxRevision>9999</MaxRevision>" +
            $"<Published>{(published ? "true" : "false")}</Published></WebMessageIndex>";

        private sealed class RegularOnly : IShouldDisplayMessage
        {
            /// <summary>
            /// Allows only the Regular licence, so the AllVersions message is refused.
            /// </summary>
            public bool ShouldDisplayMessage(ContentType content, LicenceType licence) => licence == LicenceType.Regular;
        }

        [Fact]
        public void OnlyPublishedMessagesInRangeNotIgnoredAndAllowedAreKept()
        {
            var ids = new[] { 90001, 90002, 90003, 90004, 90005 };
            File.WriteAllText(Path.Combine(_news, SydanixWebMessenger.WebMessageIndexFile),
                "<?xml version=\"1.0\"?><ArrayOfWebMessageIndex>" +
                Entry(90001, true, LicenceType.Regular) +
                Entry(90002, false, LicenceType.Regular) +
                Entry(90003, true, LicenceType.Regular, minMajor: 4) +
                Entry(90004, true, LicenceType.Regular) +
                Entry(90005, true, LicenceType.AllVersions) +
                "</ArrayOfWebMessageIndex>");
            foreach (var id in ids)
            {
                File.WriteAllText(Path.Combine(_news, id + ".html"), $"<p>Text {id}</p>");
                // Any copy cached by an earlier run is deleted, so the content found afterwards
                // was stored by this download.
                File.Delete(Path.Combine(SydanixWebMessenger.LocalTempDirectory, id + ".html"));
            }

            using var worker = new BackgroundWorker { WorkerReportsProgress = true };
            // Version 3.7 lies below the MinMajor 4 of 90003, 90004 is in the list given first,
            // 90005 is refused by RegularOnly and 90002 is unpublished, which leaves only 90001.
            var listener = new MessageListener(new List<int> { 90004 }, new Version(3, 7, 0, 0), "", worker, new RegularOnly());
            listener.DownloadMessageIndex();

            Assert.Equal(new[] { 90001 }, listener.Messages.Select(m => m.Id).ToArray());
            Assert.True(SydanixWebMessenger.ContentExists(listener.Messages[0]));
            Assert.Equal("<p>Text 90001</p>", File.ReadAllText(Path.Combine(SydanixWebMessenger.LocalTempDirectory, "90001.html")));
        }

        [Fact]
        public void TheNewsWindowGivesTheMessageTextTheRoomBesideTheList()
        {
            // the list took about 650 of 850 px and squeezed the text into the rest
            using var form = new FormNews(new DataControl()) { ClientSize = new Size(850, 500) };
            form.Show();
            // DoEvents lets the shown form finish its layout before the panel widths are read.
            Application.DoEvents();
            var split = form.Controls.Find("splitContainer", true).OfType<SplitContainer>().Single();

            // Of 850 px the list gets 150 to 250, leaving over 550 for the text; the failure
            // message prints both widths.
            Assert.InRange(split.Panel1.Width, 150, 250);
            Assert.True(split.Panel2.Width > 550, $"{split.Panel1.Width} | {split.Panel2.Width}");
        }

        [Fact]
        public void WithoutServerAndCacheTheIndexCannotBeRead()
        {
            // With the server stopped and the cached index deleted, there is nowhere left to read
            // the index from; ThrowsAny also accepts exceptions derived from IOException.
            _server.Dispose();
            File.Delete(Path.Combine(SydanixWebMessenger.LocalTempDirectory, SydanixWebMessenger.WebMessageIndexFile));
            using var worker = new BackgroundWorker { WorkerReportsProgress = true };
            var listener = new MessageListener(new List<int>(), new Version(3, 7, 0, 0), "", worker);

            Assert.ThrowsAny<IOException>(() => listener.DownloadMessageIndex());
        }
    }
}
