/*
 * Holds one skill's display strings and numbers; ResetSkillCooltime zeroes only the accumulated
 * cooldown sum.
 */
using UnityEngine;

public class SKillDetailInfo 
{
    public string icon;
    public string title;
    public string valueText;
    public float value;
    public string coolTime;
    public float sumCoolTime;
    public int neeedAmount;

    public void ResetSkillCooltime()
    {
        sumCoolTime = 0;
    }
}
