/*
 * Shows an activity image in a popup, caching it as a PNG file under the Resources folder of
 * Application.dataPath. InitGetImageData loads the cached file if present, or shows a default
 * image while the GetImage coroutine downloads, displays and writes it. Open, OpenEvent and
 * BtnClose drive the Animator states and sounds, and CloseEvent hands control to GetImageManager.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.IO;

public class Panel_Pop_GetImage : MonoBehaviour {

	public delegate void OnImageClick();							
	
	public const int LINK_TYPE0 = 0;
	public const int LINK_TYPE1 = 1;
	public const int LINK_TYPE2 = 2;
	public const int LINK_TYPE3 = 3;

	public Image image_default;
	public Image image_get;
	public Button button_close;
	public Text text_name;

	private Animator anim_getImage;

	private string filePath;
	private int linkType;

	public OnImageClick onImageClick;

	private void Awake () {
		anim_getImage = transform.GetComponent<Animator>();
	}

	// Use this for initialization
	private void Start () {

	}
	
	// Update is called once per frame
	private void Update () {
	
	}

	public void InitGetImageData(ActivityRespData _data){
		onImageClick = null;

		this.text_name.text = _data.name;
		image_default.gameObject.SetActive(false);
		image_get.gameObject.SetActive(false);
		linkType	= _data.click_link;
		
		filePath = Application.dataPath+"/Resources/"+_data.image_name+".png";
		if(File.Exists(filePath)){
			Debug.Log("文件"+_data.image_name+"已存在");
			// A file written at run time is not among the Resources assets, so it is read from disk.
			Texture2D q = new Texture2D (2, 2);
			// LoadImage replaces the 2 by 2 placeholder size with the decoded image's size.
			q.LoadImage (File.ReadAllBytes (filePath));
			
			image_get.gameObject.SetActive(true);
			
			// A pivot of Vector2.zero puts the sprite's pivot at its bottom-left corner.
			image_get.overrideSprite = Sprite.Create(q, new Rect(0, 0, q.width, q.height), Vector2.zero);
		}else{
			Debug.Log("文件 "+_data.image_name+" 开始下载 "+_data.image_addr);
			image_default.gameObject.SetActive(true);
			StartCoroutine(GetImage(_data.image_addr));
		}
	}

	IEnumerator GetImage(string _url)
	{  
		WWW www = new WWW(_url); 		
		// Yielding the WWW object waits until the request finishes.
		yield return www;  
		// A failed download keeps the default image and caches nothing.
		if (!string.IsNullOrEmpty(www.error))
			yield break;
		
		image_default.gameObject.SetActive(false);
		image_get.gameObject.SetActive(true);	
		
		Texture2D newTexture = www.texture;

		image_get.overrideSprite = Sprite.Create(newTexture, new Rect(0, 0, newTexture.width, newTexture.height), Vector2.zero);
		
		byte[] pngData = newTexture.EncodeToPNG();  
		// Writing to filePath means the next InitGetImageData for the same image_name takes the
		// disk branch.
		File.WriteAllBytes(filePath, pngData);
		Debug.Log("文件下载完毕");
	}
	public void ImageClick(){

	}

	#region 动画

	public void BtnClose(){
		SoundManager.instance.PlayNewAUD(3,false);
		anim_getImage.Play("PopGetImage_Close");
	}
	public  void Open(){
		
		SoundManager.instance.PlayNewAUD(2,false);
		
		gameObject.SetActive(true);

		anim_getImage.Play("PopGetImage_Open");
		
	}
	
	public  void OpenEvent(){
		anim_getImage.Play("PopGetImage_On");
	}

	public void CloseEvent(){
		Debug.Log("CloseEvent "+(onImageClick != null));
		// Hands control to GetImageManager.ShowGetImage; the panel itself is not hidden here.
		GetImageManager.instance.ShowGetImage();
	}

	public void Click_Link(){
		int _linkType = linkType;

	}
	#endregion
}
