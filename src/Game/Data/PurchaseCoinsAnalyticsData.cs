/*
 * Analytics event for buying coins, whose payload carries the purchase kind under the "type" key.
 */
using System.Collections.Generic;

namespace Game.Data
{
    public sealed class PurchaseCoinsAnalyticsData : IAnalyticsData
    {
        string IAnalyticsData.EventName
        {
            // The event name says Gold while the class says Coins, so any lookup by event name
            // must use this string.
            get { return "Resource:Purchase:Gold"; }
        }

        IDictionary<string, object> IAnalyticsData.EventDataDictionary
        {
            get
            {
                return new Dictionary<string, object>()
                {
                    { "type", Type }
                };
            }
        }

        public string Type
        {
            get;
            set;
        }
    }
}
