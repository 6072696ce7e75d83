/*
 * Runs a Unity panel for browsing one girl's outfits, unlocking them with coins or diamonds once
 * stat requirements are met, downloading each outfit's idle and touch videos, and wearing the
 * outfit. Init filters the outfit catalogue by girl and merges in the player's purchase records.
 * InitUI then shows one of three button states (unlock, download, put on) for the outfit at
 * CurChooseID, and the arrow buttons move that index. Unlocking deducts the price locally, records
 * the purchase and reports to the server. Downloading builds a queue of missing .mp4 files and
 * hands them to DownManager one at a time. The canDown flag holds the chain together: Update
 * advances the queue only while it is set, and OnDownOneComplete ignores callbacks once it is
 * cleared.
 */
using UnityEngine;
using UnityEngine.UI;

using System.IO;
using System.Collections.Generic;

public class Panel_Cos : MonoBehaviour {

	/// <summary>
	/// InitUI indexes this by ncd.girl, so it needs one entry for each girl value in the data.
	/// </summary>
	public Sprite[] Sprite;
	/// <summary>
	/// Index 0 is shown for a coin price and index 1 for a diamond price.
	/// </summary>
	public Sprite[] isCoinOrDiamondSprite;

	public Image image_Title; // 女孩提示

	public Text text_ClothesName;
	public Text text_ClothesName_h;

	public Image image_Clothes; // 锦衣图片

	public Image image_Lock; // 封印图片

	public Image image_CostType; //消费在颜色类型：        光颜币   装扮币

	public Text text_Number; // 消费数字文本

	public Button Button_PutOnClothes;//装扮按钮
	public Button Button_DownLoad;//下载按钮
	public Button Button_UnLockClothes;//解锁按钮

	public Image image_OK;//能否解锁？

	public GameObject FX_Parent;//粒子特效父类
	public GameObject FX_UnLock;//解锁特效
	public GameObject FX_Cos;//服装装扮特效

	public Image image_Text;//fontSprite:是否装扮

	/// <summary>
	/// SetClothesSprite reads indexes 0 to 8 from this, three for each girl.
	/// </summary>
	public Sprite[] clothesSprite;//衣服图片

	public Text text_zhuangban;//装扮文本
	public Text text_xiazai;//下载文本

	public Image image_LoadProgress;//加载进度条

	public GameObject image_SX_BG; // 色像背景图片（id=12）
	public GameObject text_DownLoadTips; // 空闲，触碰文本提示（id=13）

	public Image image_SX;// 色像图片 i_SX_LIHUI;i_SX_QIANGSHANG;i_SX_FOURSKILL
	public Text text_SXValue;// 色像文本

	/// <summary>
	/// Index 0 goes with charm, 1 with knowledge and 2 with commerce, as InitUI uses them.
	/// </summary>
	public Sprite[] SXSprites; // 色像图片 魅惑s_saixiang_meihuo.png  力慧s_saixiang_lihui.png    才商s_saixiang_caishang

	public GameObject image_ArrLeft;
	public GameObject image_ArrRight;

	/// <summary>
	/// Holds the current girl's outfits in catalogue order and is rebuilt by InitData. CurChooseID
	/// indexes it, and MaxChooseID is its length.
	/// </summary>
	private List<NewClothesData> needChooseClothesList;
	private int MaxChooseID;
	private int CurChooseID;
	ChooseType curChooseType;

	/// <summary>
	/// OnClickDownLoad_IdelAndTouchVideos rebuilds this with idle videos first, then touch videos;
	/// downIndex points at the entry DownManager is fetching.
	/// </summary>
	public List<DownFile> downFileList;//下载列表
	public int downIndex;//当前下载的文件索引
	public int downMaxIndex;//最大下载的文件数量

	public GameObject obj_downPanel;//下载报告面板
	public Button btn_downClose;//关闭下载报告面板
	public Button btn_down;//下载报告开始下载

	public UnityEngine.UI.Image img_downBar;//当前下载进度条
	public Text text_down;//显示，下载已完成文件的比例

	/// <summary>
	/// Only UIState_DownLoad(1) sets this. UIState_DownLoad(0), OnClick_Back, both arrow handlers
	/// and an empty download queue clear it.
	/// </summary>
	bool canDown = false;//开始下载

	public Text textTiShi;
	public Text textDownLoadTiShi;

	/// <summary>
	/// Clearing canDown makes OnDownOneComplete ignore a download that is still in flight after the
	/// panel closes.
	/// </summary>
	internal void OnClick_Back() {
		canDown = false;

		//按钮返回  返回界面
		gameObject.SetActive(false);
		Main.instance.ShowPanelChoose();
	}

	/// <summary>
	/// Selection is reset to the first outfit, so the left arrow starts disabled and the right
	/// arrow enabled. With a single outfit, the first right click only greys the right arrow out,
	/// because CurChooseID 0 is already MaxChooseID - 1.
	/// </summary>
	internal void Init(ChooseType ct) {
		Debug.Log("选择女孩类型:" + ct);

		curChooseType = ct;
		CurChooseID = 0; // 一进糯点击左箭头无效
		InitData(ct);
		//左箭头变灰，不可点击
		image_ArrLeft.GetComponent<Button>().interactable = false;
		image_ArrLeft.transform.GetChild(0).GetComponent<Image>().color = color_hui;
		image_ArrRight.GetComponent<Button>().interactable = true;
		image_ArrRight.transform.GetChild(0).GetComponent<Image>().color = color_bai;

		// If this girl has no outfits, InitUI is skipped and the widgets keep what they showed
		// before.
		if (needChooseClothesList != null && needChooseClothesList.Count > 0)
		{
			InitUI(needChooseClothesList[CurChooseID]);
		}

		obj_downPanel.SetActive(false);
	}

	/// <summary>
	/// Picks the state from purchase, wear and file status: bought and worn gives PutOn(1), bought
	/// with all videos on disk gives PutOn(0), bought with videos missing gives DownLoad(0), and
	/// not bought gives the unlock view with price and stat requirement.
	/// </summary>
	private void InitUI(NewClothesData ncd)
	{
		if (ncd != null)
		{
			// Hiding the tick first means only the not-bought branch can turn it back on.
			image_OK.gameObject.SetActive(false);

			// 设置女孩头像
			image_Title.sprite = Sprite[ncd.girl];
			// 设置衣服名子
			text_ClothesName.text = ncd.name;
			text_ClothesName_h.text = ncd.name;

			image_Clothes.sprite = SetClothesSprite(ncd.girl, ncd.id);
			image_Clothes.SetNativeSize();

			// 若买过显示 装扮 按钮
			if (ncd.isBuy)
			{
				// 如果当前穿的衣服和取出衣服id一样,则显示已装扮
				if (PlayerManager.Instance.playerData.curClothesId == ncd.id)
				{
					UIState_PutOn(1);
				}
				else
				{
					if (IsExistAllNeedDownLoadVideos(ncd))
					{
						UIState_PutOn(0);
					}
					else
					{
						UIState_DownLoad(0);
					}
				}

			}
			else
			{//没买过显示  解锁按钮

				UIState_UnLock();

				// Both price checks can run, and the later one overwrites the earlier, so if money
				// and diamond were both nonzero the diamond icon and amount would stay shown.
				if (ncd.money != 0)
				{
					image_CostType.sprite = isCoinOrDiamondSprite[0];
					text_Number.text = ncd.money + "";
				}
				if (ncd.diamond != 0)
				{
					image_CostType.sprite = isCoinOrDiamondSprite[1];
					text_Number.text = ncd.diamond + "";
				}

				// The stat checks overwrite in the same way. An outfit needing charm 10 and
				// commerce 5 ends up showing the commerce icon with 5.
				if (ncd.charm != 0)
				{ image_SX.sprite = SXSprites[0]; text_SXValue.text = ncd.charm + ""; }
				if (ncd.knowledge != 0)
				{ image_SX.sprite = SXSprites[1]; text_SXValue.text = ncd.knowledge + ""; }
				if (ncd.commerce != 0)
				{ image_SX.sprite = SXSprites[2]; text_SXValue.text = ncd.commerce + ""; }

				int charm = PlayerManager.Instance.playerData.charm;
				int knowledge = PlayerManager.Instance.playerData.knowledge;
				int commerce = PlayerManager.Instance.playerData.commerce;
				// All three stats must reach their requirement. A requirement of 0 passes whenever
				// the player's value is not negative.
				if (charm >= ncd.charm && knowledge >= ncd.knowledge && commerce >= ncd.commerce)
				{
					//可解锁
					image_OK.gameObject.SetActive(true);
				}
				else
				{
					//不可解锁
					image_OK.gameObject.SetActive(false);
				}
			}
		}
		else
		{
			Debug.Log("无数据");
		}
	}

	/// <summary>
	/// Loads the whole catalogue on each call, keeps the chosen girl's outfits, then copies isBuy
	/// from the player's records onto matching ids.
	/// </summary>
	private void InitData(ChooseType ct)
	{
		NewClothesData[] data = ToolFunc.InitClothesData();// 所有的衣服列表
		NewClothesData[] nowGirlChooseClothes = GetNewClothesDataByGirl(ct, data);// 当前选择女孩的衣服列表
			   
		// 将玩家已经购买的衣服，设置为购买过
		List<PlayerClothesData> pcdList = PlayerManager.Instance.playerData.playerClothesDataList;
		if (pcdList != null && pcdList.Count>0)
		{
			// Records are the outer loop, so if two records share an id, the later record's isBuy
			// is the one kept.
			for (int j = 0; j < pcdList.Count; j++)
			{
				for (int i = 0; i < nowGirlChooseClothes.Length; i++)
				{
					if (nowGirlChooseClothes[i].id == pcdList[j].indexId)
						nowGirlChooseClothes[i].isBuy = pcdList[j].isBuy;
				}
			}
		}

		MaxChooseID = nowGirlChooseClothes.Length;
		Debug.Log("MaxChooseID=" + MaxChooseID);
		needChooseClothesList = new List<NewClothesData>(nowGirlChooseClothes);
	}

	//点击装扮按钮
	public void PutOnClothes()
	{
		SoundManager.instance.PlayNewAUD(3, false);
		NewClothesData ncd = needChooseClothesList[CurChooseID];

		if (ncd.isBuy)
		{
			PlayerManager.Instance.playerData.curGirlId = ncd.girl;
			PlayerManager.Instance.playerData.curClothesId = ncd.id;

			// InitData rebuilds the list from the catalogue, so CurChooseID is reused on a fresh
			// list with the same filtering.
			InitData(curChooseType);
			InitUI(needChooseClothesList[CurChooseID]);//刷新显示

			//修改空闲动画，触碰动画数据线程
			Main.instance.panel_newMainMenu.mainMenuMovieCtrl.InitIdleVideoData();

			// The server reply is handled by OnPutOnClothes, which sets the worn state again on
			// success.
			Messager.Instance.ChangePlayerInfo(
				PlayerManager.Instance.SelfInfo,
				new DelegateGameNetCallBack(OnPutOnClothes));
		}
	}

	//点击解锁按钮
	public void UnLockClothes()
	{
		NewClothesData ncd = needChooseClothesList[CurChooseID];

		int charm = PlayerManager.Instance.playerData.charm;
		int knowledge = PlayerManager.Instance.playerData.knowledge;
		int commerce = PlayerManager.Instance.playerData.commerce;
		int money= PlayerManager.Instance.SelfInfo.money;
		int diamond= PlayerManager.Instance.playerData.diamond;

		if (charm >= ncd.charm && knowledge >= ncd.knowledge && commerce >= ncd.commerce)
		{
			//达到解锁条件      如果有钱满足解锁条件
			if (ncd.money != 0)
			{ 
				if (money >= ncd.money)
				{
					// The price is taken locally before the server is told; OnUnLockClothes does
					// not restore it on failure.
					PlayerManager.Instance.SelfInfo.money -= ncd.money;
					//进入下一阶段：下载
					UIState_DownLoad(0);

					//显示解锁特效
					ToolFunc.RemoveAllChild(FX_Parent.transform);
					float length = ToolFunc.ParticleSystemLength(FX_UnLock.transform);
					GameObject fx = Object.Instantiate(FX_UnLock);
					fx.transform.parent = FX_Parent.transform;
					fx.transform.localPosition = Vector3.zero;
					fx.transform.localScale = Vector3.one;
					Destroy(fx, length);

					//记录已购买的衣服
					PlayerClothesData pcd = new PlayerClothesData();
					pcd.indexId = ncd.id;
					pcd.isBuy = true;

					// Marking the in-memory entry lets later InitUI calls treat the outfit as
					// bought without rerunning InitData.
					needChooseClothesList[CurChooseID].isBuy = true;
					// The record list may not exist yet for a player with no purchases, so it is
					// created on first use.
					if (PlayerManager.Instance.playerData.playerClothesDataList == null)
					{
						PlayerManager.Instance.playerData.playerClothesDataList = new List<PlayerClothesData>();
					}

					PlayerManager.Instance.playerData.playerClothesDataList.Add(pcd);

					Messager.Instance.ChangePlayerInfo(
						PlayerManager.Instance.SelfInfo,
						new DelegateGameNetCallBack(OnUnLockClothes));

					// The event name joins the girl index and outfit name, for example girl 1
					// gives "1:" followed by the name.
					CommnSdk.instance.OnTDEvent(ncd.girl + ":" + ncd.name, null);
				}
				else
				{
					WarningManager.instance.ShowWarning(WarningManager.WARNING_TYPE_0, StaticText.TIPS_NOT_ENOUGH_MONEY);
				}

			}
			if (ncd.diamond != 0)
			{
				//如果有钻石能解锁  
				if (diamond >= ncd.diamond)
				{
					PlayerManager.Instance.playerData.diamond -= ncd.diamond;

					//进入下一阶段：下载
					UIState_DownLoad(0);

					//显示解锁特效
					ToolFunc.RemoveAllChild(FX_Parent.transform);
					float length = ToolFunc.ParticleSystemLength(FX_UnLock.transform);
					GameObject fx = Object.Instantiate(FX_UnLock);
					fx.transform.parent = FX_Parent.transform;
					fx.transform.localPosition = Vector3.zero;
					fx.transform.localScale = Vector3.one;
					Destroy(fx, length);

					//记录已购买的衣服
					PlayerClothesData pcd = new PlayerClothesData();
					pcd.indexId = ncd.id;
					pcd.isBuy = true;

					needChooseClothesList[CurChooseID].isBuy = true;
					if (PlayerManager.Instance.playerData.playerClothesDataList == null)
					{
						PlayerManager.Instance.playerData.playerClothesDataList = new List<PlayerClothesData>();
					} 
					
					PlayerManager.Instance.playerData.playerClothesDataList.Add(pcd);

					Messager.Instance.ChangePlayerInfo(
						PlayerManager.Instance.SelfInfo,
						new DelegateGameNetCallBack(OnUnLockClothes));
				}
				else
				{
					WarningManager.instance.ShowWarning(WarningManager.WARNING_TYPE_0, StaticText.TIPS_NOT_ENOUGH_DIAMOND);
				}
			}


			Debug.Log("点击解锁后，显示装扮按钮");
		}
		else
		{
			Debug.Log("未达到解锁条件");
			WarningManager.instance.ShowWarning(WarningManager.WARNING_TYPE_0, StaticText.TIPS_UNLOCK);
		}
	}

	//验证是否存在两种下载同时存在的方法：通过点击Button_DownLoad
	private List<NewIdleVideoData> newClothesDataList = new List<NewIdleVideoData>();
	private List<NewTouchVideoData> newTouchVideoDataList = new List<NewTouchVideoData>();

	/// <summary>
	/// Collects every idle and touch entry whose cloth equals the selected outfit id, then opens
	/// the report panel and starts downloading right away. If neither list matches, nothing happens
	/// and the panel stays closed.
	/// </summary>
	public void ByClothesIdTODownLoadIdelAndTouchVideos()
	{ 
		NewClothesData ncd = needChooseClothesList[CurChooseID];

		int clothesId = ncd.id;

		newClothesDataList = new List<NewIdleVideoData>();
		NewIdleVideoData[] nivd = ToolFunc.InitIdleVideoData();
		if (nivd != null && nivd.Length > 0)
		{
			for (int i = 0; i < nivd.Length; i++)
			{
				if (nivd[i].cloth == clothesId)
				{
					newClothesDataList.Add(nivd[i]);
					Debug.Log("newClothesData[" + i + "]:" + nivd[i].id);
				} 
			}
		}

		newTouchVideoDataList = new List<NewTouchVideoData>();
		NewTouchVideoData[] ntvd = ToolFunc.InitTouchVideoData();
		if (ntvd != null && ntvd.Length > 0)
		{
			for (int i = 0; i < ntvd.Length; i++)
			{
				if (ntvd[i].cloth == clothesId)
				{
                    newTouchVideoDataList.Add(ntvd[i]); 
					Debug.Log("newTouchVideoData[" + i + "]:" + ntvd[i].id);
				}
			}
		}
		 
		if ((newClothesDataList != null && newClothesDataList.Count > 0) || (newTouchVideoDataList != null && newTouchVideoDataList.Count > 0))
		{
			// The start button is hidden here, and the call below hides the close button too, so
			// neither shows during a download.
			obj_downPanel.SetActive(true); 
			btn_downClose.gameObject.SetActive(true);
			btn_down.gameObject.SetActive(false);

			OnClickDownLoad_IdelAndTouchVideos();
		}
	} 

	//点击关闭下载面板
	public void OnClick_DownClose()
	{
		obj_downPanel.SetActive(false);
	}
	//点击开始下载
	public void OnClickDownLoad_IdelAndTouchVideos()
	{ 
		//隐藏关闭按钮和下载按钮

		btn_downClose.gameObject.SetActive(false);
		btn_down.gameObject.SetActive(false);

		img_downBar.fillAmount = 0;
		downIndex = 0; 

		//开始下载
		UIState_DownLoad(1);
		image_LoadProgress.gameObject.SetActive(true);
		// downMaxIndex still holds the previous download's count here because it is recomputed
		// below. The divisor is at least 1, so a count of 1 gives 0 rather than NaN.
		image_LoadProgress.fillAmount = downIndex * 1f / System.Math.Max(downMaxIndex - 1, 1);
		 
		// 第一步，去除已下载的文件
		newClothesDataList = UnExistIdleVideoList(newClothesDataList);
		newTouchVideoDataList = UnExistTouchVideoList(newTouchVideoDataList);

		//最大下载文件数
		downMaxIndex = newClothesDataList.Count + newTouchVideoDataList.Count;

		// 第二步，下载需要下载的视频文件
		downFileList = InitDownFileList(newClothesDataList, newTouchVideoDataList);
		Debug.Log("downIndex:" + downIndex);
		Debug.Log("downFileList:" + downFileList.Count);
		if (downFileList.Count > 0)
		{
			// OnDown updates the bars while the file loads, and OnDownOneComplete marks it done.
			DownManager.instance.InitDown(downFileList[downIndex].downUrl, downFileList[downIndex].downFolder, downFileList[downIndex].downFileName, OnDown, OnDownOneComplete, false);
		}
		else
		{
			// Every video is here already, so the outfit can be worn at once.
			canDown = false;
			UIState_PutOn(0);
			obj_downPanel.SetActive(false);
		}
	}

	/// <summary>
	/// 回调
	/// </summary>
	void OnPutOnClothes(Header header, string s) {
		if (header.code == 0) {
			ChangePlayerInfoResp resp = JsonParser.ToObject<ChangePlayerInfoResp>(s);
			if (resp.data == 0) {
				DateTimeUtils.instance.initDefaultDateTime(header.time);
				Main.instance.UpdateTopBar();

				UIState_PutOn(1);
			}
		}else
		{
			WarningManager.instance.ShowWarning(WarningManager.WARNING_TYPE_0, header.desc);
		}
	}
	/// <summary>
	/// Uses the same success test as OnPutOnClothes, then shows the download state for the newly
	/// unlocked outfit.
	/// </summary>
	void OnUnLockClothes(Header header, string s) {
		if (header.code == 0) {
			ChangePlayerInfoResp resp = JsonParser.ToObject<ChangePlayerInfoResp>(s);
			if (resp.data == 0) {
				DateTimeUtils.instance.initDefaultDateTime(header.time);
				Main.instance.UpdateTopBar();

				UIState_DownLoad(0);
			}
		}else
		{
			WarningManager.instance.ShowWarning(WarningManager.WARNING_TYPE_0, header.desc);
		}
	}

	/// <summary>
	/// At index 0 the click only re-greys and clamps. Otherwise it enables both arrows, steps back
	/// one outfit, redraws, and greys the left arrow again on reaching the first outfit.
	/// </summary>
	public void ClickLeft()
	{
		Debug.Log("点击左键");
		if (CurChooseID <= 0)
		{ 
			image_ArrLeft.GetComponent<Button>().interactable = false;
			image_ArrLeft.transform.GetChild(0).GetComponent<Image>().color = color_hui;
			CurChooseID = 0;
		}
		else
		{
			image_ArrLeft.GetComponent<Button>().interactable = true;
			image_ArrLeft.transform.GetChild(0).GetComponent<Image>().color = color_bai;
			image_ArrRight.GetComponent<Button>().interactable = true;
			image_ArrRight.transform.GetChild(0).GetComponent<Image>().color = color_bai;
			SoundManager.instance.PlayNewAUD(5, false);

			CurChooseID--;

			// The list has not changed since the bounds check, so the decremented index is still
			// valid.
			if (needChooseClothesList != null && needChooseClothesList.Count > 0)
			{
				InitUI(needChooseClothesList[CurChooseID]);

				// Moving to another outfit clears canDown, which stops Update from queueing
				// further files. A file already handed to DownManager may still report through
				// OnDown; OnDownOneComplete ignores it.
				canDown = false;
				image_LoadProgress.gameObject.SetActive(false);

			}

			if (CurChooseID == 0)
			{
				image_ArrLeft.GetComponent<Button>().interactable = false;
				image_ArrLeft.transform.GetChild(0).GetComponent<Image>().color = color_hui;
			}
		}
	}

	/// <summary>
	/// Mirrors ClickLeft, with MaxChooseID - 1 as the last valid index. With three outfits, clicks
	/// from 0 reach 1 and 2, and the right arrow greys out at 2.
	/// </summary>
	public void ClickRight()
	{
		Debug.Log("点击右键");
		if (CurChooseID >= MaxChooseID - 1)
		{
			image_ArrRight.GetComponent<Button>().interactable = false;
			image_ArrRight.transform.GetChild(0).GetComponent<Image>().color = color_hui;
			CurChooseID = MaxChooseID - 1;
		}
		else
		{
			image_ArrLeft.GetComponent<Button>().interactable = true;
			image_ArrLeft.transform.GetChild(0).GetComponent<Image>().color = color_bai;
			image_ArrRight.GetComponent<Button>().interactable = true;
			image_ArrRight.transform.GetChild(0).GetComponent<Image>().color = color_bai;
			SoundManager.instance.PlayNewAUD(5, false);

			CurChooseID++;

			if (needChooseClothesList != null && needChooseClothesList.Count > 0)
			{
				InitUI(needChooseClothesList[CurChooseID]);

				canDown = false;
				image_LoadProgress.gameObject.SetActive(false);
			}

			if (CurChooseID == MaxChooseID - 1)
			{
				image_ArrRight.GetComponent<Button>().interactable = false;
				image_ArrRight.transform.GetChild(0).GetComponent<Image>().color = color_hui;
			}
		}
	}

	//根据女孩类型来取出需要的衣服类型;
	/// <summary>
	/// 根据女孩类型来取出需要的衣服类型
	/// </summary>
	/// <param name="ct"> 0 静小醇 1兰菲 2 罗纯</param>
	/// <param name="ncd"></param>
	/// <returns></returns>
	public NewClothesData[] GetNewClothesDataByGirl(ChooseType ct, NewClothesData[] ncd) {
		List<NewClothesData> newClothesDataList = new List<NewClothesData>(); 
		for (int i = 0; i < ncd.Length; i++) {
			if (ncd[i].girl == (int)ct) {
				newClothesDataList.Add(ncd[i]);
			}
		}

		Debug.Log("ct:" + ct + "newClothesDataList.Count:" + newClothesDataList.Count);

		return newClothesDataList.ToArray();
	}

	/// <summary>
	/// For girl g, ids 5g00, 5g01 and 5g02 map to sprites 3g, 3g+1 and 3g+2; for example girl 1
	/// with id 5101 gives clothesSprite[4]. An unknown id falls back to that girl's first sprite,
	/// and any girl value other than 0 to 2 returns null.
	/// </summary>
	private Sprite SetClothesSprite(int girlID, int id)
	{
		switch (girlID)
		{
			case 0:
				if (id == 5000)
				{
					return clothesSprite[0];
				}
				else if (id == 5001)
				{
					return clothesSprite[1];
				}
				else if (id == 5002)
				{
					return clothesSprite[2];
				}
				return clothesSprite[0];
			case 1:
				if (id == 5100)
				{
					return clothesSprite[3];
				}
				else if (id == 5101)
				{
					return clothesSprite[4];
				}
				else if (id == 5102)
				{
					return clothesSprite[5];
				}
				return clothesSprite[3];
			case 2:
				if (id == 5200)
				{
					return clothesSprite[6];
				}
				else if (id == 5201)
				{
					return clothesSprite[7];
				}
				else if (id == 5202)
				{
					return clothesSprite[8];
				}
				return clothesSprite[6];
		}

		return null;
	}

	/// <summary>
	/// 验证是否存在视频文件
	/// bool isExist = IsExistVideo ("aa_001", "/aa/inport");
	/// </summary>
	private bool IsExistVideo(string fileName, string _folder) {
		string savePath = Application.persistentDataPath + _folder + "/" + fileName + ".mp4";
		Debug.LogWarning("savePath:" + savePath);
		textTiShi.text = "Android:" + savePath;
		Debug.Log("Panel_Cos IsExistVideo " + fileName + " " + _folder + " " + savePath);
		if (!File.Exists(savePath)) { return false; } else { return true; }
	}

	/// <summary>
	/// Returns false at the first missing file. An outfit with no idle or touch entries counts as
	/// complete, so it goes straight to the put-on state.
	/// </summary>
	private bool IsExistAllNeedDownLoadVideos(NewClothesData ncd)
	{
		Debug.Log("IsExistAllNeedDownLoadVideos!!!");

		// These two ids report true without any file check, so they never show the download state.
		if (ncd.id == 5000 || ncd.id == 5102 )
		{
			return true;
		}
		int clothesId = ncd.id;

		List<NewIdleVideoData> newClothesDataList = new List<NewIdleVideoData>();
		NewIdleVideoData[] nivd = ToolFunc.InitIdleVideoData();
		if (nivd != null && nivd.Length > 0)
		{
			for (int i = 0; i < nivd.Length; i++)
			{
				if (nivd[i].cloth == clothesId)
				{
					newClothesDataList.Add(nivd[i]);
				}
			}
		}

		List<NewTouchVideoData> newTouchVideoDataList = new List<NewTouchVideoData>();
		NewTouchVideoData[] ntvd = ToolFunc.InitTouchVideoData();
		if (ntvd != null && ntvd.Length > 0)
		{
			for (int i = 0; i < ntvd.Length; i++)
			{
				if (ntvd[i].cloth == clothesId)
				{
					newTouchVideoDataList.Add(ntvd[i]);
				}
			}
		}

		bool isExist = false;
		if (newClothesDataList != null && newClothesDataList.Count > 0)
		{
			for (int i = 0; i < newClothesDataList.Count; i++)
			{
				isExist = IsExistVideo(newClothesDataList[i].videoName, "/" + newClothesDataList[i].url + "/" + newClothesDataList[i].stage);
				if (!isExist)
				{
					return false;
				} 
			}
		}
		if (newTouchVideoDataList != null && newTouchVideoDataList.Count > 0)
		{
			for(int i=0;i< newTouchVideoDataList.Count;i++)
			{ 
				isExist = IsExistVideo(newTouchVideoDataList[i].videoName, "/" + newTouchVideoDataList[i].url + "/" + newTouchVideoDataList[i].stage);
				if(!isExist)
				{
					return false;
				} 
			}
		}

		return true;
	}

	/// <summary>
	/// The folders and names here are built the same way as the paths UnExistIdleVideoList and
	/// UnExistTouchVideoList check. Each entry's downIndex is its position in its own source list,
	/// so touch entries start again at 0; the queue itself is walked by the panel's downIndex.
	/// </summary>
	private List<DownFile> InitDownFileList(List<NewIdleVideoData> nivd, List<NewTouchVideoData> ntvd)
	{
		List<DownFile> dfList = new List<DownFile>();
		//赋值路径
		for (int i = 0; i < nivd.Count; i++)
		{
			DownFile df = new DownFile();
			df.downIndex = i;
			df.downUrl = Config.downLoadURL;
			df.downFolder = "/" + nivd[i].url + "/" + nivd[i].stage;
			df.downFileName = nivd[i].videoName + ".mp4";
			df.isDown = false;
			dfList.Add(df);
		}
		for (int i = 0; i < ntvd.Count; i++)
		{
			DownFile df = new DownFile();
			df.downIndex = i;
			df.downUrl = Config.downLoadURL;
			df.downFolder = "/" + ntvd[i].url + "/" + ntvd[i].stage;
			df.downFileName = ntvd[i].videoName + ".mp4";
			df.isDown = false;
			dfList.Add(df);
		}
		return dfList;
	}

	/// <summary>
	/// 去除已下载且没有文件丢失的视频文件
	/// </summary>
	/// <param name="nivd">Nivd.</param>
	public List<NewIdleVideoData> UnExistIdleVideoList(List<NewIdleVideoData> nivd)
	{
		List<NewIdleVideoData> list = new List<NewIdleVideoData>();
		string savePath = string.Empty;
		if (nivd != null && nivd.Count > 0)
		{
			for (int i = 0; i < nivd.Count; i++)
			{
				savePath = Application.persistentDataPath + "/" + nivd[i].url + "/" + nivd[i].stage + "/" + nivd[i].videoName + ".mp4";
				Debug.Log("UnExistIdleVideoList " + savePath);
				if (!File.Exists(savePath))
				{
					list.Add(nivd[i]);
				}
			}
		}
		return list;
	}
	/// <summary>
	/// 去除已下载且没有文件丢失的视频文件
	/// </summary>
	public List<NewTouchVideoData> UnExistTouchVideoList(List<NewTouchVideoData> ntvd)
	{
		List<NewTouchVideoData> list = new List<NewTouchVideoData>();
		string savePath = string.Empty;
		if (ntvd != null && ntvd.Count > 0)
		{
			for (int i = 0; i < ntvd.Count; i++)
			{
				savePath = Application.persistentDataPath + "/" + ntvd[i].url + "/" + ntvd[i].stage + "/" + ntvd[i].videoName + ".mp4";
				Debug.Log("UnExistTouchVideoList " + savePath);
				if (!File.Exists(savePath))
				{
					list.Add(ntvd[i]);
				}
			}
		}
		return list;
	}

	/// <summary>
	/// 下载索引＋1，递归
	/// </summary>
	private void Update()
	{
		if (canDown && downIndex < downMaxIndex - 1 && downFileList[downIndex].isDown)
		{
			downIndex++;
			DownManager.instance.InitDown(downFileList[downIndex].downUrl, downFileList[downIndex].downFolder, downFileList[downIndex].downFileName, OnDown, OnDownOneComplete, false);
		}
	}

	/// <summary>
	/// The callback's text and value are not used. The fill comes only from the file index, so both
	/// bars show the same amount.
	/// </summary>
	private void OnDown(string _s, float _f)
	{
		image_LoadProgress.gameObject.SetActive(true);
		// Progress is measured in whole files, not bytes. With 5 files and downIndex 2 the fill is
		// 2 / 4 = 0.5. With a single file the divisor is 1, so the fill stays 0 until it is done.
		image_LoadProgress.fillAmount = downIndex * 1f / System.Math.Max(downMaxIndex - 1, 1);

		img_downBar.fillAmount = downIndex * 1f / System.Math.Max(downMaxIndex - 1, 1);
	}

	private void OnDownOneComplete()
	{
		// A download left behind by a switch to another outfit changes nothing.
		if (!canDown)
			return;
		Debug.Log("文件：" + downFileList[downIndex].downFileName + "已下载完毕" + downIndex * 1f / System.Math.Max(downMaxIndex - 1, 1));

		Debug.Log("下载：" + (downIndex * 1f / System.Math.Max(downMaxIndex - 1, 1)).ToString("0%"));
		image_LoadProgress.fillAmount = downIndex * 1f / System.Math.Max(downMaxIndex - 1, 1);

		// This is the flag Update waits for; setting it starts the next file on a later frame.
		downFileList[downIndex].isDown = true;

		// The panel switches to "可装扮" here after a download, or at once when nothing is left to
		// download.
		if (downIndex == downMaxIndex - 1)
		{
			UIState_PutOn(0);
			obj_downPanel.SetActive(false);
		}
	}

	//解锁状态：有解锁按钮，无下载按钮
	private void UIState_UnLock()
	{    
		// 解锁
		Button_UnLockClothes.gameObject.SetActive(true);
		// 下载
		Button_DownLoad.gameObject.SetActive(false);
		//装扮
		Button_PutOnClothes.gameObject.SetActive(false);

		// 封印图片显示
		image_Lock.gameObject.SetActive(true);
		// 空闲  触碰文本描述提示
		text_DownLoadTips.gameObject.SetActive(false);
		// 色相背景
		image_SX_BG.SetActive(true);
		// 能否解锁
		image_OK.gameObject.SetActive(false);
		// 服装的装扮特效
		FX_Cos.SetActive(false);
	}

	/// <summary>
	/// 两种状态：0 下载；1 正在下载
	/// </summary>
	/// <param name="state"></param>
	private void UIState_DownLoad(int state)
	{
		// 解锁
		Button_UnLockClothes.gameObject.SetActive(false);
		// 下载
		Button_DownLoad.gameObject.SetActive(true);
		//装扮
		Button_PutOnClothes.gameObject.SetActive(false); 

		if (state == 0)
		{
			text_xiazai.text = "下载";
			Button_DownLoad.interactable = true;
			Button_DownLoad.GetComponent<Image>().color = color_bai;
			text_zhuangban.color = color_text_hui;
			canDown = false;
			image_LoadProgress.gameObject.SetActive(false);
		}
		if (state == 1)
		{
			text_xiazai.text = "下载中";
			Button_DownLoad.interactable = false;
			Button_DownLoad.GetComponent<Image>().color = color_bai;
			text_zhuangban.color = color_wenzi;
			canDown = true;
			image_LoadProgress.gameObject.SetActive(true);
		}


		// 封印图片显示
		image_Lock.gameObject.SetActive(false);
		// 空闲  触碰文本描述提示
		text_DownLoadTips.gameObject.SetActive(true);
		// 色相背景
		image_SX_BG.SetActive(false);
		// 能否解锁
		image_OK.gameObject.SetActive(false);
		// 服装的装扮特效
		FX_Cos.SetActive(false);
	}


	/// <summary>
	/// 下载完成，两种状态:0 可装扮 ,1已装扮
	/// </summary>
	/// <param name="state"></param>
	private void UIState_PutOn(int state)
	{
		// 解锁
		Button_UnLockClothes.gameObject.SetActive(false);
		// 下载
		Button_DownLoad.gameObject.SetActive(false);

		// 封印图片显示
		image_Lock.gameObject.SetActive(false);
		// 空闲  触碰文本描述提示
		text_DownLoadTips.gameObject.SetActive(false);
		// 色相背景
		image_SX_BG.SetActive(false);
		// 能否解锁
		image_OK.gameObject.SetActive(false);

		if (state == 0)
		{
			//装扮
			Button_PutOnClothes.gameObject.SetActive(true);
			text_zhuangban.text = "可装扮";
			//装扮按钮，可点击
			Button_PutOnClothes.interactable = true;
			Button_PutOnClothes.GetComponent<Image>().color = color_bai;
			text_zhuangban.color = color_text_hui;

			// 服装的装扮特效
			FX_Cos.SetActive(false);
		}
		if (state == 1)
		{
			//装扮
			Button_PutOnClothes.gameObject.SetActive(true);
			text_zhuangban.text = "已装扮";
			//装扮按钮，不可点击
			Button_PutOnClothes.interactable = false;
			Button_PutOnClothes.GetComponent<Image>().color = color_hui;
			text_zhuangban.color = color_wenzi;

			// 服装的装扮特效
			FX_Cos.SetActive(true);
		}

	}

	/// <summary>
	/// Grey for disabled arrows and the worn button, light grey and dark grey for button text, and
	/// white for active items.
	/// </summary>
	private Color32 color_hui = new Color32(140, 140, 140, 255);
	private Color32 color_wenzi = new Color32(200, 200, 200, 255);
	private Color32 color_bai = new Color32(255, 255, 255, 255);
	private Color32 color_text_hui = new Color32(76, 76, 76, 255);
}
