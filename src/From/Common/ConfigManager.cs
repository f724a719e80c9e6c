/*
 * Reads and writes single entries in the application's appSettings section through
 * System.Configuration, and holds the key names of those entries as string constants.
 */
using System.Configuration;

namespace ExcelDesigner.From.Common
{
    public class ConfigManager
    {
        private const string KEY = "YOUR_KEY";
        private const string IV = "YOUR_IV_";
        public  const  string COMPANY_NAME = "CompanyName";
        public const string PARTNER_NAME="PartnerName";
        public const string WORKER="Worker";
        public const string PROJECT_NAME="ProjectName";
		public const string FILE_NAME_PATTERN="FileNamePattern";
        public const string FILE_DIR = "FileDir";
        public const string AM_REST_TIME_POINT = "AmRestTimePoint";
        public const string AM_REST_TIME = "AmRestTime";
        public const string PM_REST_TIME_POINT = "PmRestTimePoint";
        public const string PM_REST_TIME = "PmRestTime";
        public const string START_COMPUTE = "StartCompute";
        public const string END_COMPUTE = "EndCompute";
        public const string MINUTE_UNIT = "MinuteUnit";
        public const string REST_SPAN = "RestSpan";
        public const string HOLIDAY = "Holiday";
		public const string EDIT_BACK_COLOR="EditBackColor";
		public const string EDIT_FORE_COLOR="EditForeColor";
		public const string EDIT_FONT="EditFont";
        /// <summary>
        /// 読み込みます
        /// </summary>
        public static string ReadConfigItem(string itemKey)
        {
            // Returns null when the key is not present in appSettings.
            return ConfigurationManager.AppSettings[itemKey];
        }

        /// <summary>
        /// 書き込みます
        /// </summary>
        public static void WriteConfigItem(string itemKey, string itemValue)
        {
            // appSettingsの変更
            Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            // Opens the executable's own .config file (ConfigurationUserLevel.None) rather than a
            // per-user one.
            AppSettingsSection appSettings = (AppSettingsSection)config.GetSection("appSettings");
            // The key must already exist in the file: Settings[itemKey] is null for an unknown
            // key, so no entry is added and the assignment throws.
            appSettings.Settings[itemKey].Value = itemValue;
            // Writes the change to disk; without the refresh that follows, ReadConfigItem would
            // keep returning the value cached when appSettings was first read.
            config.Save();
            // 保存したファイルから appSettings を読み直させる
            ConfigurationManager.RefreshSection("appSettings");

        }
    }
}
