/*
 * Shows one bag item and lets the player use one per click. The count drops, and the item leaves
 * the bag when the count reaches zero. The item's charm, knowledge and commerce are added to the
 * player, and then the top bar, the bag panel and the saved data are refreshed.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class Pfb_NewBagItem: MonoBehaviour
{
	public Image image_itemIcon;
	public Text text_itemName;
	public Text text_itemNum;
	public Text text_itemInfo;
	public GameObject Button;
	
	private NewItemInfo curNewItemInfo;

	public void InitItemInfo(NewItemInfo nii)
	{
		curNewItemInfo = nii;
		Debug.Log ("道具ID："+nii.id);
		image_itemIcon.overrideSprite = ToolFunc.loadSprite (nii.icon);
		text_itemName.text = nii.name;
		text_itemNum.text = nii.count.ToString ();
        text_itemInfo.text = nii.des;
		
		// Items of type 1 get no use button.
		Button.SetActive (nii.type==1?false:true);
	}

	public void OnClick()
	{
		Debug.Log ("当前道具名称：" + curNewItemInfo.id);
		// With a count of 0 the click does nothing.
		if (curNewItemInfo.count > 0)
		{
			curNewItemInfo.count--;
            ToolFunc.UpdatePlayerBagItemData(curNewItemInfo.id, curNewItemInfo.count);
            if (curNewItemInfo.count == 0)
            {
                PlayerBagItemData bagData = new PlayerBagItemData();
                List<PlayerBagItemData> tempBagList = PlayerManager.Instance.playerData.playerBag;
                for (int i = 0; i < tempBagList.Count; i++)
                {
                    // When several entries share the id, the last one found is removed.
                    if (tempBagList[i].itemID == curNewItemInfo.id)
                    {
                        bagData = tempBagList[i];
                    }
                }
                PlayerManager.Instance.playerData.playerBag.Remove(bagData);
            }
            
			PlayerManager.Instance.playerData.charm += curNewItemInfo.charm;
			PlayerManager.Instance.playerData.knowledge += curNewItemInfo.knowledge;
			PlayerManager.Instance.playerData.commerce += curNewItemInfo.commerce;
			
			Main.instance.UpdateTopBar ();
			Main.instance.panel_newBag.Init ();

			Main.instance.JudgeMainMenuVideo ();

            // The save passes no callback, so its result is not handled here.
            Messager.Instance.ChangePlayerInfo(PlayerManager.Instance.SelfInfo, null);
		}
	}

}
