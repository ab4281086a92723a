/*
 * Declares the result codes and the plain value-type records used by the nsNet layer, and none of
 * them holds methods or shared state. ComNetError is a static class of short constants (plus two
 * int ones), and callers compare a record's result field against these constants. The outer ComNet
 * and Com structs each carry a result field next to their payload. The element structs
 * ComNetBannerList, cardIdList1, cardIdList2, cardList and deckList have no result field. Within
 * this file they appear only as array fields of the outer records.
 */
using nsQUEST;

namespace nsNet
{
	#region 汎用
	// お知らせ情報取得
	public struct ComNetMenteCheck
	{
		/// <summary>
		/// Both fields are short, the same type as the ComNetError constants, so result can be
		/// compared with a code such as ComNetError.COMPLETE without any conversion.
		/// </summary>
		public short result;
		public short maintenance;
	}

	/// <summary>
	/// bannerList is a reference held inside a value type. Copying a ComNetGMenu copies only that
	/// reference, so both copies share one array. A default instance holds null rather than an
	/// empty array, so check for null before iterating.
	/// </summary>
	public struct ComNetGMenu
	{
		public short result;
		public ComNetBannerList[] bannerList;
	}
	
	public struct ComNetBannerList
	{
		/// <summary>
		/// type1str is a separate string. Nothing in this struct derives it from type1, so the two
		/// values are filled and read independently.
		/// </summary>
		public short type1;
		public short type2;
		public string webAdr;
		public string type1str;
	}
	
	/// <summary>
	/// Every member is a const, so each use is inlined as its literal into calling code at compile
	/// time. The values fall into bands: -2 to 44 for general codes, 100 to 199 for stronghold,
	/// division and base codes, 200 to 242 for card codes, 301 to 334 for battle codes, and 400 to
	/// 429 for later additions. Two values are each bound to two names.
	/// </summary>
	internal static class ComNetError
	{
		//=======================================
		// [*] 汎用エラー.
		public const short COMPLETE		=	0;		// 処理が完了
		/// <summary>
		/// The negative codes sit below COMPLETE (0). A test such as result &lt; 0 therefore picks
		/// out exactly ERROR and ERR_ACCESS among the codes declared here, while the positive
		/// values are the named reasons.
		/// </summary>
		public const short ERROR		=	-1;		// エラー発生
		public const short ERR_ACCESS	=	-2;		// ネットに接続出来ない
		
		/// <summary>
		/// ERR_ASSETS_VERSION breaks the numeric order of this block: it is 44 while its neighbours
		/// run from 1 to 33. A range check such as result &lt;= 33 meant to catch general codes
		/// would miss it.
		/// </summary>
		public const short ERR_VERSION			=	1;		// バージョン不整合
		public const short ERR_ASSETS_VERSION	=	44;		// アセットバージョン不整合
		public const short ERR_MAINTE			=	2;		// メンテナンス中
		public const short ERR_TIMELINE_003		=	3;		// シーズン外
		public const short ERR_REGISTER_FULL	=	4;		// 登録人数超え
		public const short ERR_CANT_REGISTER_WAR_END	=	5;		// 登録不可能（戦時が終わった）
		public const short ERR_UNREGISTERED		=	11;		// 未登録ユーザ
		public const short ERR_ACCID_FAILED		=	12;		// アクセストークン改ざん
		public const short ERR_PRIVILIX_TICHET		=	13;		// チケット改ざん
		public const short ERR_WORLD_NO			=	14;		// サーバー番号不正
		public const short ERR_NATIONAL			=	15;		// 規制国規制
		public const short ERR_NAME_ALREADY		=	16;		// 既に使用されているユーザー名
		public const short ERR_ACCID_ALREADY	=	17;		// アクセストークン重複
		public const short ERR_USE_ID_NONE		=	18;		// 1分経過して使うつもりのなくなったID
		public const short ERR_SESSION_TIMEOUT	=	19;		// 排他により待ち寿命が尽きたので終了する
		public const short ERR_USER_NAME_NONE	=	20;		// ユーザー名が未入力
		
		/// <summary>
		/// The SDK reports this state as -8, and PRIVILIX_ERR_MAINTE holds 8. Any mapping to this code
		/// is done by the caller, not in this class.
		/// </summary>
		public const short ERR_PRIVILIX_MAINTE		=	21;		// ＮＨＮSDKがメンテ中(-8として返ってくる)
		/// <summary>
		/// Together with ERR_PRIVILIX_MAINTE at 21, these three form the contiguous block 21 to 24.
		/// A range check over that block covers exactly four codes.
		/// </summary>
		public const short ERR_PRIVILIX_AUTH_PARAM	=	22;		// NHNログイン認証：Parameter分析不能
		public const short ERR_PRIVILIX_AUTH_OTHER	=	23;		// NHNログイン認証：NHNログインは正常であるがその他の事情で失敗
		public const short ERR_PRIVILIX_AUTH_UNEXPECTED	=	24;	// NHNログイン認証：NHN認証サーバ接続不能＆NHN認証サーバウェブポイント（場所）設定エラー
		
		/// <summary>
		/// Each name repeats its own value as a suffix. No constant has the value 32, so this run
		/// covers 25 to 31 and then 33.
		/// </summary>
		public const short ERR_LOGIN_025		=	25;		// 未定
		public const short ERR_LOGIN_026		=	26;		// 未定
		public const short ERR_LOGIN_027		=	27;		// 未定
		public const short ERR_LOGIN_028		=	28;		// 未定
		public const short ERR_LOGIN_029		=	29;		// 未定
		public const short ERR_LOGIN_030		=	30;		// 未定
		public const short ERR_LOGIN_031		=	31;		// 未定
		public const short ERR_LOGIN_033		=	33;		// 未定
		
		//=======================================
		// [-] 要塞系エラー.
		// HOME
		public const short ERR_STRONGHOLD_ID		=	100;	// 指定した要塞がない
		/// <summary>
		/// Codes 100 to 120 run without gaps. The tutorial codes (121 to 123) and the bounty-report
		/// codes (124 to 126) continue the same sequence directly after them.
		/// </summary>
		public const short ERR_FACILITY_TYPE		=	101;	// 指定した施設がない
		public const short ERR_ADD_QUE_FAILED		=	102;	// 施設アドキューに失敗した
		public const short ERR_POSITION_FAILED		=	103;	// 座標が要塞サイズとかぶる
		public const short ERR_RESOURCE_LACK		=	104;	// 資源が足りない
		public const short ERR_REQUIREMENTS_LACK	=	105;	// 施設の前条件が足りない
		public const short ERR_FACILITY_OVER		=	106;	// 建設可能施設数を超えた
		public const short ERR_LEVELUP_MAX			=	107;	// 施設がこれ以上はレベルアップできない
		public const short ERR_LEVELUP_FAILED		=	108;	// 施設レベルアップ失敗した
		public const short ERR_FACILITY_ID			=	109;	// 指定施設がない
		public const short ERR_FACILITY_ANOTHER		=	110;	// 指定施設はプレイヤー所有施設ではない
		public const short ERR_USER_STRONGHOLD		=	111;	// ユーザーの要塞ではない
		public const short ERR_FACILITY_ROTATE		=	112;	// 施設回転失敗
		public const short ERR_DELETE_FAILED_TYPE	=	113;	// 削除失敗
		public const short ERR_DELETE_FAILED_QUE	=	114;	// 削除失敗
		public const short ERR_FACILITY_DELETED		=	115;	// 施設が削除済み
		public const short ERR_FACILITY_NOT_QUE		=	116;	// 施設がアドキューされてない
		public const short ERR_FACILITY_NOT_CARD	=	117;	// 配置できるだけのカードがプレイヤーの施設にない
		public const short ERR_FACILITY_NOT_STRONGHOLD		=	118;	// いずれの要塞にも属していない
		public const short ERR_TRAINING_MASTER_DATA	=	119;	// 訓練所Nｏの周期が0以下
		public const short ERR_TRAINING_OVER		=	120;	// 上限を超え訓練所
		
		// チュートリアル
		public const short ERR_TUTORIAL_ID_NONE			=	121;	// チュートリアルIDがない
		public const short ERR_TUTORIAL_ID_SKIP			=	122;	// チュートリアルIDがスキップIDではない
		public const short ERR_TUTORIAL_ID_CLEAR		=	123;	// チュートリアルIDがクリアIDではない
		
		// 懸賞金レポート
		public const short ERR_ALREADY_BLACKLIST	= 124; //ブラックリストに登録済み
		public const short ERR_MAIL_ADDRESS_NONE	= 125; //メールアドレスがNULL
		public const short ERR_BLACKLIST_NONE		= 126; //登録してないブラックリストを除外しようとした
		
		// 要塞基本
		public const short ERR_FACI_127				= 127; //		指定された施設が見つからない
		/// <summary>
		/// Like every ERR_FACI_ name, these carry their value as a suffix. If a number changes,
		/// rename the constant too, or the suffix will no longer match the value.
		/// </summary>
		public const short ERR_FACI_128				= 128; //		指定された施設が要塞内に配置されている物ではない
		public const short ERR_FACI_129				= 129; //		指定された施設が砲台ではない
		public const short ERR_FACI_130				= 130; //		指定された施設がバンカーではない
		public const short ERR_FACI_131				= 131; //		指定された施設がトラップ台ではない
		public const short ERR_FACI_132				= 132; //		指定されたパーティナンバーが存在しない
		public const short ERR_FACI_133				= 133; //		指定されたママゴトナンバーが存在しない
		public const short ERR_FACI_134				= 134; //		指定された施設レベルが存在しない
		public const short ERR_FACI_135				= 135; //		指定された施設タイプが存在しない
		public const short ERR_FACI_136				= 136; //		指定された施設の状態が不正
		public const short ERR_FACI_137				= 137; //		施設管理が見つからない
		public const short ERR_FACI_138				= 138; //		配置済みの出力施設が見つからない
		public const short ERR_FACI_139				= 139; //		端末のスロットが見つからない
		public const short ERR_FACI_140				= 140; //		コストが足りていない
		public const short ERR_FACI_141				= 141; //		資源カードのマスタデータが不正
		public const short ERR_FACI_142				= 142; //		資源カードの管理データが見つからない
		public const short ERR_FACI_143				= 143; //		配置要求されている資源カードが見つからない
		
		public const short ERR_FACI_144				= 144; //		配置要求されている資源カードのステータスが不正（資源カード使用中）
		public const short ERR_FACI_145				= 145; //		配置要求されている資源カードが已に配置済み
		public const short ERR_FACI_146				= 146; //		配置要求されているカードがプレイヤーの所有ではない
		public const short ERR_FACI_147				= 147; //		時限強化カードが切れている
		public const short ERR_FACI_148				= 148; //		上限以上セット
		public const short ERR_FACI_149				= 149; // 	指定された施設に対応する脱出アイテムのマスタデータが見つからない
		public const short ERR_FACI_150				= 150; // 	脱出アイテムの所有リストが見つからない
		public const short ERR_FACI_151				= 151; // 	カードがパーティに配置されていない
		public const short ERR_FACI_152				= 152; // 	脱出アイテムの所持数が足りない
		public const short ERR_FACI_153				= 153;// 指定のゴールドがユーザーリソースに存在しない
		
		// 施設系
		public const short ERR_FACI_330				= 330; // 要塞が見つからない
		/// <summary>
		/// ERR_FACI_330 and ERR_BATTLE_330 further down both equal 330. Both compile, but a switch
		/// on result cannot list the two as separate case labels, because duplicate case values are
		/// a compile error.
		/// </summary>
		public const short ERR_FACI_331				= 331; // 購入修理でGPが足りない
		
		/// <summary>
		/// ERR_ARENA_416 has the same value as ERR_416 in the block below. Tests against either
		/// name match the same result, and only one of them can appear as a case label in a single
		/// switch.
		/// </summary>
		public const short ERR_ARENA_416			= 416; //表示期間を過ぎました。
		
		
		// 部隊系
		public const short ERR_DIV_154	= 154; // 		すでに配置してあるカードです
		
		public const short ERR_DIV_155	= 155; // 		パーティにカードを配置できる数を超えています
		public const short ERR_DIV_156	= 156; // 	ユーザー施設にカードが有りません
		
		public const short ERR_DIV_157	= 157; // 	配置できる数がユーザーの量を超えています
		public const short ERR_DIV_158	= 158; // 	有効なデッキIDではありません
		
		public const short ERR_DIV_159	= 159; // 	不正な部隊チェンジ
		/// <summary>
		/// No constant here has the value 160 or 161, so the DIV codes jump from 159 to 162.
		/// </summary>
		public const short ERR_DIV_162	= 162; // 		配置t_card.m_card_id不正
		
		public const short ERR_DIV_163	= 163; // 		不許可なポテンシャルカテゴリー、もしくは配置
		public const short ERR_DIV_164	= 164; // 		不許可なオーダーカテゴリー、もしくは配置
		
		public const short ERR_DIV_165	= 165; // 		誰かがすでに配置していました
		public const short ERR_DIV_166	= 166; // 		配置済のカードを移動しようとしました
		public const short ERR_DIV_167	= 167; // 		前のカードを移動しようとしました
		public const short ERR_DIV_168	= 168; // 		インデックス以内１０より大きいです
		
		public const short ERR_DIV_169	= 169; // 		前指定以内1以下、１０より大きいです
		public const short ERR_DIV_170	= 170; // 		強化して融合しようとしている
		
		public const short ERR_DIV_171	= 171; // 		hpが０で採集出来ない
		public const short ERR_DIV_172	= 172; // 		不正なデッキ
		
		public const short ERR_DIV_173	= 173; // 		指定されたデッキNoがユーザにて保有しているデッキNo以外である
		public const short ERR_DIV_174	= 174; // 		指定したカードIDでは施設への配置はできない
		
		public const short ERR_DIV_175	= 175; // 		指定したカードIDでは部隊への配置はできない
		public const short ERR_DIV_176	= 176; // 		任意の部隊で有効化できるアシストカード数を超過している
		
		public const short ERR_DIV_177	= 177; // 		配置できる数が、パーティ最大配置数で指定された数を超えている
		public const short ERR_DIV_178	= 178; // 		最大コストを超えている
		
		public const short ERR_DIV_179	= 179; // 		プレイヤー要塞のパーティに設定されていないカードIDが設定された
		
		
		// 仮設基地系
		public const short ERR_FACI_180	= 180; // 		仮設基地が見つからない
		/// <summary>
		/// The FACI prefix is spread over four separate ranges in this class: 127 to 153, 180 to
		/// 199, 330 to 331, and 400 to 401. A range check on the prefix alone is not possible.
		/// </summary>
		public const short ERR_FACI_181	= 181; // 		仮設基地リストが見つからない
		public const short ERR_FACI_182	= 182; // 		指定された作戦Noの作戦が見つからない
		public const short ERR_FACI_183	= 183; // 		指定された作戦Noの作戦を管理しているリコールリストが見つからない
		public const short ERR_FACI_184	= 184; // 		作戦Noのパラメータが不正
		public const short ERR_FACI_185	= 185; // 		指定された作戦Noのリコールを配置を希望するカードが見つからない
		public const short ERR_FACI_186	= 186; // 		指定された作戦Noのリコールを配置を希望するカードがプレイヤーの所有ではない
		public const short ERR_FACI_187	= 187; // 		指定された作戦Noのリコールを配置を希望する要塞が見つからない
		public const short ERR_FACI_188	= 188; // 		指定した作戦Noのリコールを配置してある仮設基地とは別の仮設基地へのリコール配置を試みた
		public const short ERR_FACI_189	= 189; // 		指定した作戦の開始条件が満たされていない
		public const short ERR_FACI_190	= 190; // 		指定した作戦の事前設置が行われていない
		public const short ERR_FACI_191	= 191; // 		指定した作戦の終了条件が満たされていない
		public const short ERR_FACI_192	= 192; // 		指定した作戦の終了条件はすでに満たされている
		public const short ERR_FACI_193	= 193; // 		指定した施設の存在する要塞は、プレイヤーの要塞ではない
		public const short ERR_FACI_194	= 194; // 		指定した要塞の仮設基地が見つからない
		public const short ERR_FACI_195	= 195; // 		指定した作戦種別の作戦実行中カードが見つからない
		public const short ERR_FACI_196	= 196; // 		仮設基地の作戦終了時刻になっていない
		public const short ERR_FACI_197	= 197; // 		作戦ステータスが出撃中ではない
		public const short ERR_FACI_198	= 198; // 		指定した作戦の報酬が支払済みになっている
		public const short ERR_FACI_199	= 199; // 		報酬経験値が配布されていない
		
		/// <summary>
		/// These two are declared inside the FACI block but are numbered in the 400s, next to the
		/// SYS and unnamed 41x codes below.
		/// </summary>
		public const short ERR_FACI_400	= 400; // 		指定した作戦ステータスが何もない
		public const short ERR_FACI_401	= 401; // 		指定した仮設基地のレベルが最大値に達している
		
		// カード系
		public const short ERR_CARD_200	= 200; // カードが見つからない
		/// <summary>
		/// ERR_CARD_200 through ERR_CARD_242 form one unbroken run of 43 codes (242 − 200 + 1).
		/// </summary>
		public const short ERR_CARD_201	= 201; // カードスロットが足りない
		public const short ERR_CARD_202	= 202; // スキルスロットが足りない
		public const short ERR_CARD_203	= 203; // レインボースキルスロットが足りない
		public const short ERR_CARD_204	= 204; // Gスキルスロットが足りない
		public const short ERR_CARD_205	= 205; // カードレベルが上限に達した
		public const short ERR_CARD_206	= 206; // カード経験値テーブルが見つからない
		public const short ERR_CARD_207	= 207; // GPが足りない
		public const short ERR_CARD_208	= 208; // カードが要塞設備にセット中
		public const short ERR_CARD_209	= 209; // 経験値が足りない
		public const short ERR_CARD_210	= 210; // 外部・内部IDどちらにも該当するベースカードが見つからない
		public const short ERR_CARD_211	= 211; // 現在所持数が上限に達してた
		public const short ERR_CARD_212	= 212; // カードの強化対象にカードの移動属性が適用されている
		public const short ERR_CARD_213	= 213; // カード経験テーブルのボーダー超えの為、配置カード数が足りない
		public const short ERR_CARD_214	= 214; // ポテンシャル情報が設定されていない
		public const short ERR_CARD_215	= 215; // オーダー情報が設定されていない
		public const short ERR_CARD_216	= 216; // アシスト情報が設定されていない
		public const short ERR_CARD_217	= 217; // カードの配置上限数を超えている
		public const short ERR_CARD_218	= 218; // カードの配置上限割合を超えている
		public const short ERR_CARD_219	= 219; // 配置カードに指定したカードの貫通属性が適用されている
		public const short ERR_CARD_220	= 220; // premium_itemから自キャラカード確率を取得できないです
		public const short ERR_CARD_221	= 221; // mission_cardから専用キャラカードを取得できないです
		public const short ERR_CARD_222	= 222; // 指定のカードはどちらにも該当しない
		public const short ERR_CARD_223	= 223; // 現在所持数がブーリアンの最大値を超えている
		public const short ERR_CARD_224	= 224; // スキルのレベル設定がされていない
		public const short ERR_CARD_225	= 225; // 経験値が設定されていない
		public const short ERR_CARD_226	= 226; // ベースカードの階級が 最大の状態
		public const short ERR_CARD_227	= 227; // カードの最大レベルに  達していないため 修行場ｶｰﾄﾞを配置しているカードの覚醒スキルが発動しない
		public const short ERR_CARD_228	= 228; // 同一貫通属性のカードが指定数を超えた場合  上限を超えているためカード配置に失敗した場合
		public const short ERR_CARD_229	= 229; // 同一強化カードが指定数を超えた場合 上限を超えているためカード配置に失敗した場合
		public const short ERR_CARD_230	= 230; // 指定レアリティ以上のスキルは1つに指定
		public const short ERR_CARD_231	= 231; // スキルの威力とレアリティからレアスキルを引いた結果、威力がマイナスになった場合
		public const short ERR_CARD_232	= 232; // 覚醒限界にカードが達しているため、カード編成の変更ができない
		public const short ERR_CARD_233	= 233; // 修行後経験値がテーブルの最大を超える時カード配置数分の経験値が取得できない場合
		public const short ERR_CARD_234	= 234; // ポテンシャルのレベル設定がされていない
		public const short ERR_CARD_235	= 235; // 指定した同階級・異階級資源カードのポテンシャルを配置カードが所有していない
		public const short ERR_CARD_236	= 236; // 指定した同階級資源カードのポテンシャルを配置カードが所有していない
		public const short ERR_CARD_237	= 237; // 指定した異階級資源カードのポテンシャルを配置カードが所有していない
		public const short ERR_CARD_238	= 238; // レアポテンシャルは１つに指定数以下
		public const short ERR_CARD_239	= 239; // 同一ポテンシャルが指定数を超えた場合
		public const short ERR_CARD_240	= 240; // オーダーを配置する場合は覚醒限界にカードが達していないと配置できない
		public const short ERR_CARD_241	= 241; // オーダーのレベル設定がされていない
		public const short ERR_CARD_242	= 242; // カード編成の変更ができない
		
		// 戦闘系
		public const short ERR_BATTLE_301	= 301; // 指定した作戦ステータスが戦闘に入っていない
		/// <summary>
		/// The battle codes run 301 through 334 with no gaps, which makes 34 codes. No
		/// ERR_BATTLE_300 is declared.
		/// </summary>
		public const short ERR_BATTLE_302	= 302; // 指定した作戦／戦闘の戦闘ウェーブ数又は総戦闘ターン数が規定に達していない
		public const short ERR_BATTLE_303	= 303; // 指定した作戦／戦闘は既に結果が登録されている
		public const short ERR_BATTLE_304	= 304; // 戦闘情報のレコードに刻まれているステージ戦闘ターン数を戦闘ウェーブ数で除算した余りがゼロではない
		public const short ERR_BATTLE_305	= 305; // 報酬経験値が取得できない
		public const short ERR_BATTLE_306	= 306; // 指定した戦闘が戦闘ステータスに遷移していない
		public const short ERR_BATTLE_307	= 307; // 指定した戦闘が見つからない
		public const short ERR_BATTLE_308	= 308; // 指定した戦闘ウェーブが見つからない
		public const short ERR_BATTLE_309	= 309; // 本交戦ウェーブで使用しているプレイヤー艦、及び敵艦の情報が見つからない
		public const short ERR_BATTLE_310	= 310; // 指定した戦闘が既に戦闘結果が登録されている
		public const short ERR_BATTLE_311	= 311; // ステージ中ボスの状態異常２を補える相性が見つからない
		public const short ERR_BATTLE_312	= 312; // ステージ最終ボスの状態異常２を補える相性が見つからない
		public const short ERR_BATTLE_313	= 313; // 指定した作戦のサバイバルウェーブ数又は総サバイバルターン数が規定に達していない
		public const short ERR_BATTLE_314	= 314; // 指定したウェーブのサバイバルターン数がウェーブ上限に達していない為次ウェーブに遷移できない
		public const short ERR_BATTLE_315	= 315; // 指定したウェーブの戦闘が【戦闘終了（戦闘結果が未報告）】の為次ウェーブに遷移できない
		public const short ERR_BATTLE_316	= 316; // 指定した戦闘が已に戦闘終了の場合
		public const short ERR_BATTLE_317	= 317; // 特防ゾーンに行くウェーブでしか、特防ゾーン作戦成功フラグがＯＮにならない場合
		public const short ERR_BATTLE_318	= 318; // 行動力が足りない
		public const short ERR_BATTLE_319	= 319; // ゾーンのマスタデータが取得できない
		public const short ERR_BATTLE_320	= 320; // 内部IDに該当するマスタデータが見つからない
		public const short ERR_BATTLE_321	= 321; // 所持数超過
		public const short ERR_BATTLE_322	= 322; // ステージクリアになっていない
		public const short ERR_BATTLE_323	= 323; // 指定したランダムボックスIDに該当するマスターデータが見つからなかった
		public const short ERR_BATTLE_324	= 324; // カードＮｏが既に制圧済み
		public const short ERR_BATTLE_325	= 325; // 前指定は 制圧済み
		public const short ERR_BATTLE_326	= 326; // 外指定も 制圧済み
		public const short ERR_BATTLE_327	= 327; // 指定 行動力を超過して続行することはできない
		public const short ERR_BATTLE_328	= 328; // バンカーで回避できないダメージが発生
		public const short ERR_BATTLE_329	= 329; // 魔人で回避を試みたが、ターン中の最大回避回数を超過した
		public const short ERR_BATTLE_330	= 330; // アタッカーUL開放で回避を試みたが、回避時のターン数が指定値に達していない
		public const short ERR_BATTLE_331	= 331; // スピードUL開放で回避を試みたが、設定された回避確率をアタッカーが満たしていない
		public const short ERR_BATTLE_332	= 332; // スピードPが下がっていて回避を試みたが、対象者のスピードSurplusが０の場合
		public const short ERR_BATTLE_333	= 333; // 凍結カードしかいないのに、戦随続行を試みる
		public const short ERR_BATTLE_334	= 334; // 前指定を既に復帰済みのカードで復帰を試みた
		
		// リスク報酬系
		public const short ERR_SYS_405	= 405;
		/// <summary>
		/// Only ERR_SYS_406 carries a description. Its four neighbours from 405 to 409 are bare
		/// numbers, and this class states no meaning for them.
		/// </summary>
		public const short ERR_SYS_406	= 406;	// 何もない
		public const short ERR_SYS_407	= 407;
		public const short ERR_SYS_408	= 408;
		public const short ERR_SYS_409	= 409;
		
		// 駅系
		public const short ERR_416	= 416;
		/// <summary>
		/// With ERR_416 these make fourteen consecutive values, 416 to 429, all without
		/// descriptions. The first of them duplicates ERR_ARENA_416.
		/// </summary>
		public const short ERR_417	= 417;
		public const short ERR_418	= 418;
		public const short ERR_419	= 419;
		public const short ERR_420	= 420;
		public const short ERR_421	= 421;
		public const short ERR_422	= 422;
		public const short ERR_423	= 423;
		public const short ERR_424	= 424;
		public const short ERR_425	= 425;
		public const short ERR_426	= 426;
		public const short ERR_427	= 427;
		public const short ERR_428	= 428;
		public const short ERR_429	= 429;
		
		// mobage
		public const int PRIVILIX_ERR_MAINTE		= 8;
		/// <summary>
		/// These two are int, unlike every other constant in the class, which are all short.
		/// Comparing one against a short result field works because the short is widened, but
		/// storing one into a short field needs an explicit cast.
		/// </summary>
		public const int PRIVILIX_ERR_GP_BUY		= 10000;
	}
	
	/// <summary>
	/// The four version numbers are int while assetFileNo is short. The title-screen times come as
	/// two independent Start/End pairs numbered 2 and 3, and nothing here requires a start to come
	/// before its end.
	/// </summary>
	public struct ComNetAssetFileNo
	{
		public short result;
		public int webVersion;
		public int andVersion;
		public int iosVersion;
		public int assetVersion;
		public short assetFileNo;
		public LongInt titleScreenStart2;
		public LongInt titleScreenEnd2;
		public LongInt titleScreenStart3;
		public LongInt titleScreenEnd3;
	}
	
	public struct ComNetLoginLink
	{
		/// <summary>
		/// result and error are two separate int fields. Both are widened from or compared with the
		/// short ComNetError codes without a cast.
		/// </summary>
		public int result;
		public int error;
		public string accId;
		public string ticket;
		public int regPlatformNo;
		public int idStatus;
		public string errorMessage;
	}
	
	/// <summary>
	/// This struct has the same seven fields, field for field, as ComNetLoginLink, yet it is a
	/// distinct type. C# offers no conversion between the two, so moving data across means copying
	/// each field.
	/// </summary>
	public struct ComNetSnoToAccid
	{
		public int result;
		public int error;
		public string accId;
		public string ticket;
		public int regPlatformNo;
		public int idStatus;
		public string errorMessage;
	}
	
	/// <summary>
	/// This is the third struct with those same seven fields. One method can handle all three only
	/// if it is generic or takes the fields one by one.
	/// </summary>
	public struct ComNetSnoToEntry
	{
		public int result;
		public int error;
		public string accId;
		public string ticket;
		public int regPlatformNo;
		public int idStatus;
		public string errorMessage;
	}
	
	public struct ComNetTutoStep
	{
		public int result;
		public short tutorialId;
		public short tutorialSubId;
	}
	
	/// <summary>
	/// cardNumber and maxCardNumber are independent ints. Nothing here keeps cardNumber at or below
	/// maxCardNumber.
	/// </summary>
	public struct ComNetUserCommonData
	{
		public int result;
		public short rankCategory;
		public int honorPoint;
		public int ducat;
		public int tp;
		public int st;
		public int cardNumber;
		public int maxCardNumber;
	}
	
	public struct ComNetGetGp
	{
		public short result;
		public int gp;
	}
	
	/// <summary>
	/// This struct carries only a result code, so success or failure is all a caller can learn from
	/// it.
	/// </summary>
	public struct ComNetItemReceipt
	{
		public short result;
	}
	
	public struct ComNetCompo
	{
		public int result;
		public int expIncreaseRate;
	}
	
	public struct ComNetCost
	{
		public int result;
		public int cost;
	}
	
	public struct ComNetOwnerCardId
	{
		public int result;
		public cardIdList2[] cardIdList;
	}
	
	public struct ComNetOwnerCardNum
	{
		public int result;
		/// <summary>
		/// poolCount and poolCapacity are short, which limits each of them to 32767.
		/// </summary>
		public short param00;
		public short poolCount;
		public short poolCapacity;
	}
	
	/// <summary>
	/// This struct has the same two fields as ComNetOwnerCardId. Each id is wrapped in a
	/// cardIdList2 element rather than stored in a bare int array, so reading the ids goes through
	/// .id.
	/// </summary>
	public struct ComCardCollection
	{
		public int result;
		public cardIdList2[] cardIdList;
	}
	
	public struct ComNetActiveDeckNo
	{
		public int result;
		public short deckNo;
	}
	
	public struct ComNetDeckNameList
	{
		/// <summary>
		/// listSize is its own field. Nothing in this struct keeps it equal to deckList.Length, so
		/// bound loops on the array itself. Note also that result is declared last here, unlike in
		/// the other records.
		/// </summary>
		public short listSize;
		public deckList[] deckList;
		public int result;
	}
	
	public struct ComNetDeckData
	{
		public short result;
		public string deckName;
		public LongInt leader;
		public LongInt totalBattlePower;
		/// <summary>
		/// subEffect and tCardDtoList are arrays, so they are null in a default instance and are
		/// shared by reference when the struct is copied.
		/// </summary>
		public int[] subEffect;
		public cardIdList1[] tCardDtoList;
		public int deckNo;
	}
	
	/// <summary>
	/// Every field matches ComNetDeckData except result, which is int here instead of short.
	/// </summary>
	public struct ComNetArenaDeckData
	{
		public int result;
		public string deckName;
		public LongInt leader;
		public LongInt totalBattlePower;
		public int[] subEffect;
		public cardIdList1[] tCardDtoList;
		public int deckNo;
	}
	
	public struct ComArenaDeckAllData
	{
		public LongInt[] arenaDeckLockCardIdList;
		public int result;
	}
	
	/// <summary>
	/// Unlike the two deck structs above, this one lists full cardList entries rather than
	/// cardIdList1 ids, and it has no leader or deckNo.
	/// </summary>
	public struct ComNetTargetDeckData
	{
		public int result;
		public string deckName;
		public LongInt totalBattlePower;
		public int[] subEffect;
		public cardList[] tCardDtoList;
	}
	
	public struct ComBigBossBattleDebug
	{
		public int result;
		/// <summary>
		/// The type is written with its full namespace because this file imports only nsQUEST.
		/// </summary>
		public nsBattle2.DbDataRiseBossBattleInfo riseBossBattleInfo;
	}
	
	public struct ComChanceBattleDebug
	{
		public int result;
		public int chance;
		/// <summary>
		/// chanceBattleId and oppTotalHP are 64-bit long, while chance and oppDeckId are int.
		/// </summary>
		public long chanceBattleId;
		public int oppDeckId;
		public string oppDeckName;
		public long oppTotalHP;
	}
	
	/// <summary>
	/// This is the element type of tCardDtoList in both ComNetDeckData and ComNetArenaDeckData.
	/// </summary>
	public struct cardIdList1
	{
		public LongInt tCardId;
		public short assistAvailable;
	}
	
	public struct cardIdList2
	{
		public int id;
	}
	
	/// <summary>
	/// This is the element type of ComNetTargetDeckData.tCardDtoList. tCardId is a LongInt while
	/// mCardId is a short, so the two ids are different types and cannot be swapped for each other.
	/// </summary>
	public struct cardList
	{
		public LongInt tCardId;
		public short mCardId;
		public int cardExp;
		public short cardLevel;
		public short cardBranchRank;
		public short cardLimitBreakFlg;
		public short orderId;
		public short orderLevel;
		public short potentialId;
		public short potentialLevel;
		public short assistAvailable;
		public short assistId;
		public short assistLevel;
		public short friendCharaId1;
		public short friendCharaId2;
		public short friendCharaId3;
		public int cardGetTime;
		public short cardGardFlg;
		public short cardStatus;
	}
	
	/// <summary>
	/// This is the element type of ComNetDeckNameList.deckList. deckNo is short here but int in
	/// ComNetDeckData, so copying it there widens implicitly, while the reverse direction needs a
	/// cast.
	/// </summary>
	public struct deckList
	{
		public short deckNo;
		public string deckName;
	}
	#endregion
}
