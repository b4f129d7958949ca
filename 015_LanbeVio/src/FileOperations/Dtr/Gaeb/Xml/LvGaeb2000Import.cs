/*
 * Reads a GAEB 2000 file into the inherited Gaeb field, then runs OZRenumber.ToRnoPart on it with
 * the 2000 format; the pre-import step does nothing.
 */
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Project;
using LanbeVio.FileOperations.Dtr.Gaeb.Def;
using LanbeVio.FileOperations.Dtr.Gaeb.Utils;
using LanbeVio.FileOperations.Dtr.Gaeb.V2000;

using System.IO;

namespace LanbeVio.FileOperations.Dtr.Gaeb.Xml;

public class LvGaeb2000Import : LvGaebXmlImport
{
  public LvGaeb2000Import(DataControl dc, LvProjectData project, ImportParams ip, AvaError ae) : base(dc, project, ip, ae)
  {
  }

  public override void RunPreImport()
  {
  }

  protected override void LoadFile(string path)
  {
    try
    {
      using StreamReader sr = new(path, V2000.ReaderWriter.CharsetToEncoding(Charset.ANSI));
      Gaeb = V2000.Reader.ReadGAEB2000(sr, Ae);
    }
    catch (V2000.ReaderWriter.GaebEncodingChanged ex)
    {
      using StreamReader sr = new(path, ex.encoding);
      Gaeb = V2000.Reader.ReadGAEB2000(sr, Ae);
    }

    OZRenumber.ToRnoPart(Gaeb, OZHelper.FileFormat.f2000);
  }
}
