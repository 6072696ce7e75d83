/*
 * Runs a timed mini-game in which each round fills 16 slots with items of three random types, and
 * each item is flagged right when its type equals a randomly chosen target type. Init resets the
 * panel and shows a guide. ClickGuide starts a 4-second ready countdown, after which Update runs
 * the 40-second play clock and moves gameState through play, win and lose. InitTaskNewRound takes
 * each round's outcome, scores it, plays an effect that freezes the clock and deals the next round
 * until ten are right. On a win or a loss, a popup offers full or halved rewards, which OnYes or
 * OnNo add to the player and send to the server, and the panel closes once the reply confirms.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Panel_TaskGame_Reading : MonoBehaviour
{
    /// <summary>
    /// Guide also serves as an idle state in which Update does nothing; Init sets it, and the lose
    /// case sets it again once the loss has been handled.
    /// </summary>
    private const int GAME_ST_Guide = -1;
    private const int GAME_ST_READY_GO = 0;
    private const int GAME_ST_PLAY = 1;
    private const int GAME_ST_Win = 2;
    private const int GAME_ST_Lose = 3;
    /// <summary>
    /// timeSpend counts down from this during play, and from TIME_READY during the ready countdown.
    /// </summary>
    private const float TIME_ALL = 40;
    private const float TIME_READY = 4;
    private const float waitSecond = 0.4f;
    /// <summary>
    /// RandomCountList makes this many types and RemoveAllChild clears this many Position entries,
    /// so Position needs at least 16 entries.
    /// </summary>
    private const int showImageNum = 16;
    private float timeSpend;

    /// <summary>
    /// The play clock runs only while this is true; the right and wrong effects set it false, and
    /// ChangeTimePause sets it back once the effect has played.
    /// </summary>
    private bool isTimePause = true;
    private int gameState;
    private int NeedClickNum_A;
    private int NeedClickNum_B;
    private int NeedClickNum_C;
    private int TempNum_A;
    private int TempNum_B;
    private int TempNum_C;
    /// <summary>
    /// Correct rounds so far; reaching ten wins the game.
    /// </summary>
    private int Score;
    /// <summary>
    /// Type 0, 1 or 2 that this round's right items have, picked in InitCleanRoomItemData.
    /// </summary>
    private int targetType;
    /// <summary>
    /// Set by each RandomCountList attempt, so once it returns these hold the counts of the
    /// accepted layout.
    /// </summary>
    public int targetCount;
    public int anotherACount;
    public int anotherBCount;

    public Animator anim_ready;

    NewTaskInfo taskInfo;

    /// <summary>
    /// Rewards already added to the player. OnTouchGameComplete uses them for the effects, and they
    /// stop a resend from adding the rewards twice; zero means nothing has been added yet.
    /// </summary>
    private int RewardCoin;
    private int RewardShuxing;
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

    public Text text_fly;
    public Button button_Finish;

    void Start()
    {
    }


    void Update()
    {
        switch (gameState)
        {
            // After TIME_READY seconds the game moves to play with a fresh TIME_ALL clock.
            case GAME_ST_READY_GO:
                {
                    timeSpend -= Time.deltaTime;
                    button_Finish.gameObject.SetActive(false);
                    if (timeSpend <= 0)
                    {
                        gameState = GAME_ST_PLAY;
                        anim_ready.gameObject.SetActive(false);
                        timeSpend = TIME_ALL;
                    }

                    break;
                }
            case GAME_ST_PLAY:
                {
                    button_Finish.gameObject.SetActive(true);
                    image_Block.gameObject.SetActive(false);
                    if (!isTimePause)
                    {
                        // Returning here freezes the clock while an effect plays, but the button
                        // and block lines above still run every frame.
                        return;
                    }
                    timeSpend -= Time.deltaTime;
                    // A wrong round's 2-second penalty can push timeSpend below zero, so the loss
                    // is caught on the next frame in which the clock is not frozen.
                    if (timeSpend <= 0)
                    {
                        gameState = GAME_ST_Lose;
                        text_Time.text = "时间到";
                        slider_time.value = 0;
                    }
                    else
                    {
                        text_Time.text = (int)timeSpend + "秒";
                        slider_time.value = timeSpend / TIME_ALL;
                        // With 10 seconds or less left, the warning effects are switched on every
                        // frame until the state leaves play.
                        if (timeSpend <= 10)
                        {
                            FX_TimeOut.SetActive(true);
                            Fill.GetComponent<Animator>().enabled = true;
                            smallDuiHuaControl.ShowTimeLess();
                        }
                    }
                    break;
                }
            // Win stays set, so this reset runs every frame; ShowWin is started where Win is set,
            // not here.
            case GAME_ST_Win:
                {
                    FX_TimeOut.SetActive(false);
                    Fill.GetComponent<Animator>().enabled = false;
                    smallDuiHuaControl.HideTimeLess();

                    break;
                }
            case GAME_ST_Lose:
                {
                    FX_TimeOut.SetActive(false);
                    Fill.GetComponent<Animator>().enabled = false;
                    smallDuiHuaControl.HideTimeLess();
                    StartCoroutine(ShowLose());
                    // Switching to Guide makes this case run only once, so ShowLose starts a
                    // single time.
                    gameState = GAME_ST_Guide;
                    break;
                }
            default: break;
        }
    }

    /// <summary>
    /// Resets score, clock display, rewards and effects, then waits at the guide. Clearing
    /// RewardCoin and RewardShuxing lets the next OnYes or OnNo add rewards again.
    /// </summary>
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
    /// Leaves the guide, starts the ready countdown and deals the first round; Rebind restarts the
    /// ready animation from its beginning.
    /// </summary>
    public void ClickGuide()
    {
        guide.SetActive(false);
        timeSpend = TIME_READY;
        gameState = GAME_ST_READY_GO;
        ReadingItem[] cri = InitCleanRoomItemData();
        InitTask(cri, targetType);
        anim_ready.transform.gameObject.SetActive(true);
        anim_ready.Rebind();

    }

    IEnumerator ShowWin()
    {
        SoundManager.instance.PlayNewAUD(11, false);
        // Waits half a second after the sound, then opens the popup with the full knowledge and
        // gold, wired to OnYes and OnClose.
        yield return new WaitForSeconds(0.5f);
        task.gameObject.SetActive(true);
        task.Init("任务完成", 2, "+" + taskInfo.knowledge, "+" + taskInfo.addgold, true, OnYes, OnClose);
    }

    IEnumerator ShowLose()
    {
        SoundManager.instance.PlayNewAUD(11, false);
        yield return new WaitForSeconds(0.5f);
        task.gameObject.SetActive(true);
        // A loss offers half of each reward using integer division, so a knowledge of 7 shows +3.
        task.Init("任务失败", 2, "+" + taskInfo.knowledge / 2, "+" + taskInfo.addgold / 2, false, OnNo, OnClose);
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

        // The first confirm adds the full gold and knowledge locally, records them and sends the
        // player info; the panel closes only when OnTouchGameComplete sees success.
        PlayerManager.Instance.SelfInfo.money += taskInfo.addgold;
        PlayerManager.Instance.playerData.knowledge += taskInfo.knowledge;
        RewardCoin = taskInfo.addgold;
        RewardShuxing = taskInfo.knowledge;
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

        // Follows the same flow as OnYes with halved amounts. If both halves are zero (addgold 1
        // and knowledge 1, say), nothing is recorded, so a repeat press adds zero again.
        PlayerManager.Instance.SelfInfo.money += taskInfo.addgold / 2;
        PlayerManager.Instance.playerData.knowledge += taskInfo.knowledge / 2;
        RewardCoin = taskInfo.addgold / 2;
        RewardShuxing = taskInfo.knowledge / 2;
        Messager.Instance.ChangePlayerInfo(PlayerManager.Instance.SelfInfo, OnTouchGameComplete);
    }

    /// <summary>
    /// On code 0 with data 0, it refreshes the clock from header.time, closes the panel, returns to
    /// the task panel and plays the reward effects. Code 0 with other data leaves the panel open,
    /// and any other code shows header.desc as a warning.
    /// </summary>
    void OnTouchGameComplete(Header header, string s)
    {
        if (header.code == 0)
        {
            ChangePlayerInfoResp respon = JsonParser.ToObject<ChangePlayerInfoResp>(s);
            if (respon.data == 0)
            {
                DateTimeUtils.instance.initDefaultDateTime(header.time);
                OnClose();
                Main.instance.obj_topBar.gameObject.SetActive(true);
                Main.instance.ShowPanelNewTask();
                Main.instance.obj_topBar.ShowMoneyEffect(RewardCoin);
                Main.instance.obj_topBar.ShowKnowledgeEffect(RewardShuxing);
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

    /// <summary>
    /// Clears the slots, snaps ItemParent to its end point and places one item per slot with a
    /// click listener. It then tweens the group to its start point over 0.6 seconds, so each round
    /// slides in; cri must not be longer than Position.
    /// </summary>
    public void InitTask(ReadingItem[] cri, int targetType)
    {
        RemoveAllChild();
        ItemParent.position = ItemParentEnd.position;
        for (var k = 0; k < cri.Length; k++)
        {
            GameObject go = Instantiate(Prefab_CleanRoomItem);
            go.GetComponent<Prefab_ReadingItem>().Init(cri[k]);
            go.transform.parent = Position[k];
            go.transform.localPosition = Vector3.zero;
            go.transform.localScale = Vector3.one;
            // go is declared inside the loop, so each listener calls its own item.
            go.GetComponent<Button>().onClick.AddListener(delegate ()
                {
                    go.GetComponent<Prefab_ReadingItem>().OnClick();
                });
        }
        ItemParent.DOMove(ItemParentStart.position, 0.6f);
    }

    private void RemoveAllChild()
    {
        for (int i = 0; i < showImageNum; i++)
        {
            ToolFunc.RemoveAllChild(Position[i]);
        }

    }

    /// <summary>
    /// Picks the target type, then flags as the right click every item whose type equals it; Index
    /// is the item's slot.
    /// </summary>
    private ReadingItem[] InitCleanRoomItemData()
    {
        targetType = Random.Range(0, 3);
        Debug.Log("===targetType:" + targetType);
        int[] cale = RandomCountList(targetType);
        List<ReadingItem> cl = new List<ReadingItem>();
        for (int i = 0; i < cale.Length; i++)
        {
            ReadingItem cri = new ReadingItem();
            cri.Index = i;
            cri.Type = cale[i];
            cri.RightClick = targetType == cale[i] ? true : false;
            cl.Add(cri);
        }
        return cl.ToArray();
    }

    /// <summary>
    /// acount and bcount are the two types other than the target; for example, target 1 gives 0 and
    /// 2.
    /// </summary>
    private int[] RandomCountList(int TargteType)
    {
        targetCount = 0;
        anotherACount = 0;
        anotherBCount = 0;
        int acount = 0, bcount = 0;
        if (TargteType == 0)
        {
            acount = 1;
            bcount = 2;
        }
        if (TargteType == 1)
        {
            acount = 0;
            bcount = 2;
        }
        if (TargteType == 2)
        {
            acount = 0;
            bcount = 1;
        }

        int[] c = new int[showImageNum];
        for (int i = 0; i < c.Length; i++)
        {
            c[i] = Random.Range(0, 3);
        }
        for (int i = 0; i < c.Length; i++)
        {
            if (c[i] == TargteType)
            {
                targetCount++;
            }
            if (c[i] == acount)
            {
                anotherACount++;
            }
            if (c[i] == bcount)
            {
                anotherBCount++;
            }

        }
        // A layout is kept only with at least 7 targets and at least 2 of each other type;
        // otherwise the method redraws by recursion. With 16 slots the target count therefore ends
        // between 7 and 12. For example, counts of 8, 5 and 3 are kept, while 6, 5 and 5 are
        // redrawn.
        if (targetCount >= 7 && anotherACount > 1 && anotherBCount > 1)
        {
            Debug.Log("TargteType:" + TargteType + "targetCount:" + targetCount + "anotherACount:" + anotherACount + "anotherBCount:" + anotherBCount);
            return c;
        }
        else
        {
            Debug.Log("TargteType:" + TargteType + "targetCount:" + targetCount + "anotherACount:" + anotherACount + "anotherBCount:" + anotherBCount);
            return RandomCountList(TargteType);
        }
    }

    /// <summary>
    /// A right round adds a point and deals a new round, unless it is the tenth point, which wins
    /// instead; for example, Score 3 sets the bar to 0.3. A wrong round shows -2, takes 2 seconds
    /// off the clock and deals a new round.
    /// </summary>
    public void InitTaskNewRound(bool win)
    {
        if (win)
        {
            Score++;
            ShowRightFX();
            text_Score.text = Score + "/10";
            if (Score != 10)
            {
                slider_Score.value = Score * 1f / 10f;
                ReadingItem[] cri = InitCleanRoomItemData();
                InitTask(cri, targetType);
            }
            else
            {
                slider_Score.value = 1;
                gameState = GAME_ST_Win;
                StartCoroutine(ShowWin());
            }
        }
        else
        {
            ShowWrongFX();
            text_fly.text = "-2";
            ToolFunc.FlyTo(text_fly);
            timeSpend -= 2;
            ReadingItem[] cri = InitCleanRoomItemData();
            InitTask(cri, targetType);
        }

    }

    /// <summary>
    /// Plays the right effect and freezes the clock for the effect's length; switching the object
    /// off and on restarts its particles.
    /// </summary>
    private void ShowRightFX()
    {
        SoundManager.instance.PlayNewAUD(9, false);
        isTimePause = false;
        ps_Right.gameObject.SetActive(false);
        ps_Right.gameObject.SetActive(true);
        ps_Right.Play();
        smallDuiHuaControl.ShowRight();
        float thisTime = ToolFunc.ParticleSystemLength(ps_Right.transform);
        StartCoroutine(ChangeTimePause(thisTime));
    }

    /// <summary>
    /// Works like ShowRightFX but uses the wrong sound, particles and dialog.
    /// </summary>
    private void ShowWrongFX()
    {
        SoundManager.instance.PlayNewAUD(10, false);
        isTimePause = false;
        ps_Wrong.gameObject.SetActive(false);
        ps_Wrong.gameObject.SetActive(true);
        ps_Wrong.Play();
        smallDuiHuaControl.ShowWrong();
        float thisTime = ToolFunc.ParticleSystemLength(ps_Wrong.transform);
        StartCoroutine(ChangeTimePause(thisTime));
    }

    /// <summary>
    /// Shows image_FXBlock for the given seconds, then hides it and lets the clock run again.
    /// </summary>
    IEnumerator ChangeTimePause(float time)
    {
        image_FXBlock.gameObject.SetActive(true);
        yield return new WaitForSeconds(time);
        image_FXBlock.gameObject.SetActive(false);
        isTimePause = true;
    }

    /// <summary>
    /// When finish_Package is 1, it jumps straight to a full score and the win popup. Otherwise it
    /// sets Time.timeScale to 0, which makes Time.deltaTime zero and so halts the countdown, and
    /// then shows the package popup.
    /// </summary>
    public void FinishOnClick()
    {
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
            Time.timeScale = 0;
            PackageManager.instance.ShowPopPackage(24);
        }
    }
}

/// <summary>
/// Data for one slot: Index is the slot position, Type is 0 to 2, and RightClick is true when Type
/// equals the round's target.
/// </summary>
public class ReadingItem
{
    public int Index;
    public int Type;
    public bool RightClick;
}
