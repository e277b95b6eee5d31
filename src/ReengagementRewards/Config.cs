using System;
using System.Collections.Generic;

namespace ReengagementRewards
{
    /// POCO (Plain Old C# Object) class implementing json serializer attributes "names" of string
    /// types will be used for deserialization to set values of the properties
    public class Config
    {
        /// <summary>
        /// The deserializer builds instances through this parameterless constructor before setting
        /// properties.
        /// </summary>
        public Config() { }///do not delete this, libraries will throw exception
        #region public methods

        /// Number of days the player must have been away to receive the reward
        [JsonSerializable("DaysAwayRequired")] public int DaysAwayRequired { get; set; }
        /// Name of the coin package to be received after opening the rewards view
        [Obsolete("Use 'Items' property instead. This requires change on configuration scheme")]
        [JsonSerializable("Reward")] public ItemPackage Reward { get; set; }
        /// <summary>
        /// The type argument tells the deserializer the element type of the list, which a generic
        /// property alone does not supply.
        /// </summary>
        [JsonSerializable("Items", typeof(ItemAmount))] public List<ItemAmount> Items { get; set; }

        #endregion
    }
}
