/*
 * Settings panel for sound on and off and for the player's head picture. Each button changes the
 * local player data or sound state, then saves SelfInfo through Messager.ChangePlayerInfo. On a
 * successful reply, OnSaveComplete syncs the time, refreshes the top bar and redraws the buttons
 * through Init. Init gives the active option the "on" sprite and black text, and the other option
 * the "off" sprite and white text.
 */
using UnityEngine;
using UnityEngine.UI;

public class Panel_Set : MonoBehaviour
{
    public Button btn_soundOn;
    public Text text_on;
    public Button btn_soundOff;
    public Text text_off;
    public Button btn_changeHead;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void Init()
    {
        Debug.Log (SoundManager.instance.getSound ());
        if (SoundManager.instance.getSound())
        {
            btn_soundOn.image.overrideSprite = ToolFunc.loadSprite("img_setBtnOn");
            text_on.color = new Color(0f, 0f, 0f);
            btn_soundOff.image.overrideSprite = ToolFunc.loadSprite("img_setBtnOff");
            text_off.color = new Color(1f, 1f, 1f);
        }
        else
        {
            btn_soundOn.image.overrideSprite = ToolFunc.loadSprite("img_setBtnOff");
            text_on.color = new Color(1f, 1f, 1f);
            btn_soundOff.image.overrideSprite = ToolFunc.loadSprite("img_setBtnOn");
            text_off.color = new Color(0f, 0f, 0f);
        }
    }

    public void OnClick_SoundOn()
    {
        SoundManager.instance.PlayNewAUD(1,false);

        // playerSet stores the sound choice as a string: "1" here, "0" in OnClick_SoundOff.
        PlayerManager.Instance.playerData.playerSet = "1";
        // Sound is switched locally at once, before the save reply arrives.
        SoundManager.instance.setSoundOn();
        Messager.Instance.ChangePlayerInfo(PlayerManager.Instance.SelfInfo, OnSaveComplete);
    }

    public void OnClick_SoundOff()
    {
        SoundManager.instance.PlayNewAUD(1,false);

        PlayerManager.Instance.playerData.playerSet = "0";
        SoundManager.instance.setSoundOff();
        Messager.Instance.ChangePlayerInfo(PlayerManager.Instance.SelfInfo, OnSaveComplete);
    }

    public void OnClick_ChangeHead()
    {
        SoundManager.instance.PlayNewAUD(1,false);

        // Opens the head chooser at the current face. The chosen index comes back through
        // OnChangeHead.
        ChangeHeadManager.instance.ShowChangeHead(PlayerManager.Instance.SelfInfo.face, OnChangeHead);
    }

    public void OnChangeHead(int _index)
    {
        // The face is changed locally before the save. A failed save does not restore it.
        PlayerManager.Instance.SelfInfo.face = _index;
        Messager.Instance.ChangePlayerInfo(PlayerManager.Instance.SelfInfo, OnSaveComplete);
    }

    private void OnSaveComplete(Header header, string s)
    {
        if (header.code == 0)
        {
            ChangePlayerInfoResp resp = JsonParser.ToObject<ChangePlayerInfoResp>(s);
            // Only header code 0 and response data 0 redraw the panel. On failure the buttons keep
            // their previous look.
            if (resp.data == 0)
            {
                DateTimeUtils.instance.initDefaultDateTime(header.time);
                Main.instance.UpdateTopBar();
                Init();
            }
        }
    }

    public void OnClick_Close()
    {
        SoundManager.instance.PlayNewAUD(1,false);

        gameObject.SetActive(false);
    }
}
