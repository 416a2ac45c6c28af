// Stand-in for the in-app billing SDK (PELDERIXInAppPurchases, IGSSInAppPurchases). Billing is not
// rebuilt and there is no store: every purchase is answered unpaid. Only a test's own call may set
// answersPaid; no start, setting or example does.
using UnityEngine;

public interface IGSSInAppPurchases {
	void PurchaseSuccessful(string sku);
	void PurchaseFailed(string sku);
}

public static class PELDERIXInAppPurchases {
	public static bool answersPaid;

	public static void PurchaseItem(string sku, IGSSInAppPurchases listener) {
		Debug.Log("[Billing] PurchaseItem: " + sku + (answersPaid ? " (paid)" : " (unpaid)"));
		if (answersPaid) listener.PurchaseSuccessful(sku);
		else listener.PurchaseFailed(sku);
	}
}
