namespace AutoUpdate
{
    /// <summary>
    /// Message boxes of this part, which has no reference to the program's own message box.
    /// </summary>
    public static class AvaMessageBoxBridge
    {
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show(text, caption, buttons, icon);
        }
    }
}
