// Stand-in for the Umeng analytics SDK: each event is logged, nothing is sent.
using UnityEngine;

namespace Umeng
{
    public static class GA
    {
        public static void Buy(string item, int amount, double price)
        {
            Debug.Log("[umeng] buy " + item + " x" + amount + " for " + price);
        }
    }

    public static class Analytics
    {
        public static void Event(string eventId)
        {
            Debug.Log("[umeng] event " + eventId);
        }
    }
}
