/// <summary>
/// Holds an enable-for-all flag and a decision point string, each mapped to a JSON key by its
/// attribute.
/// </summary>
public class LengthIndicatorConfig {
    public LengthIndicatorConfig() {
    }
    [JsonSerializable("EnableForAll", null)]
    public bool EnableForAll { get; set; }
    [JsonSerializable("DecisionPoint", null)]
    public string DecisionPoint { get; set; }
}
