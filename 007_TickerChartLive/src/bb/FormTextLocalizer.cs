/*
 * Builds one table that maps composite text keys to display strings, shared by the whole
 * application domain, and answers lookups against it. When the class is first touched, the static
 * constructor calls bw.ajz.adtl and then InitFormsText. InitFormsText creates formTexts and adds
 * pairs whose key and value are each the string bv.ajj.tE1kD1vbB returns for an int constant
 * expression. ArabizingFormText later rebuilds a key from
 * Common.GlobalFlags.ApplicationLanguageString, a form name and a numeric id, and reads the stored
 * value, so the key layout it builds has to match the keys added at startup. Errors on both sides
 * go to the server logger and are not rethrown: a failed build leaves the table partly filled, and
 * a failed lookup returns an empty string.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace bb
{
	/// <summary>
	/// Carries no instance state. The only data is the static formTexts table, so every caller in
	/// the application domain reads the same dictionary, filled once when the type initializes.
	/// </summary>
	internal class FormTextLocalizer
	{
		/// <summary>
		/// The runtime runs this once per application domain, before the first access to any static
		/// member and before the first instance is built. Other threads that touch the type wait
		/// until it finishes. That guarantees ArabizingFormText can never run ahead of
		/// InitFormsText, and no thread sees the table half filled.
		/// </summary>
		static FormTextLocalizer()
		{
			// Runs ahead of every bv.ajj.tE1kD1vbB call made while the table is built. It sits
			// outside the try, so an exception from it leaves the static constructor and surfaces
			// as TypeInitializationException. Every later use of FormTextLocalizer then throws the
			// same way for the rest of the application domain.
			bw.ajz.adtl();
			// Guards the table build. An exception escaping a static constructor would make the
			// whole type unusable, so catching here keeps ArabizingFormText callable even when the
			// build goes wrong.
			try
			{
				// InitFormsText catches and logs its own exceptions, so a failed Add normally ends
				// inside that method and does not reach the catch below.
				FormTextLocalizer.InitFormsText();
			}
			catch (Exception ex)
			{
				// Logs the exception with an empty argument array and lets type initialization
				// complete. formTexts then stays in whatever state the build reached.
				Common.ServerLogger.ServerLogger.Instance.LogError(ex, new object[0]);
			}
		}

		/// <summary>
		/// Returns the text stored for one form entry in the current application language. The key
		/// is built as language string, first separator, frm, second separator, then whatever
		/// Common.ConversionUtils.ToString gives for textID. For frm "MainForm" and textID 12, that
		/// is the language string, the first separator, "MainForm", the second separator and the
		/// converted 12, concatenated in that order. A null frm or language string adds nothing to
		/// the concatenation instead of throwing. Any failure returns an empty string, so callers
		/// cannot tell a missing entry from a stored empty text.
		/// </summary>
		internal static string ArabizingFormText(string frm, int textID)
		{
			// Assigned on both paths, so the single return below always has a value.
			string result;
			// Covers key assembly as well as the read. An exception from ConversionUtils.ToString,
			// from bv.ajj.tE1kD1vbB or from reading the language flag is handled exactly like a
			// missing key.
			try
			{
				// The dictionary indexer, unlike TryGetValue, throws KeyNotFoundException for an
				// absent key, which sends unknown form and id pairs to the catch. A null formTexts
				// throws NullReferenceException into the same catch. Both separators are fetched
				// again through bv.ajj.tE1kD1vbB on every call, and they must equal the separators
				// inside the keys InitFormsText added, or nothing can match. Comparison uses
				// default string equality, which is ordinal and case-sensitive, so a form name
				// that differs only in letter case misses.
				result = FormTextLocalizer.formTexts[Common.GlobalFlags.ApplicationLanguageString + bv.ajj.tE1kD1vbB(1138168209 >> 6 ^ 17780060) + frm + bv.ajj.tE1kD1vbB(~-688718323 ^ 688722152) + Common.ConversionUtils.ToString(textID)];
			}
			catch (Exception ex)
			{
				// A missing key, a null table and a failure while building the key all end here.
				// Each failed lookup writes its own log entry, so a caller asking for many absent
				// ids logs once per id.
				Common.ServerLogger.ServerLogger.Instance.LogError(ex, new object[0]);
				// Returns an empty string rather than null, so callers can concatenate or measure
				// the result without a null check.
				result = "";
			}
			return result;
		}

		/// <summary>
		/// Replaces formTexts with a new Dictionary and then adds each key and value pair in
		/// sequence. Both members of every pair are strings returned by bv.ajj.tE1kD1vbB for an int
		/// built from literals. Dictionary.Add rejects a key already present, so the first repeated
		/// key throws ArgumentException. A null key throws ArgumentNullException the same way.
		/// Either exception jumps straight to the catch and leaves every later pair out. Pairs
		/// added before the failure stay in the table.
		/// </summary>
		private static void InitFormsText()
		{
			// One try spans every Add, so a failure partway through keeps the pairs already added
			// and skips the rest. Nothing is rolled back.
			try
			{
				// Created before any Add, using the default comparer (ordinal, case-sensitive
				// string equality) and no initial capacity, so the dictionary grows and rehashes
				// several times as pairs are appended. Running this method a second time would
				// swap in a fresh table instead of colliding with the old keys.
				FormTextLocalizer.formTexts = new Dictionary<string, string>();
				// In each Add, the first argument becomes the key and the second the stored text.
				// Every int passed to bv.ajj.tE1kD1vbB is a constant expression that the compiler
				// folds, so only the tE1kD1vbB calls happen at run time. Shifts bind tighter than
				// ^, so -1395676576 >> 1 ^ -697039616 means (-1395676576 >> 1) ^ -697039616. A key
				// not in the layout ArabizingFormText builds can be stored but never found.
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(-1395676576 >> 1 ^ -697039616), bv.ajj.tE1kD1vbB(~1263060976 ^ -1264261037));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(592191197 ^ 593481389), bv.ajj.tE1kD1vbB(1866453575 ^ 1865213975));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(1970562279 ^ 1970657635), bv.ajj.tE1kD1vbB(-1982731255 ^ -1983759213));
				// unchecked(...) around a single negation affects only that subexpression.
				// Negating 805057894 stays in range, so the operand is plainly -805057894 before
				// the XOR.
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(unchecked(-(805057894)) ^ -805144782), bv.ajj.tE1kD1vbB(1503303668 ^ 1502168892));
				// Negating a negative literal gives the positive value back. This could overflow
				// only for int.MinValue, whose negation does not fit in an int.
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(unchecked(-(-169260964)) ^ 168867560), bv.ajj.tE1kD1vbB(592191197 ^ 593481267));
				// ^ is associative, so a ^ b ^ c yields the same int however it is grouped.
				// Reordering the three literals leaves the argument unchanged.
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(-232033548 ^ -56706886 ^ 246664190), bv.ajj.tE1kD1vbB(1390301532 ^ 1389167022));
				// On a non-negative int, >> 3 is floor division by 8, with the vacated high bits
				// filled with zeros. The XOR is applied to that quotient.
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(unchecked(-(-1574807925)) ^ 1574676619), bv.ajj.tE1kD1vbB(1123279486 >> 3 ^ 140310631));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(240627106 ^ 240234370), bv.ajj.tE1kD1vbB(20027011 ^ -45226763 ^ -59792548));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(102178807 ^ 101785015), bv.ajj.tE1kD1vbB(-1253007126 ^ -1252907972));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(unchecked(-(525581976)) ^ -525712630), bv.ajj.tE1kD1vbB(~1006863667 ^ -1006698524));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(1390301532 ^ 1389908958), bv.ajj.tE1kD1vbB(138115654 ^ 138149290));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(unchecked(-(1536875249)) ^ -1537005653), bv.ajj.tE1kD1vbB(~1263060976 ^ -1263453493));
				// << on int keeps only the low 32 bits, so set bits shifted past bit 31 are lost
				// and the sign can flip. Shifts never raise overflow, even in a checked context,
				// which is why shifted operands like this need no unchecked wrapper.
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(107471329 ^ 2002015426 ^ 1899345457), bv.ajj.tE1kD1vbB(1214245027 << 2 ^ 560755662));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(240627106 ^ 240234134), bv.ajj.tE1kD1vbB(1017330724 ^ 1018228208));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(57449470 ^ 57317546), bv.ajj.tE1kD1vbB(1415024523 ^ 1415030945));
				// Only the low five bits of an int shift count are used, so << 6 really shifts by
				// 6. A count of 32 or more would act as the count modulo 32.
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(-1624486835 ^ -1624617157), bv.ajj.tE1kD1vbB(1078490029 << 6 ^ 304001796));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(-1624486835 ^ -1624616997), bv.ajj.tE1kD1vbB(unchecked(-(-1494326397)) ^ 1493323267));
				// 1899725736 - -630254132 subtracts a negative, which adds, and the sum exceeds
				// int.MaxValue (2147483647). An overflowing constant expression is a compile-time
				// error unless it sits in an unchecked context, whatever the project's overflow
				// setting. unchecked(...) therefore lets this value wrap modulo 2^32.
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(unchecked(1899725736 - -630254132) ^ -1765118406), bv.ajj.tE1kD1vbB(834744009 ^ 835910693));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(107471329 ^ 2002015426 ^ 1899344373), bv.ajj.tE1kD1vbB(~1263060976 ^ -1264319083));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(1017330724 ^ 1017461044), bv.ajj.tE1kD1vbB(-640206263 ^ -641406689));
				// 1694578987 + 645036538 also passes int.MaxValue. The sum stays below 2^32, so
				// under unchecked it wraps to a negative int before the XOR is applied.
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(unchecked(1694578987 + 645036538) ^ -1955219945), bv.ajj.tE1kD1vbB(766298353 ^ 767499111));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(-1391946383 ^ -1391554521), bv.ajj.tE1kD1vbB(1866453575 ^ 1865156173));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(1958162270 >> 1 ^ 979210807), bv.ajj.tE1kD1vbB(unchecked(470801473 + 1990329690) ^ -1834863131));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(unchecked(-(-169260964)) ^ 168866328), bv.ajj.tE1kD1vbB(-1522168350 ^ -1521067766));
				// A statement-level unchecked block lets every piece of constant arithmetic inside
				// it wrap. -1882896407 + -1672498266 falls below int.MinValue (-2147483648), which
				// would not compile otherwise. Wrapping works like int.MaxValue + 1 becoming
				// int.MinValue.
				unchecked
				{
					// Inside the block, the value's 761553650 - 2051195075 stays within int range,
					// so only the key operand wraps. The block changes overflow checking, not how
					// the pair is stored.
					FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(-1882896407 + -1672498266 ^ 739442257), bv.ajj.tE1kD1vbB(761553650 - 2051195075 ^ -1288538271));
				}
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(240627106 ^ 240233400), bv.ajj.tE1kD1vbB(-1321574585 << 4 ^ 330703350));
				// ~ on a negative int gives a non-negative one: ~-688718323 is 688718322, since ~x
				// equals -x - 1 for int.
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(~-688718323 ^ 688588714), bv.ajj.tE1kD1vbB(1484074736 ^ 1483943838));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(unchecked(-338792315 - 1751041388) ^ -2090226235), bv.ajj.tE1kD1vbB(164329923 ^ 164460563));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(849007752 ^ 849138648), bv.ajj.tE1kD1vbB(1415024523 ^ 1414685485));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(886195031 ^ 886326417), bv.ajj.tE1kD1vbB(1415024523 ^ 1414685547));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(1714229692 ^ 1714100714), bv.ajj.tE1kD1vbB(886195031 ^ 885102311));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(784771252 ^ 784375814), bv.ajj.tE1kD1vbB(unchecked(-2103011673 - -1531974587) ^ -572162952));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(unchecked(1903431640 + 1395131897) ^ -997211301), bv.ajj.tE1kD1vbB(351238485 ^ 352104345));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(-640206263 ^ -641405765), bv.ajj.tE1kD1vbB(~-688718323 ^ 689886912));
				// Left-shifting a negative int moves its two's-complement bits. The result can
				// come out positive or negative depending on which bit lands in bit 31.
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(-1732173153 << 3 ^ -971324528), bv.ajj.tE1kD1vbB(784771252 ^ 785743646));
				unchecked
				{
					FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(-1130630810 + -867392868 ^ -1996796922), bv.ajj.tE1kD1vbB(-(-1494326397) ^ 1493320761));
				}
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(-655458288 ^ -654485338), bv.ajj.tE1kD1vbB(1515596595 ^ 129796115 ^ 1576631256));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(638094120 << 3 ^ 811040844), bv.ajj.tE1kD1vbB(-850146419 ^ -851438911));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(138115654 ^ 136880930), bv.ajj.tE1kD1vbB(-100347620 << 5 ^ 1083423768));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(unchecked(598809331 + -1083556435) ^ -485981946), bv.ajj.tE1kD1vbB(849007752 ^ 849139276));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(834744009 ^ 835909423), bv.ajj.tE1kD1vbB(unchecked(-(1097170182)) ^ -1098295086));
				// -513145369 >> 6 keeps its sign because >> on int is arithmetic and rounds toward
				// negative infinity. For example, -7 >> 1 gives -4, not -3.
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(-513145369 >> 6 ^ -6917505), bv.ajj.tE1kD1vbB(unchecked(-338792315 - 1751041388) ^ -2088996431));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(~1263060976 ^ -1264262435), bv.ajj.tE1kD1vbB(unchecked(1903431640 + 1395131897) ^ -996355539));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(-553394129 ^ -552584411), bv.ajj.tE1kD1vbB(-1755728575 ^ -1755587419));
				// XOR of two negative ints clears the sign bit, so (-1127559149 ^ -1111617199) is
				// non-negative before 23534082 is applied.
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(-1127559149 ^ -1111617199 ^ 23534082), bv.ajj.tE1kD1vbB(unchecked(-(-72006433)) ^ 71468915));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(1576631450 >> 4 ^ 97275057), bv.ajj.tE1kD1vbB(-2119370360 ^ -2119908088));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(-572737316 << 4 ^ -573024658), bv.ajj.tE1kD1vbB(unchecked(546448557 + -294591704) ^ 252394535));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(1078490029 << 6 ^ 302985382), bv.ajj.tE1kD1vbB(2001257685 ^ 2000746743));
				// Key and value share the shifted operand -1395676576 >> 1 and differ only in the
				// XOR literal. They reach bv.ajj.tE1kD1vbB as different ints and come back as two
				// separate strings.
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(-1395676576 >> 1 ^ -697038548), bv.ajj.tE1kD1vbB(-1395676576 >> 1 ^ -697038504));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(1367462090 ^ 1368525904), bv.ajj.tE1kD1vbB(unchecked(-(525581976)) ^ -524313204));
				unchecked
				{
					FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(-(-72006433) ^ 72967723), bv.ajj.tE1kD1vbB(546448557 + -294591704 ^ 251676913));
				}
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(1415024523 ^ 1413763805), bv.ajj.tE1kD1vbB(unchecked(267282873 + 157485802) ^ 424819651));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(-340941255 ^ -339838055), bv.ajj.tE1kD1vbB(-513145369 >> 6 ^ -8032277));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(164329923 ^ 165192751), bv.ajj.tE1kD1vbB(unchecked(-(1097170182)) ^ -1097274594));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(-2119370360 ^ -2118178882), bv.ajj.tE1kD1vbB(603723631 << 2 ^ -1880915138));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(unchecked(1694578987 + 645036538) ^ -1956614743), bv.ajj.tE1kD1vbB(112865589 << 1 ^ 224902332));
				unchecked
				{
					FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(-137019360 + -1898327523 ^ -2034447161), bv.ajj.tE1kD1vbB(-2113494886 + 1348156814 ^ -764280466));
				}
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(301951573 << 5 ^ 1073649150), bv.ajj.tE1kD1vbB(unchecked(-(-169260964)) ^ 168126476));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(-1395676576 >> 1 ^ -697038086), bv.ajj.tE1kD1vbB(-673881063 << 4 ^ 2101715334));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(-1755728575 ^ -1756736147), bv.ajj.tE1kD1vbB(unchecked(-137019360 + -1898327523) ^ -2034437557));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(955612057 ^ 954637065), bv.ajj.tE1kD1vbB(-1549677808 ^ -1549550280));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(769030715 ^ 767924967), bv.ajj.tE1kD1vbB(unchecked(546448557 + -294591704) ^ 252149061));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(-685306186 ^ -2068419792 ^ 1401062560), bv.ajj.tE1kD1vbB(unchecked(-(-326180897)) ^ 325239123));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(-1639008251 << 6 ^ -1816272694), bv.ajj.tE1kD1vbB(757968624 ^ 759058212));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(1958162270 >> 1 ^ 977827413), bv.ajj.tE1kD1vbB(-1753100291 ^ -1752027717));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(-1639008251 << 6 ^ -1816272098), bv.ajj.tE1kD1vbB(834744009 ^ 835898465));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(unchecked(-(1536875249)) ^ -1535719473), bv.ajj.tE1kD1vbB(1384818230 ^ 1385776440));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(791952941 ^ 791141685), bv.ajj.tE1kD1vbB(-825697843 >> 3 ^ -104138659));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(1163703703 ^ 1162827283), bv.ajj.tE1kD1vbB(unchecked(1694578987 + 645036538) ^ -1954838313));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(unchecked(-(1097170182)) ^ -1098292952), bv.ajj.tE1kD1vbB(368756450 >> 3 ^ 45573374));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(1216118423 >> 6 ^ 20059620), bv.ajj.tE1kD1vbB(1367462090 ^ 1368536230));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(592191197 ^ 593492651), bv.ajj.tE1kD1vbB(240627106 ^ 240489758));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(unchecked(-(596274364)) ^ -597264506), bv.ajj.tE1kD1vbB(-640206263 ^ -641409191));
				unchecked
				{
					// 1736209910 + 1990835607 in the key passes int.MaxValue and wraps inside this
					// block. The value's negation of 525581976 needs no wrapping.
					FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(1736209910 + 1990835607 ^ -566896971), bv.ajj.tE1kD1vbB(-(525581976) ^ -524311316));
				}
				unchecked
				{
					FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(-(525581976) ^ -524311348), bv.ajj.tE1kD1vbB(-(-169260964) ^ 169152790));
				}
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(-1395676576 >> 1 ^ -697028414), bv.ajj.tE1kD1vbB(1503303668 ^ 1503211778));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(896650702 ^ 895626224), bv.ajj.tE1kD1vbB(1367462090 ^ 1368536646));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(-1603629743 >> 3 ^ -199313616), bv.ajj.tE1kD1vbB(-100347620 << 5 ^ 1082770790));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(unchecked(-(1097170182)) ^ -1098291728), bv.ajj.tE1kD1vbB(-92476199 ^ -93385803));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(351238485 ^ 352100043), bv.ajj.tE1kD1vbB(unchecked(-(473256990)) ^ -472298468));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(~92743403 ^ -93638386), bv.ajj.tE1kD1vbB(1334791235 ^ 1335665699));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(unchecked(1694578987 + 645036538) ^ -1956619351), bv.ajj.tE1kD1vbB(1190242219 ^ 1189236603));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(-340941255 ^ -339849521), bv.ajj.tE1kD1vbB(638094120 << 3 ^ 809773734));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(1261907622 >> 6 ^ 20919686), bv.ajj.tE1kD1vbB(-685306186 ^ -2068419792 ^ 1402281342));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(-235736382 ^ -236905662), bv.ajj.tE1kD1vbB(-1755728575 ^ -1756734329));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(-480494090 ^ -481307604), bv.ajj.tE1kD1vbB(-1290911907 ^ -1289890493));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(-1290911907 ^ -1289890455), bv.ajj.tE1kD1vbB(849007752 ^ 849004450));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(unchecked(-(596274364)) ^ -597264066), bv.ajj.tE1kD1vbB(-232033548 ^ -56706886 ^ 246879146));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(-370388556 ^ -369116406), bv.ajj.tE1kD1vbB(-1755728575 ^ -1755745603));
				// New texts go in as further Add calls inside this try, with keys in the same
				// layout ArabizingFormText builds. Where a pair sits in the list does not change
				// lookups, as long as no key repeats.
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(-850146419 ^ -851435383), bv.ajj.tE1kD1vbB(unchecked(470801473 + 1990329690) ^ -1833727873));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(834744009 ^ 835896705), bv.ajj.tE1kD1vbB(-640206263 ^ -641412665));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(1503303668 ^ 1502182486), bv.ajj.tE1kD1vbB(-390272926 ^ -391183484));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(1384818230 ^ 1385777712), bv.ajj.tE1kD1vbB(-232033548 ^ -56706886 ^ 245769730));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(-1253007126 ^ -1253880704), bv.ajj.tE1kD1vbB(1826026672 ^ 1824860952));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(834744009 ^ 835895911), bv.ajj.tE1kD1vbB(unchecked(2055481476 - 60918629) ^ 1994574817));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(unchecked(761553650 - 2051195075) ^ -1288548645), bv.ajj.tE1kD1vbB(-1753100291 ^ -1752862877));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(-618471139 ^ -617542619), bv.ajj.tE1kD1vbB(2001257685 ^ 2001497697));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(-1127559149 ^ -1111617199 ^ 23538748), bv.ajj.tE1kD1vbB(-850146419 ^ -849911433));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(unchecked(-(-326180897)) ^ 325242339), bv.ajj.tE1kD1vbB(1390301532 ^ 1390292504));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(unchecked(1584190542 + -2041780242) ^ -458599884), bv.ajj.tE1kD1vbB(-1361941312 ^ -1363049844));
				// The value expression unchecked(546448557 + -294591704) ^ 252394535 repeats one
				// used for an earlier key, so both keys map to the same string. Repeated values
				// are allowed; only repeated keys make Add throw.
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(-1603629743 >> 3 ^ -199311374), bv.ajj.tE1kD1vbB(unchecked(546448557 + -294591704) ^ 252394535));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(592191197 ^ 593490045), bv.ajj.tE1kD1vbB(unchecked(-301293704 + -381425173) ^ -683231935));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(112865589 << 1 ^ 224889996), bv.ajj.tE1kD1vbB(unchecked(1694578987 + 645036538) ^ -1954836617));
				unchecked
				{
					FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(-(-72006433) ^ 72963087), bv.ajj.tE1kD1vbB(1899725736 - -630254132 ^ -1765519012));
				}
				unchecked
				{
					FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(761553650 - 2051195075 ^ -1288549029), bv.ajj.tE1kD1vbB(-(-169260964) ^ 169107536));
				}
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(-553394129 ^ -552595565), bv.ajj.tE1kD1vbB(368756450 >> 3 ^ 45973734));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(unchecked(1481031353 + -2120149399) ^ -638311136), bv.ajj.tE1kD1vbB(-1485152368 ^ -1486245926));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(-1639008251 << 6 ^ -1816268518), bv.ajj.tE1kD1vbB(unchecked(-(596274364)) ^ -596539208));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(-850146419 ^ -851428563), bv.ajj.tE1kD1vbB(unchecked(-338792315 - 1751041388) ^ -2089841613));
				unchecked
				{
					FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(-(-1574807925) ^ 1573804445), bv.ajj.tE1kD1vbB(2055481476 - 60918629 ^ 1994442075));
				}
				// Each pair costs two bv.ajj.tE1kD1vbB calls during type initialization, one for
				// the key and one for the text. The whole list therefore adds to the time taken by
				// the first access to FormTextLocalizer.
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(1384818230 ^ 1385781016), bv.ajj.tE1kD1vbB(107471329 ^ 2002015426 ^ 1897940053));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(849007752 ^ 847848792), bv.ajj.tE1kD1vbB(80464608 ^ 81279222));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(1065419940 << 5 ^ -265066806), bv.ajj.tE1kD1vbB(1970562279 ^ 1970348251));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(1826026672 ^ 1824851490), bv.ajj.tE1kD1vbB(unchecked(-(596274364)) ^ -597270116));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(-1485152368 ^ -1486246538), bv.ajj.tE1kD1vbB(-2063618334 ^ -2064884276));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(-1755728575 ^ -1756739893), bv.ajj.tE1kD1vbB(-1639008251 << 6 ^ -1816268144));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(-1547446362 ^ -1546640500), bv.ajj.tE1kD1vbB(unchecked(-(596274364)) ^ -596374774));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(-1755728575 ^ -1756741325), bv.ajj.tE1kD1vbB(-825697843 >> 3 ^ -103112623));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(-340941255 ^ -339848575), bv.ajj.tE1kD1vbB(-2063618334 ^ -2064079490));
				// The sign of an XOR chain follows how many operands are negative. With two
				// negatives and one positive here, the key's argument comes out non-negative.
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(1714443969 ^ -1988125224 ^ -279167463), bv.ajj.tE1kD1vbB(-176059267 << 3 ^ -1407215954));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(-513145369 >> 6 ^ -6922939), bv.ajj.tE1kD1vbB(unchecked(-(-72006433)) ^ 72961723));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(unchecked(-1978999510 + 1210888160) ^ -769361734), bv.ajj.tE1kD1vbB(368756450 >> 3 ^ 44870954));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(unchecked(1903431640 + 1395131897) ^ -997202987), bv.ajj.tE1kD1vbB(102178807 ^ 101727295));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(368756450 >> 3 ^ 44871312), bv.ajj.tE1kD1vbB(-513145369 >> 6 ^ -6922619));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(1214245027 << 2 ^ 560747582), bv.ajj.tE1kD1vbB(1958162270 >> 1 ^ 977822037));
				unchecked
				{
					FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(-137019360 + -1898327523 ^ -2034440909), bv.ajj.tE1kD1vbB(-(473256990) ^ -472294218));
				}
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(955612057 ^ 954633467), bv.ajj.tE1kD1vbB(240627106 ^ 240165126));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(-1639008251 << 6 ^ -1816267030), bv.ajj.tE1kD1vbB(-1253007126 ^ -1253877990));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(~-688718323 ^ 689894926), bv.ajj.tE1kD1vbB(-850146419 ^ -850020047));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(2107136034 ^ 2106302566), bv.ajj.tE1kD1vbB(unchecked(470801473 + 1990329690) ^ -1834870511));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(-1409005705 ^ -1407729709), bv.ajj.tE1kD1vbB(-1321574585 << 4 ^ 330697884));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(-370388556 ^ -369120950), bv.ajj.tE1kD1vbB(1826026672 ^ 1824853492));
				// Key and value both start from -176059267 << 3. When editing either one, change
				// only its own XOR literal, or the key and the text could end up computed from the
				// same int.
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(-176059267 << 3 ^ -1407214916), bv.ajj.tE1kD1vbB(-176059267 << 3 ^ -1407214988));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(1261907622 >> 6 ^ 20915468), bv.ajj.tE1kD1vbB(1138168209 >> 6 ^ 17689742));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(1384818230 ^ 1385783242), bv.ajj.tE1kD1vbB(1334791235 ^ 1335670279));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(unchecked(-1130630810 + -867392868) ^ -1996788134), bv.ajj.tE1kD1vbB(-390272926 ^ -391179524));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(1065419940 << 5 ^ -265064912), bv.ajj.tE1kD1vbB(-1395676576 >> 1 ^ -697028664));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(unchecked(-1978999510 + 1210888160) ^ -769362406), bv.ajj.tE1kD1vbB(-1753100291 ^ -1752025941));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(1163703703 ^ 1162825445), bv.ajj.tE1kD1vbB(2107136034 ^ 2106303384));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(1810330776 << 5 ^ 2096982248), bv.ajj.tE1kD1vbB(1334791235 ^ 1335668845));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(-1681582116 ^ -1680413764), bv.ajj.tE1kD1vbB(-1603629743 >> 3 ^ -199316222));
				unchecked
				{
					// The key's 1903431640 + 1395131897 passes int.MaxValue and wraps in this
					// block. The value's -338792315 - 1751041388 stays just above int.MinValue.
					FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(1903431640 + 1395131897 ^ -997201655), bv.ajj.tE1kD1vbB(-338792315 - 1751041388 ^ -2089003513));
				}
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(-2063618334 ^ -2064886868), bv.ajj.tE1kD1vbB(1970562279 ^ 1969723761));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(unchecked(-(-169260964)) ^ 168118882), bv.ajj.tE1kD1vbB(-1485152368 ^ -1486249572));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(-92476199 ^ -93383957), bv.ajj.tE1kD1vbB(unchecked(-(805057894)) ^ -804244256));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(unchecked(1903431640 + 1395131897) ^ -997201187), bv.ajj.tE1kD1vbB(~1263060976 ^ -1264269475));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(-1485152368 ^ -1486249916), bv.ajj.tE1kD1vbB(-553394129 ^ -552083405));
				unchecked
				{
					FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(761553650 - 2051195075 ^ -1288330661), bv.ajj.tE1kD1vbB(1481031353 + -2120149399 ^ -638331496));
				}
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(1484074736 ^ 1482763786), bv.ajj.tE1kD1vbB(-673881063 << 4 ^ 2101493970));
				// Subtracting a negative adds: -811404927 - -1184974598 is -811404927 +
				// 1184974598, which stays positive and within int range.
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(unchecked(-811404927 - -1184974598) ^ 374356289), bv.ajj.tE1kD1vbB(1138168209 >> 6 ^ 18570826));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(-1639008251 << 6 ^ -1816526022), bv.ajj.tE1kD1vbB(592191197 ^ 592198135));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(-640206263 ^ -641517429), bv.ajj.tE1kD1vbB(unchecked(-(1097170182)) ^ -1097278786));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(1415024523 ^ 1413713027), bv.ajj.tE1kD1vbB(unchecked(-(-326180897)) ^ 325395313));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(unchecked(-1130630810 + -867392868) ^ -1996712024), bv.ajj.tE1kD1vbB(-370388556 ^ -369601980));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(1958162270 >> 1 ^ 978293653), bv.ajj.tE1kD1vbB(50855004 ^ 51262374));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(1078490029 << 6 ^ 302575554), bv.ajj.tE1kD1vbB(-1485152368 ^ -1485939880));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(57449470 ^ 58236714), bv.ajj.tE1kD1vbB(2086189940 ^ 2085308130));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(1503303668 ^ 1502515944), bv.ajj.tE1kD1vbB(unchecked(1519087477 - -1524264022) ^ -1250828631));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(769030715 ^ 767721387), bv.ajj.tE1kD1vbB(-655458288 ^ -655425708));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(unchecked(1584190542 + -2041780242) ^ -458376732), bv.ajj.tE1kD1vbB(1123279486 >> 3 ^ 139893979));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(1078490029 << 6 ^ 302574942), bv.ajj.tE1kD1vbB(unchecked(761553650 - 2051195075) ^ -1289337863));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(unchecked(2055481476 - 60918629) ^ 1995873145), bv.ajj.tE1kD1vbB(1367462090 ^ 1367811220));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(1714229692 ^ 1715017488), bv.ajj.tE1kD1vbB(-1361941312 ^ -1361735698));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(1958162270 >> 1 ^ 978293083), bv.ajj.tE1kD1vbB(784771252 ^ 784358486));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(1384818230 ^ 1386127628), bv.ajj.tE1kD1vbB(-384280483 ^ -383796621));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(unchecked(1799940252 - 291367419) ^ 1509882147), bv.ajj.tE1kD1vbB(1810330776 << 5 ^ 2095605496));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(1826026672 ^ 1824715640), bv.ajj.tE1kD1vbB(1190242219 ^ 1190544675));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(1714443969 ^ -1988125224 ^ -279198967), bv.ajj.tE1kD1vbB(57449470 ^ 57377104));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(784771252 ^ 785555682), bv.ajj.tE1kD1vbB(766298353 ^ 767082607));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(unchecked(-(-72006433)) ^ 73315211), bv.ajj.tE1kD1vbB(-850146419 ^ -850934915));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(1484074736 ^ 1482761740), bv.ajj.tE1kD1vbB(unchecked(1519087477 - -1524264022) ^ -1250831729));
				// Deleting an Add removes that key. ArabizingFormText then logs an error and
				// returns an empty string for the matching form and id instead of a stored text.
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(1367462090 ^ 1368775060), bv.ajj.tE1kD1vbB(-1603629743 >> 3 ^ -199665650));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(1958162270 >> 1 ^ 978296447), bv.ajj.tE1kD1vbB(791952941 ^ 790639669));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(834744009 ^ 836052197), bv.ajj.tE1kD1vbB(unchecked(1584190542 + -2041780242) ^ -458377650));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(1138168209 >> 6 ^ 18568906), bv.ajj.tE1kD1vbB(unchecked(1217789448 - -864873158) ^ 2083971610));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(unchecked(-(-1574807925)) ^ 1573495683), bv.ajj.tE1kD1vbB(1384818230 ^ 1386130698));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(1415024523 ^ 1413711087), bv.ajj.tE1kD1vbB(896650702 ^ 895862370));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(-1603629743 >> 3 ^ -199665030), bv.ajj.tE1kD1vbB(1214245027 << 2 ^ 560705178));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(791952941 ^ 790639133), bv.ajj.tE1kD1vbB(1123279486 >> 3 ^ 139096259));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(-1485152368 ^ -1485941976), bv.ajj.tE1kD1vbB(164329923 ^ 165639377));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(1970562279 ^ 1969252809), bv.ajj.tE1kD1vbB(-100347620 << 5 ^ 1083059956));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(unchecked(1584190542 + -2041780242) ^ -458378844), bv.ajj.tE1kD1vbB(-232033548 ^ -56706886 ^ 245483410));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(unchecked(598809331 + -1083556435) ^ -485534374), bv.ajj.tE1kD1vbB(834744009 ^ 836051081));
				// << 1 doubles the value, and 112865589 is small enough that doubling stays within
				// int range with no sign change.
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(-1522168350 ^ -1521384558), bv.ajj.tE1kD1vbB(112865589 << 1 ^ 224423134));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(-1127559149 ^ -1111617199 ^ 23121846), bv.ajj.tE1kD1vbB(784771252 ^ 785557390));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(-513145369 >> 6 ^ -7231637), bv.ajj.tE1kD1vbB(-1253007126 ^ -1253789910));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(-232033548 ^ -56706886 ^ 245488202), bv.ajj.tE1kD1vbB(unchecked(1736209910 + 1990835607) ^ -567139385));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(-1391946383 ^ -1390640013), bv.ajj.tE1kD1vbB(791952941 ^ 790638443));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(-673881063 << 4 ^ 2101497932), bv.ajj.tE1kD1vbB(unchecked(1799940252 - 291367419) ^ 1509878915));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(1810330776 << 5 ^ 2096791908), bv.ajj.tE1kD1vbB(-1321574585 << 4 ^ 330426072));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(1415024523 ^ 1413717331), bv.ajj.tE1kD1vbB(1384818230 ^ 1385025814));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(603723631 << 2 ^ -1880863074), bv.ajj.tE1kD1vbB(~1006863667 ^ -1008178778));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(-2119370360 ^ -2118587652), bv.ajj.tE1kD1vbB(unchecked(-1173338027 + 2086338492) ^ 912487395));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(368756450 >> 3 ^ 44780386), bv.ajj.tE1kD1vbB(-1127559149 ^ -1111617199 ^ 24968544));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(1714229692 ^ 1715013050), bv.ajj.tE1kD1vbB(-1732173153 << 3 ^ -973002582));
				unchecked
				{
					FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(-(805057894) ^ -803742006), bv.ajj.tE1kD1vbB(-(805057894) ^ -804522470));
				}
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(590435108 ^ -334067700 ^ -818688080), bv.ajj.tE1kD1vbB(-480441820 ^ -481747258));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(unchecked(-(-1494326397)) ^ 1493535085), bv.ajj.tE1kD1vbB(-1621883889 ^ 581786426 ^ -1108522387));
				unchecked
				{
					FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(1584190542 + -2041780242 ^ -458380880), bv.ajj.tE1kD1vbB(-555537758 - -344161635 ^ -210584109));
				}
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(unchecked(1899725736 - -630254132) ^ -1764198354), bv.ajj.tE1kD1vbB(-572737316 << 4 ^ -573039114));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(unchecked(267282873 + 157485802) ^ 423977625), bv.ajj.tE1kD1vbB(-572737316 << 4 ^ -573858070));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(unchecked(-(-72006433)) ^ 73313703), bv.ajj.tE1kD1vbB(-1549677808 ^ -1548585576));
				unchecked
				{
					FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(-811404927 - -1184974598 ^ 374353495), bv.ajj.tE1kD1vbB(-555537758 - -344161635 ^ -211215461));
				}
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(1214245027 << 2 ^ 560706960), bv.ajj.tE1kD1vbB(unchecked(-338792315 - 1751041388) ^ -2090734055));
				unchecked
				{
					// Here -1179424211 + -1439942225 in the value drops below int.MinValue and
					// wraps, while -301293704 + -381425173 in the key stays in range.
					FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(-301293704 + -381425173 ^ -681927163), bv.ajj.tE1kD1vbB(-1179424211 + -1439942225 ^ 1675621666));
				}
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(-1639008251 << 6 ^ -1816520974), bv.ajj.tE1kD1vbB(-1522168350 ^ -1522455172));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(unchecked(1217789448 - -864873158) ^ 2083979058), bv.ajj.tE1kD1vbB(1384818230 ^ 1385809712));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(-235736382 ^ -236524918), bv.ajj.tE1kD1vbB(1576631450 >> 4 ^ 97318547));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(1017330724 ^ 1018635446), bv.ajj.tE1kD1vbB(1214245027 << 2 ^ 561216186));
				// Lookups never depend on the sequence of these Add calls. Dictionary enumeration
				// order is not guaranteed either, so no code should rely on formTexts listing its
				// pairs in this order.
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(unchecked(1899725736 - -630254132) ^ -1764199166), bv.ajj.tE1kD1vbB(57449470 ^ 58229462));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(unchecked(-(-169260964)) ^ 167947928), bv.ajj.tE1kD1vbB(~-688718323 ^ 689510522));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(-825697843 >> 3 ^ -104004963), bv.ajj.tE1kD1vbB(unchecked(-2113494886 + 1348156814) ^ -764033082));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(1484074736 ^ 1482765558), bv.ajj.tE1kD1vbB(unchecked(-(805057894)) ^ -805300530));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(unchecked(-(525581976)) ^ -524788934), bv.ajj.tE1kD1vbB(1384818230 ^ 1386134698));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(1826026672 ^ 1824714270), bv.ajj.tE1kD1vbB(896650702 ^ 896658148));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(1826026672 ^ 1824714314), bv.ajj.tE1kD1vbB(unchecked(-(-1494326397)) ^ 1494244477));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(-2063618334 ^ -2064927322), bv.ajj.tE1kD1vbB(unchecked(-811404927 - -1184974598) ^ 373714677));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(1163703703 ^ 1162391047), bv.ajj.tE1kD1vbB(-1522168350 ^ -1522428386));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(-1753100291 ^ -1751788505), bv.ajj.tE1kD1vbB(1826026672 ^ 1825657724));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(-673881063 << 4 ^ 2101501366), bv.ajj.tE1kD1vbB(unchecked(-(525581976)) ^ -525604506));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(unchecked(-338792315 - 1751041388) ^ -2089044119), bv.ajj.tE1kD1vbB(-384280483 ^ -385150575));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(-1361941312 ^ -1362726788), bv.ajj.tE1kD1vbB(-542864607 >> 3 ^ -68691074));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(unchecked(761553650 - 2051195075) ^ -1288323287), bv.ajj.tE1kD1vbB(-825697843 >> 3 ^ -103251081));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(-1753100291 ^ -1751788881), bv.ajj.tE1kD1vbB(2086189940 ^ 2085351936));
				unchecked
				{
					FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(-(525581976) ^ -524788492), bv.ajj.tE1kD1vbB(-(-1574807925) ^ 1574657367));
				}
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(unchecked(1694578987 + 645036538) ^ -1956139315), bv.ajj.tE1kD1vbB(~1006863667 ^ -1006989678));
				unchecked
				{
					// 1519087477 - -1524264022 adds two large positives and passes int.MaxValue,
					// so the key operand relies on the enclosing block to wrap.
					FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(1519087477 - -1524264022 ^ -1250834951), bv.ajj.tE1kD1vbB(-(-1574807925) ^ 1573500683));
				}
				unchecked
				{
					FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(-(-1574807925) ^ 1573500925), bv.ajj.tE1kD1vbB(1899725736 - -630254132 ^ -1764199666));
				}
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(1214245027 << 2 ^ 560708690), bv.ajj.tE1kD1vbB(1384818230 ^ 1386133788));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(2001257685 ^ 2002574307), bv.ajj.tE1kD1vbB(-1361941312 ^ -1362726080));
				// -103055935 >> 1 halves a negative odd number toward negative infinity. The low
				// bit is dropped and the result stays negative.
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(-103055935 >> 1 ^ -50749074), bv.ajj.tE1kD1vbB(791952941 ^ 792258075));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(638094120 << 3 ^ 810567322), bv.ajj.tE1kD1vbB(-407308164 ^ -408100524));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(unchecked(-(-72006433)) ^ 73308933), bv.ajj.tE1kD1vbB(301951573 << 5 ^ 1073662604));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(-480494090 ^ -481813114), bv.ajj.tE1kD1vbB(1163703703 ^ 1162818933));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(-103055935 >> 1 ^ -50749862), bv.ajj.tE1kD1vbB(-618471139 ^ -617521029));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(-1658829411 ^ -1657510757), bv.ajj.tE1kD1vbB(unchecked(-(1536875249)) ^ -1535728421));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(138115654 ^ 137321238), bv.ajj.tE1kD1vbB(-1681582116 ^ -1680436022));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(unchecked(-(596274364)) ^ -597577000), bv.ajj.tE1kD1vbB(1576631450 >> 4 ^ 97260651));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(757968624 ^ 758746902), bv.ajj.tE1kD1vbB(unchecked(-137019360 + -1898327523) ^ -2036278471));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(-1460172869 << 3 ^ 1202200554), bv.ajj.tE1kD1vbB(886195031 ^ 886934263));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(849007752 ^ 848230132), bv.ajj.tE1kD1vbB(1261907622 >> 6 ^ 20512370));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(955612057 ^ 954292559), bv.ajj.tE1kD1vbB(unchecked(1217789448 - -864873158) ^ 2083180796));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(-685306186 ^ -2068419792 ^ 1401243302), bv.ajj.tE1kD1vbB(-480494090 ^ -480356412));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(-825697843 >> 3 ^ -103991211), bv.ajj.tE1kD1vbB(unchecked(-(596274364)) ^ -596117186));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(1261907622 >> 6 ^ 20512524), bv.ajj.tE1kD1vbB(-1621883889 ^ 581786426 ^ -1107610115));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(1714443969 ^ -1988125224 ^ -279187685), bv.ajj.tE1kD1vbB(-1395676576 >> 1 ^ -697975260));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(791952941 ^ 790633057), bv.ajj.tE1kD1vbB(unchecked(-(-1574807925)) ^ 1573490157));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(138115654 ^ 137322170), bv.ajj.tE1kD1vbB(20027011 ^ -45226763 ^ -60270800));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(unchecked(-1179424211 + -1439942225) ^ 1674282610), bv.ajj.tE1kD1vbB(886195031 ^ 885417645));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(1958162270 >> 1 ^ 978301389), bv.ajj.tE1kD1vbB(unchecked(1899725736 - -630254132) ^ -1764209808));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(-1755728575 ^ -1756523945), bv.ajj.tE1kD1vbB(unchecked(-(805057894)) ^ -803738120));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(-1549677808 ^ -1548358466), bv.ajj.tE1kD1vbB(unchecked(-555537758 - -344161635) ^ -210595843));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(638094120 << 3 ^ 810578180), bv.ajj.tE1kD1vbB(-1361941312 ^ -1361941862));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(1810330776 << 5 ^ 2096806800), bv.ajj.tE1kD1vbB(~-688718323 ^ 689514792));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(1334791235 ^ 1335583907), bv.ajj.tE1kD1vbB(2001257685 ^ 2002578937));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(-1753100291 ^ -1751783759), bv.ajj.tE1kD1vbB(-513145369 >> 6 ^ -6934597));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(1334791235 ^ 1335584213), bv.ajj.tE1kD1vbB(791952941 ^ 791132435));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(unchecked(-2113494886 + 1348156814) ^ -764020790), bv.ajj.tE1kD1vbB(834744009 ^ 835889509));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(-673881063 << 4 ^ 2101504956), bv.ajj.tE1kD1vbB(-640206263 ^ -641527759));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(1384818230 ^ 1386122542), bv.ajj.tE1kD1vbB(-92476199 ^ -93796421));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(-1755728575 ^ -1756520823), bv.ajj.tE1kD1vbB(1958162270 >> 1 ^ 978303931));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(2001257685 ^ 2002577645), bv.ajj.tE1kD1vbB(unchecked(1799940252 - 291367419) ^ 1509521279));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(-1321574585 << 4 ^ 330422514), bv.ajj.tE1kD1vbB(unchecked(1217789448 - -864873158) ^ 2083611264));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(1138168209 >> 6 ^ 18575496), bv.ajj.tE1kD1vbB(-1624486835 ^ -1623210361));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(-1361941312 ^ -1362738728), bv.ajj.tE1kD1vbB(-232033548 ^ -56706886 ^ 245776666));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(unchecked(-(-169260964)) ^ 167942848), bv.ajj.tE1kD1vbB(1216118423 >> 6 ^ 20085332));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(240627106 ^ 239304716), bv.ajj.tE1kD1vbB(769030715 ^ 767711169));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(-390272926 ^ -391592380), bv.ajj.tE1kD1vbB(unchecked(-2113494886 + 1348156814) ^ -764259678));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(unchecked(-(1097170182)) ^ -1097945974), bv.ajj.tE1kD1vbB(1216118423 >> 6 ^ 20090528));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(-1547446362 ^ -1546127078), bv.ajj.tE1kD1vbB(1138168209 >> 6 ^ 18665736));
				unchecked
				{
					// Both sums overflow here: 1099869542 + 1906971231 in the key and 1903431640 +
					// 1395131897 in the value each pass int.MaxValue and wrap inside the block.
					FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(1099869542 + 1906971231 ^ -1288924989), bv.ajj.tE1kD1vbB(1903431640 + 1395131897 ^ -997705085));
				}
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(592191197 ^ 592982457), bv.ajj.tE1kD1vbB(2102383723 ^ 2103180229));
				unchecked
				{
					FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(-1179424211 + -1439942225 ^ 1674284128), bv.ajj.tE1kD1vbB(-(-169260964) ^ 168114710));
				}
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(unchecked(-2113494886 + 1348156814) ^ -764023264), bv.ajj.tE1kD1vbB(-1391946383 ^ -1390732459));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(1123279486 >> 3 ^ 139086877), bv.ajj.tE1kD1vbB(-1395676576 >> 1 ^ -697047634));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(102178807 ^ 100871989), bv.ajj.tE1kD1vbB(57449470 ^ 58239730));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(-1639008251 << 6 ^ -1816514448), bv.ajj.tE1kD1vbB(1484074736 ^ 1482760076));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(834744009 ^ 836050773), bv.ajj.tE1kD1vbB(-92476199 ^ -93790913));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(-655458288 ^ -654659054), bv.ajj.tE1kD1vbB(-1658829411 ^ -1657505837));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(1078490029 << 6 ^ 302569784), bv.ajj.tE1kD1vbB(791952941 ^ 790629615));
				// The value reuses the sum 1099869542 + 1906971231 from a key in the block above,
				// but a different XOR literal gives bv.ajj.tE1kD1vbB a different argument.
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(-407308164 ^ -408106340), bv.ajj.tE1kD1vbB(unchecked(1099869542 + 1906971231) ^ -1288925975));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(757968624 ^ 758750648), bv.ajj.tE1kD1vbB(-825697843 >> 3 ^ -103995221));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(1503303668 ^ 1502520396), bv.ajj.tE1kD1vbB(-176059267 << 3 ^ -1407690772));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(784771252 ^ 785554576), bv.ajj.tE1kD1vbB(849007752 ^ 848407714));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(766298353 ^ 767098015), bv.ajj.tE1kD1vbB(-1391946383 ^ -1390632501));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(-176059267 << 3 ^ -1407690970), bv.ajj.tE1kD1vbB(-1391946383 ^ -1390632855));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(unchecked(761553650 - 2051195075) ^ -1288333567), bv.ajj.tE1kD1vbB(-655458288 ^ -654658198));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(2086189940 ^ 2085392122), bv.ajj.tE1kD1vbB(-480441820 ^ -481738756));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(-1361941312 ^ -1362732756), bv.ajj.tE1kD1vbB(-480441820 ^ -481211906));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(1576631450 >> 4 ^ 97231345), bv.ajj.tE1kD1vbB(-1460172869 << 3 ^ 1203423622));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(unchecked(-(805057894)) ^ -803734504), bv.ajj.tE1kD1vbB(886195031 ^ 886966737));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(unchecked(-(-1574807925)) ^ 1573494715), bv.ajj.tE1kD1vbB(1515596595 ^ 129796115 ^ 1575414254));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(-480494090 ^ -481817874), bv.ajj.tE1kD1vbB(~92743403 ^ -93628542));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(-572737316 << 4 ^ -572540252), bv.ajj.tE1kD1vbB(-2119370360 ^ -2118158466));
				// All keys and texts stay referenced by the static field for the life of the
				// application domain. Nothing here removes or expires entries.
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(unchecked(-(-72006433)) ^ 73305231), bv.ajj.tE1kD1vbB(2107136034 ^ 2107419484));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(-370388556 ^ -369596850), bv.ajj.tE1kD1vbB(unchecked(1584190542 + -2041780242) ^ -457355276));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(unchecked(-2113494886 + 1348156814) ^ -764025236), bv.ajj.tE1kD1vbB(955612057 ^ 954286857));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(-100347620 << 5 ^ 1083054884), bv.ajj.tE1kD1vbB(-1391946383 ^ -1390738105));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(896650702 ^ 895874336), bv.ajj.tE1kD1vbB(-92476199 ^ -93375585));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(757968624 ^ 758749130), bv.ajj.tE1kD1vbB(1065419940 << 5 ^ -264983292));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(784771252 ^ 785551662), bv.ajj.tE1kD1vbB(769030715 ^ 767941157));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(-1321574585 << 4 ^ 330419606), bv.ajj.tE1kD1vbB(1123279486 >> 3 ^ 139320515));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(~-688718323 ^ 689519554), bv.ajj.tE1kD1vbB(102178807 ^ 100974345));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(unchecked(-338792315 - 1751041388) ^ -2089053851), bv.ajj.tE1kD1vbB(-1290911907 ^ -1289904591));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(-2063618334 ^ -2064935900), bv.ajj.tE1kD1vbB(unchecked(1736209910 + 1990835607) ^ -567927563));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(-340941255 ^ -340157141), bv.ajj.tE1kD1vbB(1216118423 >> 6 ^ 19086440));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(unchecked(-2113494886 + 1348156814) ^ -764025484), bv.ajj.tE1kD1vbB(1017330724 ^ 1018208804));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(-1485152368 ^ -1485937608), bv.ajj.tE1kD1vbB(unchecked(-(1097170182)) ^ -1097398868));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(-1391946383 ^ -1390629245), bv.ajj.tE1kD1vbB(1384818230 ^ 1386125832));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(-1321574585 << 4 ^ 330418232), bv.ajj.tE1kD1vbB(1515596595 ^ 129796115 ^ 1576968114));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(1065419940 << 5 ^ -264984540), bv.ajj.tE1kD1vbB(-1485152368 ^ -1485937824));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(1866453575 ^ 1865150273), bv.ajj.tE1kD1vbB(1970562279 ^ 1969248695));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(240627106 ^ 239308998), bv.ajj.tE1kD1vbB(2107136034 ^ 2106353042));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(-1753100291 ^ -1751780807), bv.ajj.tE1kD1vbB(-1547446362 ^ -1546131032));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(1078490029 << 6 ^ 302568804), bv.ajj.tE1kD1vbB(2086189940 ^ 2085300508));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(unchecked(-(-326180897)) ^ 325394001), bv.ajj.tE1kD1vbB(-100347620 << 5 ^ 1082765682));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(-176059267 << 3 ^ -1407689390), bv.ajj.tE1kD1vbB(unchecked(-2113494886 + 1348156814) ^ -764026578));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(-1621883889 ^ 581786426 ^ -1108516819), bv.ajj.tE1kD1vbB(1163703703 ^ 1162382069));
				unchecked
				{
					FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(1584190542 + -2041780242 ^ -458390706), bv.ajj.tE1kD1vbB(-2113494886 + 1348156814 ^ -764847556));
				}
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(1138168209 >> 6 ^ 18572280), bv.ajj.tE1kD1vbB(unchecked(-2103011673 - -1531974587) ^ -572178932));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(164329923 ^ 165624267), bv.ajj.tE1kD1vbB(1826026672 ^ 1824699620));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(-1621883889 ^ 581786426 ^ -1108533429), bv.ajj.tE1kD1vbB(-1522168350 ^ -1520967748));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(301951573 << 5 ^ 1073285736), bv.ajj.tE1kD1vbB(-480494090 ^ -480506912));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(~92743403 ^ -93546496), bv.ajj.tE1kD1vbB(-1485152368 ^ -1485149818));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(unchecked(-1179424211 + -1439942225) ^ 1674306178), bv.ajj.tE1kD1vbB(-1485152368 ^ -1485955538));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(unchecked(-137019360 + -1898327523) ^ -2034543649), bv.ajj.tE1kD1vbB(1415024523 ^ 1413729739));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(240627106 ^ 239333368), bv.ajj.tE1kD1vbB(-1732173153 << 3 ^ -971155902));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(-1391946383 ^ -1390618745), bv.ajj.tE1kD1vbB(-2119370360 ^ -2118599972));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(-103055935 >> 1 ^ -50725530), bv.ajj.tE1kD1vbB(2086189940 ^ 2085419154));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(unchecked(-2103011673 - -1531974587) ^ -572330382), bv.ajj.tE1kD1vbB(-1658829411 ^ -1657536013));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(1065419940 << 5 ^ -264974320), bv.ajj.tE1kD1vbB(102178807 ^ 100883207));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(-618471139 ^ -617176059), bv.ajj.tE1kD1vbB(-176059267 << 3 ^ -1407703394));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(164329923 ^ 165624921), bv.ajj.tE1kD1vbB(1367462090 ^ 1368757552));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(592191197 ^ 592992487), bv.ajj.tE1kD1vbB(unchecked(-137019360 + -1898327523) ^ -2034543451));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(2086189940 ^ 2085420448), bv.ajj.tE1kD1vbB(-542864607 >> 3 ^ -68734598));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(-1658829411 ^ -1657535831), bv.ajj.tE1kD1vbB(-1409005705 ^ -1407719429));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(-655458288 ^ -654653566), bv.ajj.tE1kD1vbB(unchecked(-(-1494326397)) ^ 1494474491));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(-1395676576 >> 1 ^ -697068862), bv.ajj.tE1kD1vbB(1078490029 << 6 ^ 304061634));
				unchecked
				{
					FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(598809331 + -1083556435 ^ -485551888), bv.ajj.tE1kD1vbB(1799940252 - 291367419 ^ 1508713271));
				}
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(-1395676576 >> 1 ^ -697066112), bv.ajj.tE1kD1vbB(301951573 << 5 ^ 1072338800));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(849007752 ^ 848207238), bv.ajj.tE1kD1vbB(896650702 ^ 897453708));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(unchecked(1903431640 + 1395131897) ^ -997696371), bv.ajj.tE1kD1vbB(590435108 ^ -334067700 ^ -819455822));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(766298353 ^ 767066457), bv.ajj.tE1kD1vbB(1123279486 >> 3 ^ 140423805));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(1078490029 << 6 ^ 302555830), bv.ajj.tE1kD1vbB(2086189940 ^ 2086239008));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(unchecked(-2113494886 + 1348156814) ^ -764046230), bv.ajj.tE1kD1vbB(1576631450 >> 4 ^ 98439047));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(-1361941312 ^ -1362745776), bv.ajj.tE1kD1vbB(886195031 ^ 886175807));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(-685306186 ^ -2068419792 ^ 1401237338), bv.ajj.tE1kD1vbB(1970562279 ^ 1970578203));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(80464608 ^ 81756618), bv.ajj.tE1kD1vbB(-480494090 ^ -480357358));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(1810330776 << 5 ^ 2096814198), bv.ajj.tE1kD1vbB(102178807 ^ 100970503));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(unchecked(-(1097170182)) ^ -1097938628), bv.ajj.tE1kD1vbB(1163703703 ^ 1162806747));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(unchecked(1799940252 - 291367419) ^ 1509864117), bv.ajj.tE1kD1vbB(~92743403 ^ -93547152));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(-553394129 ^ -552096603), bv.ajj.tE1kD1vbB(unchecked(2055481476 - 60918629) ^ 1995887047));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(unchecked(-137019360 + -1898327523) ^ -2034540855), bv.ajj.tE1kD1vbB(107471329 ^ 2002015426 ^ 1898444903));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(2102383723 ^ 2103154997), bv.ajj.tE1kD1vbB(1163703703 ^ 1162410043));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(~92743403 ^ -93547316), bv.ajj.tE1kD1vbB(-1755728575 ^ -1756497047));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(-1982731255 ^ -1983536585), bv.ajj.tE1kD1vbB(592191197 ^ 592353959));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(784771252 ^ 785573432), bv.ajj.tE1kD1vbB(107471329 ^ 2002015426 ^ 1898445823));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(-1395676576 >> 1 ^ -697066958), bv.ajj.tE1kD1vbB(~1263060976 ^ -1264355489));
				// If an earlier Add had thrown, lookups for pairs near the end of this list would
				// return the empty fallback and log errors instead of returning their stored text.
				// That makes these pairs a quick check that the build ran to completion.
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(1503303668 ^ 1502533764), bv.ajj.tE1kD1vbB(-2063618334 ^ -2064916190));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(1384818230 ^ 1386146286), bv.ajj.tE1kD1vbB(1484074736 ^ 1482784470));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(-572737316 << 4 ^ -572531204), bv.ajj.tE1kD1vbB(unchecked(-1173338027 + 2086338492) ^ 913897981));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(-1753100291 ^ -1751801999), bv.ajj.tE1kD1vbB(1484074736 ^ 1483119784));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(1576631450 >> 4 ^ 97240851), bv.ajj.tE1kD1vbB(107471329 ^ 2002015426 ^ 1898439689));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(-553394129 ^ -552095379), bv.ajj.tE1kD1vbB(301951573 << 5 ^ 1073290032));
				unchecked
				{
					FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(-2103011673 - -1531974587 ^ -572326964), bv.ajj.tE1kD1vbB(-(-326180897) ^ 325227429));
				}
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(-618471139 ^ -617172765), bv.ajj.tE1kD1vbB(112865589 << 1 ^ 224907650));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(2107136034 ^ 2106329710), bv.ajj.tE1kD1vbB(-1658829411 ^ -1657530623));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(-1982731255 ^ -1983529289), bv.ajj.tE1kD1vbB(-1321574585 << 4 ^ 330432332));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(473488126 ^ 472680946), bv.ajj.tE1kD1vbB(unchecked(-(1536875249)) ^ -1536068013));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(-176059267 << 3 ^ -1407700834), bv.ajj.tE1kD1vbB(-1321574585 << 4 ^ 330409908));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(-100347620 << 5 ^ 1083076706), bv.ajj.tE1kD1vbB(~92743403 ^ -93623282));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(-513145369 >> 6 ^ -7209947), bv.ajj.tE1kD1vbB(unchecked(-(-1494326397)) ^ 1493551357));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(-1409005705 ^ -1408232469), bv.ajj.tE1kD1vbB(-480494090 ^ -481793766));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(301951573 << 5 ^ 1073291190), bv.ajj.tE1kD1vbB(unchecked(1736209910 + 1990835607) ^ -567122199));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(-1549677808 ^ -1548378516), bv.ajj.tE1kD1vbB(1484074736 ^ 1482783548));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(603723631 << 2 ^ -1880881078), bv.ajj.tE1kD1vbB(-1681582116 ^ -1680785000));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(-1485152368 ^ -1485960706), bv.ajj.tE1kD1vbB(unchecked(-(-1574807925)) ^ 1573519307));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(unchecked(-301293704 + -381425173) ^ -681910397), bv.ajj.tE1kD1vbB(1384818230 ^ 1386148120));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(unchecked(1584190542 + -2041780242) ^ -458364052), bv.ajj.tE1kD1vbB(351238485 ^ 352005877));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(-513145369 >> 6 ^ -7209005), bv.ajj.tE1kD1vbB(unchecked(546448557 + -294591704) ^ 253168579));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(1484074736 ^ 1482782434), bv.ajj.tE1kD1vbB(766298353 ^ 765688687));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(-100347620 << 5 ^ 1083079650), bv.ajj.tE1kD1vbB(-572737316 << 4 ^ -574240576));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(-825697843 >> 3 ^ -103988343), bv.ajj.tE1kD1vbB(-825697843 >> 3 ^ -103199289));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(unchecked(1584190542 + -2041780242) ^ -458365636), bv.ajj.tE1kD1vbB(-1395676576 >> 1 ^ -698124882));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(-2063618334 ^ -2064910420), bv.ajj.tE1kD1vbB(unchecked(-301293704 + -381425173) ^ -682689915));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(1810330776 << 5 ^ 2096810654), bv.ajj.tE1kD1vbB(1190242219 ^ 1190518611));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(unchecked(-(473256990)) ^ -471928306), bv.ajj.tE1kD1vbB(592191197 ^ 591781849));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(-1621883889 ^ 581786426 ^ -1108540151), bv.ajj.tE1kD1vbB(-390272926 ^ -391159936));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(-1547446362 ^ -1546154708), bv.ajj.tE1kD1vbB(592191197 ^ 592987137));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(-1253007126 ^ -1253770294), bv.ajj.tE1kD1vbB(590435108 ^ -334067700 ^ -818708392));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(1810330776 << 5 ^ 2096810156), bv.ajj.tE1kD1vbB(-850146419 ^ -850928037));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(-407308164 ^ -408116350), bv.ajj.tE1kD1vbB(-370388556 ^ -369619462));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(1334791235 ^ 1335562285), bv.ajj.tE1kD1vbB(896650702 ^ 895848718));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(1714443969 ^ -1988125224 ^ -279210043), bv.ajj.tE1kD1vbB(-1395676576 >> 1 ^ -697071588));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(unchecked(267282873 + 157485802) ^ 423963113), bv.ajj.tE1kD1vbB(-1755728575 ^ -1756501795));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(1367462090 ^ 1368755572), bv.ajj.tE1kD1vbB(unchecked(-1173338027 + 2086338492) ^ 914298399));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(~1263060976 ^ -1264359899), bv.ajj.tE1kD1vbB(unchecked(761553650 - 2051195075) ^ -1288307629));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(unchecked(470801473 + 1990329690) ^ -1834631369), bv.ajj.tE1kD1vbB(240627106 ^ 239334238));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(unchecked(-(-1574807925)) ^ 1573516889), bv.ajj.tE1kD1vbB(~1006863667 ^ -1006779352));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(unchecked(1519087477 - -1524264022) ^ -1250851659), bv.ajj.tE1kD1vbB(-384280483 ^ -384178349));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(-2119370360 ^ -2118605242), bv.ajj.tE1kD1vbB(-1603629743 >> 3 ^ -199667756));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(2102383723 ^ 2103161931), bv.ajj.tE1kD1vbB(769030715 ^ 767714537));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(1065419940 << 5 ^ -264964880), bv.ajj.tE1kD1vbB(-92476199 ^ -93358377));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(-1753100291 ^ -1751797953), bv.ajj.tE1kD1vbB(-1409005705 ^ -1407722199));
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(57449470 ^ 58260204), bv.ajj.tE1kD1vbB(unchecked(470801473 + 1990329690) ^ -1834647297));
				// Last pair in the list. If an earlier key had repeated, control would have left
				// the list before reaching this line.
				FormTextLocalizer.formTexts.Add(bv.ajj.tE1kD1vbB(1515596595 ^ 129796115 ^ 1576977084), bv.ajj.tE1kD1vbB(-1639008251 << 6 ^ -1816502100));
			}
			catch (Exception ex)
			{
				// Catches failures from any Add or from bv.ajj.tE1kD1vbB. The pairs added so far
				// remain and the static constructor then finishes normally, so lookups succeed for
				// those pairs and fall back to an empty string for the rest.
				Common.ServerLogger.ServerLogger.Instance.LogError(ex, new object[0]);
			}
		}

		/// <summary>
		/// Written during type initialization and read by ArabizingFormText. It is internal and not
		/// readonly, so other code in the assembly can read it or replace it. A Dictionary supports
		/// many concurrent readers only while no thread is modifying it.
		/// </summary>
		internal static Dictionary<string, string> formTexts;

		/// <summary>
		/// Creating an instance first triggers the static constructor if it has not run yet, so the
		/// table exists before this body starts. The instance itself holds nothing.
		/// </summary>
		public FormTextLocalizer()
		{
			// Makes the same bw.ajz.adtl call as the static constructor, once for each instance
			// created.
			bw.ajz.adtl();
		}
	}
}
