/*
 * Shows the unlock state of each test story slot on its own list panel, and starts a slot's video
 * once it is playable. Init must be called before Update runs, because it is what allocates
 * girlVideoData: it hides the red points and keeps each slot's first unplayed entry. Update then
 * shows a countdown for locked slots and, once a named slot's time passes, marks it playable and
 * shows its red point. ClickLuoLi, ClickYuJie and ClickNvShen play slots 0, 1 and 2.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class Panel_NewMovieList : MonoBehaviour
{
    /// <summary>
    /// Per-slot UI arrays indexed like girlVideoData; each needs at least as many entries as there
    /// are slots.
    /// </summary>
    public Text[] textGirlVideoTime;
    public Image[] imageRedPointGirl;
    private TestPlayerStoryVideoData[] girlVideoData;
    private int[] girlVideoIndex;
    private bool[] girlVideoCanPlay;
    private NewStoryVideoInfo video;

    //新版福利进度条
    public Image[] imgBarTop;
    void Start()
    {

    }

    /// <summary>
    /// Same countdown and fill as the main menu, with the text prefixed by an unlock label. Minutes
    /// and seconds come from the TimeSpan components, so hours are dropped and seconds are not
    /// padded.
    /// </summary>
    void Update()
    {
        //新版界面福利
        for (int i = 0; i < girlVideoData.Length; i++)
        {
            if (girlVideoData[i].unLockTime > DateTimeUtils.instance.getCurrentDateTimeLong())
            {
                textGirlVideoTime[i].gameObject.SetActive(true);
                //按照距离上次解锁时间计算倒计时
                System.DateTime now = DateTimeUtils.instance.getCurrentDateTime();
                System.DateTime unlockTime = DateTimeUtils.ConvertLongDateTime(girlVideoData[i].unLockTime);
                System.TimeSpan timeLeft = unlockTime - now;
                textGirlVideoTime[i].text = "解锁时间" + timeLeft.Minutes + ":" + timeLeft.Seconds;
                //UI进度条展示
                float _value = (float)(((Main.MOVIETIME * 60) - (((timeLeft.Minutes * 60) + timeLeft.Seconds) * 1)) / (Main.MOVIETIME * 60));
                imgBarTop[i].fillAmount = _value;

            }
            else if (girlVideoData[i].storyVideoName != null)
            {
                //按钮可点击状态
                girlVideoCanPlay[i] = true;
                // The slot stays playable, and its red point lit, until Init rebuilds the arrays
                // and hides the red points again.
                imageRedPointGirl[i].gameObject.SetActive(true);
                textGirlVideoTime[i].gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Rebuilds the slot snapshot from the player's test story data. Each slot keeps its first
    /// entry with isPlay false and that entry's position: played, unplayed, unplayed keeps the
    /// second entry, with girlVideoIndex 1. The final loop only logs each kept entry.
    /// </summary>
    public void Init()
    {
        for (int i = 0; i < imageRedPointGirl.Length; i++)
        {
            imageRedPointGirl[i].gameObject.SetActive(false);
        }
        //新版剧情福利
        int count = PlayerManager.Instance.playerData.testPlayerSotryVideoData.Length;
        girlVideoData = new TestPlayerStoryVideoData[count];
        girlVideoIndex = new int[count];
        girlVideoCanPlay = new bool[count];
        Debug.Log("time : " + DateTimeUtils.ConvertLongDateTime(DateTimeUtils.instance.getCurrentDateTimeLong()));
        for (int i = 0; i < count; i++)
        {
            // A fully played slot keeps this blank entry, so the clicks below never see null; with no
            // story name it never becomes playable.
            girlVideoData[i] = new TestPlayerStoryVideoData();
            for (int j = 0; j < PlayerManager.Instance.playerData.testPlayerSotryVideoData[i].Count; j++)
            {
                if (!PlayerManager.Instance.playerData.testPlayerSotryVideoData[i][j].isPlay)
                {
                    girlVideoData[i] = PlayerManager.Instance.playerData.testPlayerSotryVideoData[i][j];
                    girlVideoIndex[i] = j;
                    girlVideoCanPlay[i] = false;
                    break;
                }

            }
        }

        for (int i = 0; i < girlVideoData.Length; i++)
        {
            Debug.Log("=== " + girlVideoData[i].storyVideoName + " === " + girlVideoData[i].isPlay + " === " + girlVideoData[i].unLockTime);
        }
    }

    #region 点击事件
    /// <summary>
    /// 返回钮
    /// </summary>
    public void OnClick_Back()
    {
        // Returns to the main menu: hides this panel, shows the menu, reinitializes the menu's
        // video controller and refreshes the top bar.
        gameObject.SetActive(false);
        Main.instance.ShowPanelMainMenu();
        Main.instance.panel_newMainMenu.mainMenuMovieCtrl.InitVideoData();
        Main.instance.obj_topBar.UpdateTopBar();
    }

    /// <summary>
    /// Slot 0 opens its video and hides this panel when playable, otherwise warns that the unlock
    /// time has not arrived. ClickYuJie and ClickNvShen do the same for slots 1 and 2, so
    /// girlVideoData needs at least three slots.
    /// </summary>
    public void ClickLuoLi()
    {
        Debug.Log("点击萝莉");

        SoundManager.instance.PlayNewAUD(2, false);
        Debug.Log("" + girlVideoData[0].videoIndex);
        if (girlVideoCanPlay[0])
        {
            video = ToolFunc.searchStoryVideoName(girlVideoData[0].videoIndex);
            Main.instance.ShowPanelMovie(video, Panel_Movie.MOVIE_TYPE_1);

            this.gameObject.SetActive(false);
        }
        else
        {
            WarningManager.instance.ShowWarning(WarningManager.WARNING_TYPE_0, "解锁时间未到，暂时无法观看！");
        }
    }

    //新版入口
    public void ClickYuJie()
    {
        Debug.Log("点击御姐");
        SoundManager.instance.PlayNewAUD(2, false);

        Debug.Log("" + girlVideoData[1].videoIndex);

        if (girlVideoCanPlay[1])
        {
            video = ToolFunc.searchStoryVideoName(girlVideoData[1].videoIndex);
            Main.instance.ShowPanelMovie(video, Panel_Movie.MOVIE_TYPE_1);

            this.gameObject.SetActive(false);
        }
        else
        {
            WarningManager.instance.ShowWarning(WarningManager.WARNING_TYPE_0, "解锁时间未到，暂时无法观看！");
        }
    }

    //新版
    public void ClickNvShen()
    {
        Debug.Log("点击女神");
        SoundManager.instance.PlayNewAUD(2, false);
        if (girlVideoCanPlay[2])
        {
            video = ToolFunc.searchStoryVideoName(girlVideoData[2].videoIndex);
            Main.instance.ShowPanelMovie(video, Panel_Movie.MOVIE_TYPE_1);

            this.gameObject.SetActive(false);
        }
        else
        {
            WarningManager.instance.ShowWarning(WarningManager.WARNING_TYPE_0, "解锁时间未到，暂时无法观看！");
        }

    }
    #endregion
}
