// Stand-in for the game's analytics wrapper: the analytics service is not rebuilt; each event is
// written to the log.
using UnityEngine;

public class GAManager
{
    public static GAManager Instance { get; } = new GAManager();

    public void LogDesignEvent(string eventName) { Debug.Log("Analytics design event: " + eventName); }

    public void LogBusinessEvent(int amount, string itemType, string itemId, string receipt, string transactionId)
    {
        Debug.Log($"Analytics business event: {amount} {itemType} {itemId} {receipt} {transactionId}");
    }
}
