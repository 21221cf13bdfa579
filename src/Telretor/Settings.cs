namespace Telretor
{
    /// <summary>
    /// The game's settings, read once from the data file Resources/settings.json (fields as
    /// below and in Settings.Platform.cs; enums as numbers).
    /// </summary>
    public partial class Settings
    {
        public enum Vendor
        {
            NONE,
            IRON
        }

        public enum Publisher
        {
            NONE,
            KETCHAPP
        }

        public enum TestCase
        {
            TEST_1,
            TEST_2,
            TEST_3
        }

        public Vendor vendor;
        public Publisher publisher;
        public string ironID;
        public bool applicationLogsDisabled;
        public bool segmentA;
        public float designResolutionWidth;
        public TestCase testCase;
        public string soomlaID;
        // The folder (absolute, or under the game's directory) that the song download reads from.
        public string songsFolder;

        private static Settings instance;

        public static Settings GetInstance()
        {
            return instance ??= Json.Get<Settings>("settings");
        }

        public static Vendor GetVendor() => GetInstance().vendor;
        public static Publisher GetPublisher() => GetInstance().publisher;
        public static string GetIronID() => GetInstance().ironID;
        public static bool IsApplicationLogsDisabled() => GetInstance().applicationLogsDisabled;
        public static bool IsSegmentA() => GetInstance().segmentA;
        public static float GetDesignResolutionWidth() => GetInstance().designResolutionWidth;
        public static string GetSongsFolder() => GetInstance().songsFolder;
    }
}
