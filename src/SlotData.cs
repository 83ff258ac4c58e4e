/// <summary>
/// 캐릭터 슬롯 하나에 배치된 유닛
/// </summary>
public class SlotData
{
	public UnitID allocatedUnitID = UnitID.NONE;
}
