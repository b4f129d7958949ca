namespace LanbeVio.UiControls;

/// <summary>
/// Opens the program's help file (CHM) at the topic of a form or of the control under the mouse.
/// </summary>
public class HelpEngine
{
    private readonly string _helpFile;
    private readonly Form _form;
    private readonly string _helpIndex;

    /// <param name="helpFile">Help file; null for the main help file of the program.</param>
    /// <param name="form">Form whose controls name their topics (may be null).</param>
    /// <param name="helpIndex">Topic id of the form.</param>
    public HelpEngine(string helpFile, Form form, string helpIndex)
    {
        _helpFile = helpFile;
        _form = form;
        _helpIndex = helpIndex;
    }

    /// <summary>
    /// F1: the topic of the control under the mouse, else the form's topic.
    /// </summary>
    public void RequestHelp()
    {
        var index = (_form as AvaForm)?.GetHelpIndexFromControl();
        Show(_form, _helpFile ?? MainHelpFile(null), string.IsNullOrEmpty(index) ? _helpIndex : index);
    }

    /// <summary>
    /// The help button of the window: the form's topic.
    /// </summary>
    public void CallHelpEngine(DataControl dc, Control parent)
    {
        Show(parent, _helpFile ?? MainHelpFile(dc), _helpIndex);
    }

    private static string MainHelpFile(DataControl dc)
    {
        var folder = dc?.ConfigSys?.UseLocalHelp == true ? Globals.PathHelpLocal : Globals.PathProgramAvaLink;
        return Path.Combine(folder, "SydanixAVA.chm");
    }

    private static void Show(Control parent, string helpFile, string topic)
    {
        if (!File.Exists(helpFile))
        {
            FormUtils.ShowMessageBoxWarning("Die Hilfedatei wurde nicht gefunden: " + helpFile);
            return;
        }
        try
        {
            if (string.IsNullOrEmpty(topic)) Help.ShowHelp(parent, helpFile);
            else Help.ShowHelp(parent, helpFile, HelpNavigator.TopicId, topic);
        }
        catch (Exception e)
        {
            FormUtils.ShowMessageBoxWarning("Die Hilfe kann nicht angezeigt werden: " + e.Message);
        }
    }
}
