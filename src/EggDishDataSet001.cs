/*
 * Holds a fixed table of 42 egg dishes, built once by the static constructor. Each dish has a
 * score threshold (Num), a display name, an image base name and a three-line description.
 * getDataFromScore maps a score to the highest threshold reached. The sprite getters turn a dish
 * ID into a resource path under one folder and pass it to BelraLor_GSystem.createResourceSprite.
 * Every lookup relies on each entry's ID matching its list position, and on Num rising with that
 * position.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Plain record for one dish: Num is the minimum score that earns it, and FileName is the base name
/// the sprite getters add a suffix and extension to.
/// </summary>
public class EggDishData {
	public int ID { get; set; }
	public int Num { get; set; }
	public string Name { get; set; }
	public string FileName { get; set; }
	public string Info { get; set; }
}

class EggDishDataSet001
{
	/// <summary>
	/// Public and reassignable; reordering or removing entries shifts which dish each ID and each
	/// score maps to.
	/// </summary>
	public static	List<EggDishData> eggData;
	
	/// <summary>
	/// Root resource folder; the sprite getters add /Big/ or /Small/ after it.
	/// </summary>
	private static string	tamagoResFolderPath;
	
	/// <summary>
	/// Runs once, before any static member is first used, so eggData and the folder path are set
	/// before getDataFromScore or a sprite getter reads them.
	/// </summary>
	static EggDishDataSet001()
	{
		// Entries go in ascending ID and Num order, with Num running from 0 to 1000; the backward
		// scan in getDataFromScore depends on that order.
		List<EggDishData>	aEggData = new List<EggDishData>();
		aEggData.Add(new EggDishData(){
			ID = 0,		Num =    0,		Name = "生卵",
			FileName = "00_生卵",	Info = "余計な調理をいっさいせずに\n素材そのものをあじわう\nシンプルな一品"});
		aEggData.Add(new EggDishData(){
			ID = 1,		Num =    3,		Name = "目玉焼き",
			FileName = "01_目玉焼き",	Info = "絶妙な焼き加減で作られた\n美しい目玉焼き\nつやつやと光っている"});
		aEggData.Add(new EggDishData(){
			ID = 2,		Num =    6,		Name = "ゆで卵",
			FileName = "02_ゆで卵",Info = "ぷるぷるした白味が\n食欲をそそるゆで卵\n黄身はとろーり半熟"});
		aEggData.Add(new EggDishData(){
			ID = 3,		Num =   10,		Name = "目玉焼きトースト",
			FileName = "03_目玉焼きトースト",	Info = "トーストに目玉焼きが乗った\nシンプルだけど相性の良い\nお手軽料理"});
		aEggData.Add(new EggDishData(){
			ID = 4,		Num =   15,		Name = "スクランブルエッグ",
			FileName = "04_スクランブルエッグ",Info = "まるで高級ホテルの朝食に\n出てくるような柔らかい\nスクランブルエッグ"});
		aEggData.Add(new EggDishData(){
			ID = 5,		Num =   20,		Name = "出汁巻き",
			FileName = "05_出し巻き",	Info = "お出汁がしっかりと効いた\n和食の定番料理\n見た目も美しい"});
		aEggData.Add(new EggDishData(){
			ID = 6,		Num =   25,		Name = "温泉卵",
			FileName = "06_温泉卵",Info = "低温でじっくり温められた\nとろとろの温泉卵\n出汁醤油をつけてどうぞ"});
		aEggData.Add(new EggDishData(){
			ID = 7,		Num =   31,		Name = "プレーンオムレツ",
			FileName = "07_プレーンオムレツ",Info = "簡単そうに見えて\n実は高い技術力を要する\n洋食の定番料理"});
		aEggData.Add(new EggDishData(){
			ID = 8,		Num =   38,		Name = "卵スープ",
			FileName = "08_たまごスープ",	Info = "中華風のスープに\n溶いた卵を流し込んだ\n芸術的な料理"});
		aEggData.Add(new EggDishData(){
			ID = 9,		Num =   45,		Name = "茶碗蒸し",
			FileName = "09_茶碗蒸し",	Info = "色々な具材の組み合わせを\n楽しめる至極の一品\n銀杏ははずせない"});
		aEggData.Add(new EggDishData(){
			ID =10,		Num =   55,		Name = "たまごサンド",
			FileName = "10_たまごサンド",	Info = "卵サラダを挟み込んだ\n代表的なサンドイッチ\nマヨネーズが癖になる"});
		aEggData.Add(new EggDishData(){
			ID =11,		Num =   62,		Name = "ニラ玉汁",
			FileName = "11_ニラ卵汁",	Info = "疲れた身体に効果のある\nニラ玉スープ\n健康に気を配る人の強い味方"});
		aEggData.Add(new EggDishData(){
			ID =12,		Num =   70,		Name = "煮玉子",
			FileName = "12_煮玉子",Info = "煮出汁にじっくりと漬け込み\n味の染みわたった煮玉子\n旨味が凝縮されている"});
		aEggData.Add(new EggDishData(){
			ID =13,		Num =   80,		Name = "とんぺい焼き",
			FileName = "13_とんぺい焼き",	Info = "関西でよく食べられる\n鉄板料理のひとつ\nソースの香りがたまらない"});
		aEggData.Add(new EggDishData(){
			ID =14,		Num =   90,		Name = "伊達巻",
			FileName = "14_伊達巻",	Info = "みりんや砂糖で味付けした\n上品な甘さが魅力の一品\nおせち料理によく使われる"});
		aEggData.Add(new EggDishData(){
			ID =15,		Num =  100,		Name = "キッシュ",
			FileName = "15_キッシュ",	Info = "生地で作った器に材料を入れ\nオーブンで焼き上げた\nフランスの郷土料理"});
		aEggData.Add(new EggDishData(){
			ID =16,		Num =  110,		Name = "オムライス",
			FileName = "16_オムライス",	Info = "ふわふわの卵をかぶせた\n美味しそうなオムライス\nケチャップのかけ過ぎに注意"});
		aEggData.Add(new EggDishData(){
			ID =17,		Num =  120,		Name = "スパニッシュオムレツ",
			FileName = "17_スパニッシュオムレツ",Info = "炒めた具材と溶き卵を混ぜ\nフライパンで焼いた伝統的な\nスペインのオムレツ"});
		aEggData.Add(new EggDishData(){
			ID =18,		Num =  130,		Name = "玉子の握り寿司",
			FileName = "18_たまごの握り寿司",Info = "酢飯にほどよい甘みの\n卵焼きが乗せられた\n年齢問わず人気の握り寿司"});
		aEggData.Add(new EggDishData(){
			ID =19,		Num =  140,		Name = "かに玉あんかけ",
			FileName = "19_カニ玉",	Info = "溶いた卵に具材をを加えて\n中華なべで一気に調理した\nふんわりとしたかに玉"});
		aEggData.Add(new EggDishData(){
			ID =20,		Num =  160,		Name = "プリン",
			FileName = "20_プリン",	Info = "定番スイーツとして知られる\nカスタードプリン\nカラメルソースも魅力的"});
		aEggData.Add(new EggDishData(){
			ID =21,		Num =  175,		Name = "オムそば",
			FileName = "21_オムそば",Info = "焼きそばをオムレツのように\n卵でくるんだ異色の料理\n一度食べると癖になる"});
		aEggData.Add(new EggDishData(){
			ID =22,		Num =  190,		Name = "卵雑炊",
			FileName = "22_雑炊",	Info = "出汁でご飯と具材を煮込み\n溶いた卵を流した料理\n身体の芯からホカホカにする"});
		aEggData.Add(new EggDishData(){
			ID =23,		Num =  205,		Name = "ゴーヤーチャンプルー",
			FileName = "23_ゴーヤーチャンプルー",	Info = "苦味のあるゴーヤーと\n具材の相性が抜群な\n沖縄の郷土料理"});
		aEggData.Add(new EggDishData(){
			ID =24,		Num =  225,		Name = "ピータン",
			FileName = "24_ピータン",Info = "独特の匂いと味わいが\nやみつきになる\n中華料理の一種"});
		aEggData.Add(new EggDishData(){
			ID =25,		Num =  245,		Name = "フレンチトースト",
			FileName = "25_フレンチトースト",Info = "卵と牛乳に砂糖などを加え\nフライパンで焼いたパン料理\nデザート感覚で食べられる"});
		aEggData.Add(new EggDishData(){
			ID =26,		Num =  265,		Name = "鶏そぼろ丼",
			FileName = "26_そぼろ丼",	Info = "どんぶりに盛ったご飯の上に\n鶏そぼろと卵を乗せた料理\n炒り卵の場合もある"});
		aEggData.Add(new EggDishData(){
			ID =27,		Num =  285,		Name = "オムハヤシ",
			FileName = "27_オムハヤシ",	Info = "オムライスとハヤシライスが\nミックスされた洋食屋さんで\n人気の料理"});
		aEggData.Add(new EggDishData(){
			ID =28,		Num =  305,		Name = "卵の天ぷら",
			FileName = "28_たまごの天ぷら",Info = "半熟卵に衣をつけて\n油で揚げた料理\n爆発しないように注意が必要"});
		aEggData.Add(new EggDishData(){
			ID =29,		Num =  330,		Name = "冷やしとろろ蕎麦",
			FileName = "29_冷やしとろろそば",Info = "暑い夏に人気の蕎麦料理\n卵ととろろを麺にからめて\n一気にすするのが醍醐味"});
		aEggData.Add(new EggDishData(){
			ID =30,		Num =  360,		Name = "クレープ",
			FileName = "30_クレープ",Info = "薄い生地に生クリームと\nフルーツを巻いて食べる\n最高峰のスイーツのひとつ"});
		aEggData.Add(new EggDishData(){
			ID =31,		Num =  390,		Name = "エッグベネディクト",
			FileName = "31_エッグベネディクト",Info = "おしゃれな卵料理として\n一躍有名になった一品\n具材のアレンジも楽しめる"});
		aEggData.Add(new EggDishData(){
			ID =32,		Num =  420,		Name = "親子丼",
			FileName = "32_親子丼",	Info = "割下で煮込んだ鶏肉を\n卵でとじ、どんぶりに乗せた\n丼物の王道料理"});
		aEggData.Add(new EggDishData(){
			ID =33,		Num =  450,		Name = "カルボナーラ",
			FileName = "33_カルボナーラ",	Info = "長年親しまれている\nパスタソースの一種\nクリーミーな味がたまらない"});
		aEggData.Add(new EggDishData(){
			ID =34,		Num =  490,		Name = "ナシゴレン",
			FileName = "34_ナシゴレン",	Info = "インドネシアの代表的な\n焼き飯料理の一つ\n卵との相性も良い"});
		aEggData.Add(new EggDishData(){
			ID =35,		Num =  530,		Name = "おでん",
			FileName = "35_おでん",	Info = "寒い冬に食べたくなる\n日本の料理\n具材の豊富さが魅力"});
		aEggData.Add(new EggDishData(){
			ID =36,		Num =  570,		Name = "スコッチエッグ",
			FileName = "36_スコッチエッグ",Info = "イギリス料理の一種で\nゆで卵を調味した挽肉で包み\n油でほどよく揚げたもの"});
		aEggData.Add(new EggDishData(){
			ID =37,		Num =  610,		Name = "カツ丼",
			FileName = "37_カツ重",Info = "どんぶりに盛ったご飯の上に\n甘くジューシーなカツを乗せ\n卵でとじた大人気の丼物"});
		aEggData.Add(new EggDishData(){
			ID =38,		Num =  650,		Name = "エッグタルト",
			FileName = "38_エッグタルト",Info = "ポルトガルの国民的な\nおやつとして親しまれている\n焼き菓子の一種"});
		aEggData.Add(new EggDishData(){
			ID =39,		Num =  700,		Name = "目玉焼きハンバーグ",
			FileName = "39_目玉焼きハンバーグ",Info = "デミグラスソース、目玉焼き\nそして熱々ハンバーグ\n全てが調和された至高の一品"});
		aEggData.Add(new EggDishData(){
			ID =40,		Num =  800,		Name = "卵かけご飯",
			FileName = "40_たまごかけご飯02",Info = "もはや能書きは要らない\n誰もが食べれば分かる\n究極の一品"});
		// Last entry: its Num of 1000 is the cap that getDataFromScore clamps scores to.
		aEggData.Add(new EggDishData(){
			ID =41,		Num = 1000,		Name = "ゴールデンエッグ",
			FileName = "41_金の卵",	Info = "全ての困難を乗り越えた\n勇者だけが至る神の領域\nもはや食すことはかなわず"});
		
		eggData	= aEggData;

		tamagoResFolderPath = "TamagoGame/MesiImage";
	}
	
	/// <summary>
	/// Returns the dish with the largest Num not above score. For score 57 the scan starts at ID 41
	/// and stops at ID 10 (Num 55). A score of 5000 is clamped to 1000 and yields ID 41.
	/// </summary>
	public static EggDishData getDataFromScore(int score)
	{
		// Default for scores below every threshold; since the first Num is 0, only negative scores
		// fall through to it.
		EggDishData	retEggData = eggData[0];
		
		// Clamps scores above the top threshold to that threshold; the scan below would pick the
		// last entry for them either way.
		if (score >= eggData[eggData.Count - 1].Num)	{
			score = eggData[eggData.Count - 1].Num;
		}
		
		// Walks from the highest threshold down, so the first match is the largest one reached.
		for (int idx = eggData.Count - 1;idx>=0;idx--)	{
			if (score >= eggData[idx].Num)	{		//スコア以下で一番高い値をさがす
				retEggData = eggData[idx];
				break;
			}
		}
		
		return retEggData;
	}
	
	/// <summary>
	/// Uses id as a list index, so an id outside 0 to 41 throws ArgumentOutOfRangeException. The
	/// path is TamagoGame/MesiImage/Big/ followed by that entry's FileName and .png.
	/// </summary>
	public static Sprite getBigEggSprite(int id)
	{
		return getEggSprite(tamagoResFolderPath + "/Big/" + eggData[id].FileName + ".png", 0);
	}
	/// <summary>
	/// Small variant: looks in /Small/ and adds _小 before .png to the same FileName.
	/// </summary>
	public static Sprite getSmallEggSprite(int id)
	{
		return getEggSprite(tamagoResFolderPath + "/Small/" + eggData[id].FileName + "_小.png", 0);
	}

	/// <summary>
	/// Builds the same Big path as getBigEggSprite; only the flag passed to createResourceSprite
	/// differs, 1 instead of 0.
	/// </summary>
	public static Sprite getBigEggImageSprite(int id)
	{
		return getEggSprite(tamagoResFolderPath + "/Big/" + eggData[id].FileName + ".png", 1);
	}
	public static Sprite getSmallEggImageSprite(int id)
	{
		return getEggSprite(tamagoResFolderPath + "/Small/" + eggData[id].FileName + "_小.png", 1);
	}

	/// <summary>
	/// Shared path for the four getters; the type flag is passed through unchanged.
	/// </summary>
	private static Sprite getEggSprite(string filePath, int type)
	{
		return BelraLor_GSystem.createResourceSprite(filePath, type);
	}

}
