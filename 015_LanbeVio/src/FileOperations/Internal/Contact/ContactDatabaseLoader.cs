/*
 * Loads a contact database from an XML file and hands the parsed trades and contacts to the
 * contact manager in a single call. Run loads the document, checks its version and then passes
 * each root child to a reader. The trade reader fills a collection that the contact reader uses
 * afterwards to copy descriptions onto each contact's trade ids. Company and person nodes are
 * parsed through ContactLoader's node readers. Unknown nodes are reported as errors and the load
 * continues.
 */
using System;
using System.IO;
using System.Xml.Linq;
using LanbeVio.DataTypes.Contact;
using LanbeVio.DataTypes.Error;
using LanbeVio.Logics;

namespace LanbeVio.FileOperations.Internal.Contact;

public class ContactDatabaseLoader(ContactManager cm, string path, AvaError ae)
	: XmlLoader(path, ae)
{
	private readonly ContactManager _cm = cm;
	private readonly GewerkeCollection _gewerke = new(false);
	private readonly ContactInfoDbCollection _contacts = [];

	public void Run()
	{
		try
		{
			// A missing file ends the load silently and leaves the manager untouched. From here
			// on, any exception, including a failed version check, is reported through SendError
			// and also skips the manager update.
			if (!File.Exists(FilePath))
			{
				return;
			}
			Doc = XDocument.Load(FilePath);
			if (Doc.Root == null)
			{
				return;
			}
			VersionOkOrException();
			foreach (var el in Doc.Root.Elements())
			{
				switch (el.Name.ToString())
				{
					// Root children are handled in document order. A "Gewerke" section must
					// therefore come before "Kontakte", or contact trades keep the empty
					// description set in ReadGewerkId.
					case "Gewerke":
						ReadGewerke(el);
						break;
					case "Kontakte":
						ReadContacts(el);
						break;
					default:
						AddUnknownNodeError(el);
						break;
				}
			}
			_cm.UpdateFromLoadedFile(_gewerke, _contacts, FilePath);
		}
		catch (Exception ex)
		{
			SendError(ex.Message);
		}
	}

	protected override decimal GetVersion() => 1.0m;

	private void ReadGewerke(XElement el)
	{
		foreach (var gEl in el.Elements())
		{
			if (gEl.Name.ToString() == "Gewerk")
			{
				var gew = ReadGewerk(gEl);
				// Trades without content are dropped, and a later trade with the same Index
				// replaces an earlier one.
				if (!gew.IsEmpty())
				{
					_gewerke[gew.Index] = gew;
				}
			}
			else
			{
				AddUnknownNodeError(gEl);
			}
		}
	}

	private void ReadContacts(XElement el)
	{
		foreach (var cEl in el.Elements())
		{
			if (cEl.Name.ToString() == "Kontakt")
			{
				var contactDb = ReadContact(cEl);
				if (!contactDb.IsEmpty())
				{
					// NOTE: fill Gewerk.Bezeichnung
					foreach (var contactDbGewerk in contactDb.Gewerke)
					{
						// Ids that are not in the trade collection keep their empty description.
						if (_gewerke.Contains(contactDbGewerk.Id))
						{
							contactDbGewerk.Bezeichnung = _gewerke[contactDbGewerk.Id].Bezeichnung;
						}
					}
					_contacts.Add(contactDb);
				}
			}
			else
			{
				AddUnknownNodeError(cEl);
			}
		}
	}

	private Gewerk ReadGewerk(XElement el)
	{
		Gewerk gewerk = new();
		foreach (var subEl in el.Elements())
		{
			switch (subEl.Name.ToString())
			{
				case "Id":
					gewerk.Id = subEl.Value;
					break;
				case "Bezeichnung":
					gewerk.Bezeichnung = subEl.Value;
					break;
				default:
					AddUnknownNodeError(subEl);
					break;
			}
		}
		return gewerk;
	}

	private ContactInfoDb ReadContact(XElement el)
	{
		ContactInfoDb contactDb = new();
		foreach (var e in el.Elements())
		{
			switch (e.Name.ToString())
			{
				case "DatenbankFirma":
					var firma = ReadFirma(e, Ae, FilePath);
					// Each company node is applied to the same contact through UpdateData, once
					// per such node.
					contactDb.UpdateData(firma);
					break;
				case "DatenbankPerson":
					var p = ReadPerson(e, Ae, FilePath);
					if (p.IsEmpty()) break;
					contactDb.Personen.Add(p);
					break;
				case "GewerkId":
					ReadGewerkId(e, contactDb);
					break;
				default:
					AddUnknownNodeError(e);
					break;
			}
		}
		return contactDb;
	}

	private void ReadGewerkId(XElement el, ContactInfoDb contactDb)
	{
		foreach (var gwEl in el.Elements())
		{
			if (gwEl.Name.ToString() == "Id")
			{
				// Each Id child adds a trade with an empty description, which ReadContacts fills
				// in later. The first unrecognised child stops the reading of any remaining
				// children.
				contactDb.Gewerke.Add(new(gwEl.Value, ""));
			}
			else
			{
				AddUnknownNodeError(gwEl);
				return;
			}
		}
	}

	private static ContactInfoDb ReadFirma(XElement el, AvaError ae, string filePath)
	{
		ContactInfoDb c = new();
		foreach (var e in el.Elements())
		{
			bool isKnown = ContactLoader.ReadFirmaNodes(e, c, filePath, ae);
			if (!isKnown)
				ae.AddUnknownNodeError(e, filePath);
		}
		return c;
	}

	private static ContactInfoPersonDb ReadPerson(XElement el, AvaError ae, string filePath)
	{
		ContactInfoPersonDb p = new();
		foreach (var e in el.Elements())
		{
			bool isKnown = ContactLoader.ReadPersonNodes(e, p, filePath, ae);
			if (!isKnown)
				ae.AddUnknownNodeError(e, filePath);
		}
		return p;
	}
}
