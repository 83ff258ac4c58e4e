using UnityEngine;

/// <summary>
/// PvP 메뉴의 항목 하나 (3:3, 5:5, 8:8), 검색 버튼을 가진다
/// </summary>
public class PvPMenuItem : MonoBehaviour
{
	public PvPType pvpType;
	public UILabel buttonLabel;
}
