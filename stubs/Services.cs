// Stand-in for the app store (IAPManager) and the analytics service (EgoCountly): the store has no
// purchase to restore, and the events are logged instead of sent.
using UnityEngine;

public static class IAPManager
{
    public static void RestoreProduct() { Debug.Log("IAPManager: no purchase to restore"); }
}

public static class EgoCountly
{
    public static void SendEvent(string key) { Debug.Log("EgoCountly: " + key); }
}
