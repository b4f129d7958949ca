/*
 * Shows the stored login for the online service in two text boxes and writes them back into the
 * settings object. SetControl reads the login and SaveControl writes it; SaveControl changes only
 * the ProgramConfig it is given.
 */
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.Config;
using LanbeVio.External.Eurobau;
using LanbeVio.UiControls;

namespace AVALibrary.Eurobau;

/// <summary>
/// User name and password of the Eurobau online service, kept in the program settings (EbwsLogin).
/// </summary>
public class EurobauLoginControl : AvaUserControl
{
    private readonly TextBox textBoxUser;
    private readonly TextBox textBoxPassword;

    public EurobauLoginControl()
    {
        var table = new TableLayoutPanel { ColumnCount = 4, RowCount = 1, Dock = DockStyle.Fill };
        textBoxUser = new TextBox { Width = 250, Anchor = AnchorStyles.Left };
        // The box is masked with the system password character, but SetControl loads the plain
        // text and SaveControl stores it.
        textBoxPassword = new TextBox { Width = 200, UseSystemPasswordChar = true, Anchor = AnchorStyles.Left };
        table.Controls.Add(new Label { Text = "Eurobau Benutzer", AutoSize = true, Anchor = AnchorStyles.Left }, 0, 0);
        table.Controls.Add(textBoxUser, 1, 0);
        table.Controls.Add(new Label { Text = "Passwort", AutoSize = true, Anchor = AnchorStyles.Left }, 2, 0);
        table.Controls.Add(textBoxPassword, 3, 0);
        Controls.Add(table);
    }

    public void SetControl(DataControl dc, ProgramConfig prgConfig)
    {
        // Without a stored login, both boxes are left empty.
        textBoxUser.Text = prgConfig.EbwsLogin?.Username ?? "";
        textBoxPassword.Text = prgConfig.EbwsLogin?.Password ?? "";
    }

    public void SaveControl(ProgramConfig prgConfig)
    {
        // Creates the login entry if none exists yet. The box texts are stored untrimmed, and
        // empty boxes store empty strings.
        prgConfig.EbwsLogin ??= new EurobauLoginInfo();
        prgConfig.EbwsLogin.Username = textBoxUser.Text;
        prgConfig.EbwsLogin.Password = textBoxPassword.Text;
    }
}
