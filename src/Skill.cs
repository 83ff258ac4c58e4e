/*
 * Holds one skill's settings: animation names, cooldown state, targeting and the spawn parameters
 * of its effect bullet. UseSkill decides who handles a cast. GetBulletInfo packs the
 * bullet-related fields into a new BulletInfo.
 */
using UnityEngine;

public class Skill
{
	public SkillType skillType;
	public string aniName;
	public bool hasFinishAni;
	public string finishAniName;
	public float coolTime = 25.0f;
	public float sumCoolTime;
	public bool canRotate;
	public BulletType bulletType;

	public float startDelayTime;
	public int value;
	public bool hasAttackS;
	public bool hasAttackSE = true;
	public string attackMotion = "SE1";

	public bool readyToUse;
	public float finishTime;
	public float affectRange;
	public float initAngleY;

	public float initAngle = -90f;
	public Vector3 initPos = Vector3.zero;
	public Vector3 initRotate = Vector3.zero;
	public Vector3 initScale = Vector3.zero;

	public int targetDamage;
	public int inRangeTargetDamage;

	public bool realTimeRotate;
	public bool destroyWhenTargetDead;

	public bool needMoveToUseSkill;
	public float stayDelayForUseSkill;
	public SkillValueType valueType;
	public Skill finishEffect;
	public FactorValueType factorValueType = FactorValueType.Attack;

	public string readyTime;


	/// <summary>
	/// In PvP, casts from both teams go to DataManager along with isAlly. Outside PvP only ally
	/// units go there. An enemy cast just resets this Skill's readiness and sumCoolTime, not those
	/// of the passed skill.
	/// </summary>
	public void UseSkill(Unit unit, Skill skill, bool isAlly = true)
	{
		if (SingletonMono<GameManager>.Instance.isPvPMode)
		{
			Singleton<DataManager>.Instance.UseSkill(unit, skill, isAlly);
		}
		else
		{
			if (unit.unitTeam == UnitTeam.Ally)
			{
				Singleton<DataManager>.Instance.UseSkill(unit, skill);
			}
			else
			{
				readyToUse = false;
				sumCoolTime = 0;
			}
		}
	}

	public BulletInfo GetBulletInfo()
	{

		// targetDamage and inRangeTargetDamage are passed on as value and inRangeTargetValue, and
		// the prefab type is always Effect.
		return new BulletInfo()
		{
			gpt = GamePrefabType.Effect, ani = aniName, 
			canRotate = canRotate, initAngle = initAngle, bt = bulletType, 
			finishTime = finishTime, skillType = skillType, 
			affectRange = affectRange, initPos = initPos, initRotate = initRotate, 
			value = targetDamage, inRangeTargetValue = inRangeTargetDamage, realTimeRotate = realTimeRotate, 
			destroyWhenTargetDead = destroyWhenTargetDead, startDelayTime = startDelayTime, initAngleY = initAngleY,
            initScale = initScale, valueType = valueType, factorValueType = factorValueType
        };
	}


}
