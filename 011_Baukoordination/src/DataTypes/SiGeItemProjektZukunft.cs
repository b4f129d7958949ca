/*
 * Future-phase project safety item that reports DataType.Future and carries over the Bauteil when
 * copied.
 */
namespace Baukoordination.DataTypes
{
    public class SiGeItemProjektZukunft : SiGeItemProjekt
    {
        public SiGeItemProjektZukunft() { }

        public SiGeItemProjektZukunft(SiGeItem si) : base(si) { }

        public SiGeItemProjektZukunft(SiGeItemProjektZukunft si) : base(si)
        {
            Bauteil = si.Bauteil;
        }

        public override DataType DTyp => DataType.Future;
    }
}
