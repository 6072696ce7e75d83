/// <summary>
/// Record of an item id and its count.
/// </summary>
public class StorageItem
{
    public int item_id;
    public int num;
}
