/*
 * One entry in the new-task list: Init fills its labels for a task and one of three characters,
 * and Click tries to spend the task's stamina cost. With enough stamina, the click blocks the
 * panel, deducts stamina locally, stamps the update time and sends the player info to the server.
 * OnCompleteChangeInfo then either flies the cost label and opens the mini-game that matches the
 * task's gameType, or gives the stamina back. When stamina is short, a popup offers a diamond
 * refill priced from a purchase count kept in PlayerPrefs, which OnYes charges and saves.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using System.Net.Sockets;

public class NewTaskItem : MonoBehaviour {

    public Text text_TaskName;
    public Image image_Icon;
    public Text NeedTiLi;
    public Text MakeMoneyValue;
    public Image Image_Bg;
    public Sprite[] sprite ;

    private NewTaskInfo curNTI;

    public Image image_IconType;
    public Sprite[] sprite_Icon;
    private int currentGirlId;

    /// <summary>
    /// girlId picks the type icon and the reward stat shown with a plus sign (0 commerce, 1 charm,
    /// 2 knowledge). Any other id leaves those fields unchanged. nti.id indexes sprite directly for
    /// the background, so it must be within that array.
    /// </summary>
    public void Init(NewTaskInfo nti,int girlId)
    {
        curNTI = nti;
        currentGirlId = girlId;
        text_TaskName.text = nti.title;
        // The cost is shown negated, so a cost of 10 reads "-10".
        NeedTiLi.text = "-"+nti.NeedTiLi.ToString();
        if (girlId == 0) 
        {
            image_IconType.sprite = sprite_Icon[0];
            MakeMoneyValue.text = "+" + nti.commerce.ToString();
            Image_Bg.sprite = sprite[nti.id];
        }

        if (girlId == 1) 
        {
            image_IconType.sprite = sprite_Icon[1];
            MakeMoneyValue.text = "+" + nti.charm.ToString();
            Image_Bg.sprite = sprite[nti.id];
        }

        if (girlId == 2) 
        {
            image_IconType.sprite = sprite_Icon[2];
            MakeMoneyValue.text = "+" + nti.knowledge.ToString();
            Image_Bg.sprite = sprite[nti.id];
        }
        // The flying cost label starts hidden and is turned on only after a saved click.
        Main.instance.panel_newTask.text_Fly.gameObject.SetActive(false);
    }

    public void  Click() 
    {
        Main.instance.obj_topBar.showTaskTips(false);
        SoundManager.instance.PlayNewAUD(8, false);
        Debug.Log("点击到了任务列表");
        // The check uses >=, so a task costing exactly the remaining stamina can still be started
        // and leaves 0.
        if (PlayerManager.Instance.playerData.tili >= curNTI.NeedTiLi)
        {
            // The block is lowered again either by EnterGame after the fly animation or by
            // OnRefusedChangeInfo.
            Main.instance.panel_newTask.ShowBlock(true);

            Main.instance.panel_newTask.UpdateTiliUIWithFx();
            // Stamina is taken before the server answers, and OnRefusedChangeInfo adds it back if
            // the save fails.
            PlayerManager.Instance.playerData.tili -= curNTI.NeedTiLi;
            PlayerManager.Instance.playerData.playerUpdateTime = DateTimeUtils.instance.getCurrentDateTimeLong();
            Messager.Instance.ChangePlayerInfo(PlayerManager.Instance.SelfInfo, OnCompleteChangeInfo);

            // Sends an analytics event that carries the character id.
            Dictionary<string, object> event_dic = new Dictionary<string, object>();
            event_dic.Add("gilr_id", currentGirlId);
            CommnSdk.instance.OnTDEvent(CommnSdk.EVENT_FIRST_DO_TASK, event_dic);
           
        }
        else
        {
            Debug.Log("体力不足");
            // buyTili holds earlier purchases; the prompt names what OnYes charges, (stored + 1) ×
            // TaskBuyTiLiUseDiamond clamped to 1..5 ×, so a stored 0 is shown as 1 × and a stored 7 as 5 ×.
            int tempBuy = PlayerPrefs.GetInt("buyTili") + 1;
            if (tempBuy <= 0) 
            {
                tempBuy = 1;
            }
            if (tempBuy >= 5) 
            {
                tempBuy = 5;
            }
            int cast = Config.TaskBuyTiLiUseDiamond * tempBuy;
            PopUpManager.instance.ShowPopUp("体力不足", "是否花费"+cast+"钻石补满体力", new Panel_PopUp.OnYes(OnYes), new Panel_PopUp.OnNo(OnNo));
        }
    }
    public void OnCompleteChangeInfo(Header header, string s)
    {
        // Only a zero header code together with zero response data starts the fly animation and
        // the game; anything else undoes the click.
        if (header.code == 0)
        {
            ChangePlayerInfoResp tChangePlayerInfoResp = JsonParser.ToObject<ChangePlayerInfoResp>(s);
            if (tChangePlayerInfoResp.data == 0)
            {
                DateTimeUtils.instance.initDefaultDateTime(header.time);
                Main.instance.panel_newTask.text_Fly.gameObject.SetActive(true);
                Main.instance.panel_newTask.text_Fly.text = "-" + curNTI.NeedTiLi;
                Main.instance.panel_newTask.InitTiLiUI();
                // EnterGame is handed to FlyTo, and it is the only path shown here that opens the
                // mini-game.
                ToolFunc.FlyTo(Main.instance.panel_newTask.text_Fly, EnterGame);
            }
            else
            {
                OnRefusedChangeInfo();
            }
        }
        else
        {
            WarningManager.instance.ShowWarning(WarningManager.WARNING_TYPE_0, header.desc);
            OnRefusedChangeInfo();
        }
    }

    /// <summary>
    /// A refused save gives the stamina back and removes the block.
    /// </summary>
    void OnRefusedChangeInfo()
    {
        PlayerManager.Instance.playerData.tili += curNTI.NeedTiLi;
        Main.instance.panel_newTask.InitTiLiUI();
        Main.instance.panel_newTask.ShowBlock(false);
    }

    /// <summary>
    /// Lowers the block and opens the panel for gameType 1 to 6. Any other value only lowers the
    /// block.
    /// </summary>
    void EnterGame()
    {
        Main.instance.panel_newTask.ShowBlock(false);
        if (curNTI.gameType == 1)
        {
            Main.instance.ShowPanelTaskGame_CutVegetable(curNTI);
        }
        if (curNTI.gameType == 2)
        {
            Main.instance.ShowPanelTaskGame_LearnPerformance(curNTI);
        }
        if (curNTI.gameType == 3)
        {
            Main.instance.ShowPanelTaskGame_Worm(curNTI);
        }
        if (curNTI.gameType == 4)
        {
            Main.instance.ShowPanelTaskGame_PackClothes(curNTI);
        }
        if (curNTI.gameType == 5)
        {
            Main.instance.ShowPanelTaskGame_Reading(curNTI);
        }
        if (curNTI.gameType == 6)
        {
            Main.instance.ShowPanelTaskGame_Flower(curNTI);
        }
    }


    /// <summary>
    /// The price is TaskBuyTiLiUseDiamond times the next purchase count, capped at 5, so a cost of
    /// 10 after two earlier buys charges 30. Only when diamonds cover it is the count stored
    /// (uncapped, so later prices stay at the cap), stamina set to 100 and tiliBuyCount lowered.
    /// The player info is then sent without a callback.
    /// </summary>
    public void OnYes()
    {
        Debug.Log("Yes");
        int tempBuy = PlayerPrefs.GetInt("buyTili")+1;
        int buyCount = tempBuy >= 5 ? 5 : tempBuy;
        if (PlayerManager.Instance.playerData.diamond>=Config.TaskBuyTiLiUseDiamond*buyCount)
        {
            PlayerPrefs.SetInt("buyTili",tempBuy);
            PlayerManager.Instance.playerData.diamond -= Config.TaskBuyTiLiUseDiamond*buyCount;
            PlayerManager.Instance.playerData.tili = 100;
            Main.instance.panel_newTask.InitTiLiUI();
            PlayerManager.Instance.playerData.tiliBuyCount--;
            Messager.Instance.ChangePlayerInfo(PlayerManager.Instance.SelfInfo, null);
        }
        else
        {
            // Without enough diamonds, only the warning appears and no values change.
            WarningManager.instance.ShowWarning(WarningManager.WARNING_TYPE_0,StaticText.TIPS_NOT_ENOUGH_DIAMOND);
        }
    }

    public void OnNo()
    {
        Debug.Log("No");
    }
    /// <summary>
    /// isTime and tempTime form a timer that Update clears once more than 5 seconds have passed.
    /// </summary>
    bool isTime;
    float tempTime = 0;
    void Update()
    {
        if (isTime) 
        {
            tempTime = tempTime + Time.deltaTime;
            if (tempTime > 5) 
            {
                isTime = false;
                tempTime = 0;
            }
        }
        
    }
}
