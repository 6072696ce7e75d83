/*
 * Holds a player uid, a table id, a MoveVector list and a Message array.
 */
using System.Collections.Generic;
public class GetCueInfoRespData
{
	public long cuplayeruid;
	public long tableid;
	public List<MoveVector> moveVector;
	public Message[] message;
}
