/*
 * Runs a timed tapping mini-game in which the player must tap three buttons exactly as many times
 * as each currently needs, completing ten rounds within the time limit. Init resets the panel and
 * shows the guide, ClickGuide starts the ready countdown and rolls the first round, and Update
 * drives the state machine and the shared timeSpend countdown every frame. The Click_Button
 * handlers consume the per-button counts, score a round when all three reach zero, and either roll
 * a new round after a short delay or trigger the win. A win or a timeout opens the task popup,
 * whose buttons grant the full or half reward, save the player info and close the panel when the
 * save reply succeeds.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using DG.Tweening;

/// <summary>
/// 按次数点击的小游戏
/// </summary>
public class Panel_TaskGame_Flower : MonoBehaviour
{
	private const float TIME_ALL = 40f;       //总时间
	private const float TIME_READY = 4f;      //准备时间

	private const int GAME_ST_Guide = -1;     //游戏引导状态
	private const int GAME_ST_READY_GO = 0;   //游戏准备状态
	private const int GAME_ST_PLAY = 1;       //游戏正式状态
	private const int GAME_ST_Win = 2;        //游戏胜利
	private const int GAME_ST_Lose = 3;       //游戏失败
											  
	private const float waitSecond = 0.4f;    //等待时间

	public Image[] Image_ItemsBg_A;           //图片显示背景A
	public Image[] Image_ItemsBg_B;           //图片显示背景B
	public Image[] Image_ItemsBg_C;           //图片显示背景C
											  
	public Image[] Image_Items_A;             //A需要的动画
	public Image[] Image_Items_B;			  //B需要的动画
	public Image[] Image_Items_C;			  //C需要的动画
											  
	public Text text_Score;                   //分数
	public Text text_Time;                    //时间
	public Slider slider_time;                //时间滑动条
	public Slider slider_Score;               //分数滑动条
	public Image image_Block;                 //屏蔽
	public Image image_FXBlock;               //播放正确或错误动画屏蔽区
	public GameObject FX_TimeOut;             //时间结束动画
	public GameObject Fill;                   //时间滑动条的Fill
	public ParticleSystem ps_Right;           //正确动画
	public ParticleSystem ps_Wrong;           //错误动画
	public GameObject guide;

	/// <summary>
	/// True means the play countdown runs; ShowRightFX and ShowWrongFX set it false for the length
	/// of their particle effect, and ChangeTimePause sets it back.
	/// </summary>
	private bool isTimePause = true;            //时间是否暂停

	/// <summary>
	/// Shared by both countdowns: it starts at TIME_READY in the ready state and is then reset to
	/// TIME_ALL for play.
	/// </summary>
	private float timeSpend;							//花费的时间
	public Animator anim_ready = null;			//准备图片

	private int gameState = GAME_ST_READY_GO;			//游戏状态

	private int NeedClickNum_A;					//A需要点击次数
	private int NeedClickNum_B;					//B需要点击次数
	private int NeedClickNum_C;					//C需要点击次数

	/// <summary>
	/// The counts rolled for the current round, kept unchanged so that TempNum minus the remaining
	/// count gives the index of the next item image to show.
	/// </summary>
	private int TempNum_A;
	private int TempNum_B;
	private int TempNum_C;

	private int Score;							//得分

	public Panel_PopUpTask task;                //任务完成提示
	private NewTaskInfo taskInfo;
	public SmallDuiHuaControl smallDuiHuaControl;
	public Text text_fly;
	public Button button_Finish;				//完成Button
	/// <summary>
	/// Nonzero only after OnYes or OnNo has granted a reward; those handlers use it to tell a
	/// repeated confirm from the first one.
	/// </summary>
	private int RewardCoin = 0;				//奖励的金币数
	private int RewardShuxing = 0;			//奖励的属性值

	// Use this for initialization
	void Start ()
	{
		
	}

    // Update is called once per frame
    void Update()
    {
        // GAME_ST_Guide has no case, so nothing runs each frame until ClickGuide moves the game
        // into the ready state.
        switch (gameState)
        {
            case GAME_ST_READY_GO:
                {
					timeSpend -= Time.deltaTime;
					button_Finish.gameObject.SetActive(false);
					if (timeSpend <= 0)
                    {
                        gameState = GAME_ST_PLAY;
                        anim_ready.gameObject.SetActive(false);

                        // The leftover negative ready time is discarded, so play always starts
                        // with exactly TIME_ALL seconds.
                        timeSpend = TIME_ALL;
                    }
                    break;
                }
            case GAME_ST_PLAY:
                {
					button_Finish.gameObject.SetActive(true);
					// image_Block stays active from Init until the first play frame, blocking taps
					// during the guide and ready countdown.
					image_Block.gameObject.SetActive(false);
                    //时间倒计时
                    if(!isTimePause)
                    {
                        // Returning instead of breaking freezes the countdown for the whole frame
                        // while a right or wrong effect plays.
                        return;
                    }
                    timeSpend -= Time.deltaTime;
                    if (timeSpend <= 0)
                    {
                        // Leaving PLAY means this branch runs only once, so ShowLose is started a
                        // single time.
                        gameState = GAME_ST_Lose;
                        text_Time.text = "时间到";
                        slider_time.value = 0;
                        StartCoroutine(ShowLose());
                    }
                    else
                    {
                        // The display truncates, so 9.7 seconds left shows as 9秒 and the slider
                        // sits at 9.7 / 40, about 0.24.
                        text_Time.text = (int)timeSpend + "秒";
                        slider_time.value = timeSpend / TIME_ALL;
                        // Once ten seconds or fewer remain, the warning effects are switched on
                        // every frame until the state changes.
                        if(timeSpend <= 10)
                        {
                            FX_TimeOut.SetActive(true);
                            Fill.GetComponent<Animator>().enabled = true;
							smallDuiHuaControl.ShowTimeLess();
						}
					}
					break;
				}
			case GAME_ST_Win:
				{
					// The Win and Lose cases switch off the low-time warnings each frame, since
					// they may have been started during play.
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
					break;
				}
        }

    }

	//初始化
	public void Init(NewTaskInfo nti)
	{
		// Update ignores this state, so the timer stays idle until the guide is clicked.
		gameState = GAME_ST_Guide;
		isTimePause = true;
		//奖励
		RewardCoin = 0;
		RewardShuxing = 0;
		task.gameObject.SetActive(false);
		Score = 0;
		text_Score.text = Score + "/10";
		slider_time.value = 1;
		text_Time.text = TIME_ALL + "秒";
		slider_Score.value = 0;

		Fill.GetComponent<Animator>().enabled = false;
		// Resets the fill to opaque white, in case the fill animator left another color on it in
		// an earlier game.
		Fill.GetComponent<Image>().color = new Color(1, 1, 1, 1);
		//需要获得的奖励
		taskInfo = nti;

		anim_ready.transform.gameObject.SetActive(false);
		image_Block.gameObject.SetActive(true);
		image_FXBlock.gameObject.SetActive(false);
		FX_TimeOut.SetActive(false);

		ShowGuide();
	}

	//引导
	public void ShowGuide()
	{
		guide.SetActive(true);
		guide.GetComponent<TaskGuideScript>().ShowGuide1();
	}

	//点击引导
	public void ClickGuide()
	{
		guide.SetActive(false);
		// The ready countdown reuses timeSpend; Update moves to PLAY once it reaches zero.
		timeSpend = TIME_READY;
		gameState = GAME_ST_READY_GO;
		InitNeedClickNum();
		anim_ready.transform.gameObject.SetActive(true);
		// Rebind resets the animator so the ready animation plays from its start on every game,
		// not only the first.
		anim_ready.Rebind();
	}

	//玩家胜利
	IEnumerator ShowWin()
	{
        SoundManager.instance.PlayNewAUD(11, false);
        // The popup appears half a second after the result sound.
        yield return new WaitForSeconds(0.5f);
		task.gameObject.SetActive(true);
		task.Init(
			"任务完成",
			2,
			"+" + taskInfo.knowledge,
			"+" + taskInfo.addgold,
			true,
			new Panel_PopUpTask.OnYes(OnYes),
			new Panel_PopUpTask.OnNo(OnClose)
			);
	}

	//玩家失败
	IEnumerator ShowLose()
	{
		SoundManager.instance.PlayNewAUD(11, false);
		yield return new WaitForSeconds(0.5f);
		task.gameObject.SetActive(true);
		// Integer division halves the rewards rounded down, so 15 gold shows as +7.
		task.Init(
			"任务失败",
			2,
			"+" + (taskInfo.knowledge / 2),
			"+" + (taskInfo.addgold / 2),
			false,
			new Panel_PopUpTask.OnYes(OnNo),
			new Panel_PopUpTask.OnNo(OnClose)
			);
	}

	//收获
	public void OnYes()
	{
        SoundManager.instance.PlayNewAUD(1, false);
        // A confirm after a refused save, or a second tap, sends the reward again without adding it again.
        if (RewardCoin != 0 || RewardShuxing != 0)
        {
            Messager.Instance.ChangePlayerInfo(PlayerManager.Instance.SelfInfo, OnTouchGameComplete);
            return;
        }
        //加钱加属性
        PlayerManager.Instance.SelfInfo.money += taskInfo.addgold;
		// Money is added to SelfInfo and knowledge to playerData, but only SelfInfo is passed to
		// ChangePlayerInfo below.
		PlayerManager.Instance.playerData.knowledge += taskInfo.knowledge;
        RewardCoin = taskInfo.addgold;
        RewardShuxing = taskInfo.knowledge;
		//保存到DB
		Messager.Instance.ChangePlayerInfo(PlayerManager.Instance.SelfInfo, OnTouchGameComplete);
	}

	//失败了
	public void OnNo()
	{
        SoundManager.instance.PlayNewAUD(1, false);
        // Same guard as in OnYes: once a reward has been granted, a repeat only resends the save.
        if (RewardCoin != 0 || RewardShuxing != 0)
        {
            Messager.Instance.ChangePlayerInfo(PlayerManager.Instance.SelfInfo, OnTouchGameComplete);
            return;
        }
        //加钱加属性
        PlayerManager.Instance.SelfInfo.money += (taskInfo.addgold / 2);
		PlayerManager.Instance.playerData.knowledge += (taskInfo.knowledge / 2);
        // Stored so OnTouchGameComplete can play the top-bar effects with the halved amounts.
        RewardCoin = taskInfo.addgold / 2;
        RewardShuxing = taskInfo.knowledge / 2;
        //保存到DB
        Messager.Instance.ChangePlayerInfo(PlayerManager.Instance.SelfInfo, OnTouchGameComplete);
	}

	/// <summary>
	/// 完成点击任务后的处理
	/// </summary>
	/// <param name="header"></param>
	/// <param name="s"></param>
	void OnTouchGameComplete(Header header, string s)
	{
		// A nonzero header code shows the server's description as a warning and leaves the panel
		// open.
		if (header.code == 0)
		{
			ChangePlayerInfoResp resp = JsonParser.ToObject<ChangePlayerInfoResp>(s);
			// If the response data is nonzero, nothing happens: the panel stays open and no
			// effects play.
			if (resp.data == 0)
			{
				DateTimeUtils.instance.initDefaultDateTime(header.time);
                OnClose();
				Main.instance.obj_topBar.gameObject.SetActive(true);
				// The panel is closed before the top bar and the task panel are shown, so
				// OnClose's Move_Out runs before the top bar is reactivated.
				Main.instance.ShowPanelNewTask();
				//属性加成动画
				Main.instance.obj_topBar.ShowMoneyEffect(RewardCoin);
				Main.instance.obj_topBar.ShowKnowledgeEffect(RewardShuxing);
			}
		}
		else
		{
			WarningManager.instance.ShowWarning(WarningManager.WARNING_TYPE_0, header.desc);
		}
	}

	//退出
	public void OnClose()
	{
		//退出面板
		this.gameObject.SetActive(false);
		// OnClick_Back hides only the panel, while this path also moves the top bar out.
		Main.instance.obj_topBar.Move_Out();
	}

	public void OnClick_Back()
	{
		this.gameObject.SetActive(false);
	}

	//初始化需要点击的次数
	private void InitNeedClickNum()
	{
		// The integer overload excludes the upper bound, so each count is 1 to 4.
		NeedClickNum_A = Random.Range(1, 5);
		NeedClickNum_B = Random.Range(1, 5);
		NeedClickNum_C = Random.Range(1, 5);
		TempNum_A = NeedClickNum_A;
		TempNum_B = NeedClickNum_B;
		TempNum_C = NeedClickNum_C;
		// The sum can range from 3 to 12; a roll of 1+1+1 or any sum above 10 is rejected and
		// rolled again by recursion, so 2+3+4 = 9 is kept and 4+4+3 = 11 is not.
		if ((NeedClickNum_A + NeedClickNum_B + NeedClickNum_C >= 4) && (NeedClickNum_A + NeedClickNum_B + NeedClickNum_C <= 10))
		{
			Debug.Log("NeedClickNum_A:" + NeedClickNum_A + "NeedClickNum_B:" + NeedClickNum_B + "NeedClickNum_C:" + NeedClickNum_C);
			InitImageItemBg();
			RemoveAllItemImage();
		}
		else
		{
			InitNeedClickNum();
		}
	}

	//等待一定时间后 初始化
	IEnumerator InitNeedClickNumWaitSecond()
	{
		// Gives the right effect time to start before the new round replaces the filled item
		// images.
		yield return new WaitForSeconds(waitSecond);
		InitNeedClickNum();
	}

	//点击第A个按钮
	public void Click_Button_A()
	{
		//点击次数正确
		if (NeedClickNum_A != 0)
		{
			// With TempNum_A 3 and NeedClickNum_A 3, the first tap shows image 0, then image 1,
			// then image 2.
			Image_Items_A[TempNum_A - NeedClickNum_A].gameObject.SetActive(true);
			Image_Items_A[TempNum_A - NeedClickNum_A].gameObject.transform.GetChild(0).transform.GetChild(0).GetComponent<ParticleSystem>().Play();

			Sequence seq = DOTween.Sequence();
			seq.Append(Image_Items_A[TempNum_A - NeedClickNum_A].gameObject.transform.DOScale(new Vector3(1.2f, 1.2f, 1.2f), 0.2f));
			seq.Append(Image_Items_A[TempNum_A - NeedClickNum_A].gameObject.transform.DOScale(new Vector3(1, 1, 1), 0.1f));

			NeedClickNum_A--;
			Debug.Log("NeedClickNum_A:" + NeedClickNum_A);
			//全部点完了
			if (NeedClickNum_A + NeedClickNum_B + NeedClickNum_C == 0)
			{
				Score++;
				text_Score.text = Score + "/10";
				//还没点满 用 10 次
				if (Score != 10)
				{
					// Multiplying by 1f forces float division, so a score of 3 gives 0.3 rather
					// than 0.
					slider_Score.value = Score * 1f / 10;
					ShowRightFX();
					StartCoroutine(InitNeedClickNumWaitSecond());
				}
				else
				{
					//成功
					slider_Score.value = 1;
					gameState = GAME_ST_Win;
					StartCoroutine(ShowWin());
				}
			}

		}
		//没有点击次数 重新开始
		else
		{
			// A tap on a button with no taps left rerolls the round and costs two seconds;
			// progress on the other buttons is lost.
			InitNeedClickNum();
			ClickShowWrong();
		}
	}

	//点击第B个按钮
	public void Click_Button_B()
	{
		//点击次数正确
		if (NeedClickNum_B != 0)
		{
			Image_Items_B[TempNum_B - NeedClickNum_B].gameObject.SetActive(true);
			Image_Items_B[TempNum_B - NeedClickNum_B].gameObject.transform.GetChild(0).transform.GetChild(0).GetComponent<ParticleSystem>().Play();
			Sequence seq = DOTween.Sequence();
			seq.Append(Image_Items_B[TempNum_B - NeedClickNum_B].gameObject.transform.DOScale(new Vector3(1.2f, 1.2f, 1.2f), 0.2f));
			seq.Append(Image_Items_B[TempNum_B - NeedClickNum_B].gameObject.transform.DOScale(new Vector3(1, 1, 1), 0.1f));
			NeedClickNum_B--;
			Debug.Log("NeedClickNum_B:" + NeedClickNum_B);
			//全部点完了
			if (NeedClickNum_A + NeedClickNum_B + NeedClickNum_C == 0)
			{
				Score++;
				text_Score.text = Score + "/10";
				//还没点满 用 10 次
				if (Score != 10)
				{
					slider_Score.value = Score * 1f / 10;
					ShowRightFX();
					StartCoroutine(InitNeedClickNumWaitSecond());
				}
				else
				{
					//成功
					slider_Score.value = 1;
					gameState = GAME_ST_Win;
					StartCoroutine(ShowWin());
				}
			}

		}
		//没有点击次数 重新开始
		else
		{
			InitNeedClickNum();
			ClickShowWrong();
		}
	}

	//点击第C个按钮
	public void Click_Button_C()
	{
		//点击次数正确
		if (NeedClickNum_C != 0)
		{
			Image_Items_C[TempNum_C - NeedClickNum_C].gameObject.SetActive(true);
			Image_Items_C[TempNum_C - NeedClickNum_C].gameObject.transform.GetChild(0).transform.GetChild(0).GetComponent<ParticleSystem>().Play();
			Sequence seq = DOTween.Sequence();
			seq.Append(Image_Items_C[TempNum_C - NeedClickNum_C].gameObject.transform.DOScale(new Vector3(1.2f, 1.2f, 1.2f), 0.2f));
			seq.Append(Image_Items_C[TempNum_C - NeedClickNum_C].gameObject.transform.DOScale(new Vector3(1, 1, 1), 0.1f));
			NeedClickNum_C--;
			Debug.Log("NeedClickNum_C:" + NeedClickNum_C);
			//全部点完了
			if (NeedClickNum_A + NeedClickNum_B + NeedClickNum_C == 0)
			{
				Score++;
				text_Score.text = Score + "/10";
				//还没点满 用 10 次
				if (Score != 10)
				{
					slider_Score.value = Score * 1f / 10;
					ShowRightFX();
					StartCoroutine(InitNeedClickNumWaitSecond());
				}
				else
				{
					//成功
					slider_Score.value = 1;
					gameState = GAME_ST_Win;
					StartCoroutine(ShowWin());
				}
			}

		}
		//没有点击次数 重新开始
		else
		{
			InitNeedClickNum();
			ClickShowWrong();
		}
	}

	//点击错误时的处理
	private void ClickShowWrong()
	{
		text_fly.text = "-2";
		ToolFunc.FlyTo(text_fly);
		// If this drops timeSpend to zero or below, the play countdown ends the game as a loss
		// once it resumes.
		timeSpend -= 2;
		ShowWrongFX();
	}

	//正确的动画效果
	private void ShowRightFX()
	{
        SoundManager.instance.PlayNewAUD(9, false);
        isTimePause = false;
		// Toggling the object off and on restarts the effect even if the previous one is still
		// playing.
		ps_Right.gameObject.SetActive(false);
		ps_Right.gameObject.SetActive(true);
		ps_Right.Play();
		smallDuiHuaControl.ShowRight();
		// The pause and input block last as long as the particle effect, as measured by
		// ToolFunc.ParticleSystemLength.
		float time = ToolFunc.ParticleSystemLength(ps_Right.transform);
		StartCoroutine(ChangeTimePause(time));

    }

	//错误的动画效果
	private void ShowWrongFX()
	{
        SoundManager.instance.PlayNewAUD(10, false);
        isTimePause = false;
		ps_Wrong.gameObject.SetActive(false);
		ps_Wrong.gameObject.SetActive(true);
		ps_Wrong.Play();
		smallDuiHuaControl.ShowWrong();
		float time = ToolFunc.ParticleSystemLength(ps_Wrong.transform);
		StartCoroutine(ChangeTimePause(time));
	}

	//播放动画的时候 将正计时器停下来
	private IEnumerator ChangeTimePause(float time)
	{
		// image_FXBlock covers the buttons so no taps register while the effect plays and the
		// countdown is frozen.
		image_FXBlock.gameObject.SetActive(true);
		yield return new WaitForSeconds(time);
		image_FXBlock.gameObject.SetActive(false);
		isTimePause = true;
	}

	//初始化显示的ItemBg
	private void InitImageItemBg()
	{
		// All three background and item arrays need at least four entries, the largest count a
		// roll can produce.
		for (int i = 0; i < 4; i++)
		{
			Image_ItemsBg_A[i].gameObject.SetActive(false);
			Image_ItemsBg_B[i].gameObject.SetActive(false);
			Image_ItemsBg_C[i].gameObject.SetActive(false);
		}
		for (int i = 0; i < 4; i++)
		{
			// Only the first NeedClickNum backgrounds are shown, so a count of 2 shows slots 0 and
			// 1.
			if (i < NeedClickNum_A)
				Image_ItemsBg_A[i].gameObject.SetActive(true);
			if (i < NeedClickNum_B)
				Image_ItemsBg_B[i].gameObject.SetActive(true);
			if (i < NeedClickNum_C)
				Image_ItemsBg_C[i].gameObject.SetActive(true);
		}
	}

	//移除全部的图片(换的时候播放动画后 换回来的时候还存在)
	private void RemoveAllItemImage()
	{
		for (int i = 0; i < 4; i++)
		{
			Image_Items_A[i].gameObject.SetActive(false);
			Image_Items_B[i].gameObject.SetActive(false);
			Image_Items_C[i].gameObject.SetActive(false);
		}
	}
	//Finish按钮
	public void FinishOnClick()
	{
		if(PlayerManager.Instance.playerData.finish_Package == 1)
		{
			// Sets the score to the full ten and wins immediately, skipping any remaining rounds.
			Score = 10;
			text_Score.text = Score + "/10";
			slider_Score.value = 1.0f;
			gameState = GAME_ST_Win;
			StartCoroutine(ShowWin());
		}
		else
		{
			// A time scale of zero stops Time.deltaTime, freezing both countdowns until something
			// restores it.
			Time.timeScale = 0;
			PackageManager.instance.ShowPopPackage(24);
		}
	}
}
