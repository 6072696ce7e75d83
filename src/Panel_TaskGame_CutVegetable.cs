/*
 * Runs a timed drag-and-drop mini-game with the same guide, ready count, 40-second clock and
 * reward popup flow as the other task games. Each round, InitTask spawns three named vegetables to
 * drag and three drop targets whose wanted names and shadow sprites follow a random order, then
 * slides the targets in. Progress comes in from outside: InitNewRound scores a finished round
 * after a short wait, and TimeSpend takes 2 seconds off. Reaching 10 points sets the Win state,
 * which Update turns into the win popup. OnYes or OnNo add the full or half gold and commerce
 * reward once and send it to the server.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Panel_TaskGame_CutVegetable : MonoBehaviour
{
    const float TIME_ALL = 40;
    const float TIME_READY = 4;
    const int GAME_ST_Guide = -1;
    const int GAME_ST_READY_GO = 0;
    const int GAME_ST_PLAY = 1;
    const int GAME_ST_Win = 2;
    const int GAME_ST_Lose = 3;
    const int GAME_ST_END = 4;
    const float waitSecond = 0.4f;
    const int showImageNum = 16;

    float timeSpend;
    public int OnRightObjState = 0;
    int gameState = 0;
    private int NeedClickNum_A;
    private int NeedClickNum_B;
    private int NeedClickNum_C;
    private int TempNum_A;
    private int TempNum_B;
    private int TempNum_C;
    public int Score;
    public int Count;
    private int targetType;
    public int targetCount = 0;
    public int anotherACount = 0;
    public int anotherBCount = 0;

    public Animator anim_ready;

    /// <summary>
    /// 任务
    /// </summary>
    private NewTaskInfo taskInfo;

    int RewardCoin = 0;
    int RewardShuxing = 0;

    public Text text_Score;
    public Text text_Time;
    public Slider slider_Time;
    public Slider slider_Count;
    public Image image_Block;
    public Image image_FXBlock;
    /// <summary>
    /// InitTask indexes name and sprite by Drag slot and moves Drop[0] to Drop[2], so Drag holds at
    /// most three slots and Drop at least three.
    /// </summary>
    public GameObject[] Drop;
    public GameObject[] Drag;
    public GameObject StartPosition;
    public GameObject[] EndPositions;
    public GameObject Prefab_CutVegetableDropMe;
    public GameObject Prefab_CutVegetableDragMe;
    /// <summary>
    /// Both sprite arrays are indexed by vegetable, in the same order as InitTask's name table.
    /// </summary>
    public Sprite[] sprite;
    public Sprite[] sprite_Shadow;
    public bool CanDestory = false;
    public GameObject FX_TimeOut;
    public GameObject Fill;
    public ParticleSystem ps_Right;
    public ParticleSystem ps_Wrong;
    public GameObject guide;
    public Panel_PopUpTask task;
    public SmallDuiHuaControl smallDuiHuaControl;
    public GameObject FX_Right;
    public GameObject FX_Tail;
    public Text text_fly;

    /// <summary>
    /// True lets the play clock run; ShowRightFX and ShowWrongFX set it false until ChangeTimePause
    /// ends.
    /// </summary>
    bool isTimePause = true;
    public Button button_Finish;
    static DG.Tweening.TweenCallback iu;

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
                if (timeSpend <= 0)
                {

                    // Play starts with a full 40-second clock when the ready count runs out.
                    gameState = GAME_ST_PLAY;
                    anim_ready.gameObject.SetActive(false);
                    timeSpend = TIME_ALL;
                }
                break;
            case GAME_ST_PLAY:
                button_Finish.gameObject.SetActive(true);
                image_Block.gameObject.SetActive(false);
                // Returning skips the rest of this frame's Update, so the clock stands still while
                // an effect plays.
                if (!isTimePause)
                {
                    return;
                }
                timeSpend -= Time.deltaTime;




                if (timeSpend <= 0)
                {
                    gameState = GAME_ST_Lose;
                    text_Time.text = "时间到";
                    slider_Time.value = 0f;
                }
                else
                {
                    // The cast truncates, so 12.8 seconds shows as 12, and the slider shows the
                    // fraction left, 12.8 / 40 = 0.32.
                    text_Time.text = (int)timeSpend + "秒";
                    slider_Time.value = timeSpend / TIME_ALL;

                    // At 10 seconds or less, the warning effect, fill animation and low-time
                    // message are switched on each frame.
                    if (timeSpend <= 10)
                    {
                        FX_TimeOut.SetActive(true);
                        Fill.GetComponent<Animator>().enabled = true;
                        smallDuiHuaControl.ShowTimeLess();

                    }
                }


                break;
            case GAME_ST_Win:
                FX_TimeOut.SetActive(false);
                Fill.GetComponent<Animator>().enabled = false;
                smallDuiHuaControl.HideTimeLess();
                // Moving to END in the same frame starts ShowWin only once; InitNewRound or
                // FinishOnClick set Win.
                StartCoroutine(ShowWin());
                gameState = GAME_ST_END;
                break;
            case GAME_ST_Lose:
                FX_TimeOut.SetActive(false);
                Fill.GetComponent<Animator>().enabled = false;
                smallDuiHuaControl.HideTimeLess();
                StartCoroutine(ShowLose());
                gameState = GAME_ST_END;
                break;
            // END idles until Init starts a new game.
            case GAME_ST_END:
                
                break;
            default:
                break;
        }
    }

    public void Init(NewTaskInfo nti)
    {
        // Guide keeps Update idle until ClickGuide starts the ready count.
        gameState = GAME_ST_Guide;
        isTimePause = true;
        RewardCoin = 0;
        RewardShuxing = 0;
        task.gameObject.SetActive(false);
        Score = 0;
        text_Score.text = Score + "/10";
        slider_Time.value = 1;
        this.text_Time.text = 40 + "秒";
        slider_Count.value = 0;
        Fill.GetComponent<Animator>().enabled = false;
        Fill.GetComponent<Image>().color = new Color(1, 1, 1, 1);
        this.taskInfo = nti;
        anim_ready.transform.gameObject.SetActive(false);
        image_Block.gameObject.SetActive(true);
        image_FXBlock.gameObject.SetActive(false);
        FX_TimeOut.SetActive(false);
        for (int i = 0; i < Drag.Length; i++)
        {
            ToolFunc.RemoveAllChild(Drag[i].transform);
        }
        for (int i = 0; i < Drop.Length; i++)
        {
            ToolFunc.RemoveAllChild(Drop[i].transform);
        }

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
        InitTask();
        anim_ready.transform.gameObject.SetActive(true);
        anim_ready.Rebind();
    }

    IEnumerator ShowWin()
    {
        SoundManager.instance.PlayNewAUD(11);
        yield return new WaitForSeconds(0.5f);
        task.gameObject.SetActive(true);
        // The popup shows the full commerce and gold, and OnYes and OnClose are passed to it as
        // callbacks.
        task.Init("任务完成", 0, "+" + this.taskInfo.commerce, "+" + this.taskInfo.addgold, true, OnYes, OnClose);
        gameState = GAME_ST_END;
    }

    IEnumerator ShowLose()
    {
        SoundManager.instance.PlayNewAUD(11);
        yield return new WaitForSeconds(0.5f);
        task.gameObject.SetActive(true);
        // Integer division halves the shown reward, so commerce 7 appears as +3.
        task.Init("任务失败", 0, "+" + this.taskInfo.commerce / 2, "+" + this.taskInfo.addgold / 2, false, OnNo, OnClose);
        gameState = GAME_ST_END;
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
        // The full reward is added to the local player data before the save is sent.
        PlayerManager.Instance.SelfInfo.money += taskInfo.addgold;
        PlayerManager.Instance.playerData.commerce += taskInfo.commerce;
        RewardCoin = taskInfo.addgold;
        RewardShuxing = taskInfo.commerce;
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
        // This is the half reward by integer division, so addgold 15 adds 7; the stored amounts
        // also drive the top-bar effects after a successful save.
        PlayerManager.Instance.SelfInfo.money += taskInfo.addgold / 2;
        PlayerManager.Instance.playerData.commerce += taskInfo.commerce / 2;
        RewardCoin = taskInfo.addgold / 2;
        RewardShuxing = taskInfo.commerce / 2;
        Messager.Instance.ChangePlayerInfo(PlayerManager.Instance.SelfInfo, OnTouchGameComplete);
    }

    private void OnTouchGameComplete(Header header, string s)
    {
        // The panel closes and the reward effects play only when both the header and the data code
        // report success; a failing header shows its description as a warning.
        if (header.code == (int)RESPONSE_CODE.SUCCESS)
        {
            ChangePlayerInfoResp res = JsonParser.ToObject<ChangePlayerInfoResp>(s);
            if (res.data == (int)GAME_ERROR_CODE.SUCCESS)
            {
                DateTimeUtils.instance.initDefaultDateTime(header.time);
                OnClose();
                Main.instance.obj_topBar.ShowMoneyEffect(RewardCoin);
                Main.instance.obj_topBar.ShowCommerceEffect(RewardShuxing);
            }
        }
        else
        {
            WarningManager.instance.ShowWarning(WarningManager.WARNING_TYPE_0, header.desc);
        }
    }

    /// <summary>
    /// Besides hiding the panel, it shows the top bar and opens the new-task panel, so a successful
    /// save ends there.
    /// </summary>
    public void OnClose()
    {
        gameObject.SetActive(false);
        Main.instance.obj_topBar.gameObject.SetActive(true);
        int charm = PlayerManager.Instance.playerData.charm;
        int knowledge = PlayerManager.Instance.playerData.knowledge;
        int commerce = PlayerManager.Instance.playerData.commerce;
        Debug.Log("charm:" + charm + "konwledge:" + knowledge + "commerce:" + commerce);
        Main.instance.ShowPanelNewTask();
    }
    public void InitTask()
    {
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
        // All three drop targets start stacked at StartPosition, and the tween below moves them
        // out to their end points.
        Drop[0].transform.position = StartPosition.transform.position;
        Drop[1].transform.position = StartPosition.transform.position;
        Drop[2].transform.position = StartPosition.transform.position;

        string[] name = { "tomato", "pepper", "cabbage" };
        // Each value of result indexes name and sprite_Shadow, so all of them must lie from 0 to
        // 2.
        int[] result = ToolFunc.RandomArray(0, 2, 3);
        Debug.Log("result:" + result);
        Debug.Log("初始化游戏任务");
        for (int i = 0; i < Drag.Length; i++)
        {
            GameObject go = Instantiate(Prefab_CutVegetableDragMe);
            // Setting parent keeps the world position, so local position and scale are set right
            // after to sit the object on its slot.
            go.transform.parent = Drag[i].transform;
            go.transform.localPosition = new Vector3(0, 0, 0);
            go.transform.localScale = Drag[i].transform.localScale;
            // The drag object's name is the same string that a drop target's ReceiveName is given,
            // which pairs each target with one vegetable.
            go.name = name[i];
            go.GetComponent<Image>().sprite = sprite[i];
            go.GetComponent<Image>().SetNativeSize();
        }
        for (int i = 0; i < Drop.Length; i++)
        {
            GameObject go = Instantiate(Prefab_CutVegetableDropMe);
            go.transform.parent = Drop[i].transform;
            go.transform.localPosition = new Vector3(0, 0, 0);
            go.transform.localScale = Drop[i].transform.localScale;
            // Drop slot i wants vegetable result[i] and shows its shadow; with result 2, 0, 1, the
            // first target takes cabbage and the second tomato.
            go.GetComponent<VegetableScript>().TargetImage0.GetComponent<CutVegetableDropMe>().ReceiveName = name[result[i]];
            go.GetComponent<VegetableScript>().CutVegetableTargetItem.GetComponent<Image>().sprite = sprite_Shadow[result[i]];
            go.GetComponent<VegetableScript>().CutVegetableTargetItem.GetComponent<Image>().SetNativeSize();
        }
        // These tweens are chained: each target starts moving only when the one before has
        // finished, so the three arrive one after another over 0.6 seconds.
        Drop[0].transform.DOMove(EndPositions[0].transform.position, 0.2f).OnStepComplete(() =>
                    Drop[1].transform.DOMove(EndPositions[1].transform.position, 0.2f).OnStepComplete(() =>
                    Drop[2].transform.DOMove(EndPositions[2].transform.position, 0.2f).OnStepComplete(() =>
                    {

                    })));
    }

    /// <summary>
    /// Waits 0.4 seconds before scoring the finished round.
    /// </summary>
    public IEnumerator InitNewRound()
    {
        yield return new WaitForSeconds(waitSecond);
        // A game that ended during the wait is not scored.
        if (gameState != GAME_ST_PLAY)
            yield break;
        Score++;
        // Below 10 points, the right effect plays, the bar moves by tenths (4 giving 0.4) and a
        // new round is dealt; the tenth point sets Win for Update to handle.
        if (Score != 10)
        {
            ShowRightFX();
            text_Score.text = Score + "/10";
            slider_Count.value = (float)Score / 10.0f;
            InitTask();
        }
        else
        {
            text_Score.text = "完成任务";
            gameState = GAME_ST_Win;
            slider_Count.value = 1;
        }
    }
    public void ShowRightFX()
    {
        SoundManager.instance.PlayNewAUD(9);
        isTimePause = false;
        ps_Right.gameObject.SetActive(false);
        ps_Right.gameObject.SetActive(true);
        ps_Right.Play();
        smallDuiHuaControl.ShowRight();
        // The clock stays stopped for the length ToolFunc reports for this particle system.
        float time = ToolFunc.ParticleSystemLength(ps_Right.transform);
        StartCoroutine(ChangeTimePause(time));
    }
    IEnumerator ChangeTimePause(float time)
    {
        // image_FXBlock covers the board while the clock is stopped.
        image_FXBlock.gameObject.SetActive(true);
        yield return new WaitForSeconds(time);
        image_FXBlock.gameObject.SetActive(false);
        isTimePause = true;
    }
    public void ShowWrongFX()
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

    public void TimeSpend()
    {
        text_fly.text = "-2";
        ToolFunc.FlyTo(text_fly);
        // Takes 2 seconds off the clock; if that reaches 0 or below, Update sets Lose on the next
        // frame the clock runs.
        timeSpend -= 2;
    }

    public void PlayFX()
    {
        FX_Right.GetComponent<ParticleSystem>().Play();
    }
    public void FinishOnClick()
    {
        // With finish_Package at 1, the game is won at once, and Update then starts the win popup.
        if (PlayerManager.Instance.playerData.finish_Package == 1)
        {
            Score = 10;
            text_Score.text = "完成任务";
            gameState = GAME_ST_Win;
            slider_Count.value = 1;
        }
        else
        {
            // timeScale 0 stops deltaTime and WaitForSeconds, freezing the clock and
            // InitNewRound's wait; nothing in this class restores it.
            Time.timeScale = 0;
            PackageManager.instance.ShowPopPackage(24);
        }
    }
}
