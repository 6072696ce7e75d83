using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The messages screen: the girls' list with a mark for each girl who has a new message, and the
/// chosen girl's current conversation. A conversation is a tree: the girl's lines follow each other
/// and the player picks a reply where the lines branch. The child index taken at each step is kept
/// in the girl's PlayerSmsData, and the conversation ends at a leaf.
/// </summary>
public class Panel_NewSms : MonoBehaviour
{
    public GameObject[] obj_newSms;
    public GameObject obj_chooseGirl;
    public GameObject obj_sms;
    public Transform content;
    public GameObject pfb_smsTextGirl;
    public GameObject pfb_smsTextPlayer;
    public GameObject pfb_smsVoice;

    private int curGirlId;
    private HPTree<SmsDataItem> nowData;
    private PlayerSmsData playerSmsData;

    public void InitChooseGirl(bool _newSms0, bool _newSms1, bool _newSms2)
    {
        obj_chooseGirl.SetActive(true);
        obj_sms.SetActive(false);
        obj_newSms[0].SetActive(_newSms0);
        obj_newSms[1].SetActive(_newSms1);
        obj_newSms[2].SetActive(_newSms2);
    }

    /// <summary>
    /// Shows the girl's current conversation, the lines read so far first. A girl with no current
    /// conversation shows an empty one.
    /// </summary>
    public void OnClick_ChooseGirl(int _girlId)
    {
        SoundManager.instance.PlayNewAUD(1, false);
        curGirlId = _girlId;
        obj_chooseGirl.SetActive(false);
        obj_sms.SetActive(true);
        ToolFunc.RemoveAllChild(content);

        string smsStage = ToolFunc.GetSmsStageNameByGirlSXAndVideoIsPlayed(_girlId);
        if (smsStage == "-1")
        {
            return;
        }
        List<PlayerSmsData> smsList = GetPlayerSmsList(_girlId);
        playerSmsData = smsList.Find(p => p.smsStage == smsStage);
        if (playerSmsData == null)
        {
            playerSmsData = new PlayerSmsData();
            playerSmsData.smsStage = smsStage;
            playerSmsData.smsData = new List<int>();
            smsList.Add(playerSmsData);
        }

        nowData = ToolFunc.GetSmsData(_girlId, ToolFunc.GetSmsIndex(_girlId, smsStage))[0];
        ShowSms(nowData.Data);
        foreach (int index in playerSmsData.smsData)
        {
            nowData = nowData.Nodes[index];
            ShowSms(nowData.Data);
        }
        NextSms();
    }

    private List<PlayerSmsData> GetPlayerSmsList(int _girlId)
    {
        if (_girlId == 0)
        {
            return PlayerManager.Instance.playerData.playerSmsList0;
        }
        if (_girlId == 1)
        {
            return PlayerManager.Instance.playerData.playerSmsList1;
        }
        return PlayerManager.Instance.playerData.playerSmsList2;
    }

    /// <summary>
    /// A girl's line with a url is a voice message, downloaded and played when tapped.
    /// </summary>
    private void ShowSms(SmsDataItem _data)
    {
        GameObject go;
        if (_data.smsType == 1)
        {
            go = Instantiate(pfb_smsTextPlayer);
            go.GetComponent<Pfb_SmsText>().SetSmsText(_data.smsData, curGirlId);
        }
        else if (_data.url != "-1")
        {
            go = Instantiate(pfb_smsVoice);
            Pfb_SmsVoice voice = go.GetComponent<Pfb_SmsVoice>();
            voice.InitHeadIcon(curGirlId);
            voice.Init(_data);
        }
        else
        {
            go = Instantiate(pfb_smsTextGirl);
            go.GetComponent<Pfb_SmsText>().SetSmsText(_data.smsData, curGirlId);
        }
        ToolFunc.AddChild(go.transform, content);
    }

    /// <summary>
    /// The girl's next lines show at once; the player's replies are offered to choose from; a leaf
    /// ends the conversation and saves it.
    /// </summary>
    private void NextSms()
    {
        if (playerSmsData.smsIsEnd)
        {
            return;
        }
        if (nowData.Nodes.Count == 0)
        {
            playerSmsData.smsIsEnd = true;
            Messager.Instance.ChangePlayerInfo(PlayerManager.Instance.SelfInfo, OnSaveSms);
        }
        else if (nowData.Nodes[0].Data.smsType == 1)
        {
            string[] showText = new string[nowData.Nodes.Count];
            for (int i = 0; i < showText.Length; i++)
            {
                showText[i] = nowData.Nodes[i].Data.smsData;
            }
            Main.instance.ShowPanelChooseText(showText, OnClick_ChooseSmsText, null);
        }
        else
        {
            nowData = nowData.Nodes[0];
            playerSmsData.smsData.Add(0);
            ShowSms(nowData.Data);
            NextSms();
        }
    }

    public void OnClick_ChooseSmsText(int _index)
    {
        Main.instance.panel_chooseText.gameObject.SetActive(false);
        nowData = nowData.Nodes[_index];
        playerSmsData.smsData.Add(_index);
        playerSmsData.smsSendTime = DateTimeUtils.instance.getCurrentDateTimeLong();
        ShowSms(nowData.Data);
        EffectManager.instance.ShowHeartMove(
            content.GetComponent<RectTransform>(),
            Main.instance.obj_topBar.obj_heartEffect.GetComponent<RectTransform>(),
            nowData.Data.addExp);
        Messager.Instance.ChangePlayerInfo(PlayerManager.Instance.SelfInfo, OnSaveSms);
        NextSms();
    }

    private void OnSaveSms(Header header, string s)
    {
        if (header.code == 0)
        {
            ChangePlayerInfoResp data = JsonParser.ToObject<ChangePlayerInfoResp>(s);
            if (data.data == 0)
            {
                DateTimeUtils.instance.initDefaultDateTime(header.time);
            }
        }
        else
        {
            WarningManager.instance.ShowWarning(WarningManager.WARNING_TYPE_0, header.desc);
        }
    }

    public void OnClick_BackToMainMenu()
    {
        this.gameObject.SetActive(false);
        Main.instance.obj_topBar.ShowInPanel(false);
        Main.instance.ShowPanelMainMenu();
    }
}
