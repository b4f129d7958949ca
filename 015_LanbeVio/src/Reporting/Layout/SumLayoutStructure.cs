/*
 * Numbers the structure levels that are present, from 1, in print order, and maps each level
 * number to two flags. One flag says whether its sum is printed; the other holds its
 * SettingsEndZus setting. A level that is absent gets no number, so the levels after it move up.
 */
using System.Collections.Generic;
using LanbeVio.Config.Output;
using LanbeVio.Reporting.Logics;
namespace LanbeVio.Reporting.Layout;
public class SumLayoutStructure
{
	public readonly Dictionary<int, bool> PrintSumLevel;

	public readonly Dictionary<int, bool> PrintSumLevelEndZus;

	public bool KeepEmptyMengen;

	public SumLayoutStructure(PosNumberPrintStructure pnpStructure, DruckParamsPosition dp)
	{
		PrintSumLevel = new Dictionary<int, bool>();
		PrintSumLevelEndZus = new Dictionary<int, bool>();
		// For example, with no HG, one OG and a non-empty L1, the OG becomes level 1 and L1
		// becomes level 2.
		int level = 1;
		// In KG mode only L1 to L3 are mapped, using the KG settings, and the method returns
		// before HG and OG are looked at.
		if (dp.PrintByKgs)
		{
			if (pnpStructure.StructureL1.Length != 0)
			{
				PrintSumLevel[level] = dp.PrintSumKgLevel1;
				PrintSumLevelEndZus[level] = dp.SettingsEndZus.PrintKg1;
				level++;
			}
			if (pnpStructure.StructureL2.Length != 0)
			{
				PrintSumLevel[level] = dp.PrintSumKgLevel2;
				PrintSumLevelEndZus[level] = dp.SettingsEndZus.PrintKg2;
				level++;
			}
			if (pnpStructure.StructureL3.Length != 0)
			{
				PrintSumLevel[level] = dp.PrintSumKgLevel3;
				PrintSumLevelEndZus[level] = dp.SettingsEndZus.PrintKg3;
			}
			return;
		}
		if (pnpStructure.HgCount > 0)
		{
			PrintSumLevel[level] = dp.PrintHgSumme;
			PrintSumLevelEndZus[level] = dp.SettingsEndZus.PrintHg;
			level++;
		}
		if (pnpStructure.OgCount > 0)
		{
			// When OGs are united, the OG level still takes a number, but both of its flags are
			// false.
			PrintSumLevel[level] = dp.PrintOgSumme && !dp.PrintOgUnited;
			PrintSumLevelEndZus[level] = dp.SettingsEndZus.PrintOg && !dp.PrintOgUnited;
			level++;
		}
		if (pnpStructure.StructureL1.Length != 0)
		{
			PrintSumLevel[level] = dp.PrintLgSumme;
			PrintSumLevelEndZus[level] = dp.SettingsEndZus.PrintLg;
			level++;
		}
		if (pnpStructure.StructureL2.Length != 0)
		{
			PrintSumLevel[level] = dp.PrintUlgSumme;
			PrintSumLevelEndZus[level] = dp.SettingsEndZus.PrintUlg;
			level++;
		}
		if (pnpStructure.StructureL3.Length != 0)
		{
			PrintSumLevel[level] = dp.PrintL3Summe;
			PrintSumLevelEndZus[level] = dp.SettingsEndZus.PrintL3;
			level++;
		}
		if (pnpStructure.StructureL4.Length != 0)
		{
			PrintSumLevel[level] = dp.PrintL4Summe;
			PrintSumLevelEndZus[level] = dp.SettingsEndZus.PrintL4;
			level++;
		}
		if (pnpStructure.StructureL5.Length != 0)
		{
			PrintSumLevel[level] = dp.PrintL5Summe;
			PrintSumLevelEndZus[level] = dp.SettingsEndZus.PrintL5;
		}
	}
}
