using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LanbeVio.UiControls;

namespace LanbeVio.Logics.Forms
{
	/// <summary>
	/// Diese Klasse stellt einen Dialog zur Verfügung, in welchem der Nutzer entscheiden kann, ob beim Löschen / Kopieren
	/// einer Position dieselbe Operation auch auf untergeordnete Positionen (Hierarchie) ausgeführt werden soll.
	/// </summary>
	public class FormAffectSubPosition : Form
	{
		private IContainer components = null;
		private AvaButton buttonAbbrechen;
		private AvaButton buttonOK;
		private Label labelDelQuestion;
		private TableLayoutPanel tableLayoutPanel1;

		/// <summary>
		/// Art der Operation, für die der Dialog angezeigt wird (Löschen oder Kopieren).
		/// </summary>
		public enum Mode
		{
			Delete,
			Copy
		}

		/// <summary>
		/// Der Konstruktor, mit dem der Dialog initialisiert wird.
		/// </summary>
		/// <param name="posCount">Anzahl der Unterpositionen.</param>
		/// <param name="posNumber">LV-Position, auf die der Dialog bezogen ist.</param>
		/// <param name="mode">Art der Operation für die der Dialog angezeigt wird (Löschen oder Kopieren).</param>
		/// <param name="multiPosCount">Anzahl der gewählten Elemente, auf die sich der Löschvorgang beziehen wird.</param>
		/// <param name="posNumberSecond">Zweite Position, die angezeigt werden soll (falls nur 1 Unterposition betroffen ist)</param>
		public FormAffectSubPosition(int posCount, string posNumber, Mode mode, int multiPosCount = 0, string posNumberSecond = null)
		{
			InitializeComponent();
			StartPosition = FormStartPosition.CenterScreen;
			var deleteQuestion = "";

			if (mode == Mode.Delete)
			{
				// In delete mode posCount includes the selected positions, so posCount -
				// multiPosCount is the number of subordinates. For example, 3 selected with
				// posCount 4 leaves 1 subordinate, which uses the resource text.
				if (multiPosCount > 1 && posCount - multiPosCount == 1)
				{
					deleteQuestion = string.Format(new System.ComponentModel.ComponentResourceManager(typeof(FormAffectSubPosition)).GetString("DeleteSingleChildOfSelection"), multiPosCount);
				}
				else if (multiPosCount > 1)
				{
					deleteQuestion =
						$"Sollen neben den {multiPosCount} gewählten Positionen\r\n die {posCount - multiPosCount} untergeordneten Positionen \r\nebenfalls gelöscht werden?";
				}
				else if (posCount - multiPosCount > 1)
				{
					deleteQuestion =
						$"Sollen neben der Position {posNumber}\r\n die {posCount - multiPosCount} untergeordneten Positionen \r\nebenfalls gelöscht werden?";
				}
				else
				{
					deleteQuestion =
						$"Soll neben der Position {posNumber}\r\n die untergeordnete Position {posNumberSecond}\r\nebenfalls gelöscht werden?";
				}
			}

			if (mode == Mode.Copy)
			{
				// In copy mode posCount includes the copied position itself, so 2 means exactly
				// one subordinate.
				deleteQuestion = posCount == 2 ? "Soll neben der Position " + posNumber +
													  "\r\n die untergeordnete Position\r\nebenfalls kopiert werden?"
					: $"Sollen neben der Position {posNumber}\r\n die {posCount - 1} untergeordneten Positionen\r\nebenfalls kopiert werden?";
			}

			labelDelQuestion.Text = deleteQuestion;
			// "Ja, alle" only when more than one subordinate is affected. For example, a copy with
			// posCount 3 has 2 subordinates.
			buttonOK.Text = posCount - (mode == Mode.Copy ? 1 : multiPosCount) > 1 ? "Ja, alle" : "Ja";
			// Preset so that closing the window any other way returns Cancel. Yes means
			// subordinates are included, No means only the selected positions.
			DialogResult = DialogResult.Cancel;
		}

		/// <summary>
		/// Die Button-Routine, welche ausgeführt wird, wenn der Nutzer den "Nur Position"-Button gedrückt hat.
		/// </summary>
		/// <param name="sender">Das Sender-Objekt.</param>
		/// <param name="e">Die Routinen-Argumente.</param>
		private void buttonNurPosition_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.No;
			Close();
		}

		/// <summary>
		/// Die Button-Routine, welche ausgeführt wird, wenn der Nutzer den "OK"-Button gedrückt hat.
		/// </summary>
		/// <param name="sender">Das Sender-Objekt.</param>
		/// <param name="e">Die Routinen-Argumente.</param>
		private void buttonOK_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.Yes;
			Close();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			buttonAbbrechen = new AvaButton();
			buttonOK = new AvaButton();
			labelDelQuestion = new Label();
			tableLayoutPanel1 = new TableLayoutPanel();
			Button buttonNurPosition = new AvaButton();
			tableLayoutPanel1.SuspendLayout();
			SuspendLayout();
			// 
			// buttonNurPosition
			// 
			buttonNurPosition.Location = new Point(134, 93);
			buttonNurPosition.Name = "buttonNurPosition";
			buttonNurPosition.Anchor = AnchorStyles.Left;
			buttonNurPosition.TabIndex = 2;
			buttonNurPosition.Text = "Nur gewählte";
			buttonNurPosition.UseVisualStyleBackColor = true;
			buttonNurPosition.Click += new EventHandler(buttonNurPosition_Click);
			// 
			// buttonAbbrechen
			// 
			buttonAbbrechen.DialogResult = DialogResult.Cancel;
			buttonAbbrechen.Location = new Point(240, 93);
			buttonAbbrechen.Name = "buttonAbbrechen";
			buttonAbbrechen.Anchor = AnchorStyles.Left;
			buttonAbbrechen.TabIndex = 3;
			buttonAbbrechen.Text = "Abbrechen";
			buttonAbbrechen.UseVisualStyleBackColor = true;
			// 
			// buttonOK
			// 
			buttonOK.Location = new Point(28, 93);
			buttonOK.Name = "buttonOK";
			buttonOK.Anchor = AnchorStyles.Left;
			buttonOK.TabIndex = 1;
			buttonOK.Text = "Ja, alle";
			buttonOK.UseVisualStyleBackColor = true;
			buttonOK.Click += new EventHandler(buttonOK_Click);
			// 
			// labelDelQuestion
			// 
			labelDelQuestion.AutoSize = true;
			tableLayoutPanel1.SetColumnSpan(labelDelQuestion, 4);
			labelDelQuestion.Dock = DockStyle.Fill;
			labelDelQuestion.Location = new Point(3, 3);
			labelDelQuestion.Margin = new Padding(3);
			labelDelQuestion.Name = "labelDelQuestion";
			labelDelQuestion.Size = new Size(337, 84);
			labelDelQuestion.TabIndex = 0;
			labelDelQuestion.Text = "The_mighty_deletion_text";
			// 
			// tableLayoutPanel1
			// 
			tableLayoutPanel1.ColumnCount = 4;
			tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
			tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 106f));
			tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 106f));
			tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 106f));
			tableLayoutPanel1.Controls.Add(buttonAbbrechen, 3, 1);
			tableLayoutPanel1.Controls.Add(buttonOK, 1, 1);
			tableLayoutPanel1.Controls.Add(buttonNurPosition, 2, 1);
			tableLayoutPanel1.Controls.Add(labelDelQuestion, 0, 0);
			tableLayoutPanel1.Dock = DockStyle.Fill;
			tableLayoutPanel1.Location = new Point(0, 0);
			tableLayoutPanel1.Name = "tableLayoutPanel1";
			tableLayoutPanel1.RowCount = 2;
			tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
			tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30f));
			tableLayoutPanel1.Size = new Size(343, 120);
			tableLayoutPanel1.TabIndex = 4;
			// 
			// FormAffectSubPosition
			// 
			AcceptButton = buttonOK;
			AutoScaleDimensions = new SizeF(7f, 15f);
			AutoScaleMode = AutoScaleMode.Font;
			CancelButton = buttonAbbrechen;
			ClientSize = new Size(343, 120);
			Controls.Add(tableLayoutPanel1);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			Margin = new Padding(3, 3, 3, 3);
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "FormAffectSubPosition";
			Text = "SYDANIX - AVA";
			tableLayoutPanel1.ResumeLayout(false);
			tableLayoutPanel1.PerformLayout();
			ResumeLayout(false);
		}
	}
}
