/*
 * Callback contract that an importer calls with parsed metadata, structure systems and parameter
 * lists.
 */
using System.Collections.Generic;
using LanbeVio.FileOperations.Dtr.A2063.Def;

namespace LanbeVio.FileOperations.Dtr.A2063.Def.Import
{
	public interface IImportBgs
	{
		void OnMetadaten(MetadatenA2063 md);
		void OnGldSysteme(List<EK_GliederungsSystem> ekGlds);
		void OnParameterlisten(List<Pl_Parameterliste> pLists);
	}
}
