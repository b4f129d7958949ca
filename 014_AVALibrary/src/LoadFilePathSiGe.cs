/*
 * Load operation for a path that is already known, with no file dialog. For .sg or .sgz files the
 * Leistungsbuch selector runs in the constructor. ShowDialog only checks afterwards whether a
 * Leistungsbuch was chosen.
 */
using System;
using System.IO;
using LanbeVio.DataTypes.Lb;
using LanbeVio.DataTypes.Project;
using AVALibrary.LbUi;
using System.Windows.Forms;
using LanbeVio.UiControls;
using LanbeVio.FileOperations;
using LanbeVio;

namespace AVALibrary
{
    public class LoadFilePathSiGe : ILoadOperationSiGe, ILoadOperation
    {
        public string FileName { get; set; }
        public string DirectoryPath { get; set; }
        /// <summary>
        /// This flag is set when the selector is cancelled, but ShowDialog does not read it.
        /// </summary>
        public bool IsCanceled;
        public Leistungsbuch DefaultLbForOldFormat { get; }

        public AvaStatusLabel StatusLabel { get; }

        public ToolStripProgressBar ProgressBar { get; }

        public DialogResult ShowDialog()
        {
            var ext = Path.GetExtension(FileName);
            // Only .sg or .sgz files without a chosen Leistungsbuch give Cancel. Any other file
            // always gives OK.
            if (DefaultLbForOldFormat == null && (ext.Equals(".sg", StringComparison.OrdinalIgnoreCase) || ext.Equals(".sgz", StringComparison.OrdinalIgnoreCase)))
                return DialogResult.Cancel;
            return DialogResult.OK;
        }

        public LoadFilePathSiGe(DataControl dc, ILvManagement lvm, Leistungsbuch initialLb, string filePath, AvaStatusLabel statusLabel, ToolStripProgressBar progressBar)
        {
            DirectoryPath = Path.GetDirectoryName(filePath);
            FileName = Path.GetFileName(filePath);
            StatusLabel = statusLabel;
            ProgressBar = progressBar;

            var ext = Path.GetExtension(filePath);
            if (ext.Equals(".sg", StringComparison.OrdinalIgnoreCase) || ext.Equals(".sgz", StringComparison.OrdinalIgnoreCase))
            {
                var fs = new FormLbSelector(dc, lvm, initialLb);
                if (fs.ShowDialog() == DialogResult.Cancel)
                    IsCanceled = true;
                // The selected Leistungsbuch is stored even after a cancel, so it may be null.
                DefaultLbForOldFormat = fs.SelectedLb;
            }
        }
    }
}
