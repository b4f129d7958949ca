/*
 * A WinForms user control that shows one image file's attributes and lets the user edit them:
 * source path, width and height in millimetres, alignment, and whether the file is copied into a
 * target folder. InitControl must run first to supply the attributes object, target folder and
 * error context; after that, Load or an explicit SetControl call reads the file into a detached
 * bitmap, records its height-to-width ratio and fills the controls. Edits to the size textboxes
 * write straight into Tia, optionally keeping the ratio, with _blockOnChangedEvent stopping the
 * textboxes from re-triggering each other. TryCommitChanges copies the chosen alignment into Tia,
 * optionally copies the file, and raises UpdateImageAttributes with the same mutated Tia object.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Pos.Text.Image;
using LanbeVio.Logics;
using LanbeVio.UiControls;
using ImageAttributes = LanbeVio.DataTypes.Pos.Text.Image.ImageAttributes;

namespace AVALibrary.RichTextEdit
{
    public class ImageAttributeControl : AvaUserControl
    {
        #region Objects
        /// <summary>
        /// Error context passed to every ShowReportWhenError call; InitControl does not check it
        /// for null.
        /// </summary>
        private DataControl _dc;
        private string _imageFolderPath;
        /// <summary>
        /// Edited in place by the size handlers and commit, and handed out unchanged in identity
        /// through UpdateImageAttributes.
        /// </summary>
        public ImageAttributes Tia;
        /// <summary>
        /// Set while UpdateSizeTextbox writes both textboxes so their TextChanged handlers return
        /// at once instead of recomputing each other.
        /// </summary>
        private bool _blockOnChangedEvent;
        /// <summary>
        /// Bitmap copy of the loaded file shown in pictureBox1.
        /// </summary>
        private Image _i;
        /// <summary>
        /// Height divided by width of the loaded image; stays 0 until an image loads, which
        /// ChangeHeight checks for.
        /// </summary>
        private double _sourceRatio;
        private bool _showImageAlignment;
        /// <summary>
        /// Whether table rows 3 and 4 (alignment and size groups) are shown; kept so
        /// ApplyCustomDpiLayout can reapply it.
        /// </summary>
        private bool _showOptionRows = true;
        private bool _isInitialized;
        #endregion

        #region Constructors
        public ImageAttributeControl()
        {
            InitializeComponent();
            // Runs after InitializeComponent so the designer controls it works on already exist.
            CaptureDesignerLayoutBaseline();
        }

        /// <summary>
        /// Write-only; true hides the change button, locks the size boxes, disables alignment,
        /// collapses table row 1 to height 0 and detaches the copy and ratio checkboxes, false
        /// restores row 1 to its baseline height and re-adds them.
        /// </summary>
        public bool ReadOnly
        {
            set
            {
                buttonChangeImage.Visible = !value;
                textBoxHeight.ReadOnly = textBoxWidth.ReadOnly = value;
                groupBoxAlignment.Enabled = !value;
                tableLayoutPanel.RowStyles[1].Height = (float)(value ? 0 : DpiLayout.GetTableLayoutRowBaselineHeight(tableLayoutPanel, 1));
                if (value)
                {
                    tableLayoutPanel.Controls.Remove(checkBoxCopyToAbisFolder);
                    tableLayoutPanelSize.Controls.Remove(checkBoxRatio);
                }
                else
                {
                    tableLayoutPanel.Controls.Add(checkBoxCopyToAbisFolder);
                    tableLayoutPanelSize.Controls.Add(checkBoxRatio, 0, 0);
                }
            }
        }
        #endregion

        #region Other Functions
        /// <summary>
        /// Must be called before SetControl or Load; tia and imageFolderPath are required, dc is
        /// stored as given.
        /// </summary>
        public void InitControl(DataControl dc, ImageAttributes tia, string imageFolderPath, bool showImageAlignment)
        {
            if (tia == null) throw new ArgumentNullException(nameof(tia));
            if (imageFolderPath == null) throw new ArgumentNullException(nameof(imageFolderPath));

            _dc = dc;
            _imageFolderPath = imageFolderPath;
            _showImageAlignment = showImageAlignment;
            Tia = tia;
            _isInitialized = true;
        }

        public event ImageAttributeEventHandler UpdateImageAttributes;
        #endregion

        #region Events handler
        private void ImageAttributeControl_Load(object sender, EventArgs e)
        {
            // Before InitControl the control keeps its designer defaults, so it can be created and
            // shown without data.
            if (!_isInitialized)
            {
                return;
            }

            SetControl();
        }

        #endregion

        #region Public Functions
        private static double GetImageRatio(Image img)
        {
            // Example: a 400 wide, 300 high image gives 0.75.
            return (double)img.Height / img.Width;
        }

        /// <summary>
        ///     Setzt die Controls auf der Form gemäß des ImageAttributes-Objektes.
        /// </summary>
        public bool SetControl()
        {
            if (!_isInitialized)
            {
                throw new InvalidOperationException("InitControl must be called before SetControl.");
            }

            var error = new AvaError("Bild laden");

            #region Text Field for Scaling

            // The copy option is offered only when the normalized source path does not already
            // contain the target folder path (plain case-sensitive substring test).
            checkBoxCopyToAbisFolder.Checked = checkBoxCopyToAbisFolder.Enabled = !ConvertUtils
                .NormalizeFilepath(Tia.Source).Contains(_imageFolderPath);
            // Later checks overwrite the label, so a folder path matching the templates path wins
            // over work, which wins over texts.
            if (_imageFolderPath.Contains(Globals.PathTexts))
                checkBoxCopyToAbisFolder.Text = Properties.Resources.FormImageAttributes_SetTexte;
            if (_imageFolderPath.Contains(Globals.PathWork))
                checkBoxCopyToAbisFolder.Text = Properties.Resources.FormImageAttributes_SetProject;
            // true when the folder path does not contain the templates path; only then is the size
            // group shown.
            var isTemplate = !_imageFolderPath.Contains(Globals.PathTemplates);
            if (!isTemplate)
                checkBoxCopyToAbisFolder.Text = Properties.Resources.FormImageAttributes_SetTemplate;

            groupBoxSize.Visible = isTemplate;

            // Fills the textboxes from Tia first, because ChangeWidth below reads its width from
            // textBoxWidth.
            UpdateSizeTextbox();

            #endregion

            _blockOnChangedEvent = false;
            try
            {
                if (File.Exists(Tia.Source) && IsImageFileValid(Tia.Source))
                {
                    // The file is decoded from a stream and copied into a new Bitmap, so both the
                    // stream and the decoded image can be disposed and the file is not held open
                    // by GDI+.
                    using (var stream = new FileStream(Tia.Source, FileMode.Open, FileAccess.Read))
                    {
                        using (var img = Image.FromStream(stream))
                        {
                            _i = new Bitmap(img);
                        }
                    }

                    pictureBox1.Image = _i;
                    _sourceRatio = GetImageRatio(_i);
                    // With the ratio box checked, height is recomputed from the current width,
                    // e.g. width 100 and ratio 0.75 give height 75.
                    ChangeWidth(checkBoxRatio.Checked);
                }
                else
                {
                    // A missing or unreadable file shows the error image and disables copying,
                    // since there is nothing to copy.
                    pictureBox1.Image = pictureBox1.ErrorImage;
                    checkBoxCopyToAbisFolder.Enabled = false;
                    checkBoxCopyToAbisFolder.Checked = false;
                }
            }
            catch (Exception ex)
            {
                error.OnError(Tia.Source, ErrorType.Warning, ex.Message);
                // The returned value is what buttonChangeImage_Click uses to decide whether to
                // restore the previous path.
                return error.ShowReportWhenError(_dc, "Fehler beim Laden des Bildes");
            }

            groupBoxAlignment.Visible = _showImageAlignment;
            // Rows 3 and 4 stay visible if either the size group or the alignment group has
            // something to show.
            SetOptionRowsVisible(isTemplate || _showImageAlignment);

            switch (Tia.Alignment)
            {
                case ImageAlignment.Center:
                    radioButtonAusichtungCenter.Checked = true;
                    break;
                case ImageAlignment.Right:
                    radioButtonAusrichtungRight.Checked = true;
                    break;
                // Any alignment other than Center or Right selects Left.
                default:
                    radioButtonradioButtonAusrichtungLeft.Checked = true;
                    break;
            }

            textBoxImagePath.Text = Tia.Source;
            UpdateSizeTextbox();
            return error.ShowReportWhenError(_dc, "Fehler beim Laden des Bildes");
        }

        protected override void ApplyCustomDpiLayout()
        {
            // Reapplies the stored row visibility whenever the base class runs its custom DPI
            // layout step, so rows 3 and 4 keep the state set by SetOptionRowsVisible.
            ApplyOptionRowsVisibility();
        }

        private void SetOptionRowsVisible(bool visible)
        {
            _showOptionRows = visible;
            ApplyOptionRowsVisibility();
        }

        private void ApplyOptionRowsVisibility()
        {
            // Rows 3 and 4 both hold the alignment and size groups, which span those two rows.
            DpiLayout.SetTableLayoutRowVisible(tableLayoutPanel, 3, _showOptionRows);
            DpiLayout.SetTableLayoutRowVisible(tableLayoutPanel, 4, _showOptionRows);
        }

        public static bool IsImageFileValid(string path)
        {
            try
            {
                // Any exception while opening, walking GIF frames or reading Width yields false;
                // the using releases the file again.
                using var image = Image.FromFile(path);
                // Wenn es ein Gif ist, versuche von dem das erste Frame abzurufen
                if (image.RawFormat.Guid == ImageFormat.Gif.Guid)
                {
                    var fd = new FrameDimension(image.FrameDimensionsList[0]);
                    var x = image.GetFrameCount(fd);
                    // Selecting each frame forces every GIF frame to be decoded, so a damaged
                    // later frame also fails the check.
                    for (var i = 0; i < x; i++)
                    {
                        image.SelectActiveFrame(fd, i);
                    }
                }

                var _ = image.Width; // Falls Datei korrupt ist, sollte eine Exception auftreten
                return true;
            }
            catch
            {
                return false;
            }
        }


        #region PictureScaling

        /// <param name="constantRatio">true wenn die Höhe angepasst werden soll</param>
        private void ChangeWidth(bool constantRatio)
        {
            // TryParse writes the parsed value straight into Tia.Width through the out argument.
            if (int.TryParse(textBoxWidth.Text, out Tia.Width))
            {
                Tia.Width = Convert.ToInt32(textBoxWidth.Text);
                if (constantRatio)
                {
                    // Math.Round rounds halves to even: width 125 with ratio 0.5 gives 62.5,
                    // stored as 62.
                    Tia.Height = (int)Math.Round(Tia.Width * _sourceRatio);
                }

                // Writes back under the block flag, so the new height does not fire ChangeHeight.
                UpdateSizeTextbox();
            }
        }

        /// <param name="constantRatio">true wenn die Breite angepasst werden soll</param>
        private void ChangeHeight(bool constantRatio)
        {
            if (int.TryParse(textBoxHeight.Text, out Tia.Height))
            {
                Tia.Height = Convert.ToInt32(textBoxHeight.Text);
                // Skipped while no image has been loaded (ratio 0), which avoids dividing by zero;
                // e.g. height 90 with ratio 0.75 gives width 120.
                if (constantRatio && _sourceRatio > 0)
                {
                    Tia.Width = (int)Math.Round(Tia.Height / _sourceRatio);
                }

                UpdateSizeTextbox();
            }
        }

        #endregion

        #region TextboxScaling

        /// <summary>
        ///     Aktualisiert die Textboxen zu Breite und Höhe mit den Werten im ImageAttributes-Objekt.
        /// </summary>
        private void UpdateSizeTextbox()
        {
            // Without this flag, setting the width text would run ChangeWidth, which rewrites the
            // height text, which runs ChangeHeight again.
            _blockOnChangedEvent = true;
            textBoxWidth.Text = Tia.Width.ToString();
            textBoxHeight.Text = Tia.Height.ToString();
            _blockOnChangedEvent = false;
        }

        private void textBoxWidth_TextChanged(object sender, EventArgs e)
        {
            // An empty box is ignored, so clearing it leaves Tia and the error marker unchanged
            // until a value is typed.
            if (_blockOnChangedEvent || string.IsNullOrEmpty(textBoxWidth.Text))
            {
                return;
            }

            // Clears the marker on both size boxes, since one provider serves both.
            errorProviderSize.Clear();
            if (int.TryParse(textBoxWidth.Text, out _))
            {
                //Wenn mit int geparsted werden kann, dann ist alles okay
                ChangeWidth(checkBoxRatio.Checked);
            }
            else
            {
                errorProviderSize.SetError(textBoxWidth, "Breite muss eine Ganzzahl sein!");
            }
        }

        private void textBoxHeight_TextChanged(object sender, EventArgs e)
        {
            if (_blockOnChangedEvent || string.IsNullOrEmpty(textBoxHeight.Text))
            {
                return;
            }

            errorProviderSize.Clear();
            if (int.TryParse(textBoxHeight.Text, out _))
            {
                ChangeHeight(checkBoxRatio.Checked);
            }
            else
            {
                errorProviderSize.SetError(textBoxHeight, "Höhe muss eine Ganzzahl sein!");
            }
        }

        #endregion

        /// <summary>
        ///     Funktion, um die Vorschau und aktuelles Bild zu verändern.
        /// </summary>
        private void buttonChangeImage_Click(object sender, EventArgs e)
        {
            // Kept so a failed load can be undone; a cancelled dialog changes nothing.
            var oldPath = Tia.Source;
            if (openFileDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            Tia.Source = openFileDialog.FileName;

            if (!SetControl())
            {
                Tia.Source = oldPath;
            }
        }

        /// <summary>
        ///     Übernehme Änderungen Breite, Höhe, ob Bild kopiert und ob auf ein konstantes Seitenverhältnis beachtet wird.
        ///     Außerdem werden die Änderungen zum aktuellen Control hinzugefügt.
        /// </summary>
        public void CommitChanges()
        {
            // Same as TryCommitChanges with its success result discarded.
            TryCommitChanges();
        }

        public bool TryCommitChanges()
        {
            if (radioButtonAusrichtungRight.Checked)
            {
                Tia.Alignment = ImageAlignment.Right;
            }
            else if (radioButtonAusichtungCenter.Checked)
            {
                Tia.Alignment = ImageAlignment.Center;
            }
            else
            {
                Tia.Alignment = ImageAlignment.Left;
            }

            var error = new AvaError("Bild einfügen");

            // Copying needs both checked and enabled; SetControl disables it when the file is
            // already in the folder or could not be loaded.
            if (checkBoxCopyToAbisFolder.Checked && checkBoxCopyToAbisFolder.Enabled)
            {
                ImageAttributeHandler.InsertImageToAbisDirectory(Tia, _imageFolderPath, Tia.Source, error);
            }

            // On any reported copy error the event is not raised and false is returned.
            if (!error.ShowReportWhenError(_dc, "Fehler beim Einfügen des Bildes"))
            {
                return false;
            }

            // Eingaben wurden aufgenommen. Schicke Änderung an aufrufende Form
            ImageAttributeEventArgs imageAttributeArgs = new ImageAttributeEventArgs(Tia);
            // Subscribers receive the same Tia instance that this control keeps editing.
            UpdateImageAttributes?.Invoke(this, imageAttributeArgs);
            return true;
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            // components owns errorProviderSize.
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout; the main table has five rows (path 30, copy checkbox 26, preview fills,
        /// then two 38-high rows for the alignment and size groups), and ReadOnly and
        /// ApplyOptionRowsVisibility refer to rows 1, 3 and 4 by index, so reordering rows here
        /// breaks them.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.buttonChangeImage = new AvaButton();
            this.checkBoxCopyToAbisFolder = new CheckBox();
            this.tableLayoutPanel = new TableLayoutPanel();
            this.groupBoxSize = new GroupBox();
            this.tableLayoutPanelSize = new TableLayoutPanel();
            this.checkBoxRatio = new CheckBox();
            this.textBoxHeight = new AbisTextBox();
            this.label1 = new Label();
            this.textBoxWidth = new AbisTextBox();
            this.label2 = new Label();
            this.pictureBox1 = new PictureBox();
            this.groupBoxAlignment = new GroupBox();
            this.flowLayoutPanelAlignment = new FlowLayoutPanel();
            this.radioButtonAusrichtungRight = new RadioButton();
            this.radioButtonAusichtungCenter = new RadioButton();
            this.radioButtonradioButtonAusrichtungLeft = new RadioButton();
            this.label3 = new Label();
            this.textBoxImagePath = new AbisTextBox();
            this.openFileDialog = new OpenFileDialog();
            this.errorProviderSize = new ErrorProvider(this.components);
            this.tableLayoutPanel.SuspendLayout();
            this.groupBoxSize.SuspendLayout();
            this.tableLayoutPanelSize.SuspendLayout();
            ((ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.groupBoxAlignment.SuspendLayout();
            this.flowLayoutPanelAlignment.SuspendLayout();
            ((ISupportInitialize)(this.errorProviderSize)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonChangeImage
            // 
            this.buttonChangeImage.Anchor = AnchorStyles.Right;
            this.buttonChangeImage.Location = new Point(421, 3);
            this.buttonChangeImage.Name = "buttonChangeImage";
            this.buttonChangeImage.Size = new Size(100, 24);
            this.buttonChangeImage.TabIndex = 16;
            this.buttonChangeImage.Text = "Bild ändern";
            this.buttonChangeImage.UseVisualStyleBackColor = true;
            this.buttonChangeImage.Click += new EventHandler(this.buttonChangeImage_Click);
            // 
            // checkBoxCopyToAbisFolder
            // 
            this.checkBoxCopyToAbisFolder.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            this.checkBoxCopyToAbisFolder.AutoSize = true;
            this.checkBoxCopyToAbisFolder.Checked = true;
            this.checkBoxCopyToAbisFolder.CheckState = CheckState.Checked;
            this.tableLayoutPanel.SetColumnSpan(this.checkBoxCopyToAbisFolder, 2);
            this.checkBoxCopyToAbisFolder.Location = new Point(50, 30);
            this.checkBoxCopyToAbisFolder.Margin = new Padding(3, 0, 3, 0);
            this.checkBoxCopyToAbisFolder.Name = "checkBoxCopyToAbisFolder";
            this.checkBoxCopyToAbisFolder.Size = new Size(160, 26);
            this.checkBoxCopyToAbisFolder.TabIndex = 12;
            this.checkBoxCopyToAbisFolder.Text = "in Projektordner kopieren";
            this.checkBoxCopyToAbisFolder.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.ColumnCount = 4;
            this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 47F));
            this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 250F));
            this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 106F));
            this.tableLayoutPanel.Controls.Add(this.pictureBox1, 0, 2);
            this.tableLayoutPanel.Controls.Add(this.groupBoxAlignment, 0, 3);
            this.tableLayoutPanel.Controls.Add(this.label3, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.textBoxImagePath, 1, 0);
            this.tableLayoutPanel.Controls.Add(this.buttonChangeImage, 3, 0);
            this.tableLayoutPanel.Controls.Add(this.checkBoxCopyToAbisFolder, 1, 1);
            this.tableLayoutPanel.Controls.Add(this.groupBoxSize, 2, 3);
            this.tableLayoutPanel.Dock = DockStyle.Fill;
            this.tableLayoutPanel.Location = new Point(0, 0);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 5;
            this.tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            this.tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            this.tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 38F));
            this.tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 38F));
            this.tableLayoutPanel.Size = new Size(524, 270);
            this.tableLayoutPanel.TabIndex = 18;
            // 
            // groupBoxSize
            // 
            this.tableLayoutPanel.SetColumnSpan(this.groupBoxSize, 2);
            this.groupBoxSize.Controls.Add(this.tableLayoutPanelSize);
            this.groupBoxSize.Dock = DockStyle.Fill;
            this.groupBoxSize.Location = new Point(251, 197);
            this.groupBoxSize.Name = "groupBoxSize";
            this.groupBoxSize.Padding = new Padding(4, 7, 4, 3);
            this.tableLayoutPanel.SetRowSpan(this.groupBoxSize, 2);
            this.groupBoxSize.Size = new Size(270, 70);
            this.groupBoxSize.TabIndex = 17;
            this.groupBoxSize.TabStop = false;
            // 
            // tableLayoutPanelSize
            // 
            this.tableLayoutPanelSize.ColumnCount = 3;
            this.tableLayoutPanelSize.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanelSize.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanelSize.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 78F));
            this.tableLayoutPanelSize.Controls.Add(this.checkBoxRatio, 0, 0);
            this.tableLayoutPanelSize.Controls.Add(this.label1, 1, 0);
            this.tableLayoutPanelSize.Controls.Add(this.textBoxWidth, 2, 0);
            this.tableLayoutPanelSize.Controls.Add(this.label2, 1, 1);
            this.tableLayoutPanelSize.Controls.Add(this.textBoxHeight, 2, 1);
            this.tableLayoutPanelSize.Dock = DockStyle.Fill;
            this.tableLayoutPanelSize.Location = new Point(4, 7);
            this.tableLayoutPanelSize.Margin = new Padding(0);
            this.tableLayoutPanelSize.Name = "tableLayoutPanelSize";
            this.tableLayoutPanelSize.RowCount = 2;
            this.tableLayoutPanelSize.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.tableLayoutPanelSize.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.tableLayoutPanelSize.Size = new Size(262, 60);
            this.tableLayoutPanelSize.TabIndex = 8;
            // 
            // checkBoxRatio
            // 
            this.checkBoxRatio.Anchor = AnchorStyles.Left | AnchorStyles.None;
            this.checkBoxRatio.AutoSize = true;
            this.checkBoxRatio.Checked = true;
            this.checkBoxRatio.CheckState = CheckState.Checked;
            this.tableLayoutPanelSize.SetRowSpan(this.checkBoxRatio, 2);
            this.checkBoxRatio.Location = new Point(3, 13);
            this.checkBoxRatio.Name = "checkBoxRatio";
            this.checkBoxRatio.Size = new Size(102, 34);
            this.checkBoxRatio.TabIndex = 7;
            this.checkBoxRatio.Text = "Seitenverhältnis\r\nkonstant";
            this.checkBoxRatio.UseVisualStyleBackColor = true;
            // 
            // textBoxHeight
            // 
            this.textBoxHeight.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.textBoxHeight.Location = new Point(187, 33);
            this.textBoxHeight.Margin = new Padding(3, 1, 3, 1);
            this.textBoxHeight.MaxLength = 3;
            this.textBoxHeight.Name = "textBoxHeight";
            this.textBoxHeight.Size = new Size(72, 24);
            this.textBoxHeight.TabIndex = 4;
            this.textBoxHeight.TextChanged += new EventHandler(this.textBoxHeight_TextChanged);
            // 
            // label1
            // 
            this.label1.Dock = DockStyle.Fill;
            this.label1.Location = new Point(108, 0);
            this.label1.Name = "label1";
            this.label1.Size = new Size(70, 30);
            this.label1.TabIndex = 5;
            this.label1.AutoSize = true;
            this.label1.Text = "Breite [mm]";
            this.label1.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // textBoxWidth
            // 
            this.textBoxWidth.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.textBoxWidth.Location = new Point(187, 3);
            this.textBoxWidth.Margin = new Padding(3, 1, 3, 1);
            this.textBoxWidth.MaxLength = 3;
            this.textBoxWidth.Name = "textBoxWidth";
            this.textBoxWidth.Size = new Size(72, 24);
            this.textBoxWidth.TabIndex = 3;
            this.textBoxWidth.TextChanged += new EventHandler(this.textBoxWidth_TextChanged);
            // 
            // label2
            // 
            this.label2.Dock = DockStyle.Fill;
            this.label2.Location = new Point(108, 30);
            this.label2.Name = "label2";
            this.label2.Size = new Size(70, 30);
            this.label2.TabIndex = 6;
            this.label2.AutoSize = true;
            this.label2.Text = "Höhe [mm]";
            this.label2.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BorderStyle = BorderStyle.FixedSingle;
            this.tableLayoutPanel.SetColumnSpan(this.pictureBox1, 4);
            this.pictureBox1.Dock = DockStyle.Fill;
            this.pictureBox1.Location = new Point(3, 59);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(518, 132);
            this.pictureBox1.SizeMode = PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // groupBoxAlignment
            // 
            this.tableLayoutPanel.SetColumnSpan(this.groupBoxAlignment, 2);
            this.groupBoxAlignment.Controls.Add(this.flowLayoutPanelAlignment);
            this.groupBoxAlignment.Dock = DockStyle.Fill;
            this.groupBoxAlignment.Location = new Point(3, 197);
            this.groupBoxAlignment.Name = "groupBoxAlignment";
            this.groupBoxAlignment.Padding = new Padding(4, 3, 4, 3);
            this.tableLayoutPanel.SetRowSpan(this.groupBoxAlignment, 2);
            this.groupBoxAlignment.Size = new Size(242, 70);
            this.groupBoxAlignment.TabIndex = 2;
            this.groupBoxAlignment.TabStop = false;
            this.groupBoxAlignment.Text = "Ausrichtung";
            // 
            // flowLayoutPanelAlignment
            // 
            this.flowLayoutPanelAlignment.Controls.Add(this.radioButtonradioButtonAusrichtungLeft);
            this.flowLayoutPanelAlignment.Controls.Add(this.radioButtonAusichtungCenter);
            this.flowLayoutPanelAlignment.Controls.Add(this.radioButtonAusrichtungRight);
            this.flowLayoutPanelAlignment.Dock = DockStyle.Fill;
            this.flowLayoutPanelAlignment.Location = new Point(4, 19);
            this.flowLayoutPanelAlignment.Margin = new Padding(0);
            this.flowLayoutPanelAlignment.Name = "flowLayoutPanelAlignment";
            this.flowLayoutPanelAlignment.Size = new Size(234, 48);
            this.flowLayoutPanelAlignment.TabIndex = 0;
            this.flowLayoutPanelAlignment.WrapContents = false;
            // 
            // radioButtonAusrichtungRight
            // 
            this.radioButtonAusrichtungRight.AutoSize = true;
            this.radioButtonAusrichtungRight.Location = new Point(146, 22);
            this.radioButtonAusrichtungRight.Name = "radioButtonAusrichtungRight";
            this.radioButtonAusrichtungRight.Size = new Size(60, 19);
            this.radioButtonAusrichtungRight.TabIndex = 4;
            this.radioButtonAusrichtungRight.TabStop = true;
            this.radioButtonAusrichtungRight.Text = "Rechts";
            this.radioButtonAusrichtungRight.UseVisualStyleBackColor = true;
            // 
            // radioButtonAusichtungCenter
            // 
            this.radioButtonAusichtungCenter.AutoSize = true;
            this.radioButtonAusichtungCenter.Location = new Point(76, 22);
            this.radioButtonAusichtungCenter.Name = "radioButtonAusichtungCenter";
            this.radioButtonAusichtungCenter.Size = new Size(70, 19);
            this.radioButtonAusichtungCenter.TabIndex = 3;
            this.radioButtonAusichtungCenter.TabStop = true;
            this.radioButtonAusichtungCenter.Text = "Zentriert";
            this.radioButtonAusichtungCenter.UseVisualStyleBackColor = true;
            // 
            // radioButtonradioButtonAusrichtungLeft
            // 
            this.radioButtonradioButtonAusrichtungLeft.AutoSize = true;
            this.radioButtonradioButtonAusrichtungLeft.Location = new Point(7, 22);
            this.radioButtonradioButtonAusrichtungLeft.Name = "radioButtonradioButtonAusrichtungLeft";
            this.radioButtonradioButtonAusrichtungLeft.Size = new Size(52, 19);
            this.radioButtonradioButtonAusrichtungLeft.TabIndex = 1;
            this.radioButtonradioButtonAusrichtungLeft.TabStop = true;
            this.radioButtonradioButtonAusrichtungLeft.Text = "Links";
            this.radioButtonradioButtonAusrichtungLeft.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Dock = DockStyle.Fill;
            this.label3.Location = new Point(4, 0);
            this.label3.Margin = new Padding(4, 0, 4, 0);
            this.label3.Name = "label3";
            this.label3.Size = new Size(39, 30);
            this.label3.TabIndex = 10;
            this.label3.Text = "Pfad:";
            this.label3.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // textBoxImagePath
            // 
            this.textBoxImagePath.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.tableLayoutPanel.SetColumnSpan(this.textBoxImagePath, 2);
            this.textBoxImagePath.Location = new Point(50, 3);
            this.textBoxImagePath.Name = "textBoxImagePath";
            this.textBoxImagePath.ReadOnly = true;
            this.textBoxImagePath.Size = new Size(365, 24);
            this.textBoxImagePath.TabIndex = 11;
            // 
            // openFileDialog
            // 
            this.openFileDialog.Filter = "Bilddateien |*.BMP;*.TIF;*.WMF;*.PNG;*.JPG;*.JPEG;*.GIF;*.EMF";
            // 
            // errorProviderSize
            // 
            this.errorProviderSize.ContainerControl = this;
            // 
            // ImageAttributeControl
            // 
            this.AutoScaleDimensions = new SizeF(7F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel);
            this.Name = "ImageAttributeControl";
            this.Size = new Size(524, 270);
            this.Load += new EventHandler(this.ImageAttributeControl_Load);
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            this.tableLayoutPanelSize.ResumeLayout(false);
            this.tableLayoutPanelSize.PerformLayout();
            this.groupBoxSize.ResumeLayout(false);
            ((ISupportInitialize)(this.pictureBox1)).EndInit();
            this.groupBoxAlignment.ResumeLayout(false);
            this.groupBoxAlignment.PerformLayout();
            this.flowLayoutPanelAlignment.ResumeLayout(false);
            this.flowLayoutPanelAlignment.PerformLayout();
            ((ISupportInitialize)(this.errorProviderSize)).EndInit();
            this.ResumeLayout(false);
        }

        #region Designer-Controls
        private AvaButton buttonChangeImage;
        private CheckBox checkBoxCopyToAbisFolder;
        private Label label3;
        private PictureBox pictureBox1;
        private CheckBox checkBoxRatio;
        private GroupBox groupBoxAlignment;
        private FlowLayoutPanel flowLayoutPanelAlignment;
        private RadioButton radioButtonAusrichtungRight;
        private RadioButton radioButtonAusichtungCenter;
        private RadioButton radioButtonradioButtonAusrichtungLeft;
        private Label label2;
        /// <summary>
        /// MaxLength 3 in the designer limits typed entries to three characters; text set in code
        /// through UpdateSizeTextbox is not limited.
        /// </summary>
        private AbisTextBox textBoxWidth;
        private Label label1;
        private AbisTextBox textBoxHeight;
        private OpenFileDialog openFileDialog;
        private ErrorProvider errorProviderSize;
        private GroupBox groupBoxSize;
        private TableLayoutPanel tableLayoutPanel;
        private TableLayoutPanel tableLayoutPanelSize;
        private AbisTextBox textBoxImagePath;
        private IContainer components;
        #endregion
    }
}
