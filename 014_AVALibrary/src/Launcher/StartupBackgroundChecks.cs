using System;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.FileOperations.Access;
using LanbeVio.UiControls;
using AVALibrary.Misc;

namespace AVALibrary.Launcher;

/// <summary>
/// Coordinates deferred maintenance that does not belong to form construction.
/// It runs only while the application is idle and never blocks an open message
/// box, the foreground form, or program shutdown.
/// </summary>
public static class StartupBackgroundChecks
{
    /// <param name="main">
    /// Main application form that owns the lifetime of the optional news form.
    /// </param>
    /// <param name="dc">Application context that owns the update checker.</param>
    /// <param name="news">Optional news form owned by <paramref name="main" />.</param>
    /// <example>
    /// <code language="csharp">
    /// var mainForm = new StartForm();
    /// var newsForm = new FormNews(dataControl);
    /// StartupBackgroundChecks.Attach(mainForm, dataControl, newsForm);
    /// </code>
    /// </example>
    public static void Attach(Form main, DataControl dc, Form? news = null)
    {
        // Showing the notices can open a modal box whose message loop raises Idle again. This flag
        // prevents a second nested call.
        var showingRecoveryNotice = false;
        EventHandler idle = (_, _) =>
        {
            if (LanbeVio.FileOperations.Access.RecoveryWorkspace.NotificationsEnabled
                && !showingRecoveryNotice
                && !main.IsDisposed
                && main is not AvaForm { IsLoading: true }
                && Form.ActiveForm == main)
            {
                showingRecoveryNotice = true;
                try { FormRecoveryDrafts.ShowMaintenanceNotices(main); }
                finally { showingRecoveryNotice = false; }
            }
        };
        Application.Idle += idle;
        // Application.Idle is static, so the handler must be removed or it would outlive main.
        main.Disposed += (_, _) => Application.Idle -= idle;

        if (news is not null)
        {
            // Keeps the news form above main and disposes it together with main.
            main.AddOwnedForm(news);
            main.Disposed += (_, _) => news.Dispose();
        }

        main.Shown += async (_, _) =>
        {
            // Cancelled when main closes or is disposed. Both handlers are removed in the finally
            // block.
            using var cancellation = new CancellationTokenSource();
            var token = cancellation.Token;
            FormClosedEventHandler closed = (_, _) => cancellation.Cancel();
            EventHandler disposed = (_, _) => cancellation.Cancel();
            main.FormClosed += closed;
            main.Disposed += disposed;
            try
            {
                // Let Shown event delivery complete before entering the loading
                // wait.
                await Task.Yield();
                // Polls every 100 ms until main has finished loading. A cancelled Delay throws,
                // which ends the handler quietly.
                while (main is AvaForm { IsLoading: true } && !main.IsDisposed)
                    await Task.Delay(100, token);

                await Task.Run(FormRecoveryDrafts.ReportPendingAtStartup, token);
                // Migration starts before the update checks so both run at once. It is awaited in
                // finally, so its result is observed even when the update check throws.
                var migration = MigrateLegacyDraftsAsync(dc, token);
                try
                {
                    if (!main.IsDisposed && !token.IsCancellationRequested && dc.AutoUpdate is not null)
                        await dc.AutoUpdate.CompleteStartupChecksAsync(token);
                }
                finally
                {
                    await migration;
                }
            }
            catch (OperationCanceledException) when (token.IsCancellationRequested) { }
            catch (Exception ex)
            {
                Trace.WriteLine(ex);
            }
            finally
            {
                main.FormClosed -= closed;
                main.Disposed -= disposed;
            }
        };
    }

    private static Task MigrateLegacyDraftsAsync(DataControl dc, CancellationToken cancellationToken)
    {
        // Throws at the call site when already cancelled; the Shown handler's filter catches this.
        cancellationToken.ThrowIfCancellationRequested();

        var configuration = dc.ConfigSys;
        var activeProfile = configuration.GetCurrentUserPathProfile();
        // All stored profiles plus the active one, three folders each, blanks dropped and
        // duplicates merged case-insensitively. For example, "D:\Proj" and "d:\proj" are scanned
        // once. Computed on the caller's thread before Task.Run.
        var roots = (configuration.UppCollection?.AsEnumerable() ?? Array.Empty<LanbeVio.Config.Datatypes.UserPathProfile.UserPathProfile>())
            .Append(activeProfile)
            .SelectMany(profile => new[] { profile.PathTexts, profile.PathProjects, profile.PathPrices })
            .Where(path => !string.IsNullOrWhiteSpace(path))
            .Distinct(StringComparer.OrdinalIgnoreCase)
            .ToArray();

        return Task.Run(() =>
        {
            foreach (var path in roots)
                RecoverySupportScan.MigrateClosedDrafts(path, cancellationToken);
        }, cancellationToken);
    }
}
