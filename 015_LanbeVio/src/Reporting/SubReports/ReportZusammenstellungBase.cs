/*
 * Builds a nested summary report whose depth is set by a level count. The main report creates
 * hidden Level, PosId and ParentPosId parameters, then nests one filtered DetailReportBand per
 * level, from the start level down to the last. While printing, AfterPrint handlers of hidden
 * labels copy the printed level and position id into those parameters and record each position's
 * id as the parent for its level. Group footers then move PosId back to the parent, so the band
 * filters pick the right child rows. InitMainReport must run before InitDataSource, which fills
 * the parent array allocated there, and subclasses add content through the virtual Init hooks,
 * placing controls with the shared X/Y cursor.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using LanbeVio.Config.Datatypes;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Localization;
using LanbeVio.Logics;
using LanbeVio.Reporting.DataTypes;
using LanbeVio.Reporting.Layout;
using LanbeVio.Reporting.Logics;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.Parameters;
using DevExpress.XtraReports.UI;
using ObjectDataSource = DevExpress.DataAccess.ObjectBinding.ObjectDataSource;

namespace LanbeVio.Reporting.SubReports
{
    [System.ComponentModel.DesignerCategory("")]
    public abstract class ReportZusammenstellungBase : AvaReport
    {
        #region Fields
        protected readonly LayoutParamsZusammenstellung Layout;
        protected PositionDataCollection PositionPrint;
        protected ZusammenstellungHeaderData ZusHeader;

        public Parameter Var;
        /// <summary>
        /// The band filters read these hidden parameters, and the print handlers below rewrite them
        /// while the report prints, so they carry state between bands rather than user input.
        /// </summary>
        public Parameter Level;
        public Parameter PosId;
        public Parameter ParentPosId;
        public Parameter PrintNachlass;

        /// <summary>
        /// Number of nesting levels, which is also the length of the ParentPosId array, one slot
        /// per level.
        /// </summary>
        protected readonly int LevelCount;

        /// <summary>
        /// Layout cursor that the Init helpers use to place new controls; builders reset and
        /// advance it while filling a band.
        /// </summary>
        protected int CurrentXPosition;
        protected int CurrentYPosition;
        /// <summary>
        /// Start level taken from Level after Args are read; only bands of this level get the
        /// separator lines in their member footer.
        /// </summary>
        protected int StartLevel;
        #endregion

        #region Constructor
        protected ReportZusammenstellungBase(AvaReportParams avaRp, int levelCount, LayoutParamsZusammenstellung layout, AvaResource resource, AvaError ae)
            : base(avaRp, layout, resource, ae)
        {
            Layout = layout;
            LevelCount = levelCount;
        }
        #endregion

        #region Methods
        #region public

        /// <summary>
        /// Binds the report to one summary header. The ParentPosId array must already exist, so
        /// InitMainReport has to run first. The first DetailReportBand found, the outermost level
        /// band, receives the member rows.
        /// </summary>
        public virtual void InitDataSource(ZusammenstellungHeaderData zusHeader)
        {
            ZusHeader = zusHeader;
            PositionPrint = ZusHeader.PositionsZusammenstellung;
            DataSource = new ObjectDataSource { DataSource = ZusHeader };
            DetailReportBand mainDrb = (DetailReportBand)Bands.GetBandByType(typeof(DetailReportBand));
            mainDrb.DataSource = ZusHeader.MemberData?.ToList();
            // Slots above the start level get -1, which matches no parent, and the rest start at
            // the list id so top rows pass the ParentPosId filter. Example: LevelCount 3 and Level
            // 1 give [-1, ListId, ListId].
            for (int i = 0; i < LevelCount; i++)
            {
                ((int[])ParentPosId.Value)[i] = i < (int)Level.Value ? -1 : ZusHeader.ListId;
            }
            // PosId starts at the list id, which GroupFooterOnBeforePrint also uses as the parent
            // of level-0 positions.
            PosId.Value = ZusHeader.ListId;
        }

        #endregion
        #region protected

        //Reportparameter
        protected override void InitReportFields()
        {
            Level = new Parameter { Visible = false, Name = "Level" };
            PosId = new Parameter { Visible = false, Name = "PosId" };
            // MultiValue lets ParentPosId hold the int array that the In part of the band filter
            // tests against.
            ParentPosId = new Parameter { Visible = false, Name = "ParentPosId", MultiValue = true };
            PrintNachlass = new Parameter { Visible = false, Name = "PrintNachlass" };
            Parameters.AddRange(new[] { PosId, ParentPosId, Level, PrintNachlass });
        }

        protected override void InitMainReport()
        {
            base.InitMainReport();
            Level.Value = 0;
            // The first argument, when given, replaces the default start level 0.
            if (Args.Length > 0)
                Level.Value = Args[0];

            DetailBand docDetail = InitDetailBand();
            GroupHeaderBand docHeader = InitGroupHeader();
            SubBand sbHeaderTitle = InitTextSubBand();

            XRLabel labelTitle = InitDynamicLabel("Title", Layout.FontInfo,Layout.WorkspaceWidth, TextAlignment.MiddleLeft);
            InitLabelTitle(labelTitle);
            labelTitle.BeforePrint += LabelTitleOnBeforePrint;
            sbHeaderTitle.Controls.Add(labelTitle);

            docHeader.SubBands.AddRange(new[] { sbHeaderTitle });

            InitReportHeaderContent(docHeader, sbHeaderTitle);

            GroupFooterBand docFooter = InitGroupFooter();
            InitFooterContent(docFooter);

            ReportFooterBand docReportFooter = InitReportFooter();
            InitReportFooter(docReportFooter);

            PaperKind = DevExpress.Drawing.Printing.DXPaperKind.Custom;
            // Custom page as wide as the workspace and ten layout page heights tall, with no
            // margins.
            PageSize = new Size(Layout.WorkspaceWidth, Layout.PageHeight * 10);
            Margins = new DevExpress.Drawing.DXMargins(0, 0, 0, 0);
            ReportPrintOptions.PrintOnEmptyDataSource = false;
            KeepTogether = true;
            Bands.AddRange(new Band[] { docHeader, docDetail, docFooter, docReportFooter });

            // StartLevel and the parent array must be set before CreateReportBand, which compares
            // levels against StartLevel; the array gets one slot per level.
            StartLevel = (int)Level.Value;
            ParentPosId.Value = new int[LevelCount];
            CurrentXPosition = 0;
            CurrentYPosition = 0;
            CreateReportBand(docDetail, Bands, (int)Level.Value);
        }

        protected virtual void InitLabelTitle(XRLabel labelTitle)
        {
            labelTitle.Font = new DevExpress.Drawing.DXFont(labelTitle.Font, DevExpress.Drawing.DXFontStyle.Underline);
        }

        //DetailBereich
        private void CreateReportBand(DetailBand parentDetailBand, BandCollection parentBandCollection, int currentLevel)
        {
            // Hidden level label; its AfterPrint parses the printed text into Level, so the Level
            // term of the filters sees the level just reached.
            XRLabel xrLabelLevel = InitParameterLabel(currentLevel);
            xrLabelLevel.AfterPrint += xrLabelLevel_AfterPrint;
            parentDetailBand.Controls.Add(xrLabelLevel);
            // A row passes only if its Level matches the current Level parameter and its
            // ParentPosId is one of the recorded parent ids.
            DetailReportBand drb = new DetailReportBand
            {
                Dpi = 254,
                FilterString = @"[Level] Like ?Level And [ParentPosId] In (?ParentPosId)",
                ReportPrintOptions = { PrintOnEmptyDataSource = false }
            };
            parentBandCollection.AddRange(new XRControl[] { drb });
            DetailBand mainDetail = InitReportBandContents(drb, out DetailReportBand drbContent, currentLevel);
            // Recurses once per deeper level, nesting each new band inside the previous level's
            // member band. With StartLevel 1 and LevelCount 3 this builds bands for levels 1 and
            // 2.
            if (currentLevel < LevelCount - 1)
                CreateReportBand(mainDetail, drbContent.Bands, currentLevel + 1);
        }

        private DetailBand InitReportBandContents(DetailReportBand drb, out DetailReportBand drbContent, int level)
        {
            SubBand sbHeaderContent = InitTextSubBand();
            // Hidden PosId label; its AfterPrint records the printed row as the current position
            // and as the parent for its level.
            XRLabel xrVarLabel = InitParameterLabel("PosId");
            xrVarLabel.AfterPrint += xrLabelId_AfterPrint;
            sbHeaderContent.Controls.AddRange(new XRControl[] { xrVarLabel });

            GroupFooterBand docFooter = InitGroupFooter();
            // When this level's group ends, the handler moves PosId back to the parent.
            docFooter.BeforePrint += GroupFooterOnBeforePrint;

            DetailBand docDetail = InitDetailBand();

            docDetail.SubBands.AddRange(new[] { sbHeaderContent });
            InitGroupHeaderContent(sbHeaderContent, level);
            // Inner band that shows only the member rows of the current position.
            drbContent = new DetailReportBand()
            {
                Dpi = 254,
                FilterString = @"[PosId] Like ?PosId"
            };
            // Empty detail band returned to the caller, which places the next level's label and
            // band under it.
            DetailBand mainDetail = new DetailBand();
            GroupFooterBand memberFooter = InitGroupFooter();
            CurrentYPosition = 0;
            // Only the start level gets a top line and, after the content, a closing double line
            // SpacingY/2 apart. CurrentYPosition is reset to 0 so each line sits at the top of its
            // own sub band.
            if (level == StartLevel)
            {
                SubBand solidLine = InitTextSubBand();
                solidLine.Controls.Add(InitSolidLine(CurrentYPosition, Layout.WorkspaceWidth));
                memberFooter.SubBands.Add(solidLine);
            }

            InitDetailContent(memberFooter, level);

            if (level == StartLevel)
            {
                CurrentYPosition = 0;
                SubBand sbSpaceClosing = InitTextSubBand();
                sbSpaceClosing.Controls.Add(InitSolidLine(CurrentYPosition, Layout.WorkspaceWidth));
                CurrentYPosition += Layout.SpacingY / 2;
                sbSpaceClosing.Controls.Add(InitSolidLine(CurrentYPosition, Layout.WorkspaceWidth));
                memberFooter.SubBands.Add(sbSpaceClosing);
            }

            drb.Bands.AddRange(new Band[] { docDetail, drbContent, docFooter });
            drbContent.Bands.AddRange(new Band[] { mainDetail, memberFooter });
            memberFooter.KeepTogether = true;

            return mainDetail;
        }

        private void GroupFooterOnBeforePrint(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // PosId -1 marks the start of the document and is left unchanged.
            if ((int)PosId.Value == -1)
                return;
            // A level-0 position returns to the list id, and a deeper one returns to the parent id
            // stored one slot up. Example: a position at level 2 sets PosId to ParentPosId[1].
            PosId.Value = PositionPrint[(int)PosId.Value].Level == 0
                ? ZusHeader.ListId
                : ((int[])ParentPosId.Value)[PositionPrint[(int)PosId.Value].Level - 1];
        }

        protected virtual void InitGroupHeaderContent(Band sbHeaderContent, int level)
        {
        }

        protected virtual void InitReportHeaderContent(GroupHeaderBand groupHeader, SubBand sbHeaderTitle)
        {
        }

        private void LabelTitleOnBeforePrint(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (sender is not XRLabel lbl)
                return;
            // Suppresses the title when the current row's PrintTitle is false.
            if (!(bool)GetCurrentColumnValue("PrintTitle"))
                e.Cancel = true;
            //Hier den Text mittels der PageFunc auf fett drucken, muss in einem BeforePrint aufgerufen werden, in dem
            //die "Label.DataBindings" noch nicht gezogen sind, sondern der Text als reiner String vorliegt, z.B. im
            //GroupHeaderBand. Welches Label angesprochen werden muss, gibt die "PageFunc" vor, insbesondere welche
            //Ordnungszahl und ggf. welcher ausgebene Text in diesem Fall angesprochen werden muss.
            if ((int)PosId.Value != -1)
                lbl.Tag = "OgT_" + PositionPrint[(int)PosId.Value].OgWithText;
        }

        protected virtual void InitFooterContent(GroupFooterBand groupFooter)
        {
        }

        protected virtual void InitReportFooter(ReportFooterBand reportFooterBand)
        {
            // Adds an empty, right-aligned line spanning the workspace width.
            reportFooterBand.Controls.Add(InitStaticLabel("",Layout.FontInfo, Layout.WorkspaceWidth, TextAlignment.MiddleRight));
        }

        #region InnerContent
        protected virtual void InitDetailContent(Band contentBand, int level)
        {
            // Hidden checkbox; its AfterPrint copies the printed checked state back into
            // PrintNachlass.
            XRCheckBox xrCheckBox = InitParameterCheckBox("PrintNachlass");
            xrCheckBox.AfterPrint += PrintNachlassCheckBox_AfterPrint;
            contentBand.Controls.Add(xrCheckBox);
        }

        private void PrintNachlassCheckBox_AfterPrint(object sender, EventArgs e)
        {
            PrintNachlass.Value = ((XRCheckBox)sender).Checked;
        }

        private void xrLabelId_AfterPrint(object sender, EventArgs e)
        {
            // The label prints the row's PosId, and the parse assumes the text is an integer.
            int value = int.Parse(((XRLabel)sender).Text);
            PosId.Value = value;
            if (value == -1) //wird nur an einer Stelle am Beginn des Dokuments benötigt
                return;
            ((int[])ParentPosId.Value)[PositionPrint[value].Level] = PositionPrint[value].Id;
        }

        private void xrLabelLevel_AfterPrint(object sender, EventArgs e)
        {
            int value = int.Parse(((XRLabel)sender).Text);
            Level.Value = value;
        }

        #endregion

        #region SubReportInit

        protected XRLabel InitDynamicLabel(string dataBindName, PrintFormatObject pfo, int length, TextAlignment ta = TextAlignment.MiddleRight)
        {
            // The label height comes from the font's string height and the width is the given
            // length, placed at the current cursor.
            XRLabel xl = InitDynamicLabel(dataBindName, new Size(length, PrintUtils.GetStringHeight(pfo.Font)),
                pfo, ta);
            xl.Location = new Point(CurrentXPosition, CurrentYPosition);
            return xl;
        }

        protected XRLabel InitStaticLabel(string caption, PrintFormatObject pfo, int length, TextAlignment ta = TextAlignment.MiddleRight)
        {
            // Static labels use the fixed standard line height instead of a height derived from
            // the font.
            XRLabel xl = InitStaticLabel(caption, new Size(length, Layout.HeightStandardLine), pfo, ta);
            xl.Location = new Point(CurrentXPosition, CurrentYPosition);
            return xl;
        }

        protected XRSubreport InitSubReportStringList(int length, TextAlignment ta, PrintFormatObject pfo, int spacingY)
        {
            // Each list row is the price line height plus the extra spacing.
            XRSubreport sr = InitSubReport(InitStringListReport(length, ta, pfo, Layout.HeightPreisLine + spacingY));
            sr.Location = new Point(CurrentXPosition, CurrentYPosition);

            return sr;
        }
        #endregion
        #endregion
        #endregion
    }
}
