/*
 * Collects error, warning and information entries for one operation in an ErrorDataCollection and
 * decides from them whether the operation succeeded. The same object carries a cancellation source
 * and a progress channel: ReportAndLog notifies subscribed handlers and also records the message
 * as an entry, while Report only notifies. When the work ends, one of the ShowReport methods shows
 * a FormErrorProtocol dialog unless Hide is set, computes success, then clears the list and resets
 * Hide, so each result is reported once. CreateOperation gives a child with an empty list that
 * shares cancellation, progress and Hide, and InsertErrorsFromAe moves its entries back into the
 * parent.
 */
using LanbeVio.Reporting;
using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using LanbeVio.Properties;
using System.Text;
using System.IO;

namespace LanbeVio.DataTypes.Error
{
    public class AvaError
    {
        #region Constructors

        public AvaError(string title)
        {
            // Starting with CancellationToken.None lets callers pass Ct before
            // InitCancelPossibility runs; None never signals cancellation.
            Ct = CancellationToken.None;
            Title = title;

            ErrorList = new ErrorDataCollection();
        }

        /// <summary>
        /// The child copies the title and takes the same Cts, token, progress object and Hide
        /// value, but gets its own empty ErrorList; _afc is not copied, so external form buttons
        /// stay bound to this instance.
        /// </summary>
        public AvaError CreateOperation()
        {
            var returnAe = new AvaError(Title)
                               {
                                   Ct = Ct,
                                   Cts = Cts,
                                   _progress = _progress,
                                   Hide = Hide
                               };

            return returnAe;
        }

        #endregion Constructors

        #region Progress and Cancellation - Interface

        /// <summary>
        /// Stays null until InitCancelPossibility; ButtonCancelOnClick tolerates that through the
        /// null-conditional call.
        /// </summary>
        public CancellationTokenSource Cts;
        public CancellationToken Ct;
        /// <summary>
        /// Null means reporting is off: ReportProgress then returns at once, before logging
        /// anything.
        /// </summary>
        private Progress<AeProgress> _progress;
        /// <summary>
        /// Read and then reset to false by every ShowReport method, so it suppresses only the next
        /// dialog.
        /// </summary>
        public bool Hide;
        private AeFormCallback _afc;

        /// <summary>
        /// Passing an existing source lets several objects cancel together; without one a new
        /// source is created.
        /// </summary>
        public void InitCancelPossibility(CancellationTokenSource existingCts = null)
        {
            if (existingCts != null)
            {
                Cts = existingCts;
                Ct = existingCts.Token;
            }
            else
            {
                Cts = new CancellationTokenSource();
                Ct = Cts.Token;
            }
        }

        /// <summary>
        /// The progress object is created on first subscription; later calls add more handlers to
        /// the same object.
        /// </summary>
        public void InitProgressReport(EventHandler pgChangedEvent)
        {
            _progress ??= new Progress<AeProgress>();

            _progress.ProgressChanged += pgChangedEvent;
        }
        
        public void RemoveProgressReport(EventHandler pgChangedEvent)
        {
            _progress ??= new Progress<AeProgress>();

            _progress.ProgressChanged -= pgChangedEvent;
        }

        /// <summary>
        /// Dropping the object drops every subscribed handler too; reports are discarded until
        /// InitProgressReport creates a new one.
        /// </summary>
        public void StopProgressReport()
        {
            _progress = null;
        }

        /// <summary>
        /// Message goes through string.Format even without args, so literal braces in it must be
        /// doubled.
        /// </summary>
        public void ReportAndLog(string prefix, MsgTypeId type, string message, params object[] args)
        {
            ReportProgress(new AeProgress(type, string.Format(message, args), prefix));
        }
        public void Report(string prefix, MsgTypeId type, string message, params object[] args)
        {
            ReportProgress(new AeProgress(type, string.Format(message, args), prefix), false);
        }

        /// <summary>
        /// The percent constructor sets Id to Progress, which the logging switch does not handle,
        /// so progress steps are never recorded as entries.
        /// </summary>
        public void Report(int percent, string msg)
        {
            ReportProgress(new AeProgress(msg, percent), false);
        }

        /// <summary>
        /// Handlers are notified first; with log true the MsgTypeId is mapped to the matching
        /// ErrorType and added through OnError, where DebugWarning entries are discarded again.
        /// </summary>
        private void ReportProgress(AeProgress ap, bool log = true)
        {
            if (_progress == null)
                return;

            _progress.Report(ap);
            if (!log)
                return;

            switch (ap.Id)
            {
                case MsgTypeId.Fatal:
                    OnError(ap.Prefix, ErrorType.Fatal, ap.Message);
                    break;
                case MsgTypeId.Error:
                    OnError(ap.Prefix, ErrorType.Error, ap.Message);
                    break;
                case MsgTypeId.Warning:
                    OnError(ap.Prefix, ErrorType.Warning, ap.Message);
                    break;
                case MsgTypeId.Information:
                    OnError(ap.Prefix, ErrorType.Information, ap.Message);
                    break;
                case MsgTypeId.DebugWarning:
                    OnError(ap.Prefix, ErrorType.DebugWarning, ap.Message);
                    break;
            }
        }

        #region Report Error

        public bool ShowReportWhenError(DataControl dc, string errorMessage, bool onlyFatal = true)
        {
            return ShowReportWhenError(dc, errorMessage, this, onlyFatal);
        }

        /// <summary>
        /// Returns true without a dialog when IsEmpty holds, i.e. the list is empty or holds only
        /// debug warnings; otherwise the dialog gets an empty success message.
        /// </summary>
        public static bool ShowReportWhenError(DataControl dc, string errorMessage, AvaError ae, bool onlyFatal = true)
        {
            var isSuccessful = true;

            if (!ae.IsEmpty())
            {
                if (!ae.Hide)
                {
                    using var fep = new FormErrorProtocol(dc, "", errorMessage, ae, onlyFatal);
                    fep.ShowDialog();
                }

                // With onlyFatal true only Fatal entries cause failure; plain Error entries still
                // count as success.
                isSuccessful = ae.IsSuccessful(onlyFatal);
                ae.Clear();
                ae.Hide = false;
            }

            return isSuccessful;
        }

        #endregion Report Error

        #region Report ActionResult

        /// <summary>
        /// An empty list sets Hide, so no dialog appears and the call returns true; warningMessage
        /// is passed on as the dialog's success text.
        /// </summary>
        public bool ShowReportMessages(DataControl dc, string warningMessage, string errorMessage,
            bool onlyFatal = true)
        {
            if (ErrorList.Count == 0)
                Hide = true;

            return ShowReportConfirmationOrError(dc, warningMessage, errorMessage, this, onlyFatal);
        }

        public bool ShowReportConfirmationOrError(DataControl dc, string successMessage,
            string errorMessage, bool onlyFatal = true)
        {
            return ShowReportConfirmationOrError(dc, successMessage, errorMessage, this, onlyFatal);
        }

        /// <summary>
        /// Unlike ShowReportWhenError this shows the dialog even for an empty list, so
        /// successMessage acts as a confirmation.
        /// </summary>
        public static bool ShowReportConfirmationOrError(DataControl dc, string successMessage,
            string errorMessage, AvaError ae, bool onlyFatal = true)
        {
            if (!ae.Hide)
            {
                using var fep = new FormErrorProtocol(dc, successMessage, errorMessage, ae, onlyFatal);
                fep.ShowDialog();
            }

            var retValue = ae.IsSuccessful(onlyFatal);

            ae.Clear();
            ae.Hide = false;

            return retValue;
        }

        /// <summary>
        /// On success the text goes to the status label instead of a dialog; with a null label the
        /// dialog opens even on success.
        /// </summary>
        public bool ShowReportConfirmationInStatusOrError(DataControl dc, ToolStripStatusLabel tsLabel,
            string successMessage, string errorMessage, bool onlyFatal = true)
        {
            var isSuccessful = IsSuccessful(onlyFatal);

            if (isSuccessful && tsLabel != null)
                tsLabel.Text = successMessage;
            else
            {
                if (!Hide)
                {
                    using var fep = new FormErrorProtocol(dc, successMessage, errorMessage, this, onlyFatal);
                    fep.ShowDialog();
                }
            }

            Clear();
            Hide = false;

            return isSuccessful;
        }

        /// <summary>
        /// Always judges with onlyFatal false, so Error entries fail; any Warning also forces the
        /// dialog, after which the label shows the success or error text; with Hide set the label
        /// is left unchanged.
        /// </summary>
        public bool ShowReportConfirmationInStatusOrWarning(DataControl dc, ToolStripStatusLabel tsLabel,
            string successMessage, string errorMessage)
        {
            var isSuccessful = IsSuccessful(false);

            if (isSuccessful && tsLabel != null && ErrorList.All(e => e.Type != ErrorType.Warning))
                tsLabel.Text = successMessage;
            else
            {
                if (!Hide)
                {
                    using var fep = new FormErrorProtocol(dc, successMessage, errorMessage, this, false);
                    fep.ShowDialog();

                    if (tsLabel != null)
                        tsLabel.Text = isSuccessful ? successMessage : errorMessage;
                }
            }

            Clear();
            Hide = false;

            return isSuccessful;
        }

        #endregion Report ActionResult

        #endregion Progress and Cancellation - Interface

        #region Error - Class

        #region Error - Properties

        public string Title { get; set; }

        public ErrorDataCollection ErrorList { get; set; }

        #endregion Error - Properties

        #region Error - Methods

        /// <summary>
        /// OnError filters debug warnings out, but entries added straight to ErrorList, as
        /// InsertErrorsFromAe does, may still be debug warnings, which this ignores.
        /// </summary>
        public bool IsEmpty()
        {
            return ErrorList.All(ed => ed.Type == ErrorType.DebugWarning);
        }

        /// <summary>
        /// Example: a list holding one Error entry gives true for IsSuccessful(true) and false for
        /// IsSuccessful(false); note this default is false while the ShowReport methods default to
        /// true.
        /// </summary>
        public bool IsSuccessful(bool onlyFatal = false)
        {
            return ErrorList.All(ed => ed.Type != ErrorType.Fatal) && (onlyFatal || ErrorList.All(ed => ed.Type != ErrorType.Error));
        }

        #region Error - Print

        /// <summary>
        /// XML entries and debug warnings are never printed; shortVersion drops information and
        /// warning lines, leaving errors and fatals, each line ending in CRLF.
        /// </summary>
        public string PrintToString(bool shortVersion = false, bool disableType = false)
        {
            var builder = new StringBuilder();
            int warningsCount = 0;

            foreach (var err in ErrorList)
            {
                if (err.IsXml)
                    continue;

                switch (err.Type)
                {
                    case ErrorType.DebugWarning:
                        break;
                    case ErrorType.Information:
                        if (!shortVersion)
                            builder.Append($"{(disableType ? "" : Resources.AvaError_ToStringInformation)}{err.Prefix}: {err.Message}\r\n");
                        break;
                    case ErrorType.Warning:
                        if (!shortVersion)
                            builder.Append($"{(disableType ? "" : Resources.AvaError_ToStringWarning)}{err.Prefix}: {err.Message}\r\n");
                        else
                            warningsCount++;
                        break;
                    case ErrorType.Error:
                        builder.Append($"{(disableType ? "" : Resources.AvaError_ToStringError)}{err.Prefix}: {err.Message}\r\n");
                        break;
                    case ErrorType.Fatal:
                        builder.Append($"{(disableType ? "" : Resources.AvaError_ToStringFatal)}{err.Prefix}: {err.Message}\r\n");
                        break;
                }
            }

            // & binds tighter than &&, so the warning count is appended only when both
            // shortVersion and disableType are true.
            if (shortVersion && warningsCount > 0 & disableType)
            {
                builder.Append(string.Format(LanbeVio.Properties.Resources.AvaError_ToStringXWarnings, warningsCount));
            }

            return builder.ToString();
        }

        #endregion Error - Print

        #region Error - On__

        /// <summary>
        /// Entries with an empty message and debug warnings are dropped here; the collection's Add
        /// also drops duplicates by Index.
        /// </summary>
        public void OnError(ErrorData val)
        {
            if (string.IsNullOrEmpty(val.Message))
                return;

            if (val.Type == ErrorType.DebugWarning)
                return;

            ErrorList.Add(val);
        }

        /// <summary>
        /// Only e.Message is recorded; a null exception is ignored, and fatal defaults to true.
        /// </summary>
        public void OnError(Exception e, string prefix = "", bool fatal = true)
        {
            if (e == null)
                return;

            OnError(prefix, fatal ? ErrorType.Fatal : ErrorType.Error, e.Message);
        }

        public void OnError(string prefix, ErrorType type, string message, params object[] args)
        {
            OnError(prefix, null, type, message, args);
        }

        /// <summary>
        /// With null or no args the message is stored unformatted, so braces survive; with args a
        /// formatting exception is swallowed by the empty catch and the entry is lost.
        /// </summary>
        public void OnError(string prefix, string prefix2, ErrorType type, string message, params object[] args)
        {
            if (string.IsNullOrEmpty(message))
                return;

            if (type == ErrorType.DebugWarning)
                return;

            try
            {
                ErrorList.Add((args == null || args.Length == 0)
                    ? new ErrorData(prefix, type, message, false, prefix2)
                    : new ErrorData(prefix, type, string.Format(message, args), false, prefix2));
            }
            catch
            {
            }
        }

        /// <summary>
        /// If GetFileName throws, the entry is still added with an empty prefix.
        /// </summary>
        public void OnErrorFile(string filePath, ErrorType type, string message, params object[] args)
        {
            string fileName;
            try
            {
                fileName = System.IO.Path.GetFileName(filePath);
            }
            catch
            {
                fileName = "";
            }

            OnError(fileName, type, message, args);
        }

        public virtual void OnInformation(string prefix, string message, params object[] args)
        {
            OnError(prefix, ErrorType.Information, message, args);
        }

        /// <summary>
        /// Entries are marked IsXml, so PrintToString skips them; empty messages are not checked
        /// here but the collection's Add rejects them.
        /// </summary>
        public void OnErrorXml(string prefix, ErrorType type, string message, params object[] args)
        {
            if (type == ErrorType.DebugWarning)
                return;

            ErrorData err = (args.Length == 0)
                ? new ErrorData(prefix, type, message, true, null)
                : new ErrorData(prefix, type, string.Format(message, args), true, null);

            err.Prefix = prefix;

            ErrorList.Add(err);
        }

        /// <summary>
        /// Records a warning naming the unknown element and, when present, its parent, under the
        /// file name; any exception is swallowed.
        /// </summary>
        public void AddUnknownNodeError(XElement el, string filePath)
        {
            try
            {
                OnError(System.IO.Path.GetFileName(filePath), ErrorType.Warning, el.Parent != null
                    ? string.Format(Resources.AvaError_UnknownXmlNodeXinParentY, el.Name, el.Parent.Name)
                    : string.Format(Resources.AvaError_UnknownXmlNodeX, el.Name));
            }
            catch (Exception)
            {
                //just swallow that
            }
        }

        public void AddUnknownNodeErrorDebug(XElement el, string filePath)
        {
            try
            {
                OnError(System.IO.Path.GetFileName(filePath), ErrorType.DebugWarning, el.Parent != null
                    ? string.Format(Resources.AvaError_UnknownXmlNodeXinParentY, el.Name, el.Parent.Name)
                    : string.Format(Resources.AvaError_UnknownXmlNodeX, el.Name));
            }
            catch (Exception)
            {
                //just swallow that
            }
        }

        /// <summary>
        /// Entries whose Index already exists here are dropped by the collection's Add; the source
        /// is cleared either way.
        /// </summary>
        public void InsertErrorsFromAe(AvaError ae)
        {
            foreach (var data in ae.ErrorList)
            {
                ErrorList.Add(data);
            }

            ae.Clear();
        }

        #endregion Error - On__

        public void Clear()
        {
            ErrorList.Clear();
        }

        /// <summary>
        /// A temporary AvaError holds only ValidationError entries of type Error or Fatal that are
        /// not auto-correctable; their text is appended to the box and logged under the temporary
        /// title.
        /// </summary>
        public void PrintNonCorrectableValidationErrors(DataControl dc, TextBox tb)
        {
            AvaError nonCorrectableErrors = new AvaError("Print-Error-Permanent");

            foreach (ErrorData ed in ErrorList)
            {
                ValidationError ve;
                if ((ve = ed as ValidationError) != null)
                    if ((ve.Type == ErrorType.Error || ve.Type == ErrorType.Fatal) && !ve.IsAutoCorrectable)
                        nonCorrectableErrors.ErrorList.Add(ed);
            }

            nonCorrectableErrors.PrintErrorToCustomTextBoxAll(dc, tb, true);
        }

        public void PrintErrorToCustomTextBoxAll(DataControl dc, TextBox tb) => PrintErrorToCustomTextBoxAll(dc, tb, false);

        /// <summary>
        /// The box is made visible first, since it may be hidden; the same text is written to the
        /// log under Title.
        /// </summary>
        public void PrintErrorToCustomTextBoxAll(DataControl dc, TextBox tb, bool append)
        {
            string text = PrintToString(false, false);

            tb.Visible = true;

            if (append)
                tb.AppendText(text);
            else
                tb.Text = text;

            dc.WriteLog(text, Title);
        }

        #endregion Error - Methods

        #endregion Error - Class

        #region Interactions

        #region ExternalHandling

        /// <summary>
        /// The callback is kept for its Dc, used by the report preview; calling this twice
        /// subscribes the handlers twice.
        /// </summary>
        public void InitExternalHandlingForm(AeFormCallback afc)
        {
            _afc = afc;
            afc.ReportButtonPressed += ButtonReportOnClick;
            afc.CancelButtonPressed += ButtonCancelOnClick;
        }

        /// <summary>
        /// Does nothing for an empty list, otherwise builds an error protocol from all entries and
        /// opens its preview.
        /// </summary>
        private void ButtonReportOnClick(object sender, EventArgs e)
        {
            if (ErrorList.Count == 0) return;

            ReportHandler.LaunchReportPreview(_afc.Dc, ReportHandler.PrintErrorProtocol(_afc.Dc,
                Resources.AvaError_TitleErrorProtocol + " - " + Title, ErrorList.ToList<IErrorContent>(),
                _afc.Dc.Config, this), "Protokoll");
        }

        /// <summary>
        /// Cancels the shared source, so every AvaError that got it through CreateOperation or
        /// InitCancelPossibility sees the request.
        /// </summary>
        private void ButtonCancelOnClick(object sender, EventArgs e)
        {
            Cts?.Cancel();
        }

        #endregion ExternalHandling

        /// <summary>
        /// Any value not listed maps to Error.
        /// </summary>
        public static MsgTypeId ErrorTypeToProgressMessage(ErrorType et)
        {
            switch (et)
            {
                case ErrorType.DebugWarning:
                    return MsgTypeId.DebugWarning;
                case ErrorType.Information:
                    return MsgTypeId.Information;
                case ErrorType.Warning:
                    return MsgTypeId.Warning;
                case ErrorType.Error:
                    return MsgTypeId.Error;
                case ErrorType.Fatal:
                    return MsgTypeId.Fatal;
                default:
                    return MsgTypeId.Error;
            }
        }

        #region Progress

        /// <summary>
        /// Unlike the framework's Progress, this raises ProgressChanged directly on the reporting
        /// thread; handlers read the report from Value on the sender, and non-AeProgress values
        /// raise no event.
        /// </summary>
        public class Progress<T> : IProgress<T>
        {
            public AeProgress Value;

            public event EventHandler ProgressChanged;

            public void Report(T value)
            {
                Value = value as AeProgress;
                if (Value != null && ProgressChanged != null)
                    ProgressChanged(this, EventArgs.Empty);
            }
        }

        #endregion Progress

        public bool HasWarning() { return ErrorList.Any(x => x.Type == ErrorType.Warning); }

        #endregion Interactions
    }

    #region Additional Classes

    /// <summary>
    /// One progress notification: either a percent step with Id Progress or a typed message with an
    /// optional prefix.
    /// </summary>
    public class AeProgress
    {
        public int Percentage;
        public MsgTypeId Id;

        public string Prefix;
        public string Message;

        /// <summary>
        /// Example: Id Warning, Prefix "Pos 1", Message "x" gives the warning label followed by
        /// "Pos 1 - x"; DebugWarning joins label, prefix and message with no separator, and
        /// Progress adds no label.
        /// </summary>
        public string DisplayMessage
        {
            get
            {
                var sb = new StringBuilder();

                switch (Id)
                {
                    case MsgTypeId.Fatal:
                        sb.Append(Resources.AvaError_ToStringFatal);
                        break;
                    case MsgTypeId.Error:
                        sb.Append(Resources.AvaError_ToStringError);
                        break;
                    case MsgTypeId.Warning:
                        sb.Append(Resources.AvaError_ToStringWarning);
                        break;
                    case MsgTypeId.Information:
                        sb.Append(Resources.AvaError_ToStringInformation);
                        break;
                    case MsgTypeId.DebugWarning:
                        return Resources.AvaError_ToStringDebug + Prefix + Message;
                }
                if (!string.IsNullOrEmpty(Prefix))
                {
                    sb.Append(Prefix);
                    sb.Append(" - ");
                }
                sb.Append(Message);

                return sb.ToString();
            }
        }

        /// <summary>
        /// Leaves Prefix null, which DisplayMessage treats like an empty prefix.
        /// </summary>
        public AeProgress(string msg, int progress)
        {
            Id = MsgTypeId.Progress;
            Message = msg;
            Percentage = progress;
        }

        public AeProgress(MsgTypeId id, string msg, string prefix = "")
        {
            Id = id;
            Message = msg;
            Prefix = prefix;
        }
    }

    /// <summary>
    /// Relays the Click of two buttons on any form as events, so AvaError can react without knowing
    /// the form.
    /// </summary>
    public class AeFormCallback
    {
        public event EventHandler ReportButtonPressed;
        public event EventHandler CancelButtonPressed;

        public AeFormCallback(DataControl dc, Button buttonCancel, Button buttonReport)
        {
            Dc = dc;

            buttonCancel.Click += ButtonCancelOnClick;
            buttonReport.Click += ButtonReportOnClick;
        }

        /// <summary>
        /// Read by AvaError to pass to the report preview.
        /// </summary>
        internal DataControl Dc;

        private void ButtonReportOnClick(Object sender, EventArgs e)
        {
            ReportButtonPressed?.Invoke(this, e);
        }

        private void ButtonCancelOnClick(object sender, EventArgs e)
        {
            CancelButtonPressed?.Invoke(this, e);
        }
    }

    #endregion Additional Classes
}
