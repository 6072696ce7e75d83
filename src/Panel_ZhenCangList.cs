/*
 * A sliding collection panel. Init tweens the background in, reselects the current character tab
 * and shows the category choice list. ClickChooseList builds one of three scroll lists (video,
 * photo or voice) from the character's table rows merged with the player's purchase records. It
 * queues one download per item and starts the first one. Update then moves through the queue one
 * item at a time, and OnDownOneComplete hands each finished file to its item. downFileList,
 * downIndex, downMaxIndex and the three download flags are shared state that every list switch
 * resets. Hide and HideAndClose tween the panel out and deactivate it.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Panel_ZhenCangList : MonoBehaviour
{
    /// <summary>
    /// Set true by Init and false only when a hide tween finishes.
    /// </summary>
    public bool isOpen = false;
    /// <summary>
    /// Image_Bg is placed at StartPosition and tweened to EndPosition when opening, and tweened
    /// back the other way when hiding.
    /// </summary>
    public Transform StartPosition;
    public Transform EndPosition;
    public ScrollRect ScrollView_Video;
    public ScrollRect ScrollView_Photo;
    public ScrollRect ScrollView_Voice;
    public GameObject ScrollView_Video_Content;
    public GameObject ScrollView_Photo_Content;
    public GameObject ScrollView_Voice_Content;
    public GameObject Image_Bg;
    /// <summary>
    /// Indexed by tab id 0 to 2. ClickTab activates exactly one of the first three entries.
    /// </summary>
    public GameObject[] image_Down;

    public GameObject ChooseList;
    public GameObject Tab_Loli;
    public GameObject Tab_YuJie;
    public GameObject Tab_NvShen;
    public GameObject Collections_package;
    public GameObject ReturnButton;
    public Image Image_Video;
    public Image Image_Photo;
    public Image Image_Voice;
    public Text Text_Video;
    public Text Text_Photo;
    public Text Text_Voice;
    /// <summary>
    /// InitChooseList reads three consecutive sprites per character, at girlID*3 to girlID*3+2, so
    /// ids 0 to 2 need nine entries. For example, girlID 1 uses entries 3, 4 and 5.
    /// </summary>
    public Sprite[] ChooseSprite;

    public GameObject Prefab_Video;
    public GameObject Prefab_Photo;
    public GameObject Prefab_Voice;

    /// <summary>
    /// Starts at 0, so the first Init opens the first tab. It keeps its value across later opens.
    /// </summary>
    int curGirlID;
    /// <summary>
    /// 0 is video, 1 is photo and 2 is voice, matching the type value that GetDataByExcelAndServer
    /// filters on.
    /// </summary>
    int curChooseID;

    /// <summary>
    /// Rebuilt by the matching InitScrollView method. Element i belongs to the downFileList entry
    /// whose downIndex is i.
    /// </summary>
    public Prefab_VideoScript[] prefab_VideoScript;
    public Prefab_PhotoScript[] prefab_PhotoScript;
    public Prefab_VoiceScript[] prefab_VoiceScript;

    /// <summary>
    /// Download queue for the active list. downIndex is the entry being downloaded, and
    /// downMaxIndex is the number of entries queued.
    /// </summary>
    public List<DownFile> downFileList = new List<DownFile>();
    public int downIndex;
    public int downMaxIndex;

    private int playerPhotoListIndex;//当前选择的查看珍藏图片

    /// <summary>
    /// Callback type for Hide. It runs after the panel is deactivated.
    /// </summary>
    public delegate void OnHideComplete();
    public OnHideComplete onHideComplete = null;

    /// <summary>
    /// ClickChooseList sets one of these true and the other two false. The true one picks which
    /// item array Update and OnDownOneComplete read.
    /// </summary>
    private bool DownLoadVideo = false;
    private bool DownloadPhoto = false;
    private bool DownloadVoice = false;

    /// <summary>
    /// Each frame, if another entry remains after the current one, checks whether the active list's
    /// item at downIndex has reported loadImageOK. If it has, advances to the next entry and starts
    /// its download. Example with three items: ClickChooseList starts entry 0; once item 0 is
    /// ready, entry 1 starts; once item 1 is ready, entry 2 starts. Then the check 2 &lt; 2 fails
    /// and the queue stops.
    /// </summary>
    private void Update()
    {
        // The -1 keeps the incremented downIndex inside downFileList.
        if (downIndex < downMaxIndex -1)
        {
            if(DownLoadVideo)
            {
                if (prefab_VideoScript[downIndex].loadImageOK)
                {
                    downIndex++;
                    // Later downloads pass true as the last argument, while the first download,
                    // started by ClickChooseList, passes false.
                    DownManager.instance.InitDown(downFileList[downIndex].downUrl, downFileList[downIndex].downFolder, downFileList[downIndex].downFileName, OnDown, OnDownOneComplete, true);
                }
            }
            if (DownloadPhoto)
            {
                if (prefab_PhotoScript[downIndex].loadImageOK)
                {
                    downIndex++;
                    DownManager.instance.InitDown(downFileList[downIndex].downUrl, downFileList[downIndex].downFolder, downFileList[downIndex].downFileName, OnDown, OnDownOneComplete, true);
                }
            }
            if (DownloadVoice)
            {
                if (prefab_VoiceScript[downIndex].loadImageOK)
                {
                    downIndex++;
                    DownManager.instance.InitDown(downFileList[downIndex].downUrl, downFileList[downIndex].downFolder, downFileList[downIndex].downFileName, OnDown, OnDownOneComplete, true);
                }
            }
        }
    }


    // 下載中：下載進度回呼
    public void OnDown(string _s,float _f)
    {
    }

    /// <summary>
    /// Hands the finished file to the item that the entry's own downIndex points at. Only the list
    /// whose flag is set receives it; DownManager calls back for the last file asked for only.
    /// </summary>
    public void OnDownOneComplete()
    {
        // A download left from a list that was switched for an empty one has no item here.
        if (downIndex >= downFileList.Count)
            return;
        Debug.Log("OnDownOneComplete " + downIndex + " downIndex " + downFileList[downIndex].downIndex + " downMaxIndex " + downMaxIndex);
        string fileName = string.Empty;
        // The folder already starts with "/". For example, folder "/a/1" and name "x.jpg" give
        // persistentDataPath + "/a/1/x.jpg".
        fileName = Application.persistentDataPath + downFileList[downIndex].downFolder + "/" + downFileList[downIndex].downFileName;
        if(DownloadPhoto)
        {
            // Entries are built in list order with downIndex set to i, so this item is also the
            // one at position downIndex.
            prefab_PhotoScript[downFileList[downIndex].downIndex].SetImage(fileName);
        }
        if (DownloadVoice)
        {
            prefab_VoiceScript[downFileList[downIndex].downIndex].SetImage(fileName);
        }
        if (DownLoadVideo)
        {
            prefab_VideoScript[downFileList[downIndex].downIndex].SetImage(fileName);
        }


    }

    public void Init()
    {
        isOpen = true;
        Image_Bg.transform.position = StartPosition.position;
        // SetUpdate(true) runs the tween on unscaled time, so it still plays when Time.timeScale
        // is 0.
        Tweener t = Image_Bg.transform.DOMove(EndPosition.transform.position, Config.GameInitTime);
        t.SetUpdate(true);
        t.SetEase(Ease.OutQuart);
        t.OnStepComplete(delegate
            {
                
            });

        // Reselects the stored tab, which refreshes its sprites, highlight and package offer and
        // plays the tab sound. ClickReturn then brings back all three tabs and the choice list,
        // and hides every scroll view.
        ClickTab(curGirlID);
        ClickReturn();

    }

    void InitChooseList(int girlID)
    {
        // Stored even for an unknown id, which leaves the sprites and texts unchanged.
        curGirlID = girlID;

        switch (girlID)
        {
            case 0://萝莉
                Image_Video.sprite = ChooseSprite[0];
                Image_Photo.sprite = ChooseSprite[1];
                Image_Voice.sprite = ChooseSprite[2];
                Text_Video.text = "珍藏视频";
                Text_Photo.text = "珍藏相册";
                Text_Voice.text = "珍藏语音";
                break;
            case 1://御姐
                Image_Video.sprite = ChooseSprite[3];
                Image_Photo.sprite = ChooseSprite[4];
                Image_Voice.sprite = ChooseSprite[5];
                Text_Video.text = "珍藏视频";
                Text_Photo.text = "珍藏相册";
                Text_Voice.text = "珍藏语音";
                break;
            case 2://女神
                Image_Video.sprite = ChooseSprite[6];
                Image_Photo.sprite = ChooseSprite[7];
                Image_Voice.sprite = ChooseSprite[8];
                Text_Video.text = "珍藏视频";
                Text_Photo.text = "珍藏相册";
                Text_Voice.text = "珍藏语音";
                break;
            default:
                break;

        }
    }

    public void Hide(OnHideComplete ohc = null)
    {
        // Stored in a field so the completion delegate below can read it.
        onHideComplete = ohc;
        Image_Bg.transform.position = EndPosition.position;
        Tweener t = Image_Bg.transform.DOMove(StartPosition.transform.position, Config.GameHideTime);
        t.SetUpdate(true);
        t.SetEase(Ease.OutQuart);
        // With the default single loop, OnStepComplete fires once, when the panel reaches
        // StartPosition.
        t.OnStepComplete(delegate
        {
            gameObject.SetActive(false);
            isOpen = false;
            Main.instance.panel_newMainMenu.AllImageBgHide();
            if (onHideComplete != null)
            {
                onHideComplete();
            }
        });

    }

    /// <summary>
    /// Same slide-out as Hide, but it stops the download sound, plays sound 1 and calls no
    /// callback. It also leaves onHideComplete as it was.
    /// </summary>
    public void HideAndClose()
    {
        SoundManager.instance.StopDownSound();

        SoundManager.instance.PlayNewAUD(1);
        Image_Bg.transform.position = EndPosition.position;
        Tweener t = Image_Bg.transform.DOMove(StartPosition.transform.position, Config.GameHideTime);
        t.SetUpdate(true);
        t.SetEase(Ease.OutQuart);
        t.OnStepComplete(delegate
        {
            gameObject.SetActive(false);
            isOpen = false;
            Main.instance.panel_newMainMenu.AllImageBgHide();
        });
    }

    /// <summary>
    /// For each known id, shows Collections_package when the player's collection value for that
    /// character is 0 and hides it otherwise. It then highlights the tab and fills the choice list.
    /// Any other id does nothing.
    /// </summary>
    public void ClickTab(int id)
    {
        switch (id)
        {
            case 0://萝莉
                Debug.Log("萝莉");
                if (PlayerManager.Instance.playerData.jia_jia_Collections == 0)
                {
                    Collections_package.gameObject.SetActive(true);
                }
                else
                {
                    Collections_package.gameObject.SetActive(false);
                }
                SoundManager.instance.PlayNewAUD(2);
                image_Down[0].SetActive(true);
                image_Down[1].SetActive(false);
                image_Down[2].SetActive(false);

                InitChooseList(0);
                break;
            case 1://御姐
                Debug.Log("御姐");
                if (PlayerManager.Instance.playerData.na_mei_Collections == 0)
                {
                    Collections_package.gameObject.SetActive(true);
                }
                else
                {
                    Collections_package.gameObject.SetActive(false);
                }
                SoundManager.instance.PlayNewAUD(2);
                image_Down[0].SetActive(false);
                image_Down[1].SetActive(true);
                image_Down[2].SetActive(false);

                InitChooseList(1);
                break;
            case 2://女神
                Debug.Log("女神");
                if (PlayerManager.Instance.playerData.si_nuo_Collections == 0)
                {
                    Collections_package.gameObject.SetActive(true);
                }
                else
                {
                    Collections_package.gameObject.SetActive(false);
                }
                SoundManager.instance.PlayNewAUD(2);
                image_Down[0].SetActive(false);
                image_Down[1].SetActive(false);
                image_Down[2].SetActive(true);

                InitChooseList(2);
                break;
            default:
                break;
        }

    }

    /// <summary>
    /// Order matters here. TabReturn collapses the tabs and empties the queue, then the chosen
    /// InitScrollView method refills it, and only then is downFileList[0] read to start the first
    /// download.
    /// </summary>
    public void ClickChooseList(int id)
    {
        SoundManager.instance.PlayNewAUD(2);
        ChooseList.SetActive(false);
        TabReturn(curGirlID);
        curChooseID = id;
        Debug.Log("当前girlID：" + curGirlID + "当前选项ID：" + curChooseID);
        if (curChooseID == 0)
        {
            downFileList = new List<DownFile>();
            downIndex = 0;
            downMaxIndex = 0;
            ScrollView_Video.gameObject.SetActive(true);
            ScrollView_Photo.gameObject.SetActive(false);
            ScrollView_Voice.gameObject.SetActive(false);
            InitScrollView_Video(curGirlID);
            DownLoadVideo = true;
            DownloadPhoto = false;
            DownloadVoice = false;
           
            // An empty list leaves downMaxIndex at 0, so downFileList[0] is never read and Update
            // stays idle.
            if (downMaxIndex > 0)
            {
                DownManager.instance.InitDown(downFileList[downIndex].downUrl, downFileList[downIndex].downFolder, downFileList[downIndex].downFileName, OnDown, OnDownOneComplete, false);
            }

        }
        if (curChooseID == 1)
        {
            downFileList = new List<DownFile>();
            downIndex = 0;
            downMaxIndex = 0;
            ScrollView_Video.gameObject.SetActive(false);
            ScrollView_Photo.gameObject.SetActive(true);
            ScrollView_Voice.gameObject.SetActive(false);
            InitScrollView_Photo(curGirlID);
            DownLoadVideo = false;
            DownloadPhoto = true;
            DownloadVoice = false;
            if(downMaxIndex>0)
            {
                DownManager.instance.InitDown(downFileList[downIndex].downUrl, downFileList[downIndex].downFolder, downFileList[downIndex].downFileName, OnDown, OnDownOneComplete, false);
            }

        }
        if (curChooseID == 2)
        {
            downFileList = new List<DownFile>();
            downIndex = 0;
            downMaxIndex = 0;
            ScrollView_Video.gameObject.SetActive(false);
            ScrollView_Photo.gameObject.SetActive(false);
            ScrollView_Voice.gameObject.SetActive(true);
            InitScrollView_Voice(curGirlID);
            DownLoadVideo = false;
            DownloadPhoto = false;
            DownloadVoice = true;
            if (downMaxIndex > 0)
            {
                DownManager.instance.InitDown(downFileList[downIndex].downUrl, downFileList[downIndex].downFolder, downFileList[downIndex].downFileName, OnDown, OnDownOneComplete, false);
            }
        }
    }

    /// <summary>
    /// Closes the panel with the close sound, then opens package 17, 18 or 19 for character 0, 1 or
    /// 2.
    /// </summary>
    public void CollectionsPackage()
    {
        HideAndClose();
        if (curGirlID == 0)
        {
            PackageManager.instance.ShowPopPackage(17);
        }
        if (curGirlID == 1)
        {
            PackageManager.instance.ShowPopPackage(18);
        }
        if (curGirlID == 2)
        {
            PackageManager.instance.ShowPopPackage(19);
        }
    }




    /// <summary>
    /// Shows only the current character's tab and the return button, and slides all three tabs to x
    /// = -170 over one second. Emptying the queue here keeps Update idle until a new list is built.
    /// </summary>
    void TabReturn(int girlId)
    {
        Tab_Loli.SetActive(girlId == 0 ? true : false);
        Tab_YuJie.SetActive(girlId == 1 ? true : false);
        Tab_NvShen.SetActive(girlId == 2 ? true : false);
        ReturnButton.SetActive(true);

        Tab_Loli.transform.DOLocalMove(new Vector3(-170, -6.4f, 0), 1);
        Tab_YuJie.transform.DOLocalMove(new Vector3(-170, -6.4f, 0), 1);
        Tab_NvShen.transform.DOLocalMove(new Vector3(-170, -6.4f, 0), 1);

        downFileList = new List<DownFile>();
        downIndex = 0;
        downMaxIndex = 0;

    }

    /// <summary>
    /// Puts the tabs back 100 units apart, at x = -270, -170 and -70, and shows the choice list in
    /// place of the scroll views.
    /// </summary>
    public void ClickReturn()
    {
        Tab_Loli.SetActive(true);
        Tab_YuJie.SetActive(true);
        Tab_NvShen.SetActive(true);
        ReturnButton.SetActive(false);

        Tab_Loli.transform.localPosition = new Vector3(-270, -6.4f, 0);
        Tab_YuJie.transform.localPosition = new Vector3(-170, -6.4f, 0);
        Tab_NvShen.transform.localPosition = new Vector3(-70, -6.4f, 0);

        ChooseList.SetActive(true);
        ScrollView_Video.gameObject.SetActive(false);
        ScrollView_Photo.gameObject.SetActive(false);
        ScrollView_Voice.gameObject.SetActive(false);
    }

    /// <summary>
    /// Clears the old items and nulls the array, so the check below always builds a new one. The
    /// content height is 293 per row of two items, so 5 items give 3 rows and a height of 879. Each
    /// item queues a ".jpg" named after it, in the folder "/url/stage" under Config.downLoadURL.
    /// </summary>
    void InitScrollView_Video(int girlID)
    {
        ToolFunc.RemoveAllChild(ScrollView_Video_Content.transform);

        prefab_VideoScript = null;

        List<PlayerZhenCangUIData> pzcud = InitData(girlID, 0);

        downMaxIndex = 0;


        if (prefab_VideoScript == null)
        {
            prefab_VideoScript = new Prefab_VideoScript[pzcud.Count];
            RectTransform rectTransform = ScrollView_Video_Content.transform.GetComponent<RectTransform>();
            float rectTransformWidth = rectTransform.sizeDelta.x;
            int tmpNum = pzcud.Count % 2 == 0 ? pzcud.Count / 2 : (pzcud.Count / 2) + 1;
            float rectTransformHeight = 293* tmpNum;
            rectTransform.sizeDelta = new Vector2(rectTransformWidth, rectTransformHeight);
            for (int i = 0; i < pzcud.Count; i++)
            {
                GameObject objPhoto = Instantiate(Prefab_Video);
                prefab_VideoScript[i] = objPhoto.GetComponent<Prefab_VideoScript>();
                ToolFunc.AddChild(objPhoto.transform, ScrollView_Video_Content.transform);
                prefab_VideoScript[i].Init(pzcud[i], girlID);
                DownFile tmpFile = new DownFile();
                tmpFile.downIndex = i;
                tmpFile.downUrl = Config.downLoadURL;
                tmpFile.downFolder = "/" + pzcud[i].url + "/" + pzcud[i].stage;
                tmpFile.downFileName = pzcud[i].name + ".jpg";
                Debug.Log("下载文件名：" + tmpFile.downFileName);
                downMaxIndex += 1;
                downFileList.Add(tmpFile);

            }
        }
    }

    /// <summary>
    /// Lays items out four per row at 217 each, so 9 items give 3 rows and a height of 651. Unlike
    /// the video and voice builders, it does not zero downMaxIndex itself; the reset in
    /// ClickChooseList and TabReturn comes before it.
    /// </summary>
    void InitScrollView_Photo(int girlID)
    {
        ToolFunc.RemoveAllChild(ScrollView_Photo_Content.transform);

        prefab_PhotoScript = null;

        List<PlayerZhenCangUIData> pzcud = InitData(girlID, 1);

        if (prefab_PhotoScript == null)
        {
            Debug.Log("pzcud长度：" + pzcud.Count);
            prefab_PhotoScript = new Prefab_PhotoScript[pzcud.Count];
            RectTransform rectTransform = ScrollView_Photo_Content.transform.GetComponent<RectTransform>();
            float rectTransformWidth = rectTransform.sizeDelta.x;
            int tmpNum = pzcud.Count % 4 == 0 ? (pzcud.Count / 4) : (pzcud.Count / 4) + 1;
            float rectTransformHeight = 217*tmpNum;
            rectTransform.sizeDelta = new Vector2(rectTransformWidth, rectTransformHeight);
            for (int i = 0; i < pzcud.Count; i++)
            {
                GameObject objPhoto = Instantiate(Prefab_Photo);
                prefab_PhotoScript[i] = objPhoto.GetComponent<Prefab_PhotoScript>();
                ToolFunc.AddChild(objPhoto.transform, ScrollView_Photo_Content.transform);

                // Uses curGirlID, which equals girlID when the call comes from ClickChooseList.
                prefab_PhotoScript[i].Init(pzcud[i], curGirlID);
                DownFile tmpFile = new DownFile();
                tmpFile.downIndex = i;
                tmpFile.downUrl = Config.downLoadURL;
                tmpFile.downFolder = "/" + pzcud[i].url + "/" + pzcud[i].stage;
                tmpFile.downFileName = pzcud[i].name + ".jpg";
                downMaxIndex += 1;
                downFileList.Add(tmpFile);

            }
        }
    }

    /// <summary>
    /// Lays items out two per row at 355 each, so 3 items give 2 rows and a height of 710. Each
    /// item queues a ".png" rather than a ".jpg".
    /// </summary>
    void InitScrollView_Voice(int girlID)
    {
        ToolFunc.RemoveAllChild(ScrollView_Voice_Content.transform);

        prefab_VoiceScript = null;

        List<PlayerZhenCangUIData> pzcud = InitData(girlID, 2);

        downMaxIndex = 0;

        if (prefab_VoiceScript == null)
        {
            prefab_VoiceScript = new Prefab_VoiceScript[pzcud.Count];
            RectTransform rectTransform = ScrollView_Voice_Content.transform.GetComponent<RectTransform>();
            float rectTransformWidth = rectTransform.sizeDelta.x;
            int tmpNum = pzcud.Count % 2 == 0 ? (pzcud.Count / 2) : (pzcud.Count / 2) + 1;
            float rectTransformHeight = 355* tmpNum;
            rectTransform.sizeDelta = new Vector2(rectTransformWidth, rectTransformHeight);
            for (int i = 0; i < pzcud.Count; i++)
            {
                GameObject objVoice = Instantiate(Prefab_Voice);
                prefab_VoiceScript[i] = objVoice.GetComponent<Prefab_VoiceScript>();
                ToolFunc.AddChild(objVoice.transform, ScrollView_Voice_Content.transform);
                prefab_VoiceScript[i].Init(pzcud[i], girlID);
                DownFile tmpFile = new DownFile();
                tmpFile.downIndex = i;
                tmpFile.downUrl = Config.downLoadURL;
                tmpFile.downFolder = "/" + pzcud[i].url + "/" + pzcud[i].stage;
                tmpFile.downFileName = pzcud[i].name + ".png";
                downMaxIndex += 1;
                downFileList.Add(tmpFile);

            }
        }
    }

    /// <summary>
    /// Picks the table ZhenCangData0, 1 or 2 by girlID and pairs it with the player's single record
    /// list. Any other id returns null.
    /// </summary>
    List<PlayerZhenCangUIData> InitData(int girlID, int chooseId)//gameExcel + server
    {

        if (girlID == 0)//萝莉
        {
            NewZhenCangData[] newZhenCangData = GameInfoManager.ZhenCangData0;
            List<PlayerZhenCangItemData> playerZhenCangData = PlayerManager.Instance.playerData.playerZhenCangItemDataList;
            List<PlayerZhenCangUIData> pzcud = GetDataByExcelAndServer(newZhenCangData, playerZhenCangData, girlID, chooseId);

            return pzcud;
        }
        else if (girlID == 1)//御姐
        {
            NewZhenCangData[] newZhenCangData = GameInfoManager.ZhenCangData1;
            List<PlayerZhenCangItemData> playerZhenCangData = PlayerManager.Instance.playerData.playerZhenCangItemDataList;
            List<PlayerZhenCangUIData> pzcud = GetDataByExcelAndServer(newZhenCangData, playerZhenCangData, girlID, chooseId);

            return pzcud;
        }
        else if (girlID == 2)//女神
        {
            NewZhenCangData[] newZhenCangData = GameInfoManager.ZhenCangData2;
            List<PlayerZhenCangItemData> playerZhenCangData = PlayerManager.Instance.playerData.playerZhenCangItemDataList;
            List<PlayerZhenCangUIData> pzcud = GetDataByExcelAndServer(newZhenCangData, playerZhenCangData, girlID, chooseId);

            return pzcud;
        }
        return null;
    }

    /// <summary>
    /// The first pass copies every table row whose type equals chooseId, in table order, into a new
    /// UI record that starts locked. The second pass unlocks a record when a player entry matches
    /// both its id and girlId with isBuy true. If several entries match, the last one decides. A
    /// null or empty table gives an empty list, and no player data leaves every record locked.
    /// </summary>
    List<PlayerZhenCangUIData> GetDataByExcelAndServer(NewZhenCangData[] newZhenCangData, List<PlayerZhenCangItemData> playerZhenCangData, int girlId,int chooseId)
    {
        List<PlayerZhenCangUIData> pzcud = new List<PlayerZhenCangUIData>();
        if (newZhenCangData !=null && newZhenCangData.Length>0)
        {
            for(int i=0; i<newZhenCangData.Length; i++)
            {
                if(newZhenCangData[i].type == chooseId)
                {
                    PlayerZhenCangUIData _pzcud = new PlayerZhenCangUIData();
                    _pzcud.id = newZhenCangData[i].id;
                    _pzcud.type = newZhenCangData[i].type;
                    _pzcud.charm = newZhenCangData[i].charm;
                    _pzcud.knowledge = newZhenCangData[i].knowledge;
                    _pzcud.commerce = newZhenCangData[i].commerce;
                    _pzcud.text = newZhenCangData[i].text;
                    _pzcud.price = newZhenCangData[i].price;
                    _pzcud.name = newZhenCangData[i].name;
                    _pzcud.url = newZhenCangData[i].url;
                    _pzcud.stage = newZhenCangData[i].stage;
                    _pzcud.cover = newZhenCangData[i].cover;
                    _pzcud.cd = newZhenCangData[i].cd;
                    _pzcud.isLock = true;
                    pzcud.Add(_pzcud);
                }
            }
        }
        if (playerZhenCangData != null && playerZhenCangData.Count > 0)
        {
            for (int i = 0; i < pzcud.Count; i++)
            {
                for (int j = 0; j < playerZhenCangData.Count; j++)
                {
                    if (pzcud[i].id == playerZhenCangData[j].id && girlId == playerZhenCangData[j].girlID)
                    {
                        pzcud[i].isLock = (playerZhenCangData[j].isBuy == true ? false : true);
                    }

                }
            }
        }
        return pzcud;
    }
}

/// <summary>
/// One table row as shown in a list, plus isLock, which GetDataByExcelAndServer derives from the
/// player's purchase records.
/// </summary>
public class PlayerZhenCangUIData
{
    public int id;
    public int type;
    public int charm;
    public int knowledge;
    public int commerce;
    public string text;
    public int price;
    public string name;
    public string url;
    public string stage;
    public string cover;
    public string cd;
    public bool isLock;
}
