// Stand-in for the billing store. It answers unpaid, a frame after it is asked, as a store's
// purchase flow answers later; only a test's own call to TestSetPaid makes it answer paid.
using System;
using UnityEngine;

public static class BillingStore
{
	static bool paid;

	public static void TestSetPaid (bool value) { paid = value; }

	public static void Purchase (string productId, Action<bool> onResult)
	{
		bool answer = paid;
		Console.WriteLine ("[billing] purchase of " + productId + ": " + (answer ? "paid" : "not paid"));
		Engine.nextFrame.Add (() => onResult (answer));
	}
}
