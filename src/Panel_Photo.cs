/*
 * Shows the photos of one of the player's photo lists in a three-column scrolling grid and fills
 * in their images one download at a time. Init advances a tutorial step, sets the title, clears
 * old items, builds one item and one DownFile per photo, and starts the first download. Each
 * finished file is handed to its item with SetImage, and Update starts the next download only
 * after that item reports loadImageOK, so files load in list order. Back stops all downloads and
 * returns to the photo list.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class Panel_Photo : MonoBehaviour {

	public GameObject	pfb_photo_item;
	public Text			text_title;
	public ScrollRect 	sr_photo;
	public Transform	tr_addPhoto;		

	public Pfb_Photo_Item[] go_photo_item;

	public DownManager down;
	public List<DownFile> downFileList;			//下载列表
	public int downIndex;						//下载进度
	public int downMaxIndex;					//下载最大进度

	private int playerPhotoListIndex;			//玩家PhotoListIndex

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		// Stops at the last index: with 4 photos downMaxIndex is 4, downIndex runs 0 to 3, and 3 <
		// 3 ends the chain. While downMaxIndex is 0 the first test fails, so the item array is not
		// read.
		if(downIndex < downMaxIndex -1 && go_photo_item[downIndex].loadImageOK){
			downIndex++;
			DownManager.instance.InitDown(downFileList[downIndex].downUrl, downFileList[downIndex].downFolder,downFileList[downIndex].downFileName,OnDown, OnDownOneComplete, false);
		}
	}


	public void Init(int _index){
		Debug.Log("Panel_Photo "+Main.instance.gameSubProgress);
		// Tutorial sub-step 1 of main progress 45 moves to 2 and shows introduction 7;
		// Panel_PhotoList handles sub-steps 0, 2 and 3 of the same sequence.
		if(Main.instance.panel_newMainMenu.isTutorial && Main.instance.gameMainProgress == 45 && Main.instance.gameSubProgress == 1){
			Main.instance.gameSubProgress = 2;
			Main.instance.ShowIntroduce(7,null);
		}
				
		playerPhotoListIndex = _index;
		text_title.text = GameInfoManager.PhotoListData[playerPhotoListIndex].title;

		downFileList = new List<DownFile>();
		downIndex = 0;
		downMaxIndex = 0;

		// Clearing sets go_photo_item to null, which InitPhotoData needs in order to build new
		// items.
		ClearAllItem();		
	
		InitPhotoData(PlayerManager.Instance.playerData.playerPhotoList[playerPhotoListIndex].photoData);
		
		if(downMaxIndex > 0 ){
			DownManager.instance.InitDown(downFileList[downIndex].downUrl,downFileList[downIndex].downFolder,downFileList[downIndex].downFileName,OnDown, OnDownOneComplete, false);
		}
		
	}

	//进度
	public void  OnDown(string _s, float _f){
	}

	//下载完毕
	public void  OnDownOneComplete(){
		Debug.Log("OnDownOneComplete "+downIndex+" downMaxIndex "+downMaxIndex);
		string _path = Application.persistentDataPath  + downFileList[downIndex].downFolder  + "/" + downFileList[downIndex].downFileName;
		// The DownFile at position i was created with downIndex i, so the image goes to the item
		// being waited on by Update.
		go_photo_item[downFileList[downIndex].downIndex].SetImage(_path);
	}


	#region 页面

	//清除ITEM
	public void ClearAllItem(){
		// Destroy takes effect at the end of the frame, so childCount and child order stay fixed
		// during this loop.
		for (int i = 0; i < tr_addPhoto.transform.childCount; i++)
		{ 
			GameObject _go = tr_addPhoto.transform.GetChild(i).gameObject;
			Destroy(_go);
		}
		go_photo_item = null;

		
	}

	//INIT ITEM
	public void InitPhotoData(List<PlayerPhotoData> _data){
		int _n = _data.Count;
		downMaxIndex = 0;
		if(go_photo_item == null){
			
			GridLayoutGroup _glg = tr_addPhoto.transform.gameObject.GetComponent<GridLayoutGroup>();
			float _y = _glg.padding.top;
			float _w = _glg.cellSize.x;
			float _h = _glg.cellSize.y;
			float _spaceY = _glg.spacing.y;
			Debug.Log("_y:" + _y+ " _w:" + _w+ " _h:" + _h+ " _spaceY:" + _spaceY);
			
			
			go_photo_item = new Pfb_Photo_Item[_n];	
			RectTransform _rt = tr_addPhoto.transform.GetComponent<RectTransform>();
			float _rtW = _rt.sizeDelta.x;
			int _col = 3;
			Debug.Log("rtW:"+_rtW+" _col:"+_col);
			
			
			// Rows are the item count divided by three, rounded up. Example: 7 photos, top padding
			// 10, cell height 200 and spacing 20 give 3 rows and a height of 10 + 220 * 3 = 670;
			// the width is kept.
			int _rtRow = _n % _col == 0 ? _n/_col : _n/_col + 1;
			float _rtH = _y + (_h + _spaceY) * _rtRow;
			Debug.Log("rtW "+_rtW+" rtRow "+_rtRow+" rtH "+_rtH);
			_rt.sizeDelta = new Vector2(_rtW,_rtH);
			
			for (int i = 0; i < go_photo_item.Length; i ++)
			{
			
				GameObject _go = GameObject.Instantiate(this.pfb_photo_item);			
				go_photo_item[i] = _go.GetComponent<Pfb_Photo_Item>();			
				ToolFunc.AddChild(_go.transform, this.tr_addPhoto);
				_go.name = "Pfb_Photo_Item" + i;
				NewPhotoInfo photoInfo = ToolFunc.searchNewPhoto(playerPhotoListIndex,_data[i].photoID);
				go_photo_item[i].InitData(_data[i],photoInfo,this.playerPhotoListIndex,i);
				//--下载
				DownFile _downFile = new DownFile();			
				_downFile.downIndex = i;
				_downFile.downUrl = Config.downLoadURL;
				_downFile.downFolder = "/" + photoInfo.url; 
				_downFile.downFileName = photoInfo.name+".png";
				this.downMaxIndex++;
				downFileList.Add(_downFile);

				ToolFunc.setScrollRectItem(_go, sr_photo, i, OnClick_MovieListItem);
			}
			
			
			
		}
		else{
			// With items already built, only the shared scroll rect reference is set and no
			// DownFile entries are added.
			ToolFunc.staticSR = this.sr_photo;
		}
		
		
	}

	public void OnClick_MovieListItem(int i){
		Debug.Log("OnClick_MovieListItem "+i);

	
	}

	public void OnClick_Back(){
		DownManager.instance.StopAll();
		Debug.Log("Panel_Photo Close!!!");
		gameObject.SetActive(false);

		Main.instance.panel_introduce.Event_PointerClick();
		Main.instance.ShowPanelPhotoList();
	}

	#endregion
}
