namespace Checker
{
    /// <summary>
    /// Stands for the class that .NET generates; net48 has only these two calls of it.
    /// </summary>
    internal static class ApplicationConfiguration
    {
        public static void Initialize()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
        }
    }
}
