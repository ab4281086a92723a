/*
 * Declares data-only battle types, the outer ones deriving from ComNetResult, in two layouts. The
 * flat Receive types spell out each side as paired my/opp fields. The New types nest a mode block
 * (BattleNomal, BattleChance, BattleArena or BattleHugeBoss) beside a shared BattleCommon.
 * BattleCommon holds one BattleForce per side, and each BattleForce carries its card rows and a
 * BattleParameter that gathers the effect blocks. No type here has methods or constructors, so
 * arrays, strings and the nested class fields declared here start as null, and numbers start at
 * zero, until something assigns them.
 */
using nsNet;

namespace nsBattle2
{
  /// <summary>
  /// Three separate opponent arrays, each typed DbDataEntry1EnemyData; nothing here ties their
  /// lengths together or checks them for null.
  /// </summary>
  public class ReceiveEnemyList : ComNetResult
  {
    public DbDataEntry1EnemyData[] oppList1;
    public DbDataEntry1EnemyData[] oppList2;
    public DbDataEntry1EnemyData[] oppList3;
  }

  /// <summary>
  /// Arena counterpart of ReceiveEnemyList, with four lists instead of three, typed
  /// DbDataEntry1ArenaEnemyData.
  /// </summary>
  public class ReceiveArenaEnemyList : ComNetResult
  {
    public DbDataEntry1ArenaEnemyData[] oppList1;
    public DbDataEntry1ArenaEnemyData[] oppList2;
    public DbDataEntry1ArenaEnemyData[] oppList3;
    public DbDataEntry1ArenaEnemyData[] oppList4;
  }

  /// <summary>
  /// Flat layout in which each side's data sits in parallel my/opp fields; no member links the
  /// potential, friend or effect arrays to the card lists by length.
  /// </summary>
  public class ReceiveEntry1 : ComNetResult
  {
    public LongInt battleId;
    public int myRank;
    public string oppName;
    public int oppRank;
    public string myDivision;
    public string oppDivision;
    public int myBattleNumber;
    public int oppBattleNumber;
    public int myAveLevel;
    public int oppAveLevel;
    public DbDataEntry1CardData[] myCardList;
    public int myLeader;
    public int myOrderLevel;
    public DbDataEntry1CardData[] oppCardList;
    public int oppLeader;
    public int oppOrderLevel;
    public int[] myPotential;
    public int[] oppPotential;
    public int myScore;
    public int oppScore;
    public int[] myFriend;
    public int[] oppFriend;
    public int[] mySubEffect;
    public int[] oppSubEffect;
    public int totalTp;
    public int tp;
    public int totalCp;
    public int cp;
    public int[] myAreaEffect;
    public int[] oppAreaEffect;
    public int myArenaTotalDecoration1;
    public int myArenaTotalDecoration2;
    public int oppArenaTotalDecoration1;
    public int oppArenaTotalDecoration2;
  }

  /// <summary>
  /// Shared base of five parameter blocks: Area, Leader, Potential, Friend and SubSpecific; the
  /// result byte holds 0 to 255.
  /// </summary>
  public class EffectBase
  {
    public byte effectResult;
    public LongInt effectScore;
  }

  /// <summary>
  /// Repeats EffectBase's two fields instead of deriving from it, adding friendPlaceParam, so code
  /// written against EffectBase cannot take these rows.
  /// </summary>
  public class EffectFriendCardList
  {
    public byte effectResult;
    public byte friendPlaceParam;
    public LongInt effectScore;
  }

  public class BattleParameterEffectFriend : EffectBase
  {
    public EffectFriendCardList[] effectFriendCardList;
  }

  /// <summary>
  /// Per-card row with the same pattern as EffectFriendCardList: EffectBase's two fields plus an
  /// extra byte, without inheriting from EffectBase.
  /// </summary>
  public class EffectPoteCardList
  {
    public byte effectResult;
    public byte wPotentialResult;
    public LongInt effectScore;
  }

  public class BattleParameterEffectPotential : EffectBase
  {
    public EffectPoteCardList[] effectPoteCardList;
  }

  /// <summary>
  /// Unlike its sibling blocks this does not derive from EffectBase, because it keeps a separate
  /// result, score and no-display flag for each side, plus orderId and orderLevel.
  /// </summary>
  public class BattleParameterEffectOrder
  {
    public byte myForceEffectResult;
    public byte opForceEffectResult;
    public byte myForceEffectScoreNoDispFlg;
    public byte opForceEffectScoreNoDispFlg;
    public LongInt myForceEffectScore;
    public LongInt opForceEffectScore;
    public short orderId;
    public byte orderLevel;
  }

  /// <summary>
  /// Adds no members, so it holds exactly the EffectBase fields.
  /// </summary>
  public class BattleParameterEffectLeader : EffectBase
  {
  }

  public class BattleParameterEffectArea : EffectBase
  {
    /// <summary>
    /// Signed byte, so the value ranges from -128 to 127 and may be negative.
    /// </summary>
    public sbyte effectPercent;
  }

  public class BattleParameterEffectSubSpecific : EffectBase
  {
    /// <summary>
    /// Signed byte with a range of -128 to 127.
    /// </summary>
    public sbyte subSpecificLeaderPlace;
  }

  /// <summary>
  /// Each effect block is a separate reference that stays null until assigned; callers summing or
  /// showing effects must check each block.
  /// </summary>
  public class BattleParameter
  {
    public LongInt mainAllParamSum;
    public BattleParameterEffectArea battleParameterEffectArea;
    public BattleParameterEffectLeader battleParameterEffectLeader;
    public BattleParameterEffectOrder battleParameterEffectOrder;
    public BattleParameterEffectPotential battleParameterEffectPotential;
    public BattleParameterEffectFriend battleParameterEffectFriend;
    public BattleParameterEffectSubSpecific battleParameterEffectSubSpecific;
    public LongInt totalBattleScore;
  }

  public class BattleForceCardList
  {
    public short masterCardId;
    public short cardLevel;
    public short cardBranchRank;
    public int attackPoint;
    public short potentialId;
    public byte potentialLevel;
  }

  public class BattleForce
  {
    public LongInt userId;
    public string userName;
    /// <summary>
    /// The flat types hold these decoration values as int; copying into these short fields keeps
    /// only values from -32768 to 32767, so 40000 would not fit.
    /// </summary>
    public short arenaTotalDecoration1;
    public short arenaTotalDecoration2;
    public byte country;
    public byte rank;
    public string divisionName;
    public int allBattleCount;
    public short cardAveLevel;
    public short orderId;
    public byte orderLevel;
    public BattleForceCardList[] battleForceCardList;
    public BattleParameter battleParameter;
  }

  /// <summary>
  /// Each New result gets both sides' forces from this one object, one BattleForce for my side and
  /// one for the opponent.
  /// </summary>
  public class BattleCommon
  {
    public BattleForce myBattleForce;
    public BattleForce opBattleForce;
  }

  public class BattleNomal
  {
    public short areaId;
    public short tutorialSubId;
    public LongInt battleId;
    public byte winFlg;
    public int tp;
    public int totalTp;
    public int cp;
    public int totalCp;
  }

  /// <summary>
  /// Nested form of ReceiveEntry1: tp, totalTp, cp, totalCp and battleId move into BattleNomal, and
  /// per-side data moves into BattleCommon.
  /// </summary>
  public class ReceiveEntry1New : ComNetResult
  {
    public BattleNomal battleNomal;
    public BattleCommon battleCommon;
  }

  /// <summary>
  /// Unlike ReceiveEntry1, scores and HP totals here use LongInt, and the opponent side has no
  /// sub-effect array.
  /// </summary>
  public class ReceiveChEntry1 : ComNetResult
  {
    public short ammoUpRatio;
    public DbDataEntry1CardData[] myCardList;
    public int myLeader;
    public int myOrderLevel;
    public string myDivision;
    public DbDataEntry1CardData[] oppCardList;
    public int oppLeader;
    public int oppOrderId;
    public int oppOrderLevel;
    public int[] myPotential;
    public int[] oppPotential;
    public LongInt myScore;
    public LongInt oppScore;
    public LongInt totalBeforeHP;
    public LongInt totalAfterHP;
    public int[] myFriend;
    public int[] oppFriend;
    public int[] mySubEffect;
    public int[] myAreaEffect;
    public int[] oppAreaEffect;
    public string oppDeckName;
    public int oppDeckNo;
    public LongInt oppTotalHP;
    public int oppUpRatio;
    public LongInt myTotalDamage;
    public int eventFlag;
    public int[] myEventEffect;
    public int areaId;
  }

  /// <summary>
  /// Mode block for ReceiveChEntry1New; ammoUpRatio, myTotalDamage and the boss HP values from the
  /// flat form appear here under their own names.
  /// </summary>
  public class BattleChance
  {
    public short areaId;
    public byte ammo;
    public LongInt chanceBattleId;
    public LongInt battleDamage;
    public LongInt myTotalDamage;
    public short bossUpRatio;
    public LongInt bossCurrentHP;
    public LongInt bossInitHP;
  }

  public class ReceiveChEntry1New : ComNetResult
  {
    public BattleChance battleChance;
    public BattleCommon battleCommon;
  }

  /// <summary>
  /// Contains every ReceiveEntry1 field, plus the two country fields and the arenaStageId to
  /// breakRecordFlg group.
  /// </summary>
  public class ReceiveArenaEntry1 : ComNetResult
  {
    public LongInt battleId;
    public int myCountry;
    public int myRank;
    public string oppName;
    public int oppRank;
    public int oppCountry;
    public string myDivision;
    public string oppDivision;
    public int myBattleNumber;
    public int oppBattleNumber;
    public int myAveLevel;
    public int oppAveLevel;
    public DbDataEntry1CardData[] myCardList;
    public int myLeader;
    public int myOrderLevel;
    public DbDataEntry1CardData[] oppCardList;
    public int oppLeader;
    public int oppOrderLevel;
    public int[] myPotential;
    public int[] oppPotential;
    public int myScore;
    public int oppScore;
    public int[] myFriend;
    public int[] oppFriend;
    public int[] mySubEffect;
    public int[] oppSubEffect;
    public int totalTp;
    public int tp;
    public int totalCp;
    public int cp;
    public int[] myAreaEffect;
    public int[] oppAreaEffect;
    public int arenaStageId;
    public int arenaCountry;
    public int arenaCoefficient;
    public LongInt arenaPoint;
    public LongInt totalArenaPoint;
    public int breakRecordFlg;
    public int myArenaTotalDecoration1;
    public int myArenaTotalDecoration2;
    public int oppArenaTotalDecoration1;
    public int oppArenaTotalDecoration2;
  }

  /// <summary>
  /// Stage, country, coefficient and breakRecordFlg are short here but int in ReceiveArenaEntry1;
  /// mapping flat to nested narrows them.
  /// </summary>
  public class BattleArena
  {
    public int arenaId;
    public short arenaStageId;
    public short arenaCountry;
    public short arenaCoefficient;
    public LongInt arenaPoint;
    public LongInt totalArenaPoint;
    public short breakRecordFlg;
  }

  public class ReceiveArenaEntry1New : ComNetResult
  {
    public BattleArena battleArena;
    public BattleCommon battleCommon;
  }

  /// <summary>
  /// Opens with the same fields, in the same order and types, as ReceiveChEntry1, then adds eight
  /// fields from hugeBossBattlePartsNo to userPartsFirstAttackFlg.
  /// </summary>
  public class ReceiveBoEntry1 : ComNetResult
  {
    public short ammoUpRatio;
    public DbDataEntry1CardData[] myCardList;
    public int myLeader;
    public int myOrderLevel;
    public string myDivision;
    public DbDataEntry1CardData[] oppCardList;
    public int oppLeader;
    public int oppOrderId;
    public int oppOrderLevel;
    public int[] myPotential;
    public int[] oppPotential;
    public LongInt myScore;
    public LongInt oppScore;
    public LongInt totalBeforeHP;
    public LongInt totalAfterHP;
    public int[] myFriend;
    public int[] oppFriend;
    public int[] mySubEffect;
    public int[] myAreaEffect;
    public int[] oppAreaEffect;
    public string oppDeckName;
    public int oppDeckNo;
    public LongInt oppTotalHP;
    public int oppUpRatio;
    public LongInt myTotalDamage;
    public int eventFlag;
    public int[] myEventEffect;
    public int areaId;
    public int hugeBossBattlePartsNo;
    public int hugeBossPartsTotalNum;
    public int damage;
    public int boxGachaBasePoint;
    public int comboBonus;
    public int cpBonus;
    public int boxGachaPoint;
    public int userPartsFirstAttackFlg;
  }

  /// <summary>
  /// Extends BattleChance's layout under hugeBossBattleId. boxGachaBasePoint and boxGachaPoint are
  /// LongInt here but int in ReceiveBoEntry1. hugeBossPartsTotalNum and userPartsFirstAttackFlg
  /// shrink from int to short.
  /// </summary>
  public class BattleHugeBoss
  {
    public short areaId;
    public byte ammo;
    public LongInt hugeBossBattleId;
    public LongInt battleDamage;
    public LongInt myTotalDamage;
    public short bossUpRatio;
    public LongInt bossCurrentHP;
    public LongInt bossInitHP;
    public short userPartsFirstAttackFlg;
    public int hugeBossBattlePartsNo;
    public short hugeBossPartsTotalNum;
    public LongInt boxGachaBasePoint;
    public int comboBonus;
    public int cpBonus;
    public LongInt boxGachaPoint;
  }

  /// <summary>
  /// Same pairing as the other New results, with BattleHugeBoss as the mode block; here it follows
  /// battleCommon instead of leading.
  /// </summary>
  public class ReceiveBoEntry1New : ComNetResult
  {
    public BattleCommon battleCommon;
    public BattleHugeBoss battleHugeBoss;
  }
}
