using LanbeVio;
using Xunit;

namespace AVA.Tests.AVAUI
{
    /// <summary>
    /// The main window's jobs as the program runs them, behind the licence check (see MainWindow).
    /// </summary>
    public class MainWindowTests : IDisposable
    {
        private readonly MainWindow _mw = new();

        public void Dispose() => _mw.Dispose();

        [Fact]
        public void StartShowsTheMainWindowWithANewProjectInTheModuleOfTheSeat()
        {
            var form = _mw.Show();

            Assert.True(form.Visible);
            Assert.Empty(_mw.Messages);
            Assert.Equal(ProgramModule.Ausschreibung, _mw.Dc.CurrentModule);
            Assert.Empty(_mw.Dc.Project.Positions);
            Assert.False(_mw.Dc.Project.IsDirty);
        }
    }
}
