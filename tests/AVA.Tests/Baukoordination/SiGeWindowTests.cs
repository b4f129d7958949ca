using System.Reflection;
using Baukoordination;
using DevExpress.XtraScheduler;
using LanbeVio.UiControls.DataGrid;
using Xunit;

namespace AVA.Tests.Baukoordination
{
    /// <summary>
    /// The coordination window as the start opens it: its content loads behind the loading cover,
    /// then the plan's measures stand in the grid and their schedule in the Gantt chart beside it.
    /// </summary>
    [Collection(SiGeFixture.Collection)]
    public class SiGeWindowTests(SiGeFixture f) : IDisposable
    {
        private readonly SynchronizationContext _previous = SynchronizationContext.Current;
        private readonly bool _autoInstall = WindowsFormsSynchronizationContext.AutoInstall;
        private readonly Control _thread = CreateThreadControl();

        private static Control CreateThreadControl()
        {
            var control = new Control();
            control.CreateControl();
            // the window's awaits continue on this thread, as on the program's UI thread
            WindowsFormsSynchronizationContext.AutoInstall = false;
            SynchronizationContext.SetSynchronizationContext(new ThreadContext(control));
            return control;
        }

        private sealed class ThreadContext(Control control) : SynchronizationContext
        {
            public override SynchronizationContext CreateCopy() => this;
            public override void Post(SendOrPostCallback d, object state) => control.BeginInvoke(d, state);
            public override void Send(SendOrPostCallback d, object state) => control.Invoke(d, state);
        }

        public void Dispose()
        {
            SynchronizationContext.SetSynchronizationContext(_previous);
            WindowsFormsSynchronizationContext.AutoInstall = _autoInstall;
            _thread.Dispose();
        }

        private static T Field<T>(FormSiGe window, string name) => (T)typeof(FormSiGe).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic)!.GetValue(window);

        [Fact]
        public void OpenedWindowShowsThePlanAndItsSchedule()
        {
            f.NewPlan("Fenster");
            using var window = new FormSiGe(f.Dc);
            window.Show();
            var end = DateTime.Now.AddSeconds(60);
            while ((Field<SchedulerControl>(window, "schedulerControl") == null || window.IsLoading) && !window.IsDisposed && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }

            Assert.False(window.IsLoading);
            var grid = Field<AvaDataGridView>(window, "dataGridViewMassnahmenSiGe");
            Assert.Equal(["Aushub", "Absturz", "Geländer", "Netz"], grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["Text"].Value?.ToString()));
            var storage = Field<SchedulerDataStorage>(window, "_dataStorage");
            var appointment = Assert.Single(storage.Appointments.Items.Cast<Appointment>());
            Assert.Equal(new DateTime(2025, 3, 3), appointment.Start.Date);

            // closing asks whether to save the new plan: "Nein"
            using var answer = new System.Windows.Forms.Timer { Interval = 50 };
            answer.Tick += (_, _) =>
            {
                foreach (var dialog in Application.OpenForms.Cast<Form>().Where(x => x.Modal && x.Visible).ToList())
                    dialog.DialogResult = DialogResult.No;
            };
            answer.Start();
            window.Close();
        }
    }
}
