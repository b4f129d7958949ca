using System.Collections.Generic;
using LanbeVio.Config.Output;
using LanbeVio.Reporting.Logics;
namespace LanbeVio.Reporting.Layout;
/// <summary>
/// Maps each structure level, numbered from 1 in the order present in the number structure, to
/// whether its subtotal and its end summary line are printed.
/// </summary>
public class SumLayoutStructure
{
	public readonly Dictionary<int, bool> PrintSumLevel;

	public readonly Dictionary<int, bool> PrintSumLevelEndZus;

	public bool KeepEmptyMengen;

	public SumLayoutStructure(PosNumberPrintStructure pnpStructure, DruckParamsPosition dp)
	{
		PrintSumLevel = new Dictionary<int, bool>();
		PrintSumLevelEndZus = new Dictionary<int, bool>();
		// Levels are numbered consecutively over only the levels that exist, e.g. no Hg but an Og
		// and L1 gives Og = 1, L1 = 2.
		int num = 1;
		if (dp.PrintByKgs)
		{
			if (pnpStructure.StructureL1.Length != 0)
			{
				PrintSumLevel[num] = dp.PrintSumKgLevel1;
				PrintSumLevelEndZus[num] = dp.SettingsEndZus.PrintKg1;
				num++;
			}
			if (pnpStructure.StructureL2.Length != 0)
			{
				PrintSumLevel[num] = dp.PrintSumKgLevel2;
				PrintSumLevelEndZus[num] = dp.SettingsEndZus.PrintKg2;
				num++;
			}
			if (pnpStructure.StructureL3.Length != 0)
			{
				PrintSumLevel[num] = dp.PrintSumKgLevel3;
				PrintSumLevelEndZus[num] = dp.SettingsEndZus.PrintKg3;
			}
			return;
		}
		if (pnpStructure.HgCount > 0)
		{
			PrintSumLevel[num] = dp.PrintHgSumme;
			PrintSumLevelEndZus[num] = dp.SettingsEndZus.PrintHg;
			num++;
		}
		if (pnpStructure.OgCount > 0)
		{
			// When Og sections are printed united, no Og subtotal or end summary line is printed,
			// whatever PrintOgSumme says.
			PrintSumLevel[num] = dp.PrintOgSumme && !dp.PrintOgUnited;
			PrintSumLevelEndZus[num] = dp.SettingsEndZus.PrintOg && !dp.PrintOgUnited;
			num++;
		}
		if (pnpStructure.StructureL1.Length != 0)
		{
			PrintSumLevel[num] = dp.PrintLgSumme;
			PrintSumLevelEndZus[num] = dp.SettingsEndZus.PrintLg;
			num++;
		}
		if (pnpStructure.StructureL2.Length != 0)
		{
			PrintSumLevel[num] = dp.PrintUlgSumme;
			PrintSumLevelEndZus[num] = dp.SettingsEndZus.PrintUlg;
			num++;
		}
		if (pnpStructure.StructureL3.Length != 0)
		{
			PrintSumLevel[num] = dp.PrintL3Summe;
			PrintSumLevelEndZus[num] = dp.SettingsEndZus.PrintL3;
			num++;
		}
		if (pnpStructure.StructureL4.Length != 0)
		{
			PrintSumLevel[num] = dp.PrintL4Summe;
			PrintSumLevelEndZus[num] = dp.SettingsEndZus.PrintL4;
			num++;
		}
		if (pnpStructure.StructureL5.Length != 0)
		{
			PrintSumLevel[num] = dp.PrintL5Summe;
			PrintSumLevelEndZus[num] = dp.SettingsEndZus.PrintL5;
		}
	}
}
