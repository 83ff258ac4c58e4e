using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Keeps the live combat texts and nudges overlapping ones apart every frame.
/// </summary>
public class CombatTextManager : SingletonMono<CombatTextManager> {
    int index;
    float distance;
    List<CombatText> combatTextList = new List<CombatText>();
    Vector2 pushPos = Vector2.zero;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
        // Pairwise check: a text closer than 0.3 to a newer text under the same parent is pushed
        // upward, so the newest text stays put and older ones rise.
        for(int i=0; i<combatTextList.Count; i++) {
            CombatText ct1 = combatTextList[i];

            // 랜덤으로 새로운 텍스트 생성시 null이 되기 때문에 이곳에서 확인해서 넘어가도록 한다.
            if(ct1 == null) {
                continue;
            }

            for(int j=0; j<combatTextList.Count; j++) {
                CombatText ct2 = combatTextList[j];

                if(ct2 == null) {
                    continue;
                }
                if (ct1 == ct2) {
                    continue;
                }

                // 인덱스값이 큰 항목은 갱신하지 않는다.
                // -> 가까운 위치에 겹쳐서 발동되었을 경우
                // ex) 일반, 치명타, 회피, 드레인, 반사 데미지
                if (ct1.index >= ct2.index) {
                    continue;
                }

                // 부모가 다르면 충돌검사하지 않는다.
                if(ct1.transform.parent != ct2.transform.parent) {
                    continue;
                }

                distance = Vector2.Distance(ct1.GetCurPos(), ct2.GetCurPos());
                if (distance < 0.3f) {
                    // The push is 3 units per second of game time, e.g. 0.06 per frame at a delta
                    // of 0.02; distance uses world positions but the push is applied to the local
                    // position.
                    pushPos = ct1.GetCurLocalPos() + (Vector2.up * GameManager.GetDeltaTime() * 3.0f);
                    ct1.SetCurPos(pushPos);
                }
            }
        }
	}

    /// <summary>
    /// 텍스트 정리
    /// </summary>
    public void Clear() {
        if(combatTextList == null) {
            return;
        }

        for(int i=0; i<combatTextList.Count; i++) {
            if(combatTextList[i] != null) {
                Destroy(combatTextList[i].gameObject);
            }           
        }
        // Only the list is emptied; index keeps counting from its current value.
        combatTextList.Clear();
    }

    /// <summary>
    /// 전투텍스트 추가
    /// </summary>
    /// <param name="ct"></param>
    public void AddCombatText(CombatText ct) {
        // Wraps before index++ can overflow; texts created after a wrap get lower indices than
        // older ones, so for a while the push direction between them is reversed.
        if (index >= System.Int32.MaxValue - 1) {
            index = 0;
        }        

        ct.index = index++;
        combatTextList.Add(ct);
    }

    public void RemoveCombatText(CombatText ct) {
        combatTextList.Remove(ct);
    }
}
