/*
 * Shows a level-up popup with the player's head picture, name and new level. Pressing OK plays a
 * click sound and switches the Animator to its closing state. Event_Close then runs the stored
 * callback once and hides the panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class Panel_Pop_LvUp : MonoBehaviour
{
    public delegate void OnOk();

    public Button button_OK;
    public Image img_head;
    public Text text_name;
    public Text text_lv;

    private Animator anim;

    public OnOk onOk;

    void Awake()
    {
        anim = transform.GetComponent<Animator>();
        // The Animator starts in state 0. OnClick_Ok moves it to 1.
        anim.SetInteger("LvUpState", 0);
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void InitData(PlayerInfo _data, OnOk ok = null)
    {
        // A null ok is allowed; Event_Close checks for it before calling.
        onOk = ok;
        string targetHead = "player_head" + _data.face;
        img_head.overrideSprite = ToolFunc.loadSprite(targetHead);
        text_name.text = _data.nickname;
        // Shows the next level, stored level + 1. For example, a stored level of 4 displays 5.
        text_lv.text = "" + (_data.level + 1);
    }

    public void OnClick_Ok()
    {
        SoundManager.instance.PlayNewAUD(1,false);
        anim.SetInteger("LvUpState", 1);
    }

    public void Event_Close()
    {
        if (onOk != null)
        {
            onOk();
            // Cleared after one call, so a later close does not run the callback again.
            onOk = null;
        }
        gameObject.SetActive(false);
    }
}
