// Stand-in for the TalkingData analytics SDK: each event and payment is logged, nothing is sent.
using System.Collections.Generic;
using UnityEngine;

public static class TalkingDataGA
{
    public static void OnEvent(string eventId, Dictionary<string, object> parameters)
    {
        string text = string.Empty;
        if (parameters != null)
        {
            foreach (KeyValuePair<string, object> p in parameters)
            {
                text += " " + p.Key + "=" + p.Value;
            }
        }
        Debug.Log("[talkingdata] event " + eventId + text);
    }

    public static void OnChargeRequest(string orderId, string productId, bool test)
    {
        Debug.Log("[talkingdata] charge " + orderId + " " + productId + (test ? " (test)" : string.Empty));
    }
}
