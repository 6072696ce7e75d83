/*
 * Two-step guide: ShowGuide1 shows only the first panel, and ClickGuide1 swaps it for the second.
 */
using UnityEngine;

public class TaskGuideScript : MonoBehaviour {
	public GameObject Guide1;
	public GameObject Guide2;

	public void ShowGuide1()
	{
		Guide1.SetActive (true);
		Guide2.SetActive (false);
	}

	public void ClickGuide1()
	{
		Guide1.SetActive (false);
		Guide2.SetActive (true);
	}
}
