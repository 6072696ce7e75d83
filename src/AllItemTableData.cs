/// <summary>
/// Plain table item record with grade, addtypedesc text and an integer effect.
/// </summary>
public class AllItemTableData
{
	 public int Itemid;
	 public int Itemtype;
	 public string name;
	 public string image;
	 public string grade;
	 public string addtypedesc;
	 public int effect;
}
