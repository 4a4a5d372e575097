/*
 * Keeps one user-scoped flag across runs through ApplicationSettingsBase. The static property
 * reads a single private UserSettings instance, and each assignment saves at once, so the change
 * outlives the process.
 */
using System.Configuration;

namespace ZallaTra
{
    /// <summary>
    /// The user's settings, kept between runs
    /// </summary>
    public static class AppSettings
    {
        private static readonly UserSettings settings = new UserSettings();

        public static bool AllowedToNag
        {
            get { return settings.AllowedToNag; }
            set
            {
                settings.AllowedToNag = value;
                settings.Save();
            }
        }

        private class UserSettings : ApplicationSettingsBase
        {
            /// <summary>
            /// Until a value has been saved, the flag reads true, so the first run shows the nag.
            /// </summary>
            [UserScopedSetting, DefaultSettingValue("True")]
            public bool AllowedToNag
            {
                get { return (bool)this["AllowedToNag"]; }
                set { this["AllowedToNag"] = value; }
            }
        }
    }
}
