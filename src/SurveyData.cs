/*
 * JSON-mapped survey record holding a string id and name, a nested intro, a list of groups and a
 * reward.
 */
using System.Collections.Generic;

public class SurveyData
{
    [JsonSerializable("Id")]
    public string Id { get; set; }

    [JsonSerializable("Name")]
    public string Name { get; set; }

    [JsonSerializable("Intro", typeof(SurveyIntroData))]
    public SurveyIntroData Intro { get; set; }
    
    /// <summary>
    /// The attribute names the element type SurveyGroupData rather than the List type itself.
    /// </summary>
    [JsonSerializable("Groups", typeof(SurveyGroupData))]
    public List<SurveyGroupData> Groups { get; set; }

    [JsonSerializable("Reward", typeof(SurveyRewardData))]
    public SurveyRewardData Reward { get; set; }
}
