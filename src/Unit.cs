/*
 * Simulates one fighter each frame, scaled by GameManager's delta time. It counts down buffs,
 * regenerates hp, advances skill cooldowns and targets the first living enemy in UnitManager's
 * list. It then casts a ready skill and attacks when the attack timer fills. Hit resolves incoming
 * damage and destroys the object at zero hp.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 전장의 유닛 하나
/// </summary>
public class Unit : MonoBehaviour
{
	public UnitID unitID;
	public UnitTeam unitTeam;
	public int hp;
	public int maxHp;
	public int hpRegen;
	public float attackSpeed = 3f;
	public float coolTimeRate = 1f;
	/// <summary>
	/// Acts as a hit chance: Hit misses when Random.value exceeds it, so 1 never misses and 0.8
	/// misses about one hit in five.
	/// </summary>
	public float evadeRate = 1f;
	public float sumTimeAttack;
	// 스테이지 적의 스킬 (아군과 PvP 유닛은 null: DataManager의 스킬 데이터를 쓴다)
	public List<Skill> skills;

	int attack;
	int defence;
	float criticalRate = 1f;
	const float REGEN_TIME = 5f;
	float sumRegen;
	Unit target;
	// FactorValueType별 남은 버프 시간과 값
	float[] buffTime = new float[System.Enum.GetValues(typeof(FactorValueType)).Length];
	int[] buffValue = new int[System.Enum.GetValues(typeof(FactorValueType)).Length];

	public void SetAttack(int value) { attack = value; }
	public void SetDefence(int value) { defence = value; }
	public void SetCriticalRate(float value) { criticalRate = value; }

	/// <summary>
	/// Refills hp to the new cap, unlike UpdateMaxHP, which only clamps the current hp.
	/// </summary>
	public void SetMaxHP(int value)
	{
		maxHp = value;
		hp = value;
	}

	public void UpdateMaxHP(int value)
	{
		maxHp = value;
		hp = Mathf.Min(hp, maxHp);
	}

	public int GetAttack(bool applyBuff)
	{
		return attack;
	}

	public int GetDefence(bool applyBuff)
	{
		return defence + (applyBuff && HasBuff(FactorValueType.Defence) ? buffValue[(int)FactorValueType.Defence] : 0);
	}

	bool HasBuff(FactorValueType type)
	{
		return buffTime[(int)type] > 0;
	}

	// 시간이 없는 버프(ShieldSphere 등)는 3초
	public void SetBuff(FactorValueType factorValueType, float time, int value)
	{
		buffTime[(int)factorValueType] = time > 0 ? time : 3f;
		buffValue[(int)factorValueType] = value;
		SingletonMono<EffectManager>.Instance.CreateEffect(transform, factorValueType == FactorValueType.Abnormal ? EffectType.Debuff : EffectType.Buff);
	}

	void Update()
	{
		GameManager gm = SingletonMono<GameManager>.Instance;
		float dt = GameManager.GetDeltaTime();
		// Nothing runs, buff timers included, while dead, after game over, or while delta time is
		// zero or negative.
		if (hp <= 0 || gm.isGameOver || dt <= 0)
			return;

		for (int i = 0; i < buffTime.Length; i++)
			buffTime[i] -= dt;

		// 재생력: REGEN_TIME초마다 hpRegen
		if ((sumRegen += dt) >= REGEN_TIME)
		{
			hp = Mathf.Min(maxHp, hp + hpRegen);
			sumRegen = 0;
		}

		if (skills != null)
		{
			foreach (Skill s in skills)
				if ((s.sumCoolTime += dt) >= s.coolTime * coolTimeRate)
					s.readyToUse = true;
		}

		if (target == null || target.hp <= 0)
			target = SingletonMono<UnitManager>.Instance.units.Find(u => u != null && u.hp > 0 && u.unitTeam != unitTeam);
		// 상태이상(Blind)이면 공격도 스킬도 못한다
		if (target == null || HasBuff(FactorValueType.Abnormal))
			return;

		CastSkill();

		if ((sumTimeAttack += dt) >= attackSpeed)
		{
			sumTimeAttack = 0;
			target.Hit(this, attack);
		}
	}

	void CastSkill()
	{
		bool isAlly = unitTeam == UnitTeam.Ally;
		Skill skill = null;
		if (skills != null)
		{
			skill = skills.Find(s => s.readyToUse);
		}
		else
		{
			// 준비된 지 가장 오래된 스킬부터
			List<SortSkill> list = Singleton<DataManager>.Instance.GetUseableSkillList(this, isAlly);
			// Descending order: a skill that has been ready for 4 s is cast before one ready for 1
			// s.
			list.Sort((a, b) => b.elapseReadyTime.CompareTo(a.elapseReadyTime));
			if (list.Count > 0)
				skill = list[0].skill;
		}
		if (skill == null)
			return;

		BulletInfo bi = skill.GetBulletInfo();
		bi.attacker = this;
		// 힐, 버프는 체력이 가장 적은 아군에게
		bi.target = target;
		if (skill.valueType == SkillValueType.Heal || skill.valueType == SkillValueType.Buff)
		{
			// An enemy start target is replaced by the first living ally, then by any ally with a
			// lower hp ratio. With allies at 50/100 and 30/100, the second is chosen, and the
			// caster itself can be picked.
			foreach (Unit u in SingletonMono<UnitManager>.Instance.units)
				if (u != null && u.hp > 0 && u.unitTeam == unitTeam && (bi.target.unitTeam != unitTeam || (float)u.hp / u.maxHp < (float)bi.target.hp / bi.target.maxHp))
					bi.target = u;
		}
		Debug.Log(name + " casts " + skill.skillType);
		SingletonMono<BulletManager>.Instance.CreateBullet(bi);
		skill.UseSkill(this, skill, isAlly);
	}

	/// <summary>
	/// 공격 하나를 맞는다: 회피, 방어력(최소 1), 치명타(2배), 버프. 받은 데미지를 돌려준다 (회피 0)
	/// </summary>
	public int Hit(Unit attacker, int value)
	{
		if (hp <= 0)
			return 0;
		if (Random.value > evadeRate)
		{
			CombatText.Show(this, "Miss");
			return 0;
		}
		// Defence comes first, with a floor of 1: attack 10 against defence 4 gives 6, which is 12
		// on a critical, 6 again under DamageReduce, and 0 under Unbeatable.
		int damage = Mathf.Max(1, value - GetDefence(true));
		// Each point of the Critical buff lowers the threshold by 0.1: criticalRate 0.9 with a
		// value of 2 gives 0.7, so about 30% of hits are critical. criticalRate 1 without the buff
		// never crits.
		float critical = attacker == null ? 1f : attacker.criticalRate - (attacker.HasBuff(FactorValueType.Critical) ? attacker.buffValue[(int)FactorValueType.Critical] * 0.1f : 0);
		bool isCritical = Random.value > critical;
		if (isCritical)
			damage *= 2;
		if (HasBuff(FactorValueType.DamageReduce))
			damage = Mathf.Max(1, damage / 2);
		if (HasBuff(FactorValueType.Unbeatable))
			damage = 0;

		CombatText.Show(this, isCritical ? Locale.Text("Critical") + " " + damage : damage.ToString());
		SingletonMono<EffectManager>.Instance.CreateEffect(transform.position, "Hit");
		// hp is clamped to 0 on death, but the returned value is the full damage, not the hp
		// actually lost.
		hp -= damage;
		if (hp <= 0)
		{
			hp = 0;
			SingletonMono<EffectManager>.Instance.CreateEffect(transform.position, SkillType.DieEffect.ToString());
			Destroy(gameObject);
		}
		return damage;
	}

	public void Heal(int value)
	{
		hp = Mathf.Min(maxHp, hp + value);
		CombatText.Show(this, "+" + value);
	}
}
