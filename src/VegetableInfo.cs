/*
 * Plain data class, not a component, holding id, icon and needCutCount.
 */
using UnityEngine;

public class VegetableInfo  {
	public int id;
	public string icon;
	public int needCutCount;
}
