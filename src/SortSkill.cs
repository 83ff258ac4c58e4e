/// <summary>
/// 사용 가능한 스킬과 준비된 뒤 지난 시간(초)
/// </summary>
public class SortSkill
{
	public Skill skill;
	public float elapseReadyTime;
}
