// 动画界面
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// Plays a coin or diamond flight from one RectTransform to another, then updates the top bar and
/// hides its own GameObject.
/// </summary>
public class Panel_Effect : MonoBehaviour 
{
	public RectTransform rt_heartMove;				// 钻石飞行
	public RectTransform rt_coinMove;				// 金币飞行
	public Transform add_coinEffect;				// 金币父容器
	public GameObject pfb_coinMove;					// 金币预制体

	private void Awake()
	{
		// Both movers start hidden, so only the effect that is asked for becomes visible.
		CloseAllEffect ();
	}

	// Use this for initialization
	void Start () 
	{

	}

	// Update is called once per frame
	void Update () 
	{

	}

	// 关闭所有特效
	private void CloseAllEffect()
	{
		rt_heartMove.transform.gameObject.SetActive (false);
		rt_coinMove.transform.gameObject.SetActive (false);
	}

	#region ShowEffect

	// 显示移动金币
	public void ShowCoinMove(RectTransform _rtBegin,RectTransform _rtEnd,int _num)
	{
		CloseAllEffect ();
		StartCoroutine (IE_AddCoin (_rtBegin,_rtEnd,_num));
	}

	/// <summary>
	/// 添加金币
	/// </summary>
	/// <returns>The coin.</returns>
	/// <param name="_rtBegin">起始RectTransform</param>
	/// <param name="_rtEnd">终止RectTransform</param>
	/// <param name="_num">数量</param>
	IEnumerator IE_AddCoin(RectTransform _rtBegin,RectTransform _rtEnd,int _num)
	{
		Debug.Log ( "IE_AddCoin!!!" );
		// 根据数量生成金币个数
		int coinNum = 0;
		// Picks the coin count from the amount in tiers: 600 or less (negatives included) gives 5,
		// 1000 gives 10, 2000 gives 15, 12800 gives 20, and 12801 gives 25.
		if (_num <= 600) 
		{
			coinNum = 5;
		} 
		else if(_num > 600 && _num <= 1200)
		{
			coinNum = 10;
		}
		else if(_num > 1200 && _num <= 3000)
		{
			coinNum = 15;
		}
		else if(_num > 3000 && _num <= 12800)
		{
			coinNum = 20;
		}
		else
		{
			coinNum = 25;
		}

		for ( int i = 0 ; i < coinNum ; i ++ ) 
		{
			Debug.Log ( "add " + i );
			GameObject go = Instantiate(pfb_coinMove);
			ToolFunc.AddChild(go.transform , add_coinEffect);
			go.name = "Pfb_CoinMoveEffect" + i;
			// Each coin gets its index, which Pfb_CoinMoveEffect receives alongside the start and
			// end points.
			go.GetComponent<Pfb_CoinMoveEffect> ().Init (i, _rtBegin, _rtEnd);
		}

		// Waits 0.2 s per coin plus 1.5 s, so 10 coins wait 3.5 s. It then removes every child of
		// the container, shows the amount on the top bar and hides the panel.
		yield return new WaitForSeconds (coinNum * 0.2f + 1.5f);
		ToolFunc.ClearTransform (add_coinEffect);
		Main.instance.obj_topBar.ShowMoneyEffect (_num);
		this.gameObject.SetActive (false);
	}

	public void ShowHeartMove(RectTransform _rtBegin,RectTransform _rtEnd,int _num)
	{
		CloseAllEffect ();
		rt_heartMove.transform.gameObject.SetActive (true);
		rt_heartMove.transform.GetComponent<RectTransform> ().position = _rtBegin.position;
		// Kills any running tween on the diamond so a repeated call restarts from _rtBegin instead
		// of fighting an older move.
		rt_heartMove.DOKill ();
		// A single 2-second move. OnStepComplete fires when it arrives, hands _num to the top bar,
		// then hides both the diamond and the panel.
		rt_heartMove.DOMove (_rtEnd.position,2.0f).OnStepComplete(() => 
		{
			Debug.Log ( "MoveEnd!!!" );
			Main.instance.obj_topBar.ShowDiamondEffect(_num);
			rt_heartMove.transform.gameObject.SetActive (false);
			this.gameObject.SetActive (false);
		});
	}

	#endregion
}
