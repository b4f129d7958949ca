using System;
using System.Windows.Forms;
using AutoUpdate.Properties;

namespace AutoUpdate
{
    public class BaukoordinationAutoUpdate : AutoUpdate
    {
        //
        // the modulestring is used as application key and to build 
        // the ini section
        // 
        private const string SydanixModuleName = "SIGE";

        private const string VersionFileName = "AVA_370";
        private const string VersionFileExt = ".txt";
        private const string VersionFileSuffix = "_37";

        private readonly string[] _versionSuffix = {
            VersionFileSuffix, "_36", "_35", "_34"
        };

        public BaukoordinationAutoUpdate(string sydanixIniPath, string programDir, string homeDir)
        {
            MCsApplicationKeyBase = SydanixModuleName;

            MCsUrlVersionFile = UpdateServerAddress;
            // The version file URL ends in "AVA_370.txt" on the update folder.
            MCsUrlVersionFile += VersionFileName;
            MCsUrlVersionFile += VersionFileExt;

            MCsIniFile = sydanixIniPath;
            // The ini section is the module key plus the current version suffix, e.g. "SIGE" +
            // "_37" gives "SIGE_37".
            MCsSection = MCsApplicationKeyBase + VersionFileSuffix;
            MCsProgDir = programDir;
            MCsWorkDir = homeDir;
            MCsExecProg = Util.GetModuleFileName();
        }


        #region implementing AutoUpdate-abstract methods

        //
        // informs the user about problems
        // 
        public override void Message(uint id, params object[] list)
        {
            // The message id is cast to int for the text lookup; the list fills the format
            // placeholders.
            MessageBox.Show(string.Format(GetDefaultMessages((int) id, false), list), Resources.MessageBoxHeaderSiGe,
                MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        //
        // asks the user to confirm
        // 
        public override bool Prompt(bool janein, int id, params object[] list)
        {
            // The janein argument is not read here, so the dialog always offers OK and Cancel.
            var dr = MessageBox.Show(string.Format(GetDefaultMessages(id, false), list), Resources.MessageBoxHeaderSiGe,
                MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk);

            // Only OK counts as confirmation; Cancel or closing the dialog returns false.
            return dr == DialogResult.OK;
        }

        //
        // how many instances there are
        //
        public override int NumberOfInstances()
        {
            return 1;
        }

        //
        // used to check if update can be performed
        public override bool IsUpdateAllowed()
        {
            return true;
        }


        //
        // returns the suffix of the previous version
        // 
        public override string PreviousVersionSuffix(string szSuffix)
        {
            var szPrevSubVersion = string.Empty;

            var arrLen = _versionSuffix.Length;
            // The loop stops one short of the end, so the last entry "_34" has no predecessor and,
            // like an unknown suffix, yields an empty string.
            for (var i = 0; i < arrLen - 1; i++)
                if (szSuffix.Equals(_versionSuffix[i]))
                {
                    szPrevSubVersion = _versionSuffix[i + 1];
                    break;
                }

            return szPrevSubVersion;
        }

        #endregion
    }
}
