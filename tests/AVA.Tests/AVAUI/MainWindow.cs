using System.Reflection;
using System.Globalization;
using System.Windows.Forms;
using AVAUI.General;
using LanbeVio;
using LanbeVio.Config;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Lb;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Pos.Menge;
using LanbeVio.DataTypes.Pos.Structure;
using LanbeVio.Logics;
using LanbeVio.FileOperations;
using LanbeVio.Licensing;
using Xunit;

namespace AVA.Tests.AVAUI
{
    /// <summary>
    /// The main window as the main program opens it after its start screen (Launcher's Program):
    /// the configuration loaded from the user's settings folder (here one of the test's own), the
    /// licence check done and the environment opened, then FormMain shown and its content loaded
    /// with a new project. The licence stand-in refuses, so the state a passed check leaves is
    /// built here: the install paths' home folder and this client's seat in a module.
    /// </summary>
    public sealed class MainWindow : IDisposable
    {
        private readonly string _xdg = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
        private readonly string _cwd = Environment.CurrentDirectory;
        private readonly System.Windows.Forms.Timer _timer = new() { Interval = 50 };
        private readonly HashSet<Form> _seen = [];
        private readonly SynchronizationContext _previousContext = SynchronizationContext.Current;
        private readonly bool _autoInstall = WindowsFormsSynchronizationContext.AutoInstall;
        private readonly ThreadContext _context = new();
        private readonly List<(Type type, Action<Form> handle)> _expected = [];
        private ProgramModule _seat;

        public string Root { get; } = Path.Combine(Path.GetTempPath(), "ava-main-" + Guid.NewGuid().ToString("N"));
        public DataControl Dc { get; private set; }
        public FormMain Form { get; private set; }

        /// <summary>The message boxes and other dialogs that showed unasked; each was answered with its first button or closed.</summary>
        public List<string> Messages { get; } = [];

        public MainWindow(ProgramModule seat = ProgramModule.Ausschreibung)
        {
            // The window's awaits continue on this thread, as on the program's UI thread. Mono's
            // WindowsFormsSynchronizationContext posts to the thread that made the process's first
            // control (any test's thread), so this thread gets a context of its own.
            WindowsFormsSynchronizationContext.AutoInstall = false;
            SynchronizationContext.SetSynchronizationContext(_context);
            Application.DoEvents(); // takes a quit left in this thread's queue (see FormDriver)
            // a fresh configuration puts its data folders into the current folder
            Directory.CreateDirectory(Root);
            Environment.CurrentDirectory = Root;
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Root, "config"));
            ProductConfig.Instance.TmpFolderName = Path.Combine(Path.GetFileName(Root), "work");
            Directory.CreateDirectory(Globals.PathWork);
            Dc = Start(_seat = seat);

            _timer.Tick += (_, _) => HandleDialogs();
            _timer.Start();
        }

        /// <summary>Launcher's Program, then the start screen's steps, up to the state a passed licence check leaves.</summary>
        private DataControl Start(ProgramModule seat)
        {
            // Launcher's Program, then the start screen's steps
            ControlLibraryDispatcher.HookOnCurrentAppDomain();
            var dc = new DataControl { StartFile = "" };
            Globals.InitGlobalStatic();
            Thread.CurrentThread.CurrentUICulture = new CultureInfo("de");
            Globals.InitVariables(dc.ConfigPrg);
            var ae = new AvaError("Programmstart");
            new ConfigLoadHandler(dc, ae, true).LoadConfig();
            // the home folder the install-paths dialog asks for on a first start
            dc.ConfigSys.PathHome = Root;
            dc.AccessControl = new AccessControlClass(dc, new AvaError("Lizenz"));
            HoldSeat(dc, seat);
            FileHandler.OpenEnvironmentMain(dc, ae);
            Assert.True(ae.IsSuccessful(true), ae.PrintToString());

            return dc;
        }

        /// <summary>The program ends without closing (as in a crash) and starts again on the same folders.</summary>
        public FormMain Restart()
        {
            Form.Dispose();
            Dc.Dispose();
            Dc = Start(_seat);
            return Show();
        }

        /// <summary>
        /// This client's seat in a module, as a passed licence check lets AccessControlClass reserve
        /// it (its seat file in the data folder); the module can then be entered.
        /// </summary>
        public void HoldSeat(ProgramModule module) => HoldSeat(Dc, _seat = module);

        private static void HoldSeat(DataControl dc, ProgramModule module)
        {
            var seat = Path.Combine(dc.ConfigSys.PathHome, "Lizenzen", $"{Environment.MachineName}_{Environment.UserName}.seat");
            Directory.CreateDirectory(Path.GetDirectoryName(seat));
            File.WriteAllLines(seat, [((int)module).ToString(), Environment.UserName]);
        }

        /// <summary>Shows the window as Application.Run does and waits until its content has loaded.</summary>
        public FormMain Show()
        {
            // xunit runs a test under a context of its own that counts each post to this thread and,
            // once the test returns, waits until all have run; one the window left pending then (a
            // timer's recount continuing after its Task.Run) never ran, as nothing pumps this
            // thread any more, and the run hung. The window posts to this thread's context directly.
            SynchronizationContext.SetSynchronizationContext(_context);
            Form = new FormMain(Dc, null);
            Form.Show();
            WaitFor(() => !Form.IsLoading || Form.IsDisposed, 120);
            Assert.False(Form.IsDisposed, "the main window closed while loading: " + string.Join("; ", Messages));
            return Form;
        }

        /// <summary>Switches to the module's tab as IsTabPageEnabled lets it when the licence owns the module (the refusing stand-in owns none).</summary>
        public void ShowTab(string tabPage)
        {
            var tabs = Field<TabControl>("tabControlMain");
            tabs.Selecting -= (TabControlCancelEventHandler)Delegate.CreateDelegate(typeof(TabControlCancelEventHandler), Form, "PageTab_Selecting");
            tabs.SelectedTab = Field<TabPage>(tabPage);
        }

        /// <summary>The main window's field <paramref name="name"/> (a control or a member of its state).</summary>
        public T Field<T>(string name) =>
            (T)typeof(FormMain).GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)!.GetValue(Form);

        /// <summary>A free-text position in m2 (or <paramref name="unit"/>; null: a text row without quantity) with its quantity and number in group 01.01, inserted into the window's project.</summary>
        public LeistungsPosition AddPosition(string text, decimal quantity, string number = "01", string unit = "m2")
        {
            var lb = new Leistungsbuch(string.Empty) { Nummer = "FF" };
            lb.InitFreiFormuliert();
            var pt = new Positionstext(lb, "01", "01", null, null, null, number, null, true);
            pt.SetKurztext(text);
            if (unit != null)
                pt.SetEinheit(new EinheitClass(unit));
            Dc.Project.Zusatzpositionen.Add(pt);
            var lp = new LeistungsPosition(new PositionsIndexClass(pt));
            lp.UpdatePositionPerPositionstext(pt, 0);
            var ae = new AvaError("LV");
            new LogicPos.PosInserter(Dc, Dc.Project, ae, null).InsertPositionByPosition(Dc.Project, lp, true);
            Assert.True(ae.IsSuccessful(false), ae.PrintToString());
            var pos = (LeistungsPosition)Dc.Project.Positions[lp.PosIndex];
            pos.Menge?.SetMenge(MType.Input, quantity);
            return pos;
        }

        /// <summary>Runs <paramref name="open"/>; the dialog of type T that it shows is handled by <paramref name="handle"/>.</summary>
        public void Answer<T>(Action open, Action<T> handle) where T : Form
        {
            var handled = false;
            Exception error = null;
            _expected.Add((typeof(T), Mb.FormDriver.Guarded<T>(f => { handled = true; handle(f); }, e => error = e)));
            open();
            Assert.True(handled, typeof(T).Name + " did not open; " + string.Join("; ", Messages));
            if (error != null)
                throw new Exception(typeof(T).Name + ": " + error.Message, error);
        }

        /// <summary>A menu item of the main window by its name.</summary>
        public ToolStripItem Item(string menuItem) =>
            (ToolStripItem)typeof(FormMain).GetField(menuItem, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)!.GetValue(Form);

        /// <summary>Clicks a menu item of the main window by its name.</summary>
        public void Click(string menuItem) => Item(menuItem).PerformClick();

        /// <summary>Types the book's number into the main window's text-book box and leaves it.</summary>
        public void ChooseTextBook(string number)
        {
            var selector = Field<global::AVALibrary.LbUi.LbSelector>("lbSelector");
            var box = Mb.FormDriver.Find<TextBox>(selector, "textBoxLbNumber");
            box.Focus();
            box.Text = number;
            Form.dataGridViewMain.Focus();
            WaitFor(() => Dc.Project.SelectedLb?.Nummer == number, 5, "for the text book " + number);
        }

        /// <summary>Waits until the file operation or close check that a menu click started has ended.</summary>
        public void WaitIdle(int seconds = 180) =>
            WaitFor(() => !new[] { "_fileOperationInProgress", "_checkingProjectClose" }.Any(f => (bool)typeof(FormMain)
                .GetField(f, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)!.GetValue(Form)), seconds, "for the file operation");

        /// <summary>
        /// Waits until the price comparison's bidder grid shows <paramref name="rows"/> bidders with the
        /// sums of the last change, as the user sees them: a change within two seconds of the window's
        /// last recount is counted on its timer (timerUpdateSpiegel), and until then the grid shows the
        /// sums from before it.
        /// </summary>
        public void WaitForSpiegel(int rows) =>
            WaitFor(() => Field<DataGridView>("dataGridViewSpiegel").RowCount == rows && !Field<bool>("_spiegelUpdatePending"), 30, "for the bidders' sums");

        public static void WaitFor(Func<bool> done, int seconds, string what = "")
        {
            var end = DateTime.Now.AddSeconds(seconds);
            while (!done() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            Assert.True(done(), "timed out " + what);
        }

        private void HandleDialogs()
        {
            // the newest dialog first, one a tick: it is the one whose loop runs
            foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.Modal && !_seen.Contains(f) && Shown(f)).Reverse().Take(1).ToList())
            {
                _seen.Add(form);
                var i = _expected.FindIndex(e => e.type.IsInstanceOfType(form));
                if (i >= 0)
                {
                    var handle = _expected[i].handle;
                    _expected.RemoveAt(i);
                    // later, so that this tick ends before a dialog the handler opens runs its loop
                    form.BeginInvoke(new Action(() => handle(form)));
                    continue;
                }
                var all = Mb.FormDriver.All(form).ToList();
                Messages.Add(form.GetType().Name + ": " + string.Join(" ", all.OfType<Label>().Select(l => l.Text)
                    .Concat(all.OfType<DataGridView>().SelectMany(g => g.Rows.Cast<DataGridViewRow>())
                        .SelectMany(r => r.Cells.Cast<DataGridViewCell>()).Select(c => c.Value?.ToString()))));
                if (form.GetType().Name == "AvaMessageBoxDialog")
                    form.BeginInvoke(new Action(() => all.OfType<Button>().First().PerformClick()));
                else
                    form.BeginInvoke(new Action(form.Close));
            }
        }

        /// <summary>
        /// Mono makes a dialog visible before its Load runs and shows it on screen only after; a Load
        /// that pumps messages (the open dialog's project index) is not answered before it ends.
        /// </summary>
        internal static bool Shown(Form form) =>
            typeof(Form).GetField("shown_raised", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)?.GetValue(form) as bool? != false;

        public void Dispose()
        {
            _timer.Dispose();
            Form?.Dispose();
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                form.Dispose();
            // A window that really closed exited this thread's loop (FormMain_FormClosed): the quit
            // it left in the thread's queue is taken here, before another test's dialog gets it.
            Application.DoEvents();
            Dc.Dispose();
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", _xdg);
            Environment.CurrentDirectory = _cwd;
            SynchronizationContext.SetSynchronizationContext(_previousContext);
            WindowsFormsSynchronizationContext.AutoInstall = _autoInstall;
            _context.Dispose();
            try { Directory.Delete(Root, true); } catch (IOException) { }
        }

        /// <summary>Posts to the thread that made it, through a control of that thread.</summary>
        internal sealed class ThreadContext : SynchronizationContext, IDisposable
        {
            private readonly Control _control = new();

            public ThreadContext() => _control.CreateControl();

            public override SynchronizationContext CreateCopy() => this;
            public override void Post(SendOrPostCallback d, object state) => _control.BeginInvoke(d, state);
            public override void Send(SendOrPostCallback d, object state) => _control.Invoke(d, state);
            public void Dispose() => _control.Dispose();
        }
    }
}
