/*
 * Holds cross-promotion settings: a required level number, a popup interval and a list of
 * promotion entries.
 */
using System.Collections.Generic;
using ConfigSchema;

public class CrossPromotionConfig
{
    [JsonSerializable("LevelNrRequired")]
    public int LevelNrRequired { get; set; }

    [JsonSerializable("PopupInterval")]
    public int PopupInterval { get; set; }

    /// <summary>
    /// Tagged with the name Promotions, which differs from the property name, and given a table
    /// array format.
    /// </summary>
    [JsonSerializable("Promotions", typeof(CrossPromotionEntryConfig))]
    [ArrayFormat(ArrayFormatAttribute.ArrayFormat.table)]
    public List<CrossPromotionEntryConfig> CrossPromotionEntries { get; set; }
}
