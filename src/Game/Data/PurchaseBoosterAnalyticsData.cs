/*
 * Analytics event for buying a booster, whose payload carries the purchase kind under the "type"
 * key.
 */
using System.Collections.Generic;

namespace Game.Data
{
    public sealed class PurchaseBoosterAnalyticsData : IAnalyticsData
    {
        string IAnalyticsData.EventName
        {
            get { return "Resource:Purchase:Booster"; }
        }

        IDictionary<string, object> IAnalyticsData.EventDataDictionary
        {
            get
            {
                // Built fresh on every read, so the payload always reflects the current Type; it
                // is reachable only through IAnalyticsData.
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
