/*
 * Describes one selectable file type by display text, search pattern and allowed extensions, lists
 * the matching files of a folder, and turns a typed name into a bare file name with an allowed
 * extension.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using static LanbeVio.UiControls.FormUtils;

namespace AVALibrary.ExchangeUi;

public class FileFilter
{
    public string Display, Pattern;
    public List<string> Extensions;
    public Func<string, bool> IncludeFile { get; init; }

    /// <summary>
    /// Controls bound to a list of filters show this text.
    /// </summary>
    public override string ToString() => Display;

    public BindingList<FilePathListBox> GetFilesFormDirectory(string directory)
    {
        if (!Directory.Exists(directory))
        {
            return [];
        }

        // A filter without IncludeFile keeps every file that matches Pattern.
        var paths = Directory.GetFiles(directory, Pattern).Where(path => IncludeFile?.Invoke(path) ?? true).ToArray();
        return FilePathListBox.InitFromArray(paths, true);
    }

    public FileFilter(string display, string pattern, List<string> extension)
    {
        Display = display;
        Pattern = pattern;
        Extensions = extension;
    }

    public static string SanitizeFileByFilter(string dir, string filename, FileFilter ff)
    {
        // The case-insensitive check strips the folder part when the user typed or pasted a full
        // path.
        if (filename.ToUpper().Contains(dir.ToUpper()))
        {
            filename = Path.GetFileName(filename);
        }

        if (string.IsNullOrEmpty(filename))
        {
            return "";
        }

        var ext = Path.GetExtension(filename);
        // At least one extension is required: "report" with Extensions [".xml"] becomes
        // "report.xml".
        if (!ff.Extensions.Contains(ext))
        {
            filename = Path.ChangeExtension(filename, ff.Extensions.First());
        }

        return filename;
    }
}
