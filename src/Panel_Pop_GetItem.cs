/*
 * Shows a popup of received items in a horizontal row and runs an optional callback once when it
 * closes. InitGetItemData rebuilds the row only when data is given, always shows the OK button and
 * plays sound 11. Pressing OK moves the animator's PopGetItemState from 0 to 1, and
 * PopGetItemCloseEvent then runs the callback, clears it and hides the panel.
 */
using UnityEngine;
using UnityEngine.UI;


public class Panel_Pop_GetItem : MonoBehaviour {
	
	public delegate void OnOk();		
	private const int ITEM_X = 0;
	private const int ITEM_WIDTH = 120;

	public Button button_OK;

	private Animator anim_pop_mailContent;

	private GetItemData[] mailItem;

	//MailItem
	public Transform add_mailItem_item;
	public GameObject pfb_mailItem_item;
	private Pfb_GetItem[] go_mailItem_item;

	public OnOk onOk;							//ok的回调


	private void Awake () {
		anim_pop_mailContent = transform.GetComponent<Animator>();
		anim_pop_mailContent.SetInteger("PopGetItemState", 0);
	}

	// Use this for initialization
	private void Start () {

	}
	
	// Update is called once per frame
	private void Update () {
	
	}



	public void InitGetItemData(GetItemData[] _data,OnOk ok = null)
	{
		mailItem = _data;
		this.onOk = ok;
		button_OK.gameObject.SetActive (true);	
		// With null data the previous row's items stay in place.
		if (_data != null) {						
			
			ClearGetItem();
			UpDateGetItemData(_data);
		}
		

		SoundManager.instance.PlayNewAUD(11,false);
	}

	//ClearMailItem
	public void ClearGetItem(){
		for (int i = 0; i < add_mailItem_item.transform.childCount; i++)
		{ 
			GameObject _go = add_mailItem_item.transform.GetChild(i).gameObject;
			Destroy(_go);
		}
		go_mailItem_item = null;
	}
	//UpDateMailItem
	private void UpDateGetItemData(GetItemData[] _data){
		int _n = _data.Length;
		Debug.Log("UpDateGetItemData : "+_n);
		// Always null here, because ClearGetItem runs just before this method.
		if(go_mailItem_item == null){
			go_mailItem_item = new Pfb_GetItem[_n];			
			RectTransform _rt = add_mailItem_item.transform.GetComponent<RectTransform>();
			float _rtH = _rt.sizeDelta.y;
			// The width is 120 per item, so 4 items give 480; the height is kept.
			float _rtW = ITEM_X + ITEM_WIDTH * _data.Length;
			Debug.Log(string.Empty+_rtW);
			_rt.sizeDelta = new Vector2(_rtW,_rtH);
			for (int i = 0; i < go_mailItem_item.Length; i ++)
			{
				GameObject _go = GameObject.Instantiate(this.pfb_mailItem_item);	
				go_mailItem_item[i] = _go.GetComponent<Pfb_GetItem>();	
				
				ToolFunc.AddChild(_go.transform, this.add_mailItem_item);
				_go.name = "Pfb_MailItem_Item"+i;
				go_mailItem_item[i].updateItem(_data[i]);

			}
		}
		
		
	}


	public void PopGetItemOKButtonClick()
	{
		anim_pop_mailContent.SetInteger("PopGetItemState", 1);
	}
	

	public void PopGetItemCloseEvent()
	{
		// Clearing onOk makes the callback run at most once per InitGetItemData.
		if (onOk != null) {
			onOk();
			onOk = null;
		}

		gameObject.SetActive(false);
	}
}
