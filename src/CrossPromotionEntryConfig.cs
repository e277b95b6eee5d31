/// <summary>
/// One promoted game of the cross-promotion config.
/// </summary>
public class CrossPromotionEntryConfig
{
    [JsonSerializable("Tracker")]
    public string Tracker { get; set; }

    [JsonSerializable("TrackerCreativeName")]
    public string TrackerCreativeName { get; set; }
}
