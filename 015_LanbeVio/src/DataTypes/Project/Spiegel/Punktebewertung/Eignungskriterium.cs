/*
 * Suitability criterion: a Kriterium whose Type is always KriteriumType.Eignung.
 */
using System;

namespace LanbeVio.DataTypes.Project.Spiegel.Punktebewertung
{
	public class Eignungskriterium : Kriterium
	{
		public override KriteriumType Type { get => KriteriumType.Eignung; }
		public Eignungskriterium(string nummer, string bezeichnung)
			: base(nummer, bezeichnung)
		{
		}
		public Eignungskriterium(Eignungskriterium zk)
			: base(zk)
		{
		}
	}
}
