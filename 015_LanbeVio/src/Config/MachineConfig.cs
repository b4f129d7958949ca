/*
 * Holds per-machine settings that XmlSerializer writes and reads as one MachineConfig file. It
 * also has static helpers that turn a form's or splitter's placement into a comma-separated string
 * and back. SaveFormLocationAndSize records the window bounds, monitor name, DPI, working area, a
 * detected snap position and the DWM frame margins. LoadFormLocationAndSize parses that string or
 * a shorter layout, picks a screen, rescales by the DPI ratio, re-snaps or clamps, and then sets
 * location, size and maximized state. The splitter pair does the same for SplitterDistance with a
 * DPI suffix, the color-dialog helpers keep 16 Win32 color values in CustomDialogStorage, and the
 * recent-project methods keep RecentProjects unique per file path and sorted newest first.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using System;
using LanbeVio.AvaText.DevX;
using LanbeVio.Config.Output;
using LanbeVio.Config.Settings;
using LanbeVio.DataTypes.Project.Kenndaten;
using LanbeVio.Logics;
using LanbeVio.UiControls;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Size = System.Drawing.Size;
using static LanbeVio.Logics.LogicProjectIndex;
using TestSchutzNet;
using DevExpress.XtraPrinting;
using DevExpress.XtraRichEdit;
using DevExpress.Office.Utils;
using DevExpress.XtraEditors;

namespace LanbeVio.Config
{
    [Serializable]
    public class MachineConfig : ConfigClass
    {
        /// <summary>
        /// Number of custom color slots kept in CustomDialogStorage. GetStoredFrameMargins also
        /// compares a placement string's field count with it, since a full placement string has 16
        /// fields.
        /// </summary>
        private const int ColorDialogCustomColorCount = 16;
        /// <summary>
        /// Snap position of a window within its screen's working area. The member name is written
        /// as text into the placement string and read back with Enum.TryParse, so renaming a member
        /// makes stored values with the old name fall back to None.
        /// </summary>
        private enum FormDockStatus
        {
            None,
            Left,
            Right,
            Top,
            Bottom,
            TopLeft,
            TopRight,
            BottomLeft,
            BottomRight,
            Fill
        }

        /// <summary>
        /// Comma-separated list of custom color values, stored under this XML element name.
        /// SerializeColorDialogCustomColors always writes exactly 16 invariant-culture integers,
        /// and InitializeRemainingValues rewrites any stored value into that form.
        /// </summary>
        [XmlElement("customdialog_storage")]
        public string CustomDialogStorage { get; set; }
        /// <summary>
        /// Most recently opened projects. AddOrUpdateRecentProject replaces this list with a new
        /// instance that is sorted newest first and unique by project file path, so code holding
        /// the old list reference will not see later updates.
        /// </summary>
        public List<RecentProjectEntry> RecentProjects = new List<RecentProjectEntry>();

        public ProgramModule LastSelectedModul;

        /// <summary>
        /// XmlSerializer stores each public property and field of this class under its member name,
        /// so renaming one of these members leaves its saved value unread on the next load.
        /// </summary>
        public string WsFormAkz { get; set; }
        public string WsFormAvaRulDefinition { get; set; }
        public string WsFormAbrePositionNew { get; set; }
        public string WsFormBackupRestore { get; set; }
        public string WsFormContactDbMain { get; set; }
        public string WsFormContactDbSelectContact { get; set; }
        public string WsFromCopyPositionNew { get; set; }
        public string WsFormCurrencyDefinition { get; set; }
        public string WsFormElementKorrektur { get; set; }
        public string WsFormElementBrowser { get; set; }
        public string WsFormElementFreeFormula { get; set; }
        public string WsFormElementUebersicht { get; set; }

        public string WsFormErrorProtocol { get; set; }



        public string WsFormElemente { get; set; }
        public string WsFormGaebImport { get; set; }
        public string WsFormGaebImportDetails { get; set; }
        public string WsFormGaebImportAddText { get; set; }
        public string WsFormGewerke { get; set; }
        public string WsFormHauptgruppe { get; set; }
        public string WsFormKontrollsumme { get; set; }
        public string WsFormLangtext { get; set; }
        public string WsFormLanguageDefinition { get; set; }
        public string WsFormLeistungsbuchOverview { get; set; }
        public string WsFormLeistungsteile { get; set; }
        public string WsFormLzEdit { get; set; }
        public string WsFormMain { get; set; }
        public string WsFormNeuePosition { get; set; }
        public string WsFormNeuePositionTranslation { get; set; }
        public string WsFormObergruppe { get; set; }
        public string WsFormKgOverview { get; set; }
        public string WsFormKgFile { get; set; }
        public string WsFormKostenschaetzungExport { get; set; }
        public string WsFormMbMain { get; set; }
        public string WsFormMbEditHgOg { get; set; }
        public string WsFormMbLine { get; set; }
        public string WsFormMbEditHgOgAbre { get; set; }
        public string WsFormMbLineAbre { get; set; }
        public string WsFormNachlassVerwaltung { get; set; }
        public string WsFormParameterlisten { get; set; }
        public string WsFormParametersets { get; set; }
        public string WsFormParGldImport { get; set; }
        public string WsFormPosAdoption { get; set; }
        public string WsFormPosAuswahl { get; set; }
        public string WsFormPosOptionen { get; set; }
        public string WsFormPosSearch { get; set; }
        public string WsFormPostextFilter { get; set; }
        public string WsFormPositionsluecken { get; set; }
        public string WsFormPreiseingabeProtokoll { get; set; }
        public string WsFormPreisHistory { get; set; }
        public string WsFormPreisHistoryEntry { get; set; }
        public string WsFormPreisHistoryManageProjectBieter { get; set; }
        public string WsFormPreistabelle { get; set; }
        public string WsFormPreistabellenVerwaltung { get; set; }
        public string WsFormPreistabellenImportStandardkalkulationsdaten { get; set; }
        public string WsFormPreisumrechnung { get; set; }
        public string WsFormPrintPreview { get; set; }
        public string WsFormProjectOpen { get; set; }
        public string WsFormProjektdaten { get; set; }
        public string WsFormRechnungRestriction { get; set; }
        public string WsFormResourceFiles { get; set; }
        public string WsFormSeitenumbruch { get; set; }
        public string WsFormSpiegelAuswertung { get; set; }
        public string WsFormSpiegelPreiseingabe { get; set; }
        public string WsFormSpiegelKriterienDefinition { get; set; }
        public string WsFormSpiegelKriterienLangtext { get; set; }
        public string WsFormSpiegelKriterienPunkteeingabe { get; set; }
        public string WsFormSpiegelVariantenMengen { get; set; }
        public string WsFormSuchen { get; set; }
        public string WsFormTranslation { get; set; }
        public string WsFormTranslationHgOg { get; set; }
        public string WsFormTranslationPrintTexts { get; set; }
        public string WsFormVarDef { get; set; }
        public string WsFormVarZus { get; set; }
        public string WsFormVarSpiegel { get; set; }
        public string WsFormZzEingabe { get; set; }
        public string WsFormTaxEingabe { get; set; }
        public string WsFormTextVariableEingabe { get; set; }
        public string WsFormLvExport { get; set; }
        public string WsFormLeistungsbuch { get; set; }
        public string WsFormBauzeitplan { get; set; }
        public string WsFormKennwertParameter { get; set; }
        public string WsFormSiGe { get; set; }
        public string WsFormSiGeDetails { get; set; }
        public string WsFormSiGeMassnahmenBeauftragen { get; set; }
        public string WsFormSiGeBauteile { get; set; }
        public string WsFormCalculationMain { get; set; }
        public string WsFormCalculationPrintOptions { get; set; }
        public string WsFormCalculationK7 { get; set; }
        public string WsFormCalculationK7EditLine { get; set; }
        public string WsFormCalculationK7NewLine { get; set; }
        public string WsFormCalculationPrintProtocol { get; set; }
        public string WsFormK7Import { get; set; }
        public string WsFormK3Dpnk { get; set; }
        public string WsFormCalculationOptions { get; set; }
        public string WsFormAzEdit { get; set; }

        public string WsFormZusatzauftrag { get; set; }


        public string WsFormAufschlagAbschlag { get; set; }
        public string WsFormAbrechnungsmengen { get; set; }
        public string WsFormAbreKenndaten { get; set; }

        public string WsFormKostenmengenauswertung { get; set; }

        public string WsFormKostentraeger { get; set; }
        public string WsFormBkIndexManager { get; set; }
        public string WsFormBkIndexNew { get; set; }

        public string WsFormBkiPreisumrechung { get; set; }

        // Settings
        public LbBrowserState LbElementPosBrowserState = new LbBrowserState();
        /// <summary>
        /// Each browser state is created here, so a config file lacking the element still leaves a
        /// non-null instance.
        /// </summary>
        public LbBrowserState LbStandardBrowserState = new LbBrowserState();
        public LbBrowserState LbTemplateBrowserState = new LbBrowserState();
        public LbBrowserState LbTranslationBrowserState = new LbBrowserState();
        public LbBrowserState LbSiGePosBrowserState = new LbBrowserState();

        public DevXEditorSettings LangtextEditorSettings = new DevXEditorSettings();



        // Form States
        public string WsRichEditMain { get; set; }

        /// <summary>
        /// Public fields take part in XML serialization just like the properties above, so these
        /// strings are stored the same way.
        /// </summary>
        public string SlFormPosSelection;
        public string SlFormElementNew;
        public string SlFormNachlassVerwaltung;
        public string SlSiGeVorlageMain;
        public string SlFormMainSpiegel;
        public string SlSiGeBauzeit;
        public string SlFormPositionsluecken;
        public string SlFormMbMain;
        public string SlControlAbreAmBl;


        // Other very temporary storage
        public int PositionsLueckeLastCreatedType;

        #region MosForms


        /// <summary>
        /// Writes the form's placement as 16 comma-separated fields: maximized flag, X, width, Y,
        /// height, DPI, screen device name, the working area's left, top, width and height, the
        /// dock status name, and the frame margins left, top, right and bottom. A maximized form
        /// stores its RestoreBounds, so its normal size comes back after restore.
        /// LoadFormLocationAndSize and its helpers read the fields by these positions, so the order
        /// must stay as is.
        /// </summary>
        public static void SaveFormLocationAndSize(AvaForm fo, out string param)
        {
            Screen currentScreen = Screen.FromControl(fo);
            Rectangle workingArea = currentScreen.WorkingArea;
            Rectangle visibleBounds = fo.WindowState == FormWindowState.Maximized
                ? fo.RestoreBounds
                : fo.Bounds;
            Rectangle outerBounds = visibleBounds;
            Padding frameMargins = Padding.Empty;

            // Frame bounds are only queried for a non-maximized window. For a maximized one the
            // stored margins stay empty and dock detection uses the restore bounds.
            if (fo.WindowState != FormWindowState.Maximized && TryGetExtendedFrameBounds(fo, out Rectangle extendedFrameBounds))
            {
                outerBounds = extendedFrameBounds;
                frameMargins = GetFrameMargins(visibleBounds, outerBounds);
            }

            int formX = visibleBounds.X;
            int formY = visibleBounds.Y;
            int w = visibleBounds.Width;
            // The stored height excludes the amount FormUtils.GetInlineBannerFormExpansionHeight
            // reports for this form and is floored at 0.
            int h = Math.Max(0, visibleBounds.Height - FormUtils.GetInlineBannerFormExpansionHeight(fo));
            int isMaximized = 0;
            // DPI falls back from the monitor's effective DPI to the form's own DPI and then to
            // 96. The stored value is therefore always positive, and Load can divide by it.
            int storedDpi = GetScreenDpi(currentScreen);
            if (storedDpi <= 0)
            {
                storedDpi = fo.GetCurrentDpi();
            }
            if (storedDpi <= 0)
            {
                storedDpi = 96;
            }

            string deviceName = currentScreen.DeviceName;

            if (fo.WindowState == FormWindowState.Maximized)
                isMaximized = 1;
            // When DWM bounds are available, dock status is judged on them. A snapped window's
            // visible frame, not its larger window rectangle, is what matches the halves and
            // quarters of the working area.
            FormDockStatus dockStatus = GetDockStatus(outerBounds, workingArea);

            param = $"{isMaximized},{formX},{w},{formY},{h},{storedDpi},{deviceName},{workingArea.Left},{workingArea.Top},{workingArea.Width},{workingArea.Height},{dockStatus},{frameMargins.Left},{frameMargins.Top},{frameMargins.Right},{frameMargins.Bottom}";
        }

        /// <summary>
        /// Restores a placement string produced by SaveFormLocationAndSize. An empty or too-short
        /// string centers the form on its parent and replaces param with the form's current
        /// placement, so the caller's variable always holds a valid string afterwards. Otherwise
        /// the stored size and position are rescaled from the stored DPI to the target screen's
        /// DPI. A stored dock status is re-applied to the target working area, any other position
        /// is clamped to that area, and size and maximized flag are applied only to resizable
        /// forms.
        /// </summary>
        public static void LoadFormLocationAndSize(AvaForm fo, ref string param, bool afterFormInit = true, Size? minimumRestoredSize = null)
        {
            if (string.IsNullOrEmpty(param))
            {
                fo.StartPosition = FormStartPosition.CenterParent;
                SaveFormLocationAndSize(fo, out param);
                return;
            }

            
            var paramStringArray = param.Split(',');
            if (paramStringArray.Length < 4)
            {
                fo.StartPosition = FormStartPosition.CenterParent;
                SaveFormLocationAndSize(fo, out param);
                return;
            }

            // Non-numeric text in the first five fields makes Convert.ToInt32 throw here. After
            // this call, index 0 is the maximized flag, 1 is X, 2 is width, 3 is Y and 4 is
            // height, whatever layout was stored.
            var parameter = ParseFormLocationAndSizeParts(paramStringArray);

            // Check if is maximized saved or not; if not, keep default (normal)
            if (parameter[0] != 1)
                parameter[0] = 0;

            // Negative widths and heights are raised to 0 before any scaling.
            if (parameter[2] < 0)
                parameter[2] = 0;
            if (parameter[4] < 0)
                parameter[4] = 0;

            var (width, height) = (parameter[2], parameter[4]);
            var location = new Point(parameter[1], parameter[3]);

            // A string with a device-name field uses it to find the screen. A string without one
            // picks the screen for the stored location.
            var screen = ResolveTargetScreen(paramStringArray.Length >= 7 ? paramStringArray[6] : null, location);
            var storedWorkingArea = GetStoredWorkingArea(paramStringArray, screen);
            var dockStatus = GetStoredDockStatus(paramStringArray);

            var storedDpi = 0;
            var targetDpi = screen != null ? GetScreenDpi(screen) : fo.GetCurrentDpi();
            if (targetDpi <= 0)
            {
                targetDpi = 96;
            }

            // Scaling happens only when a positive stored DPI is present. Example: width 800
            // stored at 96 DPI on a 144 DPI target becomes (int)(800 / 96 * 144 + 0.5) = 1200.
            // Without a DPI field the raw pixels are kept, and storedDpi stays 0, so the frame
            // margins are not rescaled either.
            if (paramStringArray.Length >= 6 && int.TryParse(paramStringArray[5], out storedDpi) && storedDpi > 0)
            {
                location = ScaleLocationToTargetScreen(location, storedWorkingArea, screen, storedDpi, targetDpi);
                width = (int)(width / (float)storedDpi * targetDpi + 0.5f);
                height = (int)(height / (float)storedDpi * targetDpi + 0.5f);
            }

            var storedFrameMargins = GetStoredFrameMargins(paramStringArray, storedDpi, targetDpi);

            // Forms with one of the four fixed border styles keep their designed size; only their
            // location is restored.
            bool canResize = !IsFixedSizeForm(fo);

            // When no target screen was resolved, the stored location is ignored and the form is
            // centered on its parent.
            if (screen == null)
            {
                fo.StartPosition = FormStartPosition.CenterParent;
            }
            else
            {
                // A snapped window is rebuilt from the current working area rather than from
                // stored pixels, so it fills the same half or quarter even if the screen's
                // resolution changed. The frame margins then widen the snapped area back out to
                // the window rectangle.
                if (canResize && dockStatus != FormDockStatus.None)
                {
                    var dockedBounds = GetDockedBounds(screen.WorkingArea, dockStatus);
                    var visibleBounds = GetWindowBoundsForVisibleFrame(fo, dockedBounds, storedFrameMargins);
                    location = visibleBounds.Location;
                    width = visibleBounds.Width;
                    height = visibleBounds.Height;
                }
                else
                {
                    var effectiveWidth = width;
                    var effectiveHeight = height;

                    // For a fixed-size form the clamp uses its current size converted from the
                    // form's DPI to the target DPI, because the stored size will not be applied to
                    // it.
                    if (!canResize)
                    {
                        int formDpi = fo.GetCurrentDpi();
                        if (formDpi <= 0)
                        {
                            formDpi = 96;
                        }

                        effectiveWidth = ScaleLength(fo.Width, formDpi, targetDpi);
                        effectiveHeight = ScaleLength(fo.Height, formDpi, targetDpi);
                    }

                    // Clamping keeps the top-left corner inside the working area and, where the
                    // window fits, its right and bottom edges too.
                    location = ClampLocationToScreen(location, effectiveWidth, effectiveHeight, screen);
                }

                fo.Location = location;
            }

            if (canResize)
            {
                fo.Size = new Size(width, height);

                // Maximize is set after Size, so the restored size is the form's normal bounds
                // when it later leaves the maximized state.
                if (parameter[0] == 1)
                    fo.WindowState = FormWindowState.Maximized;
            }

            // Continue with default for next time
            if (!afterFormInit)
            {
                // When afterFormInit is false, a Manual start position keeps the location set
                // above from being replaced by a computed start position when the form is shown.
                // Without a screen the form stays centered on its parent.
                if (screen == null)
                {
                    fo.StartPosition = FormStartPosition.CenterParent;
                }
                else
                {
                    fo.StartPosition = FormStartPosition.Manual;
                }
            }
        }

        /// <summary>
        /// Normalizes the leading fields into the five-value order maximized, X, width, Y, height.
        /// Four fields are X, width, Y, height with no flag, so 0 is prepended. Five fields whose
        /// last value is 0 or 1 are read as X, width, Y, height followed by the flag and reordered;
        /// for example "10,800,20,600,1" yields {1,10,800,20,600}. Any other length already starts
        /// with the flag.
        /// </summary>
        private static int[] ParseFormLocationAndSizeParts(string[] paramStringArray)
        {
            if (paramStringArray.Length == 4)
            {
                var legacyParameter = Array.ConvertAll(paramStringArray.Take(4).ToArray(), Convert.ToInt32);
                return new[] { 0, legacyParameter[0], legacyParameter[1], legacyParameter[2], legacyParameter[3] };
            }

            var parameter = Array.ConvertAll(paramStringArray.Take(5).ToArray(), Convert.ToInt32);
            if (paramStringArray.Length == 5 && IsBoolInt(parameter[4]))
            {
                return new[] { parameter[4], parameter[0], parameter[1], parameter[2], parameter[3] };
            }

            return parameter;
        }

        /// <summary>
        /// Used to tell a trailing maximized flag from a height value in the five-field layout.
        /// </summary>
        private static bool IsBoolInt(int value)
        {
            return value == 0 || value == 1;
        }

        /// <summary>
        /// Compares bounds with the full working area and then with its halves and quarters, each
        /// within 2 pixels per edge, and returns the first match. Halves split with integer
        /// division and give the odd pixel to the right or bottom part: for a working area 1921
        /// wide at Left 0, Left is 960 wide and Right starts at 960 with width 961. GetDockedBounds
        /// builds the same rectangles, so a detected status restores to the same area.
        /// </summary>
        private static FormDockStatus GetDockStatus(Rectangle bounds, Rectangle workingArea)
        {
            if (Approximately(bounds, workingArea))
                return FormDockStatus.Fill;

            var leftHalf = new Rectangle(workingArea.Left, workingArea.Top, workingArea.Width / 2, workingArea.Height);
            if (Approximately(bounds, leftHalf))
                return FormDockStatus.Left;

            var rightHalf = new Rectangle(workingArea.Left + workingArea.Width / 2, workingArea.Top, workingArea.Width - workingArea.Width / 2, workingArea.Height);
            if (Approximately(bounds, rightHalf))
                return FormDockStatus.Right;

            var topHalf = new Rectangle(workingArea.Left, workingArea.Top, workingArea.Width, workingArea.Height / 2);
            if (Approximately(bounds, topHalf))
                return FormDockStatus.Top;

            var bottomHalf = new Rectangle(workingArea.Left, workingArea.Top + workingArea.Height / 2, workingArea.Width, workingArea.Height - workingArea.Height / 2);
            if (Approximately(bounds, bottomHalf))
                return FormDockStatus.Bottom;

            var topLeft = new Rectangle(workingArea.Left, workingArea.Top, workingArea.Width / 2, workingArea.Height / 2);
            if (Approximately(bounds, topLeft))
                return FormDockStatus.TopLeft;

            var topRight = new Rectangle(workingArea.Left + workingArea.Width / 2, workingArea.Top, workingArea.Width - workingArea.Width / 2, workingArea.Height / 2);
            if (Approximately(bounds, topRight))
                return FormDockStatus.TopRight;

            var bottomLeft = new Rectangle(workingArea.Left, workingArea.Top + workingArea.Height / 2, workingArea.Width / 2, workingArea.Height - workingArea.Height / 2);
            if (Approximately(bounds, bottomLeft))
                return FormDockStatus.BottomLeft;

            var bottomRight = new Rectangle(workingArea.Left + workingArea.Width / 2, workingArea.Top + workingArea.Height / 2, workingArea.Width - workingArea.Width / 2, workingArea.Height - workingArea.Height / 2);
            if (Approximately(bounds, bottomRight))
                return FormDockStatus.BottomRight;

            return FormDockStatus.None;
        }

        /// <summary>
        /// True when left, top, width and height each differ by at most tolerance pixels (2 by
        /// default), so a snapped window a pixel or two off still counts as docked.
        /// </summary>
        private static bool Approximately(Rectangle a, Rectangle b, int tolerance = 2)
        {
            return Math.Abs(a.Left - b.Left) <= tolerance &&
                   Math.Abs(a.Top - b.Top) <= tolerance &&
                   Math.Abs(a.Width - b.Width) <= tolerance &&
                   Math.Abs(a.Height - b.Height) <= tolerance;
        }

        /// <summary>
        /// Reads the working area saved with the placement from indices 7 to 10 when all of them
        /// parse and width and height are positive. Otherwise it falls back to the target screen's
        /// current working area. Without a screen it returns Rectangle.Empty, which makes
        /// ScaleLocationToTargetScreen return the location unchanged.
        /// </summary>
        private static Rectangle GetStoredWorkingArea(string[] paramStringArray, Screen screen)
        {
            if (paramStringArray.Length >= 11 &&
                int.TryParse(paramStringArray[7], out int left) &&
                int.TryParse(paramStringArray[8], out int top) &&
                int.TryParse(paramStringArray[9], out int width) &&
                int.TryParse(paramStringArray[10], out int height) &&
                width > 0 && height > 0)
            {
                return new Rectangle(left, top, width, height);
            }

            return screen?.WorkingArea ?? Rectangle.Empty;
        }

        /// <summary>
        /// Index 11 holds the dock status name. A missing or unknown value yields None, so the form
        /// is clamped instead of snapped.
        /// </summary>
        private static FormDockStatus GetStoredDockStatus(string[] paramStringArray)
        {
            if (paramStringArray.Length >= 12 && Enum.TryParse(paramStringArray[11], out FormDockStatus status))
                return status;

            return FormDockStatus.None;
        }

        /// <summary>
        /// Reads frame margins from indices 12 to 15, which needs the full 16-field string and
        /// non-negative values. It rescales them when stored and target DPI differ; for example, 7
        /// px at 96 DPI moved to 144 DPI gives (int)(7 / 96 * 144 + 0.5) = 11. Returns null when
        /// the margins are absent, and GetWindowBoundsForVisibleFrame then measures the form's
        /// current margins instead.
        /// </summary>
        private static Padding? GetStoredFrameMargins(string[] paramStringArray, int storedDpi, int targetDpi)
        {
            if (paramStringArray.Length < ColorDialogCustomColorCount ||
                !int.TryParse(paramStringArray[12], out int left) ||
                !int.TryParse(paramStringArray[13], out int top) ||
                !int.TryParse(paramStringArray[14], out int right) ||
                !int.TryParse(paramStringArray[15], out int bottom) ||
                left < 0 || top < 0 || right < 0 || bottom < 0)
            {
                return null;
            }

            if (storedDpi > 0 && targetDpi > 0 && storedDpi != targetDpi)
            {
                left = ScaleLength(left, storedDpi, targetDpi);
                top = ScaleLength(top, storedDpi, targetDpi);
                right = ScaleLength(right, storedDpi, targetDpi);
                bottom = ScaleLength(bottom, storedDpi, targetDpi);
            }

            return new Padding(left, top, right, bottom);
        }

        /// <summary>
        /// Converts a pixel length between DPI values, rounding half up for non-negative values.
        /// Every caller passes a positive sourceDpi.
        /// </summary>
        private static int ScaleLength(int value, int sourceDpi, int targetDpi)
        {
            return (int)(value / (float)sourceDpi * targetDpi + 0.5f);
        }

        /// <summary>
        /// Keeps the window's offset from the working area's top-left, rescales that offset to the
        /// target DPI and re-anchors it at the target working area. Example: stored area Left 1920,
        /// X 2020, 96 to 120 DPI, target area Left 0. The offset 100 becomes 125, so X is 125. A
        /// screen that has moved within the virtual desktop therefore still gets the window placed
        /// on it.
        /// </summary>
        private static Point ScaleLocationToTargetScreen(Point location, Rectangle storedWorkingArea, Screen targetScreen, int storedDpi, int targetDpi)
        {
            if (targetScreen == null || storedWorkingArea == Rectangle.Empty)
            {
                return location;
            }

            var targetWorkingArea = targetScreen.WorkingArea;
            var relativeX = location.X - storedWorkingArea.Left;
            var relativeY = location.Y - storedWorkingArea.Top;
            var scaledX = targetWorkingArea.Left + (int)(relativeX / (float)storedDpi * targetDpi + 0.5f);
            var scaledY = targetWorkingArea.Top + (int)(relativeY / (float)storedDpi * targetDpi + 0.5f);

            return new Point(scaledX, scaledY);
        }

        /// <summary>
        /// Builds the rectangle for a dock status with the same integer splits as GetDockStatus.
        /// None returns Rectangle.Empty, but LoadFormLocationAndSize only calls this for other
        /// values.
        /// </summary>
        private static Rectangle GetDockedBounds(Rectangle workingArea, FormDockStatus dockStatus)
        {
            switch (dockStatus)
            {
                case FormDockStatus.Left:
                    return new Rectangle(workingArea.Left, workingArea.Top, workingArea.Width / 2, workingArea.Height);
                case FormDockStatus.Right:
                    return new Rectangle(workingArea.Left + workingArea.Width / 2, workingArea.Top, workingArea.Width - workingArea.Width / 2, workingArea.Height);
                case FormDockStatus.Top:
                    return new Rectangle(workingArea.Left, workingArea.Top, workingArea.Width, workingArea.Height / 2);
                case FormDockStatus.Bottom:
                    return new Rectangle(workingArea.Left, workingArea.Top + workingArea.Height / 2, workingArea.Width, workingArea.Height - workingArea.Height / 2);
                case FormDockStatus.TopLeft:
                    return new Rectangle(workingArea.Left, workingArea.Top, workingArea.Width / 2, workingArea.Height / 2);
                case FormDockStatus.TopRight:
                    return new Rectangle(workingArea.Left + workingArea.Width / 2, workingArea.Top, workingArea.Width - workingArea.Width / 2, workingArea.Height / 2);
                case FormDockStatus.BottomLeft:
                    return new Rectangle(workingArea.Left, workingArea.Top + workingArea.Height / 2, workingArea.Width / 2, workingArea.Height - workingArea.Height / 2);
                case FormDockStatus.BottomRight:
                    return new Rectangle(workingArea.Left + workingArea.Width / 2, workingArea.Top + workingArea.Height / 2, workingArea.Width - workingArea.Width / 2, workingArea.Height - workingArea.Height / 2);
                case FormDockStatus.Fill:
                    return workingArea;
                default:
                    return Rectangle.Empty;
            }
        }

        /// <summary>
        /// Expands a visible-frame rectangle by the frame margins to get the window rectangle to
        /// assign. It uses the stored margins when present and otherwise the margins the form has
        /// now.
        /// </summary>
        private static Rectangle GetWindowBoundsForVisibleFrame(AvaForm form, Rectangle visibleBounds, Padding? storedFrameMargins)
        {
            var frameMargins = storedFrameMargins ?? GetCurrentFrameMargins(form);

            return Rectangle.FromLTRB(
                visibleBounds.Left - frameMargins.Left,
                visibleBounds.Top - frameMargins.Top,
                visibleBounds.Right + frameMargins.Right,
                visibleBounds.Bottom + frameMargins.Bottom);
        }

        /// <summary>
        /// Margins are the gap between the form's Bounds and its DWM frame. Without a handle or a
        /// DWM result they are empty, and the docked rectangle is used as is.
        /// </summary>
        private static Padding GetCurrentFrameMargins(AvaForm form)
        {
            if (TryGetExtendedFrameBounds(form, out Rectangle extendedBounds))
            {
                return GetFrameMargins(form.Bounds, extendedBounds);
            }

            return Padding.Empty;
        }

        /// <summary>
        /// Each margin is how far visibleBounds lies inside windowBounds on that side, floored at
        /// 0. For example, window Left 100 and frame Left 107 give a left margin of 7.
        /// </summary>
        private static Padding GetFrameMargins(Rectangle windowBounds, Rectangle visibleBounds)
        {
            return new Padding(
                Math.Max(0, visibleBounds.Left - windowBounds.Left),
                Math.Max(0, visibleBounds.Top - windowBounds.Top),
                Math.Max(0, windowBounds.Right - visibleBounds.Right),
                Math.Max(0, windowBounds.Bottom - visibleBounds.Bottom));
        }

        /// <summary>
        /// DWM call used by TryGetExtendedFrameBounds. It returns an HRESULT, which is 0 on
        /// success.
        /// </summary>
        [DllImport("dwmapi.dll")]
        private static extern int DwmGetWindowAttribute(IntPtr hwnd, int dwAttribute, out RECT pvAttribute, int cbAttribute);

        /// <summary>
        /// Only the effective-DPI kind, value 0, is passed to GetDpiForMonitor.
        /// </summary>
        private enum MonitorDpiType
        {
            EffectiveDpi = 0
        }

        /// <summary>
        /// MonitorFromPoint and GetDpiForMonitor together give a screen's DPI in GetScreenDpi.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern IntPtr MonitorFromPoint(Point pt, uint dwFlags);

        [DllImport("shcore.dll")]
        private static extern int GetDpiForMonitor(IntPtr hmonitor, MonitorDpiType dpiType, out uint dpiX, out uint dpiY);

        /// <summary>
        /// Sequential layout matches the Win32 RECT that the DWM call fills, which holds edges
        /// rather than a width and height.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct RECT
        {
            public int Left;
            public int Top;
            public int Right;
            public int Bottom;
        }

        /// <summary>
        /// Attribute index for the extended frame bounds: the window's visible frame in screen
        /// coordinates, without the invisible resize borders.
        /// </summary>
        private const int DWMWA_EXTENDED_FRAME_BOUNDS = 9;

        /// <summary>
        /// Returns the form's DWM frame in screen coordinates. It returns false when the form has
        /// no handle yet, because reading Handle would otherwise create one. A failed call or an
        /// empty rectangle also counts as unavailable.
        /// </summary>
        private static bool TryGetExtendedFrameBounds(Form form, out Rectangle bounds)
        {
            bounds = Rectangle.Empty;

            if (form == null || form.IsDisposed || !form.IsHandleCreated)
            {
                return false;
            }

            var result = DwmGetWindowAttribute(form.Handle, DWMWA_EXTENDED_FRAME_BOUNDS, out RECT rect, Marshal.SizeOf<RECT>());
            if (result != 0)
            {
                return false;
            }

            var extendedBounds = Rectangle.FromLTRB(rect.Left, rect.Top, rect.Right, rect.Bottom);
            if (extendedBounds.Width <= 0 || extendedBounds.Height <= 0)
            {
                return false;
            }

            bounds = extendedBounds;
            return true;
        }

        /// <summary>
        /// Asks for the monitor nearest the screen's center point and returns its effective
        /// horizontal DPI. A null screen, a failed call or a DPI of 0 yields 96.
        /// </summary>
        private static int GetScreenDpi(Screen screen)
        {
            if (screen == null)
            {
                return 96;
            }

            var bounds = screen.Bounds;
            const uint MONITOR_DEFAULTTONEAREST = 0x00000002;
            var monitor = MonitorFromPoint(
                new Point(bounds.Left + bounds.Width / 2, bounds.Top + bounds.Height / 2),
                MONITOR_DEFAULTTONEAREST);

            if (monitor != IntPtr.Zero &&
                GetDpiForMonitor(monitor, MonitorDpiType.EffectiveDpi, out uint dpiX, out _) == 0 &&
                dpiX > 0)
            {
                return (int)dpiX;
            }

            return 96;
        }

        /// <summary>
        /// A stored device name is matched case-insensitively against the current screens. When
        /// that monitor is no longer attached, the primary screen, or else the first screen, is
        /// used. Without a name the screen is chosen from the stored location.
        /// </summary>
        private static Screen ResolveTargetScreen(string screenName, Point fallbackLocation)
        {
            if (!string.IsNullOrWhiteSpace(screenName))
            {
                var matchingScreen = Screen.AllScreens
                    .FirstOrDefault(s => string.Equals(s.DeviceName, screenName, StringComparison.OrdinalIgnoreCase));

                if (matchingScreen != null)
                {
                    return matchingScreen;
                }

                return Screen.PrimaryScreen ?? Screen.AllScreens.FirstOrDefault();
            }

            return Screen.FromPoint(fallbackLocation);
        }

        /// <summary>
        /// Limits the top-left corner so the window stays within the working area. maxX is the
        /// right edge minus the width, but never less than the area's Left. Example: area 0 to
        /// 1920, width 800 gives maxX 1120, so X 1500 becomes 1120 and X -50 becomes 0. A window
        /// wider than the area is pinned to Left.
        /// </summary>
        private static Point ClampLocationToScreen(Point location, int width, int height, Screen screen)
        {
            var workingArea = screen.WorkingArea;
            var maxX = Math.Max(workingArea.Left, workingArea.Right - Math.Max(1, width));
            var maxY = Math.Max(workingArea.Top, workingArea.Bottom - Math.Max(1, height));

            var clampedX = Math.Min(Math.Max(location.X, workingArea.Left), maxX);
            var clampedY = Math.Min(Math.Max(location.Y, workingArea.Top), maxY);

            return new Point(clampedX, clampedY);
        }

        /// <summary>
        /// The Sizable, SizableToolWindow and None border styles count as resizable; only the four
        /// Fixed styles return true.
        /// </summary>
        private static bool IsFixedSizeForm(Form form)
        {
            return form.FormBorderStyle == FormBorderStyle.FixedSingle ||
                   form.FormBorderStyle == FormBorderStyle.FixedDialog ||
                   form.FormBorderStyle == FormBorderStyle.Fixed3D ||
                   form.FormBorderStyle == FormBorderStyle.FixedToolWindow;
        }

        /// <summary>
        /// Checks whether the top-left corner of the specified form (its visible frame, if available) lies within the working area of any screen.
        /// </summary>
        /// <param name="form">requested form</param>
        public static bool IsOnScreen(Control form)
        {
            var screens = Screen.AllScreens;

            // With a handle, the DWM frame's top-left is tested. Left and Top include the
            // invisible border, so they can lie just outside the working area for a window placed
            // at a screen's edge.
            if (form is Form managedForm && TryGetExtendedFrameBounds(managedForm, out Rectangle visibleBounds))
            {
                return screens.Any(screen => screen.WorkingArea.Contains(visibleBounds.Location));
            }

            // Otherwise the control's own Left and Top are tested against each working area.
            return screens.Select(screen => new { screen, formTopLeft = new Point(form.Left, form.Top) })
                .Where(a => a.screen.WorkingArea.Contains(a.formTopLeft))
                .Select(a => a.screen)
                .Any();
        }

        #endregion
        #region Controls

        /// <summary>
        /// Stores the splitter distance together with the DPI it was measured at, for example
        /// "300,96".
        /// </summary>
        public static void SaveSplitterLocation(SplitContainer sc, out string param)
        {
            var currentDpi = GetCurrentControlDpi(sc);
            param = $"{sc.SplitterDistance},{currentDpi}";
        }

        /// <summary>
        /// Restores a string from SaveSplitterLocation. An empty string is replaced with the
        /// current distance. A DPI suffix rescales the distance: "300,96" on a 144 DPI form gives
        /// 450, while a string without a suffix is used unscaled. The result is clamped to what the
        /// panel minimums allow before it is assigned.
        /// </summary>
        public static void LoadSplitterLocation(SplitContainer sc, ref string param)
        {
            if (string.IsNullOrEmpty(param))
            {
                SaveSplitterLocation(sc, out param);
                return;
            }

            var parts = param.Split(',');
            var sdistance = ConvertUtils.StringToInt(parts[0]);

            if (parts.Length >= 2 && int.TryParse(parts[1], out var storedDpi) && storedDpi > 0)
            {
                var currentDpi = GetCurrentControlDpi(sc);
                sdistance = (int)(sdistance / (float)storedDpi * currentDpi + 0.5f);
            }

            sc.SplitterDistance = ClampSplitterDistance(sc, sdistance);

            // After the distance is set, an AvaSplitContainer receives the current scale, DPI
            // divided by 96 (1.5 at 144 DPI), as its baseline.
            if (sc is AvaSplitContainer avaSplitContainer)
            {
                var currentScale = GetCurrentControlDpi(sc) / 96f;
                avaSplitContainer.AcceptCurrentPanelHorizonAsBaseline(new SizeF(currentScale, currentScale));
            }
        }

        /// <summary>
        /// Prefers the enclosing AvaForm's DPI, then the DPI of a Graphics created from the
        /// control, then 96.
        /// </summary>
        private static int GetCurrentControlDpi(Control control)
        {
            if (control?.FindForm() is AvaForm avaForm)
            {
                var formDpi = avaForm.GetCurrentDpi();
                if (formDpi > 0)
                {
                    return formDpi;
                }
            }

            if (control != null && !control.IsDisposed)
            {
                // CreateGraphics creates the control's handle if it has none. The Graphics is
                // disposed when this block ends.
                using var graphics = control.CreateGraphics();
                var dpi = (int)(graphics.DpiX + 0.5f);
                if (dpi > 0)
                {
                    return dpi;
                }
            }

            return 96;
        }

        /// <summary>
        /// Keeps the distance between Panel1MinSize and the largest value that still leaves room
        /// for Panel2MinSize plus the splitter width. Example: vertical orientation, client width
        /// 600, splitter width 4 and Panel2MinSize 25 give a maximum of 571. If the container is
        /// too small for both minimums, Panel1MinSize is returned.
        /// </summary>
        private static int ClampSplitterDistance(SplitContainer sc, int splitterDistance)
        {
            if (sc == null || sc.IsDisposed)
            {
                return splitterDistance;
            }

            var minimum = sc.Panel1MinSize;
            var maximum = sc.Orientation == Orientation.Vertical
                ? sc.ClientSize.Width - sc.SplitterWidth - sc.Panel2MinSize
                : sc.ClientSize.Height - sc.SplitterWidth - sc.Panel2MinSize;

            if (maximum < minimum)
            {
                return minimum;
            }

            return Math.Min(Math.Max(splitterDistance, minimum), maximum);
        }

        /// <summary>
        /// Always returns 16 values: stored tokens where they parse, defaults elsewhere.
        /// </summary>
        public int[] GetColorDialogCustomColorsOrDefault()
        {
            return ParseColorDialogCustomColors(CustomDialogStorage);
        }

        /// <summary>
        /// Stores exactly 16 values. A shorter or null array is padded with defaults, and extra
        /// entries are dropped.
        /// </summary>
        public void SetColorDialogCustomColors(int[] customColors)
        {
            CustomDialogStorage = SerializeColorDialogCustomColors(customColors);
        }

        /// <summary>
        /// Reads the machine config file fresh from disk rather than using any instance already
        /// loaded in memory.
        /// </summary>
        public static int[] LoadColorDialogCustomColors()
        {
            return LoadMachineConfigForColorDialog().GetColorDialogCustomColorsOrDefault();
        }

        /// <summary>
        /// Returns a copy, so callers can change it without altering the shared defaults.
        /// </summary>
        public static int[] GetDefaultColorDialogCustomColors()
        {
            return (int[])DefaultColorDialogCustomColors.Clone();
        }

        /// <summary>
        /// Reads the file, changes only CustomDialogStorage and writes the whole config back. All
        /// other values in the file are written back as they were read from disk.
        /// </summary>
        public static void SaveColorDialogCustomColors(int[] customColors)
        {
            var machineConfig = LoadMachineConfigForColorDialog();
            machineConfig.SetColorDialogCustomColors(customColors);
            SaveMachineConfigForColorDialog(machineConfig);
        }

        /// <summary>
        /// A missing file yields a fresh instance with defaults. If the file is not valid XML for
        /// MachineConfig, Deserialize throws InvalidOperationException.
        /// </summary>
        private static MachineConfig LoadMachineConfigForColorDialog()
        {
            var filePath = Path.Combine(ConfigLoadHandler.GetConfigPath(), ProductConfig.Instance.MachineCfgFileName);
            if (!File.Exists(filePath))
            {
                return new MachineConfig();
            }

            using var fs = new FileStream(filePath, FileMode.Open);
            var ser = new XmlSerializer(typeof(MachineConfig));
            return ser.Deserialize(fs) as MachineConfig ?? new MachineConfig();
        }

        /// <summary>
        /// Creates the config directory if needed. FileMode.Create truncates an existing file
        /// before the XML is written.
        /// </summary>
        private static void SaveMachineConfigForColorDialog(MachineConfig config)
        {
            var filePath = Path.Combine(ConfigLoadHandler.GetConfigPath(), ProductConfig.Instance.MachineCfgFileName);
            var directoryPath = Path.GetDirectoryName(filePath);
            if (!string.IsNullOrEmpty(directoryPath) && !Directory.Exists(directoryPath))
            {
                Directory.CreateDirectory(directoryPath);
            }

            using var fs = new FileStream(filePath, FileMode.Create);
            var ser = new XmlSerializer(typeof(MachineConfig));
            ser.Serialize(fs, config);
        }

        /// <summary>
        /// Starts from the defaults and overwrites slot i with token i when it parses as an
        /// invariant-culture integer. Tokens beyond 16 are ignored, and unparsable ones keep the
        /// default; for example, "5,x" gives 5 in slot 0 and the default in slot 1.
        /// </summary>
        private static int[] ParseColorDialogCustomColors(string storage)
        {
            var result = (int[])DefaultColorDialogCustomColors.Clone();
            if (string.IsNullOrWhiteSpace(storage))
            {
                return result;
            }

            var tokens = storage.Split(',');
            for (int i = 0; i < result.Length && i < tokens.Length; i++)
            {
                if (int.TryParse(tokens[i], System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out int parsedValue))
                {
                    result[i] = parsedValue;
                }
            }

            return result;
        }

        /// <summary>
        /// Output is always 16 invariant-culture integers joined by commas, the form
        /// ParseColorDialogCustomColors reads back.
        /// </summary>
        private static string SerializeColorDialogCustomColors(int[] customColors)
        {
            var normalized = (int[])DefaultColorDialogCustomColors.Clone();
            if (customColors != null)
            {
                for (int i = 0; i < normalized.Length && i < customColors.Length; i++)
                {
                    normalized[i] = customColors[i];
                }
            }

            return string.Join(",", normalized.Select(v => v.ToString(System.Globalization.CultureInfo.InvariantCulture)));
        }

        /// <summary>
        /// Built once when the type is initialized. Every method that reads it clones it first.
        /// </summary>
        private static readonly int[] DefaultColorDialogCustomColors = BuildDefaultColorDialogCustomColors();

        /// <summary>
        /// All 16 slots start as white in Win32 color format via ColorTranslator.ToWin32, and the
        /// first six slots get the listed light colors.
        /// </summary>
        private static int[] BuildDefaultColorDialogCustomColors()
        {
            var result = Enumerable.Repeat(ColorTranslator.ToWin32(Color.White), ColorDialogCustomColorCount).ToArray();
            result[0] = ColorTranslator.ToWin32(Color.LightSkyBlue);
            result[1] = ColorTranslator.ToWin32(Color.LightGray);
            result[2] = ColorTranslator.ToWin32(Color.FromArgb(230, 255, 230));
            result[3] = ColorTranslator.ToWin32(Color.FromArgb(255, 230, 240));
            result[4] = ColorTranslator.ToWin32(Color.FromArgb(230, 240, 255));
            result[5] = ColorTranslator.ToWin32(Color.FromArgb(255, 255, 230));
            return result;
        }

        #endregion Controls

        #region Recent Project Functions

        /// <summary>
        /// Adds or refreshes the entry for the project's file path, using the given time or else
        /// now. Projects whose LeistungsverzeichnisName is empty or equals
        /// VersionSpecific.DefaultLvName are not recorded. A matched entry's Id is replaced with a
        /// new ProjectName built from project, and its FileTypes list is rebuilt from the files on
        /// disk.
        /// </summary>
        public void AddOrUpdateRecentProject(
            ProjectName project,
            DateTime? dt = null)
        {
            if (project.LeistungsverzeichnisName == VersionSpecific.DefaultLvName || string.IsNullOrEmpty(project.LeistungsverzeichnisName))
                return;

            var time = DateTime.Now;

            if (dt != null)
                time = dt.Value;

            //add new entry to list
            var existingEntry = RecentProjects.FirstOrDefault(p =>
                string.Equals(p.Id.ProjektFilePath, project.ProjektFilePath, StringComparison.OrdinalIgnoreCase));

            if (existingEntry != null)
            {
                existingEntry.LastOpenedDate = time;
                existingEntry.Id = new ProjectName(project);
            }
            else
            {
                existingEntry = new RecentProjectEntry
                {
                    Id = new ProjectName(project),
                    LastOpenedDate = time
                };
                RecentProjects.Add(existingEntry);
            }

            // FileTypes is rebuilt on each call, so a file deleted since the last open drops out
            // of the list.
            existingEntry.FileTypes = new List<LogicProjectIndex.FileType>();

            try
            {
                var baseProjectPath = project.ProjektFilePath;
                if (!string.IsNullOrEmpty(baseProjectPath))
                {
                    // For each kind, the first existing extension in the listed order adds the
                    // type once. An entry therefore holds at most one ProjectFile, one AbreFile
                    // and one SigeFile, and any exception while checking leaves the types found so
                    // far.
                    if (File.Exists(Path.ChangeExtension(baseProjectPath, ".ATX")))
                        existingEntry.FileTypes.Add(LogicProjectIndex.FileType.ProjectFile);
                    else if (File.Exists(Path.ChangeExtension(baseProjectPath, ".AT0")))
                        existingEntry.FileTypes.Add(LogicProjectIndex.FileType.ProjectFile);

                    if (File.Exists(Path.ChangeExtension(baseProjectPath, ".ABX")))
                        existingEntry.FileTypes.Add(LogicProjectIndex.FileType.AbreFile);
                    else if (File.Exists(Path.ChangeExtension(baseProjectPath, ".AB0")))
                        existingEntry.FileTypes.Add(LogicProjectIndex.FileType.AbreFile);

                    if (File.Exists(Path.ChangeExtension(baseProjectPath, ".sgx")))
                        existingEntry.FileTypes.Add(LogicProjectIndex.FileType.SigeFile);
                    else if (File.Exists(Path.ChangeExtension(baseProjectPath, ".sg")))
                        existingEntry.FileTypes.Add(LogicProjectIndex.FileType.SigeFile);
                    else if (File.Exists(Path.ChangeExtension(baseProjectPath, ".sgz")))
                        existingEntry.FileTypes.Add(LogicProjectIndex.FileType.SigeFile);
                }
            }
            catch
            {
                // Ignoriere Fehler beim Prüfen der Existenz
            }

            // Walking the list newest first keeps, for each path, the entry with the latest
            // LastOpenedDate. This also removes duplicates that were already present in the list.
            var sortedDistinct = new List<RecentProjectEntry>();
            var seen = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

            foreach (var item in RecentProjects.OrderByDescending(x => x.LastOpenedDate))
            {
                var key = item.Id.ProjektFilePath;

                if (!seen.Contains(key))
                {
                    sortedDistinct.Add(item);
                    seen.Add(key);
                }
            }

            // Re-sorting keeps newest first. OrderByDescending is stable, so entries with equal
            // dates keep their relative order.
            RecentProjects = sortedDistinct.OrderByDescending(p => p.LastOpenedDate).ToList();
        }

        /// <summary>
        /// Returns up to 100 entries, in list order, whose AvaProjectPath equals
        /// Globals.PathProjects ignoring case and whose project directory exists. Any exception
        /// while checking a directory counts as missing.
        /// </summary>
        public List<RecentProjectEntry> GetAccessibleRecentProjects()
        {
            var existingEntries = new List<RecentProjectEntry>();

            foreach (var entry in RecentProjects)
            {
                if (!string.Equals(entry.Id.AvaProjectPath, Globals.PathProjects, StringComparison.OrdinalIgnoreCase))
                    continue;

                var directoryExists = false;
                try
                {
                    directoryExists = Directory.Exists(entry.Id.ProjektDirectoryPath);
                }
                catch
                {
                    // Ignore invalid/inaccessible paths and keep default false.
                }

                if (directoryExists)
                {
                    existingEntries.Add(entry);
                }
            }

            return existingEntries.Take(100).ToList();
        }

        #endregion


        /// <summary>
        /// Sets Version to 3 and normalizes CustomDialogStorage to exactly 16 comma-separated
        /// values, filling missing or unparsable entries with the defaults.
        /// </summary>
        public void InitializeRemainingValues()
        {
            Version = 3;
            CustomDialogStorage = SerializeColorDialogCustomColors(ParseColorDialogCustomColors(CustomDialogStorage));
        }
    }

}
