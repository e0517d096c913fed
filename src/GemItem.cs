/*
 * Shows one gem pack from a GemData and passes purchases to InAppShop by the pack's id. Initer
 * fills the icon, price and description, and setOnlinePrice can later replace the local price
 * text.
 */
using UnityEngine;
using UnityEngine.UI;
using DarkTonic.MasterAudio;
public class GemItem : MonoBehaviour {

    [SerializeField] private Image _PreviewImg;
    [SerializeField] private Text DescriptionText;
    [SerializeField] private Text PriceText;
    [SerializeField] private Button BuyBtn;

    private string id;
    [SerializeField]private GameObject hotObject;

    private void Awake()
    {
        BuyBtn.onClick.AddListener(BuyProduct);
    }

    private void BuyProduct()
    {
        // id is set only by Initer, so a click before Initer passes null.
        InAppShop.instance.BuyProduct(id);
    }

    public void DestroyButton(){
        gameObject.SetActive(false);
    }

    public void Initer(GemData data)
    {
        id                      =   data.id;
        // GemIndex is cast to int to index listIconGem, so the list needs an entry for every index
        // in use.
        _PreviewImg.sprite      =   DataController.Instance.dataResource.listIconGem[(int)data.index];
        PriceText.text          =   data.priceLocal;
        DescriptionText.text    =   data.descriptText;
        _PreviewImg.SetNativeSize();
        hotObject.SetActive(data.isHot);
    }

    public void setOnlinePrice(string price)
    {
        PriceText.text = price;
    }
}
