/*
 * Plain data record filled when a skill fires and read by Bullet. value goes to the target, and
 * inRangeTargetValue goes to other units of the target's team within affectRange. finishTime is
 * how long the bullet lingers after arrival.
 */
using UnityEngine;

/// <summary>
/// 스킬이 발동될 때 Bullet에 넘겨지는 정보
/// </summary>
public class BulletInfo
{
	public GamePrefabType gpt;
	public string ani;
	public bool canRotate;
	public float initAngle;
	public BulletType bt;
	public float finishTime;
	public SkillType skillType;
	public float affectRange;
	public Vector3 initPos;
	public Vector3 initRotate;
	public int value;
	public int inRangeTargetValue;
	public bool realTimeRotate;
	public bool destroyWhenTargetDead;
	public float startDelayTime;
	public float initAngleY;
	public Vector3 initScale;
	public SkillValueType valueType;
	public FactorValueType factorValueType;
	public Unit attacker;
	public Unit target;
	public Transform parentTranform;
	public float sumTimeForStartDelay;
}
