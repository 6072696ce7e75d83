/*
 * Fills one reward icon and its "name*amount" label through several Init overloads, which take the
 * sprite either from an icon path or from the icons array.
 */
using UnityEngine;
using UnityEngine.UI;

public class Pfb_ItemIcon : MonoBehaviour {
	public Image img_icon;
	public Text text_info;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void Init(NewItemInfo _data,int _num){
		img_icon.overrideSprite = ToolFunc.loadSprite (_data.icon);
		text_info.text =  _data.name + "*" + _num;
	}
	public void Init(NewGiftInfo _data,int _num){
		img_icon.overrideSprite = ToolFunc.loadSprite (_data.icon);
		text_info.text = "钻石*" + _num;
	}
	/// <summary>
	/// Ids 11 to 13 and 14 to 16 show the same three stats in the same order; id 20 shows the info
	/// text with icons[3], and any other id leaves the icon unchanged.
	/// </summary>
	public void Init(NewGiftInfo _data){
		switch (_data.id) {
		case 11:
			img_icon.overrideSprite = icons [0];
			text_info.text =   "商业*" + _data.commerce;
			break;
		case 12:
			img_icon.overrideSprite = icons [1];
			text_info.text =   "魅力*" + _data.charm;
			break;
		case 13:
			img_icon.overrideSprite = icons [2];
			text_info.text =   "学识*" + _data.knowledge;
			break;
		case 14:
			img_icon.overrideSprite = icons [0];
			text_info.text =   "商业*" + _data.commerce;
			break;
		case 15:
			img_icon.overrideSprite = icons [1];
			text_info.text =   "魅力*" + _data.charm;
			break;
		case 16:
			img_icon.overrideSprite = icons [2];
			text_info.text =   "学识*" + _data.knowledge;
			break;
		case 20:
			img_icon.overrideSprite = icons [3];
			text_info.text = _data.info;
			break;
		} 
	}
	public void Init(int index,NewGiftInfo _data){
		if (index == 0) {
			img_icon.overrideSprite = icons [index];
			text_info.text =   "商业*" + _data.commerce;
		} else if (index == 1) {
			img_icon.overrideSprite = icons [index];
			text_info.text =   "魅力*" + _data.charm;
		} else if (index == 2) {
			img_icon.overrideSprite = icons [index];
			text_info.text =   "学识*" + _data.knowledge;
		}

	}
	/// <summary>
	/// Expected order: 0 to 2 for the three stats, 3 for id 20 and 4 to 7 for the fixed rewards, so
	/// at least eight sprites are needed.
	/// </summary>
	public UnityEngine.Sprite[] icons;
	public void Init(int index){
		switch (index) {
		case 0:
			img_icon.overrideSprite = icons [4];
			// These amounts are fixed here and do not come from any data.
			text_info.text = "钻石*" + 100;
			break;
		case 1:
			img_icon.overrideSprite = icons [5];
			text_info.text = "金币*" + 10000;
			break;
		case 2:
			img_icon.overrideSprite = icons [6];
			text_info.text = "体力*" + 100;
			break;
		case 3:
			img_icon.overrideSprite = icons [7];
			text_info.text = "精力*" + 100;
			break;
		}
	}
}
