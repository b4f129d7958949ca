using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using LanbeVio.DataTypes.Abre.Mb;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Lb;
using LanbeVio.DataTypes.Mb;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.DataTypes.Project;
using LanbeVio.DataTypes.Project.Spiegel;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Pos.Menge;
using LanbeVio.DataTypes.Pos.Structure;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.DataTypes.Pos.Text.Image;
using LanbeVio.DataTypes.Pos.Text.Luecke;
using LanbeVio.FileOperations;
using LanbeVio.FileOperations.Access;
using LanbeVio.Properties;

namespace LanbeVio.Logics
{
	public static partial class LogicProject
	{
		#region Imported Project (Leistungsbuch) Change

		// LbChangeConflict: the built copy is the class in LogicProject.LbChangeConflict.cs

		/// <summary>
		/// Switches all groups, project additions and positions from oldLb to newLb and returns the
		/// conflicts found; the objects are changed in place even when a conflict is reported.
		/// getOriginalText may be null, in which case the text is loaded from the old catalogue.
		/// </summary>
		private static LbChangeConflictCollection ChangeLbInProject(DataControl dc, ILvManagement lvm, Leistungsbuch oldLb, Leistungsbuch newLb, AvaError ae, Func<Position, Positionstext> getOriginalText)
		{
			LbChangeConflictCollection result = new();

			//### 1. Alle Top-Level Gruppen (OG, HG) auf das neue LB umhängen
			foreach (var og in lvm.Obergruppen.Where(x => x.Leistungsbuch == oldLb)) // Query muss eigentlich immer mit klappen, ist nur für die Projektdaten wirklich nötig
			{
				og.Leistungsbuch = newLb;
			}
			// Remove old Leistungsbuch from Hashtable
			lvm.LocalLBs.Remove(oldLb);

			//### 2. Projektzusatz: To make things nice and speedy, they are first put into a separate list
			foreach (var zusatzPt in lvm.Zusatzpositionen.ToList().Where(pt => pt.Leistungsbuch == oldLb && pt.TextIndex != null))
			{
				var checkPos = new TextIndexClass(zusatzPt) { Leistungsbuch = newLb };
				// Handle positions which should be in new LB and are already existing there
				if (zusatzPt.IsDefaultPosition && dc.Ptm.GetPositionstextStamm(checkPos, ae) != null)
				{
					// A default addition whose text already exists in the new catalogue's master
					// data is dropped, but processing goes on, so it can still be reported as a
					// conflict or be switched.
					lvm.Zusatzpositionen.Remove(zusatzPt);
				}
				// A project addition already present under the new catalogue with different
				// content cannot be moved; every position using it is reported and the addition
				// stays on the old catalogue.
				if (lvm.Zusatzpositionen.Contains(checkPos) && !zusatzPt.IsEqual(lvm.Zusatzpositionen[checkPos.TextIndex]))
				{
					foreach (var positionConflicting in lvm.Positions.Where(pos => pos.TextIndex != null && pos.TextIndex == zusatzPt.TextIndex))
					{
						result.Add(new LbChangeConflict(positionConflicting, LbChangeConflict.ConflictType.ZusatzPosAlreadyExisting));
					}
					continue;
				}

				zusatzPt.Leistungsbuch = newLb;
				var reinterpretedTextIndex = ReinterpretPosNumber(ae, zusatzPt.TextIndex, zusatzPt.Leistungsbuch, PosHerkunft.Projektzusatz, zusatzPt.GetContentObject(0).Kurztext);
				zusatzPt.UpdatePositionstextPerTextIndex(reinterpretedTextIndex);
			}
			// Leistungsbuch and text index were changed on the entries in place, so the index must
			// be rebuilt before any keyed lookup; for project data the estimated-price index is
			// rebuilt as well.
			lvm.Zusatzpositionen.UpdateIndex();
			if (lvm is LvProjectData projectData)
			{
				projectData.ProjektSchaetzpreise.UpdateIndex();
			}

			//### 3. Alle zugehörigen Projekt-Positionstexte suchen und updaten
			// andernfalls wird nie die Original LB-Position gefunden, welche mit der Korrektur geprüft wird
			foreach (var pos in lvm.Positions.Where(p => p.Leistungsbuch == oldLb))
			{
				// Main and top groups carry no text of their own and are only switched over.
				if (pos.Typ == PosTyp.Og || pos.Typ == PosTyp.Hg)
				{
					pos.Leistungsbuch = newLb;
					continue;
				}

				// The original text must be read before Leistungsbuch is switched, since the
				// lookup goes through the position's current catalogue; afterwards it would return
				// the new catalogue's text and every comparison below would match itself.
				var originalText = getOriginalText?.Invoke(pos) ?? dc.Ptm.GetPositionstext(lvm, pos, ae, true);
				pos.Leistungsbuch = newLb;
				var reinterpretedTextIndex = ReinterpretPosNumber(ae, pos.TextIndex, pos.Leistungsbuch, pos.Herkunft, pos.Stichwort);
				pos.UpdateByTextIndex(reinterpretedTextIndex);
				var newText = dc.Ptm.GetPositionstext(lvm, pos, ae, true);

				// Standard and supplementary positions must exist in the new catalogue; a missing
				// or default text is a conflict regardless of any text comparison.
				if ((pos.Herkunft == PosHerkunft.Standard || pos.Herkunft == PosHerkunft.Ergaenzung) && (newText == null || newText.IsDefaultPosition))
				{
					result.Add(new LbChangeConflict(pos, LbChangeConflict.ConflictType.StandardPosNotExisting));
				}
				else if (originalText is { IsDefaultPosition: false } && newText != null &&
						  newText.Herkunft != PosHerkunft.Projektzusatz)
					{
						bool checkKurztext = originalText.IsKurztextEqual(newText, pos.ContentId);
						if (!checkKurztext)
						{
							result.Add(new LbChangeConflict(pos, LbChangeConflict.ConflictType.KurztextDifferent));
						}
						else
						{
							bool checkUnit = originalText.IsEinheitEqual(newText, pos.ContentId);
							if (!checkUnit)
							{
								result.Add(new LbChangeConflict(pos, LbChangeConflict.ConflictType.EinheitDifferent));
							}
							else if (!originalText.IsLangtextEqual(newText, pos.ContentId, true, true))
							{
								result.Add(new LbChangeConflict(pos, LbChangeConflict.ConflictType.LangtextDifferent));
							}
						}
					}
			}

			//### 4. Ggf. Änderungen am LG ausgeben -> solange, bis Kurztext geändert wird, soll LG auch angezeigt werden
			return result;
		}

		/// <summary>
		/// Parses the text index against the given catalogue; a base position that has a keyword is
		/// marked as undivided.
		/// </summary>
		private static TextIndexClass ReinterpretPosNumber(AvaError ae, string textIndex, Leistungsbuch lb, PosHerkunft herkunft, string stw)
		{
			var result = new TextIndexClass(textIndex, true, lb, ae) { Herkunft = herkunft };
			if (result.Typ == PosTyp.Grundposition && !string.IsNullOrEmpty(stw))
			{
				result.UngeteiltePosition = true;
			}
			return result;
		}

		public static void ConflictAddPldPosToZusatz(DataControl dc, LvProjectData project,
			Position pos, Leistungsbuch oldLb, bool silentLbSwitch, AvaError ae)
		{
			ConflictAddPldPosToZusatz(dc, project, pos, oldLb, silentLbSwitch, ae, null);
		}

		private static void ConflictAddPldPosToZusatz(DataControl dc, LvProjectData project,
			Position pos, Leistungsbuch oldLb, bool silentLbSwitch, AvaError ae, Positionstext originalText)
		{
			// The fallback order is the supplied text, then the old catalogue's text, then a
			// default text, so a project addition is always created.
			var posTextLbOld = originalText ?? dc.Ptm.GetPositionstext(project, new TextIndexClass(pos) { Leistungsbuch = oldLb }, ae, true)
				?? LogicItemLoad.InitializeDefaultPt(pos);

			Positionstext posText = new(posTextLbOld)
			{
				Herkunft = PosHerkunft.Projektzusatz,
				Leistungsbuch = pos.Leistungsbuch
			};
			// Indexer assignment overwrites any existing addition with the same text index.
			project.Zusatzpositionen[posText.TextIndex] = posText;
			pos.UpdatePositionPerPositionstext(posText, pos.ContentId);
			if (!silentLbSwitch)
			{
				// The message says whether the new addition hides an existing master position in
				// the new catalogue.
				ae.OnError(pos.PrintPrefix(false, "Z"), ErrorType.Information,
					dc.Ptm.GetPositionstextStamm(pos, ae) == null ? Resources.LogicProject_ConflictingPosAdded : Resources.LogicProject_ConflictingPosAddedWhichHidesExistingPos);
			}
		}

		public static void ConflictTakePosFromNewLb(DataControl dc, Position pos,  bool silentLbSwitch, AvaError ae)
		{
			var newPosText = dc.Ptm.GetPositionstextStamm(pos, ae, true) ?? LogicItemLoad.InitializeDefaultPt(pos);
			pos.UpdatePositionPerPositionstext(newPosText, pos.ContentId);
			if (!silentLbSwitch)
			{
				ae.OnError(pos.PrintPrefix(false, "Z"), ErrorType.Information, Resources.LogicProject_ConflictingPosPositionUpdated);
			}
		}

		public static void ConflictRemovePos(DataControl dc, Position pos, AvaError ae)
		{
			LogicItemDelete.DeletePositionen(new List<Position>() { pos }, dc.Project, ae);
			ae.OnError(pos.PrintPrefix(false, "Z"), ErrorType.Information, Resources.LogicProject_RemovedConfictingPos);
		}

		public static void CompleteImportedProjectChange(DataControl dc, LvProjectData incoming, AvaError ae, Action? publishWorkingFiles = null, Action? filesCommitted = null)
		{
			// Position texts have to be committed before working files are touched; on error
			// nothing is deleted and the project stays open.
			dc.Ptm.CommitPositionstextChanges(ae).GetAwaiter().GetResult();
			if (!ae.IsSuccessful(false))
			{
				throw new InvalidOperationException(ae.PrintToString(false, false));
			}

			ae.Ct.ThrowIfCancellationRequested();

			if (publishWorkingFiles == null)
			{
				List<ImageAttributes> referencePaths = ImageAttributeHandler.GetAllGrafikPathsFromProject(dc, incoming, ae);
				foreach (Mengenberechnung mb in incoming.MbCol?.Values.AsEnumerable() ?? [])
				{
					referencePaths.AddRange(ImageAttributeHandler.GetAllGrafikPathsFromMb(mb));
				}
				// Paths are made absolute and compared case-insensitively, so a differently
				// written reference to the same file keeps that file.
				HashSet<string> referencedPathLookup = referencePaths
					.Where(image => !string.IsNullOrEmpty(image.Source))
					.Select(image => Path.GetFullPath(ImageAttributeHandler.ResolveSemiRelativePath(image.Source!)))
					.ToHashSet(StringComparer.OrdinalIgnoreCase);

				if (!ae.IsSuccessful(false))
				{
					throw new InvalidOperationException(ae.PrintToString(false, false));
				}

				// All deletions of unreferenced working files are staged and committed together,
				// and Commit honours cancellation.
				using (SharedFileTransaction transaction = new(Globals.PathWork))
				{
					foreach (string workingFolder in new[] { Globals.PathWorkSpiegel, Globals.PathWorkGrafik, Globals.PathWorkM3d })
					{
						if (!Directory.Exists(workingFolder))
						{
							continue;
						}
						foreach (string workingFile in Directory.GetFiles(workingFolder, "*", SearchOption.AllDirectories))
						{
							if (!referencedPathLookup.Contains(Path.GetFullPath(workingFile)))
							{
								transaction.StageDelete(workingFile);
							}
						}
					}
					transaction.Commit(ae.Ct);
				}
			}
			else
			{
				// When a publisher is supplied it handles the working files and no cleanup is done
				// here.
				publishWorkingFiles();
			}

			filesCommitted?.Invoke();
			// Working files are kept and texts are not reset again, because both were already
			// handled above.
			CloseProject(dc, ae, clearWorkingFiles: false, positionTextsCommitted: true);
		}

		public static void CloseProject(DataControl dc, AvaError ae, bool clearWorkingFiles = true,
			bool positionTextsCommitted = false)
		{
			CloseProjectAsync(dc, ae, clearWorkingFiles, positionTextsCommitted).GetAwaiter().GetResult();
		}

		public static async Task CloseProjectAsync(DataControl dc, AvaError ae, bool clearWorkingFiles = true,
			bool positionTextsCommitted = false)
		{
			// After a commit only a fresh PosTextManager is needed; otherwise the whole
			// environment is reset, which discards uncommitted texts.
			if (positionTextsCommitted)
			{
				dc.Ptm = new PosTextManager(dc);
			}
			else
			{
				await dc.ResetEnvironmentAsync(ae).ConfigureAwait(false);
			}

			if (dc.ProjectFileLock != null)
			{
				dc.ProjectFileLock.Close();
				dc.ProjectFileLock = null;
			}
			// Clear the working folder
			if (clearWorkingFiles)
			{
				// The Spiegel folder is only cleared when the project has a Spiegel.
				if (dc.Project.Spiegel != null)
				{
					FileHandler.FullFolderDelete(Globals.PathWorkSpiegel, ["*"], ["*"], [], ae);
				}
				// Graphics
				FileHandler.FullFolderDelete(Globals.PathWorkGrafik, ["*"], ["*"], [], ae);
				// 3D X3D
				FileHandler.FullFolderDelete(Globals.PathWorkM3d, ["*"], ["*"], [], ae);
			}

			// clear loaded ifc files
			dc.Em.IfcFilesLoaded.Clear();
			dc.Em.IfcFileProcessedCol.Clear();
		}

		#endregion

		#region RemoveLockingText

		public static PositionslueckenList RemoveBieterLuecken(PositionslueckenList plList)
		{
			foreach (var pl in plList)
			{
				// Only the Bl and Bo gap types are blanked; the list is changed in place and
				// returned.
				if (pl.Typ == LueckenType.Bl || pl.Typ == LueckenType.Bo)
				{
					pl.Text = "";
				}
			}
			return plList;
		}

		#endregion
		#region ZZVar

		public static void UpdateVarInProject(LvProjectData project, Variantengruppe vgExisting, Variantengruppe vgNew)
		{
			// Update Varianten Definitionen
			foreach (var pos in project.Positions)
			{
				if (!pos.AltPosInfo.Contains(vgExisting.Index)) continue;

				// The index is rebuilt after every change because the key used by Contains may
				// change with CalcGroupString.
				pos.AltPosInfo[vgExisting.GetIndex()].CalcGroupString = vgNew.GetIndex();
				pos.AltPosInfo.UpdateIndex();
			}
		}

		public static void RemoveVarFromProject(LvProjectData project, Variantengruppe vg)
		{
			foreach (var pos in project.Positions)
			{
				if (pos.AltPosInfo.Contains(vg.Index))
				{
					pos.AltPosInfo.Remove(vg.Index);
				}

				// Quantity entries are only looked at for positions that have a unit set.
				if (!pos.Einheit.IsSet()) continue;

				// Remove from Mengenberechnungen
				foreach (var menge in pos.Menge.Entries.ToList().Where(menge => menge.CalcGroup == vg))
				{
					pos.Menge.Entries.Remove(menge);
				}
			}
		}

		public static void UpdateZzInProject(LvProjectData project, ZuordnungsZeichen zzExisting, ZuordnungsZeichen zzNew)
		{
			foreach (var pos in project.Positions)
			{
				if (pos is not LeistungsPosition lp) continue;

				// Update Zuordnungszeichen in der Position
				if (lp.Zuordnungszeichen == zzExisting.Zeichen)
				{
					lp.Zuordnungszeichen = zzNew.Zeichen;
				}
			}
		}

		/// <summary>
		/// Applies the AKZ changes to the mengenberechnung based on the existing and new AKZ values.
		/// </summary>
		/// <param name="mb">The mengenberechnung to apply the changes to.</param>
		/// <param name="akzExisting">The existing AKZ value.</param>
		/// <param name="akzNew">The new AKZ value.</param>
		private static void ApplyAkzChangesToMengenberechnung(Mengenberechnung mb,
			AuswertungsKennZeichen akzExisting, AuswertungsKennZeichen akzNew)
		{
			if (mb == null) return;

			// update mb-positions
			// 1. update aval positions
			foreach (var mbl in mb.Where(mbl => mbl.LType == MbLineType.Position))
			{
				// The updated Abre position and the line itself are both checked, so one line can
				// have both of its AKZ values updated.
				if (mbl is MblAbrePosition { UpdatedPosition: not null } abrePos &&
					abrePos.UpdatedPosition.GetAkz(true) == akzExisting.Number)
				{
					abrePos.UpdatedPosition.SetAkz(akzNew.Number);
				}
				// MEMO when no abre position exists, the mengenberechnung itself contains the akz of the deleted position
				// and thus needs updating as well
				if (mbl is MblPosition MbPos && MbPos.GetAkz(true) == akzExisting.Number)
				{
					MbPos.SetAkz(akzNew.Number);
				}
			}
		}

		/// <summary>
		/// Applies the AKZ changes to the Mengenberechnungen in the project.
		/// </summary>
		/// <param name="mbList">Reference to Mengenberechnung object.</param>
		/// <param name="akzExisting">The list to be updated. Contains the existing akz.</param>
		/// <param name="akzNew">The new value for each occurence of the existing akz.</param>
		public static void ApplyAkzChangesToMengenberechnung(List<Mengenberechnung> mbList,
			AuswertungsKennZeichen akzExisting, AuswertungsKennZeichen akzNew)
		{
			foreach (var mb in mbList)
			{
				ApplyAkzChangesToMengenberechnung(mb, akzExisting, akzNew);
			}
		}

		#endregion
		#region Varianten

		/// <summary>
		/// Determines the next variant number.
		/// If the current variant number is empty - the next variant number will be "1".
		/// Otherwise, the current variant number is returned.
		/// </summary>
		/// <param name="dc">The data control object.</param>
		/// <returns>The next variant number.</returns>
		public static string GetNextVariantenNumber(DataControl dc)
		{
			// An empty or null LastVar gives "1"; otherwise LastVar is returned unchanged.
			if (string.IsNullOrEmpty(dc.LastVar))
				return "1";
			return dc.LastVar;
		}

		/// <summary>
		/// Updates the VariantengruppeCollection with the given Zuordnungszeichen.
		/// 
		/// If the Zuordnungszeichen is not used by any variant, it is removed from the VariantengruppeCollection.
		/// If the Zuordnungszeichen is used by any variant, its associated Variantengruppe is updated in VariantengruppeCollection.
		/// </summary>
		/// <param name="zz">The Zuordnungszeichen to be updated.</param>
		/// <param name="project">The project containing the variant positions.</param>
		/// <param name="vg">The Variantengruppe to be updated.</param>
		/// <param name="ae">The AvaError object for error handling.</param>
		public static void UpdateVariantengruppeColWithZuordnungszeichen(ZuordnungsZeichen zz, LvProjectData project, Variantengruppe vg, AvaError ae)
		{
			if (!IsZzUsedByAnyVariante(zz, project))
			{
				// Remove Zz from Variantengruppen
				if (RemoveZzFromVg(vg, zz))
				{
					ae.OnError(Resources.LogicProject_VarZZTitleUpdate, ErrorType.Information, Resources.LogicProject_VarZzRemovedZzXFromVar, zz.Zeichen);
				}
			}
			else
			{
				// Update Variantengruppen
				UpdateZuordnungszeichenInVariantengruppe(project, vg, zz, ae);
			}
		}

		/// <summary>
		/// Sets the enabled/disabled status of positions based on the VariantengruppeCollection and the given PositionCollection.
		/// Only positions with a Zuordnungszeichen are currently taken in count for specific Variantengruppen.
		/// The other positions are always set to "Enabled" = true.
		/// </summary>
		/// <param name="varCol">The VariantengruppeCollection containing the VGs.</param>
		/// <param name="posCol">The PositionCollection containing the positions.</param>
		public static void SetEnabledPositionsFromZzVar(VariantengruppeCollection varCol, PositionCollection posCol)
		{
			foreach (var lp in posCol.Where(pos => pos is LeistungsPosition { Zuordnungszeichen.Length: > 0 }).Select(pos => pos as LeistungsPosition).ToList())
			{
				SetEnablePositionFormZzVar(varCol, lp);
			}
		}

		// Loops to find the default "Varianteneigenschaft" for the attached Zuordnungszeichen
		public static void SetEnablePositionFormZzVar(VariantengruppeCollection varCol, LeistungsPosition lp)
		{
			foreach (var vg in varCol)
			{
				// Groups with no Zuordnungszeichen mapping leave the position's enabled state
				// untouched.
				if (vg.ZzVarDictionary == null || vg.ZzVarDictionary.Count == 0) continue; // aktuell nicht alle Varianten mit ZZ überschrieben

				if (!vg.ZzVarDictionary.TryGetValue(lp.Zuordnungszeichen, out var zzVarRelative)) continue; // Varianten enthält die gesuchte Zuordnungszeichen nicht

				// A normal position without a variant is enabled in every group that maps its
				// Zuordnungszeichen.
				lp.SetEnabled(vg, zzVarRelative == lp.Variante || (lp.Art == PosArt.Normalposition && lp.Variante == ""));
			}
		}

		private static bool IsZzUsedByAnyVariante(ZuordnungsZeichen zz, LvProjectData project)
		{
			// A Zuordnungszeichen counts as used only by an alternative position or by a normal
			// position with variant "0".
			return project.Positions.Where(pos => pos is LeistungsPosition { Zuordnungszeichen: var pZz } && pZz == zz.Zeichen)
				.Any(pos => pos.Art == PosArt.Wahlposition || (pos.Art == PosArt.Normalposition && pos is LeistungsPosition { Variante: "0" }));
		}

		private static void UpdateZuordnungszeichenInVariantengruppe(LvProjectData project, Variantengruppe vg, ZuordnungsZeichen zZ, AvaError ae)
		{
			// A newly added Zuordnungszeichen starts with an empty variant mapping.
			if (vg.ZzVarDictionary.TryAdd(zZ.Zeichen, ""))
				ae.OnError(Resources.LogicProject_VarZZTitleUpdate, ErrorType.Information, Resources.LogicProject_VarZzAddedZzXToVarY , zZ.Zeichen, vg.Nummer);
			else
			{
				// A mapping to variant "0" is never reset.
				if (vg.ZzVarDictionary[zZ.Zeichen] == "0") return;
				// memo: condition is useless when var=0, because that assignment would always work on top of existing varpos
				if (!project.Positions.Any(pos => pos is LeistungsPosition lp && pos.Art == PosArt.Wahlposition && lp.Variante == vg.ZzVarDictionary[zZ.Zeichen]))
				{
					vg.ZzVarDictionary[zZ.Zeichen] = "";
					ae.OnError(Resources.LogicProject_VarZZTitleUpdate, ErrorType.Warning, Resources.LogicProject_VarZzMappedPositionDoesntExistAndHasBeenReset, vg.Nummer, zZ.Zeichen);
				}
			}
		}

		private static bool RemoveZzFromVg(Variantengruppe vg, ZuordnungsZeichen zZ)
		{
			return vg.ZzVarDictionary.Remove(zZ.Zeichen);
		}

		/// <summary>
		/// Applies changes to the Kostengruppe of LeistungsPositions in a project collection.
		/// </summary>
		/// <param name="positions">PositionCollection.</param>
		/// <param name="kgOldToNewDictionary">The dictionary containing the mapping of old Kostengruppe to new Kostengruppe.</param>
		public static void ApplyKgChangesToProject(PositionCollection positions, Dictionary<string, string> kgOldToNewDictionary)
		{
			// update project
			foreach (var lp in positions.Where(pos => pos is LeistungsPosition { Kostengruppe.Length: > 0 }).Select(pos => (LeistungsPosition)pos))
			{
				// Update Kostengruppe in der Position
				if (kgOldToNewDictionary.TryGetValue(lp.Kostengruppe, out var newKg))
				{
					lp.Kostengruppe = newKg;
				}
			}
		}
		#endregion
	}
}
