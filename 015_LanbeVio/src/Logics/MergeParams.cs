/*
 * Carries the AddMengen merge flag and, when built from ImportParams, answers GetImportBieter and
 * GetUnitedImport from those parameters.
 */
using LanbeVio.DataTypes.Pos.Structure;

namespace LanbeVio.Logics
{
    public class MergeParams
    {
        public bool AddMengen;
        private readonly FileOperations.Dtr.ImportParams _ip;
        public MergeParams(bool addMengen)
        {
            AddMengen = addMengen;
        }

        public MergeParams(FileOperations.Dtr.ImportParams ip)
            : this(ip.AddMengen)
        {
            _ip = ip;
            return;
        }

        /// <summary>
        /// Without ImportParams, as after the bool constructor, both getters return false.
        /// </summary>
        public bool GetImportBieter()
        {
            if (_ip == null)
                return false;
            return _ip.ImportBieter;
        }
        public bool GetUnitedImport(Hauptgruppe hg)
        {
            if (_ip == null)
                return false;
            return _ip.GetUnitedImport(hg);
        }
    }
}
