/*
 * Shows one received item: ToolFunc gives the icon path and the name for the item id, and the
 * label is the name, "*" and the count.
 */
using UnityEngine;
using UnityEngine.UI;
public class Pfb_GetItem : MonoBehaviour {
	public Image img_icon;
	public Text text_info;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void updateItem(GetItemData _data){
		string _url  = ToolFunc.getItemIcon (_data.itemID);
		img_icon.overrideSprite = ToolFunc.loadSprite (_url);
		Debug.Log ("updateItem : " + _data.itemID + " " + _url + " " + _data.itemNum);
		text_info.text = ToolFunc.getItemName (_data.itemID) + "*" + _data.itemNum;
	}
}
