/*
 * Holds three flags and a maximum level as public fields, with no logic of its own.
 */
namespace LanbeVio.Reporting.Layout;

public class ReportStructure
{
    public bool HasSupL2;

    public bool HasSupL1;

    public bool Unstructured;

    public int MaxLevel;
}
