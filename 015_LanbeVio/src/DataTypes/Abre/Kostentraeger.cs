
/*
 * Describes a cost carrier with a name, a short name, a percentage share and per-invoice user
 * data, and ShortName serves as its Index in collections. The copy constructor duplicates the
 * percentage and the user data. Update carries over only the name, the short name and the
 * percentage reference.
 */
namespace LanbeVio.DataTypes.Abre
{
    public class Kostentraeger : IManageableAvaCollectionItem, IAvaCollectionItem
    {
        public string Name { get; set; }
        public string ShortName { get; set; }
        public KtPercentage Percentage { get; set; } = new KtPercentage();
        public KostentraegerRechnungsUserDataCollection UserData = new KostentraegerRechnungsUserDataCollection();


        /// <summary>
        /// ShortName doubles as the key column and as Index, so editing it here also changes the
        /// key used for lookups.
        /// </summary>
        public string ManagerUiKeyCol { get => ShortName; set => ShortName = value; }
        public string ManagerUiDataCol { get => Name; set => Name = value; }

        public override string ToString()
        {
            return Name;
        }

        public string Index { get => ShortName; }

		public Kostentraeger() { }

		public Kostentraeger(string name, string shortName)
		{
            Name = name;
            ShortName = shortName;
            Percentage = new KtPercentage();
            UserData = new KostentraegerRechnungsUserDataCollection();
        }

        /// <summary>
        /// KtPercentage's copy constructor starts the per-AZ result tables empty, so a copy falls
        /// back to the base Value until those tables are filled again.
        /// </summary>
        public Kostentraeger(Kostentraeger kt)
        {
            Name = kt.Name;
            ShortName = kt.ShortName;
            Percentage = new KtPercentage(kt.Percentage);
            UserData = (KostentraegerRechnungsUserDataCollection)kt.UserData.ItemCopy();
        }


        public bool IsEqual(IAvaCollectionItem item)
        {
            if (item is not Kostentraeger kt)
                return false;

            return Name == kt.Name && ShortName == kt.ShortName 
                && Percentage.IsEqual(kt.Percentage) && UserData.IsEqual(kt.UserData);
        }

        /// <summary>
        /// UserData is left untouched, and Percentage is assigned by reference, so afterwards both
        /// carriers share one KtPercentage instance.
        /// </summary>
        public void Update(Kostentraeger kt)
        {
            Name = kt.Name;
            ShortName = kt.ShortName;
            Percentage = kt.Percentage;
        }
    }
}
