/*
 * Reads a Bm XML document into a BmData and merges the K2, K3, K4 and K6 segments it carries into
 * the KalkulationData passed in. ReadBmData loads and checks the file, then ReadBmElements walks
 * the root's children in document order. K segments go into cd, while the four Betriebsmittel
 * lists are built into BmData. ReadBetriebsmittel fills each entry's shared fields and hands the
 * leftover elements to the subtype reader. K references are restored against cd, and BmSaver
 * writes the K segments ahead of the lists, so cd has taken them in before any entry is read.
 */
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Xml.Linq;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Kalkulation;
using LanbeVio.DataTypes.Pos.Text.KennwertParameter;

namespace LanbeVio.FileOperations.Internal.Kalkulation
{
	/// <summary>
	/// Xml document loader for the Bm xml-document type.
	/// </summary>
	public class BmLoader : XmlLoader
	{
		/// <summary>
		/// Standard constructor. AvaErrors are send through the <paramref name="ae"/>.
		/// </summary>
		/// <param name="ae">Class to handle all errors, warnings, and infos.</param>
		public BmLoader(AvaError ae)
			: base("", ae)
		{
			// FilePath will be set later inside ReadBmData
		}

		/// <summary>
		/// Gets the xml-document version.
		/// </summary>
		/// <returns>The xml-document version</returns>

		protected override decimal GetVersion()
		{
			// Matches the Version attribute "1.1" that BmSaver writes on the SYDANIX-AVA-BM root
			// element.
			return 1.1M;
		}

		/// <summary>
		/// Loads all elements of a xml-document file.
		/// </summary>
		/// <param name="filePath">Path to the xml-document file.</param>
		[SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Options B, C and D implemented")]
		public BmData ReadBmData(string filePath, KalkulationData cd)
		{
			// FilePath must be set first: the constructor leaves it empty, and the reference
			// lookups in ReadBetriebsmittel and the entity readers pass it on to RestoreKRef.
			this.FilePath = filePath;
			Debug.Assert(!string.IsNullOrEmpty(this.FilePath), "filePath is empty!");

			// Any exception raised while loading, checking or reading goes to SendError, and the
			// method then returns a new, empty BmData; K lines merged into cd before the exception
			// stay there.
			try
			{
				this.Doc = XDocument.Load(this.FilePath);
				if (this.Doc.Root == null)
					throw new System.Xml.XmlException("Datei hat keinen Inhalt!");

				this.VersionOkOrException();
				return this.ReadBmElements(this.Doc.Root, cd);
			}
			catch (Exception e)
			{
				this.SendError(e.Message);
			}
			return new BmData();
		}

		/// <summary>
		/// A repeated LohnGehalt, Material, Geraet or Nachunternehmer element replaces the list
		/// read from an earlier one, whereas each repeated K segment is merged into cd again.
		/// </summary>
		public BmData ReadBmElements(XElement el, KalkulationData cd)
		{
			Debug.Assert(el != null, "el is null!");
			BmData bmData = new();

			foreach (XElement child in el.Elements())
			{
				switch (child.Name.ToString())
				{
					case "GesamtzuschlageEntity":
						K2Loader k2l = new(this.Ae);
						K2Line k2 = k2l.ReadGesamtzuschlageEntity(child);
						// The negated All is true when an existing line already has this BName, so
						// the line is skipped if it is empty or its name is taken; on an empty K2
						// list All is true and the line is kept. Example: cd holds "A"; an
						// incoming "A" is dropped, an incoming "B" is added.
						if (k2.IsEmpty() || !cd.K2.Lines.All(existingLines => k2.BName != existingLines.BName))
							break;
						//^Empty K2 lines are no error!

						if ((k2.ANr == 0) || cd.K2.Lines.Contains(k2))
						{ 
							// assign new AVA ANr
							k2.ANr = K2Line.GetNextFreeNumber(cd.K2.Lines);
						}
						cd.K2.Lines.Add(k2);
						break;

					case "SYDANIX-AVA-K3":
						K3Loader k3l = new(this.Ae);
						K3Data k3 = k3l.ReadK3Elements(child, cd);
						// K3 entries are matched by Contains rather than by a name, and a null
						// result from ReadK3Elements is skipped like an empty one.
						if (k3 == null || k3.IsEmpty() || cd.K3Col.Contains(k3))
							break;

						// neue Id vergeben 
						k3.Id = cd.K3Col.GetNextFreeNumber(1);
						// The Id stored in the file is never kept: every accepted K3 was
						// renumbered just above, unlike K2, K4 and K6, where the file's number
						// survives unless it is zero or equal to an existing line.
						cd.K3Col.Add(k3);
						break;

					case "K4Line":
						K4Loader k4l = new(this.Ae);
						K4Line k4 = k4l.ReadK4Line(child);
						// Same merge rule as K2, keyed on ZbName and renumbering ZaNr; K6 below
						// follows it keyed on ZbBezeichnung.
						if (k4.IsEmpty() || !cd.K4.Lines.All(existingLines => k4.ZbName != existingLines.ZbName))
							break;
						//^Empty K4 lines are no error!

						if ((k4.ZaNr == 0) || cd.K4.Lines.Contains(k4))
						{ 
							// assign new AVA ANr
							k4.ZaNr = K4Line.GetNextFreeNumber(cd.K4.Lines);
						}
						cd.K4.Lines.Add(k4);
						break;

					case "K6Line":
						K6Loader k6l = new(this.Ae);
						K6Line k6 = k6l.ReadK6Line(child);
						if (k6.IsEmpty() || !cd.K6.Lines.All(existingLines => k6.ZbBezeichnung != existingLines.ZbBezeichnung))
							break;
						//^Empty K6 lines are no error!

						if ((k6.ZaNr == 0) || cd.K6.Lines.Contains(k6))
						{ 
							// assign new AVA ANr
							k6.ZaNr = K6Line.GetNextFreeNumber(cd.K6.Lines);
						}
						cd.K6.Lines.Add(k6);
						break;

					case "LohnGehalt":
						bmData.LohnList = this.ReadLohnLines(child, cd);
						break;

					case "Material":
						bmData.MaterialList = this.ReadMaterialLines(child, cd);
						break;

					case "Geraet":
						bmData.GeraetList = this.ReadGeraetLines(child, cd);
						break;

					case "Nachunternehmer":
						bmData.NachunternehmerList = this.ReadNachunternehmerLines(child, cd);
						break;

					default:
						this.AddUnknownNodeError(child);
						break;
				}
			}
			return bmData;
		}

		/// <summary>
		/// An entry that is null or already present under BmCol.Contains is dropped with a warning
		/// whose text is the whole LohnGehalt element's value, not the single entry's; the three
		/// list readers below work the same way.
		/// </summary>
		private BmCol ReadLohnLines(XElement el, KalkulationData cd)
		{
			BmCol bm = new();
			foreach (XElement child in el.Elements())
			{
				if (child.Name.ToString() == "LohnEntity")
				{
					BmLohn lohn = this.ReadLohnEntity(child, cd);
					if ((lohn != null) && (!bm.Contains(lohn)))
						bm.Add(lohn);
					else
						this.SendWarning("Fehler beim Laden des BM/Lohn Segments '{0}'", el.Value);
				}
				else
				{
					this.AddUnknownNodeError(child);
				}
			}
			return bm;
		}

		private BmCol ReadMaterialLines(XElement el, KalkulationData cd)
		{
			BmCol bm = new();
			foreach (XElement child in el.Elements())
			{
				if (child.Name.ToString() == "MaterialEntity")
				{
					BmMaterial mat = this.ReadMaterialEntity(child, cd);
					if ((mat != null) && (!bm.Contains(mat)))
						bm.Add(mat);
					else
						this.SendWarning("Fehler beim Laden des BM/Material Segments '{0}'", el.Value);
				}
				else
				{
					this.AddUnknownNodeError(child);
				}
			}
			return bm;
		}

		private BmCol ReadGeraetLines(XElement el, KalkulationData cd)
		{
			BmCol bm = new();
			foreach (XElement child in el.Elements())
			{
				if (child.Name.ToString() == "GeraetEntity")
				{
					BmGeraet geraet = this.ReadGeraetEntity(child, cd);
					if ((geraet != null) && (!bm.Contains(geraet)))
						bm.Add(geraet);
					else
						this.SendWarning("Fehler beim Laden des BM/Gerät Segments '{0}'", el.Value);
				}
				else
				{
					this.AddUnknownNodeError(child);
				}
			}
			return bm;
		}

		private BmCol ReadNachunternehmerLines(XElement el, KalkulationData cd)
		{
			BmCol bm = new();

			foreach (XElement child in el.Elements())
			{
				if (child.Name.ToString() == "NachunternehmerEntity")
				{
					BmNachunternehmer nach = this.ReadNachunternehmerEntity(child, cd);
					if ((nach != null) && (!bm.Contains(nach)))
						bm.Add(nach);
					else
						this.SendWarning("Fehler beim Laden des BM/Nachunternehmer Segments '{0}'", el.Value);
				}
				else
				{
					this.AddUnknownNodeError(child);
				}
			}
			return bm;
		}

		/// <summary>
		/// Fills the fields every Bm subtype shares and returns, in document order, the children it
		/// did not recognize, so each subtype reader handles only its own extras and reports the
		/// rest as unknown.
		/// </summary>
		private List<XElement> ReadBetriebsmittel(XElement el, Bm bm, KalkulationData cd)
		{
			Debug.Assert(el != null, "el is null!");
			List<XElement> rest = new();
			
			foreach (XElement child in el.Elements())
			{
				switch (child.Name.ToString())
				{
					case "Name":
						bm.Name = child.Value;
						break;

					case "Bezeichnung":
						bm.Bezeichnung = child.Value;
						break;

					case "Einheit":
						bm.Einheit = child.Value;
						break;

					case "Anmerkung":
						bm.Anmerkung = child.Value;
						break;

					case "Lohn":
						bm.KostenLohn = this.ReadDecimal(child);
						break;

					case "Sonstiges":
						bm.KostenSonstiges = this.ReadDecimal(child);
						break;

					// Zuschlag is accepted as another name for ZuschlagLohn; BmSaver only ever
					// writes ZuschlagLohn.
					case "Zuschlag":
					case "ZuschlagLohn":
						bm.ZuschlagLohn = this.ReadDecimal(child);
						break;

					case "ZuschlagSonstiges":
						bm.ZuschlagSonstiges = this.ReadDecimal(child);
						break;

					// K2Ref is read like K2RefLohn. The restored object is cast with as, so a
					// result that is not a K2Line leaves the reference null instead of throwing.
					case "K2RefLohn":
					case "K2Ref":
						bm.K2RefLohn = FileHandlerCalc.RestoreKRef<K2Line>(child.Value, cd, this.Ae, FilePath) as K2Line;
						break;

					case "K2RefSonstiges":
						bm.K2RefSonstiges = FileHandlerCalc.RestoreKRef<K2Line>(child.Value, cd, this.Ae, FilePath) as K2Line;
						break;

					default:
						rest.Add(child);
						break;
				}
			}
			return rest;
		}

		private BmLohn ReadLohnEntity(XElement el, KalkulationData cd)
		{
			BmLohn lohn = new(0);
			// Only K3Ref is specific to wage entries; anything else left over is reported as
			// unknown.
			foreach (XElement rest in ReadBetriebsmittel(el, lohn, cd))
			{
				if (rest.Name.ToString() == "K3Ref")
					lohn.K3Ref = FileHandlerCalc.RestoreKRef<K3Data>(rest.Value, cd, this.Ae, FilePath) as K3Data;
				else
					this.AddUnknownNodeError(rest);
			}
			return lohn;
		}

		private BmMaterial ReadMaterialEntity(XElement el, KalkulationData cd)
		{
			BmMaterial mat = new(0);
			foreach (XElement rest in ReadBetriebsmittel(el, mat, cd))
			{
				switch (rest.Name.ToString())
				{
					case "K4Ref":
						mat.K4Ref = FileHandlerCalc.RestoreKRef<K4Line>(rest.Value, cd, this.Ae, FilePath) as K4Line;
						break;
					case "EurobauNr":
						mat.EurobauNr = rest.Value;
						break;
					default:
						this.AddUnknownNodeError(rest);
						break;
				}
			}
			return mat;
		}

		private BmGeraet ReadGeraetEntity(XElement el, KalkulationData cd)
		{
			BmGeraet geraet = new(0);
			foreach (XElement rest in ReadBetriebsmittel(el, geraet, cd))
			{
				if (rest.Name.ToString() == "K6Ref")
					geraet.K6Ref = FileHandlerCalc.RestoreKRef<K6Line>(rest.Value, cd, this.Ae, FilePath) as K6Line;
				else
					this.AddUnknownNodeError(rest);
			}
			return geraet;
		}

		private BmNachunternehmer ReadNachunternehmerEntity(XElement el, KalkulationData cd)
		{
			BmNachunternehmer nach = new(0);
			// Subcontractor entries add NuType, read into the field through ReadEnum's out
			// parameter, and three decimals; each is matched by name, so their order in the file
			// does not matter.
			foreach (XElement rest in ReadBetriebsmittel(el, nach, cd))
			{
				switch (rest.Name.ToString())
				{
					case "NuType":
						ReadEnum(rest, out nach.NuType);
						break;
					case "Summe":
						nach.Summe = this.ReadDecimal(rest);
						break;
					case "AnteilLohn":
						nach.AnteilLohn = this.ReadDecimal(rest);
						break;
					case "AnteilSonstiges":
						nach.AnteilSonstiges = this.ReadDecimal(rest);
						break;
					default:
						this.AddUnknownNodeError(rest);
						break;
				}
			}
			return nach;
		}
	}
}
