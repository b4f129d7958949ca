/*
 * Hosts a message creator (server side) and a message listener (client side) on one form for
 * testing. The constructor builds a DataControl, loads configuration into it and then builds the
 * controls; on Load the creator is initialized with that DataControl. Load News reads the ignored
 * IDs and version from the text boxes, passes them to the listener and enables it. Close News
 * writes the parsed IDs back to the text box, clears the listener and disables it again.
 */
using LanbeVio;
using LanbeVio.Config;
using LanbeVio.DataTypes.Error;
using LanbeVio.UiControls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace WebMessenger
{
	public class FormTest : Form
	{
		#region Fields

		/// <summary>
		/// Owned by the form: created in the constructor, handed to the creator UI on Load and
		/// disposed in Dispose.
		/// </summary>
		private readonly DataControl dc;

		// Für Ausschlussliste
		private List<int> _ignoredMessages;

		// Testversion
		private Version _currentVersion;

		private IContainer components = null;
		private MessageCreatorUi messageCreatorUi1;
		private global::WebMessenger.MessageListenerUi messageListenerUI1;
		private global::System.Windows.Forms.Label label1;
		private global::System.Windows.Forms.GroupBox groupBox1;
		private global::System.Windows.Forms.GroupBox groupBox2;
		private global::System.Windows.Forms.GroupBox groupBox3;
		private Label label2;
		private AbisTextBox textBoxIgnoredNewsIds;
		private AbisTextBox textBoxVersionMajor;
		private AbisTextBox textBoxVersionMinor;
		private AbisTextBox textBoxVersionBuild;
		private AbisTextBox textBoxVersionRevision;
		private Label label4;
		private GroupBox groupBoxProgramMode;
		private RadioButton radioButtonStudent;
		private RadioButton radioButtonSchool;
		private RadioButton radioButtonDemo;
		private RadioButton radioButtonFull;
		private AvaButton buttonLoadNews;
		private AvaButton buttonCloseNews;

		#endregion Fields

		#region Constructors

		public FormTest()
		{
			dc = new DataControl();

			AvaError e = new("Intialize Ava");
			new ConfigLoadHandler(dc, e, true).LoadConfig();

			InitializeComponent();

			// Default
			_currentVersion = new Version(30, 1, 5, 390);

			_ignoredMessages = [];
		}

		#endregion Constructors

		#region Methods

		private void FormTest_Load(object sender, EventArgs e)
		{
			messageCreatorUi1.InitMessageCreator(dc);
		}

		private void buttonLoadNews_Click(object sender, EventArgs e)
		{
			SaveFormSettings();

			// Receives the list and version that SaveFormSettings just rebuilt from the text
			// boxes.
			messageListenerUI1.InitControl(_ignoredMessages, _currentVersion, " TestFORM", null);
			messageListenerUI1.Enabled = true;
			buttonLoadNews.Enabled = false;
			buttonCloseNews.Enabled = true;
		}

		private void buttonCloseNews_Click(object sender, EventArgs e)
		{
			// Shows the IDs as they were parsed, so an entry like "5, x,7" reappears as "5,7".
			LoadFormSettings();

			messageListenerUI1.RemoveIgnoredMessages();
			messageListenerUI1.Clear();

			messageListenerUI1.Enabled = false;
			buttonLoadNews.Enabled = true;
			buttonCloseNews.Enabled = false;
		}

		private void LoadFormSettings()
		{
			textBoxIgnoredNewsIds.Text = string.Join(",", _ignoredMessages);
		}

		private void SaveFormSettings()
		{
			// Entries that are not integers are dropped, and an empty box gives an empty list.
			_ignoredMessages = [];
			string[] numbers = textBoxIgnoredNewsIds.Text.Split(',');
			foreach (string s in numbers)
			{
				if (int.TryParse(s, out int i))
				{
					_ignoredMessages.Add(int.Parse(s));
				}
			}

			_ = int.TryParse(textBoxVersionMajor.Text, out int versionMajor);
			_ = int.TryParse(textBoxVersionMinor.Text, out int versionMinor);
			_ = int.TryParse(textBoxVersionBuild.Text, out int versionBuild);
			_ = int.TryParse(textBoxVersionRevision.Text, out int versionRevision);
			// A field that fails to parse counts as 0, and a negative value makes the Version
			// constructor throw.
			_currentVersion = new Version(versionMajor, versionMinor, versionBuild, versionRevision);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}

				if (dc != null)
				{
					dc.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			label1 = new Label();
			groupBox1 = new GroupBox();
			messageCreatorUi1 = new MessageCreatorUi();
			groupBox2 = new GroupBox();
			buttonCloseNews = new AvaButton();
			buttonLoadNews = new AvaButton();
			groupBoxProgramMode = new GroupBox();
			radioButtonStudent = new RadioButton();
			radioButtonSchool = new RadioButton();
			radioButtonDemo = new RadioButton();
			radioButtonFull = new RadioButton();
			label2 = new Label();
			textBoxIgnoredNewsIds = new AbisTextBox();
			textBoxVersionMajor = new AbisTextBox();
			textBoxVersionMinor = new AbisTextBox();
			textBoxVersionBuild = new AbisTextBox();
			textBoxVersionRevision = new AbisTextBox();
			label4 = new Label();
			groupBox3 = new GroupBox();
			messageListenerUI1 = new MessageListenerUi();
			groupBox1.SuspendLayout();
			groupBox2.SuspendLayout();
			groupBoxProgramMode.SuspendLayout();
			groupBox3.SuspendLayout();
			SuspendLayout();
			// 
			// label1
			// 
			label1.AutoSize = true;
			label1.Location = new Point(163, 209);
			label1.Name = "label1";
			label1.Size = new Size(68, 13);
			label1.TabIndex = 2;
			label1.Text = "News Create";
			// 
			// groupBox1
			// 
			groupBox1.Controls.Add(messageCreatorUi1);
			groupBox1.Location = new Point(12, 150);
			groupBox1.Name = "groupBox1";
			groupBox1.Size = new Size(670, 482);
			groupBox1.TabIndex = 4;
			groupBox1.TabStop = false;
			groupBox1.Text = "Server";
			// 
			// messageCreatorUi1
			// 
			messageCreatorUi1.Location = new Point(6, 19);
			messageCreatorUi1.Name = "messageCreatorUi1";
			messageCreatorUi1.Size = new Size(644, 437);
			messageCreatorUi1.TabIndex = 0;
			// 
			// groupBox2
			// 
			groupBox2.Controls.Add(buttonCloseNews);
			groupBox2.Controls.Add(buttonLoadNews);
			groupBox2.Controls.Add(groupBoxProgramMode);
			groupBox2.Controls.Add(label2);
			groupBox2.Controls.Add(textBoxIgnoredNewsIds);
			groupBox2.Controls.Add(textBoxVersionMajor);
			groupBox2.Controls.Add(textBoxVersionMinor);
			groupBox2.Controls.Add(textBoxVersionBuild);
			groupBox2.Controls.Add(textBoxVersionRevision);
			groupBox2.Controls.Add(label4);
			groupBox2.Location = new Point(31, 12);
			groupBox2.Name = "groupBox2";
			groupBox2.Size = new Size(1176, 132);
			groupBox2.TabIndex = 5;
			groupBox2.TabStop = false;
			groupBox2.Text = "Test - Settings";
			// 
			// buttonCloseNews
			// 
			buttonCloseNews.Enabled = false;
			buttonCloseNews.Location = new Point(943, 93);
			buttonCloseNews.Name = "buttonCloseNews";
			buttonCloseNews.Role = ButtonRole.Secondary;
			buttonCloseNews.TabIndex = 33;
			buttonCloseNews.Text = "Close News";
			buttonCloseNews.UseVisualStyleBackColor = true;
			buttonCloseNews.Click += buttonCloseNews_Click;
			// 
			// buttonLoadNews
			// 
			buttonLoadNews.Location = new Point(670, 93);
			buttonLoadNews.Name = "buttonLoadNews";
			buttonLoadNews.Role = ButtonRole.Secondary;
			buttonLoadNews.TabIndex = 32;
			buttonLoadNews.Text = "Load News";
			buttonLoadNews.UseVisualStyleBackColor = true;
			buttonLoadNews.Click += buttonLoadNews_Click;
			// 
			// groupBoxProgramMode
			// 
			groupBoxProgramMode.Controls.Add(radioButtonStudent);
			groupBoxProgramMode.Controls.Add(radioButtonSchool);
			groupBoxProgramMode.Controls.Add(radioButtonDemo);
			groupBoxProgramMode.Controls.Add(radioButtonFull);
			groupBoxProgramMode.Location = new Point(509, 7);
			groupBoxProgramMode.Name = "groupBoxProgramMode";
			groupBoxProgramMode.Size = new Size(122, 114);
			groupBoxProgramMode.TabIndex = 30;
			groupBoxProgramMode.TabStop = false;
			groupBoxProgramMode.Text = "Mode";
			// 
			// radioButtonStudent
			// 
			radioButtonStudent.AutoSize = true;
			radioButtonStudent.Location = new Point(23, 89);
			radioButtonStudent.Name = "radioButtonStudent";
			radioButtonStudent.Size = new Size(62, 17);
			radioButtonStudent.TabIndex = 3;
			radioButtonStudent.Text = "Student";
			radioButtonStudent.UseVisualStyleBackColor = true;
			// 
			// radioButtonSchool
			// 
			radioButtonSchool.AutoSize = true;
			radioButtonSchool.Location = new Point(23, 66);
			radioButtonSchool.Name = "radioButtonSchool";
			radioButtonSchool.Size = new Size(58, 17);
			radioButtonSchool.TabIndex = 2;
			radioButtonSchool.Text = "Schule";
			radioButtonSchool.UseVisualStyleBackColor = true;
			// 
			// radioButtonDemo
			// 
			radioButtonDemo.AutoSize = true;
			radioButtonDemo.Location = new Point(23, 43);
			radioButtonDemo.Name = "radioButtonDemo";
			radioButtonDemo.Size = new Size(53, 17);
			radioButtonDemo.TabIndex = 1;
			radioButtonDemo.Text = "Demo";
			radioButtonDemo.UseVisualStyleBackColor = true;
			// 
			// radioButtonFull
			// 
			radioButtonFull.AutoSize = true;
			radioButtonFull.Checked = true;
			radioButtonFull.Location = new Point(23, 20);
			radioButtonFull.Name = "radioButtonFull";
			radioButtonFull.Size = new Size(76, 17);
			radioButtonFull.TabIndex = 0;
			radioButtonFull.TabStop = true;
			radioButtonFull.Text = "Vollversion";
			radioButtonFull.UseVisualStyleBackColor = true;
			// 
			// label2
			// 
			label2.AutoSize = true;
			label2.Location = new Point(228, 15);
			label2.Name = "label2";
			label2.Size = new Size(90, 13);
			label2.TabIndex = 28;
			label2.Text = "Ignored News-Ids";
			// 
			// textBoxIgnoredNewsIds
			// 
			textBoxIgnoredNewsIds.Location = new Point(231, 31);
			textBoxIgnoredNewsIds.Multiline = true;
			textBoxIgnoredNewsIds.Name = "textBoxIgnoredNewsIds";
			textBoxIgnoredNewsIds.Size = new Size(255, 85);
			textBoxIgnoredNewsIds.TabIndex = 26;
			// 
			// textBoxVersionMajor
			// 
			textBoxVersionMajor.Location = new Point(18, 55);
			textBoxVersionMajor.Name = "textBoxVersionMajor";
			textBoxVersionMajor.Size = new Size(27, 24);
			textBoxVersionMajor.TabIndex = 20;
			textBoxVersionMajor.Text = "30";
			// 
			// textBoxVersionMinor
			// 
			textBoxVersionMinor.Location = new Point(51, 55);
			textBoxVersionMinor.Name = "textBoxVersionMinor";
			textBoxVersionMinor.Size = new Size(29, 24);
			textBoxVersionMinor.TabIndex = 21;
			textBoxVersionMinor.Text = "1";
			// 
			// textBoxVersionBuild
			// 
			textBoxVersionBuild.Location = new Point(86, 55);
			textBoxVersionBuild.Name = "textBoxVersionBuild";
			textBoxVersionBuild.Size = new Size(43, 24);
			textBoxVersionBuild.TabIndex = 22;
			// 
			// textBoxVersionRevision
			// 
			textBoxVersionRevision.Location = new Point(135, 55);
			textBoxVersionRevision.Name = "textBoxVersionRevision";
			textBoxVersionRevision.Size = new Size(60, 24);
			textBoxVersionRevision.TabIndex = 23;
			// 
			// label4
			// 
			label4.AutoSize = true;
			label4.Location = new Point(15, 39);
			label4.Name = "label4";
			label4.Size = new Size(59, 13);
			label4.TabIndex = 24;
			label4.Text = "My Version";
			// 
			// groupBox3
			// 
			groupBox3.Controls.Add(messageListenerUI1);
			groupBox3.Location = new Point(688, 150);
			groupBox3.Name = "groupBox3";
			groupBox3.Size = new Size(519, 482);
			groupBox3.TabIndex = 6;
			groupBox3.TabStop = false;
			groupBox3.Text = "Client";
			// 
			// messageListenerUI1
			// 
			messageListenerUI1.Enabled = false;
			messageListenerUI1.Location = new Point(13, 19);
			messageListenerUI1.Name = "messageListenerUI1";
			messageListenerUI1.Size = new Size(491, 402);
			messageListenerUI1.TabIndex = 1;
			// 
			// FormTest
			// 
			AutoScaleDimensions = new SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			ClientSize = new Size(1227, 684);
			Controls.Add(groupBox3);
			Controls.Add(groupBox2);
			Controls.Add(groupBox1);
			Controls.Add(label1);
			Name = "FormTest";
			Text = "FormTest";
			Load += FormTest_Load;
			groupBox1.ResumeLayout(false);
			groupBox2.ResumeLayout(false);
			groupBox2.PerformLayout();
			groupBoxProgramMode.ResumeLayout(false);
			groupBoxProgramMode.PerformLayout();
			groupBox3.ResumeLayout(false);
			ResumeLayout(false);
			PerformLayout();
		}
		#endregion Methods

	}
}
