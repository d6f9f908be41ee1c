using UnityEngine;

public class InappPurchases : MonoBehaviour
{

    public string publicKey = "//DEVELOPER_PUBLIC_KEY//";

    void Start()
    {

    }

    void OnEnable()
    {

    }

    void OnDisable()
    {

    }

    public void Buy(string sku)
    {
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
