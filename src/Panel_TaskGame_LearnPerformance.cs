/*
 * Runs a timed clicking mini-game in which each round sets how many times each of three buttons
 * must be pressed. The player must press each button exactly that many times. Update drives the
 * state machine from the guide through a ready countdown to play, and counts down the 40-second
 * clock only while no feedback effect is playing. The click handlers fill item slots and score a
 * round when all three counts reach zero, then open the win pop-up on the tenth round. Pressing a
 * button whose count is already used up rerolls the round and costs 2 seconds. Confirming the
 * result pop-up adds the full or half reward locally, sends it to the server, and closes the panel
 * once the server accepts.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System;

public class Panel_TaskGame_LearnPerformance : MonoBehaviour {
    /// <summary>
    /// Seconds of play; the time slider shows the remaining share of this value.
    /// </summary>
    private const float TIME_ALL = 40;
    private const float TIME_READY = 4;
    /// <summary>
    /// States move Guide, READY_GO, PLAY, then Win or Lose; only Lose is moved on to End by Update.
    /// </summary>
    private const int GAME_ST_Guide = -1;
    private const int GAME_ST_READY_GO = 0;
    private const int GAME_ST_PLAY = 1;
    private const int GAME_ST_Win = 2;
    private const int GAME_ST_Lose = 3;
    private const int GAME_ST_End = 4;
    /// <summary>
    /// Delay between a completed round and the next roll, so the right-answer effect is seen first.
    /// </summary>
    private const float waitSecond = 0.4f;

    /// <summary>
    /// Holds the ready countdown during READY_GO, then the play countdown during PLAY.
    /// </summary>
    private float timeSpend = 0;
    private int gameState;
    private int NeedClickNum_A; //五彩带需要点击次数
    private int NeedClickNum_B; //花衣服需要点击次数
    private int NeedClickNum_C; //手套需要点击次数
    /// <summary>
    /// Each count as rolled at the start of the round; TempNum minus the remaining count gives the
    /// index of the next slot to fill.
    /// </summary>
    private int TempNum_A; //五彩带需要点击次数
    private int TempNum_B; //花衣服需要点击次数
    private int TempNum_C; //手套需要点击次数
    private int Score = 0;
    public Animator anim_ready;
    /// <summary>
    /// The play clock runs only while this is true; the feedback effects set it false and
    /// ChangeTimePause sets it back.
    /// </summary>
    bool isTimePause = true; //暂停时间

    private NewTaskInfo taskInfo;
    /// <summary>
    /// Zero until OnYes or OnNo applies a reward; a nonzero value marks the reward as already
    /// added.
    /// </summary>
    private int RewardCoin;
    private int RewardShuxing;

    public Image[] Image_ItemsBg_A; //五彩带需要点击次数背景
    public Image[] Image_ItemsBg_B; //花衣服需要点击次数背景
    public Image[] Image_ItemsBg_C; //手套需要点击次数背景

    public Image[] Image_Items_A; //五彩带需要点击
    public Image[] Image_Items_B; //花衣服需要点击
    public Image[] Image_Items_C; //手套需要点击
    public Text text_Score;
    public Text text_Time;
    public Slider slider_time;
    public Slider slider_Score;
    public Image image_Block; //遮罩防止过度点击
    public Image image_FXBlock; //遮罩防止过度点击

    public GameObject FX_TimeOut;
    public GameObject Fill;
    public ParticleSystem ps_Right; //正确的效果
    public ParticleSystem ps_Wrong; //错误的效果

    public GameObject guide;
    public Panel_PopUpTask task;
    public SmallDuiHuaControl smallDuiHuaControl;
    public Text text_fly;
    public Button button_Finish;

    void Start () {		
	}

	void Update () {
        switch (gameState)
        {
            case GAME_ST_READY_GO: //由游戏状态切换到 游戏进行中
                timeSpend -= Time.deltaTime;
                button_Finish.gameObject.SetActive(false); //隐藏跳过按钮
                if (timeSpend <= 0)
                {
                    gameState = GAME_ST_PLAY;
                    anim_ready.gameObject.SetActive(false);
                    // Replaces the leftover, possibly negative, ready time with the full play
                    // time.
                    timeSpend = TIME_ALL;
                }
                break;
            case GAME_ST_PLAY:
                button_Finish.gameObject.SetActive(true); //显示完成任务按钮 
                image_Block.gameObject.SetActive(false);//隐藏遮罩
                // While a feedback effect plays, the clock and the timeout check both stop, but
                // the button and overlay are still set each frame.
                if (!isTimePause)   //暂停时间
                    return;
                timeSpend -= Time.deltaTime;
                if (timeSpend <= 0)
                {
                    // The Lose case runs on the next frame, so the pop-up is started there and not
                    // here.
                    gameState = GAME_ST_Lose; //游戏失败
                    text_Time.text = "时间到";
                    slider_time.value = 0;
                }
                else
                {
                    text_Time.text = (int)timeSpend + "秒";
                    // For example, 30 seconds left gives a slider value of 30 / 40 = 0.75.
                    slider_time.value = timeSpend / TIME_ALL; //设置倒计时比例

                    // These effects are switched on again every frame once 10 seconds or less
                    // remain; the Win and Lose cases switch them off.
                    if (timeSpend <= 10) //倒计时不足10秒，播放asset_FXPrefab_timeless，闪烁屏幕，产生压迫感
                    {
                        FX_TimeOut.SetActive(true);
                        Fill.GetComponent<Animator>().enabled = true;
                        smallDuiHuaControl.ShowTimeLess();
                    }
                }
                break;
            // This file never moves Win on to End, so this case runs every frame after a win;
            // ShowWin is started by the click handler or FinishOnClick.
            case GAME_ST_Win:
                FX_TimeOut.SetActive(false);
                Fill.GetComponent<Animator>().enabled = false;
                smallDuiHuaControl.HideTimeLess();
                break;
            case GAME_ST_Lose:
                FX_TimeOut.SetActive(false);
                Fill.GetComponent<Animator>().enabled = false;

                smallDuiHuaControl.HideTimeLess();
                StartCoroutine(ShowLose());
                // Moving to End at once makes sure ShowLose is started a single time.
                gameState = GAME_ST_End;
                break;
        }
    }

    /// <summary>
    /// Resets score, rewards and UI, then shows the guide; the clock does not run until ClickGuide
    /// moves the state to READY_GO.
    /// </summary>
    public void Init(NewTaskInfo nti)
    {
        gameState = GAME_ST_Guide;
        isTimePause = true;
        RewardCoin = 0;
        RewardShuxing = 0;
        task.gameObject.SetActive(false);

        Score = 0;
        text_Score.text = Score + "/10";
        slider_time.value = 1;

        text_Time.text = (int)TIME_ALL + "秒";
        slider_Score.value = 0;
        Fill.GetComponent<Animator>().enabled = false;
        Fill.GetComponent<Image>().color = new Color(1, 1, 1, 1);
        
        taskInfo = nti;
        anim_ready.transform.gameObject.SetActive(false);
        image_Block.gameObject.SetActive(true);
        image_FXBlock.gameObject.SetActive(false);
        FX_TimeOut.SetActive(false);
        ShowGuide();
    }

    public void ShowGuide()
    {
        guide.SetActive(true);
        guide.GetComponent<TaskGuideScript>().ShowGuide1();
    }
    /// <summary>
    /// Closing the guide starts the 4-second ready countdown and rolls the first round's counts.
    /// </summary>
    public void ClickGuide()
    {
        guide.SetActive(false);
        timeSpend = TIME_READY;
        gameState = GAME_ST_READY_GO;
        InitNeedClickNum();
        anim_ready.transform.gameObject.SetActive(true);
        // Rebind restarts the ready animation from its first frame each time the game is played.
        anim_ready.Rebind();
    }

    /// <summary>
    /// Half a second after the sound, shows the success pop-up with the full commerce and gold
    /// amounts, wired to OnYes.
    /// </summary>
    private IEnumerator ShowWin()
    {
        SoundManager.instance.PlayNewAUD(11, false);
        yield return new WaitForSeconds(0.5f);
        task.gameObject.SetActive(true);
        task.Init("任务完成", 0, "+" + taskInfo.commerce.ToString(), "+" + taskInfo.addgold.ToString(), true, OnYes, OnClose);
    }

    private IEnumerator ShowLose()
    {
        SoundManager.instance.PlayNewAUD(11, false);
        yield return new WaitForSeconds(0.5f);
        task.gameObject.SetActive(true);
        // The displayed amounts use integer division, matching what OnNo adds; for example, 15
        // gold shows as +7.
        task.Init("任务失败", 0, "+" + taskInfo.commerce/2, "+" + taskInfo.addgold/2, false, OnNo, OnClose);
    }

    public void OnYes()
    {
        SoundManager.instance.PlayNewAUD(1, false);
        // A confirm after a refused save, or a second tap, sends the reward again without adding it again.
        if (RewardCoin != 0 || RewardShuxing != 0)
        {
            Messager.Instance.ChangePlayerInfo(PlayerManager.Instance.SelfInfo, OnTouchGameComplete);
            return;
        }
        // The reward is applied locally before the server answers; RewardCoin and RewardShuxing
        // record it so a retry does not add it twice.
        PlayerManager.Instance.SelfInfo.money += taskInfo.addgold;
        PlayerManager.Instance.playerData.commerce += taskInfo.commerce;

        RewardCoin = taskInfo.addgold;
        RewardShuxing = taskInfo.commerce;

        Messager.Instance.ChangePlayerInfo(PlayerManager.Instance.SelfInfo, OnTouchGameComplete);
    }
    public void OnNo()
    {
        SoundManager.instance.PlayNewAUD(1, false);
        if (RewardCoin != 0 || RewardShuxing != 0)
        {
            Messager.Instance.ChangePlayerInfo(PlayerManager.Instance.SelfInfo, OnTouchGameComplete);
            return;
        }
        // Integer halves; for example, commerce 5 adds 2 and gold 15 adds 7.
        PlayerManager.Instance.SelfInfo.money += taskInfo.addgold/2;
        PlayerManager.Instance.playerData.commerce += taskInfo.commerce/2;

        RewardCoin = taskInfo.addgold/2;
        RewardShuxing = taskInfo.commerce/2;

        Messager.Instance.ChangePlayerInfo(PlayerManager.Instance.SelfInfo, OnTouchGameComplete);
    }

    /// <summary>
    /// Callback for the player-info update sent by OnYes and OnNo.
    /// </summary>
    private void OnTouchGameComplete(Header header, string s)
    {
        if (header.code == 0)
        {
            var result = JsonParser.ToObject<ChangePlayerInfoResp>(s);
            // If data is nonzero, nothing happens and the panel stays open.
            if (result.data == 0)//此时返回服务器更新后的player 数据
            {
                DateTimeUtils.instance.initDefaultDateTime(header.time);
                OnClose();
                Main.instance.obj_topBar.gameObject.SetActive(true);
                Main.instance.ShowPanelNewTask();
                Main.instance.obj_topBar.ShowMoneyEffect(RewardCoin);
                Main.instance.obj_topBar.ShowCommerceEffect(RewardShuxing);
            }
        }
        else
        {
            // The panel stays open, so the player can confirm again and the resend path in OnYes
            // or OnNo runs.
            WarningManager.instance.ShowWarning(WarningManager.WARNING_TYPE_0, header.desc);
        }
    }

    /// <summary>
    /// Closes the panel and moves the top bar out; after a successful save, OnTouchGameComplete
    /// shows the top bar again.
    /// </summary>
    public void OnClose()
    {
        this.gameObject.SetActive(false);
        Main.instance.obj_topBar.Move_Out();
    }
    /// <summary>
    /// Hides the panel without touching the top bar.
    /// </summary>
    public void OnClick_Back()
    {
        this.gameObject.SetActive(false);
    }

    //初始化需要点击的次数
    private void InitNeedClickNum()
    {
        // Range excludes the upper bound, so each count is 1 to 3, which matches the three slots
        // in each image array.
        NeedClickNum_A = UnityEngine.Random.Range(1, 4);
        NeedClickNum_B = UnityEngine.Random.Range(1, 4); 
        NeedClickNum_C = UnityEngine.Random.Range(1, 4); 
        TempNum_A = NeedClickNum_A;
        TempNum_B = NeedClickNum_B;
        TempNum_C = NeedClickNum_C;
        // With each count in 1..3, the sum is always between 3 and 9.
        if ((NeedClickNum_A + NeedClickNum_B +NeedClickNum_C) >= 3 && (NeedClickNum_A + NeedClickNum_B + NeedClickNum_C) <= 9 )
        {
            Debug.Log("NeedClickNum_A:" +NeedClickNum_A + "NeedClickNum_B:" + NeedClickNum_B + "NeedClickNum_C:" + NeedClickNum_C);
            // Shows one background per required click before clearing the filled items, so the new
            // round starts with empty slots.
            InitImageItemBg();
            RemoveAllItemImage();
        }
        else
        {
            InitNeedClickNum();
        }
    }
    //初始化 NeedClickNum 等待 0.4秒
    private IEnumerator InitNeedClickNumWaitSecond()
    {
        yield return new WaitForSeconds(waitSecond);
        InitNeedClickNum();
    }
    // when button_A, button_B, button_C was clicked
    public void Click_Button_A()
    {
        if(NeedClickNum_A != 0) {
            Image_Items_A[(TempNum_A - NeedClickNum_A)].gameObject.SetActive (true);
            // Expects the slot's first child to have a first child with a ParticleSystem.
            Image_Items_A[(TempNum_A - NeedClickNum_A)].gameObject.transform.GetChild(0).transform.GetChild(0).GetComponent<ParticleSystem>().Play();

            Sequence s = DOTween.Sequence();
            s.Append(Image_Items_A[(TempNum_A - NeedClickNum_A)].gameObject.transform.DOScale(new Vector3(1.2f, 1.2f, 1.2f), 0.2f));
            s.Append(Image_Items_A[(TempNum_A - NeedClickNum_A)].gameObject.transform.DOScale(new Vector3(1, 1, 1), 0.1f));
            NeedClickNum_A--;
            Debug.Log("NeedClickNum_A:" + NeedClickNum_A);
            // The round is scored only when all three buttons have used up their counts.
            if ((NeedClickNum_A + NeedClickNum_B + NeedClickNum_C) == 0)
            {
                Score++;
                text_Score.text = Score + "/10";
                // Rounds 1 to 9 show feedback and roll a new round; the tenth wins and sets Win so
                // the Update case hides the timeout effects.
                if (Score != 10)
                {
                    // The 1f keeps the division in floating point; for example, score 3 gives 0.3.
                    slider_Score.value = Score * 1f / 10;
                    ShowRightFX();
                    StartCoroutine(InitNeedClickNumWaitSecond());
                }
                else
                {
                    slider_Score.value = 1;
                    gameState = GAME_ST_Win;
                    StartCoroutine(ShowWin());
                }
            }
        } else {
            // An extra press throws away the round's progress with a fresh roll and applies the
            // time penalty.
            InitNeedClickNum();
            ClickShowWrong();
        }
    }
    public void Click_Button_B()
    {
        if (NeedClickNum_B != 0)
        {
            Image_Items_B[(TempNum_B - NeedClickNum_B)].gameObject.SetActive(true); 
            Image_Items_B[(TempNum_B - NeedClickNum_B)].gameObject.transform.GetChild(0).transform.GetChild(0).GetComponent<ParticleSystem>().Play(); 

            Sequence s = DOTween.Sequence();
            s.Append(Image_Items_B[(TempNum_B - NeedClickNum_B)].gameObject.transform.DOScale(new Vector3(1.2f, 1.2f, 1.2f), 0.2f));
            s.Append(Image_Items_B[(TempNum_B - NeedClickNum_B)].gameObject.transform.DOScale(new Vector3(1, 1, 1), 0.1f));
            NeedClickNum_B--;
            Debug.Log("NeedClickNum_B:" + NeedClickNum_B);
            if ((NeedClickNum_A + NeedClickNum_B + NeedClickNum_C) == 0)
            {
                Score++;
                text_Score.text = Score + "/10";
                if (Score != 10)
                {
                    slider_Score.value = Score * 1f / 10;
                    ShowRightFX();
                    StartCoroutine(InitNeedClickNumWaitSecond());
                }
                else
                {
                    slider_Score.value = 1;
                    gameState = GAME_ST_Win;
                    StartCoroutine(ShowWin());
                }
            }
        } else {
            InitNeedClickNum();
            ClickShowWrong();
        }
    }
    public void Click_Button_C()
    {
        if (NeedClickNum_C != 0)
        {
            Image_Items_C[(TempNum_C - NeedClickNum_C)].gameObject.SetActive(true); 
            Image_Items_C[(TempNum_C - NeedClickNum_C)].gameObject.transform.GetChild(0).transform.GetChild(0).GetComponent<ParticleSystem>().Play(); 

            Sequence s = DOTween.Sequence();
            s.Append(Image_Items_C[(TempNum_C - NeedClickNum_C)].gameObject.transform.DOScale(new Vector3(1.2f, 1.2f, 1.2f), 0.2f));
            s.Append(Image_Items_C[(TempNum_C - NeedClickNum_C)].gameObject.transform.DOScale(new Vector3(1, 1, 1), 0.1f));
            NeedClickNum_C--;
            Debug.Log("NeedClickNum_C:" + NeedClickNum_C);
            if ((NeedClickNum_A + NeedClickNum_B + NeedClickNum_C) == 0)
            {
                Score++;
                text_Score.text = Score + "/10";
                if (Score != 10)
                {
                    slider_Score.value = Score * 1f / 10;
                    ShowRightFX();
                    StartCoroutine(InitNeedClickNumWaitSecond());
                }
                else
                {
                    slider_Score.value = 1;
                    gameState = GAME_ST_Win;
                    StartCoroutine(ShowWin());
                }
            }
        } else {
            InitNeedClickNum();
            ClickShowWrong();
        }
    }

	void ClickShowWrong()
	{
        // Subtracts 2 seconds; if fewer remain, the time goes negative and Update declares the
        // loss once the feedback pause ends.
        text_fly.text = "-2";
        ToolFunc.FlyTo(text_fly);
        timeSpend -= 2;
        ShowWrongFX();
	}

    void ShowRightFX()
    {
        SoundManager.instance.PlayNewAUD(9, false);
        // Stops the clock for as long as the effect plays.
        isTimePause = false;
        // Turning the object off and on again restarts the effect even if it is still playing.
        ps_Right.gameObject.SetActive(false);
        ps_Right.gameObject.SetActive(true);
        ps_Right.Play();
        smallDuiHuaControl.ShowRight();
        // The effect's length sets how long the clock is paused and input is blocked.
        float tmpTime = ToolFunc.ParticleSystemLength(ps_Right.transform);
        StartCoroutine(ChangeTimePause(tmpTime));
    }

    void ShowWrongFX()
    {
        SoundManager.instance.PlayNewAUD(10, false);
        isTimePause = false;
        ps_Wrong.gameObject.SetActive(false);
        ps_Wrong.gameObject.SetActive(true);
        ps_Wrong.Play();
        smallDuiHuaControl.ShowWrong();
        float tmpTime = ToolFunc.ParticleSystemLength(ps_Wrong.transform);
        StartCoroutine(ChangeTimePause(tmpTime));
    }

    /// <summary>
    /// Blocks clicks with the overlay for the given time, then lets the clock run again.
    /// </summary>
    IEnumerator ChangeTimePause(float time)
    {
        image_FXBlock.gameObject.SetActive(true);
        yield return new WaitForSeconds(time);
        image_FXBlock.gameObject.SetActive(false);
        isTimePause = true;
    }
	//根据点击次数显示Image_ItemsBg
	void InitImageItemBg()
	{
        //先隐藏所有的 Image_ItemsBg
        for (int i = 0; i < 3; i++)
        {
            Image_ItemsBg_A[i].gameObject.SetActive(false);
            Image_ItemsBg_B[i].gameObject.SetActive(false);
            Image_ItemsBg_C[i].gameObject.SetActive(false);
        }
        //根据点击次数显示 Image_ItemsBg
        for (int i = 0; i < 3; i++)
        {
            if (i < NeedClickNum_A)
            {
                Image_ItemsBg_A[i].gameObject.SetActive(true);
            }
            if (i < NeedClickNum_B)
            {
                Image_ItemsBg_B[i].gameObject.SetActive(true);
            }
            if (i < NeedClickNum_C)
            {
                Image_ItemsBg_C[i].gameObject.SetActive(true);
            }
        }
	}
    void RemoveAllItemImage()
    {
        for (int i = 0; i < 3; i++)
        {
            Image_Items_A[i].gameObject.SetActive(false);
            Image_Items_B[i].gameObject.SetActive(false);
            Image_Items_C[i].gameObject.SetActive(false);
        }
    }

  
    /// <summary>
    /// If finish_Package is 1, the game is won at once with a full score; otherwise the game is
    /// frozen and a pop-up is shown.
    /// </summary>
    public void FinishOnClick()
    {
        if (PlayerManager.Instance.playerData.finish_Package == 1)
        {
            //直接完成游戏
            Score = 10;
            text_Score.text = Score + "/10";
            slider_Score.value = 1;
            gameState = GAME_ST_Win;
            StartCoroutine(ShowWin());
        }
        else
        {
            // A time scale of zero stops Time.deltaTime and WaitForSeconds, so the clock and the
            // coroutines wait.
            Time.timeScale = 0;
            PackageManager.instance.ShowPopPackage(24);
        }
    }

}
