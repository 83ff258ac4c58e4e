/*
 * Moves one cast skill from its start point to its target and applies the result on arrival.
 * SetBullet must be called before the first Update, because Update reads bi at once. Each frame,
 * Update either steps toward the target or, once arrived, counts up to finishTime. Arrive runs
 * once, on the frame arrived turns true. Frames with a zero or negative delta do nothing, so
 * paused time also freezes bullets.
 */
using UnityEngine;

/// <summary>
/// 발동된 스킬 하나 (BulletInfo대로 움직이고 데미지, 힐을 준다)
/// </summary>
public class Bullet : MonoBehaviour
{
	const float SPEED = 8f;
	BulletInfo bi;
	bool arrived;
	float time;

	// Direct는 목표 위치에, FlyToGoal은 시전자 위치에서 시작한다
	public void SetBullet(BulletInfo bi)
	{
		this.bi = bi;
		// FlyToGoal starts at the attacker when there is one. Every other case, including
		// FlyToGoal with no attacker, starts on the target, so bi.target must not be null here.
		Unit from = bi.bt == BulletType.FlyToGoal && bi.attacker != null ? bi.attacker : bi.target;
		transform.position = from.transform.position + bi.initPos;
	}

	void Update()
	{
		float dt = GameManager.GetDeltaTime();
		if (dt <= 0)
			return;
		// A dead or missing target removes the bullet while it is still flying. After arrival it
		// removes it only if destroyWhenTargetDead is set; otherwise the bullet lingers until
		// finishTime.
		if ((bi.target == null || bi.target.hp <= 0) && (arrived == false || bi.destroyWhenTargetDead))
		{
			Destroy(gameObject);
			return;
		}

		if (arrived == false)
		{
			// The goal follows the target's current position each frame, plus the same initPos
			// offset used at start.
			Vector3 goal = bi.target.transform.position + bi.initPos;
			transform.position = Vector3.MoveTowards(transform.position, goal, SPEED * dt);
			// Direct counts as arrived on its first frame wherever it is, while FlyToGoal must
			// reach the goal exactly; at 8 units/s and 1/30 s frames it moves about 0.27 units a
			// frame.
			if (bi.bt == BulletType.Direct || transform.position == goal)
			{
				arrived = true;
				Arrive();
			}
		}
		else if ((time += dt) >= bi.finishTime)
		{
			Destroy(gameObject);
		}
	}

	// 목표에 값(데미지, 힐)을, affectRange 안의 목표 팀 다른 유닛에 inRangeTargetValue를 준다
	void Arrive()
	{
		if (bi.valueType == SkillValueType.Heal)
		{
			bi.target.Heal(bi.value);
		}
		else if (bi.valueType == SkillValueType.Damage)
		{
			Vector3 pos = bi.target.transform.position;
			if (bi.value > 0)
				bi.target.Hit(bi.attacker, bi.value);
			if (bi.inRangeTargetValue > 0)
			{
				foreach (Unit u in SingletonMono<UnitManager>.Instance.units)
					if (u != null && u != bi.target && u.unitTeam == bi.target.unitTeam && Vector3.Distance(u.transform.position, pos) <= bi.affectRange)
						u.Hit(bi.attacker, bi.inRangeTargetValue);
			}
		}
	}
}
