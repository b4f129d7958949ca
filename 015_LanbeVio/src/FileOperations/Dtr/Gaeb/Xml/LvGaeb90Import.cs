/*
 * Loads a GAEB 90 file, read as code page 850, into the inherited Gaeb field and then renumbers
 * its items for the 90 format; the pre-import step does nothing.
 */
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Project;
using LanbeVio.FileOperations.Dtr.Gaeb.Utils;
using LanbeVio.FileOperations.Dtr.Gaeb.V90;

using System.IO;
using System.Text;

namespace LanbeVio.FileOperations.Dtr.Gaeb.Xml;

public class LvGaeb90Import : LvGaebXmlImport
{
  public LvGaeb90Import(DataControl dc, LvProjectData project, ImportParams ip, AvaError ae) : base(dc, project, ip, ae)
  {
  }

  public override void RunPreImport()
  {
  }

  protected override void LoadFile(string path)
  {
    using StreamReader sr = new(path, Encoding.GetEncoding(850));
    // Gaeb is passed by ref, so the reader can assign the field itself.
    Import.ReadGaeb90(sr, Ae, ref Gaeb);
    OZRenumber.ToRnoPart(Gaeb, OZHelper.FileFormat.f90);
  }
}
