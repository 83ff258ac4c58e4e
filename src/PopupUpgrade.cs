using UnityEngine;

/// <summary>
/// 아이템 강화 팝업 (필요 재료와 성공 확률)
/// </summary>
public class PopupUpgrade : SingletonMono<PopupUpgrade>
{
	public bool upgradeSuccess;

	public void ExecuteUpgrade()
	{
	}
}
