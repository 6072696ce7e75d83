/*
 * Runs a timed mini-game in rounds and pays out its task reward. Init resets the board and shows a
 * guide; ClickGuide deals 16 randomly typed items and starts a 4-second ready count. After that,
 * Update runs a 40-second clock that stops while feedback effects play. InitTaskNewRound takes
 * each round's outcome: a right pick scores and deals again until 10 points win, and a wrong one
 * costs 2 seconds. A win or timeout opens a popup whose full or half reward OnYes or OnNo add once
 * and send to the server, and OnTouchGameComplete closes the panel on success.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Panel_TaskGame_CleanRoom : MonoBehaviour
{
    const float TIME_ALL = 40;
    const float TIME_READY = 4;
    /// <summary>
    /// These are Update's states: Guide waits for ClickGuide, READY_GO counts down, PLAY runs the
    /// clock, Win and Lose react, and END idles until Init runs again.
    /// </summary>
    const int GAME_ST_Guide = -1;
    const int GAME_ST_READY_GO = 0;
    const int GAME_ST_PLAY = 1;
    const int GAME_ST_Win = 2;
    const int GAME_ST_Lose = 3;
    const int GAME_ST_END = 4;
    const float waitSecond = 0.4f;
    /// <summary>
    /// This is the number of item slots per round; RemoveAllChild and RandomCountList both use it,
    /// so Position needs at least this many entries.
    /// </summary>
    const int showImageNum = 16;

    float timeSpend;
    int gameState = 0;
    private int NeedClickNum_A;
    private int NeedClickNum_B;
    private int NeedClickNum_C;
    private int TempNum_A;
    private int TempNum_B;
    private int TempNum_C;
    private int Score;
    private int targetType;
    public int targetCount = 0;
    public int anotherACount = 0;
    public int anotherBCount = 0;
    public Animator anim_ready;

    /// <summary>
    /// 任务
    /// </summary>
    private NewTaskInfo taskInfo;

    /// <summary>
    /// These hold the amounts actually granted; they stay zero until OnYes or OnNo applies a
    /// reward, and only Init resets them.
    /// </summary>
    int RewardCoin = 0;
    int RewardShuxing = 0;

    public Text text_Score;
    public Text text_Time;
    public Slider slider_time;
    public Slider slider_Score;
    public GameObject Prefab_CleanRoomItem;
    public Transform[] Position;
    public Image image_Block;
    public Image image_FXBlock;
    public GameObject FX_TimeOut;
    public GameObject Fill;
    public ParticleSystem ps_Right;
    public ParticleSystem ps_Wrong;
    public GameObject guide;
    public Panel_PopUpTask task;
    public SmallDuiHuaControl smallDuiHuaControl;
    public Transform ItemParent;
    public Transform ItemParentStart;
    public Transform ItemParentEnd;

    /// <summary>
    /// True lets the play clock run; the feedback effects set it false for their length, and
    /// ChangeTimePause sets it back.
    /// </summary>
    bool isTimePause = true;

    public Text text_fly;
    public Button button_Finish;

    // Use this for initialization
    void Start()
    {


    }

    // Update is called once per frame
    void Update()
    {
        switch (gameState)
        {
            case GAME_ST_Guide:
                break;
            case GAME_ST_READY_GO:
                timeSpend -= Time.deltaTime;
                button_Finish.gameObject.SetActive(false);
                // When the ready count runs out, play starts with a full 40-second clock.
                if (timeSpend <= 0)
                {
                    gameState = GAME_ST_PLAY;
                    anim_ready.gameObject.SetActive(false);
                    timeSpend = TIME_ALL;

                }
                break;
            case GAME_ST_PLAY:
                button_Finish.gameObject.SetActive(true);
                image_Block.gameObject.SetActive(false);
                // Returning skips the rest of Update for this frame, so no time is taken from the
                // clock while effects play.
                if (!isTimePause)
                {
                    return;
                }
                timeSpend -= Time.deltaTime;

                if (timeSpend <= 0)
                {
                    gameState = GAME_ST_Lose;
                    text_Time.text = "时间到";
                    slider_time.value = 0f;
                }
                else
                {
                    // The cast truncates, so 9.7 seconds left shows as 9; the slider gets the
                    // fraction left, so 20 / 40 gives 0.5.
                    text_Time.text = (int)timeSpend + "秒";
                    slider_time.value = timeSpend / TIME_ALL;

                    // From 10 seconds down, the warning effect, fill animation and low-time
                    // message are switched on every frame.
                    if (timeSpend <= 10)
                    {
                        FX_TimeOut.SetActive(true);
                        Fill.GetComponent<Animator>().enabled = true;
                        smallDuiHuaControl.ShowTimeLess();

                    }

                }
                break;
            // Win only turns off the warning effects; InitTaskNewRound or FinishOnClick start
            // ShowWin when they set this state.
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
                // Moving to END in the same frame makes ShowLose start only once.
                gameState = GAME_ST_END;
                break;
            default:
                break;
        }
    }

    public void Init(NewTaskInfo nti)
    {
        RemoveAllChild();
        gameState = GAME_ST_Guide;
        isTimePause = true;
        RewardCoin = 0;
        RewardShuxing = 0;
        task.gameObject.SetActive(false);
        Score = 0;
        text_Score.text = Score + "/10";
        slider_time.value = 1;
        this.text_Time.text = 40 + "秒";
        slider_Score.value = 0;
        Fill.GetComponent<Animator>().enabled = false;
        Fill.GetComponent<Image>().color = new Color(1, 1, 1, 1);
        this.taskInfo = nti;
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
        // InitCleanRoomItemData sets targetType as a side effect, so it must run before InitTask
        // receives the field.
        CleanRoomItem[] cris = InitCleanRoomItemData();
        InitTask(cris, targetType);
        anim_ready.transform.gameObject.SetActive(true);
        anim_ready.Rebind();

    }

    IEnumerator ShowWin()
    {
        SoundManager.instance.PlayNewAUD(11);
        yield return new WaitForSeconds(0.5f);
        task.gameObject.SetActive(true);
        // The popup shows the full charm and gold, and OnYes and OnClose are handed to it as
        // callbacks.
        task.Init("任务完成", 1, "+" + this.taskInfo.charm, "+" + this.taskInfo.addgold, true, OnYes, OnClose);
    }

    IEnumerator ShowLose()
    {
        SoundManager.instance.PlayNewAUD(11);
        yield return new WaitForSeconds(0.5f);
        task.gameObject.SetActive(true);
        // Integer division halves the shown reward and drops the remainder, so charm 5 shows as
        // +2.
        task.Init("任务失败", 1, "+" + this.taskInfo.charm / 2, "+" + this.taskInfo.addgold / 2, false, OnNo, OnClose);

    }

    public void OnYes()
    {
        SoundManager.instance.PlayNewAUD(1);
        // A confirm after a refused save, or a second tap, sends the reward again without adding it again.
        if (RewardCoin != 0 || RewardShuxing != 0)
        {
            Messager.Instance.ChangePlayerInfo(PlayerManager.Instance.SelfInfo, OnTouchGameComplete);
            return;
        }
        PlayerManager.Instance.SelfInfo.money += taskInfo.addgold;
        PlayerManager.Instance.playerData.charm += taskInfo.charm;
        RewardCoin = taskInfo.addgold;
        RewardShuxing = taskInfo.charm;
        Messager.Instance.ChangePlayerInfo(PlayerManager.Instance.SelfInfo, OnTouchGameComplete);


    }

    public void OnNo()
    {
        SoundManager.instance.PlayNewAUD(1);
        if (RewardCoin != 0 || RewardShuxing != 0)
        {
            Messager.Instance.ChangePlayerInfo(PlayerManager.Instance.SelfInfo, OnTouchGameComplete);
            return;
        }
        // This is the half reward with integer division, so addgold 15 adds 7; RewardCoin and
        // RewardShuxing keep the amounts for the top-bar effects.
        PlayerManager.Instance.SelfInfo.money += taskInfo.addgold / 2;
        PlayerManager.Instance.playerData.charm += taskInfo.charm / 2;
        RewardCoin = taskInfo.addgold / 2;
        RewardShuxing = taskInfo.charm / 2;
        Messager.Instance.ChangePlayerInfo(PlayerManager.Instance.SelfInfo, OnTouchGameComplete);
    }

    private void OnTouchGameComplete(Header header, string s)
    {
        // Only a success header together with a success data code closes the panel; a success
        // header with any other data code leaves it open with no message.
        if (header.code == (int)RESPONSE_CODE.SUCCESS)
        {
            ChangePlayerInfoResp res = JsonParser.ToObject<ChangePlayerInfoResp>(s);
            if (res.data == (int)GAME_ERROR_CODE.SUCCESS)
            {
                DateTimeUtils.instance.initDefaultDateTime(header.time);
                OnClose();
                Main.instance.obj_topBar.gameObject.SetActive(true);
                Main.instance.ShowPanelNewTask();
                Main.instance.obj_topBar.ShowMoneyEffect(RewardCoin);
                Main.instance.obj_topBar.ShowCharmEffect(RewardShuxing);
            }
        }
        else
        {
            WarningManager.instance.ShowWarning(WarningManager.WARNING_TYPE_0, header.desc);
        }
    }

    public void OnClose()
    {
        gameObject.SetActive(false);
        Main.instance.obj_topBar.Move_Out();
    }

    int[] TargetCount;

    /// <summary>
    /// Parents one new item object to each Position slot for the given data, then slides ItemParent
    /// from its end point back to its start over 0.6 seconds.
    /// </summary>
    public void InitTask(CleanRoomItem[] cri, int targetType)
    {
        RemoveAllChild();

        ItemParent.position = ItemParentEnd.position;

        for (int i = 0; i < cri.Length; i++)
        {
            GameObject go = Instantiate(Prefab_CleanRoomItem);
            go.GetComponent<Prefab_CleanRoomItem>().Init(cri[i]);
            // Setting parent keeps the world position, so local position and scale are reset right
            // after to sit the item at the slot's origin.
            go.transform.parent = Position[i];
            go.transform.localPosition = Vector3.zero;
            go.transform.localScale = new Vector3(1, 1, 1);

            // go is declared inside the loop, so each listener captures its own item rather than
            // the last one made.
            go.GetComponent<Button>().onClick.AddListener(() =>
            {
                go.GetComponent<Prefab_CleanRoomItem>().OnClick();
            });
        }
        ItemParent.DOMove(ItemParentStart.position, 0.6f);
    }

    void RemoveAllChild()
    {
        for (int i = 0; i < showImageNum; i++)
        {
            ToolFunc.RemoveAllChild(Position[i]);
        }
    }
    CleanRoomItem[] InitCleanRoomItemData()
    {
        // Range with int bounds excludes the upper bound, so the target type is 0, 1 or 2.
        targetType = UnityEngine.Random.Range(0, 3);
        Debug.Log("===targetType:" + targetType);
        int[] result = RandomCountList(targetType);

        List<CleanRoomItem> list = new List<CleanRoomItem>();
        for (int i = 0; i < result.Length; i++)
        {
            CleanRoomItem data = new CleanRoomItem();
            data.Index = i;
            data.Type = result[i];
            data.RightClick = targetType == result[i] ? true : false;
            list.Add(data);
        }
        return list.ToArray();

    }
    /// <summary>
    /// 重复性随机数生成
    /// 并存储目标和干扰的数量
    /// 不符合条件并递归
    /// </summary>
    private int[] RandomCountList(int TargteType)
    {
        targetCount = 0;
        anotherACount = 0;
        anotherBCount = 0;

        int anotherA = 0;
        int anotherB = 0;

        // The two other types are the values from 0 to 2 that are not the target; for example,
        // target 1 gives 0 and 2.
        if (TargteType == 0)
        {
            anotherA = 1;
            anotherB = 2;
        }
        if (TargteType == 1)
        {
            anotherA = 0;
            anotherB = 2;
        }
        if (TargteType == 2)
        {
            anotherA = 0;
            anotherB = 1;
        }
        int[] result = new int[showImageNum];
        for (int i = 0; i < result.Length; i++)
        {
            // The array starts zeroed, so adding gives each slot a plain draw of 0, 1 or 2.
            result[i] += UnityEngine.Random.Range(0, 3);
        }
        for (int i = 0; i < result.Length; i++)
        {
            if (result[i] == TargteType)
            {
                targetCount++;
            }
            if (result[i] == anotherA)
            {
                anotherACount++;
            }
            if (result[i] == anotherB)
            {
                anotherBCount++;
            }
        }
        // A draw is kept only with at least 7 target items and at least 2 of each other type;
        // counts of 7, 5 and 4 pass, while 6, 5 and 5 fail.
        if (targetCount >= 7 && anotherACount > 1 && anotherBCount > 1)
        {

            Debug.Log("TargteType:" + TargteType + "targetCount:" + targetCount + "anotherACount:" + anotherACount + "anotherBCount:" + anotherBCount);
            return result;
        }
        Debug.Log("TargteType:" + TargteType + "targetCount:" + targetCount + "anotherACount:" + anotherACount + "anotherBCount:" + anotherBCount);
        // A rejected draw recurses for a completely new draw, and the counts are reset at the top.
        return RandomCountList(TargteType);

    }
    public void InitTaskNewRound(bool win)
    {
        if (win)
        {
            Score++;
            ShowRightFX();
            text_Score.text = Score + "/10";
            // Below 10, the score bar moves by tenths, so 3 points give 0.3, and a new round is
            // dealt; the tenth point sets Win and starts ShowWin.
            if (Score != 10)
            {
                slider_Score.value = (float)Score / 10.0f;
                CleanRoomItem[] cris = InitCleanRoomItemData();
                InitTask(cris, targetType);
            }
            else
            {
                slider_Score.value = 1f;
                gameState = GAME_ST_Win;
                StartCoroutine(ShowWin());

            }
        }
        else
        {
            ShowWrongFX();
            text_fly.text = "-2";
            ToolFunc.FlyTo(text_fly);


            // A wrong pick costs 2 seconds and deals a new round with a new target; a clock pushed
            // to 0 or below turns into Lose once the effect ends and the clock runs again.
            timeSpend -= 2;
            CleanRoomItem[] cris = InitCleanRoomItemData();
            InitTask(cris, targetType);
        }
    }
    private void ShowRightFX()
    {
        SoundManager.instance.PlayNewAUD(9);
        isTimePause = false;
        ps_Right.gameObject.SetActive(false);
        ps_Right.gameObject.SetActive(true);
        ps_Right.Play();
        smallDuiHuaControl.ShowRight();
        float time = ToolFunc.ParticleSystemLength(ps_Right.transform);
        StartCoroutine(ChangeTimePause(time));
    }
    private void ShowWrongFX()
    {
        SoundManager.instance.PlayNewAUD(10);
        isTimePause = false;
        ps_Wrong.gameObject.SetActive(false);
        ps_Wrong.gameObject.SetActive(true);
        ps_Wrong.Play();
        smallDuiHuaControl.ShowWrong();
        float time = ToolFunc.ParticleSystemLength(ps_Wrong.transform);
        StartCoroutine(ChangeTimePause(time));

    }
    IEnumerator ChangeTimePause(float time)
    {
        // image_FXBlock covers the board for the effect's length, then the clock resumes.
        image_FXBlock.gameObject.SetActive(true);
        yield return new WaitForSeconds(time);
        image_FXBlock.gameObject.SetActive(false);
        isTimePause = true;
    }
    public void FinishOnClick()
    {
        // With finish_Package at 1, the game is won at once with a full score.
        if (PlayerManager.Instance.playerData.finish_Package == 1)
        {
            Score = 10;
            text_Score.text = Score + "/10";
            slider_Score.value = 1;
            gameState = GAME_ST_Win;
            StartCoroutine(ShowWin());
        }
        else
        {
            // Setting timeScale to 0 freezes the deltaTime-based clock and any WaitForSeconds;
            // nothing in this class sets it back.
            Time.timeScale = 0;
            PackageManager.instance.ShowPopPackage(24);
        }
    }
}
/// <summary>
/// Holds the data for one slot of a round: its slot index, its type from 0 to 2, and whether that
/// type matches the target.
/// </summary>
public class CleanRoomItem
{
    public int Index;
    public int Type;
    public bool RightClick;
}
