// Billing stand-in for Prime31's GoogleIAB: there is no store here, so every purchase answers
// unpaid and nothing changes.
using UnityEngine;

namespace Prime31
{
	public static class GoogleIAB
	{
		public static void purchaseProduct(string sku)
		{
			Debug.Log("purchase of " + sku + " did not complete: no billing service here");
		}
	}
}
