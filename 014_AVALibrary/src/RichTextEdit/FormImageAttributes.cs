/*
 * Wraps an ImageAttributeControl in a fixed-size dialog with an OK bar; the constructor prepares
 * the control and forwards its UpdateImageAttributes events with this form as sender.
 */
using LanbeVio;
using LanbeVio.DataTypes.Pos.Text.Image;
using LanbeVio.UiControls;
using ImageAttributes = LanbeVio.DataTypes.Pos.Text.Image.ImageAttributes;

namespace AVALibrary.RichTextEdit
{
    /// <summary>
    /// Dialog around the picture attributes control: choose the picture, its size and alignment;
    /// OK takes the changes over and reports them through UpdateImageAttributes.
    /// </summary>
    public class FormImageAttributes : AvaForm
    {
        private ImageAttributeControl imageAttributeControl;

        public event ImageAttributeEventHandler UpdateImageAttributes;

        public FormImageAttributes(DataControl dc, ImageAttributes tia, string imageFolderPath, bool showImageAlignment = false)
            : base(dc, null, false)
        {
            InitializeComponent();
            // Null attributes or a null folder path become a new ImageAttributes and an empty
            // string, so the control always gets values.
            imageAttributeControl.InitControl(dc, tia ?? new ImageAttributes(), imageFolderPath ?? "", showImageAlignment);
            imageAttributeControl.UpdateImageAttributes += (s, e) => UpdateImageAttributes?.Invoke(this, e);
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            // When the control rejects the commit, the dialog stays open and DialogResult is left
            // alone.
            if (!imageAttributeControl.TryCommitChanges())
                return;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void InitializeComponent()
        {
            imageAttributeControl = new ImageAttributeControl { Dock = DockStyle.Fill, Name = "imageAttributeControl" };
            var buttons = DialogButtonBar.Create(this, "OK", buttonOk_Click);
            SuspendLayout();
            ClientSize = new Size(460, 420);
            Controls.Add(imageAttributeControl);
            Controls.Add(buttons);
            Name = "FormImageAttributes";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Bild einfügen";
            ResumeLayout(false);
        }
    }
}
