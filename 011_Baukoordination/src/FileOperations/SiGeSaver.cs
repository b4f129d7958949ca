/*
 * Serializes a SiGe project or template to XML through the XmlSaver base, writing to the path
 * given at construction. Run picks the layout from the save mode: Project and AutosaveProject
 * produce the same full project document, while the two template modes write only the current or
 * the future item list. SiGeClass hashes this output to detect unsaved changes, so every value
 * written here counts as a change and anything left out does not.
 */
using LanbeVio.FileOperations.Internal;
using LanbeVio.FileOperations.Internal.Contact;
using System.Collections.Generic;
using System.Linq;
using Baukoordination.DataTypes;
using static Baukoordination.FileOperations.FileHandlerSiGe;

namespace Baukoordination.FileOperations
{
	public class SiGeSaver : XmlSaver
	{
		private readonly SiGeClass _data;
		private readonly List<SiGeItem> _sgList;
        private readonly List<SiGeItem> _sgListFuture;
        private readonly List<SiGeBauteil> _sgListBauteile;

        /// <summary>
        /// The lists come separately from data, so the caller fixes their order; SiGeClass passes
        /// items sorted by sort id.
        /// </summary>
        public SiGeSaver(SiGeClass data, List<SiGeItem> sgList, List<SiGeItem> sgListFuture, List<SiGeBauteil> sgListBauteile, string path) : base(path)
        {
            _data = data;
            _sgList = sgList;
            _sgListFuture = sgListFuture;
            _sgListBauteile = sgListBauteile;
        }

        /// <summary>
        /// Any other mode writes nothing.
        /// </summary>
        public void Run(SiGeSaveMode ssm)
        {
            switch (ssm)
            {
                case SiGeSaveMode.Project:
                case SiGeSaveMode.AutosaveProject:
                    RunProject();
                    break;
                case SiGeSaveMode.TemplateProject:
                    RunTemplate(false);
                    break;
                case SiGeSaveMode.TemplateFuture:
                    RunTemplate(true);
                    break;
            }
        }

        /// <summary>
        /// Template documents hold only Item elements: no names, Kenndaten, Bauteile, company links
        /// or schedules.
        /// </summary>
        void RunTemplate(bool future)
        {
			WriteStartDocument();
			WriteStartElementWithProgramVersion("SYDANIX-AVA-SiGe-Vorlage");
			foreach (SiGeItem sg in future ? _sgListFuture : _sgList)
			{
				WriteStartElement("Item");
				WriteSiGeItem(sg);
				WriteEndElement();
			}
			WriteEndElement();
			WriteEndDocument();
		}

		/// <summary>
		/// Document order: names, Kenndaten, the Bauteil list, selected part number and flags,
		/// template paths, then current items as Item and future items as ItemFuture.
		/// </summary>
		private void RunProject()
		{
			WriteStartDocument();
            WriteStartElementWithProgramVersion("SYDANIX-AVA-SiGe-Projekt");

            WriteString("ProjectName", _data.Id.Name);
            WriteString("LvName", _data.Id.LeistungsverzeichnisName);
            WriteSiGeKenndaten(_data.Kenndaten);

            foreach (var bt in _sgListBauteile)
            {
	            WriteSiGeBauteil(bt);
            }

            // Only the selected part's number is kept, or "" when none is selected.
            WriteString("SelectedBauteil", _data.SelectedBauteil != null? _data.SelectedBauteil.Nummer : "");
            WriteBool("BauteileUnited", _data.BauteileUnited);
            WriteBool("BauzeitActivated", _data.BauzeitActivated);
            WriteBool("TemplateActivated", _data.TemplateActivated);

			// A template path is written only when its template object exists.
			if (_data.TemplateSiGe != null)
            {
				WriteString("Template", _data.TemplateSiGe.FilePath);
			}

            if (_data.TemplateSiGeZukunft != null)
            {
	            WriteString("TemplateFuture", _data.TemplateSiGeZukunft.FilePath);
            }

			foreach (var sg in _sgList)
			{
				WriteStartElement("Item");
				WriteSiGeItem(sg);
				if (sg is SiGeItemProjektMain sgm)
				{
					// Companies are stored by name only; SetSiGeContactReferences resolves the
					// names back to contacts.
					WriteString("UnitedCpy", sgm.UnitedCpy != null ? sgm.UnitedCpy.Name : "");
					WriteString("CustomCpy", sgm.CustomCpy != null ? sgm.CustomCpy.Name : "");
					WriteString("LeistungCpy", sgm.LeistungCpy != null ? sgm.LeistungCpy.Name : "");
					WriteBool("HideAppointments", sgm.HideAppointments);
					WriteString("BetroffenheitLeistung", sgm.BetroffenheitLeistung);
					WriteZeitplan(sgm.Bauzeit);
				}

                WriteEndElement();
			}

            foreach (var sg in _sgListFuture)
            {
                WriteStartElement("ItemFuture");
                WriteSiGeItem(sg);
                WriteEndElement();
            }

            WriteEndDocument();
		}

		private void WriteSiGeKenndaten(SiGeKenndaten kd)
		{
			WriteStartElement("Kenndaten");

			WriteString("Bauvorhaben", kd.Bauvorhaben);

            // The ContactSaver writes through this saver's writer, so company and person elements
            // land inside Kenndaten before the dates.
            using (ContactSaver cs = new ContactSaver(FilePath, GetWriter()))
            {
                cs.WriteFirma(kd.AuftraggeberFirma, "AuftraggeberCompany");
                cs.WriteFirma(kd.ProjektleiterFirma, "ProjektleiterCompany");
                cs.WriteFirma(kd.PlanungskoordinatorFirma, "PlanungskoordinatorCompany");
                cs.WriteFirma(kd.BaustellenkoordinatorFirma, "BaustellenkoordinatorCompany");
                cs.WriteFirma(kd.Arbeitsinspektorat, "ArbeitsinspektoratCompany");

                cs.WritePerson(kd.AuftraggeberPerson, "AuftraggeberPerson");
                cs.WritePerson(kd.ProjektleiterPerson, "ProjektleiterPerson");
                cs.WritePerson(kd.PlanungskoordinatorPerson, "PlanungskoordinatorPerson");
                cs.WritePerson(kd.BaustellenkoordinatorPerson, "BaustellenkoordinatorPerson");
                cs.WritePerson(kd.ArbeitsinspektoratPerson, "ArbeitsinspektoratPerson");
            }

            WriteAvaDateTime("Baubeginn", kd.StartDate);
            WriteAvaDateTime("Bauende", kd.EndDate);
			WriteAvaDateTime("Bearbeitungsstand", kd.BearbeitungsstandDate);
			WriteEndElement();
		}

		/// <summary>
		/// The type element appears only for Leistung, Gefaehrdung and Massnahme. An item's Bauteil
		/// is written by Nummer alone, its full data being in the project-level Bauteil list. Empty
		/// Bestimmungen, Unterlagen and LvPosList are omitted, while Hinweise and Langtext are
		/// always written.
		/// </summary>
		private void WriteSiGeItem(SiGeItem sg)
		{
			if (sg.CTyp == SiGeItem.ContentType.Leistung)
			{
				WriteStartElement("Leistung");
				WriteSiGeGroupId(sg.Leistung);
				WriteEndElement();
			}
			else if (sg.CTyp == SiGeItem.ContentType.Gefaehrdung)
			{
				WriteStartElement("Gefaehrdung");
				WriteSiGeGroupId(sg.Gefaehrdung);
				WriteEndElement();
			}
			else if (sg.CTyp == SiGeItem.ContentType.Massnahme)
			{
				WriteStartElement("Massnahme");
				WriteSiGeGroupId(sg.Massnahme);
				WriteEndElement();
			}

			if (sg is SiGeItemProjekt sgp && sgp.Bauteil != null)
			{
				WriteStartElement("Bauteil");
				WriteString("Nummer", sgp.Bauteil.Nummer);
				WriteEndElement();
			}

			if (sg.PrimaryDataList.Count > 0)
			{
				WriteStartElement("Bestimmungen");
				foreach (var item in sg.PrimaryDataList)
				{
					WriteStartElement("SrcRef");
					WriteString("Name", item.Name);
					WriteEnum("Type", item.Type);
					WriteEndElement();
				}
				WriteEndElement();
			}

			if (sg.Unterlagen.Count > 0)
			{
				WriteStartElement("Unterlagen");
				foreach (var item in sg.Unterlagen)
				{
					WriteStartElement("SrcRef");
					WriteString("Name", item.Name);
					WriteEnum("Type", item.Type);
					WriteEndElement();
				}
				WriteEndElement();
			}

			if (sg.LvPosList.Count > 0)
			{
				WriteStartElement("LvPosList");
				foreach (var item in sg.LvPosList)
				{
					WriteStartElement("PosRef");
					WriteString("TextIndex", item.Index);
					WriteString("Stichwort", item.Stichwort);
					WriteEnum("Type", item.Type);
					WriteEndElement();
				}
				WriteEndElement();
			}

			WriteFormattedText("Hinweise", sg.Hinweise);
			WriteFormattedText("Langtext", sg.LText);
		}

		private void WriteSiGeGroupId(SiGeGroupId sgi)
		{
			WriteString("Stichwort", sgi.Stichwort);
		}

        /// <summary>
        /// Omits Zeitplaene when there is no schedule or every entry is empty, and skips empty
        /// entries inside it; entry Id and BauteilIndex are not stored.
        /// </summary>
        private void WriteZeitplan(SiGeBauzeitItemCollection zpCol)
        {
            if (zpCol == null || zpCol.Count == 0 || zpCol.All(zp => zp.IsEmpty()))
			{
				return;
			}

			WriteStartElement("Zeitplaene");
            foreach (var zp in zpCol)
			{
                if (zp.IsEmpty())
                {
                    continue;
                }

                WriteStartElement("Zeitplan");
                WriteAvaDateTime("StartDatum", zp.StartDate);
                WriteAvaDateTime("EndDatum", zp.EndDate);
                WriteString("Anmerkung", zp.Anmerkung);
                WriteEndElement();
            }
            WriteEndElement();
		}

		private void WriteSiGeBauteil(SiGeBauteil bt)
		{
			WriteStartElement("Bauteil");
			WriteString("Nummer", bt.Nummer);
            WriteString("Bezeichnung", bt.Bezeichnung);
            WriteEndElement();
		}
    }
}
