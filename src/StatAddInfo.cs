/// <summary>
/// 아이템이 올려주는 스탯 하나
/// </summary>
public class StatAddInfo
{
	public StatType statType;
	public IncreaseType increaseType;
	public float statFactor;
	// 퍼센트 스탯은 1 (계수만 적용)
	public int statValue = 1;
}
