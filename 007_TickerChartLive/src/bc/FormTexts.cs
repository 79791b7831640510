/*
 * Builds a table of texts once, in the static constructor, and answers lookups against it with a
 * composite key. Each key and each value in the table is the string that bv.ajj.tE1kD1vbB returns
 * for a constant integer argument. ArabizingFormText joins four things into a key and reads the
 * table: the current GlobalFlags.ApplicationLanguageString, two fixed pieces from that same call,
 * the form name and the text number. Errors while filling or reading the table are logged through
 * ServerLogger and swallowed, so a caller gets an empty string instead of an exception.
 */
using System;
using System.Collections.Generic;
using Common;
using Common.ServerLogger;
namespace bc
{
	/// <summary>
	/// All data is static. An instance carries no fields of its own and only repeats the call made
	/// in its constructor. Because the class is internal, only code in the same assembly can read
	/// texts or call ArabizingFormText.
	/// </summary>
	internal class FormTexts
	{
		/// <summary>
		/// InitFormsText assigns this before its first Add, so it is not null once the static
		/// constructor has finished. It can still hold only some of the entries if an Add failed
		/// part way. Lookups use the default string comparer, which is ordinal and case-sensitive,
		/// so every piece of a key must match exactly. The field is neither readonly nor private,
		/// so other code in the assembly could replace it; the shown code writes it only during
		/// static initialisation.
		/// </summary>
		internal static Dictionary<string, string> texts;
		/// <summary>
		/// The runtime runs this once, before the first use of any static member or the first
		/// instance is created, and makes other threads wait until it finishes. Every later reader
		/// therefore sees the table as it was when initialisation ended. Nothing here rebuilds the
		/// table, so entries cannot change without a restart unless other code replaces texts.
		/// </summary>
		static FormTexts()
		{
			// This call sits outside the try below. If it throws, the exception leaves the static
			// constructor and the runtime wraps it in a TypeInitializationException. Every later
			// use of FormTexts in that app domain then throws again, and InitFormsText never runs.
			bw.ajz.adtl();
			try
			{
				// InitFormsText already catches and logs everything thrown by its own body. This
				// outer handler is a second layer around the call, so the constructor still
				// finishes if anything escapes.
				InitFormsText();
			}
			catch (Exception e)
			{
				// The error is logged with an empty argument array and the constructor then
				// returns normally. The type stays usable even when building the table failed, and
				// lookups simply come back empty.
				ServerLogger.Instance.LogError(e, new object[0]);
			}
		}
		/// <summary>
		/// Returns the text stored for textID on form frm in the current application language. If
		/// no such entry exists, or the lookup throws for any reason, it logs the error and returns
		/// an empty string. The key is rebuilt on every call from
		/// GlobalFlags.ApplicationLanguageString, so changing the language at run time changes
		/// which entries match without touching the table. String concatenation treats a null frm
		/// or a null language string as empty instead of throwing.
		/// </summary>
		internal static string ArabizingFormText(string frm, int textID)
		{
			string result;
			try
			{
				// The key is laid out as: language, first fixed piece, form name, second fixed
				// piece, then textID as text from ConversionUtils.ToString. For example, language
				// L, form F and textID 12 give L + piece1 + F + piece2 + the text of 12. An entry
				// matches only if the table was filled with exactly that sequence of characters.
				// The indexer throws KeyNotFoundException for a missing key, and here that
				// exception is simply the not-found path.
				result = texts[GlobalFlags.ApplicationLanguageString + bv.ajj.tE1kD1vbB(1576631450 >> 4 ^ 98535123) + frm + bv.ajj.tE1kD1vbB(-640206263 ^ -640210093) + ConversionUtils.ToString(textID)];
			}
			catch (Exception e)
			{
				// Every failure is written to the server log, including a plain missing key. A
				// screen that asks for many absent texts therefore adds one log entry per call,
				// each time it asks.
				ServerLogger.Instance.LogError(e, new object[0]);
				// The method returns an empty string rather than null, so callers can use the
				// result directly without a null check. As a consequence, callers cannot tell a
				// missing entry apart from an entry whose stored text is empty.
				return "";
			}
			return result;
		}
		/// <summary>
		/// Creates the dictionary and then adds each key/value pair in sequence. Dictionary.Add
		/// throws ArgumentException when a key already exists. A single catch surrounds all the
		/// Adds, so the first duplicate key, or the first exception from a tE1kD1vbB call, stops
		/// everything after it. Entries added before the failure stay in texts, entries after it
		/// are never added, and the only trace is one log line. A new entry needs a key argument
		/// whose string is not already in the table.
		/// </summary>
		private static void InitFormsText()
		{
			try
			{
				//Arabic Forms Start
				texts = new Dictionary<string , string>();
				// C# evaluates arguments left to right, so the key's call runs before the value's
				// call. Each argument is an int constant expression that the compiler folds when
				// it builds the program. Here the sum 1903431640 + 1395131897 is 3298563537, which
				// is above int.MaxValue 2147483647. unchecked makes the sum wrap to 3298563537 −
				// 4294967296 = −996403759 before ^ is applied, because ^ has lower precedence than
				// + and −.
				texts.Add(bv.ajj.tE1kD1vbB(unchecked(1903431640 + 1395131897) ^ -997687963), bv.ajj.tE1kD1vbB(886195031 ^ 885402547));
				// The key works out as −811404927 − −1184974598 = −811404927 + 1184974598 =
				// 373569671, which fits in an int, so unchecked leaves that value as it is. The
				// wrapper matters only when a folded constant leaves the int range; without it,
				// the compiler rejects such a constant as an overflow error instead of wrapping
				// it.
				texts.Add(bv.ajj.tE1kD1vbB(unchecked(-811404927 - -1184974598) ^ 374362501), bv.ajj.tE1kD1vbB(-1753100291 ^ -1751976899));
				// A two-literal XOR is the simplest argument form in the list. Swapping its
				// operands would not change the result, because ^ is commutative.
				texts.Add(bv.ajj.tE1kD1vbB(-1522168350 ^ -1522257818), bv.ajj.tE1kD1vbB(-1485152368 ^ -1485949280));
				texts.Add(bv.ajj.tE1kD1vbB(-1755728575 ^ -1755838231), bv.ajj.tE1kD1vbB(unchecked(761553650 - 2051195075) ^ -1288320187));
				// 1123279486 >> 3 drops the three low bits: 1123279486 = 8 × 140409935 + 6, so the
				// shift gives 140409935. Shifts bind tighter than ^, so the XOR is applied to that
				// quotient, not to the original literal.
				texts.Add(bv.ajj.tE1kD1vbB(1123279486 >> 3 ^ 139073007), bv.ajj.tE1kD1vbB(-1753100291 ^ -1753205489));
				// For a signed int, >> is an arithmetic shift that copies the sign bit in. So
				// −1395676576 >> 1 is −697838288 and stays negative.
				texts.Add(bv.ajj.tE1kD1vbB(-407308164 ^ -408120904), bv.ajj.tE1kD1vbB(-1395676576 >> 1 ^ -697946508));
				// −176059267 << 3 multiplies by 8 to give −1408474136, which is still in range.
				// Left shifts never need unchecked, because they drop high bits instead of
				// reporting overflow. For int, the shift count is masked to its low five bits;
				// every count in this list is between 1 and 6, so none is affected.
				texts.Add(bv.ajj.tE1kD1vbB(-176059267 << 3 ^ -1407710706), bv.ajj.tE1kD1vbB(unchecked(2055481476 - 60918629) ^ 1995896583));
				// A three-operand XOR groups left to right as (590435108 ^ −334067700) ^
				// −818695830. XOR is associative, so the grouping does not change the folded
				// value.
				texts.Add(bv.ajj.tE1kD1vbB(590435108 ^ -334067700 ^ -818695830), bv.ajj.tE1kD1vbB(unchecked(-1882896407 + -1672498266) ^ 738234877));
				texts.Add(bv.ajj.tE1kD1vbB(unchecked(-555537758 - -344161635) ^ -210582883), bv.ajj.tE1kD1vbB(1216118423 >> 6 ^ 20290352));
				// −513145369 >> 6 rounds toward negative infinity, not toward zero. Since
				// −513145369 = 64 × −8017897 + 39, the shift gives −8017897, while integer
				// division by 64 would give −8017896.
				texts.Add(bv.ajj.tE1kD1vbB(-513145369 >> 6 ^ -7224591), bv.ajj.tE1kD1vbB(2001257685 ^ 2002563011));
				// The literal 886195031 starts more than one value expression in this list. Only
				// the whole expression fixes an argument, so a shared left operand does not tie
				// two entries together.
				texts.Add(bv.ajj.tE1kD1vbB(-390272926 ^ -391609524), bv.ajj.tE1kD1vbB(886195031 ^ 885401655));
				texts.Add(bv.ajj.tE1kD1vbB(-176059267 << 3 ^ -1407711080), bv.ajj.tE1kD1vbB(1390301532 ^ 1388985084));
				// A statement-level unchecked block works like the unchecked(...) operator used
				// elsewhere: constant arithmetic inside it may wrap. −(473256990) and
				// −(−326180897) are both in range, so here the block leaves the folded values
				// unchanged. It starts to matter if an overflowing expression is placed inside it.
				unchecked {
				// Negating an int overflows only for int.MinValue, −2147483648. So −(−326180897)
				// folds to 326180897.
				texts.Add(bv.ajj.tE1kD1vbB(-(473256990) ^ -471941044), bv.ajj.tE1kD1vbB(-(-326180897) ^ 326174475));
				}
				// 301951573 << 5 would be 9662450336 in exact arithmetic. The bits above 32 are
				// dropped, leaving 9662450336 − 2 × 4294967296 = 1072515744, which is then XORed.
				// The same value expression is used again in a later entry.
				texts.Add(bv.ajj.tE1kD1vbB(-850146419 ^ -850943891), bv.ajj.tE1kD1vbB(301951573 << 5 ^ 1072632548));
				texts.Add(bv.ajj.tE1kD1vbB(1163703703 ^ 1162402183), bv.ajj.tE1kD1vbB(-1549677808 ^ -1548376238));
				texts.Add(bv.ajj.tE1kD1vbB(1190242219 ^ 1189465039), bv.ajj.tE1kD1vbB(unchecked(-2103011673 - -1531974587) ^ -572340490));
				// unchecked(−(596274364)) simply gives −596274364, which is in range.
				texts.Add(bv.ajj.tE1kD1vbB(368756450 >> 3 ^ 44774500), bv.ajj.tE1kD1vbB(unchecked(-(596274364)) ^ -597283416));
				texts.Add(bv.ajj.tE1kD1vbB(unchecked(-(596274364)) ^ -597557330), bv.ajj.tE1kD1vbB(-572737316 << 4 ^ -574223722));
				texts.Add(bv.ajj.tE1kD1vbB(1970562279 ^ 1969228285), bv.ajj.tE1kD1vbB(-2063618334 ^ -2064923730));
				// The value argument 761553650 − 2051195075 = −1289641425 is above int.MinValue,
				// so the enclosing block does not wrap anything in this statement.
				unchecked {
				texts.Add(bv.ajj.tE1kD1vbB(-(1536875249) ^ -1536079737), bv.ajj.tE1kD1vbB(761553650 - 2051195075 ^ -1288319081));
				}
				// ~ is the bitwise complement and equals −x − 1, so ~−688718323 is 688718322.
				texts.Add(bv.ajj.tE1kD1vbB(~-688718323 ^ 689531924), bv.ajj.tE1kD1vbB(-1253007126 ^ -1253781774));
				// 1099869542 + 1906971231 = 3006840773, which is above int.MaxValue. unchecked
				// wraps it to 3006840773 − 4294967296 = −1288126523 before the XOR.
				texts.Add(bv.ajj.tE1kD1vbB(unchecked(1099869542 + 1906971231) ^ -1288908471), bv.ajj.tE1kD1vbB(2102383723 ^ 2103163607));
				// 470801473 + 1990329690 = 2461131163, which wraps to 2461131163 − 4294967296 =
				// −1833836133. The value argument is a three-operand XOR of positives, so it is
				// non-negative.
				texts.Add(bv.ajj.tE1kD1vbB(unchecked(470801473 + 1990329690) ^ -1834643803), bv.ajj.tE1kD1vbB(1515596595 ^ 129796115 ^ 1576979538));
				texts.Add(bv.ajj.tE1kD1vbB(-1460172869 << 3 ^ 1202213492), bv.ajj.tE1kD1vbB(-1361941312 ^ -1362754786));
				texts.Add(bv.ajj.tE1kD1vbB(1367462090 ^ 1368760514), bv.ajj.tE1kD1vbB(unchecked(-(-1574807925)) ^ 1574525451));
				texts.Add(bv.ajj.tE1kD1vbB(-1395676576 >> 1 ^ -697064180), bv.ajj.tE1kD1vbB(1958162270 >> 1 ^ 979330151));
				texts.Add(bv.ajj.tE1kD1vbB(unchecked(-(473256990)) ^ -471934068), bv.ajj.tE1kD1vbB(164329923 ^ 163891805));
				texts.Add(bv.ajj.tE1kD1vbB(1826026672 ^ 1824687122), bv.ajj.tE1kD1vbB(592191197 ^ 591551453));
				texts.Add(bv.ajj.tE1kD1vbB(164329923 ^ 165611799), bv.ajj.tE1kD1vbB(769030715 ^ 769010885));
				// ~1263060976 is −1263060977. In the value, 1810330776 << 5 is exactly
				// 57930584832; keeping only the low 32 bits leaves 57930584832 − 13 × 4294967296 =
				// 2096009984.
				texts.Add(bv.ajj.tE1kD1vbB(~1263060976 ^ -1264367353), bv.ajj.tE1kD1vbB(1810330776 << 5 ^ 2095723422));
				texts.Add(bv.ajj.tE1kD1vbB(896650702 ^ 895859956), bv.ajj.tE1kD1vbB(1714443969 ^ -1988125224 ^ -279201161));
				texts.Add(bv.ajj.tE1kD1vbB(50855004 ^ 51613148), bv.ajj.tE1kD1vbB(-390272926 ^ -391603760));
				texts.Add(bv.ajj.tE1kD1vbB(-1460172869 << 3 ^ 1202211864), bv.ajj.tE1kD1vbB(57449470 ^ 58255882));
				texts.Add(bv.ajj.tE1kD1vbB(unchecked(-1173338027 + 2086338492) ^ 914307605), bv.ajj.tE1kD1vbB(-1753100291 ^ -1751794229));
				// 1065419940 << 5 is exactly 34093438080. Its low 32 bits are 4028667008, which as
				// a signed int reads 4028667008 − 4294967296 = −266300288. A left shift of a
				// positive number can therefore turn negative.
				texts.Add(bv.ajj.tE1kD1vbB(~1006863667 ^ -1008203640), bv.ajj.tE1kD1vbB(1065419940 << 5 ^ -264968456));
				texts.Add(bv.ajj.tE1kD1vbB(unchecked(-555537758 - -344161635) ^ -210576669), bv.ajj.tE1kD1vbB(-1361941312 ^ -1362747432));
				texts.Add(bv.ajj.tE1kD1vbB(-825697843 >> 3 ^ -103978927), bv.ajj.tE1kD1vbB(unchecked(-(473256990)) ^ -473222228));
				texts.Add(bv.ajj.tE1kD1vbB(unchecked(-(-1574807925)) ^ 1573509865), bv.ajj.tE1kD1vbB(57449470 ^ 57614486));
				texts.Add(bv.ajj.tE1kD1vbB(1714229692 ^ 1715036786), bv.ajj.tE1kD1vbB(-92476199 ^ -93808421));
				// Three XOR operands again. The pair 20027011 ^ −45226763 is negative because
				// exactly one of them has the sign bit set.
				texts.Add(bv.ajj.tE1kD1vbB(-92476199 ^ -93808437), bv.ajj.tE1kD1vbB(20027011 ^ -45226763 ^ -60265308));
				texts.Add(bv.ajj.tE1kD1vbB(-390272926 ^ -391603162), bv.ajj.tE1kD1vbB(unchecked(761553650 - 2051195075) ^ -1288317353));
				texts.Add(bv.ajj.tE1kD1vbB(-513145369 >> 6 ^ -7218035), bv.ajj.tE1kD1vbB(unchecked(-(-1574807925)) ^ 1573510585));
				texts.Add(bv.ajj.tE1kD1vbB(-1603629743 >> 3 ^ -199678644), bv.ajj.tE1kD1vbB(-1547446362 ^ -1546149188));
				texts.Add(bv.ajj.tE1kD1vbB(-825697843 >> 3 ^ -103977457), bv.ajj.tE1kD1vbB(-673881063 << 4 ^ 2101490936));
				texts.Add(bv.ajj.tE1kD1vbB(-2063618334 ^ -2064917604), bv.ajj.tE1kD1vbB(1334791235 ^ 1335572977));
				texts.Add(bv.ajj.tE1kD1vbB(50855004 ^ 51612048), bv.ajj.tE1kD1vbB(-235736382 ^ -236550340));
				texts.Add(bv.ajj.tE1kD1vbB(-1253007126 ^ -1253779714), bv.ajj.tE1kD1vbB(unchecked(-(805057894)) ^ -803750702));
				texts.Add(bv.ajj.tE1kD1vbB(unchecked(-301293704 + -381425173) ^ -681902333), bv.ajj.tE1kD1vbB(-1361941312 ^ -1362748846));
				// XOR of two negative numbers clears the sign bit. The third operand, 245480592,
				// is positive and keeps it clear, so this key argument is non-negative.
				texts.Add(bv.ajj.tE1kD1vbB(unchecked(470801473 + 1990329690) ^ -1834641615), bv.ajj.tE1kD1vbB(-232033548 ^ -56706886 ^ 245480592));
				texts.Add(bv.ajj.tE1kD1vbB(-673881063 << 4 ^ 2101491582), bv.ajj.tE1kD1vbB(-235736382 ^ -236885860));
				// Both key operands are negative, so the key argument is non-negative. Both value
				// operands are positive, so the value argument is non-negative too.
				texts.Add(bv.ajj.tE1kD1vbB(-1485152368 ^ -1485952848), bv.ajj.tE1kD1vbB(1384818230 ^ 1386140002));
				texts.Add(bv.ajj.tE1kD1vbB(368756450 >> 3 ^ 44773154), bv.ajj.tE1kD1vbB(1714443969 ^ -1988125224 ^ -279203031));
				texts.Add(bv.ajj.tE1kD1vbB(-1681582116 ^ -1680773368), bv.ajj.tE1kD1vbB(769030715 ^ 767689523));
				// 1736209910 + 1990835607 = 3727045517, which wraps to −567921779. −137019360 +
				// −1898327523 = −2035346883 stays in range. Inside this block + is still evaluated
				// before ^, exactly as in the parenthesised unchecked(...) form.
				unchecked {
				texts.Add(bv.ajj.tE1kD1vbB(1736209910 + 1990835607 ^ -567129393), bv.ajj.tE1kD1vbB(-137019360 + -1898327523 ^ -2034537655));
				}
				// 1519087477 − −1524264022 = 3043351499, which wraps to −1251615797. Subtracting a
				// negative literal overflows just as adding a positive one does.
				texts.Add(bv.ajj.tE1kD1vbB(unchecked(1519087477 - -1524264022) ^ -1250844061), bv.ajj.tE1kD1vbB(1810330776 << 5 ^ 2096818908));
				// 1899725736 − −630254132 = 2529979868, which wraps to −1764987428.
				texts.Add(bv.ajj.tE1kD1vbB(unchecked(1899725736 - -630254132) ^ -1764223020), bv.ajj.tE1kD1vbB(1367462090 ^ 1368763120));
				texts.Add(bv.ajj.tE1kD1vbB(-407308164 ^ -408124904), bv.ajj.tE1kD1vbB(unchecked(-338792315 - 1751041388) ^ -2089037439));
				texts.Add(bv.ajj.tE1kD1vbB(-1460172869 << 3 ^ 1202210668), bv.ajj.tE1kD1vbB(592191197 ^ 592995387));
				// unchecked(−(−169260964)) folds to 169260964, so no wrapping takes place.
				texts.Add(bv.ajj.tE1kD1vbB(unchecked(-(-169260964)) ^ 167955616), bv.ajj.tE1kD1vbB(1515596595 ^ 129796115 ^ 1576982552));
				texts.Add(bv.ajj.tE1kD1vbB(1334791235 ^ 1335572249), bv.ajj.tE1kD1vbB(unchecked(-1882896407 + -1672498266) ^ 738230275));
				texts.Add(bv.ajj.tE1kD1vbB(-340941255 ^ -340140649), bv.ajj.tE1kD1vbB(1576631450 >> 4 ^ 97250347));
				texts.Add(bv.ajj.tE1kD1vbB(1065419940 << 5 ^ -264966274), bv.ajj.tE1kD1vbB(-384280483 ^ -385080211));
				texts.Add(bv.ajj.tE1kD1vbB(1261907622 >> 6 ^ 20488446), bv.ajj.tE1kD1vbB(886195031 ^ 885407535));
				texts.Add(bv.ajj.tE1kD1vbB(2107136034 ^ 2106336436), bv.ajj.tE1kD1vbB(-176059267 << 3 ^ -1407705312));
				texts.Add(bv.ajj.tE1kD1vbB(~-688718323 ^ 689536278), bv.ajj.tE1kD1vbB(unchecked(-(-326180897)) ^ 325410105));
				// −1978999510 + 1210888160 = −768111350 is in range, so unchecked leaves it as
				// computed.
				texts.Add(bv.ajj.tE1kD1vbB(unchecked(-1978999510 + 1210888160) ^ -769396686), bv.ajj.tE1kD1vbB(1017330724 ^ 1018642766));
				texts.Add(bv.ajj.tE1kD1vbB(368756450 >> 3 ^ 44770644), bv.ajj.tE1kD1vbB(-2119370360 ^ -2118613964));
				texts.Add(bv.ajj.tE1kD1vbB(138115654 ^ 137299864), bv.ajj.tE1kD1vbB(1970562279 ^ 1969232631));
				texts.Add(bv.ajj.tE1kD1vbB(unchecked(-(805057894)) ^ -803752790), bv.ajj.tE1kD1vbB(-1982731255 ^ -1983540627));
				texts.Add(bv.ajj.tE1kD1vbB(unchecked(-555537758 - -344161635) ^ -210577757), bv.ajj.tE1kD1vbB(766298353 ^ 767079977));
				texts.Add(bv.ajj.tE1kD1vbB(unchecked(1899725736 - -630254132) ^ -1764224320), bv.ajj.tE1kD1vbB(-542864607 >> 3 ^ -69145036));
				// 267282873 + 157485802 = 424768675, well inside the int range.
				texts.Add(bv.ajj.tE1kD1vbB(351238485 ^ 351995455), bv.ajj.tE1kD1vbB(unchecked(267282873 + 157485802) ^ 423955263));
				texts.Add(bv.ajj.tE1kD1vbB(1958162270 >> 1 ^ 978315267), bv.ajj.tE1kD1vbB(unchecked(1899725736 - -630254132) ^ -1765007814));
				texts.Add(bv.ajj.tE1kD1vbB(-2063618334 ^ -2064920318), bv.ajj.tE1kD1vbB(unchecked(-301293704 + -381425173) ^ -681965199));
				texts.Add(bv.ajj.tE1kD1vbB(2102383723 ^ 2103137349), bv.ajj.tE1kD1vbB(1123279486 >> 3 ^ 139475175));
				// −1639008251 << 6 is exactly −104896528064. Adding 25 × 4294967296 gives
				// 2477654336, which as a signed int is −1817312960; that is the number the XOR
				// works on.
				texts.Add(bv.ajj.tE1kD1vbB(-1639008251 << 6 ^ -1816493790), bv.ajj.tE1kD1vbB(1390301532 ^ 1389023688));
				// The key and value arguments share the left operand −1290911907 but differ in the
				// right one, so they are separate constants. Nothing requires a key's argument to
				// relate to its value's argument.
				texts.Add(bv.ajj.tE1kD1vbB(-1290911907 ^ -1290092551), bv.ajj.tE1kD1vbB(-1290911907 ^ -1290092667));
				// −2113494886 + 1348156814 = −765338072 is in range, so this block does not change
				// the key's arithmetic.
				unchecked {
				texts.Add(bv.ajj.tE1kD1vbB(-(805057894) ^ -803779688), bv.ajj.tE1kD1vbB(-2113494886 + 1348156814 ^ -764059876));
				}
				texts.Add(bv.ajj.tE1kD1vbB(896650702 ^ 895831192), bv.ajj.tE1kD1vbB(1367462090 ^ 1368740160));
				texts.Add(bv.ajj.tE1kD1vbB(unchecked(2055481476 - 60918629) ^ 1995840681), bv.ajj.tE1kD1vbB(-1639008251 << 6 ^ -1816493912));
				// −(−72006433) is 72006433. 761553650 − 2051195075 = −1289641425; both stay inside
				// the int range.
				unchecked {
				texts.Add(bv.ajj.tE1kD1vbB(761553650 - 2051195075 ^ -1288363993), bv.ajj.tE1kD1vbB(-(-72006433) ^ 73283869));
				}
				// 1736209910 + 1990835607 wraps to −567921779, which is why this statement needs
				// the block. −555537758 − −344161635 = −211376123 does not wrap.
				unchecked {
				texts.Add(bv.ajj.tE1kD1vbB(1736209910 + 1990835607 ^ -567103013), bv.ajj.tE1kD1vbB(-555537758 - -344161635 ^ -210621811));
				}
				texts.Add(bv.ajj.tE1kD1vbB(-1658829411 ^ -1657485513), bv.ajj.tE1kD1vbB(-1547446362 ^ -1546168968));
				texts.Add(bv.ajj.tE1kD1vbB(~1263060976 ^ -1264338183), bv.ajj.tE1kD1vbB(1017330724 ^ 1018674956));
				// 1903431640 + 1395131897 wraps to −996403759. −338792315 − 1751041388 =
				// −2089833703 is close to, but above, int.MinValue −2147483648, so it does not
				// wrap.
				unchecked {
				texts.Add(bv.ajj.tE1kD1vbB(1903431640 + 1395131897 ^ -997681513), bv.ajj.tE1kD1vbB(-338792315 - 1751041388 ^ -2089080733));
				}
				// unchecked(−(1536875249)) gives −1536875249. In the value, 1078490029 << 6 keeps
				// only the low 32 bits of the product by 64.
				texts.Add(bv.ajj.tE1kD1vbB(unchecked(-(1536875249)) ^ -1536055657), bv.ajj.tE1kD1vbB(1078490029 << 6 ^ 302540938));
				texts.Add(bv.ajj.tE1kD1vbB(unchecked(-(805057894)) ^ -803780242), bv.ajj.tE1kD1vbB(766298353 ^ 767053017));
				texts.Add(bv.ajj.tE1kD1vbB(1190242219 ^ 1189422023), bv.ajj.tE1kD1vbB(unchecked(-(-1494326397)) ^ 1493506275));
				texts.Add(bv.ajj.tE1kD1vbB(-1624486835 ^ -1623668607), bv.ajj.tE1kD1vbB(unchecked(-(473256990)) ^ -473274928));
				texts.Add(bv.ajj.tE1kD1vbB(834744009 ^ 836086729), bv.ajj.tE1kD1vbB(unchecked(-(805057894)) ^ -805269002));
				// 638094120 << 3 is exactly 5104752960. Subtracting 4294967296 once gives
				// 809785664, so the shift wraps and still stays positive.
				texts.Add(bv.ajj.tE1kD1vbB(638094120 << 3 ^ 810605682), bv.ajj.tE1kD1vbB(1415024523 ^ 1413679853));
				// 1694578987 + 645036538 = 2339615525, which wraps to −1955351771 before the XOR.
				texts.Add(bv.ajj.tE1kD1vbB(473488126 ^ 472669988), bv.ajj.tE1kD1vbB(unchecked(1694578987 + 645036538) ^ -1956170455));
				texts.Add(bv.ajj.tE1kD1vbB(102178807 ^ 100899223), bv.ajj.tE1kD1vbB(1065419940 << 5 ^ -265022956));
				texts.Add(bv.ajj.tE1kD1vbB(-1361941312 ^ -1362695568), bv.ajj.tE1kD1vbB(unchecked(-301293704 + -381425173) ^ -681963647));
				texts.Add(bv.ajj.tE1kD1vbB(57449470 ^ 58203392), bv.ajj.tE1kD1vbB(-825697843 >> 3 ^ -103965685));
				texts.Add(bv.ajj.tE1kD1vbB(791952941 ^ 790673791), bv.ajj.tE1kD1vbB(834744009 ^ 836086093));
				texts.Add(bv.ajj.tE1kD1vbB(-1361941312 ^ -1362695334), bv.ajj.tE1kD1vbB(-384280483 ^ -385032257));
				texts.Add(bv.ajj.tE1kD1vbB(unchecked(1736209910 + 1990835607) ^ -567100527), bv.ajj.tE1kD1vbB(-232033548 ^ -56706886 ^ 245449260));
				texts.Add(bv.ajj.tE1kD1vbB(-1361941312 ^ -1362697130), bv.ajj.tE1kD1vbB(-542864607 >> 3 ^ -69199430));
				texts.Add(bv.ajj.tE1kD1vbB(2102383723 ^ 2103139685), bv.ajj.tE1kD1vbB(-655458288 ^ -654702268));
				texts.Add(bv.ajj.tE1kD1vbB(-542864607 >> 3 ^ -69199844), bv.ajj.tE1kD1vbB(-407308164 ^ -408192742));
				texts.Add(bv.ajj.tE1kD1vbB(-542864607 >> 3 ^ -69199708), bv.ajj.tE1kD1vbB(unchecked(1481031353 + -2120149399) ^ -638361820));
				texts.Add(bv.ajj.tE1kD1vbB(1334791235 ^ 1335608939), bv.ajj.tE1kD1vbB(-480494090 ^ -481037070));
				// All three key operands are positive, so the key argument is non-negative
				// whatever order the XORs run in.
				texts.Add(bv.ajj.tE1kD1vbB(107471329 ^ 2002015426 ^ 1898397523), bv.ajj.tE1kD1vbB(57449470 ^ 56840798));
				texts.Add(bv.ajj.tE1kD1vbB(unchecked(-(-1574807925)) ^ 1573462979), bv.ajj.tE1kD1vbB(-1639008251 << 6 ^ -1816491074));
				texts.Add(bv.ajj.tE1kD1vbB(-640206263 ^ -641486493), bv.ajj.tE1kD1vbB(1576631450 >> 4 ^ 97197241));
				texts.Add(bv.ajj.tE1kD1vbB(955612057 ^ 954331149), bv.ajj.tE1kD1vbB(886195031 ^ 885442749));
				// −1321574585 << 4 is exactly −21145193360. Adding 5 × 4294967296 gives 329643120,
				// a positive result from shifting a negative number.
				texts.Add(bv.ajj.tE1kD1vbB(unchecked(-811404927 - -1184974598) ^ 374387867), bv.ajj.tE1kD1vbB(-1321574585 << 4 ^ 330397696));
				texts.Add(bv.ajj.tE1kD1vbB(-480494090 ^ -481775278), bv.ajj.tE1kD1vbB(896650702 ^ 896658164));
				texts.Add(bv.ajj.tE1kD1vbB(-407308164 ^ -408128378), bv.ajj.tE1kD1vbB(-2119370360 ^ -2119350650));
				// 1584190542 + −2041780242 = −457589700, which is in range.
				texts.Add(bv.ajj.tE1kD1vbB(-390272926 ^ -391617236), bv.ajj.tE1kD1vbB(unchecked(1584190542 + -2041780242) ^ -457598186));
				texts.Add(bv.ajj.tE1kD1vbB(-553394129 ^ -552112757), bv.ajj.tE1kD1vbB(1576631450 >> 4 ^ 98422669));
				texts.Add(bv.ajj.tE1kD1vbB(20027011 ^ -45226763 ^ -60227698), bv.ajj.tE1kD1vbB(-1361941312 ^ -1362697586));
				texts.Add(bv.ajj.tE1kD1vbB(1484074736 ^ 1482793100), bv.ajj.tE1kD1vbB(1810330776 << 5 ^ 2095700874));
				texts.Add(bv.ajj.tE1kD1vbB(unchecked(-(596274364)) ^ -597615212), bv.ajj.tE1kD1vbB(1958162270 >> 1 ^ 978980803));
				texts.Add(bv.ajj.tE1kD1vbB(-1681582116 ^ -1680762630), bv.ajj.tE1kD1vbB(-673881063 << 4 ^ 2101823326));
				texts.Add(bv.ajj.tE1kD1vbB(351238485 ^ 352056879), bv.ajj.tE1kD1vbB(2086189940 ^ 2085368996));
				texts.Add(bv.ajj.tE1kD1vbB(896650702 ^ 895835428), bv.ajj.tE1kD1vbB(-572737316 << 4 ^ -572580610));
				// 1799940252 − 291367419 = 1508572833, with no wrapping.
				texts.Add(bv.ajj.tE1kD1vbB(1714229692 ^ 1715045290), bv.ajj.tE1kD1vbB(unchecked(1799940252 - 291367419) ^ 1509846221));
				texts.Add(bv.ajj.tE1kD1vbB(~1263060976 ^ -1264342395), bv.ajj.tE1kD1vbB(-2119370360 ^ -2118620330));
				texts.Add(bv.ajj.tE1kD1vbB(1515596595 ^ 129796115 ^ 1576939554), bv.ajj.tE1kD1vbB(-513145369 >> 6 ^ -7259313));
				// −103055935 is odd, so the arithmetic shift by 1 gives floor(−51527967.5) =
				// −51527968. Truncating division would give one more, −51527967.
				texts.Add(bv.ajj.tE1kD1vbB(-1485152368 ^ -1485910804), bv.ajj.tE1kD1vbB(-103055935 >> 1 ^ -50778832));
				// 1217789448 − −864873158 = 2082662606, which is 64821041 below int.MaxValue. This
				// large sum therefore does not wrap.
				texts.Add(bv.ajj.tE1kD1vbB(1334791235 ^ 1335615411), bv.ajj.tE1kD1vbB(unchecked(1217789448 - -864873158) ^ 2083945608));
				// ~92743403 is −92743404. −137019360 + −1898327523 = −2035346883 stays above
				// int.MinValue.
				texts.Add(bv.ajj.tE1kD1vbB(~92743403 ^ -93565512), bv.ajj.tE1kD1vbB(unchecked(-137019360 + -1898327523) ^ -2034530499));
				texts.Add(bv.ajj.tE1kD1vbB(1826026672 ^ 1824678358), bv.ajj.tE1kD1vbB(-1522168350 ^ -1522018958));
				texts.Add(bv.ajj.tE1kD1vbB(102178807 ^ 100895307), bv.ajj.tE1kD1vbB(1958162270 >> 1 ^ 978964319));
				texts.Add(bv.ajj.tE1kD1vbB(351238485 ^ 352055109), bv.ajj.tE1kD1vbB(-1361941312 ^ -1362691410));
				texts.Add(bv.ajj.tE1kD1vbB(unchecked(-(805057894)) ^ -803775406), bv.ajj.tE1kD1vbB(-673881063 << 4 ^ 2101532340));
				texts.Add(bv.ajj.tE1kD1vbB(unchecked(1519087477 - -1524264022) ^ -1250865985), bv.ajj.tE1kD1vbB(-1361941312 ^ -1362691310));
				texts.Add(bv.ajj.tE1kD1vbB(-1409005705 ^ -1408184183), bv.ajj.tE1kD1vbB(1163703703 ^ 1162358221));
				// 368756450 >> 3 is 46094556, since 368756450 = 8 × 46094556 + 2.
				texts.Add(bv.ajj.tE1kD1vbB(368756450 >> 3 ^ 44810410), bv.ajj.tE1kD1vbB(301951573 << 5 ^ 1073515970));
				// −338792315 − 1751041388 stays in range. 470801473 + 1990329690 wraps to
				// −1833836133, which is why this statement sits in an unchecked block.
				unchecked {
				texts.Add(bv.ajj.tE1kD1vbB(-338792315 - 1751041388 ^ -2089077811), bv.ajj.tE1kD1vbB(470801473 + 1990329690 ^ -1834649429));
				}
				// Neighbouring keys often share a left literal, such as −1624486835 here and in
				// the next entry. Each key must still produce a distinct string, or Add throws and
				// ends the fill.
				texts.Add(bv.ajj.tE1kD1vbB(-1624486835 ^ -1623665395), bv.ajj.tE1kD1vbB(955612057 ^ 955582591));
				texts.Add(bv.ajj.tE1kD1vbB(-1624486835 ^ -1623665197), bv.ajj.tE1kD1vbB(849007752 ^ 849259632));
				texts.Add(bv.ajj.tE1kD1vbB(-370388556 ^ -369571762), bv.ajj.tE1kD1vbB(~-688718323 ^ 688177398));
				texts.Add(bv.ajj.tE1kD1vbB(-232033548 ^ -56706886 ^ 245452822), bv.ajj.tE1kD1vbB(-176059267 << 3 ^ -1407200246));
				texts.Add(bv.ajj.tE1kD1vbB(unchecked(-(1536875249)) ^ -1536049221), bv.ajj.tE1kD1vbB(~-688718323 ^ 688042604));
				texts.Add(bv.ajj.tE1kD1vbB(834744009 ^ 836089307), bv.ajj.tE1kD1vbB(~1006863667 ^ -1007534132));
				texts.Add(bv.ajj.tE1kD1vbB(unchecked(1694578987 + 645036538) ^ -1956173749), bv.ajj.tE1kD1vbB(~-688718323 ^ 688729738));
				texts.Add(bv.ajj.tE1kD1vbB(1065419940 << 5 ^ -265023668), bv.ajj.tE1kD1vbB(1826026672 ^ 1824680088));
				// 1123279486 >> 3 is again 140409935. A different right operand makes this a
				// different argument.
				texts.Add(bv.ajj.tE1kD1vbB(766298353 ^ 767055027), bv.ajj.tE1kD1vbB(1123279486 >> 3 ^ 139124975));
				texts.Add(bv.ajj.tE1kD1vbB(-480494090 ^ -481779380), bv.ajj.tE1kD1vbB(896650702 ^ 895832280));
				texts.Add(bv.ajj.tE1kD1vbB(unchecked(1694578987 + 645036538) ^ -1956172277), bv.ajj.tE1kD1vbB(849007752 ^ 848185604));
				texts.Add(bv.ajj.tE1kD1vbB(2001257685 ^ 2002540913), bv.ajj.tE1kD1vbB(unchecked(-1978999510 + 1210888160) ^ -769453302));
				// In the value, 107471329 ^ 2002015426 ^ 1899199249 has only positive operands, so
				// it is non-negative.
				texts.Add(bv.ajj.tE1kD1vbB(240627106 ^ 239285174), bv.ajj.tE1kD1vbB(107471329 ^ 2002015426 ^ 1899199249));
				// 546448557 + −294591704 = 251856853, which is in range.
				texts.Add(bv.ajj.tE1kD1vbB(unchecked(546448557 + -294591704) ^ 253204903), bv.ajj.tE1kD1vbB(-850146419 ^ -850358047));
				texts.Add(bv.ajj.tE1kD1vbB(955612057 ^ 954328407), bv.ajj.tE1kD1vbB(unchecked(1903431640 + 1395131897) ^ -997684481));
				texts.Add(bv.ajj.tE1kD1vbB(-1549677808 ^ -1548397486), bv.ajj.tE1kD1vbB(-1485152368 ^ -1485914064));
				// unchecked(−(525581976)) folds to −525581976 without wrapping.
				texts.Add(bv.ajj.tE1kD1vbB(unchecked(-(525581976)) ^ -524755236), bv.ajj.tE1kD1vbB(-618471139 ^ -617201399));
				texts.Add(bv.ajj.tE1kD1vbB(1415024523 ^ 1413689261), bv.ajj.tE1kD1vbB(-1681582116 ^ -1680754856));
				texts.Add(bv.ajj.tE1kD1vbB(57449470 ^ 58211174), bv.ajj.tE1kD1vbB(1078490029 << 6 ^ 302533560));
				texts.Add(bv.ajj.tE1kD1vbB(-1603629743 >> 3 ^ -199626518), bv.ajj.tE1kD1vbB(-553394129 ^ -552123983));
				// −1882896407 + −1672498266 = −3555394673, which is below int.MinValue. unchecked
				// adds 4294967296 to give 739572623, so the sum of two negatives becomes positive.
				// 1584190542 + −2041780242 stays in range.
				unchecked {
				texts.Add(bv.ajj.tE1kD1vbB(-1882896407 + -1672498266 ^ 738220631), bv.ajj.tE1kD1vbB(1584190542 + -2041780242 ^ -458416636));
				}
				// −100347620 << 5 is exactly −3211123840. Adding 4294967296 gives 1083843456,
				// which is positive.
				texts.Add(bv.ajj.tE1kD1vbB(-100347620 << 5 ^ 1083081214), bv.ajj.tE1kD1vbB(368756450 >> 3 ^ 44825088));
				// 603723631 << 2 is exactly 2414894524, above int.MaxValue. As an int it reads
				// 2414894524 − 4294967296 = −1880072772.
				texts.Add(bv.ajj.tE1kD1vbB(1415024523 ^ 1413688467), bv.ajj.tE1kD1vbB(603723631 << 2 ^ -1880817980));
				texts.Add(bv.ajj.tE1kD1vbB(-2119370360 ^ -2118624742), bv.ajj.tE1kD1vbB(unchecked(-(-1574807925)) ^ 1573456517));
				texts.Add(bv.ajj.tE1kD1vbB(1390301532 ^ 1389032792), bv.ajj.tE1kD1vbB(unchecked(-(596274364)) ^ -597276940));
				texts.Add(bv.ajj.tE1kD1vbB(1484074736 ^ 1482787524), bv.ajj.tE1kD1vbB(-407308164 ^ -408211866));
				texts.Add(bv.ajj.tE1kD1vbB(-1753100291 ^ -1751815265), bv.ajj.tE1kD1vbB(107471329 ^ 2002015426 ^ 1897957561));
				// The value XORs two negatives and then a positive, so the value argument is
				// non-negative.
				texts.Add(bv.ajj.tE1kD1vbB(~92743403 ^ -93553274), bv.ajj.tE1kD1vbB(-1127559149 ^ -1111617199 ^ 23592816));
				texts.Add(bv.ajj.tE1kD1vbB(351238485 ^ 352050581), bv.ajj.tE1kD1vbB(-1549677808 ^ -1548553048));
				// −(−1574807925) is 1574807925. 1519087477 − −1524264022 wraps to −1251615797. One
				// block covers both arguments of the statement.
				unchecked {
				texts.Add(bv.ajj.tE1kD1vbB(-(-1574807925) ^ 1573457285), bv.ajj.tE1kD1vbB(1519087477 - -1524264022 ^ -1250518319));
				}
				// 112865589 << 1 = 225731178, a doubling that loses no bits.
				texts.Add(bv.ajj.tE1kD1vbB(112865589 << 1 ^ 224446324), bv.ajj.tE1kD1vbB(-542864607 >> 3 ^ -69192662));
				texts.Add(bv.ajj.tE1kD1vbB(-1290911907 ^ -1290102069), bv.ajj.tE1kD1vbB(1970562279 ^ 1969275171));
				// 1138168209 >> 6 is 17783878, since 1138168209 = 64 × 17783878 + 17. In the
				// value, 1214245027 << 2 is exactly 4856980108, which becomes 4856980108 −
				// 4294967296 = 562012812.
				texts.Add(bv.ajj.tE1kD1vbB(1138168209 >> 6 ^ 18610618), bv.ajj.tE1kD1vbB(1214245027 << 2 ^ 560661664));
				texts.Add(bv.ajj.tE1kD1vbB(766298353 ^ 767061625), bv.ajj.tE1kD1vbB(603723631 << 2 ^ -1880818934));
				texts.Add(bv.ajj.tE1kD1vbB(-1409005705 ^ -1408179829), bv.ajj.tE1kD1vbB(-1603629743 >> 3 ^ -199625082));
				texts.Add(bv.ajj.tE1kD1vbB(1810330776 << 5 ^ 2096772240), bv.ajj.tE1kD1vbB(unchecked(-137019360 + -1898327523) ^ -2034518653));
				texts.Add(bv.ajj.tE1kD1vbB(-1127559149 ^ -1111617199 ^ 23095658), bv.ajj.tE1kD1vbB(1576631450 >> 4 ^ 97206161));
				texts.Add(bv.ajj.tE1kD1vbB(164329923 ^ 165663099), bv.ajj.tE1kD1vbB(unchecked(-338792315 - 1751041388) ^ -2089090049));
				texts.Add(bv.ajj.tE1kD1vbB(1415024523 ^ 1413686987), bv.ajj.tE1kD1vbB(-1409005705 ^ -1408176633));
				texts.Add(bv.ajj.tE1kD1vbB(791952941 ^ 790665109), bv.ajj.tE1kD1vbB(-176059267 << 3 ^ -1407661554));
				// 598809331 + −1083556435 = −484747104, which is in range.
				texts.Add(bv.ajj.tE1kD1vbB(unchecked(598809331 + -1083556435) ^ -485494088), bv.ajj.tE1kD1vbB(1958162270 >> 1 ^ 978271719));
				texts.Add(bv.ajj.tE1kD1vbB(unchecked(1694578987 + 645036538) ^ -1956177493), bv.ajj.tE1kD1vbB(791952941 ^ 790664337));
				texts.Add(bv.ajj.tE1kD1vbB(-407308164 ^ -408137074), bv.ajj.tE1kD1vbB(1714443969 ^ -1988125224 ^ -279224259));
				texts.Add(bv.ajj.tE1kD1vbB(592191197 ^ 593016227), bv.ajj.tE1kD1vbB(1334791235 ^ 1335617517));
				texts.Add(bv.ajj.tE1kD1vbB(955612057 ^ 954323051), bv.ajj.tE1kD1vbB(-100347620 << 5 ^ 1083084708));
				texts.Add(bv.ajj.tE1kD1vbB(-1658829411 ^ -1657476619), bv.ajj.tE1kD1vbB(50855004 ^ 51597508));
				texts.Add(bv.ajj.tE1kD1vbB(1065419940 << 5 ^ -265013170), bv.ajj.tE1kD1vbB(1190242219 ^ 1189415595));
				texts.Add(bv.ajj.tE1kD1vbB(-1549677808 ^ -1548392876), bv.ajj.tE1kD1vbB(1216118423 >> 6 ^ 20274318));
				texts.Add(bv.ajj.tE1kD1vbB(-513145369 >> 6 ^ -7273027), bv.ajj.tE1kD1vbB(1866453575 ^ 1865121691));
				// −1621883889 ^ 581786426 is negative, since one operand is negative. XORing that
				// with the negative −1108479625 clears the sign again, so the key argument is
				// non-negative.
				texts.Add(bv.ajj.tE1kD1vbB(-1621883889 ^ 581786426 ^ -1108479625), bv.ajj.tE1kD1vbB(unchecked(-(805057894)) ^ -803773208));
				texts.Add(bv.ajj.tE1kD1vbB(1714443969 ^ -1988125224 ^ -279222827), bv.ajj.tE1kD1vbB(unchecked(-1882896407 + -1672498266) ^ 738219377));
				texts.Add(bv.ajj.tE1kD1vbB(1503303668 ^ 1502492822), bv.ajj.tE1kD1vbB(-1253007126 ^ -1253830792));
				texts.Add(bv.ajj.tE1kD1vbB(unchecked(470801473 + 1990329690) ^ -1834660275), bv.ajj.tE1kD1vbB(1484074736 ^ 1482792696));
				texts.Add(bv.ajj.tE1kD1vbB(-618471139 ^ -617197159), bv.ajj.tE1kD1vbB(80464608 ^ 81754708));
				// −542864607 >> 3 is −67858076, because −542864607 = 8 × −67858076 + 1, and the
				// shift rounds down.
				texts.Add(bv.ajj.tE1kD1vbB(-542864607 >> 3 ^ -68727882), bv.ajj.tE1kD1vbB(164329923 ^ 164347455));
				texts.Add(bv.ajj.tE1kD1vbB(-340941255 ^ -339837645), bv.ajj.tE1kD1vbB(1810330776 << 5 ^ 2095905508));
				// 1078490029 << 6 is exactly 69023361856. Its low 32 bits are 69023361856 − 16 ×
				// 4294967296 = 303885120.
				texts.Add(bv.ajj.tE1kD1vbB(1078490029 << 6 ^ 302985216), bv.ajj.tE1kD1vbB(unchecked(-(525581976)) ^ -526090950));
				texts.Add(bv.ajj.tE1kD1vbB(1123279486 >> 3 ^ 139306807), bv.ajj.tE1kD1vbB(unchecked(267282873 + 157485802) ^ 425281571));
				texts.Add(bv.ajj.tE1kD1vbB(-480494090 ^ -481302952), bv.ajj.tE1kD1vbB(unchecked(267282873 + 157485802) ^ 425283409));
				// −1882896407 + −1672498266 wraps to 739572623. −(596274364) is in range. This
				// value expression appears again in a later entry.
				unchecked {
				texts.Add(bv.ajj.tE1kD1vbB(-1882896407 + -1672498266 ^ 738664553), bv.ajj.tE1kD1vbB(-(596274364) ^ -595742874));
				}
				texts.Add(bv.ajj.tE1kD1vbB(-390272926 ^ -391620232), bv.ajj.tE1kD1vbB(-1755728575 ^ -1755516547));
				texts.Add(bv.ajj.tE1kD1vbB(unchecked(1584190542 + -2041780242) ^ -458420882), bv.ajj.tE1kD1vbB(164329923 ^ 164424579));
				texts.Add(bv.ajj.tE1kD1vbB(-1639008251 << 6 ^ -1816481592), bv.ajj.tE1kD1vbB(1970562279 ^ 1969280319));
				texts.Add(bv.ajj.tE1kD1vbB(112865589 << 1 ^ 224448636), bv.ajj.tE1kD1vbB(~92743403 ^ -93557904));
				texts.Add(bv.ajj.tE1kD1vbB(1484074736 ^ 1482792042), bv.ajj.tE1kD1vbB(-640206263 ^ -640387731));
				// In the value, 1714443969 ^ −1988125224 is negative, and XORing with the negative
				// −280198023 makes the value argument non-negative.
				texts.Add(bv.ajj.tE1kD1vbB(-480494090 ^ -481784036), bv.ajj.tE1kD1vbB(1714443969 ^ -1988125224 ^ -280198023));
				texts.Add(bv.ajj.tE1kD1vbB(1261907622 >> 6 ^ 20475778), bv.ajj.tE1kD1vbB(-1982731255 ^ -1982780427));
				texts.Add(bv.ajj.tE1kD1vbB(~92743403 ^ -93558116), bv.ajj.tE1kD1vbB(unchecked(470801473 + 1990329690) ^ -1833727873));
				texts.Add(bv.ajj.tE1kD1vbB(-235736382 ^ -236568300), bv.ajj.tE1kD1vbB(1214245027 << 2 ^ 560992530));
				// −673881063 << 4 is exactly −10782097008. Adding 3 × 4294967296 gives 2102804880,
				// which is below 2147483648 and so positive.
				texts.Add(bv.ajj.tE1kD1vbB(-1395676576 >> 1 ^ -697081578), bv.ajj.tE1kD1vbB(-673881063 << 4 ^ 2102920336));
				texts.Add(bv.ajj.tE1kD1vbB(1078490029 << 6 ^ 302538548), bv.ajj.tE1kD1vbB(-850146419 ^ -850952375));
				texts.Add(bv.ajj.tE1kD1vbB(-232033548 ^ -56706886 ^ 245464742), bv.ajj.tE1kD1vbB(unchecked(-338792315 - 1751041388) ^ -2089083345));
				texts.Add(bv.ajj.tE1kD1vbB(1866453575 ^ 1865115423), bv.ajj.tE1kD1vbB(-2063618334 ^ -2064966838));
				texts.Add(bv.ajj.tE1kD1vbB(1970562279 ^ 1969279267), bv.ajj.tE1kD1vbB(unchecked(-1882896407 + -1672498266) ^ 738217373));
				texts.Add(bv.ajj.tE1kD1vbB(-1127559149 ^ -1111617199 ^ 23099250), bv.ajj.tE1kD1vbB(-1485152368 ^ -1485903600));
				// −338792315 − 1751041388 is in range. 1694578987 + 645036538 wraps to
				// −1955351771, so the block is needed for the value argument.
				unchecked {
				texts.Add(bv.ajj.tE1kD1vbB(-338792315 - 1751041388 ^ -2089083513), bv.ajj.tE1kD1vbB(1694578987 + 645036538 ^ -1956182583));
				}
				texts.Add(bv.ajj.tE1kD1vbB(unchecked(-(1536875249)) ^ -1536060921), bv.ajj.tE1kD1vbB(1970562279 ^ 1969279935));
				texts.Add(bv.ajj.tE1kD1vbB(-176059267 << 3 ^ -1407658868), bv.ajj.tE1kD1vbB(638094120 << 3 ^ 810610418));
				texts.Add(bv.ajj.tE1kD1vbB(-1485152368 ^ -1485903788), bv.ajj.tE1kD1vbB(unchecked(-1173338027 + 2086338492) ^ 914354181));
				texts.Add(bv.ajj.tE1kD1vbB(-1361941312 ^ -1362701070), bv.ajj.tE1kD1vbB(unchecked(-1978999510 + 1210888160) ^ -767739718));
				texts.Add(bv.ajj.tE1kD1vbB(-1755728575 ^ -1756557887), bv.ajj.tE1kD1vbB(~92743403 ^ -93560378));
				// −2113494886 + 1348156814 = −765338072, with no wrapping.
				texts.Add(bv.ajj.tE1kD1vbB(-1639008251 << 6 ^ -1816479312), bv.ajj.tE1kD1vbB(unchecked(-2113494886 + 1348156814) ^ -764057752));
				texts.Add(bv.ajj.tE1kD1vbB(unchecked(-555537758 - -344161635) ^ -210628257), bv.ajj.tE1kD1vbB(57449470 ^ 58687378));
				texts.Add(bv.ajj.tE1kD1vbB(757968624 ^ 758716252), bv.ajj.tE1kD1vbB(-176059267 << 3 ^ -1408345260));
				texts.Add(bv.ajj.tE1kD1vbB(20027011 ^ -45226763 ^ -60241014), bv.ajj.tE1kD1vbB(-1639008251 << 6 ^ -1816478962));
				texts.Add(bv.ajj.tE1kD1vbB(2107136034 ^ 2106384976), bv.ajj.tE1kD1vbB(-2063618334 ^ -2064968672));
				texts.Add(bv.ajj.tE1kD1vbB(unchecked(-(-326180897)) ^ 325425859), bv.ajj.tE1kD1vbB(-825697843 >> 3 ^ -103975861));
				texts.Add(bv.ajj.tE1kD1vbB(~-688718323 ^ 689552070), bv.ajj.tE1kD1vbB(unchecked(-1978999510 + 1210888160) ^ -769400108));
				texts.Add(bv.ajj.tE1kD1vbB(-390272926 ^ -391621658), bv.ajj.tE1kD1vbB(unchecked(-(1097170182)) ^ -1097679288));
				texts.Add(bv.ajj.tE1kD1vbB(955612057 ^ 954318927), bv.ajj.tE1kD1vbB(unchecked(1481031353 + -2120149399) ^ -638588466));
				// Both key operands are negative, so the key argument is non-negative.
				texts.Add(bv.ajj.tE1kD1vbB(-1391946383 ^ -1390663337), bv.ajj.tE1kD1vbB(849007752 ^ 847852516));
				texts.Add(bv.ajj.tE1kD1vbB(1384818230 ^ 1386093134), bv.ajj.tE1kD1vbB(-618471139 ^ -617543965));
				texts.Add(bv.ajj.tE1kD1vbB(368756450 >> 3 ^ 44819476), bv.ajj.tE1kD1vbB(~1263060976 ^ -1264351979));
				texts.Add(bv.ajj.tE1kD1vbB(unchecked(761553650 - 2051195075) ^ -1288364287), bv.ajj.tE1kD1vbB(-1290911907 ^ -1290108381));
				texts.Add(bv.ajj.tE1kD1vbB(-1409005705 ^ -1408173339), bv.ajj.tE1kD1vbB(2001257685 ^ 2002549041));
				texts.Add(bv.ajj.tE1kD1vbB(-103055935 >> 1 ^ -50790240), bv.ajj.tE1kD1vbB(886195031 ^ 885456327));
				// −2103011673 − −1531974587 = −571037086, which is in range.
				texts.Add(bv.ajj.tE1kD1vbB(unchecked(-2103011673 - -1531974587) ^ -572386124), bv.ajj.tE1kD1vbB(769030715 ^ 767739155));
				texts.Add(bv.ajj.tE1kD1vbB(unchecked(-1978999510 + 1210888160) ^ -769445276), bv.ajj.tE1kD1vbB(112865589 << 1 ^ 224452052));
				texts.Add(bv.ajj.tE1kD1vbB(-1395676576 >> 1 ^ -697079090), bv.ajj.tE1kD1vbB(1714443969 ^ -1988125224 ^ -279245999));
				texts.Add(bv.ajj.tE1kD1vbB(-1547446362 ^ -1546184922), bv.ajj.tE1kD1vbB(-480441820 ^ -481703188));
				// The value argument repeats an earlier entry's expression exactly. Values may
				// repeat; the dictionary only requires distinct keys.
				texts.Add(bv.ajj.tE1kD1vbB(unchecked(-1978999510 + 1210888160) ^ -769438220), bv.ajj.tE1kD1vbB(955612057 ^ 955582591));
				texts.Add(bv.ajj.tE1kD1vbB(592191197 ^ 593026965), bv.ajj.tE1kD1vbB(-1755728575 ^ -1755460167));
				texts.Add(bv.ajj.tE1kD1vbB(~92743403 ^ -93579132), bv.ajj.tE1kD1vbB(-1753100291 ^ -1752863057));
				texts.Add(bv.ajj.tE1kD1vbB(unchecked(-811404927 - -1184974598) ^ 374405469), bv.ajj.tE1kD1vbB(-480441820 ^ -481703930));
				texts.Add(bv.ajj.tE1kD1vbB(849007752 ^ 848172728), bv.ajj.tE1kD1vbB(unchecked(-(525581976)) ^ -525577662));
				texts.Add(bv.ajj.tE1kD1vbB(955612057 ^ 954317283), bv.ajj.tE1kD1vbB(unchecked(1519087477 - -1524264022) ^ -1251540433));
				texts.Add(bv.ajj.tE1kD1vbB(-2119370360 ^ -2118632630), bv.ajj.tE1kD1vbB(1261907622 >> 6 ^ 19696196));
				texts.Add(bv.ajj.tE1kD1vbB(unchecked(-1978999510 + 1210888160) ^ -769438202), bv.ajj.tE1kD1vbB(368756450 >> 3 ^ 45873218));
				texts.Add(bv.ajj.tE1kD1vbB(-1127559149 ^ -1111617199 ^ 23069206), bv.ajj.tE1kD1vbB(57449470 ^ 57160010));
				texts.Add(bv.ajj.tE1kD1vbB(-390272926 ^ -391631876), bv.ajj.tE1kD1vbB(unchecked(-(-1494326397)) ^ 1494562439));
				texts.Add(bv.ajj.tE1kD1vbB(80464608 ^ 81725702), bv.ajj.tE1kD1vbB(-407308164 ^ -407337160));
				texts.Add(bv.ajj.tE1kD1vbB(unchecked(-(596274364)) ^ -597600396), bv.ajj.tE1kD1vbB(-572737316 << 4 ^ -573021300));
				// This value expression, unchecked(267282873 + 157485802) ^ 425283409, was already
				// used as a value earlier. Only the key must be new.
				texts.Add(bv.ajj.tE1kD1vbB(766298353 ^ 767036553), bv.ajj.tE1kD1vbB(unchecked(267282873 + 157485802) ^ 425283409));
				texts.Add(bv.ajj.tE1kD1vbB(769030715 ^ 767737599), bv.ajj.tE1kD1vbB(590435108 ^ -334067700 ^ -818944246));
				texts.Add(bv.ajj.tE1kD1vbB(1576631450 >> 4 ^ 97211079), bv.ajj.tE1kD1vbB(unchecked(546448557 + -294591704) ^ 252394375));
				texts.Add(bv.ajj.tE1kD1vbB(unchecked(-(805057894)) ^ -803795008), bv.ajj.tE1kD1vbB(1415024523 ^ 1415557899));
				texts.Add(bv.ajj.tE1kD1vbB(107471329 ^ 2002015426 ^ 1898410119), bv.ajj.tE1kD1vbB(unchecked(-(473256990)) ^ -473400298));
				texts.Add(bv.ajj.tE1kD1vbB(-1639008251 << 6 ^ -1816476496), bv.ajj.tE1kD1vbB(1123279486 >> 3 ^ 140289141));
				texts.Add(bv.ajj.tE1kD1vbB(301951573 << 5 ^ 1073319066), bv.ajj.tE1kD1vbB(-1621883889 ^ 581786426 ^ -1108693121));
				texts.Add(bv.ajj.tE1kD1vbB(955612057 ^ 954318111), bv.ajj.tE1kD1vbB(-1253007126 ^ -1252738282));
				texts.Add(bv.ajj.tE1kD1vbB(351238485 ^ 352042885), bv.ajj.tE1kD1vbB(-1639008251 << 6 ^ -1817303446));
				// The value argument repeats the expression 301951573 << 5 ^ 1072632548 from an
				// earlier entry. The key differs, so Add accepts it.
				texts.Add(bv.ajj.tE1kD1vbB(unchecked(1584190542 + -2041780242) ^ -458392800), bv.ajj.tE1kD1vbB(301951573 << 5 ^ 1072632548));
				texts.Add(bv.ajj.tE1kD1vbB(-1549677808 ^ -1548415882), bv.ajj.tE1kD1vbB(-1681582116 ^ -1680748434));
				texts.Add(bv.ajj.tE1kD1vbB(1515596595 ^ 129796115 ^ 1576954656), bv.ajj.tE1kD1vbB(1866453575 ^ 1865162833));
				texts.Add(bv.ajj.tE1kD1vbB(unchecked(-1882896407 + -1672498266) ^ 738210757), bv.ajj.tE1kD1vbB(1714443969 ^ -1988125224 ^ -280326363));
				texts.Add(bv.ajj.tE1kD1vbB(1138168209 >> 6 ^ 18584784), bv.ajj.tE1kD1vbB(102178807 ^ 100986159));
				texts.Add(bv.ajj.tE1kD1vbB(unchecked(1217789448 - -864873158) ^ 2083921966), bv.ajj.tE1kD1vbB(-618471139 ^ -617207759));
				texts.Add(bv.ajj.tE1kD1vbB(603723631 << 2 ^ -1880845254), bv.ajj.tE1kD1vbB(886195031 ^ 885426823));
				texts.Add(bv.ajj.tE1kD1vbB(1866453575 ^ 1865095251), bv.ajj.tE1kD1vbB(unchecked(1217789448 - -864873158) ^ 2082857810));
				texts.Add(bv.ajj.tE1kD1vbB(-1409005705 ^ -1408201449), bv.ajj.tE1kD1vbB(unchecked(-2113494886 + 1348156814) ^ -764269714));
				// −1882896407 + −1672498266 wraps to 739572623. −338792315 − 1751041388 =
				// −2089833703 does not wrap.
				unchecked {
				texts.Add(bv.ajj.tE1kD1vbB(-1882896407 + -1672498266 ^ 738210085), bv.ajj.tE1kD1vbB(-338792315 - 1751041388 ^ -2089001341));
				}
				texts.Add(bv.ajj.tE1kD1vbB(-340941255 ^ -340169521), bv.ajj.tE1kD1vbB(1576631450 >> 4 ^ 97280575));
				texts.Add(bv.ajj.tE1kD1vbB(834744009 ^ 836101513), bv.ajj.tE1kD1vbB(-390272926 ^ -390345814));
				// Two negatives and then a positive in the key make the key argument non-negative.
				texts.Add(bv.ajj.tE1kD1vbB(-685306186 ^ -2068419792 ^ 1401269770), bv.ajj.tE1kD1vbB(955612057 ^ 954633483));
				texts.Add(bv.ajj.tE1kD1vbB(603723631 << 2 ^ -1880844694), bv.ajj.tE1kD1vbB(-1549677808 ^ -1549350988));
				texts.Add(bv.ajj.tE1kD1vbB(unchecked(1584190542 + -2041780242) ^ -458395618), bv.ajj.tE1kD1vbB(1078490029 << 6 ^ 302980272));
				texts.Add(bv.ajj.tE1kD1vbB(20027011 ^ -45226763 ^ -60244454), bv.ajj.tE1kD1vbB(unchecked(-(525581976)) ^ -524305620));
				texts.Add(bv.ajj.tE1kD1vbB(1810330776 << 5 ^ 2096783288), bv.ajj.tE1kD1vbB(368756450 >> 3 ^ 44868162));
				texts.Add(bv.ajj.tE1kD1vbB(unchecked(-(-326180897)) ^ 325446947), bv.ajj.tE1kD1vbB(-655458288 ^ -654476568));
				texts.Add(bv.ajj.tE1kD1vbB(unchecked(1799940252 - 291367419) ^ 1509831663), bv.ajj.tE1kD1vbB(1065419940 << 5 ^ -265064490));
				texts.Add(bv.ajj.tE1kD1vbB(766298353 ^ 767034729), bv.ajj.tE1kD1vbB(-480494090 ^ -481311156));
				texts.Add(bv.ajj.tE1kD1vbB(unchecked(1903431640 + 1395131897) ^ -997664715), bv.ajj.tE1kD1vbB(368756450 >> 3 ^ 44868850));
				texts.Add(bv.ajj.tE1kD1vbB(1367462090 ^ 1368727268), bv.ajj.tE1kD1vbB(-1391946383 ^ -1390712359));
				texts.Add(bv.ajj.tE1kD1vbB(-1624486835 ^ -1623686601), bv.ajj.tE1kD1vbB(1970562279 ^ 1969723897));
				texts.Add(bv.ajj.tE1kD1vbB(-1621883889 ^ 581786426 ^ -1108504079), bv.ajj.tE1kD1vbB(1190242219 ^ 1189239357));
				texts.Add(bv.ajj.tE1kD1vbB(-640206263 ^ -641469095), bv.ajj.tE1kD1vbB(-1522168350 ^ -1521060882));
				// −1179424211 + −1439942225 = −2619366436, which wraps to 1675600860. 1799940252 −
				// 291367419 = 1508572833 is in range.
				unchecked {
				texts.Add(bv.ajj.tE1kD1vbB(-1179424211 + -1439942225 ^ 1674275974), bv.ajj.tE1kD1vbB(1799940252 - 291367419 ^ 1509830919));
				}
				texts.Add(bv.ajj.tE1kD1vbB(-673881063 << 4 ^ 2101514718), bv.ajj.tE1kD1vbB(-1681582116 ^ -1680414578));
				texts.Add(bv.ajj.tE1kD1vbB(-1755728575 ^ -1756535335), bv.ajj.tE1kD1vbB(-850146419 ^ -850977943));
				texts.Add(bv.ajj.tE1kD1vbB(2086189940 ^ 2085382748), bv.ajj.tE1kD1vbB(unchecked(-2113494886 + 1348156814) ^ -764027246));
				texts.Add(bv.ajj.tE1kD1vbB(1190242219 ^ 1189443289), bv.ajj.tE1kD1vbB(~1263060976 ^ -1264371379));
				texts.Add(bv.ajj.tE1kD1vbB(112865589 << 1 ^ 224441300), bv.ajj.tE1kD1vbB(-2119370360 ^ -2118583420));
				// −1603629743 >> 3 is −200453718, since −1603629743 = 8 × −200453718 + 1. This
				// value expression recurs later.
				texts.Add(bv.ajj.tE1kD1vbB(unchecked(1217789448 - -864873158) ^ 2083928774), bv.ajj.tE1kD1vbB(-1603629743 >> 3 ^ -200444288));
				// 761553650 − 2051195075 does not wrap. −1882896407 + −1672498266 does wrap, to
				// 739572623, which requires the block.
				unchecked {
				texts.Add(bv.ajj.tE1kD1vbB(761553650 - 2051195075 ^ -1288343429), bv.ajj.tE1kD1vbB(-1882896407 + -1672498266 ^ 739681227));
				}
				texts.Add(bv.ajj.tE1kD1vbB(-1127559149 ^ -1111617199 ^ 23073756), bv.ajj.tE1kD1vbB(1017330724 ^ 1018687182));
				texts.Add(bv.ajj.tE1kD1vbB(unchecked(-338792315 - 1751041388) ^ -2089060307), bv.ajj.tE1kD1vbB(1503303668 ^ 1502516228));
				texts.Add(bv.ajj.tE1kD1vbB(1078490029 << 6 ^ 302528574), bv.ajj.tE1kD1vbB(~-688718323 ^ 688180744));
				texts.Add(bv.ajj.tE1kD1vbB(1826026672 ^ 1824663418), bv.ajj.tE1kD1vbB(1390301532 ^ 1388991892));
				texts.Add(bv.ajj.tE1kD1vbB(-1639008251 << 6 ^ -1816472236), bv.ajj.tE1kD1vbB(unchecked(-(-1574807925)) ^ 1573803235));
				texts.Add(bv.ajj.tE1kD1vbB(1810330776 << 5 ^ 2096777056), bv.ajj.tE1kD1vbB(-640206263 ^ -641515733));
				// The key's −338792315 − 1751041388 is in range. The value's 1519087477 −
				// −1524264022 wraps to −1251615797.
				unchecked {
				texts.Add(bv.ajj.tE1kD1vbB(-338792315 - 1751041388 ^ -2089058381), bv.ajj.tE1kD1vbB(1519087477 - -1524264022 ^ -1250831531));
				}
				texts.Add(bv.ajj.tE1kD1vbB(-1621883889 ^ 581786426 ^ -1108505661), bv.ajj.tE1kD1vbB(-92476199 ^ -93789143));
				texts.Add(bv.ajj.tE1kD1vbB(766298353 ^ 767040945), bv.ajj.tE1kD1vbB(unchecked(-(805057894)) ^ -803749758));
				texts.Add(bv.ajj.tE1kD1vbB(-2119370360 ^ -2118636540), bv.ajj.tE1kD1vbB(1390301532 ^ 1388993326));
				texts.Add(bv.ajj.tE1kD1vbB(240627106 ^ 239302772), bv.ajj.tE1kD1vbB(-235736382 ^ -236893138));
				texts.Add(bv.ajj.tE1kD1vbB(1163703703 ^ 1162372021), bv.ajj.tE1kD1vbB(-103055935 >> 1 ^ -52414026));
				texts.Add(bv.ajj.tE1kD1vbB(107471329 ^ 2002015426 ^ 1898406735), bv.ajj.tE1kD1vbB(50855004 ^ 50490894));
				texts.Add(bv.ajj.tE1kD1vbB(-480494090 ^ -481760434), bv.ajj.tE1kD1vbB(57449470 ^ 57215268));
				texts.Add(bv.ajj.tE1kD1vbB(-1624486835 ^ -1623680177), bv.ajj.tE1kD1vbB(351238485 ^ 350276701));
				texts.Add(bv.ajj.tE1kD1vbB(-1639008251 << 6 ^ -1816472050), bv.ajj.tE1kD1vbB(1866453575 ^ 1865090527));
				texts.Add(bv.ajj.tE1kD1vbB(955612057 ^ 954313763), bv.ajj.tE1kD1vbB(unchecked(-555537758 - -344161635) ^ -210431147));
				// −2113494886 + 1348156814 = −765338072 is in range. 1694578987 + 645036538 wraps
				// to −1955351771.
				unchecked {
				texts.Add(bv.ajj.tE1kD1vbB(-2113494886 + 1348156814 ^ -764082642), bv.ajj.tE1kD1vbB(1694578987 + 645036538 ^ -1956640609));
				}
				texts.Add(bv.ajj.tE1kD1vbB(-1321574585 << 4 ^ 330378272), bv.ajj.tE1kD1vbB(-384280483 ^ -385094633));
				texts.Add(bv.ajj.tE1kD1vbB(unchecked(1736209910 + 1990835607) ^ -567088367), bv.ajj.tE1kD1vbB(-850146419 ^ -850979989));
				texts.Add(bv.ajj.tE1kD1vbB(102178807 ^ 100910839), bv.ajj.tE1kD1vbB(1078490029 << 6 ^ 303355890));
				texts.Add(bv.ajj.tE1kD1vbB(1138168209 >> 6 ^ 18580746), bv.ajj.tE1kD1vbB(unchecked(-555537758 - -344161635) ^ -210856727));
				texts.Add(bv.ajj.tE1kD1vbB(57449470 ^ 58212968), bv.ajj.tE1kD1vbB(138115654 ^ 137339812));
				texts.Add(bv.ajj.tE1kD1vbB(2102383723 ^ 2103119249), bv.ajj.tE1kD1vbB(1970562279 ^ 1969274531));
				texts.Add(bv.ajj.tE1kD1vbB(unchecked(-2113494886 + 1348156814) ^ -764083084), bv.ajj.tE1kD1vbB(-1753100291 ^ -1752018083));
				// −(−1494326397) is 1494326397. −2113494886 + 1348156814 is in range, so neither
				// argument wraps here.
				unchecked {
				texts.Add(bv.ajj.tE1kD1vbB(-(-1494326397) ^ 1493518037), bv.ajj.tE1kD1vbB(-2113494886 + 1348156814 ^ -764263640));
				}
				texts.Add(bv.ajj.tE1kD1vbB(unchecked(1903431640 + 1395131897) ^ -997667037), bv.ajj.tE1kD1vbB(2001257685 ^ 2002569305));
				texts.Add(bv.ajj.tE1kD1vbB(590435108 ^ -334067700 ^ -818741226), bv.ajj.tE1kD1vbB(1214245027 << 2 ^ 560705438));
				texts.Add(bv.ajj.tE1kD1vbB(-340941255 ^ -340165199), bv.ajj.tE1kD1vbB(1214245027 << 2 ^ 560733358));
				// 1099869542 + 1906971231 wraps to −1288126523. 2055481476 − 60918629 = 1994562847
				// does not.
				unchecked {
				texts.Add(bv.ajj.tE1kD1vbB(1099869542 + 1906971231 ^ -1288936431), bv.ajj.tE1kD1vbB(2055481476 - 60918629 ^ 1995514775));
				}
				texts.Add(bv.ajj.tE1kD1vbB(-480441820 ^ -481700294), bv.ajj.tE1kD1vbB(138115654 ^ 136875196));
				texts.Add(bv.ajj.tE1kD1vbB(834744009 ^ 836104867), bv.ajj.tE1kD1vbB(unchecked(2055481476 - 60918629) ^ 1995532875));
				texts.Add(bv.ajj.tE1kD1vbB(1138168209 >> 6 ^ 18567528), bv.ajj.tE1kD1vbB(unchecked(-1978999510 + 1210888160) ^ -769425282));
				texts.Add(bv.ajj.tE1kD1vbB(-673881063 << 4 ^ 2101496840), bv.ajj.tE1kD1vbB(-1547446362 ^ -1546134918));
				texts.Add(bv.ajj.tE1kD1vbB(603723631 << 2 ^ -1880862650), bv.ajj.tE1kD1vbB(1017330724 ^ 1018638948));
				texts.Add(bv.ajj.tE1kD1vbB(1503303668 ^ 1502517636), bv.ajj.tE1kD1vbB(unchecked(546448557 + -294591704) ^ 253167969));
				texts.Add(bv.ajj.tE1kD1vbB(-480494090 ^ -481807614), bv.ajj.tE1kD1vbB(2107136034 ^ 2106349336));
				texts.Add(bv.ajj.tE1kD1vbB(1334791235 ^ 1335575359), bv.ajj.tE1kD1vbB(769030715 ^ 767718907));
				texts.Add(bv.ajj.tE1kD1vbB(unchecked(-1173338027 + 2086338492) ^ 914315285), bv.ajj.tE1kD1vbB(1214245027 << 2 ^ 560706246));
				texts.Add(bv.ajj.tE1kD1vbB(-655458288 ^ -654667502), bv.ajj.tE1kD1vbB(-1549677808 ^ -1548363178));
				texts.Add(bv.ajj.tE1kD1vbB(unchecked(1736209910 + 1990835607) ^ -567139759), bv.ajj.tE1kD1vbB(-1753100291 ^ -1751837879));
				texts.Add(bv.ajj.tE1kD1vbB(unchecked(-811404927 - -1184974598) ^ 374352611), bv.ajj.tE1kD1vbB(-513145369 >> 6 ^ -7226689));
				texts.Add(bv.ajj.tE1kD1vbB(unchecked(1899725736 - -630254132) ^ -1764183764), bv.ajj.tE1kD1vbB(-825697843 >> 3 ^ -103982227));
				texts.Add(bv.ajj.tE1kD1vbB(1367462090 ^ 1368722932), bv.ajj.tE1kD1vbB(351238485 ^ 352135947));
				texts.Add(bv.ajj.tE1kD1vbB(unchecked(1584190542 + -2041780242) ^ -458399306), bv.ajj.tE1kD1vbB(-100347620 << 5 ^ 1083316338));
				// −1130630810 + −867392868 = −1998023678 stays above int.MinValue, so it does not
				// wrap.
				texts.Add(bv.ajj.tE1kD1vbB(2086189940 ^ 2085381804), bv.ajj.tE1kD1vbB(unchecked(-1130630810 + -867392868) ^ -1998542816));
				texts.Add(bv.ajj.tE1kD1vbB(-2119370360 ^ -2118637652), bv.ajj.tE1kD1vbB(unchecked(1217789448 - -864873158) ^ 2083181724));
				texts.Add(bv.ajj.tE1kD1vbB(-1681582116 ^ -1680750162), bv.ajj.tE1kD1vbB(1261907622 >> 6 ^ 19193914));
				texts.Add(bv.ajj.tE1kD1vbB(unchecked(-(-326180897)) ^ 325451423), bv.ajj.tE1kD1vbB(-92476199 ^ -93350139));
				texts.Add(bv.ajj.tE1kD1vbB(-1624486835 ^ -1623682239), bv.ajj.tE1kD1vbB(-480441820 ^ -481700484));
				// −1732173153 << 3 is exactly −13857385224. Adding 4 × 4294967296 gives
				// 3322483960, which as a signed int is −972483336.
				texts.Add(bv.ajj.tE1kD1vbB(-1732173153 << 3 ^ -971125874), bv.ajj.tE1kD1vbB(unchecked(-1130630810 + -867392868) ^ -1998116964));
				texts.Add(bv.ajj.tE1kD1vbB(2107136034 ^ 2106361828), bv.ajj.tE1kD1vbB(-1485152368 ^ -1485563248));
				texts.Add(bv.ajj.tE1kD1vbB(138115654 ^ 137337426), bv.ajj.tE1kD1vbB(~1006863667 ^ -1006883790));
				texts.Add(bv.ajj.tE1kD1vbB(-572737316 << 4 ^ -572559964), bv.ajj.tE1kD1vbB(1367462090 ^ 1367699540));
				texts.Add(bv.ajj.tE1kD1vbB(-685306186 ^ -2068419792 ^ 1401259316), bv.ajj.tE1kD1vbB(2102383723 ^ 2103227757));
				texts.Add(bv.ajj.tE1kD1vbB(-1658829411 ^ -1657494369), bv.ajj.tE1kD1vbB(1415024523 ^ 1413803729));
				texts.Add(bv.ajj.tE1kD1vbB(590435108 ^ -334067700 ^ -818726280), bv.ajj.tE1kD1vbB(-1549677808 ^ -1549669318));
				texts.Add(bv.ajj.tE1kD1vbB(1163703703 ^ 1162368055), bv.ajj.tE1kD1vbB(1138168209 >> 6 ^ 17734726));
				texts.Add(bv.ajj.tE1kD1vbB(638094120 << 3 ^ 810596526), bv.ajj.tE1kD1vbB(1190242219 ^ 1190527079));
				texts.Add(bv.ajj.tE1kD1vbB(50855004 ^ 51584610), bv.ajj.tE1kD1vbB(-1127559149 ^ -1111617199 ^ 24340812));
				texts.Add(bv.ajj.tE1kD1vbB(1810330776 << 5 ^ 2096787852), bv.ajj.tE1kD1vbB(unchecked(1519087477 - -1524264022) ^ -1250515823));
				texts.Add(bv.ajj.tE1kD1vbB(-1361941312 ^ -1362719204), bv.ajj.tE1kD1vbB(-2119370360 ^ -2118154680));
				texts.Add(bv.ajj.tE1kD1vbB(592191197 ^ 593034743), bv.ajj.tE1kD1vbB(1390301532 ^ 1389220208));
				// −1173338027 + 2086338492 = 913000465 and −(−169260964) = 169260964. Neither
				// wraps.
				unchecked {
				texts.Add(bv.ajj.tE1kD1vbB(-1173338027 + 2086338492 ^ 914336619), bv.ajj.tE1kD1vbB(-(-169260964) ^ 168113990));
				}
				texts.Add(bv.ajj.tE1kD1vbB(unchecked(1736209910 + 1990835607) ^ -567095227), bv.ajj.tE1kD1vbB(-1321574585 << 4 ^ 330724630));
				texts.Add(bv.ajj.tE1kD1vbB(-1522168350 ^ -1521391110), bv.ajj.tE1kD1vbB(1714443969 ^ -1988125224 ^ -279164211));
				texts.Add(bv.ajj.tE1kD1vbB(107471329 ^ 2002015426 ^ 1898402117), bv.ajj.tE1kD1vbB(1216118423 >> 6 ^ 20083652));
				texts.Add(bv.ajj.tE1kD1vbB(unchecked(-(805057894)) ^ -803787220), bv.ajj.tE1kD1vbB(1714229692 ^ 1715376922));
				texts.Add(bv.ajj.tE1kD1vbB(2102383723 ^ 2103128431), bv.ajj.tE1kD1vbB(-1624486835 ^ -1623208101));
				texts.Add(bv.ajj.tE1kD1vbB(955612057 ^ 954310349), bv.ajj.tE1kD1vbB(112865589 << 1 ^ 224911816));
				texts.Add(bv.ajj.tE1kD1vbB(769030715 ^ 767729561), bv.ajj.tE1kD1vbB(-1391946383 ^ -1392026507));
				// Both value operands are positive, so the value argument is non-negative.
				texts.Add(bv.ajj.tE1kD1vbB(-92476199 ^ -93845205), bv.ajj.tE1kD1vbB(784771252 ^ 784949524));
				texts.Add(bv.ajj.tE1kD1vbB(-340941255 ^ -340180871), bv.ajj.tE1kD1vbB(1216118423 >> 6 ^ 20084040));
				texts.Add(bv.ajj.tE1kD1vbB(57449470 ^ 58228078), bv.ajj.tE1kD1vbB(unchecked(1903431640 + 1395131897) ^ -997224209));
				texts.Add(bv.ajj.tE1kD1vbB(unchecked(-811404927 - -1184974598) ^ 374398553), bv.ajj.tE1kD1vbB(~1263060976 ^ -1264379193));
				texts.Add(bv.ajj.tE1kD1vbB(~1263060976 ^ -1264328927), bv.ajj.tE1kD1vbB(-100347620 << 5 ^ 1083317170));
				texts.Add(bv.ajj.tE1kD1vbB(20027011 ^ -45226763 ^ -60254966), bv.ajj.tE1kD1vbB(unchecked(470801473 + 1990329690) ^ -1833030739));
				texts.Add(bv.ajj.tE1kD1vbB(-1522168350 ^ -1521391058), bv.ajj.tE1kD1vbB(unchecked(1903431640 + 1395131897) ^ -996942063));
				texts.Add(bv.ajj.tE1kD1vbB(-1639008251 << 6 ^ -1816467110), bv.ajj.tE1kD1vbB(unchecked(-(-1574807925)) ^ 1573793355));
				texts.Add(bv.ajj.tE1kD1vbB(-1753100291 ^ -1751832681), bv.ajj.tE1kD1vbB(-825697843 >> 3 ^ -104162155));
				texts.Add(bv.ajj.tE1kD1vbB(-513145369 >> 6 ^ -7257937), bv.ajj.tE1kD1vbB(-1681582116 ^ -1680433198));
				texts.Add(bv.ajj.tE1kD1vbB(-655458288 ^ -654677736), bv.ajj.tE1kD1vbB(unchecked(-338792315 - 1751041388) ^ -2089016371));
				texts.Add(bv.ajj.tE1kD1vbB(-673881063 << 4 ^ 2101520582), bv.ajj.tE1kD1vbB(-1253007126 ^ -1253889634));
				texts.Add(bv.ajj.tE1kD1vbB(1017330724 ^ 1018680706), bv.ajj.tE1kD1vbB(~1006863667 ^ -1007684846));
				texts.Add(bv.ajj.tE1kD1vbB(-1732173153 << 3 ^ -971113204), bv.ajj.tE1kD1vbB(2102383723 ^ 2103205413));
				texts.Add(bv.ajj.tE1kD1vbB(-1127559149 ^ -1111617199 ^ 23079686), bv.ajj.tE1kD1vbB(784771252 ^ 785719934));
				texts.Add(bv.ajj.tE1kD1vbB(2107136034 ^ 2106372784), bv.ajj.tE1kD1vbB(unchecked(1481031353 + -2120149399) ^ -638296458));
				texts.Add(bv.ajj.tE1kD1vbB(-232033548 ^ -56706886 ^ 245440684), bv.ajj.tE1kD1vbB(1810330776 << 5 ^ 2096961710));
				texts.Add(bv.ajj.tE1kD1vbB(-176059267 << 3 ^ -1407678248), bv.ajj.tE1kD1vbB(unchecked(-1173338027 + 2086338492) ^ 913884177));
				texts.Add(bv.ajj.tE1kD1vbB(603723631 << 2 ^ -1880836548), bv.ajj.tE1kD1vbB(-1522168350 ^ -1521090200));
				texts.Add(bv.ajj.tE1kD1vbB(-340941255 ^ -340177417), bv.ajj.tE1kD1vbB(2001257685 ^ 2002500495));
				texts.Add(bv.ajj.tE1kD1vbB(unchecked(1584190542 + -2041780242) ^ -458403806), bv.ajj.tE1kD1vbB(80464608 ^ 81282990));
				texts.Add(bv.ajj.tE1kD1vbB(107471329 ^ 2002015426 ^ 1898404175), bv.ajj.tE1kD1vbB(-1603629743 >> 3 ^ -199304168));
				texts.Add(bv.ajj.tE1kD1vbB(1576631450 >> 4 ^ 97221493), bv.ajj.tE1kD1vbB(unchecked(470801473 + 1990329690) ^ -1834848321));
				texts.Add(bv.ajj.tE1kD1vbB(-1753100291 ^ -1751833865), bv.ajj.tE1kD1vbB(unchecked(-(473256990)) ^ -472308364));
				texts.Add(bv.ajj.tE1kD1vbB(2102383723 ^ 2103130417), bv.ajj.tE1kD1vbB(164329923 ^ 165214005));
				texts.Add(bv.ajj.tE1kD1vbB(1163703703 ^ 1162369087), bv.ajj.tE1kD1vbB(590435108 ^ -334067700 ^ -819779498));
				texts.Add(bv.ajj.tE1kD1vbB(102178807 ^ 100921871), bv.ajj.tE1kD1vbB(2086189940 ^ 2086422716));
				texts.Add(bv.ajj.tE1kD1vbB(1810330776 << 5 ^ 2096790854), bv.ajj.tE1kD1vbB(1190242219 ^ 1189226615));
				texts.Add(bv.ajj.tE1kD1vbB(unchecked(-338792315 - 1751041388) ^ -2089073265), bv.ajj.tE1kD1vbB(1123279486 >> 3 ^ 139324537));
				texts.Add(bv.ajj.tE1kD1vbB(-1732173153 << 3 ^ -971113956), bv.ajj.tE1kD1vbB(unchecked(1099869542 + 1906971231) ^ -1289015471));
				texts.Add(bv.ajj.tE1kD1vbB(-390272926 ^ -391641258), bv.ajj.tE1kD1vbB(-103055935 >> 1 ^ -50450914));
				texts.Add(bv.ajj.tE1kD1vbB(766298353 ^ 767043443), bv.ajj.tE1kD1vbB(102178807 ^ 100961961));
				// −(−1574807925) is 1574807925, and −2113494886 + 1348156814 is in range, so this
				// statement needs no wrapping.
				unchecked {
				texts.Add(bv.ajj.tE1kD1vbB(-(-1574807925) ^ 1573471911), bv.ajj.tE1kD1vbB(-2113494886 + 1348156814 ^ -764260406));
				}
				texts.Add(bv.ajj.tE1kD1vbB(1190242219 ^ 1189435275), bv.ajj.tE1kD1vbB(unchecked(1519087477 - -1524264022) ^ -1250539101));
				texts.Add(bv.ajj.tE1kD1vbB(-100347620 << 5 ^ 1083102192), bv.ajj.tE1kD1vbB(unchecked(-(-1494326397)) ^ 1493307023));
				texts.Add(bv.ajj.tE1kD1vbB(-1658829411 ^ -1657490141), bv.ajj.tE1kD1vbB(-1982731255 ^ -1983742095));
				texts.Add(bv.ajj.tE1kD1vbB(unchecked(-(596274364)) ^ -597597622), bv.ajj.tE1kD1vbB(-384280483 ^ -385102961));
				texts.Add(bv.ajj.tE1kD1vbB(164329923 ^ 165644447), bv.ajj.tE1kD1vbB(-235736382 ^ -235243818));
				texts.Add(bv.ajj.tE1kD1vbB(-1522168350 ^ -1521386418), bv.ajj.tE1kD1vbB(-92476199 ^ -93357897));
				texts.Add(bv.ajj.tE1kD1vbB(1810330776 << 5 ^ 2096784122), bv.ajj.tE1kD1vbB(164329923 ^ 163792241));
				texts.Add(bv.ajj.tE1kD1vbB(1367462090 ^ 1368728192), bv.ajj.tE1kD1vbB(791952941 ^ 792462017));
				texts.Add(bv.ajj.tE1kD1vbB(unchecked(-137019360 + -1898327523) ^ -2034507611), bv.ajj.tE1kD1vbB(473488126 ^ 472966732));
				texts.Add(bv.ajj.tE1kD1vbB(-370388556 ^ -369581220), bv.ajj.tE1kD1vbB(unchecked(-(1536875249)) ^ -1536353821));
				texts.Add(bv.ajj.tE1kD1vbB(-850146419 ^ -850970437), bv.ajj.tE1kD1vbB(638094120 << 3 ^ 811060378));
				texts.Add(bv.ajj.tE1kD1vbB(-1391946383 ^ -1390647561), bv.ajj.tE1kD1vbB(unchecked(-2113494886 + 1348156814) ^ -764262314));
				texts.Add(bv.ajj.tE1kD1vbB(1515596595 ^ 129796115 ^ 1576947956), bv.ajj.tE1kD1vbB(~-688718323 ^ 689870568));
				texts.Add(bv.ajj.tE1kD1vbB(1415024523 ^ 1413708719), bv.ajj.tE1kD1vbB(-370388556 ^ -369113594));
				texts.Add(bv.ajj.tE1kD1vbB(-390272926 ^ -391635952), bv.ajj.tE1kD1vbB(1017330724 ^ 1017255718));
				// The key and value both start from unchecked(−811404927 − −1184974598) =
				// 373569671 and differ only in the XOR operand.
				texts.Add(bv.ajj.tE1kD1vbB(-1982731255 ^ -1983571765), bv.ajj.tE1kD1vbB(unchecked(-811404927 - -1184974598) ^ 374841599));
				texts.Add(bv.ajj.tE1kD1vbB(unchecked(-811404927 - -1184974598) ^ 374394263), bv.ajj.tE1kD1vbB(1065419940 << 5 ^ -265089974));
				texts.Add(bv.ajj.tE1kD1vbB(164329923 ^ 165645475), bv.ajj.tE1kD1vbB(20027011 ^ -45226763 ^ -59774098));
				texts.Add(bv.ajj.tE1kD1vbB(50855004 ^ 51579378), bv.ajj.tE1kD1vbB(unchecked(1584190542 + -2041780242) ^ -458611376));
				texts.Add(bv.ajj.tE1kD1vbB(~92743403 ^ -93573910), bv.ajj.tE1kD1vbB(1714443969 ^ -1988125224 ^ -279162203));
				texts.Add(bv.ajj.tE1kD1vbB(-1753100291 ^ -1751828047), bv.ajj.tE1kD1vbB(138115654 ^ 136896584));
				texts.Add(bv.ajj.tE1kD1vbB(-1549677808 ^ -1548403314), bv.ajj.tE1kD1vbB(-1681582116 ^ -1680437886));
				texts.Add(bv.ajj.tE1kD1vbB(766298353 ^ 767049247), bv.ajj.tE1kD1vbB(-1732173153 << 3 ^ -971338164));
				texts.Add(bv.ajj.tE1kD1vbB(unchecked(1217789448 - -864873158) ^ 2083921806), bv.ajj.tE1kD1vbB(1163703703 ^ 1162817007));
				texts.Add(bv.ajj.tE1kD1vbB(-553394129 ^ -552134721), bv.ajj.tE1kD1vbB(-1755728575 ^ -1756746227));
				texts.Add(bv.ajj.tE1kD1vbB(164329923 ^ 165645857), bv.ajj.tE1kD1vbB(1826026672 ^ 1824876720));
				texts.Add(bv.ajj.tE1kD1vbB(unchecked(-(473256990)) ^ -471968816), bv.ajj.tE1kD1vbB(-2119370360 ^ -2118163160));
				texts.Add(bv.ajj.tE1kD1vbB(unchecked(-(473256990)) ^ -471968922), bv.ajj.tE1kD1vbB(102178807 ^ 100958967));
				texts.Add(bv.ajj.tE1kD1vbB(unchecked(1519087477 - -1524264022) ^ -1250876641), bv.ajj.tE1kD1vbB(-480441820 ^ -481177070));
				texts.Add(bv.ajj.tE1kD1vbB(unchecked(1899725736 - -630254132) ^ -1764190982), bv.ajj.tE1kD1vbB(-1639008251 << 6 ^ -1816290076));
				texts.Add(bv.ajj.tE1kD1vbB(2102383723 ^ 2103127325), bv.ajj.tE1kD1vbB(1214245027 << 2 ^ 560741516));
				texts.Add(bv.ajj.tE1kD1vbB(1214245027 << 2 ^ 560683844), bv.ajj.tE1kD1vbB(-513145369 >> 6 ^ -7852223));
				texts.Add(bv.ajj.tE1kD1vbB(-655458288 ^ -654673400), bv.ajj.tE1kD1vbB(20027011 ^ -45226763 ^ -59771576));
				texts.Add(bv.ajj.tE1kD1vbB(-1753100291 ^ -1751829097), bv.ajj.tE1kD1vbB(2102383723 ^ 2103202759));
				texts.Add(bv.ajj.tE1kD1vbB(-1391946383 ^ -1390645301), bv.ajj.tE1kD1vbB(791952941 ^ 791126279));
				texts.Add(bv.ajj.tE1kD1vbB(-1732173153 << 3 ^ -971116556), bv.ajj.tE1kD1vbB(2001257685 ^ 2002475889));
				texts.Add(bv.ajj.tE1kD1vbB(-370388556 ^ -369579288), bv.ajj.tE1kD1vbB(unchecked(-301293704 + -381425173) ^ -681760387));
				texts.Add(bv.ajj.tE1kD1vbB(unchecked(761553650 - 2051195075) ^ -1288349311), bv.ajj.tE1kD1vbB(-1395676576 >> 1 ^ -697010756));
				// Both arguments start from 1799940252 − 291367419 = 1508572833 and differ only in
				// the XOR operand.
				unchecked {
				texts.Add(bv.ajj.tE1kD1vbB(1799940252 - 291367419 ^ 1509819743), bv.ajj.tE1kD1vbB(1799940252 - 291367419 ^ 1509514847));
				}
				texts.Add(bv.ajj.tE1kD1vbB(1826026672 ^ 1824655584), bv.ajj.tE1kD1vbB(1866453575 ^ 1865184043));
				texts.Add(bv.ajj.tE1kD1vbB(-232033548 ^ -56706886 ^ 245446382), bv.ajj.tE1kD1vbB(unchecked(-555537758 - -344161635) ^ -211671501));
				texts.Add(bv.ajj.tE1kD1vbB(unchecked(-1173338027 + 2086338492) ^ 914339043), bv.ajj.tE1kD1vbB(791952941 ^ 791720109));
				// 470801473 + 1990329690 wraps to −1833836133. −301293704 + −381425173 =
				// −682718877 is in range.
				unchecked {
				texts.Add(bv.ajj.tE1kD1vbB(470801473 + 1990329690 ^ -1834672935), bv.ajj.tE1kD1vbB(-301293704 + -381425173 ^ -683014223));
				}
				texts.Add(bv.ajj.tE1kD1vbB(2086189940 ^ 2085373664), bv.ajj.tE1kD1vbB(112865589 << 1 ^ 225504586));
				texts.Add(bv.ajj.tE1kD1vbB(unchecked(1481031353 + -2120149399) ^ -638375738), bv.ajj.tE1kD1vbB(-480494090 ^ -481321204));
				texts.Add(bv.ajj.tE1kD1vbB(-572737316 << 4 ^ -572558346), bv.ajj.tE1kD1vbB(1484074736 ^ 1483115906));
				texts.Add(bv.ajj.tE1kD1vbB(-92476199 ^ -93842849), bv.ajj.tE1kD1vbB(-1982731255 ^ -1983754271));
				texts.Add(bv.ajj.tE1kD1vbB(-370388556 ^ -369578132), bv.ajj.tE1kD1vbB(1214245027 << 2 ^ 560727744));
				texts.Add(bv.ajj.tE1kD1vbB(unchecked(-(596274364)) ^ -597595028), bv.ajj.tE1kD1vbB(80464608 ^ 81292878));
				texts.Add(bv.ajj.tE1kD1vbB(unchecked(-(-72006433)) ^ 73286747), bv.ajj.tE1kD1vbB(-513145369 >> 6 ^ -6943559));
				texts.Add(bv.ajj.tE1kD1vbB(-1127559149 ^ -1111617199 ^ 23084680), bv.ajj.tE1kD1vbB(1384818230 ^ 1384453544));
				texts.Add(bv.ajj.tE1kD1vbB(1163703703 ^ 1162458507), bv.ajj.tE1kD1vbB(unchecked(1099869542 + 1906971231) ^ -1288242491));
				texts.Add(bv.ajj.tE1kD1vbB(~1006863667 ^ -1008108896), bv.ajj.tE1kD1vbB(-1681582116 ^ -1680428484));
				texts.Add(bv.ajj.tE1kD1vbB(unchecked(2055481476 - 60918629) ^ 1995939233), bv.ajj.tE1kD1vbB(1017330724 ^ 1018206740));
				texts.Add(bv.ajj.tE1kD1vbB(-1732173153 << 3 ^ -971237898), bv.ajj.tE1kD1vbB(unchecked(-(596274364)) ^ -595725008));
				texts.Add(bv.ajj.tE1kD1vbB(-1755728575 ^ -1756580831), bv.ajj.tE1kD1vbB(-480494090 ^ -481322180));
				texts.Add(bv.ajj.tE1kD1vbB(unchecked(267282873 + 157485802) ^ 423916819), bv.ajj.tE1kD1vbB(1958162270 >> 1 ^ 977850051));
				texts.Add(bv.ajj.tE1kD1vbB(unchecked(-(473256990)) ^ -471881248), bv.ajj.tE1kD1vbB(592191197 ^ 593476007));
				texts.Add(bv.ajj.tE1kD1vbB(-1658829411 ^ -1657452593), bv.ajj.tE1kD1vbB(1384818230 ^ 1386194066));
				texts.Add(bv.ajj.tE1kD1vbB(-1409005705 ^ -1408154239), bv.ajj.tE1kD1vbB(112865589 << 1 ^ 224485676));
				texts.Add(bv.ajj.tE1kD1vbB(-480441820 ^ -481818192), bv.ajj.tE1kD1vbB(unchecked(-(805057894)) ^ -803812996));
				// −338792315 − 1751041388 and −(525581976) are both in range.
				unchecked {
				texts.Add(bv.ajj.tE1kD1vbB(-338792315 - 1751041388 ^ -2089111715), bv.ajj.tE1kD1vbB(-(525581976) ^ -524728836));
				}
				texts.Add(bv.ajj.tE1kD1vbB(-513145369 >> 6 ^ -7295775), bv.ajj.tE1kD1vbB(unchecked(-(-326180897)) ^ 325330281));
				texts.Add(bv.ajj.tE1kD1vbB(-176059267 << 3 ^ -1407621506), bv.ajj.tE1kD1vbB(-640206263 ^ -641581137));
				texts.Add(bv.ajj.tE1kD1vbB(351238485 ^ 351960861), bv.ajj.tE1kD1vbB(1958162270 >> 1 ^ 978310673));
				texts.Add(bv.ajj.tE1kD1vbB(80464608 ^ 81710156), bv.ajj.tE1kD1vbB(301951573 << 5 ^ 1073285344));
				texts.Add(bv.ajj.tE1kD1vbB(-553394129 ^ -552147167), bv.ajj.tE1kD1vbB(240627106 ^ 239338636));
				texts.Add(bv.ajj.tE1kD1vbB(784771252 ^ 785625030), bv.ajj.tE1kD1vbB(-480441820 ^ -481817104));
				texts.Add(bv.ajj.tE1kD1vbB(-480441820 ^ -481820102), bv.ajj.tE1kD1vbB(-542864607 >> 3 ^ -68732130));
				texts.Add(bv.ajj.tE1kD1vbB(-1253007126 ^ -1253726104), bv.ajj.tE1kD1vbB(1503303668 ^ 1502584592));
				texts.Add(bv.ajj.tE1kD1vbB(-673881063 << 4 ^ 2101561502), bv.ajj.tE1kD1vbB(896650702 ^ 896765768));
				texts.Add(bv.ajj.tE1kD1vbB(834744009 ^ 835987387), bv.ajj.tE1kD1vbB(-100347620 << 5 ^ 1083790338));
				texts.Add(bv.ajj.tE1kD1vbB(-1639008251 << 6 ^ -1816459116), bv.ajj.tE1kD1vbB(unchecked(1903431640 + 1395131897) ^ -996423609));
				texts.Add(bv.ajj.tE1kD1vbB(-340941255 ^ -340218879), bv.ajj.tE1kD1vbB(20027011 ^ -45226763 ^ -59002970));
				texts.Add(bv.ajj.tE1kD1vbB(unchecked(1584190542 + -2041780242) ^ -458443098), bv.ajj.tE1kD1vbB(-1361941312 ^ -1361203326));
				texts.Add(bv.ajj.tE1kD1vbB(unchecked(-1173338027 + 2086338492) ^ 914244349), bv.ajj.tE1kD1vbB(-384280483 ^ -384328761));
				texts.Add(bv.ajj.tE1kD1vbB(~-688718323 ^ 689441486), bv.ajj.tE1kD1vbB(-340941255 ^ -340957173));
				texts.Add(bv.ajj.tE1kD1vbB(-1753100291 ^ -1751858061), bv.ajj.tE1kD1vbB(1017330724 ^ 1017314416));
				texts.Add(bv.ajj.tE1kD1vbB(102178807 ^ 100799529), bv.ajj.tE1kD1vbB(80464608 ^ 79824154));
				texts.Add(bv.ajj.tE1kD1vbB(unchecked(1799940252 - 291367419) ^ 1509946001), bv.ajj.tE1kD1vbB(-1639008251 << 6 ^ -1817718516));
				texts.Add(bv.ajj.tE1kD1vbB(unchecked(-(525581976)) ^ -524726808), bv.ajj.tE1kD1vbB(-340941255 ^ -341033353));
				texts.Add(bv.ajj.tE1kD1vbB(-1603629743 >> 3 ^ -199729800), bv.ajj.tE1kD1vbB(590435108 ^ -334067700 ^ -819699648));
				texts.Add(bv.ajj.tE1kD1vbB(unchecked(-(-1494326397)) ^ 1493471583), bv.ajj.tE1kD1vbB(1714443969 ^ -1988125224 ^ -280283033));
				texts.Add(bv.ajj.tE1kD1vbB(1576631450 >> 4 ^ 97163965), bv.ajj.tE1kD1vbB(112865589 << 1 ^ 225481122));
				texts.Add(bv.ajj.tE1kD1vbB(unchecked(1217789448 - -864873158) ^ 2084037898), bv.ajj.tE1kD1vbB(-850146419 ^ -851417987));
				texts.Add(bv.ajj.tE1kD1vbB(351238485 ^ 351958861), bv.ajj.tE1kD1vbB(1415024523 ^ 1413758919));
				texts.Add(bv.ajj.tE1kD1vbB(351238485 ^ 351958847), bv.ajj.tE1kD1vbB(138115654 ^ 137672964));
				// −(−326180897) is 326180897. 1519087477 − −1524264022 wraps to −1251615797.
				unchecked {
				texts.Add(bv.ajj.tE1kD1vbB(-(-326180897) ^ 325332639), bv.ajj.tE1kD1vbB(1519087477 - -1524264022 ^ -1250530503));
				}
				texts.Add(bv.ajj.tE1kD1vbB(1367462090 ^ 1368711130), bv.ajj.tE1kD1vbB(-553394129 ^ -553389307));
				texts.Add(bv.ajj.tE1kD1vbB(164329923 ^ 165574311), bv.ajj.tE1kD1vbB(1826026672 ^ 1825844564));
				texts.Add(bv.ajj.tE1kD1vbB(50855004 ^ 51573738), bv.ajj.tE1kD1vbB(757968624 ^ 759045916));
				texts.Add(bv.ajj.tE1kD1vbB(1826026672 ^ 1824777402), bv.ajj.tE1kD1vbB(1576631450 >> 4 ^ 97265041));
				texts.Add(bv.ajj.tE1kD1vbB(-1522168350 ^ -1521443394), bv.ajj.tE1kD1vbB(1576631450 >> 4 ^ 97264905));
				texts.Add(bv.ajj.tE1kD1vbB(unchecked(-(1097170182)) ^ -1097887158), bv.ajj.tE1kD1vbB(80464608 ^ 81295808));
				texts.Add(bv.ajj.tE1kD1vbB(-655458288 ^ -654601966), bv.ajj.tE1kD1vbB(1826026672 ^ 1824868148));
				texts.Add(bv.ajj.tE1kD1vbB(unchecked(1217789448 - -864873158) ^ 2084043160), bv.ajj.tE1kD1vbB(638094120 << 3 ^ 811068072));
				texts.Add(bv.ajj.tE1kD1vbB(1384818230 ^ 1386198942), bv.ajj.tE1kD1vbB(886195031 ^ 885126941));
				// −(596274364) and −301293704 + −381425173 = −682718877 are both in range.
				unchecked {
				texts.Add(bv.ajj.tE1kD1vbB(-(596274364) ^ -597654856), bv.ajj.tE1kD1vbB(-301293704 + -381425173 ^ -681755183));
				}
				texts.Add(bv.ajj.tE1kD1vbB(1138168209 >> 6 ^ 18501128), bv.ajj.tE1kD1vbB(-235736382 ^ -236894248));
				texts.Add(bv.ajj.tE1kD1vbB(-1253007126 ^ -1253723576), bv.ajj.tE1kD1vbB(2107136034 ^ 2106322268));
				texts.Add(bv.ajj.tE1kD1vbB(-542864607 >> 3 ^ -69106800), bv.ajj.tE1kD1vbB(-513145369 >> 6 ^ -7726199));
				texts.Add(bv.ajj.tE1kD1vbB(-850146419 ^ -850995003), bv.ajj.tE1kD1vbB(1576631450 >> 4 ^ 97637065));
				texts.Add(bv.ajj.tE1kD1vbB(-2063618334 ^ -2064990856), bv.ajj.tE1kD1vbB(164329923 ^ 164310845));
				texts.Add(bv.ajj.tE1kD1vbB(138115654 ^ 137259432), bv.ajj.tE1kD1vbB(unchecked(1481031353 + -2120149399) ^ -639404612));
				texts.Add(bv.ajj.tE1kD1vbB(unchecked(-(473256990)) ^ -471875678), bv.ajj.tE1kD1vbB(20027011 ^ -45226763 ^ -58982000));
				texts.Add(bv.ajj.tE1kD1vbB(1065419940 << 5 ^ -264929260), bv.ajj.tE1kD1vbB(-176059267 << 3 ^ -1408754928));
				texts.Add(bv.ajj.tE1kD1vbB(1214245027 << 2 ^ 560641642), bv.ajj.tE1kD1vbB(102178807 ^ 102686451));
				texts.Add(bv.ajj.tE1kD1vbB(-1753100291 ^ -1751852345), bv.ajj.tE1kD1vbB(1958162270 >> 1 ^ 977805389));
				texts.Add(bv.ajj.tE1kD1vbB(~1263060976 ^ -1264439933), bv.ajj.tE1kD1vbB(1958162270 >> 1 ^ 977809301));
				texts.Add(bv.ajj.tE1kD1vbB(-384280483 ^ -385004099), bv.ajj.tE1kD1vbB(unchecked(-(-1574807925)) ^ 1573786093));
				texts.Add(bv.ajj.tE1kD1vbB(unchecked(-2103011673 - -1531974587) ^ -572277680), bv.ajj.tE1kD1vbB(~1263060976 ^ -1264287495));
				texts.Add(bv.ajj.tE1kD1vbB(-1621883889 ^ 581786426 ^ -1108588109), bv.ajj.tE1kD1vbB(1826026672 ^ 1824869866));
				texts.Add(bv.ajj.tE1kD1vbB(unchecked(1099869542 + 1906971231) ^ -1288853219), bv.ajj.tE1kD1vbB(-407308164 ^ -408206910));
				texts.Add(bv.ajj.tE1kD1vbB(57449470 ^ 58297554), bv.ajj.tE1kD1vbB(1576631450 >> 4 ^ 97267179));
				texts.Add(bv.ajj.tE1kD1vbB(1214245027 << 2 ^ 560641522), bv.ajj.tE1kD1vbB(-655458288 ^ -654493034));
				texts.Add(bv.ajj.tE1kD1vbB(-1485152368 ^ -1485879230), bv.ajj.tE1kD1vbB(-1753100291 ^ -1752009455));
				texts.Add(bv.ajj.tE1kD1vbB(-618471139 ^ -617088711), bv.ajj.tE1kD1vbB(unchecked(-(525581976)) ^ -524289480));
				texts.Add(bv.ajj.tE1kD1vbB(-572737316 << 4 ^ -572615240), bv.ajj.tE1kD1vbB(-1681582116 ^ -1680429978));
				texts.Add(bv.ajj.tE1kD1vbB(1866453575 ^ 1865075341), bv.ajj.tE1kD1vbB(unchecked(-(596274364)) ^ -597282982));
				texts.Add(bv.ajj.tE1kD1vbB(-825697843 >> 3 ^ -104070617), bv.ajj.tE1kD1vbB(-1624486835 ^ -1625001823));
				texts.Add(bv.ajj.tE1kD1vbB(unchecked(-338792315 - 1751041388) ^ -2089110935), bv.ajj.tE1kD1vbB(784771252 ^ 785716338));
				texts.Add(bv.ajj.tE1kD1vbB(-1658829411 ^ -1657447335), bv.ajj.tE1kD1vbB(1065419940 << 5 ^ -265082456));
				// 1099869542 + 1906971231 wraps to −1288126523. −1173338027 + 2086338492 =
				// 913000465 does not.
				unchecked {
				texts.Add(bv.ajj.tE1kD1vbB(1099869542 + 1906971231 ^ -1288854061), bv.ajj.tE1kD1vbB(-1173338027 + 2086338492 ^ 913888433));
				}
				texts.Add(bv.ajj.tE1kD1vbB(2102383723 ^ 2103102977), bv.ajj.tE1kD1vbB(80464608 ^ 81287136));
				texts.Add(bv.ajj.tE1kD1vbB(791952941 ^ 790701201), bv.ajj.tE1kD1vbB(-513145369 >> 6 ^ -6941131));
				// −1460172869 << 3 is exactly −11681382952. Adding 3 × 4294967296 gives
				// 1203518936.
				texts.Add(bv.ajj.tE1kD1vbB(2001257685 ^ 2002640837), bv.ajj.tE1kD1vbB(-1460172869 << 3 ^ 1202684752));
				texts.Add(bv.ajj.tE1kD1vbB(1190242219 ^ 1189395657), bv.ajj.tE1kD1vbB(473488126 ^ 472605714));
				texts.Add(bv.ajj.tE1kD1vbB(-232033548 ^ -56706886 ^ 245420536), bv.ajj.tE1kD1vbB(unchecked(546448557 + -294591704) ^ 252608643));
				texts.Add(bv.ajj.tE1kD1vbB(-390272926 ^ -391515030), bv.ajj.tE1kD1vbB(unchecked(-555537758 - -344161635) ^ -210430061));
				texts.Add(bv.ajj.tE1kD1vbB(-553394129 ^ -552141709), bv.ajj.tE1kD1vbB(1017330724 ^ 1018201054));
				texts.Add(bv.ajj.tE1kD1vbB(2107136034 ^ 2106410124), bv.ajj.tE1kD1vbB(-1658829411 ^ -1657567801));
				texts.Add(bv.ajj.tE1kD1vbB(1078490029 << 6 ^ 302642754), bv.ajj.tE1kD1vbB(-1409005705 ^ -1407744051));
				texts.Add(bv.ajj.tE1kD1vbB(-1639008251 << 6 ^ -1816454124), bv.ajj.tE1kD1vbB(1576631450 >> 4 ^ 97159779));
				texts.Add(bv.ajj.tE1kD1vbB(886195031 ^ 885481103), bv.ajj.tE1kD1vbB(-1547446362 ^ -1546204790));
				texts.Add(bv.ajj.tE1kD1vbB(757968624 ^ 758689958), bv.ajj.tE1kD1vbB(1958162270 >> 1 ^ 978225411));
				texts.Add(bv.ajj.tE1kD1vbB(-1982731255 ^ -1983581499), bv.ajj.tE1kD1vbB(102178807 ^ 100877241));
				// 1736209910 + 1990835607 wraps to −567921779. −1173338027 + 2086338492 is in
				// range.
				unchecked {
				texts.Add(bv.ajj.tE1kD1vbB(1736209910 + 1990835607 ^ -567071571), bv.ajj.tE1kD1vbB(-1173338027 + 2086338492 ^ 914298065));
				}
				texts.Add(bv.ajj.tE1kD1vbB(-1522168350 ^ -1521446252), bv.ajj.tE1kD1vbB(-1321574585 << 4 ^ 330410332));
				texts.Add(bv.ajj.tE1kD1vbB(unchecked(1736209910 + 1990835607) ^ -567071673), bv.ajj.tE1kD1vbB(1190242219 ^ 1189382027));
				texts.Add(bv.ajj.tE1kD1vbB(1065419940 << 5 ^ -264915798), bv.ajj.tE1kD1vbB(1714443969 ^ -1988125224 ^ -279194165));
				texts.Add(bv.ajj.tE1kD1vbB(-1290911907 ^ -1290068189), bv.ajj.tE1kD1vbB(unchecked(761553650 - 2051195075) ^ -1288404229));
				texts.Add(bv.ajj.tE1kD1vbB(1415024523 ^ 1413656421), bv.ajj.tE1kD1vbB(-407308164 ^ -408037058));
				texts.Add(bv.ajj.tE1kD1vbB(-176059267 << 3 ^ -1407630666), bv.ajj.tE1kD1vbB(1078490029 << 6 ^ 302560988));
				texts.Add(bv.ajj.tE1kD1vbB(-1460172869 << 3 ^ 1202265198), bv.ajj.tE1kD1vbB(unchecked(-(525581976)) ^ -524721308));
				texts.Add(bv.ajj.tE1kD1vbB(~1263060976 ^ -1264444867), bv.ajj.tE1kD1vbB(unchecked(-(-326180897)) ^ 325321387));
				texts.Add(bv.ajj.tE1kD1vbB(-103055935 >> 1 ^ -50815916), bv.ajj.tE1kD1vbB(-1658829411 ^ -1657444713));
				texts.Add(bv.ajj.tE1kD1vbB(~1006863667 ^ -1008117276), bv.ajj.tE1kD1vbB(-370388556 ^ -369528268));
				texts.Add(bv.ajj.tE1kD1vbB(-685306186 ^ -2068419792 ^ 1401177666), bv.ajj.tE1kD1vbB(240627106 ^ 239241656));
				texts.Add(bv.ajj.tE1kD1vbB(unchecked(-(-72006433)) ^ 73375611), bv.ajj.tE1kD1vbB(592191197 ^ 593050223));
				texts.Add(bv.ajj.tE1kD1vbB(896650702 ^ 895805700), bv.ajj.tE1kD1vbB(2001257685 ^ 2002641397));
				texts.Add(bv.ajj.tE1kD1vbB(1261907622 >> 6 ^ 20576752), bv.ajj.tE1kD1vbB(unchecked(-1130630810 + -867392868) ^ -1996639860));
				texts.Add(bv.ajj.tE1kD1vbB(849007752 ^ 848294208), bv.ajj.tE1kD1vbB(unchecked(-(-169260964)) ^ 168006062));
				texts.Add(bv.ajj.tE1kD1vbB(1714443969 ^ -1988125224 ^ -279253713), bv.ajj.tE1kD1vbB(1810330776 << 5 ^ 2096049636));
				texts.Add(bv.ajj.tE1kD1vbB(1826026672 ^ 1824772810), bv.ajj.tE1kD1vbB(-1253007126 ^ -1252974620));
				texts.Add(bv.ajj.tE1kD1vbB(unchecked(-(1536875249)) ^ -1536162893), bv.ajj.tE1kD1vbB(1810330776 << 5 ^ 2096870400));
				texts.Add(bv.ajj.tE1kD1vbB(-1732173153 << 3 ^ -971230254), bv.ajj.tE1kD1vbB(-370388556 ^ -369527080));
				texts.Add(bv.ajj.tE1kD1vbB(unchecked(598809331 + -1083556435) ^ -485589202), bv.ajj.tE1kD1vbB(-513145369 >> 6 ^ -7303227));
				texts.Add(bv.ajj.tE1kD1vbB(unchecked(-1978999510 + 1210888160) ^ -769481438), bv.ajj.tE1kD1vbB(-685306186 ^ -2068419792 ^ 1401179628));
				texts.Add(bv.ajj.tE1kD1vbB(-542864607 >> 3 ^ -69092916), bv.ajj.tE1kD1vbB(1826026672 ^ 1826018202));
				texts.Add(bv.ajj.tE1kD1vbB(1216118423 >> 6 ^ 20240650), bv.ajj.tE1kD1vbB(-1127559149 ^ -1111617199 ^ 24549638));
				texts.Add(bv.ajj.tE1kD1vbB(-1321574585 << 4 ^ 330358086), bv.ajj.tE1kD1vbB(-513145369 >> 6 ^ -7498779));
				// 1903431640 + 1395131897 wraps to −996403759. The value expression −(596274364) ^
				// −595742874 repeats one used earlier.
				unchecked {
				texts.Add(bv.ajj.tE1kD1vbB(1903431640 + 1395131897 ^ -997638993), bv.ajj.tE1kD1vbB(-(596274364) ^ -595742874));
				}
				texts.Add(bv.ajj.tE1kD1vbB(unchecked(-(-1494326397)) ^ 1493480889), bv.ajj.tE1kD1vbB(-407308164 ^ -408038800));
				texts.Add(bv.ajj.tE1kD1vbB(351238485 ^ 351949687), bv.ajj.tE1kD1vbB(-1290911907 ^ -1291451471));
				texts.Add(bv.ajj.tE1kD1vbB(unchecked(267282873 + 157485802) ^ 423911115), bv.ajj.tE1kD1vbB(886195031 ^ 885484007));
				texts.Add(bv.ajj.tE1kD1vbB(1216118423 >> 6 ^ 20241202), bv.ajj.tE1kD1vbB(1017330724 ^ 1018566442));
				texts.Add(bv.ajj.tE1kD1vbB(1078490029 << 6 ^ 302628970), bv.ajj.tE1kD1vbB(-1549677808 ^ -1548427166));
				texts.Add(bv.ajj.tE1kD1vbB(unchecked(2055481476 - 60918629) ^ 1995945623), bv.ajj.tE1kD1vbB(-1658829411 ^ -1657442733));
				// −(−326180897) and −(525581976) both fold without wrapping.
				unchecked {
				texts.Add(bv.ajj.tE1kD1vbB(-(-326180897) ^ 325323725), bv.ajj.tE1kD1vbB(-(525581976) ^ -524718756));
				}
				texts.Add(bv.ajj.tE1kD1vbB(2102383723 ^ 2103113765), bv.ajj.tE1kD1vbB(-513145369 >> 6 ^ -6933225));
				texts.Add(bv.ajj.tE1kD1vbB(unchecked(-137019360 + -1898327523) ^ -2034614615), bv.ajj.tE1kD1vbB(834744009 ^ 835978437));
				texts.Add(bv.ajj.tE1kD1vbB(unchecked(-(-72006433)) ^ 73373693), bv.ajj.tE1kD1vbB(-92476199 ^ -93007819));
				texts.Add(bv.ajj.tE1kD1vbB(20027011 ^ -45226763 ^ -60203180), bv.ajj.tE1kD1vbB(unchecked(-(596274364)) ^ -597611626));
				texts.Add(bv.ajj.tE1kD1vbB(-825697843 >> 3 ^ -104057261), bv.ajj.tE1kD1vbB(-1732173153 << 3 ^ -971133512));
				texts.Add(bv.ajj.tE1kD1vbB(-1621883889 ^ 581786426 ^ -1108577659), bv.ajj.tE1kD1vbB(-1391946383 ^ -1392040209));
				texts.Add(bv.ajj.tE1kD1vbB(-1621883889 ^ 581786426 ^ -1108577587), bv.ajj.tE1kD1vbB(590435108 ^ -334067700 ^ -819356120));
				texts.Add(bv.ajj.tE1kD1vbB(-1522168350 ^ -1521441828), bv.ajj.tE1kD1vbB(-235736382 ^ -236463036));
				texts.Add(bv.ajj.tE1kD1vbB(-235736382 ^ -236463002), bv.ajj.tE1kD1vbB(unchecked(1584190542 + -2041780242) ^ -458452266));
				texts.Add(bv.ajj.tE1kD1vbB(1390301532 ^ 1389067856), bv.ajj.tE1kD1vbB(1714229692 ^ 1714962154));
				texts.Add(bv.ajj.tE1kD1vbB(-2119370360 ^ -2118527248), bv.ajj.tE1kD1vbB(~1006863667 ^ -1008118516));
				texts.Add(bv.ajj.tE1kD1vbB(1334791235 ^ 1335518113), bv.ajj.tE1kD1vbB(164329923 ^ 165562863));
				// The value 791952941 ^ 792462017 repeats an earlier entry's value expression. The
				// key is different.
				texts.Add(bv.ajj.tE1kD1vbB(102178807 ^ 100806595), bv.ajj.tE1kD1vbB(791952941 ^ 792462017));
				texts.Add(bv.ajj.tE1kD1vbB(-1549677808 ^ -1548420244), bv.ajj.tE1kD1vbB(unchecked(546448557 + -294591704) ^ 253114131));
				texts.Add(bv.ajj.tE1kD1vbB(unchecked(-1882896407 + -1672498266) ^ 738315073), bv.ajj.tE1kD1vbB(-640206263 ^ -641423543));
				texts.Add(bv.ajj.tE1kD1vbB(~-688718323 ^ 689451236), bv.ajj.tE1kD1vbB(-1409005705 ^ -1408901319));
				texts.Add(bv.ajj.tE1kD1vbB(-340941255 ^ -340224169), bv.ajj.tE1kD1vbB(unchecked(-811404927 - -1184974598) ^ 374829555));
				texts.Add(bv.ajj.tE1kD1vbB(-685306186 ^ -2068419792 ^ 1401181250), bv.ajj.tE1kD1vbB(1714229692 ^ 1715361904));
				texts.Add(bv.ajj.tE1kD1vbB(-480494090 ^ -481751062), bv.ajj.tE1kD1vbB(351238485 ^ 352072527));
				texts.Add(bv.ajj.tE1kD1vbB(-100347620 << 5 ^ 1083118066), bv.ajj.tE1kD1vbB(1123279486 >> 3 ^ 139870461));
				texts.Add(bv.ajj.tE1kD1vbB(164329923 ^ 165563145), bv.ajj.tE1kD1vbB(-1982731255 ^ -1982213915));
				texts.Add(bv.ajj.tE1kD1vbB(757968624 ^ 758685136), bv.ajj.tE1kD1vbB(unchecked(267282873 + 157485802) ^ 423762731));
				// 1903431640 + 1395131897 wraps. 267282873 + 157485802 = 424768675 does not.
				unchecked {
				texts.Add(bv.ajj.tE1kD1vbB(1903431640 + 1395131897 ^ -997644631), bv.ajj.tE1kD1vbB(267282873 + 157485802 ^ 423762761));
				}
				texts.Add(bv.ajj.tE1kD1vbB(-1127559149 ^ -1111617199 ^ 23196300), bv.ajj.tE1kD1vbB(-1621883889 ^ 581786426 ^ -1107610361));
				texts.Add(bv.ajj.tE1kD1vbB(-2119370360 ^ -2118529630), bv.ajj.tE1kD1vbB(unchecked(1584190542 + -2041780242) ^ -457451962));
				texts.Add(bv.ajj.tE1kD1vbB(-235736382 ^ -236468666), bv.ajj.tE1kD1vbB(unchecked(1903431640 + 1395131897) ^ -996245735));
				texts.Add(bv.ajj.tE1kD1vbB(1576631450 >> 4 ^ 97166121), bv.ajj.tE1kD1vbB(-1522168350 ^ -1522014474));
				texts.Add(bv.ajj.tE1kD1vbB(473488126 ^ 472772548), bv.ajj.tE1kD1vbB(-1603629743 >> 3 ^ -200333438));
				texts.Add(bv.ajj.tE1kD1vbB(-235736382 ^ -236468396), bv.ajj.tE1kD1vbB(834744009 ^ 835015769));
				texts.Add(bv.ajj.tE1kD1vbB(1866453575 ^ 1865082807), bv.ajj.tE1kD1vbB(-655458288 ^ -655558138));
				texts.Add(bv.ajj.tE1kD1vbB(2102383723 ^ 2103108135), bv.ajj.tE1kD1vbB(unchecked(1584190542 + -2041780242) ^ -457456040));
				texts.Add(bv.ajj.tE1kD1vbB(unchecked(-1130630810 + -867392868) ^ -1996643676), bv.ajj.tE1kD1vbB(107471329 ^ 2002015426 ^ 1897976693));
				texts.Add(bv.ajj.tE1kD1vbB(1970562279 ^ 1969312741), bv.ajj.tE1kD1vbB(784771252 ^ 785763952));
				texts.Add(bv.ajj.tE1kD1vbB(unchecked(-811404927 - -1184974598) ^ 374411227), bv.ajj.tE1kD1vbB(834744009 ^ 834701805));
				texts.Add(bv.ajj.tE1kD1vbB(unchecked(-2113494886 + 1348156814) ^ -764089968), bv.ajj.tE1kD1vbB(-480441820 ^ -480676888));
				texts.Add(bv.ajj.tE1kD1vbB(unchecked(470801473 + 1990329690) ^ -1834690167), bv.ajj.tE1kD1vbB(955612057 ^ 955571369));
				texts.Add(bv.ajj.tE1kD1vbB(1503303668 ^ 1502588826), bv.ajj.tE1kD1vbB(unchecked(1584190542 + -2041780242) ^ -457325038));
				texts.Add(bv.ajj.tE1kD1vbB(1017330724 ^ 1018561772), bv.ajj.tE1kD1vbB(unchecked(598809331 + -1083556435) ^ -484452714));
				texts.Add(bv.ajj.tE1kD1vbB(102178807 ^ 100804307), bv.ajj.tE1kD1vbB(-1603629743 >> 3 ^ -200679638));
				// −(596274364) is in range. 1099869542 + 1906971231 wraps to −1288126523.
				unchecked {
				texts.Add(bv.ajj.tE1kD1vbB(-(596274364) ^ -597644742), bv.ajj.tE1kD1vbB(1099869542 + 1906971231 ^ -1287900905));
				}
				texts.Add(bv.ajj.tE1kD1vbB(unchecked(-1179424211 + -1439942225) ^ 1674222086), bv.ajj.tE1kD1vbB(1958162270 >> 1 ^ 979310735));
				texts.Add(bv.ajj.tE1kD1vbB(unchecked(-1173338027 + 2086338492) ^ 914256421), bv.ajj.tE1kD1vbB(-1485152368 ^ -1485164016));
				texts.Add(bv.ajj.tE1kD1vbB(2001257685 ^ 2002648645), bv.ajj.tE1kD1vbB(-370388556 ^ -370238282));
				texts.Add(bv.ajj.tE1kD1vbB(unchecked(-(-169260964)) ^ 168004942), bv.ajj.tE1kD1vbB(1866453575 ^ 1866168581));
				texts.Add(bv.ajj.tE1kD1vbB(107471329 ^ 2002015426 ^ 1898352235), bv.ajj.tE1kD1vbB(-390272926 ^ -390577164));
				texts.Add(bv.ajj.tE1kD1vbB(unchecked(-338792315 - 1751041388) ^ -2089119555), bv.ajj.tE1kD1vbB(-384280483 ^ -384998493));
				// 1217789448 − −864873158 = 2082662606 fits in an int. 1099869542 + 1906971231
				// wraps.
				unchecked {
				texts.Add(bv.ajj.tE1kD1vbB(1217789448 - -864873158 ^ 2084033756), bv.ajj.tE1kD1vbB(1099869542 + 1906971231 ^ -1289005605));
				}
				texts.Add(bv.ajj.tE1kD1vbB(1138168209 >> 6 ^ 18505772), bv.ajj.tE1kD1vbB(unchecked(-1978999510 + 1210888160) ^ -769478194));
				texts.Add(bv.ajj.tE1kD1vbB(757968624 ^ 758682138), bv.ajj.tE1kD1vbB(2107136034 ^ 2106418528));
				texts.Add(bv.ajj.tE1kD1vbB(1216118423 >> 6 ^ 20237464), bv.ajj.tE1kD1vbB(-480441820 ^ -481806440));
				texts.Add(bv.ajj.tE1kD1vbB(1123279486 >> 3 ^ 139149721), bv.ajj.tE1kD1vbB(2107136034 ^ 2106320138));
				texts.Add(bv.ajj.tE1kD1vbB(-1658829411 ^ -1657439309), bv.ajj.tE1kD1vbB(886195031 ^ 885489119));
				texts.Add(bv.ajj.tE1kD1vbB(1261907622 >> 6 ^ 20570642), bv.ajj.tE1kD1vbB(351238485 ^ 352035251));
				texts.Add(bv.ajj.tE1kD1vbB(-2063618334 ^ -2065002014), bv.ajj.tE1kD1vbB(unchecked(-(-1574807925)) ^ 1573426735));
				texts.Add(bv.ajj.tE1kD1vbB(unchecked(-2103011673 - -1531974587) ^ -572287506), bv.ajj.tE1kD1vbB(1334791235 ^ 1335522215));
				texts.Add(bv.ajj.tE1kD1vbB(~92743403 ^ -93480678), bv.ajj.tE1kD1vbB(-1621883889 ^ 581786426 ^ -1108598947));
				texts.Add(bv.ajj.tE1kD1vbB(-232033548 ^ -56706886 ^ 245402348), bv.ajj.tE1kD1vbB(-1549677808 ^ -1548448790));
				texts.Add(bv.ajj.tE1kD1vbB(603723631 << 2 ^ -1880810350), bv.ajj.tE1kD1vbB(1017330724 ^ 1017377302));
				texts.Add(bv.ajj.tE1kD1vbB(-1753100291 ^ -1751871883), bv.ajj.tE1kD1vbB(351238485 ^ 351019577));
				texts.Add(bv.ajj.tE1kD1vbB(1384818230 ^ 1386211286), bv.ajj.tE1kD1vbB(unchecked(1099869542 + 1906971231) ^ -1289027287));
				texts.Add(bv.ajj.tE1kD1vbB(1216118423 >> 6 ^ 20231104), bv.ajj.tE1kD1vbB(-340941255 ^ -341827217));
				texts.Add(bv.ajj.tE1kD1vbB(unchecked(2055481476 - 60918629) ^ 1995956109), bv.ajj.tE1kD1vbB(1484074736 ^ 1483117984));
				texts.Add(bv.ajj.tE1kD1vbB(-572737316 << 4 ^ -572600532), bv.ajj.tE1kD1vbB(368756450 >> 3 ^ 44884838));
				texts.Add(bv.ajj.tE1kD1vbB(766298353 ^ 767134645), bv.ajj.tE1kD1vbB(unchecked(2055481476 - 60918629) ^ 1994781661));
				texts.Add(bv.ajj.tE1kD1vbB(unchecked(-(473256990)) ^ -471865240), bv.ajj.tE1kD1vbB(-1290911907 ^ -1291421029));
				texts.Add(bv.ajj.tE1kD1vbB(-640206263 ^ -641566329), bv.ajj.tE1kD1vbB(unchecked(-(-326180897)) ^ 326488927));
				texts.Add(bv.ajj.tE1kD1vbB(1515596595 ^ 129796115 ^ 1577051956), bv.ajj.tE1kD1vbB(138115654 ^ 138381710));
				texts.Add(bv.ajj.tE1kD1vbB(1390301532 ^ 1389040900), bv.ajj.tE1kD1vbB(-1549677808 ^ -1549384478));
				texts.Add(bv.ajj.tE1kD1vbB(-1658829411 ^ -1657470717), bv.ajj.tE1kD1vbB(-384280483 ^ -383874723));
				texts.Add(bv.ajj.tE1kD1vbB(955612057 ^ 954220411), bv.ajj.tE1kD1vbB(unchecked(1217789448 - -864873158) ^ 2082588764));
				texts.Add(bv.ajj.tE1kD1vbB(240627106 ^ 239265930), bv.ajj.tE1kD1vbB(-1621883889 ^ 581786426 ^ -1107656723));
				texts.Add(bv.ajj.tE1kD1vbB(~1263060976 ^ -1264419485), bv.ajj.tE1kD1vbB(unchecked(-137019360 + -1898327523) ^ -2036293213));
				texts.Add(bv.ajj.tE1kD1vbB(1390301532 ^ 1389040878), bv.ajj.tE1kD1vbB(-1253007126 ^ -1252071958));
				texts.Add(bv.ajj.tE1kD1vbB(-1127559149 ^ -1111617199 ^ 23168180), bv.ajj.tE1kD1vbB(unchecked(-(1536875249)) ^ -1536138445));
				texts.Add(bv.ajj.tE1kD1vbB(791952941 ^ 790722703), bv.ajj.tE1kD1vbB(603723631 << 2 ^ -1880810662));
				texts.Add(bv.ajj.tE1kD1vbB(-1658829411 ^ -1657470301), bv.ajj.tE1kD1vbB(-1321574585 << 4 ^ 330347508));
				texts.Add(bv.ajj.tE1kD1vbB(-1624486835 ^ -1623651419), bv.ajj.tE1kD1vbB(unchecked(-1978999510 + 1210888160) ^ -769473242));
				// 1903431640 + 1395131897 wraps to −996403759. 267282873 + 157485802 = 424768675
				// does not.
				unchecked {
				texts.Add(bv.ajj.tE1kD1vbB(1903431640 + 1395131897 ^ -997630633), bv.ajj.tE1kD1vbB(267282873 + 157485802 ^ 423902319));
				}
				texts.Add(bv.ajj.tE1kD1vbB(1078490029 << 6 ^ 302621248), bv.ajj.tE1kD1vbB(164329923 ^ 165556359));
				texts.Add(bv.ajj.tE1kD1vbB(-235736382 ^ -236471380), bv.ajj.tE1kD1vbB(1866453575 ^ 1865063411));
				texts.Add(bv.ajj.tE1kD1vbB(757968624 ^ 758703352), bv.ajj.tE1kD1vbB(unchecked(-(-169260964)) ^ 168033768));
				texts.Add(bv.ajj.tE1kD1vbB(-1409005705 ^ -1408168475), bv.ajj.tE1kD1vbB(886195031 ^ 885459343));
				texts.Add(bv.ajj.tE1kD1vbB(unchecked(-1882896407 + -1672498266) ^ 738308241), bv.ajj.tE1kD1vbB(-685306186 ^ -2068419792 ^ 1401171684));
				texts.Add(bv.ajj.tE1kD1vbB(2001257685 ^ 2002620279), bv.ajj.tE1kD1vbB(unchecked(1694578987 + 645036538) ^ -1956185905));
				texts.Add(bv.ajj.tE1kD1vbB(unchecked(1584190542 + -2041780242) ^ -458428390), bv.ajj.tE1kD1vbB(-850146419 ^ -851015711));
				texts.Add(bv.ajj.tE1kD1vbB(-384280483 ^ -385018633), bv.ajj.tE1kD1vbB(2102383723 ^ 2103089305));
				texts.Add(bv.ajj.tE1kD1vbB(-553394129 ^ -552162033), bv.ajj.tE1kD1vbB(unchecked(-301293704 + -381425173) ^ -681851899));
				texts.Add(bv.ajj.tE1kD1vbB(1970562279 ^ 1969301877), bv.ajj.tE1kD1vbB(590435108 ^ -334067700 ^ -818768142));
				texts.Add(bv.ajj.tE1kD1vbB(-850146419 ^ -851016229), bv.ajj.tE1kD1vbB(unchecked(2055481476 - 60918629) ^ 1995953027));
				texts.Add(bv.ajj.tE1kD1vbB(unchecked(1519087477 - -1524264022) ^ -1250913087), bv.ajj.tE1kD1vbB(1384818230 ^ 1386211684));
				texts.Add(bv.ajj.tE1kD1vbB(20027011 ^ -45226763 ^ -60211782), bv.ajj.tE1kD1vbB(-1658829411 ^ -1657465457));
				texts.Add(bv.ajj.tE1kD1vbB(unchecked(-1882896407 + -1672498266) ^ 738306823), bv.ajj.tE1kD1vbB(2102383723 ^ 2103203709));
				texts.Add(bv.ajj.tE1kD1vbB(unchecked(1481031353 + -2120149399) ^ -638417422), bv.ajj.tE1kD1vbB(-1549677808 ^ -1548597070));
				texts.Add(bv.ajj.tE1kD1vbB(unchecked(1099869542 + 1906971231) ^ -1288835373), bv.ajj.tE1kD1vbB(-1127559149 ^ -1111617199 ^ 23171100));
				// 598809331 + −1083556435 = −484747104 and −(473256990) are both in range.
				unchecked {
				texts.Add(bv.ajj.tE1kD1vbB(598809331 + -1083556435 ^ -485619340), bv.ajj.tE1kD1vbB(-(473256990) ^ -471860744));
				}
				texts.Add(bv.ajj.tE1kD1vbB(791952941 ^ 790719649), bv.ajj.tE1kD1vbB(1484074736 ^ 1482718244));
				texts.Add(bv.ajj.tE1kD1vbB(-1732173153 << 3 ^ -971225156), bv.ajj.tE1kD1vbB(unchecked(-(596274364)) ^ -597638962));
				texts.Add(bv.ajj.tE1kD1vbB(2001257685 ^ 2002622259), bv.ajj.tE1kD1vbB(-1547446362 ^ -1546222712));
				texts.Add(bv.ajj.tE1kD1vbB(unchecked(-1179424211 + -1439942225) ^ 1674245968), bv.ajj.tE1kD1vbB(-685306186 ^ -2068419792 ^ 1401172308));
				texts.Add(bv.ajj.tE1kD1vbB(1138168209 >> 6 ^ 18483550), bv.ajj.tE1kD1vbB(-480494090 ^ -481728378));
				texts.Add(bv.ajj.tE1kD1vbB(-1395676576 >> 1 ^ -697139054), bv.ajj.tE1kD1vbB(784771252 ^ 785644876));
				texts.Add(bv.ajj.tE1kD1vbB(unchecked(1899725736 - -630254132) ^ -1764148232), bv.ajj.tE1kD1vbB(-553394129 ^ -553184431));
				texts.Add(bv.ajj.tE1kD1vbB(2107136034 ^ 2106396254), bv.ajj.tE1kD1vbB(-1753100291 ^ -1752875979));
				// −338792315 − 1751041388 and −(525581976) are both in range.
				unchecked {
				texts.Add(bv.ajj.tE1kD1vbB(-338792315 - 1751041388 ^ -2089091637), bv.ajj.tE1kD1vbB(-(525581976) ^ -525801886));
				}
				texts.Add(bv.ajj.tE1kD1vbB(1190242219 ^ 1189408897), bv.ajj.tE1kD1vbB(-100347620 << 5 ^ 1084130518));
				texts.Add(bv.ajj.tE1kD1vbB(102178807 ^ 100812919), bv.ajj.tE1kD1vbB(50855004 ^ 50872094));
				texts.Add(bv.ajj.tE1kD1vbB(unchecked(1099869542 + 1906971231) ^ -1288837091), bv.ajj.tE1kD1vbB(-100347620 << 5 ^ 1083564058));
				texts.Add(bv.ajj.tE1kD1vbB(1261907622 >> 6 ^ 20546708), bv.ajj.tE1kD1vbB(unchecked(267282873 + 157485802) ^ 424747613));
				texts.Add(bv.ajj.tE1kD1vbB(-1624486835 ^ -1623649077), bv.ajj.tE1kD1vbB(1261907622 >> 6 ^ 19430436));
				texts.Add(bv.ajj.tE1kD1vbB(1261907622 >> 6 ^ 20546662), bv.ajj.tE1kD1vbB(unchecked(1736209910 + 1990835607) ^ -568039937));
				texts.Add(bv.ajj.tE1kD1vbB(80464608 ^ 81695700), bv.ajj.tE1kD1vbB(unchecked(-1130630810 + -867392868) ^ -1997762562));
				texts.Add(bv.ajj.tE1kD1vbB(unchecked(1799940252 - 291367419) ^ 1509926699), bv.ajj.tE1kD1vbB(-100347620 << 5 ^ 1083564146));
				texts.Add(bv.ajj.tE1kD1vbB(unchecked(-(1536875249)) ^ -1536131859), bv.ajj.tE1kD1vbB(-1658829411 ^ -1657830971));
				texts.Add(bv.ajj.tE1kD1vbB(1826026672 ^ 1824763528), bv.ajj.tE1kD1vbB(2102383723 ^ 2103086843));
				texts.Add(bv.ajj.tE1kD1vbB(~1263060976 ^ -1264426243), bv.ajj.tE1kD1vbB(unchecked(-811404927 - -1184974598) ^ 374432719));
				texts.Add(bv.ajj.tE1kD1vbB(1415024523 ^ 1413665835), bv.ajj.tE1kD1vbB(-542864607 >> 3 ^ -69088612));
				texts.Add(bv.ajj.tE1kD1vbB(102178807 ^ 100811741), bv.ajj.tE1kD1vbB(unchecked(1799940252 - 291367419) ^ 1509925409));
				texts.Add(bv.ajj.tE1kD1vbB(955612057 ^ 954214187), bv.ajj.tE1kD1vbB(791952941 ^ 791943447));
				texts.Add(bv.ajj.tE1kD1vbB(1503303668 ^ 1502595838), bv.ajj.tE1kD1vbB(-1658829411 ^ -1658717549));
				// The value expression −1603629743 >> 3 ^ −200444288 repeats one from an earlier
				// entry.
				texts.Add(bv.ajj.tE1kD1vbB(1714229692 ^ 1714965724), bv.ajj.tE1kD1vbB(-1603629743 >> 3 ^ -200444288));
				texts.Add(bv.ajj.tE1kD1vbB(-513145369 >> 6 ^ -7277139), bv.ajj.tE1kD1vbB(592191197 ^ 592332441));
				texts.Add(bv.ajj.tE1kD1vbB(~92743403 ^ -93485306), bv.ajj.tE1kD1vbB(-103055935 >> 1 ^ -50798452));
				texts.Add(bv.ajj.tE1kD1vbB(-1603629743 >> 3 ^ -199749878), bv.ajj.tE1kD1vbB(-1732173153 << 3 ^ -971224576));
				texts.Add(bv.ajj.tE1kD1vbB(112865589 << 1 ^ 224476488), bv.ajj.tE1kD1vbB(unchecked(1899725736 - -630254132) ^ -1764150624));
				texts.Add(bv.ajj.tE1kD1vbB(1384818230 ^ 1386215838), bv.ajj.tE1kD1vbB(-480494090 ^ -481731082));
				texts.Add(bv.ajj.tE1kD1vbB(-1409005705 ^ -1408161963), bv.ajj.tE1kD1vbB(unchecked(-1173338027 + 2086338492) ^ 914237549));
				texts.Add(bv.ajj.tE1kD1vbB(1261907622 >> 6 ^ 20561306), bv.ajj.tE1kD1vbB(1214245027 << 2 ^ 560645108));
				texts.Add(bv.ajj.tE1kD1vbB(849007752 ^ 848279174), bv.ajj.tE1kD1vbB(-390272926 ^ -391542262));
				texts.Add(bv.ajj.tE1kD1vbB(-2063618334 ^ -2064986638), bv.ajj.tE1kD1vbB(766298353 ^ 767142809));
				texts.Add(bv.ajj.tE1kD1vbB(1810330776 << 5 ^ 2096887562), bv.ajj.tE1kD1vbB(368756450 >> 3 ^ 45128606));
				// 761553650 − 2051195075 = −1289641425 and −1130630810 + −867392868 = −1998023678
				// are both in range.
				unchecked {
				texts.Add(bv.ajj.tE1kD1vbB(761553650 - 2051195075 ^ -1288386997), bv.ajj.tE1kD1vbB(-1130630810 + -867392868 ^ -1998104680));
				}
				texts.Add(bv.ajj.tE1kD1vbB(-1547446362 ^ -1546210534), bv.ajj.tE1kD1vbB(-1361941312 ^ -1362687938));
				// −(525581976) and −301293704 + −381425173 = −682718877 fold without wrapping.
				unchecked {
				texts.Add(bv.ajj.tE1kD1vbB(-(525581976) ^ -524737446), bv.ajj.tE1kD1vbB(-301293704 + -381425173 ^ -681841647));
				}
				texts.Add(bv.ajj.tE1kD1vbB(-1755728575 ^ -1756573461), bv.ajj.tE1kD1vbB(-513145369 >> 6 ^ -8299671));
				texts.Add(bv.ajj.tE1kD1vbB(unchecked(267282873 + 157485802) ^ 423891279), bv.ajj.tE1kD1vbB(368756450 >> 3 ^ 45853460));
				texts.Add(bv.ajj.tE1kD1vbB(112865589 << 1 ^ 224461894), bv.ajj.tE1kD1vbB(-390272926 ^ -390371440));
				texts.Add(bv.ajj.tE1kD1vbB(1515596595 ^ 129796115 ^ 1577043278), bv.ajj.tE1kD1vbB(unchecked(470801473 + 1990329690) ^ -1833488229));
				texts.Add(bv.ajj.tE1kD1vbB(-640206263 ^ -641573657), bv.ajj.tE1kD1vbB(unchecked(-(-1574807925)) ^ 1574865383));
				texts.Add(bv.ajj.tE1kD1vbB(1970562279 ^ 1969291799), bv.ajj.tE1kD1vbB(unchecked(-301293704 + -381425173) ^ -682776133));
				texts.Add(bv.ajj.tE1kD1vbB(1078490029 << 6 ^ 302615664), bv.ajj.tE1kD1vbB(240627106 ^ 241066584));
				texts.Add(bv.ajj.tE1kD1vbB(-542864607 >> 3 ^ -69077482), bv.ajj.tE1kD1vbB(unchecked(-(1097170182)) ^ -1097641290));
				texts.Add(bv.ajj.tE1kD1vbB(-850146419 ^ -851006401), bv.ajj.tE1kD1vbB(2086189940 ^ 2085477504));
				texts.Add(bv.ajj.tE1kD1vbB(-618471139 ^ -617117431), bv.ajj.tE1kD1vbB(834744009 ^ 835995293));
				texts.Add(bv.ajj.tE1kD1vbB(1714229692 ^ 1714977224), bv.ajj.tE1kD1vbB(473488126 ^ 472756808));
				texts.Add(bv.ajj.tE1kD1vbB(-1755728575 ^ -1756570219), bv.ajj.tE1kD1vbB(1415024523 ^ 1413670559));
				texts.Add(bv.ajj.tE1kD1vbB(unchecked(-(-326180897)) ^ 325339415), bv.ajj.tE1kD1vbB(-92476199 ^ -93747807));
				texts.Add(bv.ajj.tE1kD1vbB(-2063618334 ^ -2064988324), bv.ajj.tE1kD1vbB(1190242219 ^ 1189407945));
				texts.Add(bv.ajj.tE1kD1vbB(-618471139 ^ -617117469), bv.ajj.tE1kD1vbB(-1755728575 ^ -1756569855));
				texts.Add(bv.ajj.tE1kD1vbB(unchecked(1481031353 + -2120149399) ^ -638402734), bv.ajj.tE1kD1vbB(-1321574585 << 4 ^ 330342080));
				texts.Add(bv.ajj.tE1kD1vbB(unchecked(1899725736 - -630254132) ^ -1764161782), bv.ajj.tE1kD1vbB(-235736382 ^ -236480046));
				texts.Add(bv.ajj.tE1kD1vbB(2102383723 ^ 2103099217), bv.ajj.tE1kD1vbB(102178807 ^ 100824197));
				// −1978999510 + 1210888160 = −768111350 and −(−326180897) = 326180897 are both in
				// range.
				unchecked {
				texts.Add(bv.ajj.tE1kD1vbB(-1978999510 + 1210888160 ^ -769464688), bv.ajj.tE1kD1vbB(-(-326180897) ^ 326233619));
				}
				texts.Add(bv.ajj.tE1kD1vbB(-1624486835 ^ -1623644263), bv.ajj.tE1kD1vbB(638094120 << 3 ^ 809867540));
				texts.Add(bv.ajj.tE1kD1vbB(unchecked(-338792315 - 1751041388) ^ -2089105643), bv.ajj.tE1kD1vbB(20027011 ^ -45226763 ^ -60219856));
				texts.Add(bv.ajj.tE1kD1vbB(1384818230 ^ 1386203742), bv.ajj.tE1kD1vbB(-1603629743 >> 3 ^ -199738102));
				texts.Add(bv.ajj.tE1kD1vbB(-1732173153 << 3 ^ -971212742), bv.ajj.tE1kD1vbB(-1395676576 >> 1 ^ -697124404));
				texts.Add(bv.ajj.tE1kD1vbB(-407308164 ^ -408054414), bv.ajj.tE1kD1vbB(unchecked(-338792315 - 1751041388) ^ -2089105825));
				texts.Add(bv.ajj.tE1kD1vbB(1576631450 >> 4 ^ 97188497), bv.ajj.tE1kD1vbB(unchecked(1799940252 - 291367419) ^ 1509921587));
				texts.Add(bv.ajj.tE1kD1vbB(1515596595 ^ 129796115 ^ 1577045656), bv.ajj.tE1kD1vbB(-685306186 ^ -2068419792 ^ 1401161846));
				texts.Add(bv.ajj.tE1kD1vbB(1163703703 ^ 1162468231), bv.ajj.tE1kD1vbB(102178807 ^ 101969033));
				texts.Add(bv.ajj.tE1kD1vbB(849007752 ^ 848280258), bv.ajj.tE1kD1vbB(50855004 ^ 50532244));
				texts.Add(bv.ajj.tE1kD1vbB(unchecked(-1130630810 + -867392868) ^ -1996621184), bv.ajj.tE1kD1vbB(-1603629743 >> 3 ^ -200488476));
				texts.Add(bv.ajj.tE1kD1vbB(unchecked(-2113494886 + 1348156814) ^ -764104556), bv.ajj.tE1kD1vbB(-1753100291 ^ -1753058155));
				texts.Add(bv.ajj.tE1kD1vbB(-232033548 ^ -56706886 ^ 245408954), bv.ajj.tE1kD1vbB(-1549677808 ^ -1548442562));
				texts.Add(bv.ajj.tE1kD1vbB(-2063618334 ^ -2064989776), bv.ajj.tE1kD1vbB(-1549677808 ^ -1549353532));
				texts.Add(bv.ajj.tE1kD1vbB(1515596595 ^ 129796115 ^ 1577045162), bv.ajj.tE1kD1vbB(unchecked(1694578987 + 645036538) ^ -1956193053));
				texts.Add(bv.ajj.tE1kD1vbB(unchecked(1217789448 - -864873158) ^ 2084013870), bv.ajj.tE1kD1vbB(-390272926 ^ -390624930));
				texts.Add(bv.ajj.tE1kD1vbB(-542864607 >> 3 ^ -69082754), bv.ajj.tE1kD1vbB(2102383723 ^ 2103092285));
				texts.Add(bv.ajj.tE1kD1vbB(301951573 << 5 ^ 1073232592), bv.ajj.tE1kD1vbB(-618471139 ^ -617115209));
				texts.Add(bv.ajj.tE1kD1vbB(-553394129 ^ -552169233), bv.ajj.tE1kD1vbB(unchecked(598809331 + -1083556435) ^ -485954326));
				texts.Add(bv.ajj.tE1kD1vbB(1123279486 >> 3 ^ 139136179), bv.ajj.tE1kD1vbB(1390301532 ^ 1389005242));
				texts.Add(bv.ajj.tE1kD1vbB(638094120 << 3 ^ 810625142), bv.ajj.tE1kD1vbB(unchecked(-(1097170182)) ^ -1096944166));
				texts.Add(bv.ajj.tE1kD1vbB(57449470 ^ 58321548), bv.ajj.tE1kD1vbB(-618471139 ^ -618293633));
				texts.Add(bv.ajj.tE1kD1vbB(473488126 ^ 472755026), bv.ajj.tE1kD1vbB(1334791235 ^ 1335508395));
				texts.Add(bv.ajj.tE1kD1vbB(107471329 ^ 2002015426 ^ 1898366759), bv.ajj.tE1kD1vbB(unchecked(1584190542 + -2041780242) ^ -458437118));
				texts.Add(bv.ajj.tE1kD1vbB(-1253007126 ^ -1253715266), bv.ajj.tE1kD1vbB(638094120 << 3 ^ 809563124));
				texts.Add(bv.ajj.tE1kD1vbB(unchecked(267282873 + 157485802) ^ 423888435), bv.ajj.tE1kD1vbB(-390272926 ^ -390577512));
				texts.Add(bv.ajj.tE1kD1vbB(-480494090 ^ -481734852), bv.ajj.tE1kD1vbB(1017330724 ^ 1018201972));
				texts.Add(bv.ajj.tE1kD1vbB(-1253007126 ^ -1253714964), bv.ajj.tE1kD1vbB(unchecked(-(473256990)) ^ -472313768));
				texts.Add(bv.ajj.tE1kD1vbB(603723631 << 2 ^ -1880805636), bv.ajj.tE1kD1vbB(-513145369 >> 6 ^ -8319203));
				texts.Add(bv.ajj.tE1kD1vbB(unchecked(1694578987 + 645036538) ^ -1956200359), bv.ajj.tE1kD1vbB(849007752 ^ 849245150));
				texts.Add(bv.ajj.tE1kD1vbB(1714443969 ^ -1988125224 ^ -279267153), bv.ajj.tE1kD1vbB(769030715 ^ 767756745));
				texts.Add(bv.ajj.tE1kD1vbB(1216118423 >> 6 ^ 20219368), bv.ajj.tE1kD1vbB(-176059267 << 3 ^ -1407641692));
				texts.Add(bv.ajj.tE1kD1vbB(-100347620 << 5 ^ 1083135978), bv.ajj.tE1kD1vbB(1810330776 << 5 ^ 2096883640));
				texts.Add(bv.ajj.tE1kD1vbB(unchecked(1481031353 + -2120149399) ^ -638410244), bv.ajj.tE1kD1vbB(1017330724 ^ 1018579214));
				texts.Add(bv.ajj.tE1kD1vbB(unchecked(-(-169260964)) ^ 168018668), bv.ajj.tE1kD1vbB(1367462090 ^ 1368696156));
				texts.Add(bv.ajj.tE1kD1vbB(240627106 ^ 239261798), bv.ajj.tE1kD1vbB(473488126 ^ 472755438));
				texts.Add(bv.ajj.tE1kD1vbB(-1603629743 >> 3 ^ -199743494), bv.ajj.tE1kD1vbB(unchecked(-(805057894)) ^ -803816444));
				texts.Add(bv.ajj.tE1kD1vbB(834744009 ^ 835999747), bv.ajj.tE1kD1vbB(1216118423 >> 6 ^ 20219628));
				texts.Add(bv.ajj.tE1kD1vbB(unchecked(761553650 - 2051195075) ^ -1288383121), bv.ajj.tE1kD1vbB(-340941255 ^ -340209225));
				texts.Add(bv.ajj.tE1kD1vbB(1970562279 ^ 1969298647), bv.ajj.tE1kD1vbB(-1290911907 ^ -1290057951));
				texts.Add(bv.ajj.tE1kD1vbB(-655458288 ^ -654575358), bv.ajj.tE1kD1vbB(-640206263 ^ -641580247));
				texts.Add(bv.ajj.tE1kD1vbB(-685306186 ^ -2068419792 ^ 1401166872), bv.ajj.tE1kD1vbB(~1006863667 ^ -1008139482));
				texts.Add(bv.ajj.tE1kD1vbB(1415024523 ^ 1413674385), bv.ajj.tE1kD1vbB(unchecked(-(596274364)) ^ -597628628));
				// This is the last entry. A new entry added after it must keep its key distinct
				// from every earlier one, because a single duplicate makes Add throw and ends the
				// fill at that point.
				texts.Add(bv.ajj.tE1kD1vbB(unchecked(-2103011673 - -1531974587) ^ -572272390), bv.ajj.tE1kD1vbB(-370388556 ^ -369546416));
				//Arabic Forms End
			}
			catch (Exception e)
			{
				// The error is logged and swallowed, so the static constructor still completes and
				// texts keeps whatever was added before the failure. Lookups of the missing
				// entries then reach ArabizingFormText's own catch and return an empty string.
				ServerLogger.Instance.LogError(e, new object[0]);
			}
		}
		/// <summary>
		/// The static constructor has already run and filled texts before this body executes.
		/// Creating an instance therefore only repeats the call below.
		/// </summary>
		public FormTexts()
		{
			// This runs on every construction, on top of the call in the static constructor. It
			// therefore runs once more for each instance created.
			bw.ajz.adtl();
		}
	}
}
