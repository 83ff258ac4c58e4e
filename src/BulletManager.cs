/*
 * Turns skill activations into bullet objects. CreateBullet first settles the BulletInfo's value.
 * Damage and heal ratios become absolute amounts taken from the attacker's stats, and buffs and
 * debuffs are applied to the target at once. It then either spawns the bullet right away through
 * StartBullet or parks it in a delayed list. A coroutine started in Start polls that list each
 * frame, adds game delta time to every waiting entry and spawns each one once its delay has
 * passed.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class BulletManager : SingletonMono<BulletManager> {
	public GameObject bulletContainer;

    /// <summary>
    /// Bullets waiting out their startDelayTime; only coStartDelaySkillProcess drains this list.
    /// </summary>
    List<BulletInfo> hasStartDelayBulletList = new List<BulletInfo>();

    // Use this for initialization
    void Start () {
        StartCoroutine(coStartDelaySkillProcess());
    }
	
	// Update is called once per frame
	void Update () {
	}

    /// <summary>
    /// 스킬 발동
    /// </summary>    
    public void CreateBullet(BulletInfo bi) {       
        // 데미지 타입은 스킬 및 LinkSkill 만료시점에 정한다.
        if (bi.valueType == SkillValueType.Damage && bi.value > 0) {           
            // Value is a multiplier here: a ratio of 1.5 with an attack of 200 becomes 300 damage.
            // Damage values of zero or less are left unscaled.
            if (bi.factorValueType == FactorValueType.Attack) {
                bi.value = bi.attacker.GetAttack(true) * bi.value;
            } else if (bi.factorValueType == FactorValueType.Defence) {
                bi.value = bi.attacker.GetDefence(true) * bi.value;
            } else if (bi.factorValueType == FactorValueType.HP) {
                bi.value = bi.attacker.maxHp * bi.value;
            }            
        } else if (bi.valueType == SkillValueType.Buff) {
            // Buffs and debuffs take effect when the skill is created, before any start delay has
            // run.
            bi.target.SetBuff(bi.factorValueType, bi.finishTime, bi.value);
        } else if (bi.valueType == SkillValueType.Debuff) {
            bi.target.SetBuff(bi.factorValueType, bi.finishTime, bi.value);
        } else if(bi.valueType == SkillValueType.Heal) {
            bi.value = bi.attacker.GetAttack(true) * bi.value;
        }

		// A delay of zero or less spawns the bullet in this same call.
		if (bi.startDelayTime > 0.0f) {
            hasStartDelayBulletList.Add(bi);
		} else {
			StartBullet(bi);
        }        
    }

    void StartBullet(BulletInfo bi) {
		GameObject go = Util.CreateGameObject(bi.gpt, bi.skillType.ToString());
        if (bi.parentTranform != null) {
            go.transform.parent = bi.parentTranform;
        } else {
            go.transform.parent = bulletContainer.transform;
        }
        
		Bullet bullet = go.AddComponent<Bullet>();		
		bullet.SetBullet(bi);
    }

    IEnumerator coStartDelaySkillProcess() {
        while (true) {
            yield return null;
            // Walks backwards so that removing an entry does not shift the ones not yet visited.
            // Example: a delay of 0.5 with 0.2 per frame sums 0.2, 0.4 and 0.6, and the bullet
            // spawns on the pass after that.
            for (int i = (hasStartDelayBulletList.Count - 1); i >= 0; i--) {
                BulletInfo bi = hasStartDelayBulletList[i];
                if (bi.sumTimeForStartDelay < bi.startDelayTime) {
                    bi.sumTimeForStartDelay += GameManager.GetDeltaTime();
                } else {
                    hasStartDelayBulletList.Remove(bi);
                    StartBullet(bi);
                }
            }
        }        
    }
}
