/*
 * Maps English UI text to Korean and Japanese translations held in one static dictionary, and
 * produces a few enum-selected messages as localized format strings. Init fills the dictionary
 * once. Text(string) then looks a key up and picks index 0 for Korean or index 1 for Japanese
 * based on DataManager.language. It returns the key itself for any other language or for a missing
 * key. Text(string) never calls Init, so a lookup made before Init finds an empty dictionary and
 * falls back to the English key with a log line. Text(DictStringType) does not use the dictionary:
 * it picks hard-coded text per language and leaves placeholders for the caller to fill with
 * string.Format.
 */
using UnityEngine;
using System.Collections.Generic;


/// <summary>
/// Every member is static, so the table and its flag are shared by all callers for the life of the
/// process.
/// </summary>
public class Locale
{

	/// <summary>
	/// Guards Init against running twice. Repeating the adds would hit Dictionary.Add on an
	/// existing key, which throws ArgumentException.
	/// </summary>
	static bool isInited = false;
	/// <summary>
	/// Keyed by the exact English text that other languages see. Each array added in Init puts the
	/// Korean text at index 0 and the Japanese text at index 1. The default string comparer is
	/// ordinal and case-sensitive, so case, spacing, punctuation and embedded \r\n must match
	/// exactly.
	/// </summary>
	public static Dictionary<string,string[] > dict = new Dictionary<string, string[]>();

	/// <summary>
	/// Must run before Text(string) can return any translation. Each key may appear only once in
	/// this method. A repeated key makes Add throw partway through, leaving the table partly
	/// filled.
	/// </summary>
	public static void Init()
	{
		if(isInited == true)
			return;

		// The flag flips before any Add, so a throw during filling still makes later calls return
		// early instead of retrying.
		isInited = true;

        // The translated values carry their own \r\n breaks at points chosen per language, so the
        // localized line layout does not follow the English key.
        dict.Add("Connect to server failed. Try to connect again.", new string[] {"서버 접속에 에러가 발생했습니다.\r\n잠시 후 다시 접속해보세요.", "サーバーの接続にエラーが発生しました.\r\nしばらくして再度接続してください."});
        dict.Add("Try to connect", new string[] { "접속 재시도", "再接続"});
        dict.Add("Download Now", new string[] { "지금 다운로드", "今すぐダウンロード" });
        dict.Add("The latest version available.", new string[] { "새 버전 다운로드가 가능합니다.", "新しいバージョンのダウンロードが可能です."});
        dict.Add("Download", new string[] { "다운로드", "ダウンロード" });
        dict.Add("You have to download the latest version.", new string[] { "신규 버전을 다운로드해야합니다.", "新しいバージョンをダウンロードする必要があります." });
        // The key itself contains \r\n, so the caller must pass the string with those exact breaks
        // for the lookup to hit.
        dict.Add("It is changed into Infinity RPG.\r\nWould you like to get the new game now?\r\n(* Keep your game data)", new string[] { "무한 RPG로 변경됐습니다.\r\n새로운 게임을 지금 받을까요?\r\n(* 게임 데이터 유지)" , "無限RPGに変更されました.\r\n新しいゲームを今得るか？\r\n(* ゲームデータ保持)" });

        // Character names. For players outside Korean and Japanese, Text returns these English
        // keys unchanged as the displayed name.
        dict.Add("Duran", new string[] { "듀란" , "デュラン" });
        dict.Add("Klein", new string[] { "클레인" , "クレイン" });
        dict.Add("Kaishu", new string[] { "카이슈" , "カイシュ" });
        dict.Add("Margar", new string[] { "마르가르" , "マルガル" });
        dict.Add("Leucine", new string[] { "루신" , "ルーシン" });
        dict.Add("Eascal", new string[] { "애스칼" , "アッシュカール" });
        dict.Add("Jaycle", new string[] { "제이클" , "ジェイクール" });
        dict.Add("Martin", new string[] { "마르틴" , "マルティン" });
        dict.Add("Kai", new string[] { "카이" , "カイ" });
        dict.Add("Crobie", new string[] { "크로비" , "クロビ" });
        dict.Add("Case", new string[] { "케이스" , "ケース" });
        dict.Add("Terrsmith", new string[] { "테르스미스" , "テルスミス" });
        dict.Add("Torenc", new string[] { "토렌크" , "トレンク" });
        dict.Add("Barrtom", new string[] { "바르톰" , "バルトム" });
        dict.Add("Telon", new string[] { "테론" , "ティロン" });
        dict.Add("Milen", new string[] { "미렌" , "ミレン" });
        dict.Add("Syuiki", new string[] { "슈이키" , "シューイキ" });
        dict.Add("Rara", new string[] { "라라" , "ララ" });
        dict.Add("Liseulei", new string[] { "리스레이" , "リスレイ" });
        dict.Add("Christine", new string[] { "크리스틴" , "クリスティン" });

        // Role labels. The lookup is plain text matching and does not check which kind of label a
        // caller is asking for.
        dict.Add("Warrior", new string[] { "전사" , "戦士" });
        dict.Add("Mage", new string[] { "마법사" , "魔法師" });
        dict.Add("Archer", new string[] { "궁수" , "射手" });
        dict.Add("Dealer", new string[] { "딜러" , "攻撃者" });
        dict.Add("Healer", new string[] { "힐러" , "治療師" });
        dict.Add("Tanker", new string[] { "탱커" , "守護者" });
        dict.Add("Buffer", new string[] { "버퍼" , "助け者" });

        // Skill names. The Korean and Japanese values are display names, not word-for-word
        // renderings of the English keys.
        dict.Add("Sword Strike", new string[] { "난타" , "ナンタ" });
        dict.Add("Lightning", new string[] { "뇌격" , "雷撃" });
        dict.Add("Smash", new string[] { "영웅의 일격" , "英雄の一撃" });
        dict.Add("Ground Impact", new string[] { "지면 강타" , "地面強打" });
        dict.Add("Provocation", new string[] { "광역 도발" , "広域挑発" });
        dict.Add("Team Heal", new string[] { "광역 힐" , "広域治療" });
        dict.Add("Fireball", new string[] { "화염구" , "炎口" });
        dict.Add("Blackhole", new string[] { "블랙홀" , "ブラックホール" });
        dict.Add("Lightning Ball", new string[] { "라이트닝 볼" , "ライトニングボール" });
        dict.Add("Starfall", new string[] { "섬광" , "流星" });
        dict.Add("Corpse Explosion", new string[] { "시체 폭발" , "死体爆発" });
        dict.Add("Blind", new string[] { "블라인드" , "ブラインド" });
        dict.Add("Magical Arrow", new string[] { "신비한 화살" ,"魔法の矢"});
        dict.Add("Holy Defense", new string[] { "황금 방패", "魔法の盾" });
        dict.Add("Divine Shield", new string[] { "빛의 보호막" ,"光の保護膜"});
        dict.Add("Multishot", new string[] { "멀티샷" ,"マルチショット"});
        dict.Add("Burning Arrow", new string[] { "불화살" , "火矢" });
        dict.Add("Explosion Arrow", new string[] { "폭발 화살" ,"爆発矢"});
        dict.Add("Critical Buff", new string[] { "크리티컬 버프", "クリティカル\u00A0バフ" });
       

        // "Cool Time" here and "Cooltime" further down are separate keys with identical values, so
        // either spelling localizes. A third spelling such as "CoolTime" would miss and come back
        // in English.
        dict.Add("Cool Time", new string[] { "쿨타임", "クールタイム" }); 
        dict.Add("Sec", new string[] { "초" ,"秒"});
        dict.Add("Buff", new string[] { "버프","バフ" });
        dict.Add("Debuff", new string[] { "디버프", "デバフ" });
        dict.Add("Damage", new string[] { "데미지","ダメージ"});
        dict.Add("Heal", new string[] { "힐량", "ヒール量" });
        dict.Add("Divine", new string[] { "무적", "無敵" });
        dict.Add("Attack", new string[] { "공격력","攻撃力"});
        dict.Add("SpellPower", new string[] { "주문력", "注文力" });
        // The key is spelled "Vitility". A caller passing any other spelling gets the English text
        // back and a miss in the log.
        dict.Add("Vitility", new string[] { "체력","体力"});
        dict.Add("Defence", new string[] { "방어력", "防御力" });
        dict.Add("Evade", new string[] { "회피율","回避率" });
        dict.Add("Regen", new string[] { "체력재생","体力再生"});
        dict.Add("Critical", new string[] { "크리티컬" ,"クリティカル"});
        dict.Add("Haste", new string[] { "공속","攻撃速度"});
        dict.Add("Cooltime", new string[] { "쿨타임","クールタイム"});
        dict.Add("Resist", new string[] { "저항력", "抵抗力" });
        // "Spell Power" and "SpellPower" are both present with the same values, so both forms
        // resolve.
        dict.Add("Spell Power", new string[] { "주문력", "注文力" });
        dict.Add("Team Critical", new string[] { "아군 크리티컬", "味方クリティカル" });
        dict.Add("Duration", new string[] { "지속시간", "持続時間" });
        dict.Add("Team Damage Decrease", new string[] { "팀 데미지 감소" ,"チームのダメージ減少"});

        dict.Add("Team", new string[] { "팀관리", "Team"});
        dict.Add("Add", new string[] { "추가", "追加" });
        dict.Add("Assign Unit", new string[] { "유닛 배치","ユニット配置"});
        dict.Add("Unassign Unit", new string[] { "유닛 배치 해제", "ユニット配置解除" });
        dict.Add("Power", new string[] { "총 전투력", "総戦闘力" });
        dict.Add("Bonus Power", new string[] { "보너스 전투력","ボーナス戦闘力" });
        dict.Add("Hire", new string[] { "고용","雇用"});
        dict.Add("HP Regen", new string[] { "체력회복","体力回復"});
        dict.Add("Attack Speed", new string[] { "공격속도","攻撃速度"});
        dict.Add("Skill CoolTime", new string[] { "스킬 쿨타임", "スキルクールタイム" });
        // "Stamina" maps to the same Korean and Japanese text as "Vitility", so two English labels
        // share one translation.
        dict.Add("Stamina", new string[] { "체력","体力"});
        dict.Add("Now", new string[] { "현재","現在"});
        dict.Add("Level", new string[] { "레벨","レベル" });
        dict.Add("Upgrade", new string[] { "업그레이드", "アップグレード" });
        // The trailing colon is part of the key, so a lookup of "Revival" without it misses.
        dict.Add("Revival:", new string[] { "부활:","復活:"});

        dict.Add("Stat", new string[] { "스텟","ステータス"});
        dict.Add("Skill", new string[] { "스킬" ,"スキル"});
        dict.Add("Inventory", new string[] { "인벤토리","インベントリ"});
        dict.Add("PvP", new string[] { "PvP","PvP"});
        // The key includes \r\n between the two words, while both translations are single-line.
        dict.Add("Free\r\nCharge", new string[] { "무료충전" ,"無料充電"}); 
        dict.Add("Store", new string[] { "상점", "ストア" });
        dict.Add("Learn", new string[] { "배우기","学ぶ" });
        // The Japanese value adds its own line break before the colon, while the Korean value
        // stays on one line.
        dict.Add("Expand Slot:", new string[] { "인벤토리 확장:" ,"インベントリの\r\n拡張:"});
        dict.Add("Upgrade Item", new string[] { "아이템 강화" ,"アイテム強化"});
        dict.Add("Equip", new string[] { "장비 착용","装置着用" });
        dict.Add("Extract Magic", new string[] { "마력 추출", "馬力抽出" });
        dict.Add("Delete", new string[] { "아이템 삭제","アイテムの削除"});
        dict.Add("Open", new string[] { "아이템 열기" , "アイテムの開く"});
        dict.Add("Show Roulette", new string[] { "룰렛 열기", "ルーレット開く" });

        dict.Add("You can get the daily reward.", new string[] {"출석 보상으로 룰렛을 돌리고 보석을 받으세요^^", "出席補償としてルーレットを回し宝石を受けてください" });
        dict.Add("Spin!", new string[] { "돌리기!", "回す!" });
        dict.Add("Get Jewel:", new string[] { "보석 받기:", "宝石受け取る:"});
        dict.Add("Reward", new string[] { "승리 보상","勝利の補償"});

        dict.Add("Search", new string[] { "상대 찾기" ,"相手探し"});
        dict.Add("Searching", new string[] { "찾는 중" ,"探し中"}); 

       

        dict.Add("Jewel", new string[] { "보석", "宝石" });
        dict.Add("Gold", new string[] { "골드", "ゴールド" });
        dict.Add("Heart", new string[] { "하트", "ハート" });


        // The quantity is part of each key, so only these exact amounts translate. For example,
        // "Jewel 2,000" has no entry and would be shown in English.
        dict.Add("Jewel 100", new string[] { "보석 100개", "宝石100個" });
        dict.Add("Jewel 1,000", new string[] { "보석 1,000개", "宝石1,000個" });
        dict.Add("Jewel 3,000", new string[] { "보석 3,000개", "宝石3,000個" });
        dict.Add("Jewel 5,000", new string[] { "보석 5,000개", "宝石5,000個" });
        dict.Add("Jewel 10,000", new string[] { "보석 10,000개", "宝石10,000個" });
        dict.Add("Jewel 15,000", new string[] { "보석 15,000개", "宝石15,000個" });
        dict.Add("Jewel 20,000", new string[] { "보석 20,000개", "宝石20,000個" });

        dict.Add("1,000 Gold", new string[] { "1,000 골드" , "1,000 ゴールド"});
        dict.Add("10,000 Gold", new string[] {"10,000 골드" , "10,000 ゴールド"});

        dict.Add("Heart 1", new string[] { "하트 1개" ,"ハート 1個" });

        // The "+" is part of each key, and the translated values drop it. A caller must include it
        // to get a hit.
        dict.Add("Bonus: +10", new string[] { "보너스: 10개","ボーナス: 10個"});
        dict.Add("Bonus: +50", new string[] { "보너스: 50개" ,"ボーナス: 50個"});
        dict.Add("Bonus: +300", new string[] { "보너스: 300개","ボーナス: 300個"});
        dict.Add("Bonus: +1,000", new string[] { "보너스: 1,000개","ボーナス: 1,000個"});
        dict.Add("Bonus: +3,000", new string[] { "보너스: 3,000개","ボーナス: 3,000個"});
        dict.Add("Bonus: +6,000", new string[] { "보너스: 6,000개","ボーナス: 6,000個"});
        dict.Add("Bonus: +10,000", new string[] { "보너스: 10,000개","ボーナス: 10,000個"});

        // Price labels keyed by a dollar string. Each value is fixed display text in another
        // currency, and no amount is computed here. A dollar price without an entry here is shown
        // as the dollar string.
        dict.Add("0.99$", new string[] { "1,000원" ,"99¥"});
        dict.Add("8.42$", new string[] { "9,800원" ,"949¥"});
        dict.Add("25.61$", new string[] { "29,800원" ,"2,884¥"});
        dict.Add("42.80$", new string[] { "49,800원" ,"4,820¥"});
        dict.Add("85.78$", new string[] { "99,800원" ,"¥9,659"});
        dict.Add("128.75$", new string[] { "149,800원" ,"14,499¥"});
        dict.Add("171.73$", new string[] { "199,800원" ,"19,338¥"});

        dict.Add("1.17$", new string[] { "2,000원" ,"194¥"});
        dict.Add("5.13$", new string[] { "6,000원" ,"581¥"});
        dict.Add("10.27$", new string[] { "12,000원" ,"1,161¥"});


        dict.Add("Ranking", new string[] { "랭킹" ,"ランキング"});
        dict.Add("View", new string[] { "보기" , "見る"});
        dict.Add("Achievement", new string[] { "업적" ,"業績"});
        dict.Add("Music", new string[] { "음악", "音楽" });
        dict.Add("Sound", new string[] { "효과음" ,"効果音"});
        dict.Add("On", new string[] { "켜기" ,"オン"});
        dict.Add("Off", new string[] { "끄기" , "オフ"});
        dict.Add("Write Review", new string[] { "평가 남기기" , "評価を残す"});
        dict.Add("Review", new string[] { "평가" , "評価"});

        dict.Add("If you write a review, you can receive 100 gems.", new string[] { "* 평가를 하시면 보석 100개를 지급해드려요^^\r\n5점을 주시면 확인 후 추가로 100개를 더 지급해드립니다." ,"評価を残すと、宝石100個を支給しています."});

        dict.Add("Google Play Login", new string[] { "Google Play 계정 로그인" ,"Google Playアカウントのログイン"});
        dict.Add("Connected", new string[] { "연결됨" ,"接続中"});
        dict.Add("Login", new string[] { "로그인" ,"ログイン"});

        dict.Add("Contact us", new string[] { "문의하기","お問い合わせ"});
        dict.Add("Contact", new string[] { "문의" ,"お問合せ"});
        dict.Add("Kind:", new string[] { "종류:" ,"種類:"});
        dict.Add("Content:", new string[] { "내용:" ,"内容:"});
        dict.Add("General question", new string[] { "일반 문의" , "一般的なお問合せ"});
        dict.Add("Billing question", new string[] { "결제 관련 문의","決済に関するお問合せ"});
        dict.Add("Bug report", new string[] { "버그 관련 문의" , "エラーに関するお問合せ"});
        dict.Add("Please input your email address.", new string[] { "이메일 주소를 입력하세요.", "メールアドレスを入力してください。" });
        dict.Add("Please input your question.", new string[] { "내용을 입력하세요.", "内容を入力してください。" });
        dict.Add("Send", new string[] { "보내기" , "送信"});
        dict.Add("We will respond within 24 hours.", new string[] { "24시간 내로 답변해드리겠습니다." , "24時間以内に回答いたします。"});

        dict.Add("The Google Play account login is required.", new string[] { "Google Play 계정 로그인이 필요합니다."  ,"Google Playアカウントのログインが必要です."});
     

        dict.Add("Restart", new string[] { "다시 시작" ,"再開始"});
        dict.Add("Unfortunately you are annihilated.\r\nWhat do you want to do?", new string[] {"안타깝게도 전멸했습니다. 어떻게 할까요?" ,"残念ながら全滅しました.どうしますか?"});
        dict.Add("Start again from the first stage", new string[] { "첫 스테이지부터 다시 시작" ,"最初のステージから再開始"});
        dict.Add("Do you want to buy the slot?", new string[] { "슬롯을 구입할까요?" , "スロットを買いますか?"});
        dict.Add("Do you want to buy the character?", new string[] { "캐릭터를 구입할까요?" ,"キャラクターを買いますか?"});
        dict.Add("Do you want to upgrade the skill?", new string[] { "스킬을 업그레이드 할까요?" , "スキルをアップグレードしますか?"});

        dict.Add("You have not enough jewel.\r\nDo you want to get more?", new string[] { "보석이 부족합니다. 더 구매할까요?" ,"宝石が不足してします.もっと買いますか?"});
        dict.Add("Enter Shop", new string[] { "상점으로 이동" ,"商店に行く"});
        dict.Add("Confirm", new string[] { "확인" ,"確認"});
        dict.Add("Quit", new string[] { "종료" ,"終了"});
        dict.Add("Do you want to quit?", new string[] { "정말로 종료할까요?" ,"本当に終了しますか?"});
        dict.Add("Not enough jewel.", new string[] { "보석이 부족해요." , "宝石が不足してします."});
        dict.Add("Change formation", new string[] { "유닛 배치 변경" ,"ユニット配置変更"});
        dict.Add("We couldn't find a suitable opponent.", new string[] { "적당한 상대를 찾지 못했어요." , "適切な相手が見つけませんでした."});
        dict.Add("You should assign on the slot at least one more unit.", new string[] {"슬롯에 하나 이상의 유닛을 배치해야합니다." ,"スロットに1つ以上のユニットを配置する必要があります."});
        // These two entries differ only in the required unit count, 4 or 6. The count is written
        // into the key rather than passed as a placeholder, so another minimum needs its own
        // entry.
        dict.Add("The fewer units placed in the unit slot.\r\n* Require 4 or more units.", new string[] { "유닛 슬롯에 배치된 유닛이 적어요.\r\n* 최소 필요 유닛 수: 4","ユニットスロットに配置されたユニットが少ないです.\r\n* 最小必要ユニット数： 4"});
        dict.Add("The fewer units placed in the unit slot.\r\n* Require 6 or more units.", new string[] { "유닛 슬롯에 배치된 유닛이 적어요.\r\n* 최소 필요 유닛 수: 6" ,"ユニットスロットに配置されたユニットが少ないです.\r\n* 最小必要ユニット数： 6"});
        dict.Add("Stage Clear Reward", new string[] { "스테이지 클리어 보너스" , "ステージクリアボーナス"});
        dict.Add("Unit Stat", new string[] {"유닛 스탯" ,"ユニットステータス"});
        // Single-letter unit keys. "s" returns the same texts as "Sec", and both are matched
        // case-sensitively against "S" or "sec".
        dict.Add("m", new string[] { "분" , "分"});
        dict.Add("s", new string[] { "초" ,"秒"});
        // The translations state a fixed threshold of 20 that the English key does not carry. No
        // placeholder is filled here.
        dict.Add("Not enough battle power.", new string[] { "전투력 20 이상부터 참여 가능해요." , "戦闘力20以上から参加可能です."});
        dict.Add("Do you want to assign?", new string[] {"배치된 유닛을 교체 할까요?\r\n교체 시 유닛 배치 창을 닫으면\r\n이전 스테이지 부터 다시 시작합니다." , "配置されたユニットを交換したいですか\r\nを交換する際ユニットの配置ウィンドウを閉じると、\r\n以前ステージから再開始します."});
        dict.Add("Do you want to unassign?", new string[] {"배치된 유닛을 슬롯에서 해제할까요?\r\n슬롯에서 해제하고, 유닛 배치 창을 닫으면\r\n이전 스테이지 부터 다시 시작합니다.","配置されたユニットをスロットから解除しますか?\r\nスロットから解除して、ユニットの配置ウィンドウを閉じると、\r\n以前ステージから再開始します."});
        dict.Add("Show AD", new string[] { "광고보기" ,"広告を見る"});
        dict.Add("Get Jewel", new string[] { "보석 받기" ,"宝石を受け取る"});
        dict.Add("Get Gold", new string[] { "골드 받기" ,"ゴールドを受け取る"});
        dict.Add("You will get the 30 jewels when see the advertisement.", new string[] { "광고를 보시면 보석 30개를 지급해드려요." , "広告を見れば宝石30個を支給してます."});
        dict.Add("You will get the 300 golds when see the advertisement.", new string[] { "광고를 보시면 300골드를 지급해드려요." ,"広告を見ればゴールド300個を支給してます."});

        dict.Add("Daily Quest", new string[] { "일일 퀘스트" ,"デイリークエスト"});
        dict.Add("Kill", new string[] { "적 처치" ,"的 処置"});
        // The {0} placeholder survives translation, so the caller applies string.Format after
        // Text. For example, Format(Text(key), 5) puts 5 into whichever language came back.
        // Formatting before the lookup would change the key and miss.
        dict.Add("If you complete a quest, you can get the {0} jewels.", new string[] { "퀘스트를 완료하면 보석 {0}개를\r\n받을 수 있어요." ,"クエストを完了すると、宝石{0}個を\r\n受けることができます."});
        dict.Add("Items upgrading material.", new string[] { "아이템 강화 재료" ,"アイテム強化材料"});

        // Short unit keys "ea" and "lv" are matched exactly, so "EA" or "Lv" fall back to the
        // English key.
        dict.Add("ea", new string[] { "개" ,"個"});
        dict.Add("lv", new string[] { "레벨" ,"レベル"});

        dict.Add("Light Shoes" , new string[] {"가벼운 신발","軽い靴"});
        dict.Add("Light Robe", new string[] { "가벼운 로브", "軽いローブ"});
        dict.Add("Light Pants", new string[] { "가벼운 바지","軽いパンツ"});
        dict.Add("Light Hat" , new string[] { "가벼운 모자","軽い帽子"});
        dict.Add("Light Glove", new string[] { "가벼운 장갑", "軽い手袋"});
        dict.Add("Light Belt", new string[] { "가벼운 벨트","軽いベルト"});
        dict.Add("Noble Seal", new string[] { "고결한 인장","高潔な引張"});
        dict.Add("Ruby Ring", new string[] { "루비 반지","ルビーの指輪"});
        dict.Add("Long Sword", new string[] { "장검","長剣"});
        dict.Add("Wooden Wand", new string[] { "나무 완드", "木ワンド"});
        dict.Add("Wooden Bow", new string[] { "나무 활","木の弓"});
        dict.Add("Wooden Shield", new string[] { "나무 방패" ,"木の盾"});
        
        // Material names. "Gem" and "Jewel" resolve to the same Korean and Japanese text.
        dict.Add("Wood", new string[] { "나무","木"});
        dict.Add("Bronze Ore", new string[] { "청동 주괴","青銅バー"});
        dict.Add("Essence", new string[] { "정수","整水"});
        dict.Add("Gem", new string[] { "보석","宝石"});
        // Matching uses the key exactly as written, so "Wooden Create" and "Metal Create" must be
        // passed with that wording.
        dict.Add("Wooden Create", new string[] { "나무 상자","木の箱"});
        dict.Add("It contains the treasure.", new string[] { "보물이 들어있어요.","宝物が入っています."});



        dict.Add("Do you want to extract the magic?", new string[] { "마력을 추출할까요?\r\n추출 시 아이템은 파괴됩니다." , "魔力を抽出したいですか?\r\n抽出時,アイテムは破壊されます."});

        dict.Add("Do you want to delete the item?", new string[] { "아이템을 버릴까요?" , "アイテムを捨てますか?"});

        // The placeholder is kept in every language, and the caller formats the returned text with
        // the count.
        dict.Add("You got the {0} essences.", new string[] { "정수 {0}개를 얻었습니다.","整水{0}個を獲得しました."});
        // The English key places {1} before {0}, while both translations place {0} first. The
        // caller passes arguments in one order for every language, and the indexed placeholders
        // reorder them. With arguments ("Wood", 3), English reads "You got the 3 Wood." and the
        // Korean text begins with the item name.
        dict.Add("You got the {1} {0}.", new string[] { "{0} {1}개를 얻었습니다." , "{0} {1}個を獲得しました"});


        dict.Add("Do you want to upgrade the item?", new string[] { "아이템을 업그레이드 할까요?" ,"アイテムをアップグレードしますか?"});
        dict.Add("Success", new string[] { "성공 확률" ,"成功確率"});

        dict.Add("The item upgrade was successful.", new string[] { "아이템 강화에 성공했어요.", "アイテムの強化に成功しました."}); 
        dict.Add("The item upgrade was failed.", new string[] { "아이템 강화에 실패했어요." ,"アイテムの強化に失敗しました."});

        dict.Add("You have not enough items for the item upgrade.\r\nDo you want to buy them?", new string[] { "아이템 강화를 하기 위한 아이템이 부족합니다.\r\n보석으로 구매할까요?" , "アイテム強化をするためのアイテムが不足しています.\r\n宝石で購入したいですか?"});
        dict.Add("Purchase", new string[] { "구매" ,"購入"});
        dict.Add("Inventory is full.\r\nYou have to make a empty item slot to your inventory.", new string[] { "인벤토리에 아이템을 추가할 공간이 없습니다.\r\n인벤토리를 정리하고 다시 시도해주세요." ,"インベントリにアイテムを追加するスペースがありません.\r\nインベントリを整理して、再試行してください."});

        dict.Add("Do you want to expand your inventory?", new string[] { "인벤토리 슬롯을 확장할까요?", "インベントリスロットを拡張しますか?" });

        // The key begins with a space and has \r\n breaks at fixed points, and all of these must
        // match for the lookup to succeed.
        dict.Add(" When you long touch the skill\r\nbutton, you can use to skill\r\nautomatically set the On/Off.", new string[] { "스킬 버튼을 길게 누르면 자동\r\n 사용 On/Off를 설정할 수 있어요.", "スキルボタンを長押しすると、自動\r\n使用On/ Offを設定することができます."});
        dict.Add("You have purchased the {0} jewels.", new string[] { "보석 {0}개를 구입했습니다.", "宝石{0}個を購入しました."});
        dict.Add("You can purchase the auto\r\nrestart item in the store.", new string[] { "상점에서 자동 재시작 아이템을\r\n구입할 수 있어요.", "商店で自動再開始アイテムを\r\n購入できます."});

        // The duration is written into each key, so each offer length is a separate entry, such as
        // 2H, 6H, 12H and 30M.
        dict.Add("Auto Restart 2H", new string[] { "자동 재시작 2시간", "自動再開始 2時間" });
        dict.Add("Auto Restart 6H", new string[] { "자동 재시작 6시간", "自動再開始 6時間"});
        dict.Add("Auto Restart 12H", new string[] { "자동 재시작 12시간" , "自動再開始 12時間"});
        dict.Add("Auto Restart 30M", new string[] { "자동 재시작 30분" , "自動再開始 30分間"});

        dict.Add("Game Speed x2 2H", new string[] { "게임 스피드 2배 2시간", "ゲームスピード2倍 2時間" });
        dict.Add("Game Speed x2 6H", new string[] { "게임 스피드 2배 6시간" , "ゲームスピード2倍 6時間"});
        dict.Add("Game Speed x2 12H", new string[] { "게임 스피드 2배 12시간" ,"ゲームスピード2倍 12時間"});
        dict.Add("Game Speed x2 30M", new string[] { "게임 스피드 2배 30분" , "ゲームスピード2倍 30分間"});

        dict.Add("Free", new string[] { "무료", "無料" });

        // Duration descriptions pair with the offer labels above by matching hours, but each is
        // looked up on its own.
        dict.Add("Applied for 2 hours", new string[] { "2시간 동안 적용" ,"2時間の間適用"});
        dict.Add("Applied for 6 hours", new string[] { "6시간 동안 적용" ,"6時間の間適用"});
        dict.Add("Applied for 12 hours", new string[] { "12시간 동안 적용", "12時間の間適用" });
        dict.Add("Applied for 30 mins(Once a day)", new string[] { "30분 동안 적용(하루에 한 번)", "30分間の間適用(一日一回)"});

        dict.Add("The item purchase was successfully.", new string[] { "아이템 구입을 완료했습니다.", "アイテムの購入を完了しました." });


        dict.Add("Auto Restart", new string[] { "자동 재시작","自動再開始"});
        dict.Add("Game Speed x2", new string[] { "게임 스피드 2배","ゲームスピード2倍"});
        dict.Add("Linen", new string[] { "리넨","リネン"});
        dict.Add("Light Helmet", new string[] { "가벼운 헬멧","軽いヘルメット" });
        dict.Add("Light Boot", new string[] { "가벼운 부츠" ,"軽いブーツ"});
        dict.Add("Light Armor", new string[] { "가벼운 아머" ,"軽いアーマー"});
        dict.Add("Metal Create", new string[] { "금속 상자","金属の箱"});

	}
	
	/// <summary>
	/// Returns the translation of s for Korean or Japanese and s itself otherwise. For Korean with
	/// s = "Gold", the value array is found and element 0 is returned. For English, "Gold" comes
	/// back without touching the dictionary.
	/// </summary>
	public static string Text(string s)
	{
		// Only these two languages consult the table, and every other language skips straight to
		// returning the key.
		if(DataManager.language == SystemLanguage.Korean ||   DataManager.language == SystemLanguage.Japanese   )
		{
			string[] value;
			// TryGetValue leaves value null when the key is absent, and the check below relies on
			// that. A null s makes TryGetValue throw ArgumentNullException, whereas other
			// languages return the null unchanged.
			dict.TryGetValue(s,out value);
			if(value == null)
			{
				// Each miss is logged, while the English key is still returned, so untranslated
				// text shows in the console but does not break the UI.
				Debug.Log("null:" + s);
				return s;
			}
			
			//change the name by the language of phone.
			//Korean is 0 index ,japanese is 1 index.
			if(  DataManager.language == SystemLanguage.Korean)
			{
				return value[0];//"Korean";
			}
			else if(DataManager.language == SystemLanguage.Japanese)
			{
				// Reads the second element, so every value array needs at least two entries. A
				// shorter array would throw IndexOutOfRangeException only when the language is
				// Japanese.
				return value[1];//"Japanese";
			}
			
			return s;
		}
		
		// For languages other than Korean and Japanese, the English key doubles as the displayed
		// text.
		return s;
	}

	/// <summary>
	/// Returns a format string, not finished text, and the caller fills the {n} placeholders with
	/// string.Format. The language is read directly from DataManager.language, so the result does
	/// not depend on Init having run.
	/// </summary>
	public static string Text(DictStringType st)
	{
		// Stays empty for any enum value without a case below, so an unhandled value yields an
		// empty string.
		string s =  string.Empty;
		switch (st) 
		{
		case DictStringType.BuyNotEnoughGold:
			
			// Any language other than Korean or Japanese takes the English branch, matching the
			// fallback of Text(string).
			if(DataManager.language == SystemLanguage.Korean)
			{
				s = "부족한 {0}골드를 구입할까요?";
			}
			else if(DataManager.language == SystemLanguage.Japanese)
			{
				s = "足りない{0}ゴールドを買いますか?";
			}
			else
			{
				s = "Do you want to buy the {0} gold?";
			}
			break;
		
		case DictStringType.BuyNotEnoughHeart:
			
			if(DataManager.language == SystemLanguage.Korean)
			{
				s = "부족한 {0}하트를 구입할까요?";
			}
			else if(DataManager.language == SystemLanguage.Japanese)
			{
				s = "足りない{0}ハートを買いますか?";
			}
			else
			{
				s = "Do you want to buy the {0} heart?";
			}
			break;
		
		case DictStringType.PvPInfo:
			
			if(DataManager.language == SystemLanguage.Korean)
			{
				// {3:n0} formats the fourth argument with group separators and no decimals, so
				// under a culture that groups by commas 12345 renders as 12,345. {2} is printed
				// before a literal %, so the caller passes an already-scaled percentage such as
				// 70.
				s = "전적: {0}승 {1}패    승률: {2}%    팀 전투력: {3:n0}";
			}
			else if(DataManager.language == SystemLanguage.Japanese)
			{
				s = "戦績: {0}勝  {1}敗\u00A0   勝率：{2}%   チーム戦闘力: {3:n0}";
			}
			else
			{
				// The English text shows wins and losses as {0}/{1}, so arguments 7 and 3 render
				// as "7/3", while the other languages label each count.
				s = "Record: {0}/{1}    Win Rate: {2}%    Team Power: {3:n0}";
			}
			break;
		
		case DictStringType.Restart:
			
			if(DataManager.language == SystemLanguage.Korean)
			{
				s = "{0} 스테이지부터 다시 시작";
			}
			else if(DataManager.language == SystemLanguage.Japanese)
			{
				s = "{0} ステージから 再開始";
			}
			else
			{
				// With 5 as the argument this yields "Start again from the 5th stage". The suffix
				// is fixed text, not computed from the number.
				s = "Start again from the {0}th stage";
			}
			break;

		case DictStringType.PvPDelay:
			
			if(DataManager.language == SystemLanguage.Korean)
			{
				// {0} is inserted as given. The Korean and Japanese texts put it first, and the
				// English text puts it after "after".
				s = "{0} 후에 PvP가 가능합니다.";
			}
			else if(DataManager.language == SystemLanguage.Japanese)
			{
				s = "{0} 後PvPが可能です.";
			}
			else
			{
				s = "You can PvP after {0}.";
			}
			break;

		}

		return s;
	}
}
