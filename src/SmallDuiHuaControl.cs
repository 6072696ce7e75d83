/*
 * Shows one of three feedback objects at a time. Right and Wrong hide themselves after one second
 * through coroutines, while TimeLess stays up with its Animator running until HideTimeLess turns
 * both off.
 */
using UnityEngine;
using System.Collections; 
public class SmallDuiHuaControl:MonoBehaviour
{
	public GameObject Right;
	public GameObject Wrong;
	public GameObject TimeLess;

	public void ShowRight()
	{
		Right.SetActive(true);
		Wrong.SetActive(false);
		TimeLess.SetActive(false);
		
		StartCoroutine(HideRight());

	}
	public void ShowWrong()
	{
		Right.SetActive(false);
		Wrong.SetActive(true);
		TimeLess.SetActive(false);
		
		StartCoroutine(HideWrong()); 
		
	}
	public void ShowTimeLess()
	{
		Right.SetActive(false);
		Wrong.SetActive(false);
		TimeLess.SetActive(true);
		// HideTimeLess disables the Animator, so it must be re-enabled here.
		TimeLess.GetComponent<Animator>().enabled = true;
	}
	public void HideTimeLess()
	{
		Right.SetActive(false);
		Wrong.SetActive(false);
		TimeLess.SetActive(false);
		TimeLess.GetComponent<Animator>().enabled = false;
	}
	 IEnumerator HideRight()
	{
		yield return new WaitForSeconds(1);
		Right.SetActive(false);
	}

	IEnumerator HideWrong()
	{
		yield return new WaitForSeconds(1);
		Wrong.SetActive(false);
	}
}
