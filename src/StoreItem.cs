/// <summary>
/// 상점에서 산 버프 아이템
/// </summary>
public class StoreItem
{
	public int itemNo;
	public StoreItemType itemBuffType;
	public string finishDate;
}
