using UnityEngine;

/// <summary>
/// 전장의 유닛 생성과 관리
/// </summary>
public class UnitManager : SingletonMono<UnitManager>
{
	public void Init()
	{
	}

	public void DoRestart()
	{
	}

	public void Clear()
	{
	}

	public void InitPvP()
	{
	}

	public void UpdateUnitsData()
	{
	}
}
