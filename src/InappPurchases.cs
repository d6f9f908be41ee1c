/*
 * Initializes store billing with the public key and forwards Buy requests by SKU. After any
 * successful purchase, it sets the CAN_SHOW_ADS preference to 1.
 */
using UnityEngine;

public class InappPurchases : MonoBehaviour
{

    public string publicKey = "//DEVELOPER_PUBLIC_KEY//";

    void Start()
    {
        StoreBilling.Init(publicKey);
    }

    void OnEnable()
    {
        // Subscribing here and unsubscribing in OnDisable means a disabled object receives no
        // purchase events.
        StoreBilling.PurchaseSucceeded += verification;
    }

    void OnDisable()
    {
        StoreBilling.PurchaseSucceeded -= verification;
    }

    public void Buy(string sku)
    {
        StoreBilling.Purchase(sku);
    }

    void verify()
    {
        PlayerPrefs.SetInt("CAN_SHOW_ADS", 1);
    }

    void verification(string data, string signature)
    {



        verify();


    }
}
