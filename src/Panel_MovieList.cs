/*
 * Runs a sliding panel that lists the player's videos in three tabbed grids, one per heroine id 0,
 * 1 and 2, and downloads each thumbnail's cover image one after another. InitMovieList filters the
 * player's video list by girlID and compares it with the list that tab last showed. Only when the
 * list has changed does it clear the grid, rebuild it through InitMovieListUI and start the first
 * download. InitMovieListUI fills that tab's DownFile list and count. Each completion callback
 * sets the image on the thumbnail its entry names, and Update starts the next download once the
 * current thumbnail reports its image loaded.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using DG.Tweening;

public class Panel_MovieList : MonoBehaviour {


    /// <summary>
    /// Set true by Init and false only when a hide tween from Hide or HideAndClose finishes.
    /// </summary>
    public bool isOpen;
    /// <summary>
    /// Instantiated once per video; it must carry a Pfb_Movie_Thumbnail component, which
    /// InitMovieListUI reads with GetComponent.
    /// </summary>
    public GameObject pfb_movie_thumbnail;

    /// <summary>
    /// Each tab has a scroll view and a content Transform that receives the thumbnails and is
    /// resized to fit their rows.
    /// </summary>
    public ScrollRect sr_movie0;
    public Transform tr_addMovie0;

    public ScrollRect sr_movie1;
    public Transform tr_addMovie1;

    public ScrollRect sr_movie2;
    public Transform tr_addMovie2;



    /// <summary>
    /// Init tweens Image_Bg from StartPosition to EndPosition, and both hide paths tween it back.
    /// </summary>
    public Transform StartPosition;
    public Transform EndPosition;
    public GameObject Image_Bg;


    /// <summary>
    /// Tab highlight objects indexed by girl id, so at least three are needed.
    /// </summary>
    public GameObject[] image_down;

    /// <summary>
    /// Thumbnails per tab, indexed by position in that tab's filtered list. ClearAllItem sets them
    /// to null, and InitMovieListUI only builds a grid while the array is null.
    /// </summary>
    private Pfb_Movie_Thumbnail[] go_movie_item0;
    private Pfb_Movie_Thumbnail[] go_movie_item1;
    private Pfb_Movie_Thumbnail[] go_movie_item2;

    /// <summary>
    /// Last filtered list shown in each tab, compared by ToolFunc.EqualList to decide whether a
    /// rebuild is needed.
    /// </summary>
    List<PlayerVideoItemData> playerVideoItemDataGirl0 = new List<PlayerVideoItemData>();
    List<PlayerVideoItemData> playerVideoItemDataGirl1 = new List<PlayerVideoItemData>();
    List<PlayerVideoItemData> playerVideoItemDataGirl2 = new List<PlayerVideoItemData>();

    /// <summary>
    /// Download queue per tab. downIndex is the entry currently being fetched and downMaxIndex is
    /// the number queued; with 3 files, entries 0, 1 and 2 are fetched in turn, and Update stops
    /// advancing at 2 because 2 &lt; 3 - 1 fails.
    /// </summary>
    public List<DownFile> downFileList0;
    public int downIndex0 = 0;
    public int downMaxIndex0 = 0;
    public List<DownFile> downFileList1;
    public int downIndex1 = 0;
    public int downMaxIndex1 = 0;
    public List<DownFile> downFileList2;
    public int downIndex2 = 0;
    public int downMaxIndex2 = 0;

    public Text text0;
    public Text text1;
    public Text text2;

    static DG.Tweening.TweenCallback hf;

    /// <summary>
    /// Grid layout: ITEM_Y is the gap above and between rows, ITEM_H is one row's height, and rows
    /// hold ITEM_COL_NUM thumbnails.
    /// </summary>
    int ITEM_Y = 85;
    int ITEM_H = 255;
    int ITEM_COL_NUM = 2;


    private int curGirlId=0;

    /// <summary>
    /// Stored by Hide and invoked once its slide-out tween ends.
    /// </summary>
    public delegate void OnHideComplete();
    public OnHideComplete onHideComplete;




    // Use this for initialization
    void Start () {
	}
	
	// Update is called once per frame
	void Update () {


        // Moves on to the next cover only after the thumbnail for the current entry reports
        // loadImageOK, so covers download strictly one at a time in list order. Entry k belongs to
        // thumbnail k because both are built in the same loop.
        if (downIndex0 < downMaxIndex0 - 1 && go_movie_item0[downIndex0].loadImageOK)
        {
            downIndex0++;
            // OnDown receives progress and ignores it; the per-tab completion callback applies the
            // image.
            DownManager.instance.InitDown(downFileList0[downIndex0].downUrl, downFileList0[downIndex0].downFolder, downFileList0[downIndex0].downFileName, OnDown, OnDownOneComplete0);
        }
        if (downIndex1 < downMaxIndex1 - 1 && go_movie_item1[downIndex1].loadImageOK)
        {
            downIndex1++;
            DownManager.instance.InitDown(downFileList1[downIndex1].downUrl, downFileList1[downIndex1].downFolder, downFileList1[downIndex1].downFileName, OnDown, OnDownOneComplete1);
        }
        if (downIndex2 < downMaxIndex2 - 1 && go_movie_item2[downIndex2].loadImageOK)
        {
            downIndex2++;
            DownManager.instance.InitDown(downFileList2[downIndex2].downUrl, downFileList2[downIndex2].downFolder, downFileList2[downIndex2].downFileName, OnDown, OnDownOneComplete2);
        }
    }

    public void Init()
    {
        isOpen = true;
        // The panel is snapped to StartPosition before tweening, so the slide always starts from
        // the same place. SetUpdate(true) makes the DOTween tween ignore Time.timeScale.
        Image_Bg.transform.position = StartPosition.position;
        Image_Bg.transform.DOMove(EndPosition.transform.position, Config.GameInitTime).SetUpdate(true).SetEase(DG.Tweening.Ease.OutCubic).OnStepComplete(()=> {

        });
        // Every open shows tab 0.
        InitMovieList(0);
        
    }


    /// <summary>
    /// The callback is kept in a field and run from the tween's completion, after the panel is
    /// deactivated and the main menu backgrounds are hidden.
    /// </summary>
    public void Hide(OnHideComplete ohc=null)
    {
        onHideComplete = ohc;
        Image_Bg.transform.position = EndPosition.position;
        Image_Bg.transform.DOMove(StartPosition.transform.position, Config.GameHideTime).SetUpdate(true).SetEase(DG.Tweening.Ease.OutCubic).OnStepComplete(() => {
            this.gameObject.SetActive(false);
            isOpen = false;

            Main.instance.panel_newMainMenu.AllImageBgHide();

            if (onHideComplete != null)
                onHideComplete();
        });
    }
    /// <summary>
    /// Plays sound 1 and then runs the same slide-out as Hide, but it neither sets nor calls
    /// onHideComplete.
    /// </summary>
    public void HideAndClose()
    {
        SoundManager.instance.PlayNewAUD(1);
        Image_Bg.transform.position = EndPosition.position;
        Image_Bg.transform.DOMove(StartPosition.transform.position, Config.GameHideTime).SetUpdate(true).SetEase(DG.Tweening.Ease.OutCubic).OnStepComplete(() => {
            this.gameObject.SetActive(false);
            isOpen = false;

            Main.instance.panel_newMainMenu.AllImageBgHide();
        });
    }

    /// <summary>
    /// Shows one heroine's tab (0, 1 or 2) and hides the other two, then rebuilds that grid only
    /// when its video list has changed. Any other id changes nothing. The download counters are
    /// reset only for a rebuild, so a list that has not changed goes on with its cover downloads.
    /// </summary>
    public void InitMovieList(int girlId)
    {
        // The source list is read fresh on each call, so changes to the player's videos show on
        // the next tab switch.
        List<PlayerVideoItemData> playerVideoItemData = PlayerManager.Instance.playerData.playerVideo;

        if (girlId == 0)
        {
            image_down[0].SetActive(true);
            image_down[1].SetActive(false);
            image_down[2].SetActive(false);

            sr_movie0.gameObject.SetActive(true);
            sr_movie1.gameObject.SetActive(false);
            sr_movie2.gameObject.SetActive(false);

            List<PlayerVideoItemData> targetGirl0 = new List<PlayerVideoItemData>();
            for (int i = 0; i < playerVideoItemData.Count; i++)
            {
                if (playerVideoItemData[i].girlID == 0)
                    targetGirl0.Add(playerVideoItemData[i]);
            }
            // With no videos, only the placeholder text is shown. The old grid, stored list and
            // download state for this tab are left as they were.
            if (targetGirl0.Count == 0)
            {
                text0.gameObject.SetActive(true);
            }
            else
            {
                text0.gameObject.SetActive(false);

                //判断下是否和现在的一样，如果是，就直接显示，不用刷新，直接跳过
                if (ToolFunc.EqualList(playerVideoItemDataGirl0, targetGirl0))
                {
                    // Even when the list is unchanged, the shared ToolFunc.staticSR is pointed at
                    // this tab before returning.
                    ToolFunc.staticSR = sr_movie0;
                    return;
                }
                playerVideoItemDataGirl0 = targetGirl0;
                

                // The queue must be new and its counters zeroed before InitMovieListUI, because
                // that method appends to downFileList0 and counts into downMaxIndex0.
                downFileList0 = new List<DownFile>();
                downIndex0 = 0;
                downMaxIndex0 = 0;
                // ClearAllItem nulls the thumbnail array, which InitMovieListUI requires before it
                // will build anything.
                ClearAllItem(girlId);
                InitMovieListUI(girlId, targetGirl0);
                // Only the first download is started here; Update chains the rest.
                if (downMaxIndex0 > 0)
                {
                    DownManager.instance.InitDown(downFileList0[downIndex0].downUrl, downFileList0[downIndex0].downFolder, downFileList0[downIndex0].downFileName, OnDown, OnDownOneComplete0);
                }
            }


        }
        if (girlId == 1)
        {
            image_down[0].SetActive(false);
            image_down[1].SetActive(true);
            image_down[2].SetActive(false);

            sr_movie0.gameObject.SetActive(false);
            sr_movie1.gameObject.SetActive(true);
            sr_movie2.gameObject.SetActive(false);

            List<PlayerVideoItemData> targetGirl1 = new List<PlayerVideoItemData>();
            for (int i = 0; i < playerVideoItemData.Count; i++)
            {
                if (playerVideoItemData[i].girlID == 1)
                    targetGirl1.Add(playerVideoItemData[i]);
            }
            if (targetGirl1.Count == 0)
            {
                text1.gameObject.SetActive(true);
            }
            else
            {
                text1.gameObject.SetActive(false);

                //判断下是否和现在的一样，如果是，就直接显示，不用刷新，直接跳过
                if (ToolFunc.EqualList(playerVideoItemDataGirl1, targetGirl1))
                {
                    ToolFunc.staticSR = sr_movie1;
                    return;
                }
                playerVideoItemDataGirl1 = targetGirl1;

                downFileList1 = new List<DownFile>();
                downIndex1 = 0;
                downMaxIndex1 = 0;
                ClearAllItem(girlId);
                InitMovieListUI(girlId, targetGirl1);
                if (downMaxIndex1 > 0)
                {
                    DownManager.instance.InitDown(downFileList1[downIndex1].downUrl, downFileList1[downIndex1].downFolder, downFileList1[downIndex1].downFileName, OnDown, OnDownOneComplete1);
                }
            }
        }
        if (girlId == 2)
        {
            image_down[0].SetActive(false);
            image_down[1].SetActive(false);
            image_down[2].SetActive(true);

            sr_movie0.gameObject.SetActive(false);
            sr_movie1.gameObject.SetActive(false);
            sr_movie2.gameObject.SetActive(true);

            List<PlayerVideoItemData> targetGirl2 = new List<PlayerVideoItemData>();
            for (int i = 0; i < playerVideoItemData.Count; i++)
            {
                if (playerVideoItemData[i].girlID == 2)
                    targetGirl2.Add(playerVideoItemData[i]);
            }
            if (targetGirl2.Count == 0)
            {
                text2.gameObject.SetActive(true);
            }
            else
            {
                text2.gameObject.SetActive(false);

                //判断下是否和现在的一样，如果是，就直接显示，不用刷新，直接跳过
                if (ToolFunc.EqualList(playerVideoItemDataGirl2, targetGirl2))
                {
                    ToolFunc.staticSR = sr_movie2;
                    return;
                }
                playerVideoItemDataGirl2 = targetGirl2;

                downFileList2 = new List<DownFile>();
                downIndex2 = 0;
                downMaxIndex2 = 0;
                ClearAllItem(girlId);
                InitMovieListUI(girlId, targetGirl2);
                if (downMaxIndex2 > 0)
                {
                    DownManager.instance.InitDown(downFileList2[downIndex2].downUrl, downFileList2[downIndex2].downFolder, downFileList2[downIndex2].downFileName, OnDown, OnDownOneComplete2);
                }
            }
        }


    }


    /// <summary>
    /// Progress callback for DownManager; progress is not shown.
    /// </summary>
    public void OnDown(string _s, float _f)
    {
    }
    /// <summary>
    /// Reads the entry at downIndex0, the one Update or InitMovieList last started, and hands its
    /// local path to the thumbnail whose position that entry's downIndex records.
    /// </summary>
    public void OnDownOneComplete0()
    {
        //当前下载完成了
        Debug.Log("OnDownOneComplete0 " + downIndex0 + " downMaxIndex " + downMaxIndex0);

        // downFolder already begins with "/", so a folder "/a/b" and name "c.jpg" give
        // persistentDataPath + "/a/b/c.jpg".
        string iconPath = Application.persistentDataPath + downFileList0[downIndex0].downFolder + "/" + downFileList0[downIndex0].downFileName;
        go_movie_item0[downFileList0[downIndex0].downIndex].SetImage(iconPath);

    }
    public void OnDownOneComplete1()
    {
        //当前下载完成了
        Debug.Log("OnDownOneComplete1 " + downIndex1 + " downMaxIndex " + downMaxIndex1);

        string iconPath = Application.persistentDataPath + downFileList1[downIndex1].downFolder + "/" + downFileList1[downIndex1].downFileName;
        go_movie_item1[downFileList1[downIndex1].downIndex].SetImage(iconPath);

    }
    public void OnDownOneComplete2()
    {
        //当前下载完成了
        Debug.Log("OnDownOneComplete2 " + downIndex2 + " downMaxIndex " + downMaxIndex2);

        string iconPath = Application.persistentDataPath + downFileList2[downIndex2].downFolder + "/" + downFileList2[downIndex2].downFileName;
        go_movie_item2[downFileList2[downIndex2].downIndex].SetImage(iconPath);

    }
    /// <summary>
    /// Unity defers Destroy until the end of the frame, so childCount does not shrink during the
    /// loop and every child is reached.
    /// </summary>
    public void ClearAllItem(int girlId)
    {
        if (girlId == 0)
        {
            for (int i = 0; i < tr_addMovie0.transform.childCount; i++)
            {
                GameObject goItem = tr_addMovie0.transform.GetChild(i).gameObject;
                Destroy(goItem);
            }
            // Nulling the array makes the next InitMovieListUI for this tab build a fresh grid.
            go_movie_item0 = null;
        }
        if (girlId == 1)
        {
            for (int i = 0; i < tr_addMovie1.transform.childCount; i++)
            {
                GameObject goItem = tr_addMovie1.transform.GetChild(i).gameObject;
                Destroy(goItem);
            }
            go_movie_item1 = null;
        }
        if (girlId == 2)
        {
            for (int i = 0; i < tr_addMovie2.transform.childCount; i++)
            {
                GameObject goItem = tr_addMovie2.transform.GetChild(i).gameObject;
                Destroy(goItem);
            }
            go_movie_item2 = null;
        }

    }
    /// <summary>
    /// Builds a tab's grid only when its thumbnail array is null. Otherwise it just points
    /// ToolFunc.staticSR at that tab's scroll view. The caller must already have created that tab's
    /// downFileList.
    /// </summary>
    public void InitMovieListUI(int girlId, List<PlayerVideoItemData> _data)
    {
        if (girlId == 0)
        {
            int itemCount = _data.Count;
            downMaxIndex0 = 0;

            if (go_movie_item0 == null)
            {
                go_movie_item0 = new Pfb_Movie_Thumbnail[itemCount];

                RectTransform goRect = tr_addMovie0.transform.GetComponent<RectTransform>();
                float x = goRect.sizeDelta.x;
                // Rows are the ceiling of items over columns. For 5 items, 5 % 2 = 1, giving 2 + 1
                // = 3 rows and a content height of 85 + (255 + 85) * 3 = 1105.
                int rowNum = itemCount % ITEM_COL_NUM == 0 ? itemCount / ITEM_COL_NUM : itemCount / ITEM_COL_NUM + 1;
                float y = ITEM_Y + (ITEM_H + ITEM_Y) * rowNum;
                goRect.sizeDelta = new Vector2(x, y);

                for (int i = 0; i < go_movie_item0.Length; i++)
                {
                    GameObject go = GameObject.Instantiate(pfb_movie_thumbnail);
                    go_movie_item0[i] = go.GetComponent<Pfb_Movie_Thumbnail>();
                    ToolFunc.AddChild(go.transform, tr_addMovie0);

                    go.name = "Pfb_MovieList_Item" + i;

                    // The video's story entry supplies the url, stage and cover values that form
                    // the cover's download path.
                    NewStoryVideoInfo newStoryVideoInfo = ToolFunc.searchStoryVideoName(_data[i].videoName);
                    go_movie_item0[i].InitData(_data[i], newStoryVideoInfo, i);


                    DownFile file = new DownFile();

                    // downIndex records which thumbnail this file belongs to, which the completion
                    // callback uses to find it.
                    file.downIndex = i;
                    file.downUrl = Config.downLoadURL;
                    file.downFolder = "/"+ newStoryVideoInfo.url + "/" + newStoryVideoInfo.stage;
                    file.downFileName = newStoryVideoInfo.cover + ".jpg";

                    // One file is queued per video, so downMaxIndex0 ends equal to itemCount.
                    downMaxIndex0++;

                    this.downFileList0.Add(file);
                    // Registers the item with the scroll view; clicks come back to
                    // OnClick_MovieListItem with index i.
                    ToolFunc.setScrollRectItem(go, sr_movie0, i, OnClick_MovieListItem);
                }
            }
            else
            {
                ToolFunc.staticSR = sr_movie0;
            }
        }
        if (girlId == 1)
        {
            int itemCount = _data.Count;
            downMaxIndex1 = 0;

            if (go_movie_item1 == null)
            {
                go_movie_item1 = new Pfb_Movie_Thumbnail[itemCount];

                RectTransform goRect = tr_addMovie1.transform.GetComponent<RectTransform>();
                float x = goRect.sizeDelta.x;
                int rowNum = itemCount % ITEM_COL_NUM == 0 ? itemCount / ITEM_COL_NUM : itemCount / ITEM_COL_NUM + 1;
                float y = ITEM_Y + (ITEM_H + ITEM_Y) * rowNum;
                goRect.sizeDelta = new Vector2(x, y);

                for (int i = 0; i < go_movie_item1.Length; i++)
                {
                    GameObject go = GameObject.Instantiate(pfb_movie_thumbnail);
                    go_movie_item1[i] = go.GetComponent<Pfb_Movie_Thumbnail>();
                    ToolFunc.AddChild(go.transform, tr_addMovie1);

                    go.name = "Pfb_MovieList_Item" + i;

                    NewStoryVideoInfo newStoryVideoInfo = ToolFunc.searchStoryVideoName(_data[i].videoName);

                    go_movie_item1[i].InitData(_data[i], newStoryVideoInfo, i);


                    DownFile file = new DownFile();

                    file.downIndex = i;
                    file.downUrl = Config.downLoadURL;
                    file.downFolder = "/" + newStoryVideoInfo.url + "/" + newStoryVideoInfo.stage;
                    file.downFileName = newStoryVideoInfo.cover + ".jpg";

                    downMaxIndex1++;

                    this.downFileList1.Add(file);
                    ToolFunc.setScrollRectItem(go, sr_movie1, i, OnClick_MovieListItem);
                }
            }
            else
            {
                ToolFunc.staticSR = sr_movie1;
            }
        }
        if (girlId == 2)
        {
            int itemCount = _data.Count;
            downMaxIndex2 = 0;

            if (go_movie_item2 == null)
            {
                go_movie_item2 = new Pfb_Movie_Thumbnail[itemCount];

                RectTransform goRect = tr_addMovie2.transform.GetComponent<RectTransform>();
                float x = goRect.sizeDelta.x;
                int rowNum = itemCount % ITEM_COL_NUM == 0 ? itemCount / ITEM_COL_NUM : itemCount / ITEM_COL_NUM + 1;
                float y = ITEM_Y + (ITEM_H + ITEM_Y) * rowNum;
                goRect.sizeDelta = new Vector2(x, y);

                for (int i = 0; i < go_movie_item2.Length; i++)
                {
                    GameObject go = GameObject.Instantiate(pfb_movie_thumbnail);
                    go_movie_item2[i] = go.GetComponent<Pfb_Movie_Thumbnail>();
                    ToolFunc.AddChild(go.transform, tr_addMovie2);

                    go.name = "Pfb_MovieList_Item" + i;

                    NewStoryVideoInfo newStoryVideoInfo = ToolFunc.searchStoryVideoName(_data[i].videoName);

                    go_movie_item2[i].InitData(_data[i], newStoryVideoInfo, i);

                    DownFile file = new DownFile();

                    file.downIndex = i;
                    file.downUrl = Config.downLoadURL;
                    file.downFolder = "/" + newStoryVideoInfo.url + "/" + newStoryVideoInfo.stage;
                    file.downFileName = newStoryVideoInfo.cover + ".jpg";

                    downMaxIndex2++;

                    this.downFileList2.Add(file);
                    ToolFunc.setScrollRectItem(go, sr_movie2, i, OnClick_MovieListItem);
                }
            }
            else
            {
                ToolFunc.staticSR = sr_movie2;
            }
        }
    }

    /// <summary>
    /// Returns a new list holding the entries whose girlID matches. Null or empty input gives an
    /// empty list, never null.
    /// </summary>
    List<PlayerVideoItemData> GetPlayerVoideoItemDataByGirlId(List<PlayerVideoItemData> _data, int girlId)
    {
        List<PlayerVideoItemData> rs = new List<PlayerVideoItemData>();
        if (_data != null && _data.Count > 0)
        {
            for (int i = 0; i < _data.Count; i++)
            {
                if (_data[i].girlID == girlId)
                    rs.Add(_data[i]);
            }
        }

        return rs;
    }

    /// <summary>
    /// Item clicks are only logged.
    /// </summary>
    public void  OnClick_MovieListItem(int i)
    {
        Debug.Log("OnClick_MovieListItem " + i);
    }

    /// <summary>
    /// Stops all downloads and hides the panel at once, without the slide tween.
    /// </summary>
    public void OnClick_Back()
    {
        DownManager.instance.StopAll();
        this.gameObject.SetActive(false);
        // During the tutorial at main progress 110, the back button moves on to sub-progress 1,
        // fires the introduce panel's click and sets main progress to 115 instead of returning to
        // the main menu.
        if (Main.instance.panel_newMainMenu.isTutorial && Main.instance.gameMainProgress==110)
        {
            Main.instance.gameSubProgress = 1;
            Main.instance.panel_introduce.Event_PointerClick();
            Main.instance.SetGameMainProgress(115);
            
        }
        else
        {
            Main.instance.ShowPanelMainMenu();
        }
    }





}
