/*
 * Keeps per-user window position and size in one shared settings instance, reading and writing
 * each value by key through the base indexer.
 */
using System.Configuration;

namespace PaperNotes.WPF.Properties
{
    /// <summary>
    /// 用户设置：窗口位置和笔记页大小，Save() 写入用户的配置文件
    /// </summary>
    public sealed class ProgramSettings : ApplicationSettingsBase
    {
        /// <summary>
        /// Synchronized wraps the single instance so that concurrent reads and writes through the
        /// indexer are serialized.
        /// </summary>
        private static ProgramSettings defaultInstance = (ProgramSettings)Synchronized(new ProgramSettings());

        public static ProgramSettings Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// When no saved value exists, the default string "-1" is converted to the double -1 on
        /// first read.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("-1")]
        public double WindowLeft
        {
            // The key string must match the property name, or the base lookup will not find this
            // setting.
            get { return (double)this["WindowLeft"]; }
            set { this["WindowLeft"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("-1")]
        public double WindowTop
        {
            get { return (double)this["WindowTop"]; }
            set { this["WindowTop"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("280")]
        public double WindowWidth
        {
            get { return (double)this["WindowWidth"]; }
            set { this["WindowWidth"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("400")]
        public double WindowHeight
        {
            get { return (double)this["WindowHeight"]; }
            set { this["WindowHeight"] = value; }
        }
    }
}
