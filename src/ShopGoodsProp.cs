/*
 * Item definition mixing auto-properties and public fields. LitJson maps both, so name and
 * introduction are filled like the rest.
 */
using LitJson;

public class ShopGoodsProp
{
    public long itemId { get; set; }
    public string itemName { get; set; }
	/// <summary>
	/// name and introduction are plain fields beside the itemName and itemInfo properties; a JSON
	/// key fills only the member with its exact name.
	/// </summary>
	public string name;
    public string itemInfo { get; set; }
    public string introduction;
    public short type { get; set; }
    public short group { get; set; }
    public string value { get; set; }
    public short subGroup { get; set; }
    public string subGroupName { get; set; }
    public int buyPrice { get; set; }
    public int sellPrice { get; set; }
    public short moneytype { get; set; }
    public short limitLevel { get; set; }
    public bool isVip { get; set; }
}
