/*
 * A load dialog contract: a file name, a directory and a WinForms ShowDialog result.
 */
#nullable disable
using System.Windows.Forms;

namespace LanbeVio.FileOperations
{
    public interface ILoadOperation
    {
        string FileName { get; set; }
        string DirectoryPath { get; set; }
        DialogResult ShowDialog();
    }
}
