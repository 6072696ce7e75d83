/*
 * A head-picture picker: InitChangeHeadData builds one item per entry in headList the first time,
 * then marks the given index as selected. Selection is shown by opacity, with every item dimmed to
 * 0.5 and the chosen one set to 1. OnClick_Close reports the chosen index to the stored callback
 * before hiding the panel.
 */
using UnityEngine;
using UnityEngine.UI;



public class Panel_Pop_ChangeHead : MonoBehaviour {

	public delegate void OnClose(int _index );					

	private const int ITEM_Y = 20;
	private const int ITEM_HIGHT = 160;
	private const int ITEM_COL_NUM = 5;

	public OnClose 			onClose;
	public UnityEngine.UI.Button 		btn_close;
	public UnityEngine.UI.ScrollRect 	scrollRect;
	public UnityEngine.Transform		add_item;
	public GameObject 					pfb_item;

	private GameObject[]	go_item;
	private int closeType;

	private int selectHeadIndex;
	/// <summary>
	/// Head ids 0 to 6; because each equals its position, the selected item index is also the head
	/// id.
	/// </summary>
	private int[] headList = new int[]{ 0, 1, 2, 3, 4, 5, 6};

	private void Awake () {

	}

	// Use this for initialization
	private void Start () {
	
	}
	
	// Update is called once per frame
	private void Update () {
	
	}


	#region 换头像

	public void InitChangeHeadData(int _index, OnClose _onClose = null){
		
		this.onClose = _onClose;
		UpdateChangeHeadItem(headList);
		OnClick_Head(_index);
	}

	//UpdateChangeHeadItem
	public void UpdateChangeHeadItem(int[] _data){
		int _n = _data.Length;
		// Items are built only once; go_item is never reset here, so later calls reuse the first
		// set and ignore new data.
		if(go_item == null){
			
			go_item = new GameObject[_n];
			RectTransform _rt = add_item.transform.GetComponent<RectTransform>();
			// Items lie in one row: the width is 20 plus 180 per head, so 7 heads give 1280; the
			// height is kept.
			float _MW = ITEM_Y + 180 * _n;
			float _rtH = _rt.sizeDelta.y;
			_rt.sizeDelta = new Vector2(_MW,_rtH);
			for (int i = 0; i < go_item.Length; i ++)
			{
				GameObject _go = GameObject.Instantiate(this.pfb_item);	
				_go.name = "Head"+i;
				ToolFunc.AddChild(_go.transform, this.add_item);
				
				go_item[i] = _go;			
				
				Image _image_icon = go_item[i].transform.FindChild("Image_Head").GetComponent<Image>();
				// Each item shows the sprite named login_head plus its id, and its click is routed
				// to OnClick_Head with its index.
				_image_icon.overrideSprite = ToolFunc.loadSprite("login_head"+_data[i]);
				ToolFunc.setScrollRectItem(_go, scrollRect, i, OnClick_Head);
			}
		}
		
	}
	
	public void OnClick_Head(int _index){
		CloseAllItem();
		SelectItem(_index);
	}
	
	public void CloseAllItem(){
		for (int i = 0; i < go_item.Length; i++)
		{
			CanvasGroup _cg = go_item[i].GetComponent<CanvasGroup>();
			_cg.alpha = 0.5f;
		}
	}
	
	public void SelectItem(int _index){
		selectHeadIndex = _index;
		
		// _index must be a valid position in go_item.
		CanvasGroup _cg = go_item[_index].GetComponent<CanvasGroup>();
		_cg.alpha = 1f;
	}
	
	public void OnClick_Close(){		
		
		// With no callback the selection is not reported; the panel closes either way.
		if(onClose != null){
			onClose(selectHeadIndex);
		}
		gameObject.SetActive(false);
	}



	private void OnChangePlayerInfoComplete(Header header, string s)
	{
		if (header.code == 0)
		{
			ChangePlayerInfoResp resp = JsonParser.ToObject<ChangePlayerInfoResp>(s);
		}
		else
		{
			// A non-zero code shows the server's description as a warning.
			WarningManager.instance.ShowWarning(WarningManager.WARNING_TYPE_0, header.desc);
		}
	}
	#endregion

	#region 动画
	public void Event_Close(){
		gameObject.SetActive(false);
	}
	#endregion

}
