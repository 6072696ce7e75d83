/*
 * A bag list item. UpdateItem looks up the item definition by its ID and shows its icon, name and
 * count. SetScaleDown enlarges the background to 105% and SetScaleUp restores it.
 */
using UnityEngine;
using UnityEngine.UI;

public class Pfb_BagItem : MonoBehaviour
{
    public Image image_bg;
    public Image image_itemIcon;
    public Text text_itemName;
    public Text text_itemNum;
    public Text text_heroInfo;
    public Button button_buy;
    public Image image_isHave;
    public Text text_price;
    public Image image_heroName;
    public GameObject obj_priceType;

    /// <summary>
    /// The definition found by the last UpdateItem call.
    /// </summary>
    public NewItemInfo bagItemInfo;

    void Start()
    {

    }

    void Update()
    {

    }


    public void UpdateItem(PlayerBagItemData _data, int _index)
    {
        //基础信息
        bagItemInfo = ToolFunc.searchNewItem(_data.itemID);
        image_itemIcon.overrideSprite = ToolFunc.loadSprite(bagItemInfo.icon);
        text_itemName.text = bagItemInfo.name;
        text_itemNum.text = "" + _data.itemNum;
    }





    public void BuyButtonClick()
    {
    }




    private void OnBuyHeroComplete(Header header, string s)
    {
    }





    public void SetScaleDown()
    {
        RectTransform rta = image_bg.transform.GetComponent<RectTransform>();
        rta.localScale = new Vector3(1.05f, 1.05f, 1.05f);
    }
    public void SetScaleUp()
    {
        RectTransform rta = image_bg.transform.GetComponent<RectTransform>();
        rta.localScale = new Vector3(1.00f, 1.00f, 1.00f);
    }

}
