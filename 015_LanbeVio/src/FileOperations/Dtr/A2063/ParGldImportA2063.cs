/*
 * Reads only the header-level parts of an A2063 file into ImportParams: metadata, structuring
 * systems and parameter lists. DoImport sets up the reader the same way as the LV import. It then
 * lets OnBGS call back into the nested A2063ParamertlistImport, which writes directly into the
 * shared ImportParams.
 */
using System;
using System.Collections.Generic;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Error;
using LanbeVio.FileOperations.Dtr.A2063.Def;
using LanbeVio.FileOperations.Dtr.A2063.Def.Import;
using LanbeVio.FileOperations.AvaXml;

namespace LanbeVio.FileOperations.Dtr.A2063
{
    public class ParGldImportA2063
    {
        private readonly AvaError _ae;
        private readonly ImportParams _ip;

        public ParGldImportA2063(ImportParams ip, AvaError ae)
        {
            _ae = ae;
            _ip = ip;
        }

        public void DoImport()
        {
            using (var reader = new A2063Reader(_ae))
            {
                var rs = reader.Init();
                if (rs == (int)ResultId.Success)
                    rs = reader.Load(_ip.FilePath);
                if (rs == (int)ResultId.Success)
                {
                    var parImport = new A2063ParamertlistImport(_ip );
                    var bgsImp = new OnBGS(parImport, reader);
                    rs = bgsImp.Onbgs() ? (int)ResultId.Success : (int)ResultId.Error;

                    // The norm text is taken even when Onbgs failed, and the exception for that
                    // failure is thrown afterwards.
                    _ip.ShortInfo.Norm = bgsImp.Schemaversion.FullDisplay;
                }
                if (rs != (int)ResultId.Success)
                    throw new Exception("Fehler beim Laden des Datenträgerschemas!");
            }
        }
        public class A2063ParamertlistImport : IImportBgs
        {
            readonly ImportParams _ip;

            public A2063ParamertlistImport(ImportParams ip)
            {
                _ip = ip;
            }

            public void OnMetadaten(MetadatenA2063 md)
            {
                // The program system text is the name and the version joined by a single space.
                _ip.ShortInfo.ProgramSystem = md.Programmsystem + " " + md.Programmversion;
                _ip.ShortInfo.Datum = md.ErstelltAm.ToAvaDateTime();
            }
            public void OnGldSysteme(List<EK_GliederungsSystem> ekGlds)
            {
                // A null or empty list leaves the count in ShortInfo untouched instead of setting
                // it to zero.
                if ((ekGlds == null) || (ekGlds.Count == 0)) return;
                _ip.ShortInfo.GliederungenCount = ekGlds.Count;
                return;
            }
            public void OnParameterlisten(List<Pl_Parameterliste> pLists)
            {
                if ((pLists == null) || (pLists.Count == 0)) return;
                _ip.ShortInfo.ParameterlistenCount = pLists.Count;
                // The lists are converted by PlParameterlisteCollectionToParListCol, and the
                // result replaces ImportParams.ImportedParameterLists.
                _ip.ImportedParameterLists = pLists.PlParameterlisteCollectionToParListCol();
            }
        }
    }
}
