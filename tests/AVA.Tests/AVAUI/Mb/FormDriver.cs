using System.Windows.Forms;
using LanbeVio;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Lb;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Pos.Structure;
using LanbeVio.DataTypes.Project;
using LanbeVio.Licensing;
using LanbeVio.Logics;
using Xunit;

namespace AVA.Tests.AVAUI.Mb
{
    /// <summary>
    /// Drives the windows as a user would: a modal dialog that a click opens is handled by a
    /// callback as soon as it shows, and every message box is noted and answered with its first
    /// button (OK, Ja). The LV is built here, since the licence stand-in refuses the start.
    /// </summary>
    public sealed class FormDriver : IDisposable
    {
        private readonly System.Windows.Forms.Timer _timer = new() { Interval = 50 };
        private readonly List<(Type type, Action<Form> handle)> _expected = [];
        private readonly HashSet<Form> _seen = [];
        private readonly SynchronizationContext _previousContext = SynchronizationContext.Current;
        private readonly bool _autoInstall = WindowsFormsSynchronizationContext.AutoInstall;
        private readonly MainWindow.ThreadContext _context;

        public readonly string Dir = Path.Combine(Path.GetTempPath(), "avaui-" + Guid.NewGuid().ToString("N"));
        public readonly List<string> Messages = [];

        public FormDriver()
        {
            // A quit that an earlier test's window left in this thread's queue (FormMain's close
            // exits the thread's loop) would end the next dialog at once: it is taken here.
            Application.DoEvents();
            // the dialogs' awaits continue on this thread (see MainWindow)
            WindowsFormsSynchronizationContext.AutoInstall = false;
            _context = new MainWindow.ThreadContext();
            SynchronizationContext.SetSynchronizationContext(_context);
            Directory.CreateDirectory(Dir);
            Globals.PathTexts = Dir;
            _timer.Tick += (_, _) => Handle();
            _timer.Start();
        }

        public void Dispose()
        {
            _timer.Dispose();
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                form.Dispose();
            SynchronizationContext.SetSynchronizationContext(_previousContext);
            WindowsFormsSynchronizationContext.AutoInstall = _autoInstall;
            _context.Dispose();
            Directory.Delete(Dir, true);
        }

        /// <summary>An LV with one position in m2 under each of the main groups 01 and 02.</summary>
        public DataControl MakeLv()
        {
            var dc = new DataControl();
            dc.AccessControl = new AccessControlClass(dc, new AvaError("Lizenz"));
            dc.ConfigSys.PathTexts = Dir;
            dc.Project = new LvProjectData((LeistungsbuchCollection)null, true);
            var lb = new Leistungsbuch(string.Empty) { Nummer = "FF" };
            lb.InitFreiFormuliert();
            var ae = new AvaError("LV");
            foreach (var (hg, text) in new[] { ("01", "Mauerwerk"), ("02", "Putz") })
            {
                dc.Project.Hauptgruppen.Add(new Hauptgruppe(hg, "HG " + hg, true));
                var pt = new Positionstext(lb, "01", "01", null, null, null, hg, null, true);
                pt.SetKurztext(text);
                pt.SetEinheit(new EinheitClass("m2"));
                dc.Project.Zusatzpositionen.Add(pt);
                var lp = new LeistungsPosition(new PositionsIndexClass(pt)) { Hauptgruppe = dc.Project.Hauptgruppen[hg] };
                lp.UpdatePositionPerPositionstext(pt, 0);
                new LogicPos.PosInserter(dc, dc.Project, ae, null).InsertPositionByPosition(dc.Project, lp, true);
            }
            Assert.True(ae.IsSuccessful(false), ae.PrintToString());
            return dc;
        }

        public static LeistungsPosition Position(DataControl dc, string stichwort, string hg = null) =>
            dc.Project.Positions.Cast<Position>().OfType<LeistungsPosition>()
                .Single(p => p.Stichwort == stichwort && (hg == null || p.Hauptgruppe?.Nummer == hg));

        public static T Find<T>(Control parent, string name) where T : Control =>
            parent.Controls.Find(name, true).OfType<T>().Single();

        /// <summary>Runs <paramref name="open"/>; the dialog of type T that it shows is handled by <paramref name="handle"/>.</summary>
        public void Answer<T>(Action open, Action<T> handle) where T : Form
        {
            var handled = false;
            Exception error = null;
            _expected.Add((typeof(T), Guarded<T>(f => { handled = true; handle(f); }, e => error = e)));
            open();
            Assert.True(handled, typeof(T).Name + " did not open: " + string.Join(" / ", Messages));
            if (error != null)
                throw new Exception(typeof(T).Name + ": " + error.Message, error);
        }

        /// <summary>
        /// <paramref name="handle"/> for a dialog that the driver answers: a failing handler ends its
        /// dialog, so that the test ends with the failure (<paramref name="failed"/>). A dialog can
        /// refuse Close (a save question, a load going on); left open, its loop would wait for good.
        /// </summary>
        internal static Action<Form> Guarded<T>(Action<T> handle, Action<Exception> failed) where T : Form => f =>
        {
            try { handle((T)f); }
            catch (Exception e)
            {
                failed(e);
                f.Dispose();
            }
        };

        private void Handle()
        {
            // the test's own posts go to this thread's context, not to the one xunit runs the test
            // under, which waits for them after the test, when nothing pumps (see MainWindow.Show)
            SynchronizationContext.SetSynchronizationContext(_context);
            foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.Modal && !_seen.Contains(f)).ToList())
            {
                _seen.Add(form);
                var i = _expected.FindIndex(e => e.type.IsInstanceOfType(form));
                if (i >= 0)
                {
                    var handle = _expected[i].handle;
                    _expected.RemoveAt(i);
                    // Later, so that this tick ends before a dialog the handler opens runs its loop.
                    form.BeginInvoke(new Action(() => handle(form)));
                }
                else
                {
                    // A message box is answered with its first button; any other window is closed.
                    var all = All(form).ToList();
                    Messages.Add(form.GetType().Name + ": " + string.Join(" ", all.OfType<Label>().Select(l => l.Text)
                        .Concat(all.OfType<DataGridView>().SelectMany(g => g.Rows.Cast<DataGridViewRow>())
                            .SelectMany(r => r.Cells.Cast<DataGridViewCell>()).Select(c => c.Value?.ToString()))));
                    if (form.GetType().Name == "AvaMessageBoxDialog")
                        form.BeginInvoke(new Action(() => all.OfType<Button>().First().PerformClick()));
                    else
                        form.BeginInvoke(new Action(form.Close));
                }
            }
        }

        public static IEnumerable<Control> All(Control c) => c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(All(x)));

        /// <summary>True when the control and each of its containers lie inside their parents, so the user sees it.</summary>
        public static bool OnScreen(Control c)
        {
            for (; c.Parent != null; c = c.Parent)
                if (c.Height <= 0 || !c.Parent.ClientRectangle.Contains(c.Bounds))
                    return false;
            return true;
        }
    }
}
