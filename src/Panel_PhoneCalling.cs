/*
 * Plays one scripted phone call as a walk down an HPTree of lines. A Calling start rings for five
 * seconds and then re-enters Init as Listening. From then on, each girl line is downloaded, played
 * and shown, and Update waits for the sound to end before the player picks one of the current
 * node's children. Two seconds later the call moves to that node's first child and the cycle
 * repeats. Each chosen child index is appended to playerPhoneData.phoneData; at a node with no
 * children the path is added to the player's call list and saved to the server.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class Panel_PhoneCalling : MonoBehaviour
{
    public enum PhoneState
    {
        pSt_Calling,
        pSt_Listening
    }

    private PhoneState phoneState;

    public GameObject obj_phoneCalling;

    public GameObject obj_phoneListening;
    public Text text_phoneTextGirl;
    public Text text_phoneTextPlayer;

    private HPTree<PhoneDataItem>[] phoneData;
    private HPTree<PhoneDataItem> nowData;

    private string phoneStage;
    private int phoneIndex;
    private PlayerPhoneData playerPhoneData;

    public Text text_time;
    private float timeSpend;
    private bool timeStop = true;

    private DownFile downSoundFile;

    private bool isPlayGirlSound = false;

    void Awake()
    {
    }

    void Start()
    {
    }

    void Update()
    {
        // isPlayGirlSound is set once the girl's clip has been handed to the sound manager; the
        // player's choices appear on the first frame the downloaded sound is no longer playing.
        if (isPlayGirlSound && !SoundManager.instance.GetDownSoundIsPlaying())
        {
            isPlayGirlSound = false;
            InitPlayerPhone(nowData);
        }

        if (!timeStop)
        {
            timeSpend += Time.deltaTime;
            // Splits the elapsed seconds into a clock: 3725.4 s gives 1 h, 2 min and 5 s and shows
            // "01:02:05".
            int t_hour = (int)timeSpend / 3600;
            int t_minute = ((int)timeSpend - t_hour * 3600) / 60;
            int t_second = (int)timeSpend - t_hour * 3600 - t_minute * 60;
            text_time.text = string.Format("{0:D2}:{1:D2}:{2:D2}", t_hour, t_minute, t_second);
        }
    }

    public void Init(PhoneState _state, int _phoneIndex, string _phoneStage)
    {
        Debug.Log("Panel_PhoneCalling Init " + _state + " " + _phoneIndex);
        phoneState = _state;
        phoneIndex = _phoneIndex;
        phoneStage = _phoneStage;
        isPlayGirlSound = false;

        // Every Init builds a fresh path record, so the call from IE_Listening discards the
        // ringing phase's record and also restarts the timer at zero.
        playerPhoneData = new PlayerPhoneData();
        playerPhoneData.phoneStage = _phoneStage;
        playerPhoneData.phoneData = new System.Collections.Generic.List<int>();

        text_phoneTextGirl.gameObject.SetActive(false);
        text_phoneTextPlayer.gameObject.SetActive(false);

        CloseAllPanel();

        timeSpend = 0f;
        timeStop = false;

        switch (phoneState)
        {
            case PhoneState.pSt_Calling:
                obj_phoneCalling.SetActive(true);
                SoundManager.instance.StopBackground();
                SoundManager.instance.PlayNewAUD(2, true);
                StartCoroutine(IE_Listening());
                break;
            case PhoneState.pSt_Listening:
                obj_phoneListening.SetActive(true);
                phoneData = ToolFunc.GetPhoneData(phoneIndex);
                // The call starts at the first child of the first tree, and that index 0 becomes
                // the first entry of the path.
                nowData = phoneData[0].Nodes[0];
                playerPhoneData.phoneData.Add(0);
                DownLoadSound();
                break;
            default:
                break;
        }

    }

    #region 女孩逻辑

    private void DownLoadSound()
    {
        downSoundFile = new DownFile();
        downSoundFile.downIndex = 0;
        downSoundFile.downUrl = Config.downLoadURL;
        // The sound is fetched into a folder built from the node's url and s_stage, as the file
        // soundData plus ".mp3". OnDownOneComplete reads it back from the same relative path under
        // Application.persistentDataPath.
        downSoundFile.downFolder = "/" + nowData.Data.url + "/" + nowData.Data.s_stage;
        downSoundFile.downFileName = nowData.Data.soundData + ".mp3";
        DownManager.instance.InitDown(downSoundFile.downUrl, downSoundFile.downFolder, downSoundFile.downFileName, OnDown, OnDownOneComplete, false);
    }

    private void OnDown(string _s, float _f)
    {
    }

    private void OnDownOneComplete()
    {
        string subPath = string.Empty;
        subPath = Application.persistentDataPath + downSoundFile.downFolder + "/" + downSoundFile.downFileName;
        StartCoroutine(LoadSound(subPath));
    }

    IEnumerator LoadSound(string _savePath)
    {
        Debug.Log("LoadSound " + _savePath);
        WWW www = new WWW("file://" + _savePath);
        while (!www.isDone)
        {
            yield return 0;
        }
        // On a load error no clip is played, but isPlayGirlSound is still set, so Update moves on
        // to the choices as soon as the sound manager reports nothing playing.
        if (string.IsNullOrEmpty(www.error))
        {
            SoundManager.instance.PlayDownSound(www.audioClip);
        }
        www.Dispose();
        isPlayGirlSound = true;

        ShowGirlPhone(nowData);
    }

    private void CloseAllPanel()
    {
        obj_phoneCalling.SetActive(false);
        obj_phoneListening.SetActive(false);
    }

    IEnumerator IE_Listening()
    {
        yield return new WaitForSeconds(5.0f);
        SoundManager.instance.StopNewAUD();
        Init(PhoneState.pSt_Listening, phoneIndex, phoneStage);
    }

    private void ShowGirlPhone(HPTree<PhoneDataItem> _data)
    {
        text_phoneTextGirl.gameObject.SetActive(true);
        text_phoneTextPlayer.gameObject.SetActive(false);
        text_phoneTextGirl.text = _data.Data.phoneData;
    }

    IEnumerator IE_WaitGirlPhone()
    {
        yield return new WaitForSeconds(5.0f);
        InitPlayerPhone(nowData);
    }

    #endregion

    #region 玩家逻辑

    private void InitPlayerPhone(HPTree<PhoneDataItem> _data)
    {
        Debug.Log("InitPlayerPhone " + _data.Nodes.Count);
        // A node with no children ends the call: the path is added to playerPhoneList and the
        // player info is sent, but the panel closes only in OnSavePlayerPhone.
        if (_data.Nodes.Count == 0)
        {
            PlayerManager.Instance.playerData.playerPhoneList.Add(playerPhoneData);
            Messager.Instance.ChangePlayerInfo(PlayerManager.Instance.SelfInfo, OnSavePlayerPhone);
        }
        else
        {
            string[] showText = new string[_data.Nodes.Count];
            for (int i = 0; i < showText.Length; i++)
            {
                showText[i] = _data.Nodes[i].Data.phoneData;
                Debug.Log("_phoneText[" + i + "] " + showText[i]);
            }
            Main.instance.ShowPanelChooseText(showText, OnClick_ChoosePhoneText, OnClick_CloseChoosePhoneText);
        }
    }

    private void OnSavePlayerPhone(Header header, string s)
    {
        if (header.code == 0)
        {
            ChangePlayerInfoResp data = JsonParser.ToObject<ChangePlayerInfoResp>(s);
            // Only a response whose data is 0 closes the call; any other data value with header
            // code 0 leaves the panel open and shows no warning.
            if (data.data == 0)
            {
                DateTimeUtils.instance.initDefaultDateTime(header.time);
                SoundManager.instance.PlayBackground(0);
                OnClick_Close();
                // Finishing this call at tutorial progress 65 moves the progress to 70.
                if (Main.instance.gameMainProgress == 65)
                {
                    Main.instance.SetGameMainProgress(70);
                }
            }
        }
        else
        {
            WarningManager.instance.ShowWarning(WarningManager.WARNING_TYPE_0, header.desc);
        }
    }

    public void OnClick_ChoosePhoneText(int _index)
    {
        Main.instance.panel_chooseText.gameObject.SetActive(false);
        text_phoneTextGirl.gameObject.SetActive(false);
        text_phoneTextPlayer.gameObject.SetActive(true);
        // The text is read from the same child that nowData then moves to, and that child's index
        // is added to the path.
        text_phoneTextPlayer.text = nowData.Nodes[_index].Data.phoneData;
        nowData = nowData.Nodes[_index];
        EffectManager.instance.ShowHeartMove(
            text_phoneTextPlayer.GetComponent<RectTransform>(),
            Main.instance.obj_topBar.obj_heartEffect.GetComponent<RectTransform>(),
            nowData.Data.addExp);
        playerPhoneData.phoneData.Add(_index);
        StartCoroutine(IE_WaitPlayerPhone());
    }

    public void OnClick_CloseChoosePhoneText()
    {
        Debug.Log("Panel_PhoneCalling OnClick_CloseChoosePhoneText");
    }

    IEnumerator IE_WaitPlayerPhone()
    {
        yield return new WaitForSeconds(2.0f);
        // The girl's reply is taken as the first child of the chosen player line and is recorded
        // as index 0 in the path.
        nowData = nowData.Nodes[0];
        playerPhoneData.phoneData.Add(0);
        DownLoadSound();
    }

    public void OnClick_Close()
    {
        gameObject.SetActive(false);
        SoundManager.instance.PlayBackground(0);
        SoundManager.instance.StopNewAUD();
        Main.instance.ShowPanelMainMenu();
    }

    #endregion

}
