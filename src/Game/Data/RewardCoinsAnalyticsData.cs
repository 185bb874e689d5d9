/*
 * Analytics event for coins given as a reward, whose payload names where they came from under the
 * "source" key.
 */
using System.Collections.Generic;

namespace Game.Data
{
    public sealed class RewardCoinsAnalyticsData : IAnalyticsData
    {
        string IAnalyticsData.EventName
        {
            // The event name says Gold while the class says Coins, so lookups by name must use
            // this string.
            get { return "Resource:Reward:Gold"; }
        }

        IDictionary<string, object> IAnalyticsData.EventDataDictionary
        {
            get
            {
                return new Dictionary<string, object>()
                {
                    { "source", Source }
                };
            }
        }

        public string Source
        {
            get;
            set;
        }
    }
}
