/*
 * Runs a timed drag-and-drop mini-game in which three items must be placed on targets that each
 * show one item's shadow. InitTask builds each round: it spawns one draggable item per Drag slot
 * and one target per Drop slot, gives the targets a shuffled name and shadow, and slides them out
 * one after another. InitNewRound, TimeSpend, ShowWrongFX and PlayFX handle scoring, penalties and
 * effects; they are public and are not called from this class itself. Update runs the guide,
 * ready, play, win and lose states. The result pop-up adds the full or half gold and charm reward
 * and sends it to the server.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Panel_TaskGame_PackClothes : MonoBehaviour {
    private const float TIME_ALL = 40;
    private const float TIME_READY = 4;
    private const int GAME_ST_Guide = -1;
    private const int GAME_ST_READY_GO = 0;
    private const int GAME_ST_PLAY = 1;
    private const int GAME_ST_Win = 2;
    private const int GAME_ST_Lose = 3;
    private const int GAME_ST_End = 4;
    private const float waitSecond = 0.4f;
    private const int showImageNum = 16;

    private float timeSpend;
    public int OnRightObjState = 0; //0 没有到达指定位置， 1 正确位置
    private int gameState;
    private int NeedClickNum_A; //五彩带需要点击次数
    private int NeedClickNum_B; //花衣服需要点击次数
    private int NeedClickNum_C; //手套需要点击次数
    private int TempNum_A; //五彩带需要点击次数
    private int TempNum_B; //花衣服需要点击次数
    private int TempNum_C; //手套需要点击次数
    public int Score = 0;
    public int Count = 0; 
    int targetType;
    public int targetCount;
    public int anotherACount;
    public int anotherBCount;
    public Animator anim_ready;
    bool isTimePause = true; //暂停时间

    private NewTaskInfo taskInfo;
    private int RewardCoin;
    private int RewardShuxing;

    public Text text_Score;
    public Text text_Time;
    public Slider slider_Time;
    public Slider slider_Count;
    public Image image_Block; //遮罩防止过度点击
    public Image image_FXBlock; //遮罩防止过度点击

    /// <summary>
    /// Parent slots cleared and refilled by InitTask each round.
    /// </summary>
    public GameObject[] Drop; //发光发亮的框
    public GameObject[] Drag; //阴影
    public GameObject StartPosition; //起始位置
    public GameObject[] EndPositions; //结束位置
    public GameObject Prefab_PackClothesDropMe; //会发光发亮的框
    public GameObject Prefab_PackClothesDragMe; //会拖动的衣物
    public Sprite [] sprite; //衣服的图片素材
    public Sprite[] sprite_Shadow; //阴影

    public GameObject FX_TimeOut;
    public GameObject Fill;
    public ParticleSystem ps_Right; //正确的效果
    public ParticleSystem ps_Wrong; //错误的效果

    public GameObject guide;
    public Panel_PopUpTask task;
    public SmallDuiHuaControl smallDuiHuaControl;
    public GameObject FX_Right;
    public GameObject FX_Tail;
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
                    timeSpend = TIME_ALL;
                }
                break;
            case GAME_ST_PLAY:
                button_Finish.gameObject.SetActive(true); //显示完成任务按钮
                image_Block.gameObject.SetActive(false);//隐藏遮罩
                if (!isTimePause)   //暂停时间
                    return;
                timeSpend -= Time.deltaTime;
                if (timeSpend <= 0)
                {
                    gameState = GAME_ST_Lose; //游戏失败
                    text_Time.text = "时间到";
                    slider_Time.value = 0;
                }
                else
                {
                    text_Time.text = (int)timeSpend + "秒";
                    slider_Time.value = timeSpend / TIME_ALL; //设置倒计时比例

                    if (timeSpend <= 10) //倒计时不足10秒，播放asset_FXPrefab_timeless，闪烁屏幕，产生压迫感
                    {
                        FX_TimeOut.SetActive(true);
                        Fill.GetComponent<Animator>().enabled = true;
                        smallDuiHuaControl.ShowTimeLess();
                    }
                }
                break;
            // Unlike the Lose path, a win only sets the state, and this case starts ShowWin once
            // before moving to End.
            case GAME_ST_Win:
                FX_TimeOut.SetActive(false);
                Fill.GetComponent<Animator>().enabled = false;

                smallDuiHuaControl.HideTimeLess();
                StartCoroutine(ShowWin());
                gameState = GAME_ST_End;
                break;
            case GAME_ST_Lose:
                FX_TimeOut.SetActive(false);
                Fill.GetComponent<Animator>().enabled = false;

                smallDuiHuaControl.HideTimeLess();
                StartCoroutine(ShowLose());
                gameState = GAME_ST_End;
                break;
        }
    }

    /// <summary>
    /// Resets score, rewards and UI, then shows the guide; the first round is built in ClickGuide.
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
        slider_Time.value = 1;

        text_Time.text = (int)TIME_ALL + "秒";
        slider_Count.value = 0;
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
    public void ClickGuide()
    {
        guide.SetActive(false);
        timeSpend = TIME_READY;
        gameState = GAME_ST_READY_GO;
        // Builds the first round while the ready countdown plays.
        InitTask();
        anim_ready.transform.gameObject.SetActive(true);
        anim_ready.Rebind();
    }

    private IEnumerator ShowWin()
    {
        SoundManager.instance.PlayNewAUD(11, false);
        yield return new WaitForSeconds(0.5f);
        task.gameObject.SetActive(true);
        // The success pop-up shows the full charm and gold amounts and is wired to OnYes.
        task.Init("任务完成", 1, "+" + taskInfo.charm.ToString(), "+" + taskInfo.addgold.ToString(), true, OnYes, OnClose);
    }

    private IEnumerator ShowLose()
    {
        SoundManager.instance.PlayNewAUD(11, false);
        yield return new WaitForSeconds(0.5f);
        task.gameObject.SetActive(true);
        // Integer halves, matching what OnNo adds.
        task.Init("任务失败", 1, "+" + taskInfo.charm/2, "+" + taskInfo.addgold/2, false, OnNo, OnClose);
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
        // Adds the reward locally before sending it; the reward fields stop a resend from adding
        // it twice.
        PlayerManager.Instance.SelfInfo.money += taskInfo.addgold;
        PlayerManager.Instance.playerData.charm += taskInfo.charm;

        RewardCoin = taskInfo.addgold;
        RewardShuxing = taskInfo.charm;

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
        // For example, charm 5 adds 2 and gold 9 adds 4.
        PlayerManager.Instance.SelfInfo.money += taskInfo.addgold/2;
        PlayerManager.Instance.playerData.charm += taskInfo.charm/2;

        RewardCoin = taskInfo.addgold/2;
        RewardShuxing = taskInfo.charm/2;

        Messager.Instance.ChangePlayerInfo(PlayerManager.Instance.SelfInfo, OnTouchGameComplete);
    }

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
                Main.instance.obj_topBar.ShowMoneyEffect(RewardCoin);
                Main.instance.obj_topBar.ShowCharmEffect(RewardShuxing);
            }
        }
        else
        {
            // The panel stays open, so the player can confirm again to resend.
            WarningManager.instance.ShowWarning(WarningManager.WARNING_TYPE_0, header.desc);
        }
    }

    /// <summary>
    /// Hides the panel and shows the top bar and the new-task panel again.
    /// </summary>
    public void OnClose()
    {
        this.gameObject.SetActive(false);
        Main.instance.obj_topBar.gameObject.SetActive(true);
        Main.instance.ShowPanelNewTask();
    }

    //获取一组含 n个不冲复的的 数组，目前只用在 背包整理中
    //随机获得一个正确目标位置
    public void InitTask ()
	{
        // Clears the previous round's items and targets before spawning new ones.
        Count = 0;

        OnRightObjState = 0;
        for (int i = 0; i < Drag.Length; i++)
        {
            ToolFunc.RemoveAllChild(Drag[i].transform);
        }
        for (int i = 0; i < Drop.Length; i++)
        {
            ToolFunc.RemoveAllChild(Drop[i].transform);
        }
        // All targets start stacked at the start position and are then tweened out.
        Drop[0].transform.position = StartPosition.transform.position;
        Drop[1].transform.position = StartPosition.transform.position;
        Drop[2].transform.position = StartPosition.transform.position;
        // Item names link each draggable item to the target whose ReceiveName matches it.
        string[] names = {"tomato", "pepper", "cabbage"};
        // The entries are used as indices into names and sprite_Shadow, so each must lie in 0 to
        // 2.
        int[] result = ToolFunc.RandomArray(0, 2, 3);
        Debug.Log("result:" + result);
        Debug.Log("初始化游戏任务");
        for (int i = 0; i < Drag.Length; i++)
        {
            GameObject tmp = Instantiate(Prefab_PackClothesDragMe);
            tmp.transform.parent = Drag[i].transform;
            tmp.transform.localPosition = Vector3.zero;
            tmp.transform.localScale = Drag[i].transform.localScale;
            // Draggable item i always gets name i and sprite i; only the targets are shuffled.
            tmp.name = names[i];
            tmp.GetComponent<Image>().sprite = sprite[i];
            tmp.GetComponent<Image>().SetNativeSize();
        }

        for (int i = 0; i < Drop.Length; i++)
        {
            GameObject tmp = Instantiate(Prefab_PackClothesDropMe);
            tmp.transform.parent = Drop[i].transform;
            tmp.transform.localPosition = Vector3.zero;
            tmp.transform.localScale = Drop[i].transform.localScale;
            // The target takes a shuffled name and the shadow sprite with the same index, so its
            // shadow matches the item it receives.
            tmp.GetComponentInChildren<PackClothesDropMe>().ReceiveName = names[result[i]];
            tmp.GetComponent<Image>().sprite = sprite_Shadow[result[i]];
            tmp.GetComponent<Image>().SetNativeSize();
        }

        // Each target's 0.2-second move starts only when the previous one completes, so they slide
        // out one after another.
        Drop[0].transform.DOMove(EndPositions[0].transform.position, 0.2f).OnStepComplete(() =>
        {
            Drop[1].transform.DOMove(EndPositions[1].transform.position, 0.2f).OnStepComplete(() =>
            {
                Drop[2].transform.DOMove(EndPositions[2].transform.position, 0.2f).OnStepComplete((() =>
                {
                }));
            });
        });
    }
    /// <summary>
    /// After waitSecond, scores the round and either builds the next one or sets Win.
    /// </summary>
    public IEnumerator InitNewRound()
    {
        yield return new WaitForSeconds(waitSecond);
        // A game that ended during the wait is not scored.
        if (gameState != GAME_ST_PLAY)
            yield break;
        // For example, score 9 becomes 10 here and takes the win branch.
        Score++;
        if (Score != 10)
        {
            ShowRightFX();
            text_Score.text = Score + "/10";
            slider_Count.value = Score * 1f / 10;
            InitTask();
        }
        else
        {
            text_Score.text = "完成任务";
            gameState = GAME_ST_Win;
            slider_Count.value = 1;
        }
    }
    /// <summary>
    /// Plays the right-answer sound, effect and dialogue, and pauses the clock for the effect's
    /// length.
    /// </summary>
    public void ShowRightFX()
    {
        SoundManager.instance.PlayNewAUD(9, false);
        isTimePause = false;
        ps_Right.gameObject.SetActive(false);
        ps_Right.gameObject.SetActive(true);
        ps_Right.Play();
        smallDuiHuaControl.ShowRight();
        float tmpTime = ToolFunc.ParticleSystemLength(ps_Right.transform);
        StartCoroutine(ChangeTimePause(tmpTime));
    }

    public void ShowWrongFX()
    {
        SoundManager.instance.PlayNewAUD(10, false);
        // Stops the clock while the wrong-answer effect plays.
        isTimePause = false;
        ps_Wrong.gameObject.SetActive(false);
        ps_Wrong.gameObject.SetActive(true);
        ps_Wrong.Play();
        smallDuiHuaControl.ShowWrong();
        float tmpTime = ToolFunc.ParticleSystemLength(ps_Wrong.transform);
        StartCoroutine(ChangeTimePause(tmpTime));
    }

    /// <summary>
    /// Blocks input with the overlay for the given time, then lets the clock run again.
    /// </summary>
    IEnumerator ChangeTimePause(float time)
    {
        image_FXBlock.gameObject.SetActive(true);
        yield return new WaitForSeconds(time);
        image_FXBlock.gameObject.SetActive(false);
        isTimePause = true;
    }
    /// <summary>
    /// Takes 2 seconds off the clock; going below zero leads to a loss on the next running frame.
    /// </summary>
    public void TimeSpend()
    {
        text_fly.text = "-2";
        ToolFunc.FlyTo(text_fly);
        timeSpend -= 2;
    }

    /// <summary>
    /// Expects FX_Right to carry a ParticleSystem.
    /// </summary>
    public void PlayFX()
    {
        FX_Right.GetComponent<ParticleSystem>().Play();
    }

    /// <summary>
    /// If finish_Package is 1, sets a full score and Win, and Update then shows the pop-up;
    /// otherwise the game is frozen and a pop-up is shown.
    /// </summary>
    public void FinishOnClick()
    {
        if (PlayerManager.Instance.playerData.finish_Package == 1)
        {
            //直接完成游戏
            Score = 10;

            text_Score.text = "完成任务";
            gameState = GAME_ST_Win;
            slider_Count.value = 1;
        }
        else
        {
            // A time scale of zero stops the countdown and any WaitForSeconds waits.
            Time.timeScale = 0;
            PackageManager.instance.ShowPopPackage(24);
        }
    }
}
