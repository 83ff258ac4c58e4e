using UnityEngine;

/// <summary>
/// 발동된 스킬 하나 (BulletInfo대로 움직이고 데미지, 힐을 준다)
/// </summary>
public class Bullet : MonoBehaviour
{
	BulletInfo bi;

	public void SetBullet(BulletInfo bi)
	{
		this.bi = bi;
	}
}
