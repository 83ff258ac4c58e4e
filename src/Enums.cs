// 게임에서 쓰는 열거형 모음

public enum AssetType { Gold = 0, GOLD = Gold, Jewel, Heart }

/// <summary>
/// Reasons passed along with gold, jewel or heart changes.
/// </summary>
public enum AssetGainReason { StageClear, Purchase, AD1View, AD2View, PvP3Win, PvP5Win, PvP8Win, Gift, ItemDelete, Consume }

public enum PopupType { GameOver }

/// <summary>
/// ConfirmPopup.Show gives the first four their own message. SendContact falls to its default
/// branch, the reply-within-24-hours text.
/// </summary>
public enum ConfirmPopupType { GameExit, NeedToLoginToGPGS, Purchased, PurchasedBuff, SendContact }

// 값은 게임오브젝트의 레이어 번호
public enum LayerType { Default = 0, UI = 5, Popup = 8 }

// GPGSManager의 점수 배열 인덱스로 쓰이므로 10 미만
public enum BoardType { StageClear1, StageClear2, PvPRanking3, PvPRanking5, PvPRanking8, BattlePower }

// 순서가 CharacterData.UpgradeLevel의 인덱스
public enum StatType { Attack, SpellPower, Vitility, Defence, Regen, Evade, Critical, Haste, Cooltime, Resist }

/// <summary>
/// CharacterData.Create cycles through these as (UnitID - 1) % 3. Duran is Melee, Klein Range,
/// Kaishu Mage, then Margar is Melee again.
/// </summary>
public enum UnitClass { Melee, Range, Mage }

public enum UnitType { Monster, Dealer, Tanker, Healer, Buffer, DrakeMeleeDealer, DarkMageDealer }

/// <summary>
/// NONE sits at 0, so CharacterData.Create reads unitTypes[id - 1]; its 20 entries match the 20 IDs
/// after NONE.
/// </summary>
public enum UnitID { NONE, Duran, Klein, Kaishu, Margar, Leucine, Eascal, Jaycle, Martin, Kai, Crobie, Case, Terrsmith, Torenc, Barrtom, Telon, Milen, Syuiki, Rara, Liseulei, Christine }

public enum ItemID
{
	None,
	LightShoes1, LightShoes2, LightBoot1, LightRobe1, LightRobe2, LightArmor1, LightPants1, LightPants2,
	LightHat1, LightHat2, LightHelmet1, LightGlove1, LightGlove2, LightBelt1, LightBelt2,
	Trinket1, RubyRing1, Sword1, Wand1, Bow1, Sheld1,
	Crate1, MetalCrate1,
	Wood1, Linen1, Ore1, Essence1, Gem
}

public enum ItemQuality { Normal, Rare, Epic, Legend }

public enum ItemType { Equipment, Consumeable, Material, Accessory }

/// <summary>
/// Arrays are sized by the count of these values (11), so an index equals an equipment value.
/// InventoryCharacterPrefab leaves slot 0 (None) empty and starts at Weapon.
/// </summary>
public enum EquipmentType { None, Weapon, Shield, Helmet, Chest, Leg, Foot, Glove, Belt, Trinket, Ring }

public enum WeaponType { None, Sword, Bow, Staff }

public enum ItemClass { None, Light, Heavy }

public enum IncreaseType { Percentage, Add, StatPercent }

// Resources 폴더 아래의 프리팹 폴더 이름
public enum GamePrefabType { Effect, UI, Unit, CombatText }

public enum EffectType { Buff, Debuff }

public enum SkillType
{
	None,
	FireBreath, Fire30, Fire31, HolyDefenseBase, ShieldSphere, GroundImpact, BlackHole, DeathExplosion, Blind,
	Virtical17, HeailngRitual, FireRain, Multishot, LightningBolt, HelixHealing, BloodEffect1Flash,
	CFX3_LightBall_A, CFX3_IceBall_A, ArcaneFlash, ArcaneFlash2, Trail1, HitEffect4Flash, LightningExplosion,
	VisionBuff, FireExplosion, ArcaneFlashExplosion, IceExplosion, GreenFireExplosion, RainbowExplosion,
	FireballExplosion, LightningFlashExplosion, LightningFlash, BigFireBall, BigFireBallExplosion,
	ExplosionArrow, DieEffect, DieEffect2, HolyFlash, Flare26
}

/// <summary>
/// In Bullet, Direct lands on the target on its first frame, and FlyToGoal travels from the
/// attacker at a fixed speed.
/// </summary>
public enum BulletType { Direct, FlyToGoal }

// Damage가 기본값
public enum SkillValueType { Damage, Heal, Buff, Debuff }

public enum FactorValueType { Attack, Defence, HP, DamageReduce, Unbeatable, Abnormal, Critical }

public enum StoreItemType { AutoRestart2Hour, AutoRestart6Hour, AutoRestart12Hour, GameSpeedUp2Hour, GameSpeedUp6Hour, GameSpeedUp12Hour }

public enum SwipeDirection { Left, Right, Up, Down }

public enum TooltipDirection { Left, Right, Up, Down }

public enum PopupAnimationType { Open, Close }

public enum DictStringType { BuyNotEnoughGold, BuyNotEnoughHeart, PvPInfo, Restart, PvPDelay }

public enum SystemPopupType { ConnectError, ServerDown, HaveToDownload, ShallYouDownload, Change }

/// <summary>
/// From ClientVersion.CompareVersion, for a client at 1.2.3: "1.3" is ShallYouDownload, "2" is
/// HaveToDownload because missing parts count as 0, "0.9.9" is Ok and "1.x" is Error.
/// </summary>
public enum VersionCompareResultType { Error, Ok, HaveToDownload, ShallYouDownload, Change }

/// <summary>
/// The names appear in scene paths; GameScene.PvP builds "UI Root/PvP/PVP3" and similar from them.
/// </summary>
public enum PvPType { PVP3, PVP5, PVP8 }

/// <summary>
/// Bullet splash damage hits only units sharing the target's team.
/// </summary>
public enum UnitTeam { Ally, Enemy }
