/*
 * Reads and writes single appSettings entries in the running program's configuration file. An
 * update removes any existing entry and then adds the new value. It then saves the file and
 * refreshes the cached section, so later reads see the change.
 */
using System.Configuration;

public static class AppSettingHelper
{
    // 更新配置文件AppSetting节点
    public static void UpdateAppSetting(string key, string value)
    {
        bool exists = false;
        foreach(string existingKey in ConfigurationManager.AppSettings)
        {
            if(existingKey == key)
            {
                exists = true;
            }
        }

        Configuration cfg = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
        if(exists)
        {
            cfg.AppSettings.Settings.Remove(key);
        }

        cfg.AppSettings.Settings.Add(key, value);
        cfg.Save(ConfigurationSaveMode.Modified);
        ConfigurationManager.RefreshSection("appSettings");
    }

    public static string GetAppSetting(string key)
    {
        foreach (string existingKey in ConfigurationManager.AppSettings)
        {
            if (existingKey == key)
            {
                return ConfigurationManager.AppSettings[key];
            }
        }

        // A missing key gives null. Keys match only by exact, case-sensitive string equality.
        return null;
    }
}
