/*
 * Displays one photo-list entry. InitData stores the player's list record and the list
 * description, then fills the title and day text. SetImage loads an icon from a local file in a
 * coroutine. Clicking the entry opens the photo panel for that list's ID. SetScaleDown enlarges
 * the background by 5% and SetScaleUp restores it.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Pfb_PhotoList_Item : MonoBehaviour {
	public Image img_bg;
	public Text text_photoListName;
	public Text text_day;
	public Text text_downNum;
	public Image img_icon;

	private int index;
	private string iconSavePath;
	private PlayerPhotoListData playerPhotoList;
	private NewPhotoListInfo photoData;
	public bool loadImageOK;

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
	}
		
	public void InitData(PlayerPhotoListData _playerData,NewPhotoListInfo _photoData,int _index){
		playerPhotoList=_playerData;
		photoData = _photoData;
		index = _index;
		
		text_photoListName.text=_photoData.title;
		// The day text places the list's level between the two parts of StaticText.DAY_INFO.
		text_day.text=StaticText.DAY_INFO[0]+ _photoData.level + StaticText.DAY_INFO [1];

	}

	public void SetImage(string _savePath){
		iconSavePath = _savePath;
		StartCoroutine (LoadIcon());
	}

	public void SetDownNum(string _s){
		text_downNum.text=_s;
	}

	IEnumerator LoadIcon() {
		Debug.Log ("LoadPhotoListIcon " +index+ " "+iconSavePath);
		// loadImageOK is public and stays false while the file is read. It turns true only after
		// the sprite is in place, so callers can check it.
		loadImageOK = false;
		WWW www = new WWW("file://" + iconSavePath);
		while (!www.isDone) {
			yield return 0; 
		}
		Texture2D newTexture = www.texture;
		// The sprite covers the whole texture, with its pivot at the bottom-left corner
		// (Vector2.zero).
		img_icon.overrideSprite = Sprite.Create (newTexture, new Rect (0, 0, newTexture.width, newTexture.height), Vector2.zero);
		loadImageOK = true;
		Debug.Log ("LoadPhotoListIcon end " + loadImageOK);
		
	}

	public void OnClick_Play () {
		Debug.Log ("Pfb_PhotoList_Item OnClick_Play " + playerPhotoList.photoListID);
		
		Main.instance.ShowPanelPhoto (playerPhotoList.photoListID);
	}



	public void SetScaleDown(){
		RectTransform rt = img_bg.transform.GetComponent<RectTransform> ();
		rt.localScale = new Vector3 (1.05f, 1.05f, 1.05f);
	}

	public void SetScaleUp(){
		RectTransform rt = img_bg.transform.GetComponent<RectTransform> ();
		rt.localScale = new Vector3 (1, 1, 1);
	}
}
