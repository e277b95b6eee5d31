/// <summary>
/// Two JSON-mapped reward records, each pairing a string key with an integer Amount, one for
/// boosters and one for tournament tickets.
/// </summary>
public class OfferBoosterRewardItem
{
    [JsonSerializable("BoosterType")]
    public string BoosterType { get; set; }

    [JsonSerializable("Amount")]
    public int Amount { get; set; }
}

public class OfferTournamentTicketRewardItem
{
    [JsonSerializable("TournamentRank")]
    public string TournamentRank { get; set; }

    [JsonSerializable("Amount")]
    public int Amount { get; set; }
}
