/*
 * initData shows this loading root while hiding both its panel and popup loading children.
 */
using UnityEngine;

public class Obj_Loading : MonoBehaviour
{
	public Panel_Loading panel_loading;
	public Panel_Pop_Loading pop_loading;

	void Start()
	{
	}

	void Update()
	{
	}

	public void initData()
	{
		gameObject.SetActive (true);
		panel_loading.gameObject.SetActive (false);
		pop_loading.gameObject.SetActive (false);
	}
}
