/*
 * A save dialog contract like the load one, with an extra read-only RootDirectory.
 */
using System;
using System.Windows.Forms;

namespace LanbeVio.FileOperations
{
    public interface ISaveOperation
    {
        String FileName { get; set; }
        String DirectoryPath { get; set; }
        string RootDirectory { get; }
        DialogResult ShowDialog();
    }
}
