using UnityEngine;
using System.Collections.Generic;


/// <summary>
/// Settings that are used by the localization system
/// </summary>
[System.Serializable]
public class LocalizationSettings : ScriptableObject
{
    /// <summary>
    /// Language json asset to use by default
    /// </summary>
    public TextAsset defaultLanguage;

    /// <summary>
    /// The id of the spreadsheet on google docs to fetch the translations from
    /// </summary>
    public string spreadsheetName = string.Empty;

    /// <summary>
    /// Additional characters used in all translations
    /// </summary>
    public string additionalCharacters = "1 2 3 4 5 6 7 8 9 0 , + - / * % : ₩ $ £ € ¥ ";
   
    /// <summary>
    /// List of json asset files with localization data
    /// </summary>
    public List<TextAsset> languages = new List<TextAsset>();

    /// <summary>
    /// Name used to look up these settings in an asset bundle. It is a public static field, not a
    /// const, so any code can reassign it at runtime.
    /// </summary>
    public static string LOCALIZATION_SETTINGS_BUNDLE_ID = "LocalizationSettings";
}
