// Stand-in for the Prime31 Google Play billing plug-in. Billing is not available here: it answers
// unpaid, so no purchase ever completes; no key is made or checked.
using UnityEngine;

namespace Prime31
{
    public static class GoogleIAB
    {
        public static void init(string publicKey) { Debug.Log("GoogleIAB: billing is not available"); }
        public static void purchaseProduct(string sku) { Debug.Log("GoogleIAB: " + sku + " not purchased: unpaid"); }
        public static void consumeProduct(string sku) { Debug.Log("GoogleIAB: consumed " + sku); }
    }
}
