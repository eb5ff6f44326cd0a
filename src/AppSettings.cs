/*
 * Holds the IDE's user settings in memory and moves them to and from the XML file IDEConfig.xml.
 * LoadSettings first replaces the four lists with empty ones, then reads each config section into
 * the fields, with fallback values for some keys. SaveSettings writes the same fields back under
 * the same section and key names, then saves the file. The two signing passwords stay encrypted
 * both in the fields and in the file, and only their getters return plain text. Loading also
 * copies the apktool version into the static ApkTool setting.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using Net.Raldevan.ApkIDE;
using Localization;
using XmlSettings;
using System.Globalization;


class AppSettings
{

    /// <summary>
    /// Pipe-separated list of file extensions, loaded with the fallback
    /// ".smali|.xml|.html|.htm|.txt".
    /// </summary>
    private string searchExts;

    private string searchExtsSelected;
    private string skinName;
    private bool skinAreo;
    private bool skinEnabled;
    private string javaSdk;
    private string jvmOptions;
    private string androidSdk;
    private string language;
    private List<string> recentApks;
    private bool translationEnabled;
    private bool useJarsigner;
    private bool useJad;
    private int apkToolVersion;
    private string keystoreFile;
    /// <summary>
    /// Holds cipher text, not the password itself; LoadSettings and SaveSettings copy it to and
    /// from the file unchanged.
    /// </summary>
    private string keystorePassword;
    /// <summary>
    /// Holds cipher text in the same way as keystorePassword.
    /// </summary>
    private string keyPassword;
    private string keyAlias;
    private string translateFrom;
    private string translateTo;
    private bool realTimeEnabled;
    private List<string> searchLog;
    private List<string> replaceLog;
    private List<LanguageInfo> regexRules;
    private string lastDeviceWifiIP;
    public string GetSearchExts()
    {
        return searchExts;
    }

    public void SetSearchExts(string value)
    {
        searchExts = value;
    }

    public string GetSearchExtsSelected()
    {
        return searchExtsSelected;
    }

    public void SetSearchExtsSelected(string value)
    {
        searchExtsSelected = value;
    }

    public string GetSkinName()
    {
        return skinName;
    }

    public void SetSkinName(string value)
    {
        skinName = value;
    }

    public bool GetSkinAreo()
    {
        return skinAreo;
    }

    public void SetSkinAreo(bool value)
    {
        skinAreo = value;
    }

    public bool SkinEnabled
    {
        get { return skinEnabled; }
        set { skinEnabled = value; }
    }

    public string GetJavaSdk()
    {
        return javaSdk;
    }

    public void SetJavaSdk(string value)
    {
        javaSdk = value;
    }

    public string GetJvmOptions()
    {
        return jvmOptions;
    }

    public void SetJvmOptions(string value)
    {
        jvmOptions = value;
    }

    public string GetAndroidSdk()
    {
        return androidSdk;
    }

    public void SetAndroidSdk(string value)
    {
        androidSdk = value;
    }


    /// <summary>
    /// Joins the startup folder, "Langs" and the language file name, so "English.xml" gives
    /// StartupPath\Langs\English.xml.
    /// </summary>
    public string GetLanguageFilePath()
    {
        return Path.Combine(Application.StartupPath, "Langs", GetLanguage());
    }

    public string GetLanguage()
    {
        return language;
    }

    public void SetLanguage(string value)
    {
        language = value;
    }

    /// <summary>
    /// Returns the live list rather than a copy, so entries a caller adds are the ones SaveSettings
    /// later writes.
    /// </summary>
    public List<string> GetRecentApks()
    {
        return recentApks;
    }

    public void SetRecentApks(List<string> value)
    {
        recentApks = value;
    }


    public bool GetTranslationEnabled()
    {
        return translationEnabled;
    }

    public void SetTranslationEnabled(bool value)
    {
        translationEnabled = value;
    }

    public bool GetUseJarsigner()
    {
        return useJarsigner;
    }

    public void SetUseJarsigner(bool value)
    {
        useJarsigner = value;
    }

    public bool GetUseJad()
    {
        return useJad;
    }

    public void SetUseJad(bool value)
    {
        useJad = value;
    }
    public int ApkToolVersion
    {
        get { return apkToolVersion; }
        set { apkToolVersion = value; }
    }

    public string GetKeystoreFile()
    {
        return keystoreFile;
    }

    public void SetKeystoreFile(string value)
    {
        keystoreFile = value;
    }

    /// <summary>
    /// Builds a new cipher from the same two fixed arguments as the setter on every call; the four
    /// password accessors must keep these identical or saved passwords no longer decrypt.
    /// </summary>
    public string GetKeystorePassword()
    {
        PasswordCipher cipher = new PasswordCipher("PLACEHLD", "xIV_PLACE".Substring(1, 8));
        return cipher.Decrypt(keystorePassword);
    }

    /// <summary>
    /// Only the encrypted form is kept, so the plain value never reaches the field or the config
    /// file.
    /// </summary>
    public void SetKeystorePassword(string value)
    {
        PasswordCipher cipher = new PasswordCipher("PLACEHLD", "xIV_PLACE".Substring(1, 8));
        keystorePassword = cipher.Encrypt(value);
    }


    /// <summary>
    /// Decrypts with the same cipher arguments that SetKeyPassword uses to encrypt.
    /// </summary>
    public string GetKeyPassword()
    {
        PasswordCipher cipher = new PasswordCipher("PLACEHLD", "xIV_PLACE".Substring(1, 8));
        return cipher.Decrypt(keyPassword);
    }

    public void SetKeyPassword(string value)
    {
        PasswordCipher cipher = new PasswordCipher("PLACEHLD", "xIV_PLACE".Substring(1, 8));
        keyPassword = cipher.Encrypt(value);
    }

    public string GetKeyAlias()
    {
        return keyAlias;
    }

    public void SetKeyAlias(string value)
    {
        keyAlias = value;
    }

    public string TranslateFrom
    {
        get { return translateFrom; }
        set { translateFrom = value; }
    }

    public string TranslateTo
    {
        get { return translateTo; }
        set { translateTo = value; }
    }

    public bool GetRealTimeEnabled()
    {
        return realTimeEnabled;
    }

    public void SetRealTimeEnabled(bool value)
    {
        realTimeEnabled = value;
    }

    public List<string> GetSearchLog()
    {
        return searchLog;
    }

    public void SetSearchLog(List<string> value)
    {
        searchLog = value;
    }

    public List<string> GetReplaceLog()
    {
        return replaceLog;
    }

    public void SetReplaceLog(List<string> value)
    {
        replaceLog = value;
    }

    public List<LanguageInfo> GetRegexRules()
    {
        return regexRules;
    }

    public void SetRegexRules(List<LanguageInfo> value)
    {
        regexRules = value;
    }

    public string LastDeviceWifiIP
    {
        get { return lastDeviceWifiIP; }
        set { lastDeviceWifiIP = value; }
    }

    public void LoadSettings()
    {
        // Fresh lists are set before reading, so calling LoadSettings twice does not append
        // duplicate entries to the old lists.
        SetRecentApks(new List<string>());
        SetSearchLog(new List<string>());
        SetReplaceLog(new List<string>());
        SetRegexRules(new List<LanguageInfo>());

        ConfigFile config = new ConfigFile("IDEConfig.xml", true);
        ConfigNode section;

        section = config.Settings["Options"];
        SetSearchExts(section["ExtsForSearch"].GetValue(".smali|.xml|.html|.htm|.txt"));
        SetSearchExtsSelected(section["SelExtsForSearch"].GetValue(".smali|.xml|.html|.htm|.txt"));
        SetSkinName(section["SkinName"].Value);
        SetSkinAreo(section["SkinAreo"].GetBool(false));
        SkinEnabled = section["SkinEnabled"].GetBool(false);
        // If the UI culture's LCID equals 2052, the default language file is the other one; in
        // every other case it is English.xml.
        String DefaultLang = CultureInfo.CurrentUICulture.LCID == 2052 ? "简体中文.xml" : "English.xml";
        SetLanguage(section["Language"].GetValue(DefaultLang));

        section = config.Settings["SDK"];
        SetJavaSdk(section["JavaSDK"].Value);
        SetJvmOptions(section["JVMOptions"].Value);
        SetAndroidSdk(section["AndroidSDK"].Value);

        section = config.Settings["ApkSignTool"];
        SetUseJarsigner(section["UseJarsigner"].GetBool(false));
        SetKeystoreFile(section["KeystoreFile"].Value);
        // Assigned to the field directly rather than through SetKeystorePassword, because the file
        // already holds cipher text and the setter would encrypt it a second time.
        keystorePassword = section["KeystorePassword"].Value;
        SetKeyAlias(section["KeyAlias"].Value);
        // Skips SetKeyPassword for the same reason as the keystore password.
        keyPassword = section["KeyPassword"].Value;

        section = config.Settings["RecentApks"];
        IList<ConfigNode> items = section.GetChildren();
        // The null check lets a missing section yield an empty list instead of an exception;
        // children are added in file order, whatever their key names.
        if (items != null)
        {
            for (int i = 0; i < items.Count; i++)
            {
                GetRecentApks().Add(items[i].Value);
            }
        }

        section = config.Settings["OnlineTranslation"];
        SetTranslationEnabled(section["Enabled"].GetBool(false));
        SetRealTimeEnabled(section["RealTimeEnabled"].GetBool(false));
        // Each translation language falls back to its literal code when the file has no value.
        TranslateFrom = section["TranslateFrom"].GetValue("en");
        TranslateTo = section["TranslateTo"].GetValue("zh-CH");

        section = config.Settings["SearchAndReplaceLog"];
        items = section["SearchLog"].GetChildren();
        if (items != null)
        {
            for (int i = 0; i < items.Count; i++)
            {
                GetSearchLog().Add(items[i].Value);
            }
        }
        items = section["ReplaceLog"].GetChildren();
        if (items != null)
        {
            for (int i = 0; i < items.Count; i++)
            {
                GetReplaceLog().Add(items[i].Value);
            }
        }

        section = config.Settings["RegularExpression"];
        items = section.GetChildren();
        if (items != null)
        {
            for (int i = 0; i < items.Count; i++)
            {
                ConfigNode item = items[i];
                GetRegexRules().Add(new LanguageInfo(item["Desc"].Value, item["Content"].Value));
            }
        }
        // Built-in rules are used only when the file gave none, so deleting every rule in the file
        // brings the built-in set back on the next load.
        if (GetRegexRules().Count == 0)
        {
            // ToCharArray makes '\r' and '\n' each a separator, and RemoveEmptyEntries drops the
            // blank piece that falls between them, so every line of the resource becomes one
            // entry.
            string[] Nml = Net.Raldevan.ApkIDE.Properties.Resources.Nmlregular.Split("\r\n".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
            foreach (string nml in Nml)
            {
                // Each line must hold the full-width bar separator: parts[0] is the description
                // and parts[1] the pattern, and a line without the separator throws on parts[1].
                string[] parts = nml.Split("｜".ToCharArray());
                GetRegexRules().Add(new LanguageInfo(parts[0], parts[1]));
            }
        }
        section = config.Settings["OtherOptions"];
        SetUseJad(section["JavaDecompilerUseJad"].GetBool(false));
        // The version falls back to 2 when unset.
        ApkToolVersion = section["ApkToolVersion"].GetInt(2);
        // Copies the value into ApkTool's static setting. SaveSettings does not do this, so a
        // later change to the property alone does not reach ApkTool.
        ApkTool.ApkToolVersion = ApkToolVersion;
        LastDeviceWifiIP = section["LastDeviceWifiIP"].Value;
    }

    public void SaveSettings()
    {
        ConfigFile config = new ConfigFile("IDEConfig.xml", true);
        ConfigNode section;

        section = config.Settings["Options"];
        section["ExtsForSearch"].Value = GetSearchExts();
        section["SelExtsForSearch"].Value = GetSearchExtsSelected();
        section["SkinName"].Value = GetSkinName();
        section["SkinAreo"].SetBool(GetSkinAreo());
        section["SkinEnabled"].SetBool(SkinEnabled);
        section["Language"].Value = GetLanguage();
   
        section = config.Settings["SDK"];
        section["JavaSDK"].Value = GetJavaSdk();
        section["JVMOptions"].Value = GetJvmOptions();
        section["AndroidSDK"].Value = GetAndroidSdk();

        section = config.Settings["ApkSignTool"];
        section["UseJarsigner"].SetBool(GetUseJarsigner());
        section["KeystoreFile"].Value = GetKeystoreFile();
        // Writes the cipher text held in the field, which mirrors the direct read in LoadSettings.
        section["KeystorePassword"].Value = keystorePassword;
        section["KeyAlias"].Value = GetKeyAlias();
        section["KeyPassword"].Value = keyPassword;

        section = config.Settings["RecentApks"];
        // Clearing first removes old entries when the list has shrunk; for example, five saved
        // APKs followed by three now leave only RecentApk0 to RecentApk2.
        section.Clear();
        for (int i = 0; i < GetRecentApks().Count; i++)
        {
            // Key names only need to be unique, because LoadSettings reads the children by
            // position and ignores their names.
            section["RecentApk" + i].Value = GetRecentApks()[i];
        }

        section = config.Settings["OnlineTranslation"];
        section["Enabled"].SetBool(GetTranslationEnabled());
        section["RealTimeEnabled"].SetBool(GetRealTimeEnabled());
        section["TranslateFrom"].Value = TranslateFrom;
        section["TranslateTo"].Value = TranslateTo;

        section = config.Settings["SearchAndReplaceLog"];
        ConfigNode next = section["SearchLog"];
        // Each log node is cleared before it is rewritten, as with the recent APK list, so no old
        // entries remain past the current count.
        next.Clear();
        for (int i = 0; i < GetSearchLog().Count; i++)
        {
            next["Search" + i].Value = GetSearchLog()[i];
        }
        next = section["ReplaceLog"];
        next.Clear();
        for (int i = 0; i < GetReplaceLog().Count; i++)
		{
            next["Replace" + i].Value = GetReplaceLog()[i];
        }

        section = config.Settings["RegularExpression"];
        section.Clear();
        // Text goes to Desc and Url goes to Content, matching the argument order that LoadSettings
        // passes to the LanguageInfo constructor.
        for (int i = 0; i < GetRegexRules().Count; i++)
        {
            ConfigNode item = section["Item" + i];
            item["Desc"].Value = GetRegexRules()[i].GetText();
            item["Content"].Value = GetRegexRules()[i].GetUrl();
        }

        section = config.Settings["OtherOptions"];
        section["JavaDecompilerUseJad"].SetBool(GetUseJad());
        section["ApkToolVersion"].SetInt(ApkToolVersion);
        section["LastDeviceWifiIP"].Value = LastDeviceWifiIP;
  
        // Nothing reaches disk until this call, so an exception earlier in the method leaves the
        // file as it was.
        config.Save("IDEConfig.xml");
    }
}
