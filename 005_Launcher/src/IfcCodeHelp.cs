using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using LanbeVio.UiControls;

namespace Launcher
{
	/// <summary>
	/// Developer tool of the start dialog: lists the IFC classes of DalneTra (IFC 2x3 and IFC4) and
	/// shows the public properties of the chosen one, with their types, as a help for writing code.
	/// </summary>
	public class IfcCodeHelp : AvaForm
	{
		private readonly ComboBox _comboBoxType = new ComboBox { Dock = DockStyle.Top, DropDownStyle = ComboBoxStyle.DropDownList };
		private readonly TextBox _textBoxCode = new TextBox { Dock = DockStyle.Fill, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, WordWrap = false, Font = new Font(FontFamily.GenericMonospace, 9f) };

		public IfcCodeHelp()
		{
			Text = "IFC Code Hilfe";
			ClientSize = new Size(700, 500);
			StartPosition = FormStartPosition.CenterParent;
			Controls.Add(_textBoxCode);
			Controls.Add(_comboBoxType);

			var ifcTypes = typeof(DalneTra.Ifc4.IfcWall).Assembly.GetTypes()
				.Where(t => t.IsClass && t.IsPublic && t.Name.StartsWith("Ifc", StringComparison.Ordinal))
				.OrderBy(t => t.FullName, StringComparer.Ordinal)
				.Select(t => t.FullName)
				.ToArray();
			_comboBoxType.Items.AddRange(ifcTypes);
			_comboBoxType.SelectedIndexChanged += (_, _) => ShowType(typeof(DalneTra.Ifc4.IfcWall).Assembly.GetType((string)_comboBoxType.SelectedItem));
			if (ifcTypes.Length > 0) _comboBoxType.SelectedIndex = 0;
		}

		private void ShowType(Type type)
		{
			if (type == null) return;
			var lines = type.GetProperties(BindingFlags.Public | BindingFlags.Instance)
				.Select(p => $"{p.PropertyType.Name} {p.Name}    // {p.DeclaringType?.Name}");
			_textBoxCode.Text = $"{type.FullName} : {type.BaseType?.Name}{Environment.NewLine}{string.Join(Environment.NewLine, lines)}";
		}
	}
}
