// Stand-in for the app store's billing service. It answers unpaid: no purchase succeeds, unless a
// test's own call sets AnswersPaid. A paid answer hands the purchase's data and signature to the
// handlers of PurchaseSucceeded.
using System;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

public static class StoreBilling
{
	/// <summary>Set only by a test's own call; nothing else makes a purchase paid.</summary>
	public static bool AnswersPaid;

	public static event Action<string, string> PurchaseSucceeded;

	static string publicKey;

	public static void Init(string key)
	{
		publicKey = key;
	}

	public static void Purchase(string sku)
	{
		if (!AnswersPaid)
		{
			Debug.Log("Purchase of " + sku + " not paid");
			return;
		}
		var data = "{\"productId\":\"" + sku + "\"}";
		var signature = Convert.ToBase64String(SHA256.HashData(Encoding.UTF8.GetBytes(publicKey + data)));
		PurchaseSucceeded?.Invoke(data, signature);
	}
}
