/// <summary>
/// Groups six arrays: tables, cues, goods, faces, tasks and characters.
/// </summary>
public class GetAllItemsData
{
	public AllItemTableData[] tables;
	public AllItemCueData[] cues;
	public AllItemGoodsData[] goods;
	public AllItemFacesData[] faces;
	public AllTasksData[] tasks;
	public AllHeroData[] character;
}
