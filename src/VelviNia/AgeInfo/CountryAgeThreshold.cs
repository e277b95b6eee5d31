/*
 * Pairs a country code with an integer age threshold, each property tagged with its JSON key name.
 */
namespace VelviNia.AgeInfo
{
    public class CountryAgeThreshold
    {
        public CountryAgeThreshold()
        {
        }

        [JsonSerializable("CountryCode", null)]
        public string CountryCode { get; set; }

        /// <summary>
        /// Any int is accepted, including zero or negatives, since nothing checks the range.
        /// </summary>
        [JsonSerializable("AgeThreshold", null)]
        public int AgeThreshold { get; set; }
    }
}
