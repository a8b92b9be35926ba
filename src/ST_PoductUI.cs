using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A store card for one app-store product: shows its price and buys it on a tap.
/// </summary>
public class ST_PoductUI : MonoBehaviour
{
    public string ProductId;
    public Text Price;

    void Start()
    {
        SingletonePrefab<StoreUIController>.Instance.RegisterProduct(this);
        UpdateProduct();
    }

    public void UpdateProduct()
    {
        Price.text = Singletone<ST_BillingManager>.Instance.GetProductPrice(ProductId);
    }

    public void OnBuyClick()
    {
        Singletone<ST_BillingManager>.Instance.Purchase(ProductId);
    }
}
