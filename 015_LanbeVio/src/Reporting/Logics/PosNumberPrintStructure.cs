/*
 * Works out how wide each segment of a printed position number must be, from the main and upper
 * groups down to Grund- and Folgeposition, and which values occur at each level. The main
 * constructor takes, per level, the largest length that the Leistungsbuch structures define and
 * pairs it with the distinct numbers the positions carry. The collection constructors only gather
 * those inputs and chain into it. Another constructor takes the levels from a Kostengruppen file
 * instead, and the parameterless one uses fixed widths. TrennzeichenCount reads the finished
 * widths to count separators.
 */
using System.Collections.Generic;
using System.Linq;
using LanbeVio.DataTypes.Lb;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.DataTypes.Pos.Structure;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.DataTypes.Preis.Kostengruppe;
using LanbeVio.Logics;

namespace LanbeVio.Reporting.Logics
{
  /// <summary>
  /// Instances are filled once by a constructor and only read afterwards, since all public fields
  /// are readonly.
  /// </summary>
  public class PosNumberPrintStructure
  {
    public readonly int HgCount;
    public readonly int OgCount;
    /// <summary>
    /// Stays null when the parameterless or the KostengruppenFile constructor is used.
    /// </summary>
    public readonly PosNumberStructureItemSize StructureLfdNr;
    /// <summary>
    /// Set only when a Kostengruppe list is passed or a KostengruppenFile is used; otherwise null.
    /// </summary>
    public readonly PosNumberStructureItemSize StructureLfdNrKg;
    public readonly PosNumberStructureItemSize StructureSuperL2;
    public readonly PosNumberStructureItemSize StructureSuperL1;
    public readonly PosNumberStructureItemSize StructureL1;
    public readonly PosNumberStructureItemSize StructureL2;
    public readonly PosNumberStructureItemSize StructureL3;
    public readonly PosNumberStructureItemSize StructureL4;
    public readonly PosNumberStructureItemSize StructureL5;
    public readonly PosNumberStructureItemSize StructureGrundposition;
    public readonly PosNumberStructureItemSize StructureFolgeposition;
    public readonly PosNumberStructureItemSize StructurePos;
    /// <summary>
    /// True when StructureFolgeposition has a non-zero length, which adds one separator to
    /// TrennzeichenCount.
    /// </summary>
    private readonly bool _folgePosExists;

    /// <summary>
    /// Fixed widths: two for the first and second levels, three for Grundposition and Pos, zero
    /// elsewhere. HgCount and OgCount stay 0, and StructureLfdNr and StructureLfdNrKg stay null.
    /// </summary>
    public PosNumberPrintStructure()
    {
      this.StructureSuperL2 = new PosNumberStructureItemSize(0, LbStructureContentType.None, new List<string>());
      this.StructureSuperL1 = new PosNumberStructureItemSize(0, LbStructureContentType.None, new List<string>());
      this.StructureL1 = new PosNumberStructureItemSize(2, LbStructureContentType.NumericOrCapitals, new List<string>());
      this.StructureL2 = new PosNumberStructureItemSize(2, LbStructureContentType.NumericOrCapitals, new List<string>());
      this.StructureL3 = new PosNumberStructureItemSize(0, LbStructureContentType.None, new List<string>());
      this.StructureL4 = new PosNumberStructureItemSize(0, LbStructureContentType.None, new List<string>());
      this.StructureL5 = new PosNumberStructureItemSize(0, LbStructureContentType.None, new List<string>());
      this.StructureGrundposition = new PosNumberStructureItemSize(3, LbStructureContentType.NumericOrCapitals, new List<string>());
      this.StructureFolgeposition = new PosNumberStructureItemSize(0, LbStructureContentType.None, new List<string>());
      this.StructurePos = new PosNumberStructureItemSize(3, LbStructureContentType.NumericOrCapitals, new List<string>());
    }

    /// <summary>
    /// Collects the distinct non-null main groups, upper groups and Leistungsbücher of the
    /// positions. It also collects the distinct non-empty Kostengruppe strings of LeistungsPosition
    /// entries. Because that list is never null here, StructureLfdNrKg is always built.
    /// </summary>
    public PosNumberPrintStructure(PositionCollection positions, bool ogUnited)
      : this(positions.Where(pos => pos.Hauptgruppe != null).Select(pos => pos.Hauptgruppe).Distinct().ToList(),
             positions.Where(pos => pos.Obergruppe != null).Select(pos => pos.Obergruppe).Distinct().ToList(),
             positions.Where(pos => pos.Leistungsbuch != null).Select(pos => pos.Leistungsbuch).Distinct().ToList(),
             positions.Select<Position, TextIndexClass>(x => x).ToList(), ogUnited,
             positions.Where(pos => pos is LeistungsPosition pospos && !string.IsNullOrEmpty(pospos.Kostengruppe))
                         .Select(pos => ((LeistungsPosition)pos).Kostengruppe).Distinct()
                         .ToList()) { }

    /// <summary>
    /// Plain position texts have no main or upper groups, so empty lists are passed. With no
    /// Kostengruppe list, StructureLfdNrKg stays null.
    /// </summary>
    public PosNumberPrintStructure(PositionstextCollection positions)
      : this(new List<Hauptgruppe>(), new List<Obergruppe>(),
        positions.Where(pos => pos.Leistungsbuch != null).Select(pos => pos.Leistungsbuch).Distinct().ToList(),
         positions.Select<Positionstext, TextIndexClass>(x => x).ToList(), false) { }

    public PosNumberPrintStructure(List<Hauptgruppe> hgs, List<Obergruppe> ogs, List<Leistungsbuch> lbs, List<TextIndexClass> positions, bool ogUnited, List<string> kostengruppen = null)
    {
      this.HgCount = hgs.Count;
      this.OgCount = ogs.Count;
      // Width 2 as soon as any main group is given. The values are the distinct group numbers.
      this.StructureSuperL2 = new PosNumberStructureItemSize(this.HgCount > 0 ? 2 : 0, LbStructureContentType.NumericOrCapitals, this.HgCount > 0 ? hgs.Select(hg => hg.Nummer).Distinct().ToList() : new List<string>());
      // The width is 0 when upper groups are united, but the values list is still filled from the
      // upper groups.
      this.StructureSuperL1 = new PosNumberStructureItemSize(!ogUnited && this.OgCount > 0 ? 2 : 0, LbStructureContentType.NumericOrCapitals, this.OgCount > 0 ? ogs.Select(og => og.Nummer).Distinct().ToList() : new List<string>());

      // The width of each level is the largest length that any given Leistungsbuch defines for it.
      // The values are the distinct entries of the positions at that level.
      SetLbStructureItemMax(lbs.Select(lb => lb.Structure.GetItem(PosTyp.Lg)).ToList(), positions.Select(pos => pos.Leistungsgruppe).Distinct().ToList(), out this.StructureL1);
      SetLbStructureItemMax(lbs.Select(lb => lb.Structure.GetItem(PosTyp.Ulg)).ToList(), positions.Select(pos => pos.Unterleistungsgruppe).Distinct().ToList(), out this.StructureL2);
      SetLbStructureItemMax(lbs.Select(lb => lb.Structure.GetItem(PosTyp.UUlg)).ToList(), positions.Select(pos => pos.UUnterleistungsgruppe).Distinct().ToList(), out this.StructureL3);
      SetLbStructureItemMax(lbs.Select(lb => lb.Structure.GetItem(PosTyp.UuUlg)).ToList(), positions.Select(pos => pos.UuUnterleistungsgruppe).Distinct().ToList(), out this.StructureL4);
      SetLbStructureItemMax(lbs.Select(lb => lb.Structure.GetItem(PosTyp.UuuUlg)).ToList(), positions.Select(pos => pos.UuuUnterleistungsgruppe).Distinct().ToList(), out this.StructureL5);
      SetLbStructureItemMax(lbs.Select(lb => lb.Structure.GetItem(PosTyp.Grundposition)).ToList(), positions.Select(pos => pos.Grundpositionsnummer).Distinct().ToList(), out this.StructureGrundposition);
      SetLbStructureItemMax(lbs.Select(lb => lb.Structure.GetItem(PosTyp.Folgeposition)).ToList(), positions.Select(pos => pos.Folgepositionsnummer).Distinct().ToList(), out this.StructureFolgeposition);
      // The values here are the Grund- and Folgepositionsnummer joined as one string. For example,
      // "010" and "A" give "010A".
      SetLbStructureItemMax(lbs.Select(lb => lb.Structure.GetItem(PosTyp.Folgeposition)).ToList(), positions.Select(pos => pos.Grundpositionsnummer + pos.Folgepositionsnummer).Distinct().ToList(), out this.StructurePos);

      this._folgePosExists = this.StructureFolgeposition.Length > 0;
      this.StructureLfdNr = new PosNumberStructureItemSize(StructureL1, "0000");
      // The width is the length of the longest Kostengruppe. For ["300", "3100"] it is 4; an empty
      // list falls back to "" and gives 0.
      if (kostengruppen != null)
        this.StructureLfdNrKg = new PosNumberStructureItemSize(new PosNumberStructureItemSize((kostengruppen.OrderByDescending(x => x.Length).FirstOrDefault() ?? "").Length, LbStructureContentType.NumericOrCapitals, kostengruppen), "000");
    }

    /// <summary>
    /// Every level below the groups starts at width 0. Only the first three entries of Gliederung
    /// that are present and positive replace that. For Gliederung {1, 2, 0}, the first level gets
    /// width 1, the second width 2, and the third stays 0. Folgeposition stays at 0, so no
    /// Folgeposition separator is counted.
    /// </summary>
    public PosNumberPrintStructure(List<Hauptgruppe> hgs, List<Obergruppe> ogs, bool ogUnited, KostengruppenFile kf)
    {
      this.HgCount = hgs.Count;
      this.OgCount = ogs.Count;
      this.StructureSuperL2 = new PosNumberStructureItemSize(this.HgCount > 0 ? 2 : 0, LbStructureContentType.NumericOrCapitals, this.HgCount > 0 ? hgs.Select(hg => hg.Nummer).Distinct().ToList() : new List<string>());
      this.StructureSuperL1 = new PosNumberStructureItemSize(!ogUnited && this.OgCount > 0 ? 2 : 0, LbStructureContentType.NumericOrCapitals, this.OgCount > 0 ? ogs.Select(og => og.Nummer).Distinct().ToList() : new List<string>());

      this.StructureL1 = new PosNumberStructureItemSize(0, LbStructureContentType.None, new List<string>());
      this.StructureL2 = new PosNumberStructureItemSize(0, LbStructureContentType.None, new List<string>());
      this.StructureL3 = new PosNumberStructureItemSize(0, LbStructureContentType.None, new List<string>());
      this.StructureL4 = new PosNumberStructureItemSize(0, LbStructureContentType.None, new List<string>());
      this.StructureL5 = new PosNumberStructureItemSize(0, LbStructureContentType.None, new List<string>());
      this.StructureGrundposition = new PosNumberStructureItemSize(0, LbStructureContentType.None, new List<string>());
      this.StructureFolgeposition = new PosNumberStructureItemSize(0, LbStructureContentType.None, new List<string>());
      this.StructurePos = new PosNumberStructureItemSize(0, LbStructureContentType.None, new List<string>());

      if (kf.Gliederung.Length > 0 && kf.Gliederung[0] > 0)
        this.StructureL1 = new PosNumberStructureItemSize(kf.Gliederung[0], LbStructureContentType.NumericOrCapitals, new List<string>());
      if (kf.Gliederung.Length > 1 && kf.Gliederung[1] > 0)
        this.StructureL2 = new PosNumberStructureItemSize(kf.Gliederung[1], LbStructureContentType.NumericOrCapitals, new List<string>());
      if (kf.Gliederung.Length > 2 && kf.Gliederung[2] > 0)
        this.StructureL3 = new PosNumberStructureItemSize(kf.Gliederung[2], LbStructureContentType.NumericOrCapitals, new List<string>());

      this.StructureLfdNrKg = new PosNumberStructureItemSize(this.StructureL1, "000");
    }

    /// <summary>
    /// Counts one separator before each used level after the first, plus one before the
    /// Folgeposition. The first level is never counted. For example, widths of 2 for the second
    /// level and 0 for the third to fifth levels, with a Folgeposition present, give 2.
    /// </summary>
    public int TrennzeichenCount
    {
      get
      {
        int j = this._folgePosExists ? 1 : 0;
        if (this.StructureL2.Length > 0)
          ++j;
        if (this.StructureL3.Length > 0)
          ++j;
        if (this.StructureL4.Length > 0)
          ++j;
        if (this.StructureL5.Length > 0)
          ++j;
        return j;
      }
    }

    /// <summary>
    /// The result is returned through out because C# lets a readonly field be passed as out only
    /// from within a constructor. The empty check is needed because Max on an empty sequence
    /// throws, so no Leistungsbücher means width 0.
    /// </summary>
    private static void SetLbStructureItemMax(List<PosNumberStructureItem> source, List<string> values, out PosNumberStructureItemSize result) => result = new PosNumberStructureItemSize()
    {
      Values = values,
      Length = source.Count > 0 ? source.Max(lbs => lbs.Length) : 0
    };
  }
}
