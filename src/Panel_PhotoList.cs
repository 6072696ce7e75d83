/*
 * Shows the player's photo lists as a two-column scrolling grid, one item per list, with each
 * cover image downloaded in list order. Init clears old items, builds items and DownFiles, starts
 * the first download and advances tutorial sub-steps. Update starts each following download once
 * the item being waited on reports loadImageOK. Back stops downloads and either ends the
 * tutorial's photo section, moving main progress from 45 to 55, or returns to the main menu.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class Panel_PhotoList : MonoBehaviour {

	public GameObject 	pfb_photoList_item;
	public ScrollRect 	scrollRect_panel;
	public Transform 	tr_addPhotoList;

	public Pfb_PhotoList_Item[] go_photoList_item;	

	public List<DownFile> downFileList;			//下载列表
	public int downIndex;						//下载进度
	public int downMaxIndex;					//下载最大进度

	/// <summary>
	/// Layout sizes in pixels: ITEM_Y is the top and row gap, ITEM_H the item height, ITEM_COL_NUM
	/// the items per row.
	/// </summary>
	private int ITEM_Y = 10;
	private int ITEM_H = 280;
	private int ITEM_COL_NUM = 2;

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		// Chains downloads in order; the chain stops once downIndex reaches the last index,
		// downMaxIndex - 1.
		if(downIndex < downMaxIndex -1 && go_photoList_item[downIndex].loadImageOK){
			downIndex++;
			DownManager.instance.InitDown(downFileList[downIndex].downUrl, downFileList[downIndex].downFolder,downFileList[downIndex].downFileName,OnDown, OnDownOneComplete, false);
		}
	}


	public void Init () {
		
		downFileList = new List<DownFile>();
		downIndex = 0;
		downMaxIndex = 0;

		ClearAllItem();		
		InitPhotoListData(PlayerManager.Instance.playerData.playerPhotoList);
		
		if(downMaxIndex > 0 ){
			DownManager.instance.InitDown(downFileList[downIndex].downUrl,downFileList[downIndex].downFolder,downFileList[downIndex].downFileName,OnDown, OnDownOneComplete, false);
		}
		
		// The two tutorial checks test different sub-steps: 0 goes to 1 and shows introduction 6,
		// and 2, set by Panel_Photo, goes to 3 with no introduction. The first check leaves 1, so
		// both never fire in one call.
		if(Main.instance.panel_newMainMenu.isTutorial && Main.instance.gameMainProgress == 45 && Main.instance.gameSubProgress == 0){
			Main.instance.gameSubProgress = 1;
			Main.instance.ShowIntroduce(6,null);
		}

		if(Main.instance.panel_newMainMenu.isTutorial && Main.instance.gameMainProgress == 45 && Main.instance.gameSubProgress == 2){
			Main.instance.gameSubProgress = 3;
		}
	}

	//进度
	public void OnDown(string _s, float _f){
	}
	
	//下载完毕
	public void OnDownOneComplete(){
		Debug.Log("OnDownOneComplete "+downIndex+" downMaxIndex "+downMaxIndex);
		// Rebuilds the folder and file name given to the DownFile under persistentDataPath and
		// gives the image to the item whose index the entry recorded.
		string _path = Application.persistentDataPath  + downFileList[downIndex].downFolder + "/" + downFileList[downIndex].downFileName;
		go_photoList_item[downFileList[downIndex].downIndex].SetImage(_path);
	}


	#region 页面

	//清除ITEM
	public void ClearAllItem(){
		for (int i = 0; i < tr_addPhotoList.transform.childCount; i++)
		{ 
			GameObject _go = tr_addPhotoList.transform.GetChild(i).gameObject;
			Destroy(_go);
		}
		go_photoList_item = null;
	}
	//INIT ITEM
	public void InitPhotoListData(List<PlayerPhotoListData> _data){
		int _n = _data.Count;
		downMaxIndex = 0;
		if(go_photoList_item == null){
			go_photoList_item = new Pfb_PhotoList_Item[_n];	
            RectTransform _rt = tr_addPhotoList.transform.GetComponent<RectTransform>();
            float _rtW = _rt.sizeDelta.x;
            // Example: 5 lists give 3 rows and a height of 10 + (280 + 10) * 3 = 880; the width is
            // kept.
            int _rtRow = _n % ITEM_COL_NUM == 0 ? _n / ITEM_COL_NUM : _n / ITEM_COL_NUM + 1;
            float _rtH = ITEM_Y + (ITEM_H + ITEM_Y) * _rtRow;
            _rt.sizeDelta = new Vector2(_rtW, _rtH);
			for (int i = 0; i < go_photoList_item.Length; i ++)
			{
			
				GameObject _go = GameObject.Instantiate(this.pfb_photoList_item);			
				go_photoList_item[i] = _go.GetComponent<Pfb_PhotoList_Item>();			
				ToolFunc.AddChild(_go.transform, this.tr_addPhotoList);
				_go.name = "Pfb_PhotoList_Item" + i;
				// Each list's url folder and file name come from the info found by photoListID, so
				// its cover is fetched as name.png from that folder.
				NewPhotoListInfo photoListInfo = ToolFunc.searchNewPhotoList(_data[i].photoListID);
				go_photoList_item[i].InitData(_data[i],photoListInfo,i);
				//--下载
				DownFile _downFile = new DownFile();			
				_downFile.downIndex = i;
				_downFile.downUrl = Config.downLoadURL;
				_downFile.downFolder = "/" + photoListInfo.url; 
				_downFile.downFileName = photoListInfo.name+".png";
				this.downMaxIndex++;
				downFileList.Add(_downFile);

				ToolFunc.setScrollRectItem(_go, scrollRect_panel, i, OnClick_MovieListItem);
			}
			
			
			
		}
		else{
			ToolFunc.staticSR = this.scrollRect_panel;
		}
		
		
	}

	public void OnClick_MovieListItem(int i){
		Debug.Log("OnClick_MovieListItem "+i);
	}


	public void OnClick_Back(){
		DownManager.instance.StopAll();
		Debug.Log("Panel_PhotoList Close!!!");
		gameObject.SetActive(false);
		// In the tutorial at main progress 45 the main menu is not shown; progress moves to 55 and
		// sub-step 3 moves to 4, closing the sequence started in Init.
		if(Main.instance.panel_newMainMenu.isTutorial && Main.instance.gameMainProgress == 45){
			Main.instance.panel_introduce.Event_PointerClick();
			Main.instance.SetGameMainProgress(55);
			if(Main.instance.gameSubProgress == 3){
				Main.instance.gameSubProgress = 4;
			}
		}else{
			Main.instance.ShowPanelMainMenu();
		}
	}

	#endregion


}
