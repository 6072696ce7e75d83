/*
 * Account record whose money starts at 100 and receives sign-in gold.
 */
using UnityEngine;

public class PlayerInfo  {

	public long id;
	public string nickname;
	public int level;
	public int money = 100;
	public int face;

	public string playerData;
}
