namespace LauncherBaukoordination.Properties
{
    /// <summary>
    /// Texts of the coordination program's start (Resources.resx).
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                resourceMan ??= new global::System.Resources.ResourceManager("LauncherBaukoordination.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture { get; set; }

        internal static string ProgramSiGe_AlreadyRunning => ResourceManager.GetString("ProgramSiGe_AlreadyRunning", Culture);
    }
}
