/*
 * Holds one shared table of form texts and answers lookups into it. The static constructor first
 * calls bw.ajz.adtl and then fills the table once through InitFormsText, which adds several
 * hundred entries. The key and the text of each entry are both results of bv.ajj.tE1kD1vbB applied
 * to an integer constant expression. ArabizingFormText builds a key from the current application
 * language string, a form name and a numeric text ID, joined by two more strings from the same
 * source, and returns the matching text. Failures while building the table or looking up a key are
 * logged through the server logger instead of being thrown, and a failed lookup returns an empty
 * string.
 */
using System;
using System.Collections.Generic;

namespace TickerChartLive.CustomControls.Checklist
{
	/// <summary>
	/// The class has no instance fields. The table and both methods that use it are static, so
	/// every caller and every instance share one table. Because the type has a static constructor,
	/// the runtime runs that constructor once, before the first of these happens: FormsText is
	/// read, ArabizingFormText is called, or an instance is created.
	/// </summary>
	internal class MpLanguage
	{
		/// <summary>
		/// Stays null until the static constructor has run InitFormsText far enough to assign it.
		/// After that it refers to the table built there. Keys use the default string comparison of
		/// Dictionary, which is ordinal and case-sensitive, so a lookup key must match a stored key
		/// character for character. The field is internal and not readonly. Any code in the same
		/// assembly can replace the reference or add, change or remove entries, and
		/// ArabizingFormText sees such changes on its next call.
		/// </summary>
		internal static Dictionary<string, string> FormsText;

		/// <summary>
		/// If an exception left a static constructor, every use of the type from then on would
		/// throw TypeInitializationException. For that reason the table build is wrapped in a try
		/// and failures are only logged. The instance constructor repeats the bw.ajz.adtl call.
		/// Creating the first instance therefore makes that call twice: once here and once in the
		/// instance constructor body that runs afterwards.
		/// </summary>
		static MpLanguage()
		{
			// This call sits before the try, so it finishes before the table is built. The handler
			// below does not cover it, so any exception it raises propagates out of the static
			// constructor.
			bw.ajz.adtl();
			try
			{
				// InitFormsText catches and logs every Exception raised while it fills the table.
				// An exception reaches the handler below only if it escapes that inner handler
				// itself.
				InitFormsText();
			}
			catch (Exception ex)
			{
				// Passing new object[0] gives LogError an empty argument array. Afterwards the
				// constructor finishes normally, so the type stays usable even if FormsText was
				// left null or partly filled. Lookups that then miss are logged one by one in
				// ArabizingFormText.
				Common.ServerLogger.ServerLogger.Instance.LogError(ex, new object[0]);
			}
		}

		/// <summary>
		/// Keeps no state of its own. Creating an instance triggers the static constructor first if
		/// it has not run yet, so the table already exists when this body runs.
		/// </summary>
		public MpLanguage()
		{
			// This is the same call as the first step of the static constructor, so it runs once
			// more for every instance created.
			bw.ajz.adtl();
		}

		/// <summary>
		/// Returns the text for one form and text ID in the current application language. A missing
		/// entry never throws to the caller: the failure is logged and an empty string comes back.
		/// Callers therefore get "" both when no entry exists and when an entry's text is itself
		/// empty. Common.GlobalFlags.ApplicationLanguageString is read on each call, so a language
		/// change affects the next lookup without rebuilding the table.
		/// </summary>
		internal static string ArabizingFormText(string frm, int textID)
		{
			// One try covers both building the key and indexing the table. Several failures land
			// in the same handler below. If initialization failed before FormsText was assigned,
			// the field is null and indexing it raises NullReferenceException. If no entry has
			// this key, the Dictionary indexer raises KeyNotFoundException.
			try
			{
				// The key joins five parts with nothing between them: the language string, the
				// result for the first computed int, frm, the result for the second computed int,
				// and Common.ConversionUtils.ToString(textID). For frm "Orders" and textID 12, the
				// key is the language string, the first joining string, "Orders", the second
				// joining string and whatever ToString returns for 12, in that order. A null frm
				// or language string adds nothing, because string + treats null as empty. Shift
				// and XOR cannot overflow, so these two int expressions need no unchecked context.
				return FormsText[Common.GlobalFlags.ApplicationLanguageString + bv.ajj.tE1kD1vbB(-1395676576 >> 1 ^ -697842646) + frm + bv.ajj.tE1kD1vbB(473488126 ^ 473484260) + Common.ConversionUtils.ToString(textID)];
			}
			catch (Exception ex)
			{
				// Every miss is logged on every call. Nothing is cached, so repeated requests for
				// the same absent text each produce their own log entry. After logging, control
				// falls through to the return below.
				Common.ServerLogger.ServerLogger.Instance.LogError(ex, new object[0]);
			}
			// This line is reached only after a caught exception, because the successful path
			// returns inside the try. There is no second attempt with another language or a
			// default text, so a text missing for the current language simply yields "".
			return "";
		}

		/// <summary>
		/// Builds the whole table from scratch. Each call creates a new Dictionary, so anything
		/// added to an earlier table is lost; in the shown code only the static constructor calls
		/// this method. Entries are added one statement at a time in source order. Add, unlike the
		/// indexer setter, throws ArgumentException when the key is already present, so no two
		/// statements below may produce equal key strings.
		/// </summary>
		private static void InitFormsText()
		{
			// One handler guards the entire fill. The first statement that throws ends the method,
			// and no statement after it runs.
			try
			{
				// The table is assigned to the field before any Add runs. If a later Add fails,
				// the field does not stay null; it holds every entry added up to that point.
				// Lookups for those earlier entries keep working, and lookups for the rest log
				// misses. No initial capacity is given, so the dictionary grows and rehashes
				// several times during the fill.
				FormsText = new Dictionary<string, string>();
				// Every key and text argument is an int constant expression, and C# checks
				// constant expressions for overflow at compile time. Several expressions here
				// leave the int range. For example, 1903431640 + 1395131897 = 3298563537, which is
				// above int.MaxValue 2147483647. Inside unchecked the sum wraps modulo 2^32 to
				// 3298563537 − 4294967296 = −996403759 instead of causing a compile error. Moving
				// an overflowing expression outside this block would stop the code from compiling.
				unchecked
				{
					// The key comes first and the text second; each is the result of
					// bv.ajj.tE1kD1vbB for one computed int. Here both ints are a single XOR of
					// two literals, which can never overflow. Dictionary lookups do not depend on
					// insertion order, so moving a statement changes nothing as long as no key
					// repeats.
					FormsText.Add(bv.ajj.tE1kD1vbB(164329923 ^ 165475077), bv.ajj.tE1kD1vbB(-1522168350 ^ -1521036420));
					// The shift binds tighter than ^, so the key expression is (-1395676576 >> 1)
					// ^ -697005108. On a negative int, >> is arithmetic and keeps the sign, so
					// -1395676576 >> 1 is −697838288. The same shifted base also starts the first
					// joining string in ArabizingFormText; only the right-hand XOR operand sets
					// the calls apart.
					FormsText.Add(bv.ajj.tE1kD1vbB(1826026672 ^ 1824620102), bv.ajj.tE1kD1vbB(-1395676576 >> 1 ^ -697005108));
					// Addition binds tighter than ^, so the key expression is (-301293704 +
					// -381425173) ^ -682032569. The sum −682718877 stays within int range. In the
					// text expression, -(-1574807925) is just 1574807925 before the XOR.
					FormsText.Add(bv.ajj.tE1kD1vbB(-301293704 + -381425173 ^ -682032569), bv.ajj.tE1kD1vbB(-(-1574807925) ^ 1573402061));
					// ^ is left-associative, so the key expression groups as (20027011 ^
					// -45226763) ^ -60032734. XOR is also commutative and associative, so any
					// grouping or order of these three literals gives the same argument.
					FormsText.Add(bv.ajj.tE1kD1vbB(20027011 ^ -45226763 ^ -60032734), bv.ajj.tE1kD1vbB(-1624486835 ^ -1623600825));
					FormsText.Add(bv.ajj.tE1kD1vbB(2086189940 ^ 2085564662), bv.ajj.tE1kD1vbB(-1681582116 ^ -1681176450));
					// << binds tighter than ^. While the result still fits, -176059267 << 3 equals
					// multiplying by 8, giving −1408474136. Shifts are never overflow-checked, not
					// even outside unchecked, so bits pushed past the top are dropped without
					// error.
					FormsText.Add(bv.ajj.tE1kD1vbB(-176059267 << 3 ^ -1407457190), bv.ajj.tE1kD1vbB(-1658829411 ^ -1657920071));
					// Subtracting a negative literal is addition: 1519087477 + 1524264022 =
					// 3043351499, which exceeds int.MaxValue. Under unchecked it wraps to
					// 3043351499 − 4294967296 = −1251615797 before the XOR.
					FormsText.Add(bv.ajj.tE1kD1vbB(1519087477 - -1524264022 ^ -1250799573), bv.ajj.tE1kD1vbB(-618471139 ^ -617255667));
					// In exact arithmetic -1460172869 << 3 would be −11681382952, far below
					// int.MinValue. For an int, C# keeps only the low 32 bits, so the result is
					// −11681382952 + 3 × 4294967296 = 1203518936, a positive value. This
					// expression would compile without the unchecked block.
					FormsText.Add(bv.ajj.tE1kD1vbB(-1460172869 << 3 ^ 1202434544), bv.ajj.tE1kD1vbB(2102383723 ^ 2102941757));
					// 603723631 << 2 is 2414894524 in exact arithmetic. The top bit lands in the
					// sign position, so as an int it reads 2414894524 − 4294967296 = −1880072772.
					// In the text expression, 1799940252 - 291367419 = 1508572833 stays in range
					// and does not wrap.
					FormsText.Add(bv.ajj.tE1kD1vbB(603723631 << 2 ^ -1880632874), bv.ajj.tE1kD1vbB(1799940252 - 291367419 ^ 1508033875));
					FormsText.Add(bv.ajj.tE1kD1vbB(80464608 ^ 81544826), bv.ajj.tE1kD1vbB(-811404927 - -1184974598 ^ 374080677));
					FormsText.Add(bv.ajj.tE1kD1vbB(-235736382 ^ -236618230), bv.ajj.tE1kD1vbB(-176059267 << 3 ^ -1408999494));
					// ~ is bitwise complement, which for an int equals −x − 1. So ~92743403 is
					// −92743404, and the complement is taken before the XOR with -93264492.
					FormsText.Add(bv.ajj.tE1kD1vbB(-480441820 ^ -481655076), bv.ajj.tE1kD1vbB(~92743403 ^ -93264492));
					// -(-72006433) is simply 72006433. For a negative int, >> rounds toward
					// negative infinity. In -1603629743 >> 3, −1603629743 / 8 = −200453717.875, so
					// the shift gives −200453718, not the −200453717 that integer division would
					// give.
					FormsText.Add(bv.ajj.tE1kD1vbB(-(-72006433) ^ 73217543), bv.ajj.tE1kD1vbB(-1603629743 >> 3 ^ -199354266));
					// -673881063 << 4 is −10782097008 in exact arithmetic. Keeping the low 32 bits
					// gives −10782097008 + 3 × 4294967296 = 2102804880, a positive int, which is
					// then XORed with 2101676938.
					FormsText.Add(bv.ajj.tE1kD1vbB(784771252 ^ 785458658), bv.ajj.tE1kD1vbB(-673881063 << 4 ^ 2101676938));
					FormsText.Add(bv.ajj.tE1kD1vbB(546448557 + -294591704 ^ 253004369), bv.ajj.tE1kD1vbB(-1253007126 ^ -1252968284));
					// 1065419940 << 5 is 34093438080 in exact arithmetic. Its low 32 bits read as
					// 34093438080 − 8 × 4294967296 = −266300288. In the text expression,
					// -(1097170182) is a parenthesised negation of a positive literal, equal to
					// −1097170182.
					FormsText.Add(bv.ajj.tE1kD1vbB(1065419940 << 5 ^ -264824524), bv.ajj.tE1kD1vbB(-(1097170182) ^ -1098265714));
					FormsText.Add(bv.ajj.tE1kD1vbB(-1603629743 >> 3 ^ -199566264), bv.ajj.tE1kD1vbB(1903431640 + 1395131897 ^ -997085609));
					// 112865589 << 1 doubles to 225731178 without leaving int range. In the text
					// expression, 1217789448 - -864873158 is an addition whose sum, 2082662606,
					// also stays below int.MaxValue. Subtracting a negative literal therefore does
					// not overflow here.
					FormsText.Add(bv.ajj.tE1kD1vbB(112865589 << 1 ^ 224652408), bv.ajj.tE1kD1vbB(1217789448 - -864873158 ^ 2083476250));
					FormsText.Add(bv.ajj.tE1kD1vbB(1584190542 + -2041780242 ^ -458345860), bv.ajj.tE1kD1vbB(473488126 ^ 472777920));
					FormsText.Add(bv.ajj.tE1kD1vbB(102178807 ^ 100700551), bv.ajj.tE1kD1vbB(757968624 ^ 758784110));
					// The key expression XORs three literals. In the text expression, 1736209910 +
					// 1990835607 = 3727045517, which wraps under unchecked to 3727045517 −
					// 4294967296 = −567921779 before the XOR with -567243871.
					FormsText.Add(bv.ajj.tE1kD1vbB(-232033548 ^ -56706886 ^ 245515504), bv.ajj.tE1kD1vbB(1736209910 + 1990835607 ^ -567243871));
					FormsText.Add(bv.ajj.tE1kD1vbB(-(1536875249) ^ -1535988737), bv.ajj.tE1kD1vbB(-1361941312 ^ -1362731738));
					// 1694578987 + 645036538 = 2339615525 in exact arithmetic. Under unchecked
					// this wraps to −1955351771, so the key expression XORs two negative ints.
					FormsText.Add(bv.ajj.tE1kD1vbB(1694578987 + 645036538 ^ -1956365307), bv.ajj.tE1kD1vbB(1866453575 ^ 1864916245));
					FormsText.Add(bv.ajj.tE1kD1vbB(102178807 ^ 100700331), bv.ajj.tE1kD1vbB(1190242219 ^ 1189451431));
					FormsText.Add(bv.ajj.tE1kD1vbB(1078490029 << 6 ^ 302736588), bv.ajj.tE1kD1vbB(-(525581976) ^ -524562730));
					FormsText.Add(bv.ajj.tE1kD1vbB(112865589 << 1 ^ 224652726), bv.ajj.tE1kD1vbB(102178807 ^ 100700155));
					// Two negative literals can wrap upward as well. −1882896407 + −1672498266 =
					// −3555394673, which lies below int.MinValue, so unchecked adds 4294967296 and
					// yields 739572623 before the XOR with 738421677.
					FormsText.Add(bv.ajj.tE1kD1vbB(-1882896407 + -1672498266 ^ 738421677), bv.ajj.tE1kD1vbB(1065419940 << 5 ^ -264884888));
					// Shifting a positive int right divides and drops the remainder. 1576631450 >>
					// 4 gives 98539465, since 98539465 × 16 = 1576631440 with 10 left over. In the
					// text expression, −1130630810 + −867392868 = −1998023678 stays in range.
					FormsText.Add(bv.ajj.tE1kD1vbB(1576631450 >> 4 ^ 96995229), bv.ajj.tE1kD1vbB(-1130630810 + -867392868 ^ -1996553082));
					// 1899725736 - -630254132 is the sum 2529979868. That sum exceeds int.MaxValue
					// and wraps to 2529979868 − 4294967296 = −1764987428 before the XOR.
					FormsText.Add(bv.ajj.tE1kD1vbB(1899725736 - -630254132 ^ -1763967678), bv.ajj.tE1kD1vbB(112865589 << 1 ^ 224654010));
					FormsText.Add(bv.ajj.tE1kD1vbB(590435108 ^ -334067700 ^ -818918460), bv.ajj.tE1kD1vbB(-1361941312 ^ -1362756132));
					FormsText.Add(bv.ajj.tE1kD1vbB(2055481476 - 60918629 ^ 1995770925), bv.ajj.tE1kD1vbB(-(805057894) ^ -803940184));
					FormsText.Add(bv.ajj.tE1kD1vbB(1515596595 ^ 129796115 ^ 1576874564), bv.ajj.tE1kD1vbB(1065419940 << 5 ^ -264796650));
					// The key and the text here start from the same base, 1903431640 + 1395131897.
					// Only the right-hand XOR operand differs, so the two arguments passed to
					// bv.ajj.tE1kD1vbB differ too.
					FormsText.Add(bv.ajj.tE1kD1vbB(1903431640 + 1395131897 ^ -997489595), bv.ajj.tE1kD1vbB(1903431640 + 1395131897 ^ -997516383));
					FormsText.Add(bv.ajj.tE1kD1vbB(-655458288 ^ -654765610), bv.ajj.tE1kD1vbB(-1409005705 ^ -1408125259));
					// Only keys must be unique, not texts. The text expression here, 1261907622 >>
					// 6 ^ 19869196, appears word for word as the text of a later entry under a
					// different key. Add accepts this without complaint.
					FormsText.Add(bv.ajj.tE1kD1vbB(-685306186 ^ -2068419792 ^ 1401353328), bv.ajj.tE1kD1vbB(1261907622 >> 6 ^ 19869196));
					FormsText.Add(bv.ajj.tE1kD1vbB(1261907622 >> 6 ^ 20663954), bv.ajj.tE1kD1vbB(-685306186 ^ -2068419792 ^ 1402115956));
					// 470801473 + 1990329690 = 2461131163, which exceeds int.MaxValue. Under
					// unchecked it wraps to −1833836133 before the XOR with -1834552407.
					FormsText.Add(bv.ajj.tE1kD1vbB(1078490029 << 6 ^ 302741784), bv.ajj.tE1kD1vbB(470801473 + 1990329690 ^ -1834552407));
					FormsText.Add(bv.ajj.tE1kD1vbB(592191197 ^ 593202263), bv.ajj.tE1kD1vbB(-1290911907 ^ -1290162713));
					FormsText.Add(bv.ajj.tE1kD1vbB(-555537758 - -344161635 ^ -210683177), bv.ajj.tE1kD1vbB(1970562279 ^ 1969329551));
					FormsText.Add(bv.ajj.tE1kD1vbB(1576631450 >> 4 ^ 96994509), bv.ajj.tE1kD1vbB(2107136034 ^ 2106575638));
					FormsText.Add(bv.ajj.tE1kD1vbB(~92743403 ^ -93369762), bv.ajj.tE1kD1vbB(1736209910 + 1990835607 ^ -567929689));
					FormsText.Add(bv.ajj.tE1kD1vbB(1390301532 ^ 1388954144), bv.ajj.tE1kD1vbB(-1549677808 ^ -1549792496));
					FormsText.Add(bv.ajj.tE1kD1vbB(766298353 ^ 767253341), bv.ajj.tE1kD1vbB(-2113494886 + 1348156814 ^ -763998730));
					FormsText.Add(bv.ajj.tE1kD1vbB(-1391946383 ^ -1390475645), bv.ajj.tE1kD1vbB(1799940252 - 291367419 ^ 1509674275));
					// -542864607 >> 3 rounds toward negative infinity. 542864607 / 8 =
					// 67858075.875, so the shift yields −67858076.
					FormsText.Add(bv.ajj.tE1kD1vbB(-542864607 >> 3 ^ -69008058), bv.ajj.tE1kD1vbB(50855004 ^ 51645094));
					FormsText.Add(bv.ajj.tE1kD1vbB(1484074736 ^ 1482865316), bv.ajj.tE1kD1vbB(757968624 ^ 758790772));
					FormsText.Add(bv.ajj.tE1kD1vbB(-301293704 + -381425173 ^ -682025491), bv.ajj.tE1kD1vbB(1017330724 ^ 1017466520));
					FormsText.Add(bv.ajj.tE1kD1vbB(2107136034 ^ 2106576098), bv.ajj.tE1kD1vbB(-480494090 ^ -480861184));
					// In the text expression, 638094120 << 3 is 5104752960 in exact arithmetic.
					// Its low 32 bits give 5104752960 − 4294967296 = 809785664, which is positive.
					FormsText.Add(bv.ajj.tE1kD1vbB(-618471139 ^ -617253395), bv.ajj.tE1kD1vbB(638094120 << 3 ^ 809728648));
					// ~1006863667 equals −1006863668, because complement is −x − 1. That value is
					// then XORed with -1007947794.
					FormsText.Add(bv.ajj.tE1kD1vbB(~1006863667 ^ -1007947794), bv.ajj.tE1kD1vbB(-92476199 ^ -93619829));
					FormsText.Add(bv.ajj.tE1kD1vbB(240627106 ^ 239089858), bv.ajj.tE1kD1vbB(1390301532 ^ 1390292504));
					// All of these statements run when the static constructor runs, on the thread
					// that first touches the type. That first access pays for computing every key
					// and text and for every Add, even if only one text is ever looked up.
					FormsText.Add(bv.ajj.tE1kD1vbB(-555537758 - -344161635 ^ -210682473), bv.ajj.tE1kD1vbB(546448557 + -294591704 ^ 252438337));
					FormsText.Add(bv.ajj.tE1kD1vbB(766298353 ^ 767253811), bv.ajj.tE1kD1vbB(896650702 ^ 895761574));
					FormsText.Add(bv.ajj.tE1kD1vbB(1694578987 + 645036538 ^ -1956370735), bv.ajj.tE1kD1vbB(-(-72006433) ^ 73353955));
					FormsText.Add(bv.ajj.tE1kD1vbB(-1732173153 << 3 ^ -971078948), bv.ajj.tE1kD1vbB(-370388556 ^ -370451184));
					FormsText.Add(bv.ajj.tE1kD1vbB(267282873 + 157485802 ^ 424076021), bv.ajj.tE1kD1vbB(301951573 << 5 ^ 1073659216));
					FormsText.Add(bv.ajj.tE1kD1vbB(-1547446362 ^ -1546370784), bv.ajj.tE1kD1vbB(-1460172869 << 3 ^ 1202401258));
					FormsText.Add(bv.ajj.tE1kD1vbB(1078490029 << 6 ^ 302743032), bv.ajj.tE1kD1vbB(112865589 << 1 ^ 224620796));
					FormsText.Add(bv.ajj.tE1kD1vbB(1970562279 ^ 1969484303), bv.ajj.tE1kD1vbB(-1982731255 ^ -1982357835));
					FormsText.Add(bv.ajj.tE1kD1vbB(1799940252 - 291367419 ^ 1509779899), bv.ajj.tE1kD1vbB(-(-326180897) ^ 325498731));
					FormsText.Add(bv.ajj.tE1kD1vbB(-370388556 ^ -369375518), bv.ajj.tE1kD1vbB(886195031 ^ 886399135));
					FormsText.Add(bv.ajj.tE1kD1vbB(-655458288 ^ -654764136), bv.ajj.tE1kD1vbB(-1547446362 ^ -1546905842));
					FormsText.Add(bv.ajj.tE1kD1vbB(1866453575 ^ 1864910335), bv.ajj.tE1kD1vbB(-340941255 ^ -340241373));
					FormsText.Add(bv.ajj.tE1kD1vbB(1078490029 << 6 ^ 302742698), bv.ajj.tE1kD1vbB(-1460172869 << 3 ^ 1202337942));
					FormsText.Add(bv.ajj.tE1kD1vbB(1484074736 ^ 1482864362), bv.ajj.tE1kD1vbB(-(-1574807925) ^ 1573531961));
					FormsText.Add(bv.ajj.tE1kD1vbB(1078490029 << 6 ^ 302740276), bv.ajj.tE1kD1vbB(757968624 ^ 758789716));
					FormsText.Add(bv.ajj.tE1kD1vbB(-640206263 ^ -641686911), bv.ajj.tE1kD1vbB(886195031 ^ 885382061));
					FormsText.Add(bv.ajj.tE1kD1vbB(1065419940 << 5 ^ -264827488), bv.ajj.tE1kD1vbB(-850146419 ^ -851160355));
					FormsText.Add(bv.ajj.tE1kD1vbB(-2119370360 ^ -2118426372), bv.ajj.tE1kD1vbB(-1395676576 >> 1 ^ -697283434));
					FormsText.Add(bv.ajj.tE1kD1vbB(834744009 ^ 836155157), bv.ajj.tE1kD1vbB(1017330724 ^ 1018471976));
					FormsText.Add(bv.ajj.tE1kD1vbB(-384280483 ^ -384843165), bv.ajj.tE1kD1vbB(-2119370360 ^ -2118425608));
					FormsText.Add(bv.ajj.tE1kD1vbB(-1732173153 << 3 ^ -971076004), bv.ajj.tE1kD1vbB(-(-72006433) ^ 73212405));
					FormsText.Add(bv.ajj.tE1kD1vbB(1415024523 ^ 1413485709), bv.ajj.tE1kD1vbB(1584190542 + -2041780242 ^ -458348796));
					// 598809331 + -1083556435 = −484747104, inside int range. Mixed-sign sums like
					// this one never overflow an int, because their result lies between the two
					// operands.
					FormsText.Add(bv.ajj.tE1kD1vbB(598809331 + -1083556435 ^ -485702670), bv.ajj.tE1kD1vbB(-92476199 ^ -93620389));
					FormsText.Add(bv.ajj.tE1kD1vbB(590435108 ^ -334067700 ^ -818921334), bv.ajj.tE1kD1vbB(-1522168350 ^ -1521347018));
					FormsText.Add(bv.ajj.tE1kD1vbB(-1753100291 ^ -1751755763), bv.ajj.tE1kD1vbB(1163703703 ^ 1162553783));
					// In the text expression, -1639008251 << 6 is −104896528064 in exact
					// arithmetic. Adding 24 × 4294967296 brings it into int range as −1817312960,
					// the low 32 bits that C# keeps.
					FormsText.Add(bv.ajj.tE1kD1vbB(-1549677808 ^ -1548331224), bv.ajj.tE1kD1vbB(-1639008251 << 6 ^ -1816552150));
					FormsText.Add(bv.ajj.tE1kD1vbB(955612057 ^ 954394597), bv.ajj.tE1kD1vbB(50855004 ^ 51405040));
					FormsText.Add(bv.ajj.tE1kD1vbB(1903431640 + 1395131897 ^ -997488275), bv.ajj.tE1kD1vbB(834744009 ^ 835069269));
					FormsText.Add(bv.ajj.tE1kD1vbB(896650702 ^ 895897888), bv.ajj.tE1kD1vbB(1899725736 - -630254132 ^ -1763970878));
					FormsText.Add(bv.ajj.tE1kD1vbB(-2119370360 ^ -2118425438), bv.ajj.tE1kD1vbB(1384818230 ^ 1386174302));
					// 1958162270 >> 1 on a positive int is plain halving, giving 979081135. In the
					// text expression, -825697843 >> 3 rounds down: 825697843 / 8 = 103212230.375,
					// so the shift gives −103212231.
					FormsText.Add(bv.ajj.tE1kD1vbB(1958162270 >> 1 ^ 978062067), bv.ajj.tE1kD1vbB(-825697843 >> 3 ^ -104011013));
					FormsText.Add(bv.ajj.tE1kD1vbB(-1882896407 + -1672498266 ^ 738420227), bv.ajj.tE1kD1vbB(80464608 ^ 80528964));
					FormsText.Add(bv.ajj.tE1kD1vbB(766298353 ^ 767251791), bv.ajj.tE1kD1vbB(-553394129 ^ -552593441));
					FormsText.Add(bv.ajj.tE1kD1vbB(-(-1494326397) ^ 1493565843), bv.ajj.tE1kD1vbB(-407308164 ^ -407935396));
					FormsText.Add(bv.ajj.tE1kD1vbB(1367462090 ^ 1368804940), bv.ajj.tE1kD1vbB(301951573 << 5 ^ 1073402902));
					FormsText.Add(bv.ajj.tE1kD1vbB(-480441820 ^ -481651358), bv.ajj.tE1kD1vbB(1584190542 + -2041780242 ^ -458349756));
					FormsText.Add(bv.ajj.tE1kD1vbB(~1006863667 ^ -1007950508), bv.ajj.tE1kD1vbB(351238485 ^ 351856285));
					FormsText.Add(bv.ajj.tE1kD1vbB(~1263060976 ^ -1264539673), bv.ajj.tE1kD1vbB(-1547446362 ^ -1546356804));
					FormsText.Add(bv.ajj.tE1kD1vbB(-2063618334 ^ -2065166626), bv.ajj.tE1kD1vbB(766298353 ^ 767256733));
					FormsText.Add(bv.ajj.tE1kD1vbB(1515596595 ^ 129796115 ^ 1576862632), bv.ajj.tE1kD1vbB(1799940252 - 291367419 ^ 1509781791));
					FormsText.Add(bv.ajj.tE1kD1vbB(~1263060976 ^ -1264543563), bv.ajj.tE1kD1vbB(-1290911907 ^ -1290162351));
					FormsText.Add(bv.ajj.tE1kD1vbB(2086189940 ^ 2085559198), bv.ajj.tE1kD1vbB(~92743403 ^ -93429508));
					FormsText.Add(bv.ajj.tE1kD1vbB(-555537758 - -344161635 ^ -210695911), bv.ajj.tE1kD1vbB(-1127559149 ^ -1111617199 ^ 23286214));
					FormsText.Add(bv.ajj.tE1kD1vbB(-850146419 ^ -850233847), bv.ajj.tE1kD1vbB(-(-1494326397) ^ 1493581105));
					FormsText.Add(bv.ajj.tE1kD1vbB(-811404927 - -1184974598 ^ 373654831), bv.ajj.tE1kD1vbB(1214245027 << 2 ^ 560464648));
					FormsText.Add(bv.ajj.tE1kD1vbB(-1755728575 ^ -1756504863), bv.ajj.tE1kD1vbB(766298353 ^ 766325251));
					FormsText.Add(bv.ajj.tE1kD1vbB(-1522168350 ^ -1521359834), bv.ajj.tE1kD1vbB(-235736382 ^ -235730554));
					// The key expression is a three-operand XOR and is left-associative. In the
					// text expression, 1099869542 + 1906971231 = 3006840773, which wraps under
					// unchecked to −1288126523.
					FormsText.Add(bv.ajj.tE1kD1vbB(1714443969 ^ -1988125224 ^ -279295391), bv.ajj.tE1kD1vbB(1099869542 + 1906971231 ^ -1288757645));
					FormsText.Add(bv.ajj.tE1kD1vbB(1163703703 ^ 1162425437), bv.ajj.tE1kD1vbB(-2119370360 ^ -2118427762));
					// In the text expression, -572737316 << 4 is −9163797056 in exact arithmetic.
					// Keeping the low 32 bits gives −9163797056 + 2 × 4294967296 = −573862464.
					FormsText.Add(bv.ajj.tE1kD1vbB(886195031 ^ 885298147), bv.ajj.tE1kD1vbB(-572737316 << 4 ^ -572772470));
					// 1123279486 >> 3 gives 140409935, because 140409935 × 8 = 1123279480 with 6
					// left over, and that remainder is discarded.
					FormsText.Add(bv.ajj.tE1kD1vbB(1123279486 >> 3 ^ 138980951), bv.ajj.tE1kD1vbB(592191197 ^ 593214523));
					FormsText.Add(bv.ajj.tE1kD1vbB(1970562279 ^ 1969403867), bv.ajj.tE1kD1vbB(-618471139 ^ -617266535));
					FormsText.Add(bv.ajj.tE1kD1vbB(546448557 + -294591704 ^ 253088949), bv.ajj.tE1kD1vbB(1065419940 << 5 ^ -264816824));
					FormsText.Add(bv.ajj.tE1kD1vbB(1899725736 - -630254132 ^ -1764895972), bv.ajj.tE1kD1vbB(-(1536875249) ^ -1535905391));
					FormsText.Add(bv.ajj.tE1kD1vbB(-2113494886 + 1348156814 ^ -765435708), bv.ajj.tE1kD1vbB(1261907622 >> 6 ^ 20580692));
					FormsText.Add(bv.ajj.tE1kD1vbB(2001257685 ^ 2001304521), bv.ajj.tE1kD1vbB(-2119370360 ^ -2118504816));
					FormsText.Add(bv.ajj.tE1kD1vbB(-1460172869 << 3 ^ 1203602072), bv.ajj.tE1kD1vbB(-655458288 ^ -654813328));
					FormsText.Add(bv.ajj.tE1kD1vbB(761553650 - 2051195075 ^ -1289740989), bv.ajj.tE1kD1vbB(-1290911907 ^ -1290213183));
					FormsText.Add(bv.ajj.tE1kD1vbB(-1549677808 ^ -1549765504), bv.ajj.tE1kD1vbB(592191197 ^ 592309607));
					FormsText.Add(bv.ajj.tE1kD1vbB(1367462090 ^ 1367347396), bv.ajj.tE1kD1vbB(~1006863667 ^ -1007952188));
					// Dictionary.Add rejects a null key with ArgumentNullException. If any key
					// result here were null, the fill would stop at that statement just as it does
					// for a duplicate. A null text, by contrast, is accepted.
					FormsText.Add(bv.ajj.tE1kD1vbB(1736209910 + 1990835607 ^ -567807041), bv.ajj.tE1kD1vbB(-1391946383 ^ -1390464755));
					FormsText.Add(bv.ajj.tE1kD1vbB(546448557 + -294591704 ^ 251987609), bv.ajj.tE1kD1vbB(-480494090 ^ -481584838));
					FormsText.Add(bv.ajj.tE1kD1vbB(-542864607 >> 3 ^ -67989292), bv.ajj.tE1kD1vbB(-1130630810 + -867392868 ^ -1996764208));
					FormsText.Add(bv.ajj.tE1kD1vbB(102178807 ^ 101785097), bv.ajj.tE1kD1vbB(-(-72006433) ^ 73211863));
					FormsText.Add(bv.ajj.tE1kD1vbB(2086189940 ^ 2086582612), bv.ajj.tE1kD1vbB(-340941255 ^ -340131055));
					FormsText.Add(bv.ajj.tE1kD1vbB(-(-72006433) ^ 72137057), bv.ajj.tE1kD1vbB(~1006863667 ^ -1006698982));
					FormsText.Add(bv.ajj.tE1kD1vbB(368756450 >> 3 ^ 45701822), bv.ajj.tE1kD1vbB(-1290911907 ^ -1290167745));
					FormsText.Add(bv.ajj.tE1kD1vbB(-100347620 << 5 ^ 1083973890), bv.ajj.tE1kD1vbB(1065419940 << 5 ^ -266333332));
					// -103055935 >> 1 on an odd negative number rounds down rather than toward
					// zero. −103055935 / 2 = −51527967.5, so the shift gives −51527968.
					FormsText.Add(bv.ajj.tE1kD1vbB(-103055935 >> 1 ^ -51659708), bv.ajj.tE1kD1vbB(~1263060976 ^ -1263453493));
					FormsText.Add(bv.ajj.tE1kD1vbB(-1460172869 << 3 ^ 1203388168), bv.ajj.tE1kD1vbB(-1753100291 ^ -1753093929));
					FormsText.Add(bv.ajj.tE1kD1vbB(-618471139 ^ -618339345), bv.ajj.tE1kD1vbB(791952941 ^ 792094313));
					FormsText.Add(bv.ajj.tE1kD1vbB(766298353 ^ 766168035), bv.ajj.tE1kD1vbB(-(-1574807925) ^ 1573813307));
					FormsText.Add(bv.ajj.tE1kD1vbB(2107136034 ^ 2107530006), bv.ajj.tE1kD1vbB(-176059267 << 3 ^ -1407207826));
					// ~-688718323 is the complement of a negative literal. By −x − 1 it equals
					// 688718322, so the key XORs two positive ints.
					FormsText.Add(bv.ajj.tE1kD1vbB(~-688718323 ^ 688587430), bv.ajj.tE1kD1vbB(849007752 ^ 848130548));
					FormsText.Add(bv.ajj.tE1kD1vbB(1099869542 + 1906971231 ^ -1287734093), bv.ajj.tE1kD1vbB(-407308164 ^ -407937646));
					FormsText.Add(bv.ajj.tE1kD1vbB(-1549677808 ^ -1549285242), bv.ajj.tE1kD1vbB(1899725736 - -630254132 ^ -1763722082));
					FormsText.Add(bv.ajj.tE1kD1vbB(~1263060976 ^ -1263453207), bv.ajj.tE1kD1vbB(1484074736 ^ 1483144996));
					FormsText.Add(bv.ajj.tE1kD1vbB(2055481476 - 60918629 ^ 1994692913), bv.ajj.tE1kD1vbB(1123279486 >> 3 ^ 139280853));
					FormsText.Add(bv.ajj.tE1kD1vbB(761553650 - 2051195075 ^ -1289247105), bv.ajj.tE1kD1vbB(-2113494886 + 1348156814 ^ -764277378));
					FormsText.Add(bv.ajj.tE1kD1vbB(1970562279 ^ 1970430103), bv.ajj.tE1kD1vbB(1484074736 ^ 1482852526));
					FormsText.Add(bv.ajj.tE1kD1vbB(1334791235 ^ 1334397159), bv.ajj.tE1kD1vbB(164329923 ^ 165470039));
					FormsText.Add(bv.ajj.tE1kD1vbB(80464608 ^ 80596946), bv.ajj.tE1kD1vbB(-618471139 ^ -617265185));
					FormsText.Add(bv.ajj.tE1kD1vbB(80464608 ^ 80596918), bv.ajj.tE1kD1vbB(-(-1494326397) ^ 1493580629));
					FormsText.Add(bv.ajj.tE1kD1vbB(-1549677808 ^ -1549283704), bv.ajj.tE1kD1vbB(1214245027 << 2 ^ 560465152));
					FormsText.Add(bv.ajj.tE1kD1vbB(1826026672 ^ 1825632524), bv.ajj.tE1kD1vbB(2001257685 ^ 2002742447));
					FormsText.Add(bv.ajj.tE1kD1vbB(-340941255 ^ -341073823), bv.ajj.tE1kD1vbB(-1639008251 << 6 ^ -1816549370));
					FormsText.Add(bv.ajj.tE1kD1vbB(1261907622 >> 6 ^ 19585638), bv.ajj.tE1kD1vbB(-2063618334 ^ -2065168600));
					FormsText.Add(bv.ajj.tE1kD1vbB(1826026672 ^ 1825633248), bv.ajj.tE1kD1vbB(1163703703 ^ 1162551251));
					FormsText.Add(bv.ajj.tE1kD1vbB(-1321574585 << 4 ^ 329511862), bv.ajj.tE1kD1vbB(-370388556 ^ -369361480));
					FormsText.Add(bv.ajj.tE1kD1vbB(-618471139 ^ -617263995), bv.ajj.tE1kD1vbB(1515596595 ^ 129796115 ^ 1576863724));
					FormsText.Add(bv.ajj.tE1kD1vbB(2107136034 ^ 2106586596), bv.ajj.tE1kD1vbB(1415024523 ^ 1413795929));
					// −1179424211 + −1439942225 = −2619366436, which lies below int.MinValue.
					// Unchecked adds 4294967296 and gives 1675600860 before the XOR with
					// 1674055214.
					FormsText.Add(bv.ajj.tE1kD1vbB(-1179424211 + -1439942225 ^ 1674055214), bv.ajj.tE1kD1vbB(766298353 ^ 767256273));
					FormsText.Add(bv.ajj.tE1kD1vbB(-2119370360 ^ -2118428674), bv.ajj.tE1kD1vbB(-640206263 ^ -641690389));
					FormsText.Add(bv.ajj.tE1kD1vbB(-(-326180897) ^ 325488325), bv.ajj.tE1kD1vbB(-407308164 ^ -407919192));
					FormsText.Add(bv.ajj.tE1kD1vbB(-(-1494326397) ^ 1493578607), bv.ajj.tE1kD1vbB(~1006863667 ^ -1007954446));
					FormsText.Add(bv.ajj.tE1kD1vbB(1584190542 + -2041780242 ^ -458353820), bv.ajj.tE1kD1vbB(301951573 << 5 ^ 1073407270));
					FormsText.Add(bv.ajj.tE1kD1vbB(1099869542 + 1906971231 ^ -1288761323), bv.ajj.tE1kD1vbB(351238485 ^ 351852201));
					FormsText.Add(bv.ajj.tE1kD1vbB(-(-72006433) ^ 73206631), bv.ajj.tE1kD1vbB(-1179424211 + -1439942225 ^ 1674056616));
					FormsText.Add(bv.ajj.tE1kD1vbB(-370388556 ^ -369368774), bv.ajj.tE1kD1vbB(138115654 ^ 137153276));
					FormsText.Add(bv.ajj.tE1kD1vbB(-301293704 + -381425173 ^ -682018417), bv.ajj.tE1kD1vbB(-92476199 ^ -92966079));
					// If bv.ajj.tE1kD1vbB throws for one of these ints, the exception leaves the
					// current statement before Add runs. That entry and all later ones are
					// missing, and the earlier ones remain.
					FormsText.Add(bv.ajj.tE1kD1vbB(-1603629743 >> 3 ^ -199565136), bv.ajj.tE1kD1vbB(-1882896407 + -1672498266 ^ 739440971));
					FormsText.Add(bv.ajj.tE1kD1vbB(-850146419 ^ -851150133), bv.ajj.tE1kD1vbB(-1978999510 + 1210888160 ^ -768103904));
					FormsText.Add(bv.ajj.tE1kD1vbB(-100347620 << 5 ^ 1083020020), bv.ajj.tE1kD1vbB(-1179424211 + -1439942225 ^ 1675492248));
					FormsText.Add(bv.ajj.tE1kD1vbB(-92476199 ^ -93627015), bv.ajj.tE1kD1vbB(267282873 + 157485802 ^ 424068461));
					FormsText.Add(bv.ajj.tE1kD1vbB(-1624486835 ^ -1623458237), bv.ajj.tE1kD1vbB(1736209910 + 1990835607 ^ -567180873));
					FormsText.Add(bv.ajj.tE1kD1vbB(1163703703 ^ 1162544901), bv.ajj.tE1kD1vbB(1214245027 << 2 ^ 560468044));
					FormsText.Add(bv.ajj.tE1kD1vbB(-1882896407 + -1672498266 ^ 738412911), bv.ajj.tE1kD1vbB(1415024523 ^ 1413495943));
					FormsText.Add(bv.ajj.tE1kD1vbB(-(-169260964) ^ 167838870), bv.ajj.tE1kD1vbB(1736209910 + 1990835607 ^ -567181075));
					FormsText.Add(bv.ajj.tE1kD1vbB(1958162270 >> 1 ^ 978068533), bv.ajj.tE1kD1vbB(1190242219 ^ 1189483629));
					FormsText.Add(bv.ajj.tE1kD1vbB(-92476199 ^ -93628195), bv.ajj.tE1kD1vbB(-1603629743 >> 3 ^ -199563874));
					FormsText.Add(bv.ajj.tE1kD1vbB(351238485 ^ 351849883), bv.ajj.tE1kD1vbB(757968624 ^ 758782476));
					FormsText.Add(bv.ajj.tE1kD1vbB(-(-326180897) ^ 325490009), bv.ajj.tE1kD1vbB(-480494090 ^ -481589154));
					FormsText.Add(bv.ajj.tE1kD1vbB(-390272926 ^ -391422540), bv.ajj.tE1kD1vbB(-2119370360 ^ -2118430836));
					// In the text expression, 1810330776 << 5 is 57930584832 in exact arithmetic.
					// Subtracting 13 × 4294967296 leaves 2096009984, which fits in an int and is
					// positive.
					FormsText.Add(bv.ajj.tE1kD1vbB(-340941255 ^ -339837717), bv.ajj.tE1kD1vbB(1810330776 << 5 ^ 2095994108));
					FormsText.Add(bv.ajj.tE1kD1vbB(473488126 ^ 472580596), bv.ajj.tE1kD1vbB(-2119370360 ^ -2119266196));
					FormsText.Add(bv.ajj.tE1kD1vbB(-850146419 ^ -851439411), bv.ajj.tE1kD1vbB(-811404927 - -1184974598 ^ 374080725));
					FormsText.Add(bv.ajj.tE1kD1vbB(757968624 ^ 759068040), bv.ajj.tE1kD1vbB(-1395676576 >> 1 ^ -697308752));
					FormsText.Add(bv.ajj.tE1kD1vbB(761553650 - 2051195075 ^ -1288537727), bv.ajj.tE1kD1vbB(-1173338027 + 2086338492 ^ 912487395));
					FormsText.Add(bv.ajj.tE1kD1vbB(368756450 >> 3 ^ 44860218), bv.ajj.tE1kD1vbB(1190242219 ^ 1190763401));
					// In the text expression, -338792315 - 1751041388 = −2089833703. The result
					// comes close to int.MinValue (−2147483648) but stays inside, so it does not
					// wrap.
					FormsText.Add(bv.ajj.tE1kD1vbB(-370388556 ^ -369367156), bv.ajj.tE1kD1vbB(-338792315 - 1751041388 ^ -2088895757));
					FormsText.Add(bv.ajj.tE1kD1vbB(57449470 ^ 58404244), bv.ajj.tE1kD1vbB(-2103011673 - -1531974587 ^ -572196804));
					FormsText.Add(bv.ajj.tE1kD1vbB(-1361941312 ^ -1362765222), bv.ajj.tE1kD1vbB(1099869542 + 1906971231 ^ -1288763127));
					FormsText.Add(bv.ajj.tE1kD1vbB(1384818230 ^ 1386025152), bv.ajj.tE1kD1vbB(~1006863667 ^ -1008040272));
					FormsText.Add(bv.ajj.tE1kD1vbB(1017330724 ^ 1018465026), bv.ajj.tE1kD1vbB(1078490029 << 6 ^ 303873470));
					FormsText.Add(bv.ajj.tE1kD1vbB(1481031353 + -2120149399 ^ -638557574), bv.ajj.tE1kD1vbB(896650702 ^ 896888144));
					FormsText.Add(bv.ajj.tE1kD1vbB(112865589 << 1 ^ 224646626), bv.ajj.tE1kD1vbB(834744009 ^ 835624279));
					FormsText.Add(bv.ajj.tE1kD1vbB(1519087477 - -1524264022 ^ -1250792335), bv.ajj.tE1kD1vbB(886195031 ^ 886834775));
					FormsText.Add(bv.ajj.tE1kD1vbB(-1173338027 + 2086338492 ^ 914161659), bv.ajj.tE1kD1vbB(1017330724 ^ 1018215194));
					FormsText.Add(bv.ajj.tE1kD1vbB(766298353 ^ 767258861), bv.ajj.tE1kD1vbB(896650702 ^ 895634018));
					// In the text expression, -513145369 >> 6 rounds toward negative infinity.
					// 513145369 / 64 = 8017896.39…, so the shift yields −8017897.
					FormsText.Add(bv.ajj.tE1kD1vbB(-(-1574807925) ^ 1573523769), bv.ajj.tE1kD1vbB(-513145369 >> 6 ^ -6944759));
					FormsText.Add(bv.ajj.tE1kD1vbB(-1681582116 ^ -1680691294), bv.ajj.tE1kD1vbB(1584190542 + -2041780242 ^ -458613584));
					FormsText.Add(bv.ajj.tE1kD1vbB(-1253007126 ^ -1253631932), bv.ajj.tE1kD1vbB(-1290911907 ^ -1289920933));
					FormsText.Add(bv.ajj.tE1kD1vbB(1261907622 >> 6 ^ 20669530), bv.ajj.tE1kD1vbB(-(-72006433) ^ 72997499));
					FormsText.Add(bv.ajj.tE1kD1vbB(-1982731255 ^ -1983490791), bv.ajj.tE1kD1vbB(1714443969 ^ -1988125224 ^ -279139489));
					FormsText.Add(bv.ajj.tE1kD1vbB(766298353 ^ 767259059), bv.ajj.tE1kD1vbB(-92476199 ^ -93352835));
					FormsText.Add(bv.ajj.tE1kD1vbB(-1549677808 ^ -1548324254), bv.ajj.tE1kD1vbB(-640206263 ^ -641426761));
					FormsText.Add(bv.ajj.tE1kD1vbB(-232033548 ^ -56706886 ^ 245527530), bv.ajj.tE1kD1vbB(-685306186 ^ -2068419792 ^ 1401079018));
					FormsText.Add(bv.ajj.tE1kD1vbB(1123279486 >> 3 ^ 139052443), bv.ajj.tE1kD1vbB(1958162270 >> 1 ^ 979079669));
					FormsText.Add(bv.ajj.tE1kD1vbB(955612057 ^ 954384799), bv.ajj.tE1kD1vbB(-1624486835 ^ -1623694185));
					FormsText.Add(bv.ajj.tE1kD1vbB(1065419940 << 5 ^ -264819018), bv.ajj.tE1kD1vbB(-513145369 >> 6 ^ -7227587));
					FormsText.Add(bv.ajj.tE1kD1vbB(592191197 ^ 593208503), bv.ajj.tE1kD1vbB(-1639008251 << 6 ^ -1816518976));
					FormsText.Add(bv.ajj.tE1kD1vbB(1017330724 ^ 1018463928), bv.ajj.tE1kD1vbB(-(1536875249) ^ -1535931405));
					FormsText.Add(bv.ajj.tE1kD1vbB(-1658829411 ^ -1657274547), bv.ajj.tE1kD1vbB(2001257685 ^ 2002581575));
					// In the text expression, 1216118423 >> 6 gives 19001850, since 19001850 × 64
					// = 1216118400 with 23 left over. The same base reappears in later keys and
					// texts.
					FormsText.Add(bv.ajj.tE1kD1vbB(1384818230 ^ 1386028340), bv.ajj.tE1kD1vbB(1216118423 >> 6 ^ 19737036));
					FormsText.Add(bv.ajj.tE1kD1vbB(368756450 >> 3 ^ 44622826), bv.ajj.tE1kD1vbB(766298353 ^ 767087065));
					FormsText.Add(bv.ajj.tE1kD1vbB(791952941 ^ 790857029), bv.ajj.tE1kD1vbB(-1290911907 ^ -1289899903));
					FormsText.Add(bv.ajj.tE1kD1vbB(-1732173153 << 3 ^ -971067548), bv.ajj.tE1kD1vbB(-(-1574807925) ^ 1573796163));
					FormsText.Add(bv.ajj.tE1kD1vbB(592191197 ^ 593208595), bv.ajj.tE1kD1vbB(1481031353 + -2120149399 ^ -638465444));
					FormsText.Add(bv.ajj.tE1kD1vbB(-(-326180897) ^ 325491747), bv.ajj.tE1kD1vbB(1484074736 ^ 1483128334));
					FormsText.Add(bv.ajj.tE1kD1vbB(1017330724 ^ 1018462224), bv.ajj.tE1kD1vbB(-1409005705 ^ -1408211521));
					// A new entry goes inside the unchecked block and the try, like the statements
					// around it. Its key must not equal any existing key, or Add throws and every
					// statement after the failing one is skipped. Placing a new entry near the end
					// limits what such a mistake drops.
					FormsText.Add(bv.ajj.tE1kD1vbB(-(-1574807925) ^ 1573524765), bv.ajj.tE1kD1vbB(-1361941312 ^ -1361423118));
					FormsText.Add(bv.ajj.tE1kD1vbB(-555537758 - -344161635 ^ -210692961), bv.ajj.tE1kD1vbB(-(-1574807925) ^ 1574711611));
					FormsText.Add(bv.ajj.tE1kD1vbB(-513145369 >> 6 ^ -7203623), bv.ajj.tE1kD1vbB(301951573 << 5 ^ 1073611732));
					FormsText.Add(bv.ajj.tE1kD1vbB(-(596274364) ^ -597545404), bv.ajj.tE1kD1vbB(107471329 ^ 2002015426 ^ 1898420849));
					FormsText.Add(bv.ajj.tE1kD1vbB(-1290911907 ^ -1290173847), bv.ajj.tE1kD1vbB(-176059267 << 3 ^ -1407693754));
					FormsText.Add(bv.ajj.tE1kD1vbB(-572737316 << 4 ^ -572772186), bv.ajj.tE1kD1vbB(1584190542 + -2041780242 ^ -458605822));
					FormsText.Add(bv.ajj.tE1kD1vbB(2107136034 ^ 2106582456), bv.ajj.tE1kD1vbB(1799940252 - 291367419 ^ 1509521677));
					FormsText.Add(bv.ajj.tE1kD1vbB(1714229692 ^ 1715121264), bv.ajj.tE1kD1vbB(886195031 ^ 885115737));
					FormsText.Add(bv.ajj.tE1kD1vbB(-103055935 >> 1 ^ -50724640), bv.ajj.tE1kD1vbB(-1395676576 >> 1 ^ -697016860));
					FormsText.Add(bv.ajj.tE1kD1vbB(1481031353 + -2120149399 ^ -638555376), bv.ajj.tE1kD1vbB(-1621883889 ^ 581786426 ^ -1108683199));
					FormsText.Add(bv.ajj.tE1kD1vbB(-2113494886 + 1348156814 ^ -763994034), bv.ajj.tE1kD1vbB(-(-1494326397) ^ 1493308835));
					FormsText.Add(bv.ajj.tE1kD1vbB(-176059267 << 3 ^ -1407459984), bv.ajj.tE1kD1vbB(-1391946383 ^ -1390731457));
					FormsText.Add(bv.ajj.tE1kD1vbB(-480494090 ^ -481590470), bv.ajj.tE1kD1vbB(-92476199 ^ -93362669));
					FormsText.Add(bv.ajj.tE1kD1vbB(1958162270 >> 1 ^ 978069841), bv.ajj.tE1kD1vbB(2001257685 ^ 2002472833));
					FormsText.Add(bv.ajj.tE1kD1vbB(112865589 << 1 ^ 224648536), bv.ajj.tE1kD1vbB(-340941255 ^ -339858025));
					FormsText.Add(bv.ajj.tE1kD1vbB(107471329 ^ 2002015426 ^ 1898187335), bv.ajj.tE1kD1vbB(834744009 ^ 835887817));
					FormsText.Add(bv.ajj.tE1kD1vbB(769030715 ^ 767673763), bv.ajj.tE1kD1vbB(1576631450 >> 4 ^ 97262403));
					FormsText.Add(bv.ajj.tE1kD1vbB(-(-1574807925) ^ 1573525183), bv.ajj.tE1kD1vbB(-(525581976) ^ -524337614));
					FormsText.Add(bv.ajj.tE1kD1vbB(~1263060976 ^ -1264547855), bv.ajj.tE1kD1vbB(-1179424211 + -1439942225 ^ 1674325650));
					FormsText.Add(bv.ajj.tE1kD1vbB(-1639008251 << 6 ^ -1816542864), bv.ajj.tE1kD1vbB(-(-1574807925) ^ 1573790919));
					FormsText.Add(bv.ajj.tE1kD1vbB(112865589 << 1 ^ 224633358), bv.ajj.tE1kD1vbB(-553394129 ^ -552571381));
					FormsText.Add(bv.ajj.tE1kD1vbB(-1882896407 + -1672498266 ^ 738409241), bv.ajj.tE1kD1vbB(-811404927 - -1184974598 ^ 374848401));
					FormsText.Add(bv.ajj.tE1kD1vbB(-1621883889 ^ 581786426 ^ -1108434945), bv.ajj.tE1kD1vbB(1826026672 ^ 1824880402));
					FormsText.Add(bv.ajj.tE1kD1vbB(-2113494886 + 1348156814 ^ -764010796), bv.ajj.tE1kD1vbB(-685306186 ^ -2068419792 ^ 1402907778));
					FormsText.Add(bv.ajj.tE1kD1vbB(-103055935 >> 1 ^ -50692144), bv.ajj.tE1kD1vbB(-618471139 ^ -617797443));
					FormsText.Add(bv.ajj.tE1kD1vbB(-1460172869 << 3 ^ 1202453690), bv.ajj.tE1kD1vbB(57449470 ^ 58356520));
					FormsText.Add(bv.ajj.tE1kD1vbB(546448557 + -294591704 ^ 253019715), bv.ajj.tE1kD1vbB(-(473256990) ^ -472104292));
					FormsText.Add(bv.ajj.tE1kD1vbB(-2103011673 - -1531974587 ^ -572429398), bv.ajj.tE1kD1vbB(~-688718323 ^ 689864852));
					FormsText.Add(bv.ajj.tE1kD1vbB(-103055935 >> 1 ^ -50692324), bv.ajj.tE1kD1vbB(-1391946383 ^ -1390734171));
					FormsText.Add(bv.ajj.tE1kD1vbB(1714229692 ^ 1715131282), bv.ajj.tE1kD1vbB(1415024523 ^ 1413720851));
					FormsText.Add(bv.ajj.tE1kD1vbB(592191197 ^ 593222847), bv.ajj.tE1kD1vbB(1217789448 - -864873158 ^ 2083966344));
					FormsText.Add(bv.ajj.tE1kD1vbB(1736209910 + 1990835607 ^ -567152359), bv.ajj.tE1kD1vbB(-103055935 >> 1 ^ -50750694));
					FormsText.Add(bv.ajj.tE1kD1vbB(-1485152368 ^ -1485988520), bv.ajj.tE1kD1vbB(1065419940 << 5 ^ -264981972));
					FormsText.Add(bv.ajj.tE1kD1vbB(-655458288 ^ -654753046), bv.ajj.tE1kD1vbB(-1253007126 ^ -1252037924));
					FormsText.Add(bv.ajj.tE1kD1vbB(470801473 + 1990329690 ^ -1834605899), bv.ajj.tE1kD1vbB(-1681582116 ^ -1681203940));
					FormsText.Add(bv.ajj.tE1kD1vbB(-1173338027 + 2086338492 ^ 914131825), bv.ajj.tE1kD1vbB(50855004 ^ 51452344));
					FormsText.Add(bv.ajj.tE1kD1vbB(-232033548 ^ -56706886 ^ 245500378), bv.ajj.tE1kD1vbB(-92476199 ^ -93713841));
					FormsText.Add(bv.ajj.tE1kD1vbB(1810330776 << 5 ^ 2096713926), bv.ajj.tE1kD1vbB(1123279486 >> 3 ^ 140152625));
					FormsText.Add(bv.ajj.tE1kD1vbB(757968624 ^ 758803722), bv.ajj.tE1kD1vbB(791952941 ^ 791727589));
					FormsText.Add(bv.ajj.tE1kD1vbB(-301293704 + -381425173 ^ -682013361), bv.ajj.tE1kD1vbB(2102383723 ^ 2102952643));
					FormsText.Add(bv.ajj.tE1kD1vbB(112865589 << 1 ^ 224634378), bv.ajj.tE1kD1vbB(-640206263 ^ -641700541));
					FormsText.Add(bv.ajj.tE1kD1vbB(267282873 + 157485802 ^ 424063025), bv.ajj.tE1kD1vbB(-1732173153 << 3 ^ -971004866));
					FormsText.Add(bv.ajj.tE1kD1vbB(-1658829411 ^ -1657306789), bv.ajj.tE1kD1vbB(546448557 + -294591704 ^ 253081239));
					FormsText.Add(bv.ajj.tE1kD1vbB(-542864607 >> 3 ^ -68987492), bv.ajj.tE1kD1vbB(-(-1574807925) ^ 1573586613));
					FormsText.Add(bv.ajj.tE1kD1vbB(-176059267 << 3 ^ -1407473980), bv.ajj.tE1kD1vbB(-(-1494326397) ^ 1493642303));
					FormsText.Add(bv.ajj.tE1kD1vbB(138115654 ^ 137150232), bv.ajj.tE1kD1vbB(~1263060976 ^ -1263067355));
					FormsText.Add(bv.ajj.tE1kD1vbB(-1290911907 ^ -1290143025), bv.ajj.tE1kD1vbB(-370388556 ^ -370306636));
					FormsText.Add(bv.ajj.tE1kD1vbB(57449470 ^ 58416698), bv.ajj.tE1kD1vbB(-1882896407 + -1672498266 ^ 738349627));
					FormsText.Add(bv.ajj.tE1kD1vbB(-850146419 ^ -851177867), bv.ajj.tE1kD1vbB(1390301532 ^ 1388903284));
					FormsText.Add(bv.ajj.tE1kD1vbB(-(1097170182) ^ -1098038064), bv.ajj.tE1kD1vbB(-1982731255 ^ -1983442693));
					// Deleting a statement affects only its own key. ArabizingFormText then logs a
					// KeyNotFoundException for that form text on every request and returns "". The
					// caller sees an empty label rather than an error.
					FormsText.Add(bv.ajj.tE1kD1vbB(-1882896407 + -1672498266 ^ 738409937), bv.ajj.tE1kD1vbB(20027011 ^ -45226763 ^ -60125206));
					FormsText.Add(bv.ajj.tE1kD1vbB(791952941 ^ 790886589), bv.ajj.tE1kD1vbB(1519087477 - -1524264022 ^ -1250539101));
					FormsText.Add(bv.ajj.tE1kD1vbB(-370388556 ^ -369387664), bv.ajj.tE1kD1vbB(-685306186 ^ -2068419792 ^ 1401091956));
					FormsText.Add(bv.ajj.tE1kD1vbB(-1179424211 + -1439942225 ^ 1674077482), bv.ajj.tE1kD1vbB(-(1097170182) ^ -1098265802));
					FormsText.Add(bv.ajj.tE1kD1vbB(791952941 ^ 790886663), bv.ajj.tE1kD1vbB(-370388556 ^ -369157202));
					FormsText.Add(bv.ajj.tE1kD1vbB(-1361941312 ^ -1362777188), bv.ajj.tE1kD1vbB(1216118423 >> 6 ^ 18991084));
					FormsText.Add(bv.ajj.tE1kD1vbB(-1621883889 ^ 581786426 ^ -1108436827), bv.ajj.tE1kD1vbB(-1639008251 << 6 ^ -1817299114));
					FormsText.Add(bv.ajj.tE1kD1vbB(-555537758 - -344161635 ^ -210669625), bv.ajj.tE1kD1vbB(-811404927 - -1184974598 ^ 374552775));
					FormsText.Add(bv.ajj.tE1kD1vbB(766298353 ^ 767233799), bv.ajj.tE1kD1vbB(-(596274364) ^ -597533844));
					FormsText.Add(bv.ajj.tE1kD1vbB(-673881063 << 4 ^ 2101447116), bv.ajj.tE1kD1vbB(-176059267 << 3 ^ -1407622836));
					FormsText.Add(bv.ajj.tE1kD1vbB(-338792315 - 1751041388 ^ -2089262199), bv.ajj.tE1kD1vbB(-(525581976) ^ -524729810));
					FormsText.Add(bv.ajj.tE1kD1vbB(57449470 ^ 58413884), bv.ajj.tE1kD1vbB(1903431640 + 1395131897 ^ -997698449));
					FormsText.Add(bv.ajj.tE1kD1vbB(-1361941312 ^ -1362778684), bv.ajj.tE1kD1vbB(784771252 ^ 785574644));
					FormsText.Add(bv.ajj.tE1kD1vbB(1714443969 ^ -1988125224 ^ -279444899), bv.ajj.tE1kD1vbB(~1263060976 ^ -1264283359));
					FormsText.Add(bv.ajj.tE1kD1vbB(1017330724 ^ 1018492322), bv.ajj.tE1kD1vbB(-1755728575 ^ -1756750697));
					FormsText.Add(bv.ajj.tE1kD1vbB(-(1097170182) ^ -1098036420), bv.ajj.tE1kD1vbB(1714229692 ^ 1715387334));
					FormsText.Add(bv.ajj.tE1kD1vbB(-(1536875249) ^ -1535971577), bv.ajj.tE1kD1vbB(1099869542 + 1906971231 ^ -1289019575));
					FormsText.Add(bv.ajj.tE1kD1vbB(1123279486 >> 3 ^ 139048455), bv.ajj.tE1kD1vbB(-1639008251 << 6 ^ -1816509446));
					FormsText.Add(bv.ajj.tE1kD1vbB(-1391946383 ^ -1390452741), bv.ajj.tE1kD1vbB(57449470 ^ 58251434));
					FormsText.Add(bv.ajj.tE1kD1vbB(2001257685 ^ 2002718239), bv.ajj.tE1kD1vbB(-(805057894) ^ -805205988));
					FormsText.Add(bv.ajj.tE1kD1vbB(1826026672 ^ 1824604092), bv.ajj.tE1kD1vbB(-(596274364) ^ -596187962));
					FormsText.Add(bv.ajj.tE1kD1vbB(351238485 ^ 351842841), bv.ajj.tE1kD1vbB(-(1097170182) ^ -1096982676));
					FormsText.Add(bv.ajj.tE1kD1vbB(-1253007126 ^ -1253610652), bv.ajj.tE1kD1vbB(301951573 << 5 ^ 1072338800));
					FormsText.Add(bv.ajj.tE1kD1vbB(-2113494886 + 1348156814 ^ -764013082), bv.ajj.tE1kD1vbB(138115654 ^ 137147976));
					FormsText.Add(bv.ajj.tE1kD1vbB(1958162270 >> 1 ^ 978082705), bv.ajj.tE1kD1vbB(1390301532 ^ 1388944672));
					FormsText.Add(bv.ajj.tE1kD1vbB(-(-326180897) ^ 325512333), bv.ajj.tE1kD1vbB(-1361941312 ^ -1361949702));
					FormsText.Add(bv.ajj.tE1kD1vbB(1099869542 + 1906971231 ^ -1288735959), bv.ajj.tE1kD1vbB(240627106 ^ 240521900));
					FormsText.Add(bv.ajj.tE1kD1vbB(1694578987 + 645036538 ^ -1956348401), bv.ajj.tE1kD1vbB(-1290911907 ^ -1290921865));
					FormsText.Add(bv.ajj.tE1kD1vbB(1123279486 >> 3 ^ 139047205), bv.ajj.tE1kD1vbB(80464608 ^ 80319140));
					FormsText.Add(bv.ajj.tE1kD1vbB(1866453575 ^ 1864900591), bv.ajj.tE1kD1vbB(470801473 + 1990329690 ^ -1834650147));
					// In the text expression, −137019360 + −1898327523 = −2035346883. This sum of
					// two negative literals stays above int.MinValue, so it does not wrap even
					// though the operands are large.
					FormsText.Add(bv.ajj.tE1kD1vbB(1799940252 - 291367419 ^ 1509765961), bv.ajj.tE1kD1vbB(-137019360 + -1898327523 ^ -2034530499));
					FormsText.Add(bv.ajj.tE1kD1vbB(-480441820 ^ -481639422), bv.ajj.tE1kD1vbB(301951573 << 5 ^ 1072632368));
					FormsText.Add(bv.ajj.tE1kD1vbB(766298353 ^ 767231639), bv.ajj.tE1kD1vbB(-(-1574807925) ^ 1574957445));
					FormsText.Add(bv.ajj.tE1kD1vbB(2102383723 ^ 2102926031), bv.ajj.tE1kD1vbB(-480494090 ^ -480503076));
					FormsText.Add(bv.ajj.tE1kD1vbB(1214245027 << 2 ^ 560491614), bv.ajj.tE1kD1vbB(-384280483 ^ -384172007));
					FormsText.Add(bv.ajj.tE1kD1vbB(-100347620 << 5 ^ 1083043198), bv.ajj.tE1kD1vbB(~1263060976 ^ -1262550019));
					FormsText.Add(bv.ajj.tE1kD1vbB(1065419940 << 5 ^ -264807508), bv.ajj.tE1kD1vbB(-384280483 ^ -384801665));
					FormsText.Add(bv.ajj.tE1kD1vbB(80464608 ^ 81528248), bv.ajj.tE1kD1vbB(-(596274364) ^ -597640716));
					FormsText.Add(bv.ajj.tE1kD1vbB(-340941255 ^ -340104769), bv.ajj.tE1kD1vbB(-1621883889 ^ 581786426 ^ -1108577221));
					FormsText.Add(bv.ajj.tE1kD1vbB(598809331 + -1083556435 ^ -485714158), bv.ajj.tE1kD1vbB(784771252 ^ 785613766));
					FormsText.Add(bv.ajj.tE1kD1vbB(-176059267 << 3 ^ -1407472632), bv.ajj.tE1kD1vbB(~1263060976 ^ -1264446527));
					FormsText.Add(bv.ajj.tE1kD1vbB(1415024523 ^ 1413504903), bv.ajj.tE1kD1vbB(80464608 ^ 81752626));
					FormsText.Add(bv.ajj.tE1kD1vbB(886195031 ^ 885363565), bv.ajj.tE1kD1vbB(-1732173153 << 3 ^ -971133512));
					FormsText.Add(bv.ajj.tE1kD1vbB(834744009 ^ 836173487), bv.ajj.tE1kD1vbB(-1732173153 << 3 ^ -972642458));
					FormsText.Add(bv.ajj.tE1kD1vbB(-92476199 ^ -93635507), bv.ajj.tE1kD1vbB(-1460172869 << 3 ^ 1202878680));
					FormsText.Add(bv.ajj.tE1kD1vbB(-513145369 >> 6 ^ -7178025), bv.ajj.tE1kD1vbB(-1658829411 ^ -1657500495));
					FormsText.Add(bv.ajj.tE1kD1vbB(1214245027 << 2 ^ 560493154), bv.ajj.tE1kD1vbB(2102383723 ^ 2103123387));
					FormsText.Add(bv.ajj.tE1kD1vbB(-1321574585 << 4 ^ 330442090), bv.ajj.tE1kD1vbB(1826026672 ^ 1824597498));
					FormsText.Add(bv.ajj.tE1kD1vbB(138115654 ^ 137145140), bv.ajj.tE1kD1vbB(1826026672 ^ 1824646694));
					FormsText.Add(bv.ajj.tE1kD1vbB(1519087477 - -1524264022 ^ -1250817429), bv.ajj.tE1kD1vbB(-407308164 ^ -407950932));
					// -1321574585 << 4 is −21145193360 in exact arithmetic. Adding 5 × 4294967296
					// gives 329643120, the low 32 bits that C# keeps, before the XOR with
					// 330442116.
					FormsText.Add(bv.ajj.tE1kD1vbB(-1321574585 << 4 ^ 330442116), bv.ajj.tE1kD1vbB(-572737316 << 4 ^ -572760094));
					FormsText.Add(bv.ajj.tE1kD1vbB(761553650 - 2051195075 ^ -1288277995), bv.ajj.tE1kD1vbB(-232033548 ^ -56706886 ^ 245504036));
					FormsText.Add(bv.ajj.tE1kD1vbB(1214245027 << 2 ^ 560492586), bv.ajj.tE1kD1vbB(1515596595 ^ 129796115 ^ 1576890868));
					FormsText.Add(bv.ajj.tE1kD1vbB(1390301532 ^ 1388937812), bv.ajj.tE1kD1vbB(-2103011673 - -1531974587 ^ -572348650));
					FormsText.Add(bv.ajj.tE1kD1vbB(1367462090 ^ 1368785804), bv.ajj.tE1kD1vbB(1217789448 - -864873158 ^ 2083972370));
					FormsText.Add(bv.ajj.tE1kD1vbB(-480494090 ^ -481563020), bv.ajj.tE1kD1vbB(-100347620 << 5 ^ 1083059648));
					FormsText.Add(bv.ajj.tE1kD1vbB(1017330724 ^ 1018490852), bv.ajj.tE1kD1vbB(-480494090 ^ -481807550));
					FormsText.Add(bv.ajj.tE1kD1vbB(-1549677808 ^ -1548347156), bv.ajj.tE1kD1vbB(1736209910 + 1990835607 ^ -567133001));
					FormsText.Add(bv.ajj.tE1kD1vbB(1390301532 ^ 1388938598), bv.ajj.tE1kD1vbB(638094120 << 3 ^ 810571392));
					FormsText.Add(bv.ajj.tE1kD1vbB(1261907622 >> 6 ^ 20646092), bv.ajj.tE1kD1vbB(1367462090 ^ 1368786046));
					FormsText.Add(bv.ajj.tE1kD1vbB(2102383723 ^ 2102919301), bv.ajj.tE1kD1vbB(1826026672 ^ 1824596378));
					FormsText.Add(bv.ajj.tE1kD1vbB(-232033548 ^ -56706886 ^ 245505826), bv.ajj.tE1kD1vbB(-542864607 >> 3 ^ -69186096));
					FormsText.Add(bv.ajj.tE1kD1vbB(1584190542 + -2041780242 ^ -458331754), bv.ajj.tE1kD1vbB(-1882896407 + -1672498266 ^ 738257191));
					FormsText.Add(bv.ajj.tE1kD1vbB(1123279486 >> 3 ^ 139045289), bv.ajj.tE1kD1vbB(80464608 ^ 81786384));
					FormsText.Add(bv.ajj.tE1kD1vbB(57449470 ^ 58412524), bv.ajj.tE1kD1vbB(-572737316 << 4 ^ -572542832));
					FormsText.Add(bv.ajj.tE1kD1vbB(-480441820 ^ -481633256), bv.ajj.tE1kD1vbB(~1263060976 ^ -1264384577));
					FormsText.Add(bv.ajj.tE1kD1vbB(-513145369 >> 6 ^ -7176577), bv.ajj.tE1kD1vbB(-1753100291 ^ -1751780877));
					FormsText.Add(bv.ajj.tE1kD1vbB(598809331 + -1083556435 ^ -485716430), bv.ajj.tE1kD1vbB(1065419940 << 5 ^ -265769102));
					FormsText.Add(bv.ajj.tE1kD1vbB(1515596595 ^ 129796115 ^ 1576891806), bv.ajj.tE1kD1vbB(-1361941312 ^ -1361424158));
					FormsText.Add(bv.ajj.tE1kD1vbB(-103055935 >> 1 ^ -50698232), bv.ajj.tE1kD1vbB(1736209910 + 1990835607 ^ -567406625));
					FormsText.Add(bv.ajj.tE1kD1vbB(-1460172869 << 3 ^ 1202449100), bv.ajj.tE1kD1vbB(1810330776 << 5 ^ 2095492992));
					// The key and the text both start from 1214245027 << 2. That shift is
					// 4856980108 in exact arithmetic and keeps 562012812 as an int. The two XOR
					// operands differ, so the two computed ints differ.
					FormsText.Add(bv.ajj.tE1kD1vbB(1214245027 << 2 ^ 560494002), bv.ajj.tE1kD1vbB(1214245027 << 2 ^ 560726134));
					FormsText.Add(bv.ajj.tE1kD1vbB(-2063618334 ^ -2065139320), bv.ajj.tE1kD1vbB(1017330724 ^ 1018208086));
					FormsText.Add(bv.ajj.tE1kD1vbB(~1263060976 ^ -1264521317), bv.ajj.tE1kD1vbB(1576631450 >> 4 ^ 97268769));
					FormsText.Add(bv.ajj.tE1kD1vbB(2086189940 ^ 2085579956), bv.ajj.tE1kD1vbB(-176059267 << 3 ^ -1407203420));
					FormsText.Add(bv.ajj.tE1kD1vbB(-1321574585 << 4 ^ 330441626), bv.ajj.tE1kD1vbB(2055481476 - 60918629 ^ 1995520433));
					FormsText.Add(bv.ajj.tE1kD1vbB(546448557 + -294591704 ^ 253026243), bv.ajj.tE1kD1vbB(2086189940 ^ 2085298138));
					FormsText.Add(bv.ajj.tE1kD1vbB(1714443969 ^ -1988125224 ^ -279440551), bv.ajj.tE1kD1vbB(-1753100291 ^ -1751771251));
					// In the text expression, 1138168209 >> 6 gives 17783878: 17783878 × 64 =
					// 1138168192, and the remainder 17 is dropped.
					FormsText.Add(bv.ajj.tE1kD1vbB(50855004 ^ 51389682), bv.ajj.tE1kD1vbB(1138168209 >> 6 ^ 18384026));
					FormsText.Add(bv.ajj.tE1kD1vbB(-1361941312 ^ -1362774562), bv.ajj.tE1kD1vbB(1390301532 ^ 1389216292));
					FormsText.Add(bv.ajj.tE1kD1vbB(240627106 ^ 239105260), bv.ajj.tE1kD1vbB(-1621883889 ^ 581786426 ^ -1108685593));
					FormsText.Add(bv.ajj.tE1kD1vbB(-390272926 ^ -391433954), bv.ajj.tE1kD1vbB(766298353 ^ 766010819));
					FormsText.Add(bv.ajj.tE1kD1vbB(-92476199 ^ -93637259), bv.ajj.tE1kD1vbB(-1321574585 << 4 ^ 330497790));
					FormsText.Add(bv.ajj.tE1kD1vbB(1736209910 + 1990835607 ^ -567154089), bv.ajj.tE1kD1vbB(598809331 + -1083556435 ^ -484445676));
					FormsText.Add(bv.ajj.tE1kD1vbB(-340941255 ^ -340100045), bv.ajj.tE1kD1vbB(-553394129 ^ -553170219));
					FormsText.Add(bv.ajj.tE1kD1vbB(57449470 ^ 58409414), bv.ajj.tE1kD1vbB(1415024523 ^ 1414757621));
					FormsText.Add(bv.ajj.tE1kD1vbB(50855004 ^ 51390004), bv.ajj.tE1kD1vbB(1099869542 + 1906971231 ^ -1287894003));
					FormsText.Add(bv.ajj.tE1kD1vbB(-811404927 - -1184974598 ^ 374596113), bv.ajj.tE1kD1vbB(1415024523 ^ 1413502285));
					FormsText.Add(bv.ajj.tE1kD1vbB(240627106 ^ 239105916), bv.ajj.tE1kD1vbB(-2103011673 - -1531974587 ^ -572270500));
					FormsText.Add(bv.ajj.tE1kD1vbB(368756450 >> 3 ^ 44598224), bv.ajj.tE1kD1vbB(-480494090 ^ -481190698));
					FormsText.Add(bv.ajj.tE1kD1vbB(-850146419 ^ -851177295), bv.ajj.tE1kD1vbB(603723631 << 2 ^ -1879207966));
					FormsText.Add(bv.ajj.tE1kD1vbB(-1485152368 ^ -1485994758), bv.ajj.tE1kD1vbB(-2063618334 ^ -2064511152));
					FormsText.Add(bv.ajj.tE1kD1vbB(-1547446362 ^ -1546384324), bv.ajj.tE1kD1vbB(1415024523 ^ 1413502019));
					FormsText.Add(bv.ajj.tE1kD1vbB(-1321574585 << 4 ^ 330444718), bv.ajj.tE1kD1vbB(1123279486 >> 3 ^ 140347435));
					FormsText.Add(bv.ajj.tE1kD1vbB(-640206263 ^ -641669561), bv.ajj.tE1kD1vbB(-137019360 + -1898327523 ^ -2035489125));
					FormsText.Add(bv.ajj.tE1kD1vbB(-(-1494326397) ^ 1493581889), bv.ajj.tE1kD1vbB(1017330724 ^ 1018486856));
					FormsText.Add(bv.ajj.tE1kD1vbB(-1391946383 ^ -1390458415), bv.ajj.tE1kD1vbB(301951573 << 5 ^ 1073387118));
					FormsText.Add(bv.ajj.tE1kD1vbB(20027011 ^ -45226763 ^ -60051586), bv.ajj.tE1kD1vbB(-(596274364) ^ -597537164));
					FormsText.Add(bv.ajj.tE1kD1vbB(-1522168350 ^ -1521332092), bv.ajj.tE1kD1vbB(368756450 >> 3 ^ 44598608));
					FormsText.Add(bv.ajj.tE1kD1vbB(112865589 << 1 ^ 224640980), bv.ajj.tE1kD1vbB(1484074736 ^ 1483119664));
					// The runtime runs a static constructor once and makes other threads that
					// touch the type wait until it finishes. No call to ArabizingFormText from
					// another thread can index the table while these statements are still adding
					// to it.
					FormsText.Add(bv.ajj.tE1kD1vbB(896650702 ^ 895881256), bv.ajj.tE1kD1vbB(50855004 ^ 51389008));
					FormsText.Add(bv.ajj.tE1kD1vbB(-685306186 ^ -2068419792 ^ 1401338796), bv.ajj.tE1kD1vbB(-1624486835 ^ -1623485921));
					FormsText.Add(bv.ajj.tE1kD1vbB(-1361941312 ^ -1362775386), bv.ajj.tE1kD1vbB(1799940252 - 291367419 ^ 1509919903));
					FormsText.Add(bv.ajj.tE1kD1vbB(1899725736 - -630254132 ^ -1763986608), bv.ajj.tE1kD1vbB(1958162270 >> 1 ^ 979319453));
					FormsText.Add(bv.ajj.tE1kD1vbB(50855004 ^ 51389160), bv.ajj.tE1kD1vbB(1367462090 ^ 1368788496));
					FormsText.Add(bv.ajj.tE1kD1vbB(138115654 ^ 137143472), bv.ajj.tE1kD1vbB(-673881063 << 4 ^ 2102822508));
					FormsText.Add(bv.ajj.tE1kD1vbB(-301293704 + -381425173 ^ -682011011), bv.ajj.tE1kD1vbB(-176059267 << 3 ^ -1408366068));
					FormsText.Add(bv.ajj.tE1kD1vbB(2086189940 ^ 2085577776), bv.ajj.tE1kD1vbB(592191197 ^ 591637827));
					FormsText.Add(bv.ajj.tE1kD1vbB(1390301532 ^ 1388940848), bv.ajj.tE1kD1vbB(-1547446362 ^ -1546808666));
					FormsText.Add(bv.ajj.tE1kD1vbB(-1173338027 + 2086338492 ^ 914134915), bv.ajj.tE1kD1vbB(1334791235 ^ 1335399417));
					FormsText.Add(bv.ajj.tE1kD1vbB(-1391946383 ^ -1390458199), bv.ajj.tE1kD1vbB(-1173338027 + 2086338492 ^ 914257235));
					FormsText.Add(bv.ajj.tE1kD1vbB(757968624 ^ 758804750), bv.ajj.tE1kD1vbB(-1882896407 + -1672498266 ^ 739552625));
					FormsText.Add(bv.ajj.tE1kD1vbB(1217789448 - -864873158 ^ 2083850472), bv.ajj.tE1kD1vbB(-(1536875249) ^ -1537112687));
					FormsText.Add(bv.ajj.tE1kD1vbB(112865589 << 1 ^ 224625190), bv.ajj.tE1kD1vbB(-301293704 + -381425173 ^ -683007017));
					FormsText.Add(bv.ajj.tE1kD1vbB(-1882896407 + -1672498266 ^ 738401275), bv.ajj.tE1kD1vbB(-1290911907 ^ -1291151961));
					FormsText.Add(bv.ajj.tE1kD1vbB(-685306186 ^ -2068419792 ^ 1401324828), bv.ajj.tE1kD1vbB(1736209910 + 1990835607 ^ -567135537));
					FormsText.Add(bv.ajj.tE1kD1vbB(-1882896407 + -1672498266 ^ 738401101), bv.ajj.tE1kD1vbB(-407308164 ^ -408094096));
					FormsText.Add(bv.ajj.tE1kD1vbB(-1361941312 ^ -1362785240), bv.ajj.tE1kD1vbB(-2113494886 + 1348156814 ^ -765331198));
					FormsText.Add(bv.ajj.tE1kD1vbB(473488126 ^ 472857580), bv.ajj.tE1kD1vbB(1810330776 << 5 ^ 2095893316));
					FormsText.Add(bv.ajj.tE1kD1vbB(757968624 ^ 758796234), bv.ajj.tE1kD1vbB(-542864607 >> 3 ^ -69166598));
					FormsText.Add(bv.ajj.tE1kD1vbB(2102383723 ^ 2102932751), bv.ajj.tE1kD1vbB(-92476199 ^ -93789143));
					FormsText.Add(bv.ajj.tE1kD1vbB(1214245027 << 2 ^ 560481024), bv.ajj.tE1kD1vbB(1484074736 ^ 1482816538));
					FormsText.Add(bv.ajj.tE1kD1vbB(1899725736 - -630254132 ^ -1763996566), bv.ajj.tE1kD1vbB(-407308164 ^ -408093812));
					FormsText.Add(bv.ajj.tE1kD1vbB(1736209910 + 1990835607 ^ -567160237), bv.ajj.tE1kD1vbB(-1522168350 ^ -1521729000));
					FormsText.Add(bv.ajj.tE1kD1vbB(834744009 ^ 836160705), bv.ajj.tE1kD1vbB(-542864607 >> 3 ^ -69167700));
					FormsText.Add(bv.ajj.tE1kD1vbB(590435108 ^ -334067700 ^ -818923240), bv.ajj.tE1kD1vbB(-340941255 ^ -340168939));
					FormsText.Add(bv.ajj.tE1kD1vbB(1584190542 + -2041780242 ^ -458334618), bv.ajj.tE1kD1vbB(-2063618334 ^ -2065124704));
					FormsText.Add(bv.ajj.tE1kD1vbB(1484074736 ^ 1482869874), bv.ajj.tE1kD1vbB(1163703703 ^ 1162823681));
					FormsText.Add(bv.ajj.tE1kD1vbB(~1006863667 ^ -1007970208), bv.ajj.tE1kD1vbB(138115654 ^ 137330468));
					FormsText.Add(bv.ajj.tE1kD1vbB(-103055935 >> 1 ^ -50701260), bv.ajj.tE1kD1vbB(164329923 ^ 165656165));
					FormsText.Add(bv.ajj.tE1kD1vbB(-1603629743 >> 3 ^ -199576748), bv.ajj.tE1kD1vbB(1163703703 ^ 1162824389));
					FormsText.Add(bv.ajj.tE1kD1vbB(766298353 ^ 767241175), bv.ajj.tE1kD1vbB(757968624 ^ 758742548));
					FormsText.Add(bv.ajj.tE1kD1vbB(766298353 ^ 767241121), bv.ajj.tE1kD1vbB(791952941 ^ 790642327));
					FormsText.Add(bv.ajj.tE1kD1vbB(~1006863667 ^ -1007969868), bv.ajj.tE1kD1vbB(896650702 ^ 895629194));
					FormsText.Add(bv.ajj.tE1kD1vbB(-618471139 ^ -617282881), bv.ajj.tE1kD1vbB(-(-1574807925) ^ 1573802987));
					FormsText.Add(bv.ajj.tE1kD1vbB(-825697843 >> 3 ^ -103876365), bv.ajj.tE1kD1vbB(1714443969 ^ -1988125224 ^ -279170591));
					FormsText.Add(bv.ajj.tE1kD1vbB(1065419940 << 5 ^ -264800396), bv.ajj.tE1kD1vbB(-(-1574807925) ^ 1573802531));
					FormsText.Add(bv.ajj.tE1kD1vbB(1367462090 ^ 1368798422), bv.ajj.tE1kD1vbB(-(805057894) ^ -804245216));
					FormsText.Add(bv.ajj.tE1kD1vbB(-338792315 - 1751041388 ^ -2089267361), bv.ajj.tE1kD1vbB(-(1536875249) ^ -1535715039));
					FormsText.Add(bv.ajj.tE1kD1vbB(1190242219 ^ 1189495749), bv.ajj.tE1kD1vbB(849007752 ^ 847849504));
					FormsText.Add(bv.ajj.tE1kD1vbB(57449470 ^ 58425190), bv.ajj.tE1kD1vbB(-572737316 << 4 ^ -573017890));
					FormsText.Add(bv.ajj.tE1kD1vbB(267282873 + 157485802 ^ 424054883), bv.ajj.tE1kD1vbB(1216118423 >> 6 ^ 20057196));
					FormsText.Add(bv.ajj.tE1kD1vbB(761553650 - 2051195075 ^ -1288288571), bv.ajj.tE1kD1vbB(1810330776 << 5 ^ 2096983308));
					FormsText.Add(bv.ajj.tE1kD1vbB(-(-1574807925) ^ 1573538919), bv.ajj.tE1kD1vbB(769030715 ^ 768879689));
					FormsText.Add(bv.ajj.tE1kD1vbB(955612057 ^ 954375845), bv.ajj.tE1kD1vbB(57449470 ^ 57180162));
					FormsText.Add(bv.ajj.tE1kD1vbB(-1639008251 << 6 ^ -1816533980), bv.ajj.tE1kD1vbB(-390272926 ^ -390279352));
					FormsText.Add(bv.ajj.tE1kD1vbB(1826026672 ^ 1824592190), bv.ajj.tE1kD1vbB(-1753100291 ^ -1753214979));
					FormsText.Add(bv.ajj.tE1kD1vbB(896650702 ^ 895887480), bv.ajj.tE1kD1vbB(1519087477 - -1524264022 ^ -1250878343));
					FormsText.Add(bv.ajj.tE1kD1vbB(-(-1574807925) ^ 1573538965), bv.ajj.tE1kD1vbB(1190242219 ^ 1189527537));
					FormsText.Add(bv.ajj.tE1kD1vbB(-2063618334 ^ -2065151766), bv.ajj.tE1kD1vbB(50855004 ^ 50670504));
					// These keys are only useful if they equal a string that ArabizingFormText can
					// build: language string, first joining string, form name, second joining
					// string and text ID, with ordinal comparison. A key that differs in case,
					// spacing or order of parts is stored but never found.
					FormsText.Add(bv.ajj.tE1kD1vbB(-1621883889 ^ 581786426 ^ -1108428537), bv.ajj.tE1kD1vbB(1694578987 + 645036538 ^ -1955501281));
					FormsText.Add(bv.ajj.tE1kD1vbB(267282873 + 157485802 ^ 424055545), bv.ajj.tE1kD1vbB(-1290911907 ^ -1290197371));
					FormsText.Add(bv.ajj.tE1kD1vbB(-1391946383 ^ -1390447627), bv.ajj.tE1kD1vbB(~92743403 ^ -93338820));
					FormsText.Add(bv.ajj.tE1kD1vbB(-1127559149 ^ -1111617199 ^ 23275502), bv.ajj.tE1kD1vbB(-640206263 ^ -641720271));
					FormsText.Add(bv.ajj.tE1kD1vbB(1390301532 ^ 1388951434), bv.ajj.tE1kD1vbB(1958162270 >> 1 ^ 978095273));
					FormsText.Add(bv.ajj.tE1kD1vbB(-1395676576 >> 1 ^ -697289778), bv.ajj.tE1kD1vbB(-(596274364) ^ -596584584));
					FormsText.Add(bv.ajj.tE1kD1vbB(1138168209 >> 6 ^ 18398062), bv.ajj.tE1kD1vbB(-(-169260964) ^ 168117628));
					FormsText.Add(bv.ajj.tE1kD1vbB(-384280483 ^ -384844019), bv.ajj.tE1kD1vbB(2001257685 ^ 2001416053));
					FormsText.Add(bv.ajj.tE1kD1vbB(1958162270 >> 1 ^ 978088149), bv.ajj.tE1kD1vbB(598809331 + -1083556435 ^ -484920146));
					FormsText.Add(bv.ajj.tE1kD1vbB(2001257685 ^ 2002723703), bv.ajj.tE1kD1vbB(834744009 ^ 836051525));
					FormsText.Add(bv.ajj.tE1kD1vbB(757968624 ^ 758794556), bv.ajj.tE1kD1vbB(-1460172869 << 3 ^ 1202204874));
					FormsText.Add(bv.ajj.tE1kD1vbB(-811404927 - -1184974598 ^ 374595443), bv.ajj.tE1kD1vbB(-137019360 + -1898327523 ^ -2035320075));
					FormsText.Add(bv.ajj.tE1kD1vbB(-100347620 << 5 ^ 1083034526), bv.ajj.tE1kD1vbB(-(-1494326397) ^ 1494550917));
					FormsText.Add(bv.ajj.tE1kD1vbB(834744009 ^ 836159119), bv.ajj.tE1kD1vbB(1576631450 >> 4 ^ 97025977));
					FormsText.Add(bv.ajj.tE1kD1vbB(80464608 ^ 81535604), bv.ajj.tE1kD1vbB(1694578987 + 645036538 ^ -1956357223));
					FormsText.Add(bv.ajj.tE1kD1vbB(-1130630810 + -867392868 ^ -1996522274), bv.ajj.tE1kD1vbB(2086189940 ^ 2085400940));
					FormsText.Add(bv.ajj.tE1kD1vbB(-1321574585 << 4 ^ 330440054), bv.ajj.tE1kD1vbB(1367462090 ^ 1368605358));
					FormsText.Add(bv.ajj.tE1kD1vbB(-1173338027 + 2086338492 ^ 914137407), bv.ajj.tE1kD1vbB(1714443969 ^ -1988125224 ^ -280489465));
					FormsText.Add(bv.ajj.tE1kD1vbB(301951573 << 5 ^ 1073390584), bv.ajj.tE1kD1vbB(-1547446362 ^ -1547432208));
					FormsText.Add(bv.ajj.tE1kD1vbB(-(-1494326397) ^ 1493595645), bv.ajj.tE1kD1vbB(164329923 ^ 165449833));
					FormsText.Add(bv.ajj.tE1kD1vbB(-850146419 ^ -851172797), bv.ajj.tE1kD1vbB(-825697843 >> 3 ^ -103877937));
					FormsText.Add(bv.ajj.tE1kD1vbB(-513145369 >> 6 ^ -7192053), bv.ajj.tE1kD1vbB(-2119370360 ^ -2119675190));
					FormsText.Add(bv.ajj.tE1kD1vbB(-407308164 ^ -407956934), bv.ajj.tE1kD1vbB(-(805057894) ^ -804822772));
					FormsText.Add(bv.ajj.tE1kD1vbB(766298353 ^ 767238815), bv.ajj.tE1kD1vbB(1384818230 ^ 1386167844));
					FormsText.Add(bv.ajj.tE1kD1vbB(2102383723 ^ 2102935283), bv.ajj.tE1kD1vbB(~1263060976 ^ -1264410485));
					FormsText.Add(bv.ajj.tE1kD1vbB(1970562279 ^ 1969458727), bv.ajj.tE1kD1vbB(766298353 ^ 765555575));
					FormsText.Add(bv.ajj.tE1kD1vbB(1970562279 ^ 1969458701), bv.ajj.tE1kD1vbB(1584190542 + -2041780242 ^ -457963544));
					FormsText.Add(bv.ajj.tE1kD1vbB(-1290911907 ^ -1290152881), bv.ajj.tE1kD1vbB(1216118423 >> 6 ^ 20443504));
					FormsText.Add(bv.ajj.tE1kD1vbB(1810330776 << 5 ^ 2096724028), bv.ajj.tE1kD1vbB(1481031353 + -2120149399 ^ -638462522));
					FormsText.Add(bv.ajj.tE1kD1vbB(-673881063 << 4 ^ 2101455604), bv.ajj.tE1kD1vbB(-1179424211 + -1439942225 ^ 1674158748));
					FormsText.Add(bv.ajj.tE1kD1vbB(761553650 - 2051195075 ^ -1288287839), bv.ajj.tE1kD1vbB(-1522168350 ^ -1521251202));
					FormsText.Add(bv.ajj.tE1kD1vbB(1903431640 + 1395131897 ^ -997458329), bv.ajj.tE1kD1vbB(-(-1494326397) ^ 1493671301));
					FormsText.Add(bv.ajj.tE1kD1vbB(112865589 << 1 ^ 224627082), bv.ajj.tE1kD1vbB(1216118423 >> 6 ^ 20444078));
					FormsText.Add(bv.ajj.tE1kD1vbB(598809331 + -1083556435 ^ -485706584), bv.ajj.tE1kD1vbB(2001257685 ^ 2002725091));
					FormsText.Add(bv.ajj.tE1kD1vbB(473488126 ^ 472856204), bv.ajj.tE1kD1vbB(1970562279 ^ 1969457273));
					FormsText.Add(bv.ajj.tE1kD1vbB(~92743403 ^ -93375036), bv.ajj.tE1kD1vbB(2107136034 ^ 2107315974));
					FormsText.Add(bv.ajj.tE1kD1vbB(590435108 ^ -334067700 ^ -818923562), bv.ajj.tE1kD1vbB(-850146419 ^ -850361107));
					FormsText.Add(bv.ajj.tE1kD1vbB(1584190542 + -2041780242 ^ -458338026), bv.ajj.tE1kD1vbB(50855004 ^ 51595416));
					FormsText.Add(bv.ajj.tE1kD1vbB(757968624 ^ 758793128), bv.ajj.tE1kD1vbB(112865589 << 1 ^ 224450396));
					FormsText.Add(bv.ajj.tE1kD1vbB(-555537758 - -344161635 ^ -210680447), bv.ajj.tE1kD1vbB(-1978999510 + 1210888160 ^ -769443678));
					FormsText.Add(bv.ajj.tE1kD1vbB(1390301532 ^ 1388952814), bv.ajj.tE1kD1vbB(-370388556 ^ -369563738));
					FormsText.Add(bv.ajj.tE1kD1vbB(1017330724 ^ 1018483194), bv.ajj.tE1kD1vbB(1484074736 ^ 1482899028));
					FormsText.Add(bv.ajj.tE1kD1vbB(2086189940 ^ 2085574008), bv.ajj.tE1kD1vbB(1163703703 ^ 1162869987));
					FormsText.Add(bv.ajj.tE1kD1vbB(-655458288 ^ -654741976), bv.ajj.tE1kD1vbB(-338792315 - 1751041388 ^ -2089006485));
					FormsText.Add(bv.ajj.tE1kD1vbB(1390301532 ^ 1388953402), bv.ajj.tE1kD1vbB(-1978999510 + 1210888160 ^ -769629288));
					FormsText.Add(bv.ajj.tE1kD1vbB(-1179424211 + -1439942225 ^ 1674071406), bv.ajj.tE1kD1vbB(1190242219 ^ 1189420991));
					FormsText.Add(bv.ajj.tE1kD1vbB(-640206263 ^ -641674071), bv.ajj.tE1kD1vbB(1190242219 ^ 1189093791));
					FormsText.Add(bv.ajj.tE1kD1vbB(1484074736 ^ 1482867196), bv.ajj.tE1kD1vbB(-2103011673 - -1531974587 ^ -572439202));
					FormsText.Add(bv.ajj.tE1kD1vbB(~-688718323 ^ 689630884), bv.ajj.tE1kD1vbB(1519087477 - -1524264022 ^ -1250920883));
					FormsText.Add(bv.ajj.tE1kD1vbB(-1658829411 ^ -1657296359), bv.ajj.tE1kD1vbB(761553650 - 2051195075 ^ -1289119267));
					// Dictionary<string, string> accepts null as a text. If a text result here
					// were null, ArabizingFormText would return null instead of "" for that entry,
					// because the lookup itself would succeed.
					FormsText.Add(bv.ajj.tE1kD1vbB(470801473 + 1990329690 ^ -1834611153), bv.ajj.tE1kD1vbB(-1658829411 ^ -1658291777));
					FormsText.Add(bv.ajj.tE1kD1vbB(301951573 << 5 ^ 1073390914), bv.ajj.tE1kD1vbB(784771252 ^ 785730776));
					FormsText.Add(bv.ajj.tE1kD1vbB(-338792315 - 1751041388 ^ -2089264373), bv.ajj.tE1kD1vbB(603723631 << 2 ^ -1879939840));
					FormsText.Add(bv.ajj.tE1kD1vbB(-1982731255 ^ -1983505335), bv.ajj.tE1kD1vbB(784771252 ^ 785731544));
					FormsText.Add(bv.ajj.tE1kD1vbB(-137019360 + -1898327523 ^ -2034703795), bv.ajj.tE1kD1vbB(351238485 ^ 352100011));
					FormsText.Add(bv.ajj.tE1kD1vbB(-(1097170182) ^ -1098026396), bv.ajj.tE1kD1vbB(1484074736 ^ 1482874430));
					FormsText.Add(bv.ajj.tE1kD1vbB(1799940252 - 291367419 ^ 1509756543), bv.ajj.tE1kD1vbB(1099869542 + 1906971231 ^ -1288745271));
					FormsText.Add(bv.ajj.tE1kD1vbB(592191197 ^ 593227713), bv.ajj.tE1kD1vbB(1515596595 ^ 129796115 ^ 1576882796));
					FormsText.Add(bv.ajj.tE1kD1vbB(-2103011673 - -1531974587 ^ -572433646), bv.ajj.tE1kD1vbB(473488126 ^ 472853344));
					FormsText.Add(bv.ajj.tE1kD1vbB(1390301532 ^ 1388945632), bv.ajj.tE1kD1vbB(-555537758 - -344161635 ^ -210675223));
					FormsText.Add(bv.ajj.tE1kD1vbB(1515596595 ^ 129796115 ^ 1576882440), bv.ajj.tE1kD1vbB(1736209910 + 1990835607 ^ -567164453));
					FormsText.Add(bv.ajj.tE1kD1vbB(638094120 << 3 ^ 810789852), bv.ajj.tE1kD1vbB(-(1097170182) ^ -1098026954));
					FormsText.Add(bv.ajj.tE1kD1vbB(1826026672 ^ 1824589746), bv.ajj.tE1kD1vbB(1810330776 << 5 ^ 2096717872));
					FormsText.Add(bv.ajj.tE1kD1vbB(50855004 ^ 51384074), bv.ajj.tE1kD1vbB(1334791235 ^ 1335410629));
					FormsText.Add(bv.ajj.tE1kD1vbB(-100347620 << 5 ^ 1083037508), bv.ajj.tE1kD1vbB(-2103011673 - -1531974587 ^ -572432752));
					FormsText.Add(bv.ajj.tE1kD1vbB(20027011 ^ -45226763 ^ -60061802), bv.ajj.tE1kD1vbB(-(596274364) ^ -597531308));
					FormsText.Add(bv.ajj.tE1kD1vbB(1714443969 ^ -1988125224 ^ -279429823), bv.ajj.tE1kD1vbB(~92743403 ^ -93376622));
					FormsText.Add(bv.ajj.tE1kD1vbB(107471329 ^ 2002015426 ^ 1898202085), bv.ajj.tE1kD1vbB(~-688718323 ^ 688750262));
					FormsText.Add(bv.ajj.tE1kD1vbB(-1522168350 ^ -1521321196), bv.ajj.tE1kD1vbB(-1755728575 ^ -1756277291));
					FormsText.Add(bv.ajj.tE1kD1vbB(1261907622 >> 6 ^ 20655006), bv.ajj.tE1kD1vbB(-825697843 >> 3 ^ -104167359));
					FormsText.Add(bv.ajj.tE1kD1vbB(1714443969 ^ -1988125224 ^ -279430067), bv.ajj.tE1kD1vbB(603723631 << 2 ^ -1880895890));
					FormsText.Add(bv.ajj.tE1kD1vbB(-338792315 - 1751041388 ^ -2089263973), bv.ajj.tE1kD1vbB(-1547446362 ^ -1546379244));
					FormsText.Add(bv.ajj.tE1kD1vbB(-572737316 << 4 ^ -572753406), bv.ajj.tE1kD1vbB(1515596595 ^ 129796115 ^ 1576883408));
					FormsText.Add(bv.ajj.tE1kD1vbB(-1290911907 ^ -1290155869), bv.ajj.tE1kD1vbB(1714443969 ^ -1988125224 ^ -279432393));
					FormsText.Add(bv.ajj.tE1kD1vbB(598809331 + -1083556435 ^ -485711634), bv.ajj.tE1kD1vbB(50855004 ^ 51381280));
					FormsText.Add(bv.ajj.tE1kD1vbB(-1391946383 ^ -1390449169), bv.ajj.tE1kD1vbB(-(-72006433) ^ 73221103));
					FormsText.Add(bv.ajj.tE1kD1vbB(603723631 << 2 ^ -1880644272), bv.ajj.tE1kD1vbB(-1982731255 ^ -1983507181));
					FormsText.Add(bv.ajj.tE1kD1vbB(-370388556 ^ -369383286), bv.ajj.tE1kD1vbB(-340941255 ^ -340107433));
					FormsText.Add(bv.ajj.tE1kD1vbB(1214245027 << 2 ^ 560487226), bv.ajj.tE1kD1vbB(-2063618334 ^ -2065148154));
					FormsText.Add(bv.ajj.tE1kD1vbB(~-688718323 ^ 689634278), bv.ajj.tE1kD1vbB(-370388556 ^ -370961674));
					FormsText.Add(bv.ajj.tE1kD1vbB(-480494090 ^ -481572942), bv.ajj.tE1kD1vbB(1736209910 + 1990835607 ^ -567676905));
					FormsText.Add(bv.ajj.tE1kD1vbB(351238485 ^ 351830823), bv.ajj.tE1kD1vbB(-1395676576 >> 1 ^ -697885950));
					FormsText.Add(bv.ajj.tE1kD1vbB(-1460172869 << 3 ^ 1202440058), bv.ajj.tE1kD1vbB(-1253007126 ^ -1252958018));
					FormsText.Add(bv.ajj.tE1kD1vbB(-1460172869 << 3 ^ 1202439944), bv.ajj.tE1kD1vbB(-1753100291 ^ -1752007363));
					FormsText.Add(bv.ajj.tE1kD1vbB(-1179424211 + -1439942225 ^ 1674074332), bv.ajj.tE1kD1vbB(1694578987 + 645036538 ^ -1956642811));
					FormsText.Add(bv.ajj.tE1kD1vbB(-825697843 >> 3 ^ -103882729), bv.ajj.tE1kD1vbB(~1263060976 ^ -1264276617));
					FormsText.Add(bv.ajj.tE1kD1vbB(-(596274364) ^ -597530598), bv.ajj.tE1kD1vbB(1367462090 ^ 1368539928));
					FormsText.Add(bv.ajj.tE1kD1vbB(603723631 << 2 ^ -1880644048), bv.ajj.tE1kD1vbB(-301293704 + -381425173 ^ -682003745));
					FormsText.Add(bv.ajj.tE1kD1vbB(-1639008251 << 6 ^ -1816528232), bv.ajj.tE1kD1vbB(-1321574585 << 4 ^ 330434678));
					FormsText.Add(bv.ajj.tE1kD1vbB(-384280483 ^ -384850823), bv.ajj.tE1kD1vbB(-(473256990) ^ -473419830));
					FormsText.Add(bv.ajj.tE1kD1vbB(-384280483 ^ -384850935), bv.ajj.tE1kD1vbB(-1290911907 ^ -1291498865));
					FormsText.Add(bv.ajj.tE1kD1vbB(1736209910 + 1990835607 ^ -567161073), bv.ajj.tE1kD1vbB(1584190542 + -2041780242 ^ -457694094));
					FormsText.Add(bv.ajj.tE1kD1vbB(-2103011673 - -1531974587 ^ -572434736), bv.ajj.tE1kD1vbB(301951573 << 5 ^ 1072624072));
					FormsText.Add(bv.ajj.tE1kD1vbB(886195031 ^ 885374903), bv.ajj.tE1kD1vbB(-1253007126 ^ -1253021930));
					FormsText.Add(bv.ajj.tE1kD1vbB(-2119370360 ^ -2118450024), bv.ajj.tE1kD1vbB(-640206263 ^ -640330835));
					FormsText.Add(bv.ajj.tE1kD1vbB(-1882896407 + -1672498266 ^ 738395825), bv.ajj.tE1kD1vbB(-1127559149 ^ -1111617199 ^ 23280684));
					FormsText.Add(bv.ajj.tE1kD1vbB(1216118423 >> 6 ^ 20319342), bv.ajj.tE1kD1vbB(-640206263 ^ -641577467));
					FormsText.Add(bv.ajj.tE1kD1vbB(-1321574585 << 4 ^ 330434994), bv.ajj.tE1kD1vbB(-1603629743 >> 3 ^ -200673018));
					FormsText.Add(bv.ajj.tE1kD1vbB(-555537758 - -344161635 ^ -210676233), bv.ajj.tE1kD1vbB(-(-1494326397) ^ 1493590621));
					// In the text expression, -1732173153 << 3 is −13857385224 in exact
					// arithmetic. Adding 3 × 4294967296 brings it to −972483336, the int that C#
					// keeps.
					FormsText.Add(bv.ajj.tE1kD1vbB(-100347620 << 5 ^ 1083039168), bv.ajj.tE1kD1vbB(-1732173153 << 3 ^ -972471802));
					FormsText.Add(bv.ajj.tE1kD1vbB(-825697843 >> 3 ^ -103881397), bv.ajj.tE1kD1vbB(-1547446362 ^ -1547208904));
					FormsText.Add(bv.ajj.tE1kD1vbB(-(-326180897) ^ 325508739), bv.ajj.tE1kD1vbB(-(-1574807925) ^ 1573624663));
					FormsText.Add(bv.ajj.tE1kD1vbB(-2119370360 ^ -2118449316), bv.ajj.tE1kD1vbB(-384280483 ^ -384864285));
					FormsText.Add(bv.ajj.tE1kD1vbB(-1321574585 << 4 ^ 330435444), bv.ajj.tE1kD1vbB(-(-1574807925) ^ 1574050539));
					FormsText.Add(bv.ajj.tE1kD1vbB(1515596595 ^ 129796115 ^ 1576885270), bv.ajj.tE1kD1vbB(757968624 ^ 757328880));
					FormsText.Add(bv.ajj.tE1kD1vbB(1826026672 ^ 1824590806), bv.ajj.tE1kD1vbB(267282873 + 157485802 ^ 424037393));
					FormsText.Add(bv.ajj.tE1kD1vbB(-1982731255 ^ -1983507567), bv.ajj.tE1kD1vbB(-1621883889 ^ 581786426 ^ -1108514067));
					FormsText.Add(bv.ajj.tE1kD1vbB(-1547446362 ^ -1546377106), bv.ajj.tE1kD1vbB(-811404927 - -1184974598 ^ 374538721));
					FormsText.Add(bv.ajj.tE1kD1vbB(-1391946383 ^ -1390450037), bv.ajj.tE1kD1vbB(955612057 ^ 954604349));
					FormsText.Add(bv.ajj.tE1kD1vbB(2001257685 ^ 2001782015), bv.ajj.tE1kD1vbB(112865589 << 1 ^ 224910470));
					FormsText.Add(bv.ajj.tE1kD1vbB(~1263060976 ^ -1263585197), bv.ajj.tE1kD1vbB(834744009 ^ 835496351));
					FormsText.Add(bv.ajj.tE1kD1vbB(1384818230 ^ 1385342650), bv.ajj.tE1kD1vbB(-618471139 ^ -616898141));
					FormsText.Add(bv.ajj.tE1kD1vbB(-(473256990) ^ -472732926), bv.ajj.tE1kD1vbB(-1321574585 << 4 ^ 329792388));
					FormsText.Add(bv.ajj.tE1kD1vbB(-1732173153 << 3 ^ -971958808), bv.ajj.tE1kD1vbB(834744009 ^ 835982197));
					FormsText.Add(bv.ajj.tE1kD1vbB(2001257685 ^ 2001782167), bv.ajj.tE1kD1vbB(-1460172869 << 3 ^ 1202390630));
					FormsText.Add(bv.ajj.tE1kD1vbB(-1290911907 ^ -1290387921), bv.ajj.tE1kD1vbB(-1173338027 + 2086338492 ^ 913302181));
					FormsText.Add(bv.ajj.tE1kD1vbB(-(-326180897) ^ 325656965), bv.ajj.tE1kD1vbB(-235736382 ^ -235513800));
					FormsText.Add(bv.ajj.tE1kD1vbB(351238485 ^ 351762561), bv.ajj.tE1kD1vbB(-2103011673 - -1531974587 ^ -572440046));
					FormsText.Add(bv.ajj.tE1kD1vbB(~1263060976 ^ -1263584759), bv.ajj.tE1kD1vbB(1584190542 + -2041780242 ^ -458337152));
					FormsText.Add(bv.ajj.tE1kD1vbB(267282873 + 157485802 ^ 424244885), bv.ajj.tE1kD1vbB(1866453575 ^ 1864895997));
					FormsText.Add(bv.ajj.tE1kD1vbB(-825697843 >> 3 ^ -104785583), bv.ajj.tE1kD1vbB(-655458288 ^ -654590638));
					FormsText.Add(bv.ajj.tE1kD1vbB(-850146419 ^ -850671339), bv.ajj.tE1kD1vbB(-370388556 ^ -370607370));
					FormsText.Add(bv.ajj.tE1kD1vbB(1584190542 + -2041780242 ^ -459161866), bv.ajj.tE1kD1vbB(784771252 ^ 784466722));
					FormsText.Add(bv.ajj.tE1kD1vbB(955612057 ^ 955087203), bv.ajj.tE1kD1vbB(590435108 ^ -334067700 ^ -818879042));
					FormsText.Add(bv.ajj.tE1kD1vbB(761553650 - 2051195075 ^ -1288068861), bv.ajj.tE1kD1vbB(138115654 ^ 137119046));
					FormsText.Add(bv.ajj.tE1kD1vbB(20027011 ^ -45226763 ^ -60526294), bv.ajj.tE1kD1vbB(-(596274364) ^ -597513182));
					FormsText.Add(bv.ajj.tE1kD1vbB(2102383723 ^ 2102908901), bv.ajj.tE1kD1vbB(-(525581976) ^ -524583258));
					FormsText.Add(bv.ajj.tE1kD1vbB(-(596274364) ^ -596799238), bv.ajj.tE1kD1vbB(2055481476 - 60918629 ^ 1995940003));
					FormsText.Add(bv.ajj.tE1kD1vbB(769030715 ^ 768506315), bv.ajj.tE1kD1vbB(-1395676576 >> 1 ^ -697241970));
					FormsText.Add(bv.ajj.tE1kD1vbB(-1409005705 ^ -1407433897), bv.ajj.tE1kD1vbB(-301293704 + -381425173 ^ -682193615));
					FormsText.Add(bv.ajj.tE1kD1vbB(-235736382 ^ -236259760), bv.ajj.tE1kD1vbB(603723631 << 2 ^ -1880598146));
					FormsText.Add(bv.ajj.tE1kD1vbB(1736209910 + 1990835607 ^ -566347919), bv.ajj.tE1kD1vbB(-825697843 >> 3 ^ -102909333));
					FormsText.Add(bv.ajj.tE1kD1vbB(-407308164 ^ -408879790), bv.ajj.tE1kD1vbB(80464608 ^ 81725634));
					FormsText.Add(bv.ajj.tE1kD1vbB(-1395676576 >> 1 ^ -696266642), bv.ajj.tE1kD1vbB(-1639008251 << 6 ^ -1817308566));
					FormsText.Add(bv.ajj.tE1kD1vbB(-92476199 ^ -94049975), bv.ajj.tE1kD1vbB(-513145369 >> 6 ^ -7900685));
					FormsText.Add(bv.ajj.tE1kD1vbB(757968624 ^ 758491952), bv.ajj.tE1kD1vbB(-(1536875249) ^ -1537179961));
					FormsText.Add(bv.ajj.tE1kD1vbB(107471329 ^ 2002015426 ^ 1898688721), bv.ajj.tE1kD1vbB(1138168209 >> 6 ^ 17432662));
					FormsText.Add(bv.ajj.tE1kD1vbB(-390272926 ^ -391844288), bv.ajj.tE1kD1vbB(1714443969 ^ -1988125224 ^ -280987513));
					FormsText.Add(bv.ajj.tE1kD1vbB(-390272926 ^ -391844298), bv.ajj.tE1kD1vbB(1519087477 - -1524264022 ^ -1251238197));
					FormsText.Add(bv.ajj.tE1kD1vbB(1799940252 - 291367419 ^ 1509095461), bv.ajj.tE1kD1vbB(57449470 ^ 57462016));
					FormsText.Add(bv.ajj.tE1kD1vbB(~-688718323 ^ 689243972), bv.ajj.tE1kD1vbB(50855004 ^ 50552002));
					FormsText.Add(bv.ajj.tE1kD1vbB(1367462090 ^ 1369036332), bv.ajj.tE1kD1vbB(1515596595 ^ 129796115 ^ 1576607180));
					FormsText.Add(bv.ajj.tE1kD1vbB(-811404927 - -1184974598 ^ 375144351), bv.ajj.tE1kD1vbB(-(1536875249) ^ -1536646567));
					FormsText.Add(bv.ajj.tE1kD1vbB(-1755728575 ^ -1757302263), bv.ajj.tE1kD1vbB(57449470 ^ 57455750));
					FormsText.Add(bv.ajj.tE1kD1vbB(-(-1574807925) ^ 1573236239), bv.ajj.tE1kD1vbB(57449470 ^ 57562732));
					FormsText.Add(bv.ajj.tE1kD1vbB(164329923 ^ 164855401), bv.ajj.tE1kD1vbB(1866453575 ^ 1866168563));
					FormsText.Add(bv.ajj.tE1kD1vbB(-1173338027 + 2086338492 ^ 913526733), bv.ajj.tE1kD1vbB(164329923 ^ 164614969));
					FormsText.Add(bv.ajj.tE1kD1vbB(-(-326180897) ^ 325658669), bv.ajj.tE1kD1vbB(473488126 ^ 472754856));
					FormsText.Add(bv.ajj.tE1kD1vbB(-1130630810 + -867392868 ^ -1997497284), bv.ajj.tE1kD1vbB(-685306186 ^ -2068419792 ^ 1401299888));
					FormsText.Add(bv.ajj.tE1kD1vbB(368756450 >> 3 ^ 44519602), bv.ajj.tE1kD1vbB(-1882896407 + -1672498266 ^ 738442521));
					// Once added, an entry stays in the table for the life of the process unless
					// other code in the assembly removes it through the internal field. The shown
					// code never rebuilds the table or trims it.
					FormsText.Add(bv.ajj.tE1kD1vbB(-1658829411 ^ -1657254595), bv.ajj.tE1kD1vbB(1190242219 ^ 1189535885));
					FormsText.Add(bv.ajj.tE1kD1vbB(2102383723 ^ 2102910139), bv.ajj.tE1kD1vbB(50855004 ^ 51428348));
					FormsText.Add(bv.ajj.tE1kD1vbB(1261907622 >> 6 ^ 20239800), bv.ajj.tE1kD1vbB(638094120 << 3 ^ 810750328));
					FormsText.Add(bv.ajj.tE1kD1vbB(592191197 ^ 592713711), bv.ajj.tE1kD1vbB(-(525581976) ^ -524292456));
					FormsText.Add(bv.ajj.tE1kD1vbB(1481031353 + -2120149399 ^ -637543354), bv.ajj.tE1kD1vbB(1584190542 + -2041780242 ^ -458617744));
					FormsText.Add(bv.ajj.tE1kD1vbB(-370388556 ^ -369862624), bv.ajj.tE1kD1vbB(-1522168350 ^ -1521368698));
					FormsText.Add(bv.ajj.tE1kD1vbB(1899725736 - -630254132 ^ -1764465638), bv.ajj.tE1kD1vbB(301951573 << 5 ^ 1073284728));
					FormsText.Add(bv.ajj.tE1kD1vbB(1017330724 ^ 1018901970), bv.ajj.tE1kD1vbB(1903431640 + 1395131897 ^ -997499849));
					FormsText.Add(bv.ajj.tE1kD1vbB(-(-1574807925) ^ 1573233501), bv.ajj.tE1kD1vbB(57449470 ^ 58665740));
					FormsText.Add(bv.ajj.tE1kD1vbB(57449470 ^ 57971110), bv.ajj.tE1kD1vbB(-1522168350 ^ -1521354886));
					FormsText.Add(bv.ajj.tE1kD1vbB(590435108 ^ -334067700 ^ -817901150), bv.ajj.tE1kD1vbB(-555537758 - -344161635 ^ -210578717));
					FormsText.Add(bv.ajj.tE1kD1vbB(-(1097170182) ^ -1098741696), bv.ajj.tE1kD1vbB(-(-72006433) ^ 71998799));
					FormsText.Add(bv.ajj.tE1kD1vbB(1736209910 + 1990835607 ^ -566347423), bv.ajj.tE1kD1vbB(-850146419 ^ -850307179));
					FormsText.Add(bv.ajj.tE1kD1vbB(240627106 ^ 240101054), bv.ajj.tE1kD1vbB(-825697843 >> 3 ^ -103919485));
					FormsText.Add(bv.ajj.tE1kD1vbB(80464608 ^ 80986542), bv.ajj.tE1kD1vbB(1899725736 - -630254132 ^ -1764023840));
					FormsText.Add(bv.ajj.tE1kD1vbB(-1982731255 ^ -1983256713), bv.ajj.tE1kD1vbB(1903431640 + 1395131897 ^ -997500549));
					FormsText.Add(bv.ajj.tE1kD1vbB(-1409005705 ^ -1407431481), bv.ajj.tE1kD1vbB(1261907622 >> 6 ^ 20681124));
					// The text expression here, 1261907622 >> 6 ^ 19869196, repeats an earlier
					// entry's text exactly, while the key is new. The shift part is 19717306,
					// since 19717306 × 64 = 1261907584 with 38 dropped.
					FormsText.Add(bv.ajj.tE1kD1vbB(-513145369 >> 6 ^ -6446089), bv.ajj.tE1kD1vbB(1261907622 >> 6 ^ 19869196));
					FormsText.Add(bv.ajj.tE1kD1vbB(1736209910 + 1990835607 ^ -566345825), bv.ajj.tE1kD1vbB(1810330776 << 5 ^ 2095931890));
					FormsText.Add(bv.ajj.tE1kD1vbB(1810330776 << 5 ^ 2096537410), bv.ajj.tE1kD1vbB(1017330724 ^ 1017322254));
					FormsText.Add(bv.ajj.tE1kD1vbB(473488126 ^ 471914122), bv.ajj.tE1kD1vbB(-1621883889 ^ 581786426 ^ -1107779787));
					FormsText.Add(bv.ajj.tE1kD1vbB(1584190542 + -2041780242 ^ -459165544), bv.ajj.tE1kD1vbB(164329923 ^ 165426713));
					FormsText.Add(bv.ajj.tE1kD1vbB(-1173338027 + 2086338492 ^ 913523911), bv.ajj.tE1kD1vbB(1138168209 >> 6 ^ 18558452));
					FormsText.Add(bv.ajj.tE1kD1vbB(-(473256990) ^ -472733980), bv.ajj.tE1kD1vbB(-407308164 ^ -407918338));
					FormsText.Add(bv.ajj.tE1kD1vbB(-513145369 >> 6 ^ -6445777), bv.ajj.tE1kD1vbB(-1409005705 ^ -1408034919));
					FormsText.Add(bv.ajj.tE1kD1vbB(766298353 ^ 766821785), bv.ajj.tE1kD1vbB(590435108 ^ -334067700 ^ -818902404));
					FormsText.Add(bv.ajj.tE1kD1vbB(1065419940 << 5 ^ -264726246), bv.ajj.tE1kD1vbB(757968624 ^ 758841156));
					FormsText.Add(bv.ajj.tE1kD1vbB(240627106 ^ 240099432), bv.ajj.tE1kD1vbB(-1485152368 ^ -1486025020));
					FormsText.Add(bv.ajj.tE1kD1vbB(138115654 ^ 136542138), bv.ajj.tE1kD1vbB(50855004 ^ 51424744));
					FormsText.Add(bv.ajj.tE1kD1vbB(2102383723 ^ 2102909511), bv.ajj.tE1kD1vbB(2055481476 - 60918629 ^ 1995820979));
					FormsText.Add(bv.ajj.tE1kD1vbB(-1460172869 << 3 ^ 1201943430), bv.ajj.tE1kD1vbB(-92476199 ^ -93601839));
					FormsText.Add(bv.ajj.tE1kD1vbB(-(596274364) ^ -596795958), bv.ajj.tE1kD1vbB(~-688718323 ^ 689895176));
					FormsText.Add(bv.ajj.tE1kD1vbB(50855004 ^ 52425372), bv.ajj.tE1kD1vbB(-137019360 + -1898327523 ^ -2034744947));
					FormsText.Add(bv.ajj.tE1kD1vbB(-(-169260964) ^ 168737108), bv.ajj.tE1kD1vbB(-92476199 ^ -93603617));
					FormsText.Add(bv.ajj.tE1kD1vbB(-338792315 - 1751041388 ^ -2089311173), bv.ajj.tE1kD1vbB(-1982731255 ^ -1983767559));
					FormsText.Add(bv.ajj.tE1kD1vbB(-542864607 >> 3 ^ -68379082), bv.ajj.tE1kD1vbB(886195031 ^ 885331955));
					FormsText.Add(bv.ajj.tE1kD1vbB(-1127559149 ^ -1111617199 ^ 23908038), bv.ajj.tE1kD1vbB(2001257685 ^ 2002751955));
					FormsText.Add(bv.ajj.tE1kD1vbB(1584190542 + -2041780242 ^ -459164792), bv.ajj.tE1kD1vbB(-92476199 ^ -93603397));
					FormsText.Add(bv.ajj.tE1kD1vbB(590435108 ^ -334067700 ^ -817900338), bv.ajj.tE1kD1vbB(-2113494886 + 1348156814 ^ -763982958));
					FormsText.Add(bv.ajj.tE1kD1vbB(2055481476 - 60918629 ^ 1996131593), bv.ajj.tE1kD1vbB(-480441820 ^ -481581864));
					FormsText.Add(bv.ajj.tE1kD1vbB(1515596595 ^ 129796115 ^ 1576186728), bv.ajj.tE1kD1vbB(1503303668 ^ 1502522214));
					FormsText.Add(bv.ajj.tE1kD1vbB(-(1536875249) ^ -1535298185), bv.ajj.tE1kD1vbB(-2063618334 ^ -2065106870));
					FormsText.Add(bv.ajj.tE1kD1vbB(-100347620 << 5 ^ 1082274602), bv.ajj.tE1kD1vbB(546448557 + -294591704 ^ 252989663));
					FormsText.Add(bv.ajj.tE1kD1vbB(138115654 ^ 136538780), bv.ajj.tE1kD1vbB(834744009 ^ 836321221));
					FormsText.Add(bv.ajj.tE1kD1vbB(1217789448 - -864873158 ^ 2084239844), bv.ajj.tE1kD1vbB(-1549677808 ^ -1548101046));
					FormsText.Add(bv.ajj.tE1kD1vbB(351238485 ^ 351758373), bv.ajj.tE1kD1vbB(-301293704 + -381425173 ^ -682190655));
					FormsText.Add(bv.ajj.tE1kD1vbB(1065419940 << 5 ^ -264731334), bv.ajj.tE1kD1vbB(-572737316 << 4 ^ -573334486));
					FormsText.Add(bv.ajj.tE1kD1vbB(-1395676576 >> 1 ^ -696269008), bv.ajj.tE1kD1vbB(-1391946383 ^ -1390730949));
					FormsText.Add(bv.ajj.tE1kD1vbB(546448557 + -294591704 ^ 253433319), bv.ajj.tE1kD1vbB(-103055935 >> 1 ^ -50460078));
					// In the text expression, 301951573 << 5 is 9662450336 in exact arithmetic.
					// Subtracting 2 × 4294967296 leaves 1072515744, a positive int.
					FormsText.Add(bv.ajj.tE1kD1vbB(-1639008251 << 6 ^ -1816784094), bv.ajj.tE1kD1vbB(301951573 << 5 ^ 1073043508));
					FormsText.Add(bv.ajj.tE1kD1vbB(-(-326180897) ^ 325661325), bv.ajj.tE1kD1vbB(1826026672 ^ 1825498732));
					FormsText.Add(bv.ajj.tE1kD1vbB(-1982731255 ^ -1983250701), bv.ajj.tE1kD1vbB(757968624 ^ 758496732));
					FormsText.Add(bv.ajj.tE1kD1vbB(2107136034 ^ 2105559904), bv.ajj.tE1kD1vbB(368756450 >> 3 ^ 44518318));
					FormsText.Add(bv.ajj.tE1kD1vbB(-1681582116 ^ -1680014260), bv.ajj.tE1kD1vbB(-1549677808 ^ -1548604830));
					FormsText.Add(bv.ajj.tE1kD1vbB(1217789448 - -864873158 ^ 2084240140), bv.ajj.tE1kD1vbB(2086189940 ^ 2085424036));
					FormsText.Add(bv.ajj.tE1kD1vbB(1970562279 ^ 1970042645), bv.ajj.tE1kD1vbB(-825697843 >> 3 ^ -103593315));
					FormsText.Add(bv.ajj.tE1kD1vbB(1810330776 << 5 ^ 2096531236), bv.ajj.tE1kD1vbB(638094120 << 3 ^ 811355412));
					FormsText.Add(bv.ajj.tE1kD1vbB(-1361941312 ^ -1362462556), bv.ajj.tE1kD1vbB(886195031 ^ 886758353));
					FormsText.Add(bv.ajj.tE1kD1vbB(-301293704 + -381425173 ^ -682189323), bv.ajj.tE1kD1vbB(-850146419 ^ -849652913));
					FormsText.Add(bv.ajj.tE1kD1vbB(301951573 << 5 ^ 1073045094), bv.ajj.tE1kD1vbB(1826026672 ^ 1824760256));
					FormsText.Add(bv.ajj.tE1kD1vbB(-655458288 ^ -654928620), bv.ajj.tE1kD1vbB(20027011 ^ -45226763 ^ -60100854));
					FormsText.Add(bv.ajj.tE1kD1vbB(1515596595 ^ 129796115 ^ 1576187488), bv.ajj.tE1kD1vbB(849007752 ^ 849225718));
					FormsText.Add(bv.ajj.tE1kD1vbB(-513145369 >> 6 ^ -6439575), bv.ajj.tE1kD1vbB(240627106 ^ 240344682));
					FormsText.Add(bv.ajj.tE1kD1vbB(1217789448 - -864873158 ^ 2084240756), bv.ajj.tE1kD1vbB(20027011 ^ -45226763 ^ -59189892));
					FormsText.Add(bv.ajj.tE1kD1vbB(-1395676576 >> 1 ^ -696270648), bv.ajj.tE1kD1vbB(-553394129 ^ -553171079));
					FormsText.Add(bv.ajj.tE1kD1vbB(-100347620 << 5 ^ 1082275252), bv.ajj.tE1kD1vbB(1481031353 + -2120149399 ^ -639101344));
					FormsText.Add(bv.ajj.tE1kD1vbB(~1006863667 ^ -1008440130), bv.ajj.tE1kD1vbB(138115654 ^ 137673180));
					FormsText.Add(bv.ajj.tE1kD1vbB(-1522168350 ^ -1520592052), bv.ajj.tE1kD1vbB(1958162270 >> 1 ^ 979091793));
					FormsText.Add(bv.ajj.tE1kD1vbB(2001257685 ^ 2001785401), bv.ajj.tE1kD1vbB(~92743403 ^ -92505718));
					FormsText.Add(bv.ajj.tE1kD1vbB(-1982731255 ^ -1983251679), bv.ajj.tE1kD1vbB(-1522168350 ^ -1522017392));
					FormsText.Add(bv.ajj.tE1kD1vbB(-370388556 ^ -369867054), bv.ajj.tE1kD1vbB(1261907622 >> 6 ^ 19449670));
					FormsText.Add(bv.ajj.tE1kD1vbB(-1978999510 + 1210888160 ^ -768632152), bv.ajj.tE1kD1vbB(1481031353 + -2120149399 ^ -639101232));
					FormsText.Add(bv.ajj.tE1kD1vbB(-1127559149 ^ -1111617199 ^ 23910050), bv.ajj.tE1kD1vbB(-555537758 - -344161635 ^ -211194787));
					FormsText.Add(bv.ajj.tE1kD1vbB(138115654 ^ 136536666), bv.ajj.tE1kD1vbB(164329923 ^ 165552979));
					FormsText.Add(bv.ajj.tE1kD1vbB(1138168209 >> 6 ^ 18301980), bv.ajj.tE1kD1vbB(470801473 + 1990329690 ^ -1834698029));
					FormsText.Add(bv.ajj.tE1kD1vbB(2102383723 ^ 2102906109), bv.ajj.tE1kD1vbB(784771252 ^ 785642316));
					FormsText.Add(bv.ajj.tE1kD1vbB(1390301532 ^ 1388726664), bv.ajj.tE1kD1vbB(-1127559149 ^ -1111617199 ^ 23174594));
					FormsText.Add(bv.ajj.tE1kD1vbB(2055481476 - 60918629 ^ 1996129295), bv.ajj.tE1kD1vbB(1384818230 ^ 1384808716));
					FormsText.Add(bv.ajj.tE1kD1vbB(-(473256990) ^ -472730964), bv.ajj.tE1kD1vbB(-618471139 ^ -618439149));
					FormsText.Add(bv.ajj.tE1kD1vbB(-(-169260964) ^ 168734254), bv.ajj.tE1kD1vbB(1065419940 << 5 ^ -266292310));
					FormsText.Add(bv.ajj.tE1kD1vbB(138115654 ^ 136536972), bv.ajj.tE1kD1vbB(1970562279 ^ 1970683043));
					FormsText.Add(bv.ajj.tE1kD1vbB(-1603629743 >> 3 ^ -199930974), bv.ajj.tE1kD1vbB(784771252 ^ 785643224));
					FormsText.Add(bv.ajj.tE1kD1vbB(1958162270 >> 1 ^ 977505767), bv.ajj.tE1kD1vbB(1123279486 >> 3 ^ 139141815));
					FormsText.Add(bv.ajj.tE1kD1vbB(240627106 ^ 240105252), bv.ajj.tE1kD1vbB(-1391946383 ^ -1390556659));
					FormsText.Add(bv.ajj.tE1kD1vbB(1503303668 ^ 1501728050), bv.ajj.tE1kD1vbB(896650702 ^ 895790542));
					FormsText.Add(bv.ajj.tE1kD1vbB(1367462090 ^ 1369033678), bv.ajj.tE1kD1vbB(-100347620 << 5 ^ 1083130876));
					FormsText.Add(bv.ajj.tE1kD1vbB(-1621883889 ^ 581786426 ^ -1109310351), bv.ajj.tE1kD1vbB(1217789448 - -864873158 ^ 2084014518));
					FormsText.Add(bv.ajj.tE1kD1vbB(-811404927 - -1184974598 ^ 375137029), bv.ajj.tE1kD1vbB(-92476199 ^ -93745487));
					FormsText.Add(bv.ajj.tE1kD1vbB(1694578987 + 645036538 ^ -1955878681), bv.ajj.tE1kD1vbB(1099869542 + 1906971231 ^ -1288840019));
					FormsText.Add(bv.ajj.tE1kD1vbB(-1658829411 ^ -1657251427), bv.ajj.tE1kD1vbB(1515596595 ^ 129796115 ^ 1575313506));
					FormsText.Add(bv.ajj.tE1kD1vbB(-1658829411 ^ -1657251363), bv.ajj.tE1kD1vbB(-572737316 << 4 ^ -574337446));
					FormsText.Add(bv.ajj.tE1kD1vbB(-1755728575 ^ -1757304513), bv.ajj.tE1kD1vbB(886195031 ^ 885338625));
					FormsText.Add(bv.ajj.tE1kD1vbB(784771252 ^ 786347018), bv.ajj.tE1kD1vbB(757968624 ^ 758832382));
					FormsText.Add(bv.ajj.tE1kD1vbB(-370388556 ^ -369865400), bv.ajj.tE1kD1vbB(-1624486835 ^ -1624563057));
					FormsText.Add(bv.ajj.tE1kD1vbB(638094120 << 3 ^ 811353192), bv.ajj.tE1kD1vbB(-1753100291 ^ -1752593861));
					FormsText.Add(bv.ajj.tE1kD1vbB(-1624486835 ^ -1623961313), bv.ajj.tE1kD1vbB(1736209910 + 1990835607 ^ -568147725));
					FormsText.Add(bv.ajj.tE1kD1vbB(-103055935 >> 1 ^ -51010658), bv.ajj.tE1kD1vbB(-1395676576 >> 1 ^ -698145032));
					FormsText.Add(bv.ajj.tE1kD1vbB(2001257685 ^ 2001787261), bv.ajj.tE1kD1vbB(-850146419 ^ -850115457));
					FormsText.Add(bv.ajj.tE1kD1vbB(470801473 + 1990329690 ^ -1834353585), bv.ajj.tE1kD1vbB(-1173338027 + 2086338492 ^ 913152273));
					FormsText.Add(bv.ajj.tE1kD1vbB(1065419940 << 5 ^ -264730242), bv.ajj.tE1kD1vbB(1903431640 + 1395131897 ^ -996199101));
					// 368756450 >> 3 gives 46094556: 46094556 × 8 = 368756448, and the remainder 2
					// is discarded before the XOR.
					FormsText.Add(bv.ajj.tE1kD1vbB(368756450 >> 3 ^ 44517110), bv.ajj.tE1kD1vbB(-1639008251 << 6 ^ -1817370216));
					FormsText.Add(bv.ajj.tE1kD1vbB(-685306186 ^ -2068419792 ^ 1401519058), bv.ajj.tE1kD1vbB(1903431640 + 1395131897 ^ -996956593));
					FormsText.Add(bv.ajj.tE1kD1vbB(-572737316 << 4 ^ -573336768), bv.ajj.tE1kD1vbB(-618471139 ^ -617831395));
					FormsText.Add(bv.ajj.tE1kD1vbB(107471329 ^ 2002015426 ^ 1898687369), bv.ajj.tE1kD1vbB(-407308164 ^ -408043968));
					FormsText.Add(bv.ajj.tE1kD1vbB(757968624 ^ 758493222), bv.ajj.tE1kD1vbB(1390301532 ^ 1389041594));
					FormsText.Add(bv.ajj.tE1kD1vbB(590435108 ^ -334067700 ^ -817904600), bv.ajj.tE1kD1vbB(107471329 ^ 2002015426 ^ 1898377895));
					FormsText.Add(bv.ajj.tE1kD1vbB(1214245027 << 2 ^ 560446880), bv.ajj.tE1kD1vbB(-1547446362 ^ -1546215542));
					FormsText.Add(bv.ajj.tE1kD1vbB(1017330724 ^ 1018897266), bv.ajj.tE1kD1vbB(-100347620 << 5 ^ 1083140940));
					FormsText.Add(bv.ajj.tE1kD1vbB(1958162270 >> 1 ^ 977504301), bv.ajj.tE1kD1vbB(-1321574585 << 4 ^ 330349876));
					FormsText.Add(bv.ajj.tE1kD1vbB(-137019360 + -1898327523 ^ -2034823791), bv.ajj.tE1kD1vbB(~1006863667 ^ -1008127112));
					FormsText.Add(bv.ajj.tE1kD1vbB(1515596595 ^ 129796115 ^ 1576189176), bv.ajj.tE1kD1vbB(-1522168350 ^ -1521432658));
					FormsText.Add(bv.ajj.tE1kD1vbB(-1549677808 ^ -1548096750), bv.ajj.tE1kD1vbB(2107136034 ^ 2106397434));
					FormsText.Add(bv.ajj.tE1kD1vbB(-103055935 >> 1 ^ -51011890), bv.ajj.tE1kD1vbB(2107136034 ^ 2106397504));
					FormsText.Add(bv.ajj.tE1kD1vbB(-1621883889 ^ 581786426 ^ -1109295251), bv.ajj.tE1kD1vbB(-1361941312 ^ -1362680022));
					FormsText.Add(bv.ajj.tE1kD1vbB(757968624 ^ 758484598), bv.ajj.tE1kD1vbB(-1603629743 >> 3 ^ -199746106));
					FormsText.Add(bv.ajj.tE1kD1vbB(102178807 ^ 101662533), bv.ajj.tE1kD1vbB(896650702 ^ 895779132));
					FormsText.Add(bv.ajj.tE1kD1vbB(1123279486 >> 3 ^ 138828975), bv.ajj.tE1kD1vbB(-1547446362 ^ -1546216768));
					FormsText.Add(bv.ajj.tE1kD1vbB(-(473256990) ^ -472741138), bv.ajj.tE1kD1vbB(1017330724 ^ 1018589694));
					FormsText.Add(bv.ajj.tE1kD1vbB(-407308164 ^ -408889018), bv.ajj.tE1kD1vbB(-480441820 ^ -481803080));
					FormsText.Add(bv.ajj.tE1kD1vbB(-235736382 ^ -236268636), bv.ajj.tE1kD1vbB(791952941 ^ 790720895));
					FormsText.Add(bv.ajj.tE1kD1vbB(2107136034 ^ 2105571766), bv.ajj.tE1kD1vbB(368756450 >> 3 ^ 44697806));
					FormsText.Add(bv.ajj.tE1kD1vbB(1736209910 + 1990835607 ^ -566357427), bv.ajj.tE1kD1vbB(834744009 ^ 835890655));
					FormsText.Add(bv.ajj.tE1kD1vbB(1216118423 >> 6 ^ 20566036), bv.ajj.tE1kD1vbB(1367462090 ^ 1368544104));
					FormsText.Add(bv.ajj.tE1kD1vbB(834744009 ^ 836308179), bv.ajj.tE1kD1vbB(473488126 ^ 472746912));
					FormsText.Add(bv.ajj.tE1kD1vbB(-176059267 << 3 ^ -1407958624), bv.ajj.tE1kD1vbB(-1658829411 ^ -1657464953));
					FormsText.Add(bv.ajj.tE1kD1vbB(1334791235 ^ 1335324215), bv.ajj.tE1kD1vbB(~92743403 ^ -93484096));
					FormsText.Add(bv.ajj.tE1kD1vbB(301951573 << 5 ^ 1073047554), bv.ajj.tE1kD1vbB(138115654 ^ 137243084));
					FormsText.Add(bv.ajj.tE1kD1vbB(1694578987 + 645036538 ^ -1955884565), bv.ajj.tE1kD1vbB(757968624 ^ 758708958));
					FormsText.Add(bv.ajj.tE1kD1vbB(1261907622 >> 6 ^ 20250182), bv.ajj.tE1kD1vbB(-673881063 << 4 ^ 2101548354));
					// The key and the text share the base 1216118423 >> 6, which is 19001850. Only
					// the XOR operands 20224812 and 20224746 set the two ints apart.
					FormsText.Add(bv.ajj.tE1kD1vbB(1216118423 >> 6 ^ 20224812), bv.ajj.tE1kD1vbB(1216118423 >> 6 ^ 20224746));
					FormsText.Add(bv.ajj.tE1kD1vbB(-(1097170182) ^ -1097864768), bv.ajj.tE1kD1vbB(-513145369 >> 6 ^ -7290011));
					FormsText.Add(bv.ajj.tE1kD1vbB(-825697843 >> 3 ^ -104042333), bv.ajj.tE1kD1vbB(1736209910 + 1990835607 ^ -567870017));
					FormsText.Add(bv.ajj.tE1kD1vbB(107471329 ^ 2002015426 ^ 1898372855), bv.ajj.tE1kD1vbB(-(-1494326397) ^ 1494244393));
					FormsText.Add(bv.ajj.tE1kD1vbB(-1460172869 << 3 ^ 1202278868), bv.ajj.tE1kD1vbB(-1395676576 >> 1 ^ -697124490));
					FormsText.Add(bv.ajj.tE1kD1vbB(-685306186 ^ -2068419792 ^ 1401162222), bv.ajj.tE1kD1vbB(-1391946383 ^ -1390544431));
					FormsText.Add(bv.ajj.tE1kD1vbB(-811404927 - -1184974598 ^ 374428741), bv.ajj.tE1kD1vbB(1123279486 >> 3 ^ 139137203));
					FormsText.Add(bv.ajj.tE1kD1vbB(~92743403 ^ -93473766), bv.ajj.tE1kD1vbB(-232033548 ^ -56706886 ^ 245409544));
					FormsText.Add(bv.ajj.tE1kD1vbB(-2113494886 + 1348156814 ^ -764103824), bv.ajj.tE1kD1vbB(-(473256990) ^ -471873936));
					// 1078490029 << 6 is 69023361856 in exact arithmetic. Subtracting 16 ×
					// 4294967296 leaves 303885120, which is XORed with 302614264.
					FormsText.Add(bv.ajj.tE1kD1vbB(1078490029 << 6 ^ 302614264), bv.ajj.tE1kD1vbB(2086189940 ^ 2085475972));
					FormsText.Add(bv.ajj.tE1kD1vbB(769030715 ^ 767759403), bv.ajj.tE1kD1vbB(769030715 ^ 768772421));
					FormsText.Add(bv.ajj.tE1kD1vbB(1694578987 + 645036538 ^ -1956192913), bv.ajj.tE1kD1vbB(-542864607 >> 3 ^ -68132180));
					FormsText.Add(bv.ajj.tE1kD1vbB(-480494090 ^ -481733772), bv.ajj.tE1kD1vbB(267282873 + 157485802 ^ 424733933));
					FormsText.Add(bv.ajj.tE1kD1vbB(-1130630810 + -867392868 ^ -1996621122), bv.ajj.tE1kD1vbB(761553650 - 2051195075 ^ -1289610937));
					FormsText.Add(bv.ajj.tE1kD1vbB(1163703703 ^ 1162122943), bv.ajj.tE1kD1vbB(849007752 ^ 848166240));
					FormsText.Add(bv.ajj.tE1kD1vbB(-(-326180897) ^ 325649219), bv.ajj.tE1kD1vbB(-1127559149 ^ -1111617199 ^ 23325482));
					FormsText.Add(bv.ajj.tE1kD1vbB(-1982731255 ^ -1983610115), bv.ajj.tE1kD1vbB(1123279486 >> 3 ^ 139137889));
					FormsText.Add(bv.ajj.tE1kD1vbB(-370388556 ^ -369541402), bv.ajj.tE1kD1vbB(638094120 << 3 ^ 809709460));
					FormsText.Add(bv.ajj.tE1kD1vbB(590435108 ^ -334067700 ^ -818760542), bv.ajj.tE1kD1vbB(-553394129 ^ -552169495));
					FormsText.Add(bv.ajj.tE1kD1vbB(-1978999510 + 1210888160 ^ -769465622), bv.ajj.tE1kD1vbB(-137019360 + -1898327523 ^ -2036043007));
					FormsText.Add(bv.ajj.tE1kD1vbB(2055481476 - 60918629 ^ 1995959557), bv.ajj.tE1kD1vbB(-555537758 - -344161635 ^ -210511789));
					FormsText.Add(bv.ajj.tE1kD1vbB(-811404927 - -1184974598 ^ 374425847), bv.ajj.tE1kD1vbB(-92476199 ^ -93741965));
					FormsText.Add(bv.ajj.tE1kD1vbB(80464608 ^ 81705504), bv.ajj.tE1kD1vbB(-176059267 << 3 ^ -1407199326));
					FormsText.Add(bv.ajj.tE1kD1vbB(1138168209 >> 6 ^ 18492602), bv.ajj.tE1kD1vbB(-1460172869 << 3 ^ 1202251070));
					FormsText.Add(bv.ajj.tE1kD1vbB(-137019360 + -1898327523 ^ -2034605301), bv.ajj.tE1kD1vbB(112865589 << 1 ^ 225645898));
					FormsText.Add(bv.ajj.tE1kD1vbB(-825697843 >> 3 ^ -104043957), bv.ajj.tE1kD1vbB(-340941255 ^ -341126821));
					FormsText.Add(bv.ajj.tE1kD1vbB(834744009 ^ 836001637), bv.ajj.tE1kD1vbB(-2113494886 + 1348156814 ^ -764104768));
					FormsText.Add(bv.ajj.tE1kD1vbB(-1603629743 >> 3 ^ -199744594), bv.ajj.tE1kD1vbB(20027011 ^ -45226763 ^ -60227512));
					FormsText.Add(bv.ajj.tE1kD1vbB(-1395676576 >> 1 ^ -697129116), bv.ajj.tE1kD1vbB(1216118423 >> 6 ^ 19225422));
					FormsText.Add(bv.ajj.tE1kD1vbB(-1978999510 + 1210888160 ^ -769458278), bv.ajj.tE1kD1vbB(-(-169260964) ^ 168959326));
					FormsText.Add(bv.ajj.tE1kD1vbB(1714229692 ^ 1714971510), bv.ajj.tE1kD1vbB(896650702 ^ 895645342));
					FormsText.Add(bv.ajj.tE1kD1vbB(-390272926 ^ -391537820), bv.ajj.tE1kD1vbB(2107136034 ^ 2106319768));
					FormsText.Add(bv.ajj.tE1kD1vbB(-480494090 ^ -481734986), bv.ajj.tE1kD1vbB(368756450 >> 3 ^ 45875158));
					FormsText.Add(bv.ajj.tE1kD1vbB(-(-169260964) ^ 168019160), bv.ajj.tE1kD1vbB(896650702 ^ 896887448));
					FormsText.Add(bv.ajj.tE1kD1vbB(1515596595 ^ 129796115 ^ 1577046166), bv.ajj.tE1kD1vbB(2001257685 ^ 2001790799));
					FormsText.Add(bv.ajj.tE1kD1vbB(-1253007126 ^ -1253714696), bv.ajj.tE1kD1vbB(761553650 - 2051195075 ^ -1288382877));
					FormsText.Add(bv.ajj.tE1kD1vbB(368756450 >> 3 ^ 44530536), bv.ajj.tE1kD1vbB(1078490029 << 6 ^ 302620664));
					FormsText.Add(bv.ajj.tE1kD1vbB(1694578987 + 645036538 ^ -1955883201), bv.ajj.tE1kD1vbB(-480441820 ^ -481788146));
					FormsText.Add(bv.ajj.tE1kD1vbB(-1753100291 ^ -1751520381), bv.ajj.tE1kD1vbB(1903431640 + 1395131897 ^ -997629881));
					// −1130630810 + −867392868 = −1998023678, within int range. The same sum is
					// the base of entries elsewhere in the table.
					FormsText.Add(bv.ajj.tE1kD1vbB(-1130630810 + -867392868 ^ -1997491994), bv.ajj.tE1kD1vbB(267282873 + 157485802 ^ 423887539));
					FormsText.Add(bv.ajj.tE1kD1vbB(-(596274364) ^ -596789748), bv.ajj.tE1kD1vbB(164329923 ^ 165547869));
					FormsText.Add(bv.ajj.tE1kD1vbB(-(596274364) ^ -596789526), bv.ajj.tE1kD1vbB(-407308164 ^ -408055958));
					FormsText.Add(bv.ajj.tE1kD1vbB(-(-169260964) ^ 168726966), bv.ajj.tE1kD1vbB(50855004 ^ 51547090));
					FormsText.Add(bv.ajj.tE1kD1vbB(-655458288 ^ -654924184), bv.ajj.tE1kD1vbB(1736209910 + 1990835607 ^ -567063567));
					FormsText.Add(bv.ajj.tE1kD1vbB(-480494090 ^ -482075862), bv.ajj.tE1kD1vbB(1017330724 ^ 1018578244));
					FormsText.Add(bv.ajj.tE1kD1vbB(107471329 ^ 2002015426 ^ 1898680929), bv.ajj.tE1kD1vbB(-301293704 + -381425173 ^ -681840503));
					FormsText.Add(bv.ajj.tE1kD1vbB(766298353 ^ 766832471), bv.ajj.tE1kD1vbB(-1639008251 << 6 ^ -1816429784));
					FormsText.Add(bv.ajj.tE1kD1vbB(1810330776 << 5 ^ 2096544524), bv.ajj.tE1kD1vbB(1123279486 >> 3 ^ 139134635));
					FormsText.Add(bv.ajj.tE1kD1vbB(-(1536875249) ^ -1535308417), bv.ajj.tE1kD1vbB(-1755728575 ^ -1757307419));
					FormsText.Add(bv.ajj.tE1kD1vbB(791952941 ^ 791418571), bv.ajj.tE1kD1vbB(-1639008251 << 6 ^ -1816778664));
					FormsText.Add(bv.ajj.tE1kD1vbB(1078490029 << 6 ^ 302301716), bv.ajj.tE1kD1vbB(368756450 >> 3 ^ 44527956));
					FormsText.Add(bv.ajj.tE1kD1vbB(-1290911907 ^ -1290397971), bv.ajj.tE1kD1vbB(1584190542 + -2041780242 ^ -459172386));
					FormsText.Add(bv.ajj.tE1kD1vbB(-1321574585 << 4 ^ 331210358), bv.ajj.tE1kD1vbB(-(1097170182) ^ -1098733376));
					FormsText.Add(bv.ajj.tE1kD1vbB(-(-1574807925) ^ 1573225239), bv.ajj.tE1kD1vbB(1899725736 - -630254132 ^ -1764473016));
					FormsText.Add(bv.ajj.tE1kD1vbB(-384280483 ^ -385846625), bv.ajj.tE1kD1vbB(1078490029 << 6 ^ 302609234));
					FormsText.Add(bv.ajj.tE1kD1vbB(1714229692 ^ 1714764618), bv.ajj.tE1kD1vbB(301951573 << 5 ^ 1073271332));
					// -100347620 << 5 is −3211123840 in exact arithmetic. Adding 4294967296 gives
					// 1083843456 as the kept int, so a negative base becomes positive after the
					// shift.
					FormsText.Add(bv.ajj.tE1kD1vbB(-100347620 << 5 ^ 1082263720), bv.ajj.tE1kD1vbB(1261907622 >> 6 ^ 20248550));
					FormsText.Add(bv.ajj.tE1kD1vbB(-1179424211 + -1439942225 ^ 1674020938), bv.ajj.tE1kD1vbB(1017330724 ^ 1018894316));
					FormsText.Add(bv.ajj.tE1kD1vbB(592191197 ^ 592721193), bv.ajj.tE1kD1vbB(1714229692 ^ 1714765204));
					FormsText.Add(bv.ajj.tE1kD1vbB(-235736382 ^ -236265846), bv.ajj.tE1kD1vbB(-1179424211 + -1439942225 ^ 1674022822));
					FormsText.Add(bv.ajj.tE1kD1vbB(80464608 ^ 80995904), bv.ajj.tE1kD1vbB(1261907622 >> 6 ^ 20246638));
					FormsText.Add(bv.ajj.tE1kD1vbB(-235736382 ^ -236265930), bv.ajj.tE1kD1vbB(886195031 ^ 885681777));
					FormsText.Add(bv.ajj.tE1kD1vbB(-685306186 ^ -2068419792 ^ 1401505984), bv.ajj.tE1kD1vbB(-338792315 - 1751041388 ^ -2089042225));
					FormsText.Add(bv.ajj.tE1kD1vbB(1017330724 ^ 1018892638), bv.ajj.tE1kD1vbB(1217789448 - -864873158 ^ 2083959936));
					FormsText.Add(bv.ajj.tE1kD1vbB(834744009 ^ 836305765), bv.ajj.tE1kD1vbB(470801473 + 1990329690 ^ -1834365829));
					FormsText.Add(bv.ajj.tE1kD1vbB(-1290911907 ^ -1290399071), bv.ajj.tE1kD1vbB(-1755728575 ^ -1757308049));
					FormsText.Add(bv.ajj.tE1kD1vbB(-1485152368 ^ -1486720552), bv.ajj.tE1kD1vbB(-1978999510 + 1210888160 ^ -768629900));
					FormsText.Add(bv.ajj.tE1kD1vbB(1515596595 ^ 129796115 ^ 1576177036), bv.ajj.tE1kD1vbB(-(805057894) ^ -803478406));
					FormsText.Add(bv.ajj.tE1kD1vbB(107471329 ^ 2002015426 ^ 1898682925), bv.ajj.tE1kD1vbB(1714443969 ^ -1988125224 ^ -279452607));
					FormsText.Add(bv.ajj.tE1kD1vbB(-(473256990) ^ -472742826), bv.ajj.tE1kD1vbB(-(1097170182) ^ -1098732282));
					FormsText.Add(bv.ajj.tE1kD1vbB(1515596595 ^ 129796115 ^ 1576178540), bv.ajj.tE1kD1vbB(-555537758 - -344161635 ^ -210420867));
					// Entries do not refer to each other. The table holds each pair on its own,
					// and a key that is never requested costs only memory.
					FormsText.Add(bv.ajj.tE1kD1vbB(-850146419 ^ -850658533), bv.ajj.tE1kD1vbB(2102383723 ^ 2103199673));
					FormsText.Add(bv.ajj.tE1kD1vbB(-640206263 ^ -640742761), bv.ajj.tE1kD1vbB(1810330776 << 5 ^ 2096538152));
					FormsText.Add(bv.ajj.tE1kD1vbB(955612057 ^ 955075283), bv.ajj.tE1kD1vbB(-1753100291 ^ -1751515537));
					FormsText.Add(bv.ajj.tE1kD1vbB(102178807 ^ 101658183), bv.ajj.tE1kD1vbB(1481031353 + -2120149399 ^ -639004278));
					FormsText.Add(bv.ajj.tE1kD1vbB(-811404927 - -1184974598 ^ 375130493), bv.ajj.tE1kD1vbB(1584190542 + -2041780242 ^ -457477714));
					FormsText.Add(bv.ajj.tE1kD1vbB(955612057 ^ 955075035), bv.ajj.tE1kD1vbB(-480494090 ^ -482078854));
					FormsText.Add(bv.ajj.tE1kD1vbB(~92743403 ^ -94311496), bv.ajj.tE1kD1vbB(-1409005705 ^ -1407421053));
					FormsText.Add(bv.ajj.tE1kD1vbB(766298353 ^ 766835667), bv.ajj.tE1kD1vbB(955612057 ^ 955074805));
					FormsText.Add(bv.ajj.tE1kD1vbB(-370388556 ^ -369859894), bv.ajj.tE1kD1vbB(1584190542 + -2041780242 ^ -459173894));
					FormsText.Add(bv.ajj.tE1kD1vbB(769030715 ^ 768494063), bv.ajj.tE1kD1vbB(1903431640 + 1395131897 ^ -996396293));
					FormsText.Add(bv.ajj.tE1kD1vbB(-1755728575 ^ -1757314721), bv.ajj.tE1kD1vbB(20027011 ^ -45226763 ^ -58871178));
					FormsText.Add(bv.ajj.tE1kD1vbB(-480494090 ^ -482080368), bv.ajj.tE1kD1vbB(834744009 ^ 836311673));
					FormsText.Add(bv.ajj.tE1kD1vbB(-850146419 ^ -850657593), bv.ajj.tE1kD1vbB(-(805057894) ^ -803471608));
					FormsText.Add(bv.ajj.tE1kD1vbB(1899725736 - -630254132 ^ -1764467754), bv.ajj.tE1kD1vbB(1123279486 >> 3 ^ 138824219));
					FormsText.Add(bv.ajj.tE1kD1vbB(-1732173153 << 3 ^ -971955594), bv.ajj.tE1kD1vbB(-1603629743 >> 3 ^ -199923844));
					FormsText.Add(bv.ajj.tE1kD1vbB(-811404927 - -1184974598 ^ 375132037), bv.ajj.tE1kD1vbB(102178807 ^ 101656739));
					FormsText.Add(bv.ajj.tE1kD1vbB(1484074736 ^ 1483544904), bv.ajj.tE1kD1vbB(-338792315 - 1751041388 ^ -2089315567));
					FormsText.Add(bv.ajj.tE1kD1vbB(2055481476 - 60918629 ^ 1996137797), bv.ajj.tE1kD1vbB(20027011 ^ -45226763 ^ -60536102));
					FormsText.Add(bv.ajj.tE1kD1vbB(598809331 + -1083556435 ^ -486317972), bv.ajj.tE1kD1vbB(-1882896407 + -1672498266 ^ 739033747));
					FormsText.Add(bv.ajj.tE1kD1vbB(834744009 ^ 836311037), bv.ajj.tE1kD1vbB(598809331 + -1083556435 ^ -486315640));
					FormsText.Add(bv.ajj.tE1kD1vbB(1390301532 ^ 1388734682), bv.ajj.tE1kD1vbB(-1522168350 ^ -1520583568));
					FormsText.Add(bv.ajj.tE1kD1vbB(112865589 << 1 ^ 225205180), bv.ajj.tE1kD1vbB(849007752 ^ 847441568));
					FormsText.Add(bv.ajj.tE1kD1vbB(-235736382 ^ -236271482), bv.ajj.tE1kD1vbB(761553650 - 2051195075 ^ -1288070981));
					FormsText.Add(bv.ajj.tE1kD1vbB(766298353 ^ 766833247), bv.ajj.tE1kD1vbB(1217789448 - -864873158 ^ 2084231654));
					FormsText.Add(bv.ajj.tE1kD1vbB(-370388556 ^ -369857868), bv.ajj.tE1kD1vbB(-1130630810 + -867392868 ^ -1997494896));
					FormsText.Add(bv.ajj.tE1kD1vbB(-1621883889 ^ 581786426 ^ -1109302171), bv.ajj.tE1kD1vbB(-(1097170182) ^ -1097546158));
					FormsText.Add(bv.ajj.tE1kD1vbB(1017330724 ^ 1018890118), bv.ajj.tE1kD1vbB(766298353 ^ 766379363));
					FormsText.Add(bv.ajj.tE1kD1vbB(-850146419 ^ -850661249), bv.ajj.tE1kD1vbB(1415024523 ^ 1414511879));
					FormsText.Add(bv.ajj.tE1kD1vbB(1099869542 + 1906971231 ^ -1289714815), bv.ajj.tE1kD1vbB(-137019360 + -1898327523 ^ -2034818871));
					FormsText.Add(bv.ajj.tE1kD1vbB(-1127559149 ^ -1111617199 ^ 23920086), bv.ajj.tE1kD1vbB(-(-1494326397) ^ 1493806865));
					FormsText.Add(bv.ajj.tE1kD1vbB(351238485 ^ 351749555), bv.ajj.tE1kD1vbB(-1603629743 >> 3 ^ -199925140));
					FormsText.Add(bv.ajj.tE1kD1vbB(301951573 << 5 ^ 1073051542), bv.ajj.tE1kD1vbB(-850146419 ^ -850137945));
					FormsText.Add(bv.ajj.tE1kD1vbB(240627106 ^ 240095274), bv.ajj.tE1kD1vbB(1216118423 >> 6 ^ 18887162));
					FormsText.Add(bv.ajj.tE1kD1vbB(368756450 >> 3 ^ 44524804), bv.ajj.tE1kD1vbB(-232033548 ^ -56706886 ^ 246281316));
					FormsText.Add(bv.ajj.tE1kD1vbB(-103055935 >> 1 ^ -51019766), bv.ajj.tE1kD1vbB(1214245027 << 2 ^ 560438710));
					FormsText.Add(bv.ajj.tE1kD1vbB(-390272926 ^ -391850060), bv.ajj.tE1kD1vbB(1078490029 << 6 ^ 302308628));
					// This is the last statement of the fill. When it completes, the method
					// returns normally with the full table in FormsText and logs nothing on
					// success.
					FormsText.Add(bv.ajj.tE1kD1vbB(-1681582116 ^ -1679992842), bv.ajj.tE1kD1vbB(-811404927 - -1184974598 ^ 375131729));
				}
			}
			catch (Exception ex)
			{
				// Logs the first failure only, since the fill stops there. FormsText keeps every
				// entry added before the failure, or stays null if the failure came before the new
				// Dictionary was assigned.
				Common.ServerLogger.ServerLogger.Instance.LogError(ex, new object[0]);
			}
		}
	}
}
