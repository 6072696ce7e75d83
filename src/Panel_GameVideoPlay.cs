/*
 * Runs three mini-games, JDSTBu, coin and dice, inside a video panel. StartGame plays an opening
 * clip for the chosen game, and when that clip ends the game's choice panel opens. A Click method
 * records the player's pick, and Confirm copies the pick into Parent and draws a random opponent
 * pick. The result and a per-game streak count choose a result clip, and when it ends ShowResult
 * credits money and opens the popup. PlayAgain spends stamina and restarts the same game;
 * PlayReturn hides the panel and saves. Awake must load the game data first, because costs,
 * rewards and clip names all come from it.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class Panel_GameVideoPlay : MonoBehaviour
{
    #region Fields

    /// <summary>
    /// Every row returned by ToolFunc.InitGameData; the three arrays below are subsets of it,
    /// filtered by exact name.
    /// </summary>
    private NewGameData[] newGameData;
    private NewGameData[] newGameData_JDSTBu;
    private NewGameData[] newGameData_Coin;
    private NewGameData[] newGameData_Dice;

    /// <summary>
    /// Reward credited on a win, taken from the first row of each game's subset in InitVideoData.
    /// </summary>
    private int money_JDSTBu;
    private int money_Coin;
    private int money_Dice;

    /// <summary>
    /// Container that receives the copies of the player's chosen image; StartGame clears all of its
    /// children before each round.
    /// </summary>
    public GameObject Parent;

    /// <summary>
    /// Plays every clip in this panel; each InitPlayMovie call takes a completion callback and an
    /// end callback, and the end callbacks drive the round forward.
    /// </summary>
    public GameVideoPlayCtrl gameVideoPlayCtrl;

    #region Panel

    public GameObject panel_JDSTBu;
    public GameObject panel_Coin;
    public GameObject panel_Dice;
    /// <summary>
    /// Result popup: ShowResult shows it, and PlayAgain or PlayReturn hides it.
    /// </summary>
    public GameObject Panel_PopUp;

    #endregion Panel

    #region Text

    public Text text_Title;
    public Text text_Pop;

    #endregion Text

    #region PanelJDSTBu

    /// <summary>
    /// Values are from the player's side: ShowResult pays out only on WIN.
    /// </summary>
    private enum JDSTBuResultEnum { WIN = 0, DRAW = 1, LOSE = 2 };

    /// <summary>
    /// -1 means nothing picked yet, so Confirm_JDSTBu does nothing; Event_OnMovieEnd resets it to
    /// -1. The values 0, 1 and 2 come from ClickBu, ClickJD and ClickST and also index
    /// image_JDSTBuBg.
    /// </summary>
    private int curPlayerChoose_JDSTBu = -1;
    /// <summary>
    /// 0 to 2, and it doubles as the type key used to find the row in newGameData_JDSTBu.
    /// </summary>
    private int girlChoose_JDSTBu = 0;

    /// <summary>
    /// Starts as WIN (value 0) before any round, so the first round's streak check compares against
    /// WIN.
    /// </summary>
    private JDSTBuResultEnum LastResult;

    #endregion PanelJDSTBu

    #region PanelCoin

    private enum CoinResultEnum { WIN = 0, LOSE = 1 };

    /// <summary>
    /// 0 from ClickZheng, 1 from ClickFan, -1 until one is clicked.
    /// </summary>
    private int curPlayerChoose_Coin = -1;
    private int girlChoose_Coin = 0;

    /// <summary>
    /// Starts as WIN (value 0), as with LastResult.
    /// </summary>
    private CoinResultEnum LastCoinResult;

    #endregion PanelCoin

    #region PanelDice

    private enum DiceResultEnum { WIN = 0, LOSE = 1 };

    /// <summary>
    /// 0 to 5 from ClickDice, which is one less than the face value it is compared with.
    /// </summary>
    private int curPlayerChoose_Dice = -1;
    /// <summary>
    /// Face value from 1 to 6, used as the type key for newGameData_Dice.
    /// </summary>
    private int girlChoose_Dice = 0;

    private DiceResultEnum LastDiceResult;

    #endregion PanelDice

    #region Stamina

    /// <summary>
    /// Defaults used when the data has no matching row; InitVideoData overwrites each one with the
    /// last matching row's stamina. PlayAgain charges these, and a JDSTBu draw refunds staminaJ.
    /// </summary>
    private int staminaJ = 20;
    private int staminaC = 10;
    private int staminaD = 30;
    #endregion
    #region 

    /// <summary>
    /// Streak counters: a result equal to the previous one increments the counter, and any change
    /// resets it to 0. So the counter is the streak length minus one. Example: the results DRAW,
    /// WIN, WIN, WIN give 0, 0, 1, 2.
    /// </summary>
    private int ContinueNum_JDSTBu = 0;
    private int ContinueNum_Coin = 0;
    private int ContinueNum_Dice = 0;

    #endregion

    #region

    /// <summary>
    /// Amount won in the current round: StartGame clears it, ShowResult sets it on a win, and
    /// OnGameComplete reads it after the save.
    /// </summary>
    private int RewardCoin = 0;

    /// <summary>
    /// Set by StartGame and read by Event_OnMovieEnd, ShowResult and PlayAgain to know which game
    /// is running.
    /// </summary>
    private MiniGameType curMiniGameType;

    #endregion

    #region 开场动画

    /// <summary>
    /// Hidden by IE_PlayMovie after half a second.
    /// </summary>
    public GameObject panel_MovieTitle;

    #endregion

    #region 切换视频时的底图
    /// <summary>
    /// InitTexture reads indices 3, 4 and 5 for the three games, so the array needs at least six
    /// entries.
    /// </summary>
    public Texture2D[] texture2D;
    /// <summary>
    /// Three images hidden by Event_PlayMovie when an opening clip reports completion.
    /// </summary>
    public Image[] imageBg;
    #endregion

    #region FakePlay

    /// <summary>
    /// One highlight per choice. The index equals the choice value, and the highlighted image is
    /// also what CreateChooseInGame copies.
    /// </summary>
    public Image[] image_JDSTBuBg;
    public Image[] image_CYBBg;
    /// <summary>
    /// Six entries are needed, one per face; ClickDice and Event_OnMovieEnd touch all six.
    /// </summary>
    public Image[] Image_DiceBg;

    #endregion
    #endregion

    #region Unity Event

    private void Awake()
    {
        // Game data has to be loaded before StartGame, because stamina costs, rewards and clip
        // names are all read from it.
        InitVideoData();
    }

    #endregion

    #region Event

    /// <summary>
    /// Sorts the rows into three arrays by exact name. Stamina comes from the last matching row and
    /// money from the first. Each of the three names must appear at least once, because index 0 of
    /// every subset is read.
    /// </summary>
    private void InitVideoData()
    {
        newGameData = ToolFunc.InitGameData();
        System.Collections.Generic.List<NewGameData> list_JDSTBu = new System.Collections.Generic.List<NewGameData>();
        System.Collections.Generic.List<NewGameData> list_Coin = new System.Collections.Generic.List<NewGameData>();
        System.Collections.Generic.List<NewGameData> list_Dice = new System.Collections.Generic.List<NewGameData>();

        // With null or empty data the lists stay empty, and the stamina fields keep their
        // defaults.
        if (newGameData != null && newGameData.Length > 0)
        {
            for (int i = 0; i < newGameData.Length; i++)
            {
                if (newGameData[i].name == "猜拳")
                {
                    list_JDSTBu.Add(newGameData[i]);
                    // Each later matching row overwrites this value, so the last row decides the
                    // cost.
                    staminaJ = newGameData[i].stamina;
                }

                if (newGameData[i].name == "猜硬币")
                {
                    list_Coin.Add(newGameData[i]);
                    staminaC = newGameData[i].stamina;
                }
                if (newGameData[i].name == "猜骰子")
                {
                    list_Dice.Add(newGameData[i]);
                    staminaD = newGameData[i].stamina;
                }
            }
        }

        newGameData_JDSTBu = list_JDSTBu.ToArray();
        newGameData_Coin = list_Coin.ToArray();
        newGameData_Dice = list_Dice.ToArray();

        // Only the first row's money is used as the reward, whichever row the video lookup later
        // matches.
        money_JDSTBu = newGameData_JDSTBu[0].money;
        money_Coin = newGameData_Coin[0].money;
        money_Dice = newGameData_Dice[0].money;
    }

    public void StartGame(MiniGameType miniGameType)
    {
        // Called both from outside and by PlayAgain. It clears the copied picks, hides the choice
        // panel, starts the opening clip and resets the round's reward.
        Debug.Log("开始游戏");
        curMiniGameType = miniGameType;

        //移除所有的玩家选择
        ToolFunc.RemoveAllChild(Parent.transform);

        //根据游戏类型移除选择面板，开始播放视频
        PlayStartGameVideo(miniGameType);

        //每次游戏都要清除
        RewardCoin = 0;
    }

    /// <summary>
    /// 播放游戏开始视频
    /// </summary>
    /// <param name="miniGameType"></param>
    private void PlayStartGameVideo(MiniGameType miniGameType)
    {
        // Every case hides its choice panel so no pick can be made during the opening clip;
        // Event_OnMovieEnd reopens it when the clip ends. Any other game type plays nothing, so no
        // panel ever opens.
        switch (miniGameType)
        {
            case MiniGameType.JDSTBuGame:

                panel_JDSTBu.SetActive(false);

                // PlayReturn sets the flag to true and PlayAgain sets it to false before
                // restarting. So the backdrop texture is applied on the first round after
                // entering, and skipped on replays.
                if(Main.instance.GetFirstPlay())
                {
                    InitTexture(3);
                }

                // The previous clip is unloaded before the next one is set up.
                gameVideoPlayCtrl.mmt.UnLoad();
                // Completion hides the backdrop images through Event_PlayMovie; the end callback
                // opens the choice panel.
                gameVideoPlayCtrl.InitPlayMovie("game", "finger", "start", false, 
                    new GameVideoPlayCtrl.OnMovieComplete(() => 
                    {
                        Event_PlayMovie();
                    } ), 
                    new GameVideoPlayCtrl.OnMovieEnd(Event_OnMovieEnd));
                break;
            case MiniGameType.CoinGame:

                panel_Coin.SetActive(false);

                if (Main.instance.GetFirstPlay())
                {
                    InitTexture(4);
                }
                gameVideoPlayCtrl.mmt.UnLoad();
                gameVideoPlayCtrl.InitPlayMovie("game", "coin", "start", false,
                    new GameVideoPlayCtrl.OnMovieComplete(() =>
                    {
                        Event_PlayMovie();
                    }),
                    new GameVideoPlayCtrl.OnMovieEnd(Event_OnMovieEnd));
                break;
            case MiniGameType.DiceGame:

                panel_Dice.SetActive(false);

                if (Main.instance.GetFirstPlay())
                {
                    InitTexture(5);
                }
                gameVideoPlayCtrl.mmt.UnLoad();
                gameVideoPlayCtrl.InitPlayMovie("game", "dice", "start", false,
                    new GameVideoPlayCtrl.OnMovieComplete(() =>
                    {
                        Event_PlayMovie();
                    }),
                    new GameVideoPlayCtrl.OnMovieEnd(Event_OnMovieEnd));
                break;
            default:
                break;
        }
    }

    #region JDSTB
    /// <summary>
    /// 玩家出布
    /// </summary>
    public void ClickBu()
    {
        Debug.Log("点击布");

        // The three Click methods together keep exactly one highlight active, the one at the index
        // they store.
        curPlayerChoose_JDSTBu = 0;

        image_JDSTBuBg[0].gameObject.SetActive(true);
        image_JDSTBuBg[1].gameObject.SetActive(false);
        image_JDSTBuBg[2].gameObject.SetActive(false);
    }

    public void ClickJD()
    {
        Debug.Log("点击剪刀");

        curPlayerChoose_JDSTBu = 1;

        image_JDSTBuBg[0].gameObject.SetActive(false);
        image_JDSTBuBg[1].gameObject.SetActive(true);
        image_JDSTBuBg[2].gameObject.SetActive(false);
    }

    public void ClickST()
    {
        Debug.Log("点击石头");

        curPlayerChoose_JDSTBu = 2;

        image_JDSTBuBg[0].gameObject.SetActive(false);
        image_JDSTBuBg[1].gameObject.SetActive(false);
        image_JDSTBuBg[2].gameObject.SetActive(true);
    }

    public void Confirm_JDSTBu()
    {
        // No pick yet means the button does nothing, and the panel stays open.
        if (curPlayerChoose_JDSTBu == -1)
        {
            return;
        }
        // The copy is made before the panel is hidden, because it takes the highlight image's
        // world position.
        CreateChooseInGame(MiniGameType.JDSTBuGame, curPlayerChoose_JDSTBu);
        panel_JDSTBu.SetActive(false);

        RandomResult_JDSTBu();
    }

    /// <summary>
    /// 复刻玩家选择到游戏里
    /// </summary>
    /// <param name="type"></param>
    /// <param name="playerChoose"></param>
    private void CreateChooseInGame(MiniGameType type, int playerChoose)
    {
        // Copies the highlighted image and places it at the original's world position. It then
        // puts the copy under Parent and tweens it onto Parent's position over one second. For the
        // coin and dice cases the index comes from the fields rather than playerChoose; the
        // Confirm callers pass those same fields, so the two agree.
        switch (type)
        {
            case MiniGameType.JDSTBuGame:
                GameObject obj_JDSTBu = Instantiate(image_JDSTBuBg[playerChoose].gameObject);
                obj_JDSTBu.transform.position = image_JDSTBuBg[playerChoose].gameObject.transform.position;
                // Assigning transform.parent keeps the world position, so the scale is reset right
                // after to undo any scaling from the new parent.
                obj_JDSTBu.transform.parent = Parent.transform;

                obj_JDSTBu.transform.localScale = Vector3.one;
                obj_JDSTBu.transform.DOMove(Parent.transform.position, 1);
                break;
            case MiniGameType.CoinGame:
                GameObject obj_Coin = Instantiate(image_CYBBg[curPlayerChoose_Coin].gameObject);
                obj_Coin.transform.position = image_CYBBg[curPlayerChoose_Coin].gameObject.transform.position;
                obj_Coin.transform.parent = Parent.transform;

                obj_Coin.transform.localScale = Vector3.one;
                obj_Coin.transform.DOMove(Parent.transform.position, 1);
                break;
            case MiniGameType.DiceGame:
                GameObject obj_Dice = Instantiate(Image_DiceBg[curPlayerChoose_Dice].gameObject);
                obj_Dice.transform.position = Image_DiceBg[curPlayerChoose_Dice].gameObject.transform.position;
                obj_Dice.transform.parent = Parent.transform;

                obj_Dice.transform.localScale = Vector3.one;
                obj_Dice.transform.DOMove(Parent.transform.position,1);
                break;
            default:
                break;
        }
    }


    public void RandomResult_JDSTBu()
    {
        // Random.Range with integers excludes the maximum, so the result is 0, 1 or 2.
        girlChoose_JDSTBu = UnityEngine.Random.Range(0, 3);

        // Outcome table, player pick against girl pick (0 Bu, 1 JD, 2 ST). Bu: 0 DRAW, 1 LOSE, 2
        // WIN. JD: 0 WIN, 1 DRAW, 2 LOSE. ST: 0 LOSE, 1 WIN, 2 DRAW.
        if (curPlayerChoose_JDSTBu == 0)
        {
            if (girlChoose_JDSTBu == 0)
            {
                Debug.Log("女孩出布-平");

                // The streak is compared against the previous result before LastResult is
                // overwritten; reversing the order would make every round look like a repeat.
                if (LastResult == JDSTBuResultEnum.DRAW)
                {
                    ContinueNum_JDSTBu++;
                    Debug.Log("本局游戏结果为平局，并且已经连续" + ContinueNum_JDSTBu + "次");
                }
                else
                {
                    ContinueNum_JDSTBu = 0;
                }

                LastResult = JDSTBuResultEnum.DRAW;
            }

            if (girlChoose_JDSTBu == 1)
            {
                Debug.Log("女孩出剪刀-赢");

                if (LastResult == JDSTBuResultEnum.LOSE)
                {
                    ContinueNum_JDSTBu++;
                    Debug.Log("本局游戏结果为胜利，并且已经连续" + ContinueNum_JDSTBu + "次");

                }
                else
                {
                    ContinueNum_JDSTBu = 0;
                }

                LastResult = JDSTBuResultEnum.LOSE;
            }

            if (girlChoose_JDSTBu == 2)
            {
                Debug.Log("女孩出石头-输");

                if (LastResult == JDSTBuResultEnum.WIN)
                {
                    ContinueNum_JDSTBu++;
                    Debug.Log("本局游戏结果为失败，并且已经连续" + ContinueNum_JDSTBu + "次");
                }
                else
                {
                    ContinueNum_JDSTBu = 0;
                }

                LastResult = JDSTBuResultEnum.WIN;
            }
        }

        if (curPlayerChoose_JDSTBu == 1)
        {
            if (girlChoose_JDSTBu == 0)
            {
                Debug.Log("女孩出布-输");

                if (LastResult == JDSTBuResultEnum.WIN)
                {
                    ContinueNum_JDSTBu++;
                    Debug.Log("本局游戏结果为失败，并且已经连续" + ContinueNum_JDSTBu + "次");
                }
                else
                {
                    ContinueNum_JDSTBu = 0;
                }
                LastResult = JDSTBuResultEnum.WIN;
            }

            if (girlChoose_JDSTBu == 1)
            {
                Debug.Log("女孩出剪刀-平");

                if (LastResult == JDSTBuResultEnum.DRAW)
                {
                    ContinueNum_JDSTBu++;
                    Debug.Log("本局游戏结果为平局，并且已经连续" + ContinueNum_JDSTBu + "次");
                }
                else
                {
                    ContinueNum_JDSTBu = 0;
                }
                LastResult = JDSTBuResultEnum.DRAW;
            }

            if (girlChoose_JDSTBu == 2)
            {
                Debug.Log("女孩出石头-赢");

                if (LastResult == JDSTBuResultEnum.LOSE)
                {
                    ContinueNum_JDSTBu++;
                    Debug.Log("本局游戏结果为胜利，并且已经连续" + ContinueNum_JDSTBu + "次");
                }
                else
                {
                    ContinueNum_JDSTBu = 0;
                }
                LastResult = JDSTBuResultEnum.LOSE;
            }
        }

        if (curPlayerChoose_JDSTBu == 2)
        {
            if (girlChoose_JDSTBu == 0)
            {
                Debug.Log("女孩出布-赢");

                if (LastResult == JDSTBuResultEnum.LOSE)
                {
                    ContinueNum_JDSTBu++;
                    Debug.Log("本局游戏结果为胜利，并且已经连续" + ContinueNum_JDSTBu + "次");
                }
                else
                {
                    ContinueNum_JDSTBu = 0;
                }
                LastResult = JDSTBuResultEnum.LOSE;
            }

            if (girlChoose_JDSTBu == 1)
            {
                Debug.Log("女孩出剪刀-输");

                if (LastResult == JDSTBuResultEnum.WIN)
                {
                    ContinueNum_JDSTBu++;
                    Debug.Log("本局游戏结果为失败，并且已经连续" + ContinueNum_JDSTBu + "次");
                }
                else
                {
                    ContinueNum_JDSTBu = 0;
                }
                LastResult = JDSTBuResultEnum.WIN;
            }

            if (girlChoose_JDSTBu == 2)
            {
                Debug.Log("女孩出石头-平");

                if (LastResult == JDSTBuResultEnum.DRAW)
                {
                    ContinueNum_JDSTBu++;
                    Debug.Log("本局游戏结果为平局，并且已经连续" + ContinueNum_JDSTBu + "次");
                }
                else
                {
                    ContinueNum_JDSTBu = 0;
                }
                LastResult = JDSTBuResultEnum.DRAW;
            }
        }

        // A draw refunds this round's stamina, refreshes the stamina UI and sends the player info.
        if (LastResult == JDSTBuResultEnum.DRAW)
        {
            PlayerManager.Instance.playerData.stamina += staminaJ;
            Main.instance.panel_Game.StaminaUIUpdate();

            Messager.Instance.ChangePlayerInfo(PlayerManager.Instance.SelfInfo, null);
        }

        Debug.Log("==" + LastResult + "==");
        // The clip depends on the result, the streak and the girl's pick, and ShowResult runs only
        // when that clip ends.
        string videoNameResult = GetJDSTBuVideoNameByResultAndContinueNum(LastResult, ContinueNum_JDSTBu, girlChoose_JDSTBu);
        Debug.Log("LastResult:" + LastResult + "ContinueNum:" + ContinueNum_JDSTBu + "girlChoose:" + girlChoose_JDSTBu);
        gameVideoPlayCtrl.InitPlayMovie("game", "finger", videoNameResult, false, new GameVideoPlayCtrl.OnMovieComplete(() => { Debug.Log("complete"); }), new GameVideoPlayCtrl.OnMovieEnd(ShowResult));
    }

    /// <summary>
    /// Finds the row whose type equals the girl's pick. A streak of 0 or 1 uses the base column, 2
    /// uses the "2" column, and 3 or more uses the "3" column. Example: four wins in a row give
    /// streaks 0, 1, 2, 3, so win, win, win2, win3. With no matching row the result is an empty
    /// string; with several matches the last one counts.
    /// </summary>
    private string GetJDSTBuVideoNameByResultAndContinueNum(JDSTBuResultEnum result, int continueNum, int girlChoose)
    {
        string strResult = string.Empty;

        if (newGameData_JDSTBu != null && newGameData_JDSTBu.Length > 0)
        {
            for (int i = 0; i < newGameData_JDSTBu.Length; i++)
            {
                if (newGameData_JDSTBu[i].type == girlChoose)
                {
                    if (result == JDSTBuResultEnum.WIN)
                    {
                        if (continueNum <= 1)
                        {
                            strResult = newGameData_JDSTBu[i].win;
                        }
                        else if (continueNum == 2)
                        {
                            strResult = newGameData_JDSTBu[i].win2;
                        }
                        else
                        {
                            strResult = newGameData_JDSTBu[i].win3;
                        }
                    }

                    if (result == JDSTBuResultEnum.DRAW)
                    {
                        if (continueNum <= 1)
                        {
                            strResult = newGameData_JDSTBu[i].draw;
                        }
                        else if (continueNum == 2)
                        {
                            strResult = newGameData_JDSTBu[i].draw2;
                        }
                        else
                        {
                            strResult = newGameData_JDSTBu[i].draw3;
                        }
                    }

                    if (result == JDSTBuResultEnum.LOSE)
                    {
                        if (continueNum <= 1)
                        {
                            strResult = newGameData_JDSTBu[i].lose;
                        }
                        else if (continueNum == 2)
                        {
                            strResult = newGameData_JDSTBu[i].lose2;
                        }
                        else
                        {
                            strResult = newGameData_JDSTBu[i].lose3;
                        }
                    }
                }
            }
        }

        Debug.Log("videoName:" + strResult);

        return strResult;
    }
    #endregion

    #region Coin
    public void ClickZheng()
    {
        Debug.Log("点击正");

        // Coin choice 0; ClickFan sets 1, and each method shows only its own highlight.
        curPlayerChoose_Coin = 0;

        image_CYBBg[0].gameObject.SetActive(true);
        image_CYBBg[1].gameObject.SetActive(false);
    }

    public void ClickFan()
    {
        Debug.Log("点击反");

        curPlayerChoose_Coin = 1;

        image_CYBBg[0].gameObject.SetActive(false);
        image_CYBBg[1].gameObject.SetActive(true);
    }

    /// <summary>
    /// Same order as the JDSTBu confirm: guard on -1, copy the pick, hide the panel, then draw the
    /// result.
    /// </summary>
    public void Confirm_Coin()
    {
        if (curPlayerChoose_Coin == -1)
        {
            return;
        }
        CreateChooseInGame(MiniGameType.CoinGame, curPlayerChoose_Coin);
        panel_Coin.SetActive(false);

        RandomResult_Coin();
    }

    public void RandomResult_Coin()
    {
        // Coin side 0 or 1; the player wins exactly when it equals curPlayerChoose_Coin.
        girlChoose_Coin = UnityEngine.Random.Range(0, 2);

        if (curPlayerChoose_Coin == 0)
        {
            if (girlChoose_Coin == 0)
            {
                Debug.Log("硬币是正面，玩家赢");

                // The streak is compared before LastCoinResult is overwritten, as in the JDSTBu
                // game.
                if (LastCoinResult == CoinResultEnum.WIN)
                {
                    ContinueNum_Coin++;
                    Debug.Log("本局游戏结果为玩家胜利，并且已经连续" + ContinueNum_Coin + "次");
                }
                else
                {
                    ContinueNum_Coin = 0;
                }

                LastCoinResult = CoinResultEnum.WIN;
            }

            if (girlChoose_Coin == 1)
            {
                Debug.Log("硬币是反面，玩家输");

                if (LastCoinResult == CoinResultEnum.LOSE)
                {
                    ContinueNum_Coin++;
                    Debug.Log("本局游戏结果为玩家胜利，并且已经连续" + ContinueNum_Coin + "次");
                }
                else
                {
                    ContinueNum_Coin = 0;
                }


                LastCoinResult = CoinResultEnum.LOSE;
            }
        }

        if (curPlayerChoose_Coin == 1)
        {
            if (girlChoose_Coin == 0)
            {
                if (LastCoinResult == CoinResultEnum.LOSE)
                {
                    ContinueNum_Coin++;
                }
                else
                {
                    ContinueNum_Coin = 0;
                }
                LastCoinResult = CoinResultEnum.LOSE;
            }

            if (girlChoose_Coin == 1)
            {
                if (LastCoinResult == CoinResultEnum.WIN)
                {
                    ContinueNum_Coin++;
                }
                else
                {
                    ContinueNum_Coin = 0;
                }
                LastCoinResult = CoinResultEnum.WIN;
            }
        }

        // Three clips play in a chain through nested end callbacks: the spin, then the face that
        // came up, then the result clip, then ShowResult. The lambdas read the fields when they
        // run, so nothing may change those fields between clips.
        gameVideoPlayCtrl.InitPlayMovie("game", "coin", "rotate", false, null, new GameVideoPlayCtrl.OnMovieEnd(() =>
            {
                gameVideoPlayCtrl.InitPlayMovie("game", "coin", girlChoose_Coin == 0 ? "zheng" : "fan", false, null, new GameVideoPlayCtrl.OnMovieEnd(() =>
                {
                    string videoName = GetCoinVideoNameByResultAndContinueNum(LastCoinResult, ContinueNum_Coin, girlChoose_Coin);
                    Debug.Log("LastCoinResult:" + LastCoinResult + "ContinueNum_Coin:" + ContinueNum_Coin + "girlChoose_Coin:" + girlChoose_Coin + "videoName:" + videoName);
                    gameVideoPlayCtrl.InitPlayMovie("game", "coin", videoName, false, new GameVideoPlayCtrl.OnMovieComplete(() => { Debug.Log("complete"); }), new GameVideoPlayCtrl.OnMovieEnd(ShowResult));
                }));
            }));
    }

    /// <summary>
    /// Matches rows by girlChoose_Coin and reads ContinueNum_Coin from the fields; the caller
    /// passes the same values. A streak of exactly 2 or 3 picks the "2" or "3" column, and every
    /// other value, including 4 or more, falls back to the base column. Example: five wins give
    /// win, win, win2, win3, win.
    /// </summary>
    private string GetCoinVideoNameByResultAndContinueNum(CoinResultEnum result, int continueNum, int girlChoose)
    {
        string strResult = string.Empty;

        if (newGameData_Coin != null && newGameData_Coin.Length > 0)
        {
            for (int i = 0; i < newGameData_Coin.Length; i++)
            {
                if (newGameData_Coin[i].type == girlChoose_Coin)
                {
                    if (result == CoinResultEnum.WIN)
                    {
                        if (ContinueNum_Coin == 2)
                        {
                            strResult = newGameData_Coin[i].win2;
                        }
                        else if (ContinueNum_Coin == 3)
                        {
                            strResult = newGameData_Coin[i].win3;
                        }
                        else
                        {
                            strResult = newGameData_Coin[i].win;
                        }
                    }
                    if (result == CoinResultEnum.LOSE)
                    {
                        if (ContinueNum_Coin == 2)
                        {
                            strResult = newGameData_Coin[i].lose2;
                        }
                        else if(ContinueNum_Coin == 3)
                        {
                            strResult = newGameData_Coin[i].lose3;
                        }
                        else
                        {
                            strResult = newGameData_Coin[i].lose;
                        }
                    }
                }
            }
        }

        return strResult;
    }
    #endregion

    #region Dice

    /// <summary>
    /// num must be 0 to 5 for a highlight to show. All six highlights are cleared first, so only
    /// one stays active.
    /// </summary>
    public void ClickDice(int num)
    {
        curPlayerChoose_Dice = num;

        Image_DiceBg[0].gameObject.SetActive(false);
        Image_DiceBg[1].gameObject.SetActive(false);
        Image_DiceBg[2].gameObject.SetActive(false);
        Image_DiceBg[3].gameObject.SetActive(false);
        Image_DiceBg[4].gameObject.SetActive(false);
        Image_DiceBg[5].gameObject.SetActive(false);

        if (num == 0)
        {
            Image_DiceBg[0].gameObject.SetActive(true);
        }
        if (num == 1)
        {
            Image_DiceBg[1].gameObject.SetActive(true);
        }
        if (num == 2)
        {
            Image_DiceBg[2].gameObject.SetActive(true);
        }
        if (num == 3)
        {
            Image_DiceBg[3].gameObject.SetActive(true);
        }
        if (num == 4)
        {
            Image_DiceBg[4].gameObject.SetActive(true);
        }
        if (num == 5)
        {
            Image_DiceBg[5].gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Nothing happens until a face has been clicked since the panel opened.
    /// </summary>
    public void Confirm_Dice()
    {
        if (curPlayerChoose_Dice == -1)
        {
            return;
        }
        CreateChooseInGame(MiniGameType.DiceGame, curPlayerChoose_Dice);
        panel_Dice.SetActive(false);

        RandomResult_Dice();
    }


    /// <summary>
    /// Matches rows by girlChoose_Dice (1 to 6). The streak rule is the same as for the coin:
    /// exactly 2 or 3 picks the numbered column, anything else the base one. The lose columns hold
    /// several names separated by '|', and one is chosen at random, while the win columns are used
    /// as they are.
    /// </summary>
    private string GetDiceVideoNameByResultAndContinueNum(DiceResultEnum result, int continueNum, int girlChoose)
    {
        string strResult = string.Empty;

        if (newGameData_Dice != null && newGameData_Dice.Length > 0)
        {
            for (int i = 0; i < newGameData_Dice.Length; i++)
            {
                if (newGameData_Dice[i].type == girlChoose_Dice)
                {
                    if (result == DiceResultEnum.WIN)
                    {
                        if (ContinueNum_Dice == 2)
                        {
                            strResult = newGameData_Dice[i].win2;
                        }
                        else if (ContinueNum_Dice == 3)
                        {
                            strResult = newGameData_Dice[i].win3;
                        }
                        else
                        {
                            strResult = newGameData_Dice[i].win;
                        }
                        Debug.Log("选对了：" + strResult);
                    }
                    if (result == DiceResultEnum.LOSE)
                    {
                        if (ContinueNum_Dice == 2)
                        {
                            strResult = GetRandomStringByALongString(newGameData_Dice[i].lose2);
                        }
                        else if (ContinueNum_Dice == 3)
                        {
                            strResult = GetRandomStringByALongString(newGameData_Dice[i].lose3);
                        }
                        else
                        {
                            strResult = GetRandomStringByALongString(newGameData_Dice[i].lose);
                        }
                        Debug.Log("选错了：" + strResult);
                    }
                }
            }
        }

        return strResult;
    }

    /// <summary>
    /// 判定游戏胜负
    /// </summary>
    private void RandomResult_Dice()
    {
        // The integer Range excludes 7, so the face is 1 to 6. The player's 0-based pick plus one
        // is compared with it; picking 2 wins on a face of 3.
        girlChoose_Dice = UnityEngine.Random.Range(1, 7);

        if (curPlayerChoose_Dice + 1 == girlChoose_Dice)
        {
            //赢了
            if (LastDiceResult == DiceResultEnum.WIN)
            {
                ContinueNum_Dice++;
                Debug.Log("本局游戏为胜利，并且已经连续" + ContinueNum_Dice + "次");
            }
            else
            {
                ContinueNum_Dice = 0;
            }
            LastDiceResult = DiceResultEnum.WIN;
        }
        else
        {
            //输了
            if (LastDiceResult == DiceResultEnum.LOSE)
            {
                ContinueNum_Dice++;
            }
            else
            {
                ContinueNum_Dice = 0;
            }
            LastDiceResult = DiceResultEnum.LOSE;
        }

        string girlBaoDian = string.Empty;

        // Maps the face to its roll clip. The default leaves an empty name, but it cannot occur
        // with the 1 to 6 range.
        switch (girlChoose_Dice)
        {
            case 1:
                girlBaoDian = "point1";
                break;
            case 2:
                girlBaoDian = "point2";
                break;
            case 3:
                girlBaoDian = "point3";
                break;
            case 4:
                girlBaoDian = "point4";
                break;
            case 5:
                girlBaoDian = "point5";
                break;
            case 6:
                girlBaoDian = "point6";
                break;
            default:
                break;
        }

        // The roll clip plays first; its end callback picks and plays the result clip, whose end
        // runs ShowResult.
        gameVideoPlayCtrl.InitPlayMovie("game", "dice", girlBaoDian, false, null, new GameVideoPlayCtrl.OnMovieEnd(() =>
        {
            string videoName = GetDiceVideoNameByResultAndContinueNum(LastDiceResult, ContinueNum_Dice, girlChoose_Dice);
            Debug.Log("curPlayerChoose_Dice:" + (curPlayerChoose_Dice + 1) + "girlChoose_Dice:" + girlChoose_Dice + "结果："+ LastDiceResult + "videoName:" + videoName);
            gameVideoPlayCtrl.InitPlayMovie("game", "dice", videoName, false, new GameVideoPlayCtrl.OnMovieComplete(() => { Debug.Log("complete"); }), new GameVideoPlayCtrl.OnMovieEnd(ShowResult));
        }));
    }

    #endregion
    /// <summary>
    /// 视频播放完毕后弹出选项面板
    /// </summary>
    private void Event_OnMovieEnd()
    {
        // Opens only the current game's panel and clears its highlights. The choice is reset to -1
        // so that Confirm needs a fresh click each round.
        Debug.Log("播放完视频，弹出选项面板");

        switch (curMiniGameType)
        {
            case MiniGameType.JDSTBuGame:

                panel_JDSTBu.SetActive(true);
                panel_Coin.SetActive(false);
                panel_Dice.SetActive(false);

                image_JDSTBuBg[0].gameObject.SetActive(false);
                image_JDSTBuBg[1].gameObject.SetActive(false);
                image_JDSTBuBg[2].gameObject.SetActive(false);

                curPlayerChoose_JDSTBu = -1;
                break;
            case MiniGameType.CoinGame:

                panel_JDSTBu.SetActive(false);
                panel_Coin.SetActive(true);
                panel_Dice.SetActive(false);

                image_CYBBg[0].gameObject.SetActive(false);
                image_CYBBg[1].gameObject.SetActive(false);


                curPlayerChoose_Coin = -1;
                break;
            case MiniGameType.DiceGame:

                panel_JDSTBu.SetActive(false);
                panel_Coin.SetActive(false);
                panel_Dice.SetActive(true);


                Image_DiceBg[0].gameObject.SetActive(false);
                Image_DiceBg[1].gameObject.SetActive(false);
                Image_DiceBg[2].gameObject.SetActive(false);
                Image_DiceBg[3].gameObject.SetActive(false);
                Image_DiceBg[4].gameObject.SetActive(false);
                Image_DiceBg[5].gameObject.SetActive(false);

                curPlayerChoose_Dice = -1;
                break;
            default:
                break;
        }
    }

    public void ShowResult()
    {
        // A win adds the game's reward to SelfInfo.money and records it in RewardCoin; any other
        // result shows "+0". The money reaches the server with the next ChangePlayerInfo call,
        // which PlayAgain and PlayReturn both make.
        string tWinMoneyResult = string.Empty;
        string tResult = string.Empty;

        switch (curMiniGameType)
        {
            case MiniGameType.JDSTBuGame:

                Debug.Log("猜拳结果：" + LastResult);
                if (LastResult == JDSTBuResultEnum.WIN)
                {
                    Debug.Log("猜拳Win获取：" + money_JDSTBu);

                    tResult = "获胜";
                    tWinMoneyResult = "+" + money_JDSTBu;

                    // Credited only here, so a round credits money at most once, when its result
                    // clip ends.
                    PlayerManager.Instance.SelfInfo.money += money_JDSTBu;

                    RewardCoin = money_JDSTBu;
                }
                else if (LastResult == JDSTBuResultEnum.LOSE)
                {
                    Debug.Log("猜拳Lose什么都没获取到");
                    tResult = "失败";
                    tWinMoneyResult = "+0";
                }
                else
                {
                    tResult = "平局";
                    tWinMoneyResult = "+0";
                }
                break;
            case MiniGameType.CoinGame:
                Debug.Log("猜硬币结果：" + LastCoinResult);
                if (LastCoinResult == CoinResultEnum.WIN)
                {
                    Debug.Log("猜硬币Win获取：" + money_Coin);

                    tResult = "获胜";
                    tWinMoneyResult = "+" + money_Coin;

                    PlayerManager.Instance.SelfInfo.money += money_Coin;

                    RewardCoin = money_Coin;
                }
                else if (LastCoinResult == CoinResultEnum.LOSE)
                {
                    Debug.Log("猜硬币Lose什么都没获取到");
                    tResult = "失败";
                    tWinMoneyResult = "+0";
                }
                else
                {
                    tResult = "失败";
                    tWinMoneyResult = "+0";
                }
                break;
            case MiniGameType.DiceGame:
                Debug.Log("猜骰子结果：" + LastDiceResult);
                if (LastDiceResult == DiceResultEnum.WIN)
                {
                    Debug.Log("猜骰子Win获取：" + money_Dice);

                    tResult = "获胜";
                    tWinMoneyResult = "+" + money_Dice;

                    PlayerManager.Instance.SelfInfo.money += money_Dice;

                    RewardCoin = money_Dice;
                }
                else if (LastDiceResult == DiceResultEnum.LOSE)
                {
                    tResult = "失败";
                    Debug.Log("猜骰子Lose什么都没获取到");
                    tWinMoneyResult = "+0";
                }
                else
                {
                    tResult = "失败";
                    tWinMoneyResult = "+0";
                }
                break;
            default:
                break;
        }

        Debug.Log("看看显示不显示返回按钮");

        // Popup texts are set after every branch, so an unknown game type shows two empty strings.
        Panel_PopUp.SetActive(true);
        text_Pop.text = tWinMoneyResult;
        text_Title.text = tResult;
    }

    public void PlayAgain()
    {
        // Cost of replaying the current game. Example: with stamina 25 and staminaD 30, a dice
        // replay fails the check and opens the purchase prompt instead.
        int miniStamina = 0;
        if (curMiniGameType == MiniGameType.JDSTBuGame)
        {
            miniStamina = staminaJ;
        }
        if (curMiniGameType == MiniGameType.CoinGame)
        {
            miniStamina = staminaC;
        }
        if (curMiniGameType == MiniGameType.DiceGame)
        {
            miniStamina = staminaD;
        }

        if (PlayerManager.Instance.playerData.stamina >= miniStamina)
        {
            // Stamina is spent and sent to the server before the restart. SetFirstPlay(false)
            // comes before StartGame so that the replay skips InitTexture.
            PlayerManager.Instance.playerData.stamina -= miniStamina;

            Main.instance.panel_Game.StaminaUIUpdate();
            Main.instance.UpdateTopBar();

            //直接保存到服务器
            Messager.Instance.ChangePlayerInfo(PlayerManager.Instance.SelfInfo, null);
            Main.instance.SetFirstPlay(false);
            StartGame(curMiniGameType);
            Panel_PopUp.SetActive(false);
        }
        else
        {
            // Buying goes through OnYes and declining through OnNo; neither restarts the game, so
            // the player presses PlayAgain again afterwards.
            PopUpManager.instance.ShowPopUp("精力不足", "是否进行购买", new Panel_PopUp.OnYes(OnYes), new Panel_PopUp.OnNo(OnNo));
        }
    }



    public void OnYes()
    {
        // A purchase needs a positive purchase count and enough diamonds. It sets stamina to
        // exactly 100 rather than adding to it, then sends the player info with UpdateStaminaUI as
        // the callback.
        if (PlayerManager.Instance.playerData.staminaBuyCount > 0)
        {
            if (PlayerManager.Instance.playerData.diamond >= Config.TaskBuyStaminaUseDiamond)
            {
                PlayerManager.Instance.playerData.diamond -= Config.TaskBuyStaminaUseDiamond;
                PlayerManager.Instance.playerData.stamina = 100;

                Messager.Instance.ChangePlayerInfo(PlayerManager.Instance.SelfInfo, new DelegateGameNetCallBack(UpdateStaminaUI));
            }
            else
            {
                WarningManager.instance.ShowWarning(WarningManager.WARNING_TYPE_0, StaticText.TIPS_NOT_ENOUGH_DIAMOND);
            }
        }
        else
        {
            WarningManager.instance.ShowWarning(WarningManager.WARNING_TYPE_0, StaticText.TIPS_StaminaBuyCountIsEnough);
        }
    }

    public void OnNo()
    {
    }

    private void UpdateStaminaUI(Header header, string s)
    {
        // The UI is refreshed only when both the header code and the response data are 0; the
        // local default time is also synced from header.time.
        if (header.code == 0)
        {
            ChangePlayerInfoResp res = JsonParser.ToObject<ChangePlayerInfoResp>(s);
            if (res.data == 0)
            {
                DateTimeUtils.instance.initDefaultDateTime(header.time);
                Main.instance.panel_Game.StaminaUIUpdate();
            }
        }
    }

    private void OnGameComplete(Header header, string s)
    {
        // Same success check as UpdateStaminaUI. The money effect plays only when the last round
        // was won, because RewardCoin stays 0 otherwise.
        if (header.code == 0)
        {
            ChangePlayerInfoResp res = JsonParser.ToObject<ChangePlayerInfoResp>(s);
            if (res.data == 0)
            {
                DateTimeUtils.instance.initDefaultDateTime(header.time);

                if (RewardCoin != 0)
                {
                    Main.instance.obj_topBar.ShowMoneyEffect(RewardCoin);
                }
            }
        }
    }

    public void PlayReturn()
    {
        // Setting the first-play flag to true makes the next StartGame apply the backdrop texture
        // again; the final save reports back to OnGameComplete.
        gameObject.SetActive(false);
        Main.instance.SetFirstPlay(true);

        Panel_PopUp.SetActive(false);
        Main.instance.ShowPanelMainMenu();
        Main.instance.ShowPanelGame();

        //直接保存到服务器
        Messager.Instance.ChangePlayerInfo(PlayerManager.Instance.SelfInfo, new DelegateGameNetCallBack(OnGameComplete));
    }



    /// <summary>
    /// 传入长String，将分割为数组， 并随机返回数组的一个String
    /// </summary>
    /// <param name="_data"></param>
    /// <returns></returns>
    private string GetRandomStringByALongString(string _data)
    {
        // Null or empty input returns an empty string. Otherwise the input is split on '|' and one
        // piece is chosen uniformly, since Range excludes length. Example: "a|b|c" returns "a",
        // "b" or "c". Empty pieces such as the middle of "a||b" can be chosen too.
        string[] strs = null;
        int length = 0;
        if (_data != null && !_data.Equals(string.Empty))
        {
            strs = _data.Split('|');
            length = strs.Length;
        }
        if (strs == null)
        {
            return string.Empty;
        }
        return strs[UnityEngine.Random.Range(0, length)];
    }


    public void Event_PlayMovie()
    {
        // Runs when an opening clip reports completion; it hides the three backdrop images, so
        // imageBg needs at least three entries.
        Debug.Log("开始播放？");
        imageBg[0].gameObject.SetActive(false);
        imageBg[1].gameObject.SetActive(false);
        imageBg[2].gameObject.SetActive(false);
    }

    private System.Collections.IEnumerator IE_PlayMovie()
    {
        // A coroutine, so it takes effect only when started through StartCoroutine.
        yield return new WaitForSeconds(0.5f);
        panel_MovieTitle.SetActive(false);
    }

    private void InitTexture(int index)
    {
        // Puts texture2D[index] on every target object, whether it has a MeshRenderer or a
        // RawImage, and skips null entries. The assignment happens only when the texture differs.
        // Reading Renderer.material gives each renderer its own material instance.
        Texture2D tTexture = null;
        GameObject[] tTargetMaterial = null;
        tTexture = texture2D[index];
        tTargetMaterial = gameVideoPlayCtrl.mmt.m_TargetMaterial;

        if (tTargetMaterial != null)
        {
            for (int j = 0; j < tTargetMaterial.Length; j++)
            {
                if (tTargetMaterial[j] == null)
                {
                    continue;
                }
                if (tTargetMaterial[j].GetComponent<MeshRenderer>() != null)
                {
                    if (tTargetMaterial[j].GetComponent<MeshRenderer>().material.mainTexture != tTexture)
                    {
                        tTargetMaterial[j].GetComponent<MeshRenderer>().material.mainTexture = tTexture;
                    }
                }
                if (tTargetMaterial[j].GetComponent<RawImage>() != null)
                {
                    if (tTargetMaterial[j].GetComponent<RawImage>().texture != tTexture)
                    {
                        tTargetMaterial[j].GetComponent<RawImage>().texture = tTexture;
                    }
                }
            }
        }
    }
    #endregion
}
