/// <summary>
/// Defines only compile-time integer constants, with no fields, state or methods, grouped into
/// numbering schemes: slots of several integer and flag tables, event command codes, fade and
/// display modes, list, program and process IDs, key indices and bitmasks, save-data slots and
/// image IDs. Many groups count up from zero in steps of one and close with a LENGTH, LENGHT, MAX
/// or _MAX entry one past the last value, which is the count to size a matching table by. Several
/// groups reuse the same numbers, and some names are defined from other constants, so a value only
/// means something next to the group it is read against. Because every member is const, C# copies
/// each value into the code that uses it at compile time, so changing one here needs a rebuild of
/// every assembly that refers to it.
/// </summary>
public class BelraLor_Header
{
	/// <summary>
	/// Slots 0 to 67 of one integer table, each name standing for its position; the run has no gaps
	/// or repeats and INT_LENGTH closes it, so adding a slot means giving it 68 and moving
	/// INT_LENGTH and the three names after it up by one.
	/// </summary>
	public const int eventID					=  0;
	public const int nextID						=  1;
	public const int gameTimer					=  2;
	public const int resumeTime					=  3;
	public const int keyOldState				=  4;
	public const int keyState					=  5;
	public const int loadingBar					=  6;
	public const int cursor						=  7;
	public const int oldCursor					=  8;

	public const int webToWait					=  9;
	public const int objCount					= 10;
	public const int nowMapPng					= 11;
	public const int mapChipImageNumber			= 12;
	public const int mapChipMax					= 13;
	public const int mapChipWidth				= 14;
	public const int mapChipHeight				= 15;
	public const int kuchiPaku					= 16;
	public const int cursorSpX					= 17;
	public const int cursorSpY					= 18;
	public const int cursorX					= 19;
	public const int cursorY					= 20;
	public const int cursorMoveTime				= 21;
	/// <summary>
	/// cursors_0 to cursors_3 are four adjacent slots, so cursors_0 + n reaches the n-th one; for n
	/// = 2 that is 22 + 2 = 24, cursors_2. tempData0 to tempData4 (26 to 30) and setInt_0 to
	/// setInt_4 (41 to 45) follow the same pattern.
	/// </summary>
	public const int cursors_0					= 22;
	public const int cursors_1					= 23;
	public const int cursors_2					= 24;
	public const int cursors_3					= 25;
	public const int tempData0					= 26;
	public const int tempData1					= 27;
	public const int tempData2					= 28;
	public const int tempData3					= 29;
	public const int tempData4					= 30;
	public const int equipItemCount				= 31;
	public const int tempIntData				= 32;
	public const int stealItem					= 33;
	public const int nowIconChara				= 34;
	public const int thinkCount					= 35;
	public const int playingEventer				= 36;
	public const int setListEvt					= 37;
	public const int oldEncountACC				= 38;
	public const int backGproc					= 39;
	public const int loadGameNumber				= 40;
	public const int setInt_0					= 41;
	public const int setInt_1					= 42;
	public const int setInt_2					= 43;
	public const int setInt_3					= 44;
	public const int setInt_4					= 45;
	public const int logoTimer					= 46;
	public const int logoColor					= 47;
	public const int crossBotton				= 48;
	public const int listWait					= 49;
	public const int keyJackCount				= 50;
	public const int KeyJackEvent				= 51;
	public const int touchingTimer				= 52;
	public const int backcount					= 53;
	public const int backListGoto				= 54;
	public const int ranmar_number				= 55;
	public const int check_item_or_kakin		= 56;
	public const int saku_ranmaru_ID			= 57;
	public const int col_ranmaru_flag			= 58;
	public const int ensei_view					= 59;
	public const int exDrawFlag					= 60;
	public const int exDrawFlag_1				= 61;
	public const int oldGold					= 62;
	public const int nextKeyOldState			= 63;
	public const int keyFlagReleased			= 64;
	public const int button						= 65;
	public const int noKeyWait					= 66;
	public const int pressTimer					= 67;
	/// <summary>
	/// INT_LENGTH equals the count of slots 0 to 67 above, so a table sized by it has no room for
	/// the three names that follow.
	/// </summary>
	public const int INT_LENGTH					= 68;

	//別扱い
	public const int heroNumber					= 68;
	/// <summary>
	/// heroNumber (68), exProcFlag and gameProcID start where INT_LENGTH ends, so heroNumber shares
	/// the value 68 with INT_LENGTH; INT_GT_LENGTH, 71, covers the whole run 0 to 70, and only a
	/// table sized by it has slots for these three.
	/// </summary>
	public const int exProcFlag					= 69;
	public const int gameProcID					= 70;
	public const int INT_GT_LENGTH				= 71;

	//基本命令
	public const int EV_NULL					=  0;	//何もしない
	/// <summary>
	/// Basic command codes run 0 to 27 and EV_BASE_EVENT_LENGTH, 28, is their count; the extended
	/// codes from 29 continue the same numbering, so basic and extended commands form one range
	/// with no value used twice.
	/// </summary>
	public const int EV_FINISH					=  1;	//イベント終了
	public const int EV_JUMP					=  2;	//ブロックへジャンプ
	public const int EV_CALL_BLOCK				=  3;	//ブロックへコールバック
	public const int EV_BACK_BLOCK				=  4;	//コールバックで戻る
	public const int EV_CHECK_NUMBER			=  5;	//指定した数値になるまで待つ
	public const int EV_START_EVENT				=  6;	//イベントを開始する
	public const int EV_CHANGE_EVENT			=  7;	//次のイベントを開始して移転する
	public const int EV_START_SUB_EVENT			=  8;	//サブイベントを開始する
	public const int EV_WAIT					=  9;	//時間待ち
	public const int EV_EF_ON					= 10;	//旗のオン
	public const int EV_EF_OFF					= 11;	//旗のオフ
	public const int EV_SET_INT					= 12;	//変数初期化
	public const int EV_SET_PLAYER				= 13;	//プレイヤー変数に初期化
	public const int EV_CHECK_INT				= 14;	//変数の判断
	public const int EV_CHECK_PLAYER			= 15;	//抽出データの判断
	public const int EV_SET_PTOI				= 16;	//抽出データをいれる
	public const int EV_SET_ITOP				= 17;	//抽出データに代入する
	public const int EV_SET_ITOI				= 18;	//変数をいれる
	public const int EV_SET_PTOP				= 19;	//抽出データに代入する
	public const int EV_ADD_INT					= 20;	//変数に加算
	public const int EV_ADD_PLAYER				= 21;	//プレイヤー値に加算
	public const int EV_TALK					= 22;	//会話
	public const int EV_SELECT					= 23;	//選択肢
	public const int EV_ACTIVE_LIST				= 24;	//アイテムリストの有効化
	public const int EV_DELETE_LIST				= 25;	//アイテムリストの反転化
	public const int EV_ON_LIST					= 26;	//アイテムリストオン
	public const int EV_OFF_LIST				= 27;	//アイテムリストオフ
	public const int EV_BASE_EVENT_LENGTH		= 28;	//標準コマンド指定無し

	//基本命令
	public const int EV_SELECT_EX				= 29; // 選択肢
	/// <summary>
	/// Extended codes go up by one from EV_SELECT_EX at 29 to EV_HELP_MENUC_INIT at 120 with no
	/// gaps, so a new extended command takes 121 and pushes EV_LENGTH up with it.
	/// </summary>
	public const int EV_SELECT_SP				= 30; // 選択肢SP
	public const int EV_CALL_EVENT				= 31; // 外部イベント呼び出し
	public const int EV_CHECK_EF				= 32; // 指定した旗が立つまで待つ
	public const int EV_CHECK_EF_N				= 33; // 指定した旗が下がるまで待つ
	public const int EV_WELCOME_HAJUN			= 34; // ようこそハジュンへ処理
	public const int EV_CHANGE_AREA				= 35; // エリア切り替え(FAD付)
	public const int EV_FREE_AREA				= 36; // エリアの開放
	public const int EV_LOAD_MAP				= 37; // マップの貼り付け
	public const int EV_CURE					= 38; // 回復
	public const int EV_CALL_SYSTEM				= 39; // システムの呼び出し
	public const int EV_SAVE					= 40; // セーブ
	public const int EV_GOTO_TITLE				= 41; // 全消去、終了
	public const int EV_SOFTLABEL				= 42; // ラベルを飛ばす
	public const int EV_SOUND					= 43; // 効果音再生
	public const int EV_BGM						= 44; // BGM再生
	public const int EV_WARP_AREA				= 45; // とうちゃくロケあり
	public const int EV_WAIT_MOVE				= 46; // 移動終了まで待つ
	public const int EV_APPLE_END				= 47; // ゲームおわり
	public const int EV_TAKARA					= 48; // 宝箱
	public const int EV_OBJECT_ANIME_P			= 49; // オブジェクト表示
	public const int EV_OBJECT_OFF				= 50; // オブジェクト非表示
	public const int EV_SELECT_HUKURO2			= 51; // 汎用フクロ選択
	public const int EV_DEL_HUKURO				= 52; // フクロ処分
	public const int EV_CHECK_USE				= 53; // 道具のつかいみち
	public const int EV_EXDRAW_ON				= 54; // エクストラ描画ON
	public const int EV_EXDRAW_OFF				= 55; // エクストラ描画OFF
	public const int EV_DISP_NOWLOADING			= 56; // ロード表示
	public const int EV_EXPROC_ON				= 57; // エクストラプロック管理ON
	public const int EV_EXPROC_OFF				= 58; // エクストラプロック管理OFF
	public const int EV_CHECK_LOAD_OK			= 59; // ロード待ち
	public const int EV_EVT_CHECK_EF			= 60; // 指定した旗が立つまで待つ
	public const int EV_EVT_CHECK_EF_N			= 61; // 指定した旗が下がるまで待つ
	public const int EV_YES_NO					= 62; // YES/NO選択肢
	public const int EV_YES_NO_N				= 63; // YES/NO選択肢なし
	public const int EV_ENTRY_SUB_EVENT			= 64; // サブイベント開始
	public const int EV_WAIT_SUB_EVENT			= 65; // サブイベント終了待ち
	public const int EV_KEY_WAIT				= 66; // キー入力待ち
	public const int EV_DEL_MES_WINDOW			= 67; // いらないメッセージウインドウの削除
	public const int EV_SET_LAST_SAVEDATA		= 68; // 最後のロード場所の設定
	public const int EV_BACK_WAIT				= 69; // 前の戦闘演出終了待ち
	public const int EV_CHECK_TRIAL				= 70; // 体験版チェック
	public const int EV_ENDING_SAVE				= 71; // エンディングのセーブ
	public const int EV_CHECK_SAVE				= 72; // セーブデータのありなしチェック
	public const int EV_SAVE_CURSOL				= 73; // セーブデータ選択前の初期化
	public const int EV_LOAD_KORE				= 74; // キーワードロード実行
	public const int EV_LOAD_MENU				= 75; // ロード実行
	public const int EV_ONTOUCH					= 76; // 取得済みタッチデータを取り出す
	public const int EV_OUT_LIST				= 77; // リストの指定データを取り出す
	public const int EV_HELP_MENUCHECK			= 78; // ヘルプメニューのセット
	public const int EV_RESET_OUT_LIST			= 79; // リストの指定データを反転させる
	public const int EV_RANMARU_OKINIIR			= 80; // ランマルお気に入りにして他を戻す
	public const int EV_RANMARU_RIDA			= 81; // 変数に代入
	public const int EV_RANMARU_SIGOTO			= 82; // MMP変化
	public const int EV_RANMARU_DANGO			= 83; // SMP変化
	public const int EV_DANGO_ADD				= 84; // だんごのぶき指定
	public const int EV_RAN_DANGO_SAKUSEI		= 85; // だんご作成
	public const int EV_SELECT_SHOP				= 86; // 買う
	public const int EV_SELECT_BSHOP			= 87; // 買い取り
	public const int EV_BUY_USE_ITEM			= 88; // 道具の購入
	public const int EV_TENKA_DANGO				= 89; // 大会だんご
	public const int EV_COL_DANGO				= 90; // ランマルとだんごの当たり判定
	public const int EV_COL_RANMARU				= 91; // ランマルとランマルの当たり判定
	public const int EV_SELECT_SHOP_INIT		= 92; // かう
	public const int EV_DANGO_INIT				= 93; // だんご作成指示
	public const int EV_TENKA_DANGO_INIT		= 94; // だんご久戸盛り
	public const int EV_TENKA_ENSEI_GO			= 95; // 演説開始
	public const int EV_ENSEI_HANTEI			= 96; // 演出の判定
	public const int EV_ENSEI_SEIKOU_INIT		= 97; // 開始
	public const int EV_ENSEI_SEIKOU_1			= 98; // 味方陣地演出
	public const int EV_ENSEI_SEIKOU_2			= 99; // 敵陣地演出
	public const int EV_ENSEI_SIPAI				= 100; // 失敗
	public const int EV_ENSEI_END				= 101; // 結果
	public const int EV_ENSEI_STATUS			= 102; // なんでか演説に行くと急激にあげりゅ
	public const int EV_BUY_COIN_START			= 103; // アプリ内課金開始
	public const int EV_BUY_COIN_WAIT			= 104; // 開始待ち
	public const int EV_LIMIT_CHECK				= 105; // 使用回数上限チェック
	public const int EV_CHECK_APP_BUY			= 106; // 課金確認
	public const int EV_WAIT_APP_CHECK			= 107; // 課金確認結果待ち
	public const int EV_SET_MESSAGE				= 108; // メッセージセッティング
	public const int EV_LOAD_HIKITUGI			= 109; // 提示した番号のというファイルを読み込む
	public const int EV_GET_TYUTOMES			= 110; // チュートリアルメッセージ登録
	public const int EV_ADD_GOLD				= 111; // お小遣い
	public const int EV_SAVEGAME_DATA			= 112; // セーブデータ作成
	public const int EV_SYSTEMGAME_DATA			= 113; // SYSTEMデータ作成
	public const int EV_OUT_ACTIVE				= 114; // 有効にする
	public const int EV_OUT_DELETE				= 115; // 無効にする
	public const int EV_GET_USE_ITEM			= 116; // 持っているキーアイテムを無視する
	public const int EV_ADD_KOBAN				= 117; // コイン追加
	public const int EV_BUY_NUMBER				= 118; // データ購入回数
	public const int EV_BUY_ITEM				= 119; // 道具を買った
	public const int EV_HELP_MENUC_INIT			= 120; // ヘルプメニュー2初期化

	/// <summary>
	/// EV_LENGTH is one past the last extended code, so a table sized by it holds 121 entries,
	/// covers codes 0 to 120 and cannot be indexed by the 500-based codes below.
	/// </summary>
	public const int EV_LENGTH					=121;	//最大数

	//別扱い
	public const int EV_QUAKE					=500+0;	//画面揺れ
	/// <summary>
	/// These presentation commands are written as 500 plus an offset, which keeps them clear of the
	/// 0 to 120 range; EV_TALK_POS, for example, is 500 + 13 = 513 and the last, EV_ROLL_TELOP, is
	/// 541. Subtracting 500 turns any of them back into an offset from 0 to 41.
	/// </summary>
	public const int EV_FAD						=500+1;	//フェード
	public const int EV_FLASH					=500+2;	//フラッシュ
	public const int EV_VIBRATION				=500+3;	//バイブレーション
	public const int EV_PLAY_SE					=500+4;	//効果音再生
	public const int EV_PLAY_BGM				=500+5;	//BGM演奏
	public const int EV_STOP_BGM				=500+6;	//BGM停止
	public const int EV_CHANGE_VOLUME			=500+7;	//BGM音量変更
	public const int EV_DISP_MODE				=500+8;	//ディスプレイモード
	public const int EV_TALK_SOUND				=500+9;	//喋り声
	public const int EV_TALK_MODE				=500+10;//しゃべり方
	public const int EV_TALK_SPEED				=500+11;//文字送りスピード
	public const int EV_TALK_ROW				=500+12;//行数
	public const int EV_TALK_POS				=500+13;//座標
	public const int EV_TALK_LINE_SPACE			=500+14;//行間設定
	public const int EV_TALK_LINE_WIDTH			=500+15;//横幅設定
	public const int EV_TALK_AUTO				=500+16;//会話自動送り設定
	public const int EV_TEXT_SHADOW				=500+17;//文字影設定
	public const int EV_LOAD_ANIME				=500+18;//アニメーションロード
	public const int EV_ON_ANIME				=500+19;//アニメーション表示
	public const int EV_OFF_ANIME				=500+20;//アニメーション非表示
	public const int EV_DEL_ANIME				=500+21;//アニメーション削除
	public const int EV_SET_MALTI_TALK			=500+22;//掛け合い会話用にメッセージをまとめる
	public const int EV_SET_BG					=500+23;//背景切り替え
	public const int EV_MOVE_BG					=500+24;//背景移動
	public const int EV_SCALE_BG				=500+25;//背景拡縮
	public const int EV_DISPAREA_BG				=500+26;//背景切り抜き
	public const int EV_LOAD_FACE				=500+27;//立ち絵ロード
	public const int EV_ON_FACE					=500+28;//立ち絵表示
	public const int EV_OFF_FACE				=500+29;//立ち絵非表示
	public const int EV_DEL_FACE				=500+30;//立ち絵削除
	public const int EV_MOVE_FACE				=500+31;//立ち絵移動
	public const int EV_CHANGE_FACE				=500+32;//立ち絵シーン変更
	public const int EV_SCALE_FACE				=500+33;//立ち絵拡縮
	public const int EV_ALPHA_FACE				=500+34;//立ち絵透明度変更
	public const int EV_RENAME_FACE				=500+35;//立ち絵リネーム
	public const int EV_FLIP_FACE				=500+36;//立ち絵表裏設置
	public const int EV_MOVE_ANIME				=500+37;//アニメ移動
	public const int EV_ACTION_ANIME			=500+38;//アニメ動かす
	public const int EV_CHANGE_ACTION_ANIME		=500+39;//アニメの状態を変える
	public const int EV_SET_TELOP				=500+40;//トロフィー配置
	public const int EV_ROLL_TELOP				=500+41;//トロフィー時間経過
	/// <summary>
	/// The display modes 0 to 2 have no count entry and, like the fade and talk values below, reuse
	/// small numbers that stand for other things in other groups, so each group only has meaning on
	/// its own.
	/// </summary>
	public const int DISP_MODE_NORMAL			=  0;//通常状態
	public const int DISP_MODE_SEPIA			=  1;//セピア調
	public const int DISP_MODE_GRAY				=  2;//グレイ系
	/// <summary>
	/// Fade modes from 1 to 22 put an out-fade on an odd number and its in-fade on the next even
	/// one (FADOUT_RECT 11, FADIN_RECT 12); 13, 14, 23 and 24 have no name. FADIN_LINE_W and
	/// FADOUT_LINE_W reverse that order, with the in-fade on 25 and the out-fade on 26.
	/// </summary>
	public const int FAD_NULL					=  0;
	public const int FADOUT_FAST				=  1;
	public const int FADIN_FAST					=  2;
	public const int FADOUT_NORMAL				=  3;
	public const int FADIN_NORMAL				=  4;
	public const int FADOUT_SLOW				=  5;
	public const int FADIN_SLOW					=  6;
	public const int FADOUT_V_LINE				=  7;
	public const int FADIN_V_LINE				=  8;
	public const int FADOUT_H_LINE				=  9;
	public const int FADIN_H_LINE				= 10;
	public const int FADOUT_RECT					= 11;
	public const int FADIN_RECT					= 12;
	public const int FADOUT_RIGHT				= 15;
	public const int FADIN_RIGHT				= 16;
	public const int FADOUT_LEFT				= 17;
	public const int FADIN_LEFT					= 18;
	public const int FADOUT_DOWN				= 19;
	public const int FADIN_DOWN					= 20;
	public const int FADOUT_UP					= 21;
	public const int FADIN_UP					= 22;
	public const int FADIN_LINE_W				= 25;
	public const int FADOUT_LINE_W				= 26;
	public const int FAD_BLACK_RECT				= 27;
	public const int FAD_WHITE_RECT				= 28;
	public const int FADOUT_ALPHA_127			= 29;
	public const int FADIN_ALPHA_127			= 30;
	/// <summary>
	/// FAD_NUM_MAX is one past the highest fade mode, FADIN_ALPHA_127 at 30, so a table indexed by
	/// fade mode needs 31 entries, the unnamed gaps included.
	/// </summary>
	public const int FAD_NUM_MAX				= 31;
	/// <summary>
	/// FADIN_LINE and FADOUT_LINE are second names for FADIN_V_LINE (8) and FADOUT_V_LINE (7), so a
	/// comparison against either name matches the same mode.
	/// </summary>
	public const int FADIN_LINE 				=  8;
	public const int FADOUT_LINE				=  7;
	/// <summary>
	/// Talk sound settings take 0 or 1 and talk modes 0 to 2, neither group with a count entry.
	/// </summary>
	public const int TALK_SOUND_FIRST			=  0;
	public const int TALK_SOUND_EVERY			=  1;
	public const int TALK_MODE_WINDOW			=  0;
	public const int TALK_MODE_BALLOON			=  1;
	public const int TALK_MODE_SUBTITLE			=  2;
	public const int TELOP_MAX					=100;	//最高100個
	/// <summary>
	/// EXPRCO_LENGTH is 0, so a table sized by it has no entries at all.
	/// </summary>
	public const int EXPRCO_LENGTH				=  0;	//プロック数
	/// <summary>
	/// Extra-draw IDs run 0 to 25 as one sequence that mixes the EXDRAW_ and EXDISP_ prefixes, and
	/// EXDRAW_LENGTH, 26, is the count for both; EXDISP_RAN_1 at 5, for example, sits between
	/// EXDISP_HELP_RANMARU at 4 and EXDISP_RAN_2 at 6.
	/// </summary>
	public const int EXDRAW_FAD_DRAW			=  0;	//フェードイベント中のメニュー描画
	public const int EXDRAW_APP_END				=  1;	//アプリ終了
	public const int EXDISP_LOGO				=  2;	//ロゴ描画
	public const int EXDISP_GOLD_RAN			=  3;	//持ち金＆おきにいり
	public const int EXDISP_HELP_RANMARU		=  4;	//ランマル詳細
	public const int EXDISP_RAN_1				=  5;	//16時５９分
	public const int EXDISP_RAN_2				=  6;	//17時２９分
	public const int EXDISP_RAN_3				=  7;	//18時５９分
	public const int EXDISP_RAN_DANGO			=  8;	//ランマルだんご制作中ディスプレイ
	public const int EXDISP_BUY_1				=  9;
	public const int EXDISP_BUY_2				= 10;
	public const int EXDISP_BUY_3				= 11;
	public const int EXDISP_BCOIN_1				= 12;	//コイン価格と入手数
	public const int EXDISP_BCOIN_2				= 13;	//いいえ
	public const int EXDISP_TENKA_1				= 14;	//大会
	public const int EXDISP_TENKA_2				= 15;	//大会2
	public const int EXDISP_COL_RANMARU			= 16;	//大会
	public const int EXDISP_COL_DANGO_1			= 17;	//大会
	public const int EXDISP_COL_DANGO_2			= 18;	//大会
	public const int EXDISP_TENKA_SEIHA			= 19;	//大会
	public const int EXDISP_ENSEI_SEIKOU		= 20;	//演説成功
	public const int EXDISP_ENSEI_SEIKOU_2		= 21;	//演説成功2
	public const int EXDISP_ENSEI_SIPAI			= 22;	//演説失敗
	public const int EXDISP_ENSEI_SIPAI_2		= 23;	//演説失敗
	public const int EXDISP_GAMECLEAR			= 24;	//げえむをくりあ
	public const int EXDRAW_ENTRY_NUMBER		= 25;	//エントリーナンバー
	public const int EXDRAW_LENGTH				= 26;	//最大数

	/// <summary>
	/// Colour indices 0 to 12 with COLOR_MAX, 13, as the count; COLOR_MOJI is a second name for 0,
	/// the same value as COLOR_BLACK.
	/// </summary>
	public const int COLOR_BLACK				=  0;	//黒
	public const int COLOR_WHITE				=  1;	//白
	public const int COLOR_RED					=  2;	//赤
	public const int COLOR_BLUE					=  3;	//青
	public const int COLOR_GREEN				=  4;	//緑
	public const int COLOR_YELLOW				=  5;	//黄色
	public const int COLOR_SKY					=  6;	//水色
	public const int COLOR_PINK					=  7;	//桃色
	public const int COLOR_BROWN				=  8;	//茶色
	public const int COLOR_PURPLE				=  9;	//紫
	public const int COLOR_GRAY					= 10;	//灰
	public const int COLOR_DARKRED				= 11;	//赤
	public const int COLOR_ORANGE				= 12;
	public const int COLOR_MAX					= 13;
	public const int COLOR_MOJI					=  0;


	/*----------------------------------------------
　モンスターエリア情報
----------------------------------------------*/
	public const int	MONSTER_MAX				=246;	//モンスターエリアデータ最大数

	/*==============================================
	　システムイベントナンバー
	==============================================*/
	public const int SYSTEM_EVENT_LOAD			=	0;	//ロード
	/// <summary>
	/// System event numbers count 0 to 7 with no length entry, so their range ends at
	/// SYSTEM_EVENT_END.
	/// </summary>
	public const int SYSTEM_EVENT_FORMAT		=	1;	//フォーマット
	public const int SYSTEM_EVENT_SLEEP			=	2;	//スリープ

	public const int SYSTEM_EVENT_CONTINUE		=	3;	//コンテニュー
	public const int SYSTEM_EVENT_SAVEPOINT		=	4;	//セーブポイント
	public const int SYSTEM_EVENT_ENDING_SAVE	=	5;	//エンディングセーブ
	public const int SYSTEM_EVENT_ENDING_TELOP	=   6;	//エンディングテロップ
	public const int SYSTEM_EVENT_END			=   7;	//終了

	//イベントファイル
	public const int EVT_SYSTEM					=  0;
	/// <summary>
	/// EVT_ (0 to 2) and RES_ (3 to 5) share one numbering, so no event file and resource file get
	/// the same number; the evtnum_ values below repeat 0 to 2 in the same order as EVT_SYSTEM,
	/// EVT_QUICK and EVT_DATAS.
	/// </summary>
	public const int EVT_QUICK					=  1;
	public const int EVT_DATAS					=  2;
	//リソースファイル
	public const int RES_FACE_IMAGE				=	3;
	public const int RES_0_EVENT_IMAGE			=	4;
	public const int RES_MAP_IMAGES				=	5;

	//イベントファイル配列数
	public const int evtnum_system 				=	0;
	public const int evtnum_quick 				=	1;
	public const int evtnum_data 				=	2;

	//別扱い
	public const int GID_PROGRAM_NULL			=  0;	//プログラム情報なし
	/// <summary>
	/// Program IDs run 0 to 28 and GID_DEFAULT_LENGTH, 29, is their count. The numbered steps take
	/// adjacent values: GID_SET_ALL_MAIN to GID_SET_ALL_MAIN_9 are 8 to 16, so step n of that run
	/// is GID_SET_ALL_MAIN + n - 1, e.g. 8 + 5 - 1 = 12 for GID_SET_ALL_MAIN_5.
	/// </summary>
	public const int GID_SET_ALL_INIT			=  1;	//ゲームの初期化から
	public const int GID_SET_ALL_LOADING		=  2;	//ゲームの初期化ローディング
	public const int GID_SET_ALL_LOADING2		=  3;	//ゲームの初期化ローディング
	public const int GID_SET_ALL_LOADING3		=  4;	//ゲームの初期化ローディング
	public const int GID_DISP_LOGO				=  5;	//ゲームの初期化ロゴ
	public const int GID_NOW_RESTARTING			=  6;	//再開中
	public const int GID_NOW_RESTARTING2		=  7;	//再開中データの復元
	public const int GID_SET_ALL_MAIN			=  8;	//ゲームの初期化から
	public const int GID_SET_ALL_MAIN_2			=  9;	//ゲームの初期化から
	public const int GID_SET_ALL_MAIN_3			= 10;	//ゲームの初期化から
	public const int GID_SET_ALL_MAIN_4			= 11;	//ゲームの初期化から
	public const int GID_SET_ALL_MAIN_5			= 12;	//ゲームの初期化から
	public const int GID_SET_ALL_MAIN_6			= 13;	//ゲームの初期化から
	public const int GID_SET_ALL_MAIN_7			= 14;	//ゲームの初期化から
	public const int GID_SET_ALL_MAIN_8			= 15;	//ゲームの初期化から
	public const int GID_SET_ALL_MAIN_9			= 16;	//ゲームの初期化から
	public const int GID_GAME_RUN_INIT			= 17;	//ゲーム継続初期化
	public const int GID_GAME_RUN_INIT_2		= 18;	//ゲーム継続初期化２
	public const int GID_NOW_RETRYING			= 19;	//もう一度
	public const int GID_NOW_RETRYING2			= 20;	//もう一度
	public const int GID_LOAD_MENU				= 21;	//データのロード
	public const int GID_TITLE_INIT				= 22;	//タイトルの初期化から
	public const int GID_TITLE_MAIN				= 23;	//タイトルの初期化から
	public const int GID_GAME_RUN_MAIN			= 24;	//ゲーム継続初期化
	public const int GID_APP_END				= 25;	//アプリ終了
	public const int GID_APP_END2				= 26;	//アプリ終了2
	public const int GID_SET_STOP_SYOKAI_1		= 27;	//ゲーム初期化とLogo以外の画像データ登録
	public const int GID_SET_STOP_SYOKAI_2		= 28;	//ゲーム初期化とLogo以外の画像データ登録
	public const int GID_DEFAULT_LENGTH			= 29;	//プログラム数

	public const int SELECT_MAX_LENGTH			=450;	//セレクト情報

	//リバースリストID
	public const int LID_NULL					= -1;	//番号なし
	/// <summary>
	/// List IDs use -1 for none and 1 to 8 for real lists, leaving 0 unassigned; LID_MAX_LENGHT, 9,
	/// is one past the highest, so a 9-entry table indexed by list ID has an unused slot 0, and
	/// indexing it with LID_NULL would be out of range.
	/// </summary>
	public const int LID_EXTRA					=  1;	//エクストラリスト
	public const int LID_SETTING				=  2;	//設定リスト
	public const int LID_SHOP					=  3;	//ショップリスト
	public const int LID_KAKIN_SHOP				=  4;	//課金ショップ
	public const int LID_RAN_MENU				=  5;	//ランマルメニュー
	public const int LID_YESNO					=  6;	//YsNo
	public const int LID_RAN_SIGOTO				=  7;	//ランマル仕事
	public const int LID_TIME_CHECK 			=  8;	//日にちログ
	public const int LID_MAX_LENGHT				=  9;	//リバースリストID長さ

	//プレイヤーデータ
	public const int HAVE_ITEM_MAX				= 20;	//アイテム持ち

	//カーソル
	public const int ARROW_WIDTH				=150;	//矢印の幅

	//プロック番号
	public const int GPROC_NULL					=  0;	//何もしない
	/// <summary>
	/// Process numbers 0 to 5 with GPROC_LENGTH, 6, as the count.
	/// </summary>
	public const int GPROC_SETTING				=  1;	//セットアップ画面表示中
	public const int GPROC_NIWA					=  2;	//ニワの採掘場
	public const int GPROC_TENKA				=  3;	//ランマル大会
	public const int GPROC_SINAN				=  4;	//仕事の指南書
	public const int GPROC_ENSEI_HANTEI			=  5;	//演説の判定
	public const int GPROC_LENGTH				=  6;	//プロック数

	//フラグ
	public const int SE_SENTAKU					=  0;
	/// <summary>
	/// SE_SENTAKU to SE_MODORU are 0 to 2 and SPF_MAX, 3, is their count; SE_STOP1 has the same
	/// value, 3, so it lies outside a table sized by SPF_MAX.
	/// </summary>
	public const int SE_KETTEI					=  1;
	public const int SE_MODORU					=  2;
	public const int SPF_MAX					=  3;
	public const int SE_STOP1					=  3;

	//段落ナンバー
	public const int HAJU_RANMARU				=  0;	//段落リスト
	/// <summary>
	/// HAJU numbers 0 to 5 with HAJU_LENGTH, 6, as the count.
	/// </summary>
	public const int HAJU_TOTI					=  1;	//ヘルプ細分化リストランマルの声
	public const int HAJU_DANGO					=  2;	//ヘルプ細分化リストランマルだんごの効果
	public const int HAJU_ITEM					=  3;	//ヘルプ細分化リストマロンの作った道具
	public const int HAJU_SHOP					=  4;	//ヘルプ細分化リストマロンショップ
	public const int HAJU_HELP					=  5;	//ヘルプファイル
	public const int HAJU_LENGTH				=  6;	//段落リスト

	//立ち絵
	public const int OBJ3D_RANMARU				=  0;
	/// <summary>
	/// OBJ3D_MAX_LENGHT is 1, so a table sized by it holds only OBJ3D_RANMARU at 0.
	/// </summary>
	public const int OBJ3D_MAX_LENGHT			=  1;

	#region[ランマル情報]

	//ランマル情報
	public const int ranmaru_00					=  0;
	/// <summary>
	/// Fifty IDs, 0 to 49, with ranmaru_MAX_LENGHT as the count. IMAGE_RANMARU_ICON_1 to _50
	/// further down are also fifty adjacent IDs, so IMAGE_RANMARU_ICON_FAST + ranmaru_07 = 187 + 7
	/// = 194, the value of IMAGE_RANMARU_ICON_8.
	/// </summary>
	public const int ranmaru_01					=  1;
	public const int ranmaru_02					=  2;
	public const int ranmaru_03					=  3;
	public const int ranmaru_04					=  4;
	public const int ranmaru_05					=  5;
	public const int ranmaru_06					=  6;
	public const int ranmaru_07					=  7;
	public const int ranmaru_08					=  8;
	public const int ranmaru_09					=  9;
	public const int ranmaru_10					= 10;
	public const int ranmaru_11					= 11;
	public const int ranmaru_12					= 12;
	public const int ranmaru_13					= 13;
	public const int ranmaru_14					= 14;
	public const int ranmaru_15					= 15;
	public const int ranmaru_16					= 16;
	public const int ranmaru_17					= 17;
	public const int ranmaru_18					= 18;
	public const int ranmaru_19					= 19;
	public const int ranmaru_20					= 20;
	public const int ranmaru_21					= 21;
	public const int ranmaru_22					= 22;
	public const int ranmaru_23					= 23;
	public const int ranmaru_24					= 24;
	public const int ranmaru_25					= 25;
	public const int ranmaru_26					= 26;
	public const int ranmaru_27					= 27;
	public const int ranmaru_28					= 28;
	public const int ranmaru_29					= 29;
	public const int ranmaru_30					= 30;
	public const int ranmaru_31					= 31;
	public const int ranmaru_32					= 32;
	public const int ranmaru_33					= 33;
	public const int ranmaru_34					= 34;
	public const int ranmaru_35					= 35;
	public const int ranmaru_36					= 36;
	public const int ranmaru_37					= 37;
	public const int ranmaru_38					= 38;
	public const int ranmaru_39					= 39;
	public const int ranmaru_40					= 40;
	public const int ranmaru_41					= 41;
	public const int ranmaru_42					= 42;
	public const int ranmaru_43					= 43;
	public const int ranmaru_44					= 44;
	public const int ranmaru_45					= 45;
	public const int ranmaru_46					= 46;
	public const int ranmaru_47					= 47;
	public const int ranmaru_48					= 48;
	public const int ranmaru_49					= 49;
	public const int ranmaru_MAX_LENGHT			= 50;

	#endregion

	#region[ランマルの声]

	//ランマルの声
	public const int toti_00					= 0;
	/// <summary>
	/// Forty-seven IDs, 0 to 46, with toti_MAX_LENGHT, 47, as the count; this lowercase group is
	/// separate from the uppercase TOTI_ values further down, though both start at 0.
	/// </summary>
	public const int toti_01					= 1;
	public const int toti_02					= 2;
	public const int toti_03					= 3;
	public const int toti_04					= 4;
	public const int toti_05					= 5;
	public const int toti_06					= 6;
	public const int toti_07					= 7;
	public const int toti_08					= 8;
	public const int toti_09					= 9;
	public const int toti_10					= 10;
	public const int toti_11					= 11;
	public const int toti_12					= 12;
	public const int toti_13					= 13;
	public const int toti_14					= 14;
	public const int toti_15					= 15;
	public const int toti_16					= 16;
	public const int toti_17					= 17;
	public const int toti_18					= 18;
	public const int toti_19					= 19;
	public const int toti_20					= 20;
	public const int toti_21					= 21;
	public const int toti_22					= 22;
	public const int toti_23					= 23;
	public const int toti_24					= 24;
	public const int toti_25					= 25;
	public const int toti_26					= 26;
	public const int toti_27					= 27;
	public const int toti_28					= 28;
	public const int toti_29					= 29;
	public const int toti_30					= 30;
	public const int toti_31					= 31;
	public const int toti_32					= 32;
	public const int toti_33					= 33;
	public const int toti_34					= 34;
	public const int toti_35					= 35;
	public const int toti_36					= 36;
	public const int toti_37					= 37;
	public const int toti_38					= 38;
	public const int toti_39					= 39;
	public const int toti_40					= 40;
	public const int toti_41					= 41;
	public const int toti_42					= 42;
	public const int toti_43					= 43;
	public const int toti_44					= 44;
	public const int toti_45					= 45;
	public const int toti_46					= 46;
	public const int toti_MAX_LENGHT			= 47;

	#endregion

	#region[だんご情報]

	//だんご情報
	public const int BASE_ITEM					=   0;
	/// <summary>
	/// Item IDs from BASE_ITEM and dango IDs from BASE_DANGO share one number space split at 100,
	/// with BASE_MAX_LENGHT, 200, as its end: item_00 to item_20 fall in 0 to 20 and dango_00 to
	/// dango_30 in 100 to 130, so the two kinds never share a value and comparing against
	/// BASE_DANGO tells them apart.
	/// </summary>
	public const int BASE_DANGO					= 100;
	public const int BASE_MAX_LENGHT			= 200;
	public const int dango_00					= 100;
	public const int dango_01					= 101;
	public const int dango_02					= 102;
	public const int dango_03					= 103;
	public const int dango_04					= 104;
	public const int dango_05					= 105;
	public const int dango_06					= 106;
	public const int dango_07					= 107;
	public const int dango_08					= 108;
	public const int dango_09					= 109;
	public const int dango_10					= 110;
	public const int dango_11					= 111;
	public const int dango_12					= 112;
	public const int dango_13					= 113;
	public const int dango_14					= 114;
	public const int dango_15					= 115;
	public const int dango_16					= 116;
	public const int dango_17					= 117;
	public const int dango_18					= 118;
	public const int dango_19					= 119;
	public const int dango_20					= 120;
	public const int dango_21					= 121;
	public const int dango_22					= 122;
	public const int dango_23					= 123;
	public const int dango_24					= 124;
	public const int dango_25					= 125;
	public const int dango_26					= 126;
	public const int dango_27					= 127;
	public const int dango_28					= 128;
	public const int dango_29					= 129;
	public const int dango_30					= 130;
	/// <summary>
	/// dango_MAX_LENGHT is one past dango_30 in the 100-based space, so it is an upper bound and
	/// not a count; the count is dango_MAX_LENGHT - BASE_DANGO = 131 - 100 = 31.
	/// </summary>
	public const int dango_MAX_LENGHT			= 131;

	#endregion

	#region[道具情報]

	//道具情報
	public const int item_00					=  0;
	/// <summary>
	/// Twenty-one item IDs, 0 to 20, with item_MAX_LENGHT as the count. IMAGE_ITEM_ICON_1 to _21
	/// are also 21 adjacent IDs, so IMAGE_ITEM_ICON_FAST + item_05 = 166 + 5 = 171, the value of
	/// IMAGE_ITEM_ICON_6.
	/// </summary>
	public const int item_01					=  1;
	public const int item_02					=  2;
	public const int item_03					=  3;
	public const int item_04					=  4;
	public const int item_05					=  5;
	public const int item_06					=  6;
	public const int item_07					=  7;
	public const int item_08					=  8;
	public const int item_09					=  9;
	public const int item_10					= 10;
	public const int item_11					= 11;
	public const int item_12					= 12;
	public const int item_13					= 13;
	public const int item_14					= 14;
	public const int item_15					= 15;
	public const int item_16					= 16;
	public const int item_17					= 17;
	public const int item_18					= 18;
	public const int item_19					= 19;
	public const int item_20					= 20;
	public const int item_MAX_LENGHT			= 21;

	#endregion

	#region[ショップ情報]

	// ショップ
	public const int shop_00					=  0;
	/// <summary>
	/// Thirty-one shop IDs, 0 to 30, with shop_MAX_LENGHT as the count.
	/// </summary>
	public const int shop_01					=  1;
	public const int shop_02					=  2;
	public const int shop_03					=  3;
	public const int shop_04					=  4;
	public const int shop_05					=  5;
	public const int shop_06					=  6;
	public const int shop_07					=  7;
	public const int shop_08					=  8;
	public const int shop_09					=  9;
	public const int shop_10					= 10;
	public const int shop_11					= 11;
	public const int shop_12					= 12;
	public const int shop_13					= 13;
	public const int shop_14					= 14;
	public const int shop_15					= 15;
	public const int shop_16					= 16;
	public const int shop_17					= 17;
	public const int shop_18					= 18;
	public const int shop_19					= 19;
	public const int shop_20					= 20;
	public const int shop_21					= 21;
	public const int shop_22					= 22;
	public const int shop_23					= 23;
	public const int shop_24					= 24;
	public const int shop_25					= 25;
	public const int shop_26					= 26;
	public const int shop_27					= 27;
	public const int shop_28					= 28;
	public const int shop_29					= 29;
	public const int shop_30					= 30;
	public const int shop_MAX_LENGHT			= 31;

	#endregion

	#region[ヘルプ情報]

	//ヘルプ情報
	public const int HELP_THIS_GAME				=  0;//このゲームについて
	/// <summary>
	/// Help entries 0 to 8 with HELP_MAX_LENGHT, 9, as the count.
	/// </summary>
	public const int HELP_OKINIIRI				=  1;//お気に入りのランマル
	public const int HELP_RANMARU				=  2;//ランマルの集め方
	public const int HELP_DANGO_MAKE			=  3;//だんご作成
	public const int HELP_ENSEI					=  4;//演説
	public const int HELP_LEADER_RANMARU		=  5;//リーダーランマル
	public const int HELP_TYOUSYUU				=  6;//調査
	public const int HELP_KOBAN					=  7;//課金
	public const int HELP_MAKING				=  8;//制作スタッフ
	public const int HELP_MAX_LENGHT			=  9;//ヘルプ長さ

	#endregion

	#region[マロンがもつアイテム情報]

	//マロンがもつアイテム情報
	public const int PLAYER_GOLD				=  0;
	/// <summary>
	/// Player data slots 0 to 17 with PLAYER_DATA_MAX, 18, as the count. PLAYER_MAP_PFLAG_0 to _5
	/// are six adjacent slots from 3, as many as the MAPP_AREA values below, so PLAYER_MAP_PFLAG_0
	/// + MAPP_AREA_3 = 3 + 3 = 6 is PLAYER_MAP_PFLAG_3; PLAYER_MAP_CLEAR_0 to _2 follow at 9 to 11.
	/// </summary>
	public const int PLAYER_ALL_RANMARU			=  1;
	public const int PLAYER_WORLD				=  2;
	public const int PLAYER_MAP_PFLAG_0			=  3;
	public const int PLAYER_MAP_PFLAG_1			=  4;	//明日へのけもの道
	public const int PLAYER_MAP_PFLAG_2			=  5;	//信頼におけるキス
	public const int PLAYER_MAP_PFLAG_3			=  6;	//掃除機の復活
	public const int PLAYER_MAP_PFLAG_4			=  7;	//8ます
	public const int PLAYER_MAP_PFLAG_5			=  8;	//ラスダン
	public const int PLAYER_MAP_CLEAR_0			=  9;	//ランマル大会
	public const int PLAYER_MAP_CLEAR_1			= 10;	//ランマル演説勝利
	public const int PLAYER_MAP_CLEAR_2			= 11;	//ランマル演説敗北
	public const int PLAYER_OKINI_RANMARU		= 12;	//お気にいり
	public const int PLAYER_RIDA_RANMARU		= 13;	//リーダー
	public const int PLAYER_ENSEI_TOTI			= 14;	//演説の得票数
	public const int PLAYER_ENSEI_SEIKOU		= 15;	//演説の勝敗
	public const int PLAYER_ENSEI_HERIGOLD		= 16;	//演説勝利後の反則金
	public const int PLAYER_CLEAR_CNT			= 17;	//クリア回数
	public const int PLAYER_DATA_MAX			= 18;	//最大

	#endregion

	#region[マップの開放状況定数]

	//マップの開放状態
	public const int MAPP_AREA_0				= 0;	//０
	/// <summary>
	/// Map states 0 to 5 with MAPP_AREA_LENGHT, 6, as the count.
	/// </summary>
	public const int MAPP_AREA_1				= 1;	//１
	public const int MAPP_AREA_2				= 2;	//２
	public const int MAPP_AREA_3				= 3;	//３
	public const int MAPP_AREA_4				= 4;	//４
	public const int MAPP_AREA_5				= 5;	//５
	public const int MAPP_AREA_LENGHT			= 6;	//６

	#endregion

	#region[当たり判定情報]

	//当たり判定情報
	public const int TOTI_RAN_RAN				= 0;	//ランマルとランマル
	/// <summary>
	/// Seven values, 0 to 6, with no count entry; TOTI_NONE_NONE is the highest.
	/// </summary>
	public const int TOTI_RAN_DANGO				= 1;	//ランマルとだんご
	public const int TOTI_DANGO_RAN				= 2;	//だんごとランマル
	public const int TOTI_DANGO_DANGO			= 3;	//だんごとだんご
	public const int TOTI_NONE_RAN				= 4;	//だれもいないとランマル
	public const int TOTI_NONE_DANGO			= 5;	//だれもいないとだんご
	public const int TOTI_NONE_NONE				= 6;	//なしとなし

	public const int CHECKGAMECLEAR_FLAG		=50;

	#endregion

	public const int EVENT_HALF_CNT				= 25;
	public const int EVENT_MAX					= 46;//通常イベント数
	public const int AND_HOSEI					= 44;//描画サイズ調整

	public const int FAD_SPEED					= 24;//フェード速度
	public const int MOVE_SPEED					= 10;//移動速度
	public const int ITEM_KIND_MAX				=500;//同じ合成道具の持てる数

	public const int LISTFLAG_MAX				= 20;//リストフラグ本数
	/// <summary>
	/// CHECK_RANMARU to CHECK_SHOP run 0 to 4 in the same order as the *_CNT_FAST offsets below,
	/// which are exactly 100 times them: CHECK_ITEM is 3 and ITEM_CNT_FAST is 300. CHECK_LENGHT, 5,
	/// is the count.
	/// </summary>
	public const int CHECK_RANMARU				=  0;
	public const int CHECK_DANGO				=  1;
	public const int CHECK_TOTI					=  2;
	public const int CHECK_ITEM					=  3;
	public const int CHECK_SHOP					=  4;
	public const int CHECK_LENGHT				=  5;
	public const int FLIP_WAIT_TIME				= 50;
	/// <summary>
	/// Offsets 100 apart give each kind its own band: TOTI_CNT_FAST + toti_10 = 210 and
	/// SHOP_CNT_FAST + shop_30 = 430. Each kind counted from 0 has fewer than 100 IDs (ranmaru has
	/// the most, 50), so a 0-based index added to its offset stays in its own band; DANGO_CNT_FAST
	/// has the same value as BASE_DANGO.
	/// </summary>
	public const int RANMARU_CNT_FAST			=  0;
	public const int DANGO_CNT_FAST				=100;
	public const int TOTI_CNT_FAST				=200;
	public const int ITEM_CNT_FAST				=300;
	public const int SHOP_CNT_FAST				=400;

	/// <summary>
	/// At -99 this is the lowest value in the class, below LID_NULL's -1 and below every offset and
	/// index here.
	/// </summary>
	public const int CHECK_OUT_LISTNUM			=-99;

	/// <summary>
	/// RANMARUC_OL_FLAG and DANGO_COL_FLAG have the same values, 0 and 100, as RANMARU_CNT_FAST and
	/// DANGO_CNT_FAST.
	/// </summary>
	public const int RANMARUC_OL_FLAG			=  0;
	public const int DANGO_COL_FLAG				=100;

	/// <summary>
	/// ANIME_MAX_LENGHT, 2, counts only ANIME_PLAYER and ANIME_CAR; ANIME_SYOUEN reuses 2 and
	/// ANIME_EFFECT is 3, so both fall outside a table sized by ANIME_MAX_LENGHT.
	/// </summary>
	public const int ANIME_PLAYER				=  0;//マロン
	public const int ANIME_CAR					=  1;//集荷
	public const int ANIME_MAX_LENGHT			=  2;
	public const int ANIME_SYOUEN				=  2;//焼炉効果
	public const int ANIME_EFFECT				=  3;//エフェクト

	/*-----------------------------------------------------------
　Key処理
-----------------------------------------------------------*/
	public const int jkey0						= 0;//定数
	/// <summary>
	/// Key indices 0 to 18. Each key* mask further down equals 1 shifted left by the matching
	/// index: jkeyDown 15 gives 1 &lt;&lt; 15 = 0x8000 = keyDown, and jkeySoft2 18 gives 0x40000 =
	/// keySoft2, so one shift turns an index into its key* bit.
	/// </summary>
	public const int jkey1						= 1;
	public const int jkey2						= 2;
	public const int jkey3						= 3;
	public const int jkey4						= 4;
	public const int jkey5						= 5;
	public const int jkey6						= 6;
	public const int jkey7						= 7;
	public const int jkey8						= 8;
	public const int jkey9						= 9;
	public const int jkeyAth					=10;
	public const int jkeyPoun					=11;
	public const int jkeyUp						=12;
	public const int jkeyLeft					=13;
	public const int jkeyRight					=14;
	public const int jkeyDown					=15;
	public const int jkeyStart					=16;
	public const int jkeySoft1					=17;
	public const int jkeySoft2					=18;


	/// <summary>
	/// RD_SYSTEM_ and RD_EVENT_ are two groups that both run 0 to 3, so RD_SYSTEM_BIN and
	/// RD_EVENT_SYS_BIN_GZ are both 0; which file a value picks depends on which group it is read
	/// against.
	/// </summary>
	public const int RD_SYSTEM_BIN				= 0;	//SYSTEM.BIN
	public const int RD_SYSTEM2_BIN				= 1;	//SYSTEM2.BIN
	public const int RD_SYSTEM3_BIN				= 2;	//SYSTEM3.BIN（タイトル）
	public const int RD_SYSTEM_END_BIN			= 3;	//SYSTEM_END.BIN（セーブポイント）
	public const int RD_EVENT_SYS_BIN_GZ		= 0;	//SYSTEM.BIN
	public const int RD_EVENT_DAN_BIN_GZ		= 1;	//DEN.BIN
	public const int RD_EVENT_TOWN_BIN_GZ		= 2;	//TOWN.BIN
	public const int RD_EVENT_END_BIN			= 3;	//END.BIN

	/// <summary>
	/// L_EVENT_ values 0 to 7 and the settings from L_VOLUME_UP at 8 to L_BATTLE_ANIME at 24 form
	/// one unbroken sequence, so no two L_ names share a value.
	/// </summary>
	public const int L_EVENT_NULL				= 0;
	public const int L_EVENT_ENTRY				= 1;
	public const int L_EVENT_SOFT1				= 2;
	public const int L_EVENT_SOFT2				= 3;
	public const int L_EVENT_UP					= 4;
	public const int L_EVENT_DOWN				= 5;
	public const int L_EVENT_LEFT				= 6;
	public const int L_EVENT_RIGHT				= 7;



	public const int L_VOLUME_UP				= 8;//音量UP
	public const int L_VOLUME_DOWN				= 9;//音量Down
	public const int L_ATH_VOLUME				= 10;//標準の音量
	public const int L_POUN_SIN					= 11;//新規入力方法
	public const int L_POUN_SOUSA				= 12;//文字カーソルと矢印カーソルが連動して開く
	public const int L_TEXT_SIN					= 13;//文字送りのスピードを決める
	public const int L_BATTLEANME				= 14;//バトルのアニメ表示をオンにする
	public const int L_BATTLESPEED  			= 15;//バトル終了処理のスキップON・OFF

	public const int L_TOUCH_SIN				= 16;
	public const int L_KEY_PLAY_SIN				= 17;
	/// <summary>
	/// The paired settings from 18 to 23 put _LEFT on an even number and _RIGHT on the next odd
	/// one, so LEFT + 1 = RIGHT: L_GASHITU_LEFT is 20 and L_GASHITU_RIGHT is 21.
	/// </summary>
	public const int L_KEY_ALPHA_LEFT			= 18;
	public const int L_KEY_ALPHA_RIGHT			= 19;
	public const int L_GASHITU_LEFT				= 20;
	public const int L_GASHITU_RIGHT			= 21;
	public const int L_TAP_EFFECT_LEFT			= 22;
	public const int L_TAP_EFFECT_RIGHT			= 23;


	public const int L_BATTLE_ANIME				= 24;//戦闘時の特殊演出

	/*-----------------------------------------------------------
　メッセージ関連
-----------------------------------------------------------*/
	public const int ZOKUSEI_MAX				=11;//属性タイプ数
	public const int JYOUTAIIJYOU_MAX			=10;//状態異常タイプ数

	/*-----------------------------------------------------------
　Flag関連
-----------------------------------------------------------*/
	public const int fResume					= 0;
	/// <summary>
	/// Flag indices run 0 to 88 with no gaps or repeats, and FLAG_LENGTH, 89, is the count; a new
	/// flag takes 89 with FLAG_LENGTH moved up by one, which leaves every existing index where it
	/// is.
	/// </summary>
	public const int fVibOn						= 1;//バイブレーションオン
	public const int fSoundOsn					= 2;//効果音オンオフ
	public const int fPaint						= 3;// ペイント
	public const int fFullPaint					= 4;// フルペイント
	public const int fVibSetting				= 5;// バイブレーション
	public const int fVibration					= 6;//バイブ
	public const int fPBtn						= 7;//決定ボタン色付き
	public const int fBackPaint					= 8;//モード前描画
	public const int fMessage					= 9;//  mesConvert使用中
	public const int fDrawMessage				=10;
	public const int fSelect					=11;// 2ch以上の用途で使われます
	public const int fDrawSelect				=12;
	public const int fDispBlack					=13;
	public const int fMesCenter					=14;//リセット時に画面表示
	public const int fMesCenter1				=15;
	public const int fMesCenter2				=16;
	public const int fDrawMessageLine			=17;
	public const int fFullDrawMessage			=18;
	public const int fMesWaiting				=19;//待ち中で描画を止める
	public const int fKeepWindow				=20;//ウインドウ表示を残す
	public const int fBlackOut					=21;//黒画面にして描画を止める
	public const int fListSelect				=22;//リストモードで開いている
	public const int fSelectDone				=23;//リストモードで選択決定

	public const int fNowMapMove				=24;//プレイヤー移動中
	public const int fSpeedCheck				=25;//デバッグ中だよ
	public const int fMoziColorChange			=26;
	public const int fAttackCancel				=27;
	public const int fNowTempLoad				=28;
	public const int fSetTrack					=29;
	public const int fKuchipaku					=30;
	public const int fDispNetwork				=31;
	public const int fBrewOption				=32;
	public const int fOutDataCheck				=33;
	public const int fFlameEvent				=34;
	public const int fOutTimer					=35;

	public const int fNowMath					=36;
	public const int fNowPaint					=37;
	public const int fDrawBack					=38;
	public const int fNowContinueing			=39;
	public const int fNowRetrying				=40;
	public const int fNowLoadGame				=41;

	public const int fPoisonFlash				=42;
	public const int fCreateRetry				=43;
	public const int fDrawNowLoading			=44;

	public const int fFaceFadIn					=45;
	public const int fFaceFadIn_C				=46;
	public const int fFaceFadIn_R				=47;
	public const int fNowBattleTesting			=48;//戦闘描画してるときだけ更新するよう指示している
	public const int fBattleResultFinish		=49;

	public const int fNowExProc					=50;

	public const int fNowBossBattle				=51;

	public const int fNowAutoBattle				=52;//自動戦闘中チェック。停止せずに動かし続ける
	public const int fDelMonster				=53;//モンスター死亡中チェック
	public const int fKaihi						=54;//回避演出中チェック

	public const int fDrawBattleBg				=55;

	public const int fAppBuy					=56;//アプリ内課金成功

	public const int fDrawAllMessage			=57;//メッセージ準備中
	public const int fDoaSe						=58;//アニメ時のENDLESS SE NEXT使用

	public const int fLogoSkip					=59;

	public const int fDebugMode					=60;

	public const int fDameCureCheck				=61;//ダメージを回復成功判定にしたら、描画がズレていく。判定フラグ作った。

	public const int fHojyoCheck				=62;

	public const int fTestBattle				=63;

	public const int fMenuFlag					=64;

	public const int fRepreiBattle				=65;
	public const int fSaveImgFlag				=66;
	public const int fEnemygekiha_save			=67;
	public const int fEncontNO					=68;//エンカウントを許可しない。

	public const int fDropMax					=69;//画像が多かったらフラグを立てる

	public const int fHansyFlag					=70;//判じ絵

	public const int fWaitVirtualKey			=71;//仮想キー設定に求められた行動を入力し続けてるかチェック
	public const int fVirtualKey				=72;//仮想キー設定完了

	public const int fDispVirtualKey			=73;//仮想キー設定完了（書く）
	public const int fVirtualCancel				=74;//仮想キー設定中止

	public const int fNowAutoRun				=75;//Buttonを表示中のオートランチェック
	public const int fBeforeAutoRun				=76;//オートランフラグ保存用

	public const int fNowAutoTalk				=77;//オート会話

	public const int fSaveImage					=78;//１回描画したらフラグ落とす

	public const int fAreaWaku					=79;//窓だぞ

	public const int fKeyViewCheck				=80;//掃除機キーのチェック

	public const int fBattleBack				=81;//絶対消してはいけない背景

	public const int fBattleTimerStep			=82;//戦闘中計測動作

	public const int fDispVirtualKeypad			=83;//仮想キーパッドの描画

	public const int fFadDraw					=84;//描画されたフェード、アニメのフラグ

	public const int fMoveTrapCheck				=85;

	public const int fDrawFace					=86;//立ち絵があるフラグ

	public const int fSpeedChange				=87;//音楽演出にも速度変化させるフラグ

	public const int fBuySellFlag				=88;

	public const int FLAG_LENGTH				=89;

	public const int PROC_BEFORE				= 0;
	public const int PROC_AFTER					= 1;

	/*-----------------------------------------------------------
　戦闘情報
-----------------------------------------------------------*/
	public const int BT_STATE					= 0;//キャラクターの状態
	/// <summary>
	/// Battler record fields 0 to 25 with BT_DATA_MAX, 26, as the count. BT_X/BT_Y,
	/// BT_DEF_X/BT_DEF_Y and BT_GO_X/BT_GO_Y are each adjacent X then Y, so the Y field of every
	/// pair is its X field plus 1.
	/// </summary>
	public const int BT_KIND					= 1;//キャラクター
	public const int BT_X						= 2;//X座標
	public const int BT_Y						= 3;//Y座標

	public const int BT_DEF_X					= 4;//初期X座標
	public const int BT_DEF_Y					= 5;//初期Y座標
	public const int BT_GO_X					= 6;//移動先X座標
	public const int BT_GO_Y					= 7;//移動先Y座標

	public const int BT_ANGLE					= 8;//アニメが見るべき方向
	public const int BT_TEAM					= 9;//味方
	public const int BT_MASTER					=10;//アーチャー：打撃の数／モンスター：消す
	public const int BT_ACTION					=11;//エスパー：誰が使うか／モンスター：呪文
	public const int BT_TIMER					=12;//移動時間
	public const int BT_SPEED					=13;//素早さ

	public const int BT_TYPE					=14;//行動タイプ：ワイトの消滅呪文の時は行動タイプ連動させる

	public const int BT_WTIMER					=15;//待ち時間。残り時間が無くなるとコマンド状態
	public const int BT_ANIME_NO				=16;//現在のアニメ情報
	public const int BT_ANIME_TIMER				=17;//アニメタイム

	public const int BT_EX						=18;//攻撃力ってことにしている。
	public const int BT_HIGH					=19;//高さ。指定してないと下になる

	public const int BT_CP_ANGLE				=20;//コンパスの角度

	public const int BT_LINK_FLAG				=21;//リンク対象確認用フラグ
	public const int BT_ACIVE					=22;

	public const int BT_OBJNO					=23;//オブジェクト番号

	public const int BT_CHECK_ICON				=24;//アイコン比較用のやつ

	public const int BT_ANIME_FALSE				=25;

	public const int BT_DATA_MAX				=26;


	/*-----------------------------------------------------------
　テキストスプライト
-----------------------------------------------------------*/
	public const int TS_X						= 0;	//ＸＹ座標
	/// <summary>
	/// Text sprite fields 0 to 8 with TS_LENGTH, 9, as the count; TS_X/TS_Y and TS_W/TS_H are
	/// adjacent pairs, so the second of each is the first plus 1.
	/// </summary>
	public const int TS_Y						= 1;	//　〃
	public const int TS_W						= 2;	//サイズ
	public const int TS_H						= 3;	//　〃
	public const int TS_WR						= 4;	//折り返し情報
	public const int TS_ROW						= 5;	//行数
	public const int TS_LINE					= 6;	//行数合計
	public const int TS_ID						= 7;	//制作ID
	public const int TS_BG						= 8;	//背景ID
	public const int TS_LENGTH					= 9;

/*-----------------------------------------------------------
　静的なセーブデータ領域
-----------------------------------------------------------*/
	public const int	SYS_NEW_APPLE			=	0;//アプリ初期生成
	/// <summary>
	/// System save slots 0 to 23 with SYS_SAVE_MAX, 24, as the count. SYSDATA_UID_0 to _7 are eight
	/// adjacent slots from 16, so SYSDATA_UID_0 + n reaches the n-th one, e.g. 16 + 5 = 21 for
	/// SYSDATA_UID_5.
	/// </summary>
	public const int	SYS_NO_TRIAL			=	1;//製品版フラグ
	public const int	SYS_SAVE_TEMP			=	2;//すぐセーブのあるなし
	public const int	SYS_SAVE_LANGUAGE		=	3;//ダンゴスケの言葉
	public const int	SYS_SAVE_TYUTORIAL		=	4;//チュートリアルの見たか
	public const int	SYS_SAVE_CLEAR			=	5;//クリア状態

	public const int	SYS_SAVE_LASTSAVE		=	6;//最後に入った場所を保存
	public const int	SYS_SAVE_SYSTEMTYUTO	=	7;
	public const int	SYS_SAVE_SEACH			=	8;//のんびり検索条件
	public const int	SYS_SAVE_GAMEVER		=	9;//ゲームのバージョン

	public const int	SYS_SAVE_DUMMY_3		=  10;

	public const int	SYSDATA_APP_VERSION		=  11;
	public const int	SYSDATA_BGM_VOLUME		=  12;
	public const int	SYSDATA_SE_VOLUME		=  13;
	public const int	SYSDATA_VIBRATION		=  14;
	public const int	SYSDATA_BASE_LAST_STATUS=  15;

	public const int	SYSDATA_UID_0			=  16;
	public const int	SYSDATA_UID_1			=  17;
	public const int	SYSDATA_UID_2			=  18;
	public const int	SYSDATA_UID_3			=  19;
	public const int	SYSDATA_UID_4			=  20;
	public const int	SYSDATA_UID_5			=  21;
	public const int	SYSDATA_UID_6			=  22;
	public const int	SYSDATA_UID_7			=  23;

	public const int	SYS_SAVE_MAX			=  24;

	//静的なセーブデータ領域
	public const int	SYS_SAVE_USE_POINT		= 0;	// 使用コイン数
	/// <summary>
	/// A second save group that restarts at 0, with SYS_SAVE_KAKIN_MAX, 5, as its count;
	/// SYS_SAVE_USE_POINT shares 0 with SYS_NEW_APPLE above, so each group only has meaning against
	/// its own storage.
	/// </summary>
	public const int	SYS_SAVE_ICURRENT_POINT = 1;	// 獲得コイン数
	public const int	SYS_SAVE_GEKIHA_POINT	= 2;	// 撃破コイン数
	public const int	SYS_SAVE_BUY_FLAG		= 3;	// 購入フラグ
	public const int	SYS_SAVE_USE_BUYCOIN	= 4;	// 使用コイン数個別
	public const int	SYS_SAVE_KAKIN_MAX		= 5;

	public const int	SAVE_DATA_LENGTH		= 7000;

	public const int	SAVE_SYSDATA_LENGHT		=  1148;//システムセーブ領域


	public const int	PLAYER_DATA_SYSTEM		= 0;
	/// <summary>
	/// PLAYER_DATA_LENGHT, 2, counts the system and temp slots; PLAYER_DATA_APP_TYPE reuses 2, so
	/// it falls just past that count.
	/// </summary>
	public const int	PLAYER_DATA_TEMP		= 1;
	public const int	PLAYER_DATA_LENGHT		= 2;
	public const int	PLAYER_DATA_APP_TYPE	= 2;

	//同梱アニメーションＩＤ
	public const int	ANIME_MUSIMEGANE		= 0;
	/// <summary>
	/// A second animation group that also starts at 0, with ANIME_LENGHT, 3, as its count;
	/// ANIME_LOADING here and ANIME_SYOUEN in the earlier group are both 2.
	/// </summary>
	public const int	ANIME_PEAGE				= 1;
	public const int	ANIME_LOADING			= 2;
	public const int	ANIME_LENGHT			= 3;

	public const int SETUMEI_X					= -3;

	public const int BATTLE_WINDOW				= 0;
	public const int TALK_MAX					= 3;

	public const int MUSIC_VOLUME				= 90;
	public const int SOUND_VOLUME				= 127;

	/// <summary>
	/// DISPLAY_WIDTH by DISPLAY_HEIGHT is 480 by 320, while SCREEN_W by SCREEN_H and
	/// DEFINE_SCREEN_W by DEFINE_SCREEN_H below are 320 by 480, the same two numbers with width and
	/// height swapped.
	/// </summary>
	public const int DISPLAY_WIDTH				=480;
	public const int DISPLAY_HEIGHT				=320;
	public const int MISSION_Y					= 60;
	/// <summary>
	/// MISSION_HARF_Y is half of MISSION_Y: 60 / 2 = 30.
	/// </summary>
	public const int MISSION_HARF_Y				= 30;

	public const int TEST_CPC_DEFAULT			=  0;//デフォルトオプション
	public const int TT_DEFAULT_TYPE			=  1;//デフォルトタイプ
	public const int TT_SERVER_TYPE				=  0;//サーバーのタイプ

	public const int MESSAGE_DEF_X				=130;
	public const int MESSAGE_DEF_Y				=253;
	public const int MESSAGE_DEF_X_2			= 20;

	public const int BEGIN_TYPE					=  2;
	public const int NOW_TYPE					=  3;

	public const int FASTBYTE					=  4;

	/*-----------------------------------------------------------
　プロックマネージャ
-----------------------------------------------------------*/
	public const int TOROFI_MAX					= 1;

	/*-----------------------------------------------------------
　使用できるセーブ容量最大値 ※1件に対して
-----------------------------------------------------------*/
	public	const int  SAVEBYTE_FULL			= 120;//セーブ容量最大値

	/*-----------------------------------------------------------
　押しているかの管理体制
-----------------------------------------------------------*/
	public const int PUSH_CNT_MAX				=2;

	/*-----------------------------------------------------------
　キープレス状態
-----------------------------------------------------------*/
	public const int push0						=        1;//定数
	/// <summary>
	/// push0 to push9, pushAth and pushPoun are single bits 1 &lt;&lt; 0 to 1 &lt;&lt; 11, the same
	/// bits as key0 to keyPoun. Bits 0x1000 to 0x8000 are left empty here, and the direction keys
	/// start at 0x10000 in the order Left, Up, Right, Down.
	/// </summary>
	public const int push1						=      0x2;
	public const int push2						=      0x4;
	public const int push3						=      0x8;
	public const int push4						=     0x10;
	public const int push5						=     0x20;
	public const int push6						=     0x40;
	public const int push7						=     0x80;
	public const int push8						=    0x100;
	public const int push9						=    0x200;
	public const int pushAth					=   0x0400;//＠
	public const int pushPoun					=   0x0800;//＃
	public const int pushLeft					=  0x10000;
	public const int pushUp						=  0x20000;
	public const int pushRight					=  0x40000;
	public const int pushDown					=  0x80000;
	public const int pushStart					= 0x100000;
	public const int pushSoft1					= 0x200000;
	public const int pushSoft2					= 0x400000;
	public const int pushSet					= 0x800000;
	/// <summary>
	/// 0x1F0174 is the OR of pushLeft, pushUp, pushRight, pushDown and pushStart (0x1F0000) with
	/// push2, push4, push5, push6 and push8 (0x174). push0, push1, push3, push7, push9, pushAth,
	/// pushPoun, pushSoft1, pushSoft2, pushSet and every bit from 0x1000000 up are not in it, so a
	/// test of state &amp; pushAnyKey ignores those keys.
	/// </summary>
	public const int pushAnyKey					=0x1F0174;
	/// <summary>
	/// pushBack to pushTouch take bits 1 &lt;&lt; 24 to 1 &lt;&lt; 27, above pushSet at 1 &lt;&lt;
	/// 23, so every push* bit fits in a 32-bit int without reaching its sign bit.
	/// </summary>
	public const int pushBack					=0x1000000;
	public const int pushMenu					=0x2000000;
	public const int pushClick					=0x4000000;
	public const int pushTouch					=0x8000000;

	/// <summary>
	/// keyUp to keyDown use 0x1000 to 0x8000, the bits the push* set leaves empty, so key* and
	/// push* values disagree on the direction keys: keyUp is 0x1000 but pushUp is 0x20000, and
	/// 0x10000 is keyStart in one set and pushLeft in the other. keyClick, 1 &lt;&lt; 19, has no
	/// jkey index.
	/// </summary>
	public const int key0						=  0x000001;
	public const int key1						=  0x000002;
	public const int key2						=  0x000004;
	public const int key3						=  0x000008;
	public const int key4						=  0x000010;
	public const int key5						=  0x000020;
	public const int key6						=  0x000040;
	public const int key7						=  0x000080;
	public const int key8						=  0x000100;
	public const int key9						=  0x000200;
	public const int keyAth						=  0x000400;//＠
	public const int keyPoun					=  0x000800;//＃
	public const int keyUp						=  0x001000;
	public const int keyLeft					=  0x002000;
	public const int keyRight					=  0x004000;
	public const int keyDown					=  0x008000;
	public const int keyStart					=  0x010000;
	public const int keySoft1					=  0x020000;
	public const int keySoft2					=  0x040000;
	public const int keyClick					=  0x080000;




/*-----------------------------------------------------------
　その他の設定情報
-----------------------------------------------------------*/
	public const int EX_DATA_LENGTH				=  50;
	public const int EX_MOZI_LENGTH				=  50;
	public const int SOFT_KEY_HEIGHT			= 30;

	public const int BATTLER_MAX				= 50;
	public const int COMAVIEW_MAX				=  8;
	public const int OBJECT_MAX					=150;
	public const int OBJECT_ID_MAX				=100;

	public const int DEFINE_SCREEN_W			=320;
	public const int DEFINE_SCREEN_H			=480;

	/// <summary>
	/// The full-screen size is exactly twice DEFINE_SCREEN_W by DEFINE_SCREEN_H (320 × 2 = 640, 480
	/// × 2 = 960), and the HARF pair is half of it (160, 240); SCREEN_W and SCREEN_H below hold the
	/// same 320 and 480.
	/// </summary>
	public const int DEFINE_FULL_SCREEN_W		=640;
	public const int DEFINE_FULL_SCREEN_H		=960;

	public const int DEFINE_HARF_SCREEN_W		=160;
	public const int DEFINE_HARF_SCREEN_H		=240;

	public const int DP_B						= 13;//ウインドウタイプ

	public const int SCREEN_W					=320;
	public const int SCREEN_H					=480;

	/// <summary>
	/// Resource slots 0 to 7 with RESDEV_MAX, 8, as the count.
	/// </summary>
	public const int RESDEV_TEMP				= 0;
	public const int RESDEV_EVT_SYSTEM			= 1;
	public const int RESDEV_EVT_TOWN			= 2;
	public const int RESDEV_EVT_DAN				= 3;
	public const int RESDEV_TEMP2				= 4;
	public const int RESDEV_TEMP3				= 5;
	public const int RESDEV_ANIMEDATA			= 6;
	public const int RESDEV_IMAGECHAR			= 7;
	public const int RESDEV_MAX					= 8;

	/*==============================================
　システムデータイメージＩＤ
==============================================*/
	public const int IMAGE_WINDOW_COMON			=  0;
	/// <summary>
	/// System image IDs count up from 0 in one sequence that every block below continues, ending at
	/// SYSTEM_IMAGE_MAX. Some button groups put plain, _ON and _OFF side by side (IMAGE_YES_BUTTON
	/// 36, 37, 38), while the tab group and the IMAGE_RANMAUR/KURA/SINAN group list all plain IDs,
	/// then all _ON, then all _OFF, so the step to _ON is +1 for IMAGE_YES_BUTTON, +4 for
	/// IMAGE_NIWA_TABU and +3 for IMAGE_KURA_BUTTON.
	/// </summary>
	public const int IMAGE_WINDOW_COMON_2		=  1;
	public const int IMAGE_GOLD_WINDOW			=  2;
	public const int IMAGE_RIDA_WINDOW			=  3;
	public const int IMAGE_ZENI					=  4;
	public const int IMAGE_KOBAN				=  5;
	public const int IMAGE_RIDA_ICON			=  6;
	public const int IMAGE_OKINIIRI_ICON		=  7;
	public const int IMAGE_SHOP_CURSOL_DOWN 	=  8;
	public const int IMAGE_SHOP_CURSOL_UP		=  9;
	public const int IMAGE_SHOP_CURSOL_LEFT		= 10;
	public const int IMAGE_SHOP_CURSOL_RIGHT	= 11;
	public const int IMAGE_NIWA_TABU			= 12;
	public const int IMAGE_TENKA_TABU			= 13;
	public const int IMAGE_KURA_TABU			= 14;
	public const int IMAGE_SYOUTEN_BUTTON		= 15;
	public const int IMAGE_NIWA_ON_TABU			= 16;
	public const int IMAGE_TENKA_ON_TABU		= 17;
	public const int IMAGE_KURA_ON_TABU			= 18;
	public const int IMAGE_SYOUTEN_ON_BUTTON	= 19;
	public const int IMAGE_SYOUTEN_OFF_BUTTON	= 20;
	public const int IMAGE_HATENA_ICON			= 21;

	//ランマルアビリティ
	public const int IMAGE_SKILL_GURAHU			= 22;

	public const int IMAGE_BACK_TOJIRU			= 23;
	public const int IMAGE_BACK_MODORU			= 24;
	public const int IMAGE_BACK_KURAI_TOJIRU	= 25;
	public const int IMAGE_BACK_KURAI_MODORU	= 26;

	public const int IMAGE_HANYOU_BUTTON		= 27;
	public const int IMAGE_HANYOU_ON_BUTTON		= 28;
	public const int IMAGE_HANYOU_OFF_BUTTON	= 29;

	public const int IMAGE_KOBAN_BUTTON			= 30;
	public const int IMAGE_KOBAN_ON_BUTTON		= 31;
	public const int IMAGE_KOBAN_OFF_BUTTON		= 32;

	public const int IMAGE_BUY_BUTTON			= 33;
	public const int IMAGE_BUY_ON_BUTTON		= 34;
	public const int IMAGE_BUY_OFF_BUTTON		= 35;

	public const int IMAGE_YES_BUTTON			= 36;
	public const int IMAGE_YES_BUTTON_ON		= 37;
	public const int IMAGE_YES_BUTTON_OFF		= 38;
	public const int IMAGE_NO_BUTTON			= 39;
	public const int IMAGE_NO_BUTTON_ON			= 40;
	public const int IMAGE_NO_BUTTON_OFF		= 41;

	public const int IMAGE_KETTEI_BUTTON		= 42;
	public const int IMAGE_KETTEI_BUTTON_ON		= 43;
	public const int IMAGE_KETTEI_BUTTON_OFF	= 44;
	public const int IMAGE_TOJIRU_BUTTON		= 45;
	public const int IMAGE_TOJIRU_BUTTON_ON		= 46;
	public const int IMAGE_TOJIRU_BUTTON_OFF	= 47;

	/// <summary>
	/// SYSTEM_IMAGE_1, IGAI_IMAGE_1, SEIHA_IMAGE_1 and SINAN_IMAGE_1 each mark where one block ends
	/// and the next begins; SYSTEM_IMAGE_1 is 48, the same as IMAGE_OKINIIRI_ON, the first ID of
	/// the next block. Each *_FAST name below is set from the marker before it, so IMAGE_IGAI_FAST
	/// = SYSTEM_IMAGE_1 = 48 is that block's first ID.
	/// </summary>
	public const int SYSTEM_IMAGE_1				= 48;

//にわの採掘場
	public const int IMAGE_OKINIIRI_ON			= 48;
	public const int IMAGE_OKINIIRI_ON_ON		= 49;
	public const int IMAGE_OKINIIRI_ON_OFF		= 50;
	public const int IMAGE_OKINIIRI_OFF			= 51;
	public const int IMAGE_OKINIIRI_OFF_ON		= 52;
	public const int IMAGE_OKINIIRI_OFF_OFF		= 53;
	public const int IMAGE_RIDA_ON				= 54;
	public const int IMAGE_RIDA_ON_ON			= 55;
	public const int IMAGE_RIDA_ON_OFF			= 56;
	public const int IMAGE_RIDA_OFF				= 57;
	public const int IMAGE_RIDA_OFF_ON			= 58;
	public const int IMAGE_RIDA_OFF_OFF			= 59;

	public const int IMAGE_DANGO_TUKURI			= 60;
	public const int IMAGE_DANGO_TUKURI_ON		= 61;
	public const int IMAGE_DANGO_TUKURI_OFF		= 62;
	public const int IMAGE_DANGO_TUKURI_NOW		= 63;
	public const int IMAGE_DANGO_TUKURI_NOW_ON	= 64;
	public const int IMAGE_DANGO_TUKURI_NOW_OFF	= 65;
	public const int IMAGE_DANGO_YAMERU			= 66;
	public const int IMAGE_DANGO_YAMERU_ON		= 67;
	public const int IMAGE_DANGO_YAMERU_OFF		= 68;
	public const int IMAGE_DANGO_UKETORU		= 69;
	public const int IMAGE_DANGO_UKETORU_ON		= 70;
	public const int IMAGE_DANGO_UKETORU_OFF	= 71;

//採掘所
	public const int IMAGE_TIME_30_ICON			= 72;
	public const int IMAGE_TIME_30_ICON_ON		= 73;
	public const int IMAGE_TIME_30_ICON_OFF		= 74;
	public const int IMAGE_TIME_1JIKAN_ICON		= 75;
	public const int IMAGE_TIME_1JIKAN_ICON_ON	= 76;
	public const int IMAGE_TIME_1JIKAN_ICON_OFF	= 77;
	public const int IMAGE_TIME_3JIKAN_ICON		= 78;
	public const int IMAGE_TIME_3JIKAN_ICON_ON	= 79;
	public const int IMAGE_TIME_3JIKAN_ICON_OFF	= 80;
	public const int IMAGE_TIME_6JIKAN_ICON		= 81;
	public const int IMAGE_TIME_6JIKAN_ICON_ON	= 82;
	public const int IMAGE_TIME_6JIKAN_ICON_OFF	= 83;

	/// <summary>
	/// IGAI_IMAGE_1 closes the block that IMAGE_IGAI_FAST opens, so the block holds 84 - 48 = 36
	/// IDs.
	/// </summary>
	public const int IGAI_IMAGE_1				= 84;
	public const int IMAGE_IGAI_FAST			= SYSTEM_IMAGE_1;

 //声無しは84
	public const int IMAGE_MI_SEIHA_POINT		= 84;
	public const int IMAGE_SEIHA_POINT			= 85;
	public const int IMAGE_TIZU_WINDOW			= 86;
	public const int IMAGE_SEIHA_MOZI			= 87;
	public const int IMAGE_DANGOMOTU_BUTTON		= 88;
	public const int IMAGE_DANGOMOTU_BUTTON_ON	= 89;
	public const int IMAGE_DANGOMOTU_BUTTON_OFF	= 90;
	public const int IMAGE_ENSEI_BUTTON			= 91;
	public const int IMAGE_ENSEI_BUTTON_ON		= 92;
	public const int IMAGE_ENSEI_BUTTON_OFF		= 93;
	public const int SEIHA_IMAGE_1				= 94;
	/// <summary>
	/// From IMAGE_SEIHA_FAST, 84, to SEIHA_IMAGE_1, 94, the block holds 10 IDs,
	/// IMAGE_MI_SEIHA_POINT through IMAGE_ENSEI_BUTTON_OFF.
	/// </summary>
	public const int IMAGE_SEIHA_FAST			= IGAI_IMAGE_1;

 //地図[だんご]
	public const int IMAGE_RANMAUR_BUTTON		= 94;
	public const int IMAGE_KURA_BUTTON			= 95;
	public const int IMAGE_SINAN_BUTTON			= 96;
	public const int IMAGE_RANMAUR_BUTTON_ON	= 97;
	public const int IMAGE_KURA_BUTTON_ON		= 98;
	public const int IMAGE_SINAN_BUTTON_ON		= 99;
	public const int IMAGE_RANMAUR_BUTTON_OFF	=100;
	public const int IMAGE_KURA_BUTTON_OFF		=101;
	public const int IMAGE_SINAN_BUTTON_OFF		=102;
	public const int IMAGE_SELL_BUTTON			=103;
	public const int IMAGE_SELL_BUTTON_ON		=104;
	public const int IMAGE_SELL_BUTTON_OFF		=105;
	public const int SINAN_IMAGE_1				=106;
	/// <summary>
	/// From IMAGE_SINAN_FAST, 94, to SINAN_IMAGE_1, 106, the block holds 12 IDs,
	/// IMAGE_RANMAUR_BUTTON through IMAGE_SELL_BUTTON_OFF.
	/// </summary>
	public const int IMAGE_SINAN_FAST			= SEIHA_IMAGE_1;

//自作だんご一覧
	public const int IMAGE_DANGO_ICON_1			=106;
	/// <summary>
	/// IMAGE_DANGO_ICON_1 to _30 take 106 to 135 and the _NOT_ forms 136 to 165, each run 30 long,
	/// so for the same n the _NOT_ ID is 30 higher: IMAGE_DANGO_ICON_7 is 112 and
	/// IMAGE_DANGO_NOT_ICON_7 is 142.
	/// </summary>
	public const int IMAGE_DANGO_ICON_2			=107;
	public const int IMAGE_DANGO_ICON_3			=108;
	public const int IMAGE_DANGO_ICON_4			=109;
	public const int IMAGE_DANGO_ICON_5			=110;
	public const int IMAGE_DANGO_ICON_6			=111;
	public const int IMAGE_DANGO_ICON_7			=112;
	public const int IMAGE_DANGO_ICON_8			=113;
	public const int IMAGE_DANGO_ICON_9			=114;
	public const int IMAGE_DANGO_ICON_10		=115;
	public const int IMAGE_DANGO_ICON_11		=116;
	public const int IMAGE_DANGO_ICON_12		=117;
	public const int IMAGE_DANGO_ICON_13		=118;
	public const int IMAGE_DANGO_ICON_14		=119;
	public const int IMAGE_DANGO_ICON_15		=120;
	public const int IMAGE_DANGO_ICON_16		=121;
	public const int IMAGE_DANGO_ICON_17		=122;
	public const int IMAGE_DANGO_ICON_18		=123;
	public const int IMAGE_DANGO_ICON_19		=124;
	public const int IMAGE_DANGO_ICON_20		=125;
	public const int IMAGE_DANGO_ICON_21		=126;
	public const int IMAGE_DANGO_ICON_22		=127;
	public const int IMAGE_DANGO_ICON_23		=128;
	public const int IMAGE_DANGO_ICON_24		=129;
	public const int IMAGE_DANGO_ICON_25		=130;
	public const int IMAGE_DANGO_ICON_26		=131;
	public const int IMAGE_DANGO_ICON_27		=132;
	public const int IMAGE_DANGO_ICON_28		=133;
	public const int IMAGE_DANGO_ICON_29		=134;
	public const int IMAGE_DANGO_ICON_30		=135;
	public const int IMAGE_DANGO_NOT_ICON_1		=136;
	public const int IMAGE_DANGO_NOT_ICON_2		=137;
	public const int IMAGE_DANGO_NOT_ICON_3		=138;
	public const int IMAGE_DANGO_NOT_ICON_4		=139;
	public const int IMAGE_DANGO_NOT_ICON_5		=140;
	public const int IMAGE_DANGO_NOT_ICON_6		=141;
	public const int IMAGE_DANGO_NOT_ICON_7		=142;
	public const int IMAGE_DANGO_NOT_ICON_8		=143;
	public const int IMAGE_DANGO_NOT_ICON_9		=144;
	public const int IMAGE_DANGO_NOT_ICON_10	=145;
	public const int IMAGE_DANGO_NOT_ICON_11	=146;
	public const int IMAGE_DANGO_NOT_ICON_12	=147;
	public const int IMAGE_DANGO_NOT_ICON_13	=148;
	public const int IMAGE_DANGO_NOT_ICON_14	=149;
	public const int IMAGE_DANGO_NOT_ICON_15	=150;
	public const int IMAGE_DANGO_NOT_ICON_16	=151;
	public const int IMAGE_DANGO_NOT_ICON_17	=152;
	public const int IMAGE_DANGO_NOT_ICON_18	=153;
	public const int IMAGE_DANGO_NOT_ICON_19	=154;
	public const int IMAGE_DANGO_NOT_ICON_20	=155;
	public const int IMAGE_DANGO_NOT_ICON_21	=156;
	public const int IMAGE_DANGO_NOT_ICON_22	=157;
	public const int IMAGE_DANGO_NOT_ICON_23	=158;
	public const int IMAGE_DANGO_NOT_ICON_24	=159;
	public const int IMAGE_DANGO_NOT_ICON_25	=160;
	public const int IMAGE_DANGO_NOT_ICON_26	=161;
	public const int IMAGE_DANGO_NOT_ICON_27	=162;
	public const int IMAGE_DANGO_NOT_ICON_28	=163;
	public const int IMAGE_DANGO_NOT_ICON_29	=164;
	public const int IMAGE_DANGO_NOT_ICON_30	=165;
	/// <summary>
	/// IMAGE_DANGO_ICON_LENGH is one past the last _NOT_ icon and is also IMAGE_ITEM_ICON_1, so it
	/// marks the end of the dango block rather than counting it.
	/// </summary>
	public const int IMAGE_DANGO_ICON_LENGH		=166;

	/// <summary>
	/// Both aliases name the start of a run, so IMAGE_DANGO_NOT_ICON_FAST + (n - 1) gives the n-th
	/// _NOT_ icon; for n = 3 that is 136 + 2 = 138, IMAGE_DANGO_NOT_ICON_3.
	/// </summary>
	public const int IMAGE_DANGO_ICON_FAST		=IMAGE_DANGO_ICON_1;
	public const int IMAGE_DANGO_NOT_ICON_FAST	=IMAGE_DANGO_NOT_ICON_1;

//マロンの持ってる道具一覧
	public const int IMAGE_ITEM_ICON_1			=166;
	public const int IMAGE_ITEM_ICON_2			=167;
	public const int IMAGE_ITEM_ICON_3			=168;
	public const int IMAGE_ITEM_ICON_4			=169;
	public const int IMAGE_ITEM_ICON_5			=170;
	public const int IMAGE_ITEM_ICON_6			=171;
	public const int IMAGE_ITEM_ICON_7			=172;
	public const int IMAGE_ITEM_ICON_8			=173;
	public const int IMAGE_ITEM_ICON_9			=174;
	public const int IMAGE_ITEM_ICON_10			=175;
	public const int IMAGE_ITEM_ICON_11			=176;
	public const int IMAGE_ITEM_ICON_12			=177;
	public const int IMAGE_ITEM_ICON_13			=178;
	public const int IMAGE_ITEM_ICON_14			=179;
	public const int IMAGE_ITEM_ICON_15			=180;
	public const int IMAGE_ITEM_ICON_16			=181;
	public const int IMAGE_ITEM_ICON_17			=182;
	public const int IMAGE_ITEM_ICON_18			=183;
	public const int IMAGE_ITEM_ICON_19			=184;
	public const int IMAGE_ITEM_ICON_20			=185;
	public const int IMAGE_ITEM_ICON_21			=186;
	/// <summary>
	/// IMAGE_ITEM_ICON_LENGH is an end marker equal to IMAGE_RANMARU_ICON_1; the run from
	/// IMAGE_ITEM_ICON_FAST holds 187 - 166 = 21 IDs, the same count as item_MAX_LENGHT.
	/// </summary>
	public const int IMAGE_ITEM_ICON_LENGH		=187;

	public const int IMAGE_ITEM_ICON_FAST		=IMAGE_ITEM_ICON_1;

	//採掘師の図鑑
	public const int IMAGE_RANMARU_ICON_1		=187;
	public const int IMAGE_RANMARU_ICON_2		=188;
	public const int IMAGE_RANMARU_ICON_3		=189;
	public const int IMAGE_RANMARU_ICON_4		=190;
	public const int IMAGE_RANMARU_ICON_5		=191;
	public const int IMAGE_RANMARU_ICON_6		=192;
	public const int IMAGE_RANMARU_ICON_7		=193;
	public const int IMAGE_RANMARU_ICON_8		=194;
	public const int IMAGE_RANMARU_ICON_9		=195;
	public const int IMAGE_RANMARU_ICON_10		=196;
	public const int IMAGE_RANMARU_ICON_11		=197;
	public const int IMAGE_RANMARU_ICON_12		=198;
	public const int IMAGE_RANMARU_ICON_13		=199;
	public const int IMAGE_RANMARU_ICON_14		=200;
	public const int IMAGE_RANMARU_ICON_15		=201;
	public const int IMAGE_RANMARU_ICON_16		=202;
	public const int IMAGE_RANMARU_ICON_17		=203;
	public const int IMAGE_RANMARU_ICON_18		=204;
	public const int IMAGE_RANMARU_ICON_19		=205;
	public const int IMAGE_RANMARU_ICON_20		=206;
	public const int IMAGE_RANMARU_ICON_21		=207;
	public const int IMAGE_RANMARU_ICON_22		=208;
	public const int IMAGE_RANMARU_ICON_23		=209;
	public const int IMAGE_RANMARU_ICON_24		=210;
	public const int IMAGE_RANMARU_ICON_25		=211;
	public const int IMAGE_RANMARU_ICON_26		=212;
	public const int IMAGE_RANMARU_ICON_27		=213;
	public const int IMAGE_RANMARU_ICON_28		=214;
	public const int IMAGE_RANMARU_ICON_29		=215;
	public const int IMAGE_RANMARU_ICON_30		=216;
	public const int IMAGE_RANMARU_ICON_31		=217;
	public const int IMAGE_RANMARU_ICON_32		=218;
	public const int IMAGE_RANMARU_ICON_33		=219;
	public const int IMAGE_RANMARU_ICON_34		=220;
	public const int IMAGE_RANMARU_ICON_35		=221;
	public const int IMAGE_RANMARU_ICON_36		=222;
	public const int IMAGE_RANMARU_ICON_37		=223;
	public const int IMAGE_RANMARU_ICON_38		=224;
	public const int IMAGE_RANMARU_ICON_39		=225;
	public const int IMAGE_RANMARU_ICON_40		=226;
	public const int IMAGE_RANMARU_ICON_41		=227;
	public const int IMAGE_RANMARU_ICON_42		=228;
	public const int IMAGE_RANMARU_ICON_43		=229;
	public const int IMAGE_RANMARU_ICON_44		=230;
	public const int IMAGE_RANMARU_ICON_45		=231;
	public const int IMAGE_RANMARU_ICON_46		=232;
	public const int IMAGE_RANMARU_ICON_47		=233;
	public const int IMAGE_RANMARU_ICON_48		=234;
	public const int IMAGE_RANMARU_ICON_49		=235;
	public const int IMAGE_RANMARU_ICON_50		=236;
	public const int IMAGE_RANMARU_ICON_LENGH	=237;

	public const int IMAGE_RANMARU_ICON_FAST	=IMAGE_RANMARU_ICON_1;

	/// <summary>
	/// SYSTEM_IMAGE_MAX repeats IMAGE_RANMARU_ICON_LENGH, one past the last ranmaru icon at 236, so
	/// a table indexed by any image ID here needs 237 entries; a block appended after the ranmaru
	/// icons would move this end past 237.
	/// </summary>
	public const int SYSTEM_IMAGE_MAX			=237;
}
