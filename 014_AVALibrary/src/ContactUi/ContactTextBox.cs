/*
 * Lets the user edit a contact's name in a text box beside a pen button that raises an event for
 * the host. InitControl supplies the contact, a validation function and the error provider that
 * the handlers use, so it must be called before any input or Save. Each delayed user edit and each
 * Save validate the text and show any error. Valid text is written into FirmenName, and the user
 * is first offered a reset of the contact's other content. The host learns of edits and button
 * presses through two events.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using LanbeVio.DataTypes.Contact;
using LanbeVio.DataTypes.Error;
using LanbeVio.UiControls;
using AVALibrary.Properties;

namespace AVALibrary.ContactUi
{
    public class ContactTextBox : AvaUserControl
    {
        private ContactInfo _contact;
        private AvaErrorProvider _avaEp;
        /// <summary>
        /// This is called with the current text and an empty string. A non-empty ValidationError
        /// blocks saving and is shown on the text box.
        /// </summary>
        private Func<string, string, ValidationError> _checkName;
        private IContainer components;
        private AvaPenButton buttonBieter;
        private TableLayoutPanel tableLayoutPanel1;
        private AbisTextBox textBox;

        public event EventHandler EditButtonPressed;
        public event EventHandler TextInputChanged;

        /// <summary>
        /// constructor
        /// </summary>
        public ContactTextBox()
        {
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }

        /// <summary>
        /// Init the Control
        /// </summary>
        /// <param name="contact">the contact to manage</param>
        /// <param name="checkName">function to verify the content </param>
        /// <param name="avaEp"></param>
        /// <param name="allowMultiLine"></param>
        public void InitControl(ContactInfo contact, Func<string, string, ValidationError> checkName, AvaErrorProvider avaEp, bool allowMultiLine = true)
        {
            _contact = contact;
            _checkName = checkName;
            _avaEp = avaEp;

            textBox.Multiline = allowMultiLine;
            // The box shows Name, while saving compares against and writes FirmenName.
            textBox.Text = _contact.Name;
        }

        /// <summary>
        /// restore the original content of the ContactTextBox
        /// </summary>
        /// <param name="contact"></param>
        public void ResetContact(ContactInfo contact)
        {
            _contact = contact;
            textBox.Text = _contact.Name;
        }

        /// <summary>
        /// save the content of this control
        /// </summary>
        public void Save()
        {
            SaveNameFormTextBox();
        }

        /// <summary>
        /// button "editContactContent" pressed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonBieter_Click(object sender, EventArgs e)
        {
            // While a validation error is shown, the rejected text is replaced by the contact's
            // Name before the event is raised.
            if (!string.IsNullOrEmpty(_avaEp.GetError(textBox)))
            {
                textBox.Text = _contact.Name;
            }

            EditButtonPressed?.Invoke(this, EventArgs.Empty);
        }

        private void textBox_UserInputChanged(object sender, EventArgs e)
        {
            SaveNameFormTextBox();

            TextInputChanged?.Invoke(this, EventArgs.Empty);
        }
        private void SaveNameFormTextBox()
        {
            // The error is cleared first so that an earlier message does not remain after valid
            // input. On invalid input the contact is left unchanged.
            _avaEp.SetError(textBox, "");

            var ev = _checkName(textBox.Text, "");
            if (!ev.IsEmpty())
            {
                _avaEp.SetError(textBox, ev);
                return;
            }

            // If the contact has content and the user answers Yes, that content is reset before
            // the new name is stored. Answering No still stores the name and keeps the other
            // content.
            if (textBox.Text != _contact.FirmenName)
            {
                if (!_contact.ContentIsEmpty() && AvaMessageBox.Show(Resources.ContactTextBox_QResetContact, LanbeVio.ProductConfig.Instance.ProgramName,
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    _contact.ResetContent();
                }
                _contact.FirmenName = textBox.Text;
            }

        }

        /// <summary>
        /// Clean up any resources being used
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                {
                    components.Dispose();
                }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor
        /// </summary>
        private void InitializeComponent()
        {
        	this.buttonBieter = new LanbeVio.UiControls.AvaPenButton();
        	this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
        	this.textBox = new LanbeVio.UiControls.AbisTextBox();
        	this.tableLayoutPanel1.SuspendLayout();
        	this.SuspendLayout();
        	// 
        	// buttonBieter
        	// 
        	this.buttonBieter.Location = new System.Drawing.Point(390, 0);
        	this.buttonBieter.Margin = new System.Windows.Forms.Padding(0);
        	this.buttonBieter.Name = "buttonBieter";
        	this.buttonBieter.Anchor = System.Windows.Forms.AnchorStyles.Left;
        	this.buttonBieter.TabIndex = 15;
        	this.buttonBieter.UseVisualStyleBackColor = true;
        	this.buttonBieter.Click += new System.EventHandler(this.buttonBieter_Click);
        	// 
        	// tableLayoutPanel1
        	// 
        	this.tableLayoutPanel1.ColumnCount = 3;
        	this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
        	this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 3F));
        	this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 32F));
        	this.tableLayoutPanel1.Controls.Add(this.buttonBieter, 2, 0);
        	this.tableLayoutPanel1.Controls.Add(this.textBox, 0, 0);
        	this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
        	this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
        	this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(3);
        	this.tableLayoutPanel1.Name = "tableLayoutPanel1";
        	this.tableLayoutPanel1.RowCount = 1;
        	this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
        	this.tableLayoutPanel1.Size = new System.Drawing.Size(420, 24);
        	this.tableLayoutPanel1.TabIndex = 16;
        	// 
        	// textBox
        	// 
        	this.textBox.DelayedTextChangedTimeout = 3000;
        	this.textBox.Dock = System.Windows.Forms.DockStyle.Fill;
        	this.textBox.InputMask = LanbeVio.UiControls.TextBoxInputMask.None;
        	this.textBox.Location = new System.Drawing.Point(0, 0);
        	this.textBox.Margin = new System.Windows.Forms.Padding(0);
        	this.textBox.MinimumSize = new System.Drawing.Size(0, 0);
        	this.textBox.Multiline = true;
        	this.textBox.Name = "textBox";
        	this.textBox.TabIndex = 16;
        	this.textBox.UserInputChanged += new System.EventHandler(this.textBox_UserInputChanged);
        	// 
        	// ContactTextBox
        	// 
        	this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
        	this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        	this.Controls.Add(this.tableLayoutPanel1);
        	this.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
        	this.Name = "ContactTextBox";
        	this.Size = new System.Drawing.Size(420, 24);
        	this.tableLayoutPanel1.ResumeLayout(false);
        	this.tableLayoutPanel1.PerformLayout();
        	this.ResumeLayout(false);
        }
    }
}
