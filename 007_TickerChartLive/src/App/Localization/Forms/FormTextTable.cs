/*
 * Builds a static lookup table of form texts once per application domain and answers lookups from
 * it. The static constructor first calls ModuleBootstrap.AppBootstrap.adtl and then InitFormsText.
 * InitFormsText creates FormTexts and fills it with one entry per Add call: each key and each
 * value is the string that ResponseText.StringDecoder.tE1kD1vbB returns for a compile-time
 * constant int. ArabizingFormText builds a key from GlobalFlags.ApplicationLanguageString, two
 * more strings from that same method, the form name and the text id, and reads FormTexts with it.
 * Failures inside the try blocks go to ServerLogger.Instance.LogError and are not rethrown, so a
 * missing text comes back as an empty string plus a log entry.
 */
using System;
using System.Collections.Generic;
using Common;
using Common.ServerLogger;

namespace App.Localization.Forms
{
	/// <summary>
	/// Provides arabization for the forms in localized versions of the application.
	/// </summary>
	internal class FormTextTable
	{
        /// <summary>
        /// Instance constructor. The class keeps no per-object state, so creating an object only
        /// runs the call below; ArabizingFormText is static and needs no instance. If the static
        /// constructor has not run yet, C# runs it before this body, so that first construction
        /// calls ModuleBootstrap.AppBootstrap.adtl twice, once from the static constructor and once
        /// here. Later constructions call it once each.
        /// </summary>
        public FormTextTable()
		{
            // This call is outside any try block. An exception from it reaches the code that wrote
            // new FormTextTable(), and the half-built object is never returned.
            ModuleBootstrap.AppBootstrap.adtl();
		}

		/// <summary>
		/// Holds the form texts, keyed by language, form name and text id.
		/// </summary>
        internal static Dictionary<string, string> FormTexts;

		/// <summary>
		/// Static constructor. The runtime runs it once, before the first instance is created and
		/// before any static member such as FormTexts or ArabizingFormText is first used, and it
		/// holds other threads that touch the type until it returns. A lookup therefore never sees
		/// a table that is still being filled; it sees the complete table, or the part that was
		/// added before a failure stopped the fill.
		/// </summary>
		static FormTextTable()
		{
            // This call comes before the try, so an exception from it is not logged here and
            // escapes the static constructor. The runtime then wraps it in a
            // TypeInitializationException and throws that on this use and on every later use of
            // the type in the same application domain. InitFormsText is never reached in that
            // case, so FormTexts stays null.
            ModuleBootstrap.AppBootstrap.adtl();
			// InitFormsText catches its own exceptions, so this handler only receives what escapes
			// from that method. Given its body, that can only come from the LogError call inside
			// its own catch block.
			try
            {
				// Fills the form text table.
				InitFormsText();
			}
            catch (Exception localException)
			{
				// Logging instead of rethrowing keeps the type usable after a failed fill.
				// FormTexts is left null or partly filled. ArabizingFormText then returns an empty
				// string for each text it cannot find, and no TypeInitializationException is
				// raised for the whole class.
				ServerLogger.Instance.LogError(localException);
			}
		}



		/// <summary>
		/// Returns the text of a form for the current application language.
		/// </summary>
        internal static string ArabizingFormText(string frm, int textID)
		{
			// The try turns every lookup failure into the empty result at the end. A key that is
			// not in the table makes the Dictionary indexer throw KeyNotFoundException, and a
			// FormTexts that is still null throws NullReferenceException. Both go to the catch
			// below and never reach the form that asked for the text.
			try
            {
                // The key is joined in five parts, in this order: the current
                // GlobalFlags.ApplicationLanguageString, the string returned for the first
                // constant, frm, the string returned for the second constant, and textID as text
                // from ConversionUtils.ToString. The language is read on every call, so a language
                // change affects the next lookup without rebuilding the table. String
                // concatenation treats a null part as empty, so a null frm still produces a key,
                // with nothing between the two returned strings. The join must give exactly the
                // text of a stored key, because the dictionary compares keys as whole strings.
                return FormTexts[GlobalFlags.ApplicationLanguageString + ResponseText.StringDecoder.tE1kD1vbB(757968624 ^ 757972970) + frm + ResponseText.StringDecoder.tE1kD1vbB(1390301532 ^ 1390297158) + ConversionUtils.ToString(textID)];
			}
            catch (Exception localException)
			{
				// Every failure is logged here, including the ordinary case of an id with no entry
				// for the current language. A form that asks for such an id again and again adds
				// one log entry per call.
				ServerLogger.Instance.LogError(localException);
			}

			// Only reached after the catch. Callers get an empty string both when the key is
			// missing and when the lookup threw. They cannot tell either case apart from an entry
			// whose stored text is itself empty.
			return "";
		}


		
		/// <summary>
		/// Creates the table and adds the entries one row at a time. It is private and called from
		/// the static constructor, so it runs once per application domain. Each call would replace
		/// the field with a new dictionary rather than add to the old one.
		/// </summary>
		private static void InitFormsText()
		{
			// One try covers the whole fill, so the first Add that throws ends the method. Entries
			// added before it stay in FormTexts, entries after it are never added, and the
			// exception goes to the catch at the end of the method.
			try
            {
                // The new dictionary is stored in the static field before any Add runs, so a fill
                // that stops early still leaves a partly filled dictionary, not null. It uses the
                // default string comparer, which is ordinal and case-sensitive. A lookup key must
                // therefore match a stored key character for character: a language string or form
                // name that differs only in letter case finds nothing.
                FormTexts = new Dictionary<string, string>();

                // Every row has this shape: two constant int expressions, each passed to
                // ResponseText.StringDecoder.tE1kD1vbB, with the first result as the key and the
                // second as the value. Dictionary.Add throws ArgumentException when the key is
                // already present and ArgumentNullException when it is null. So every key the rows
                // produce must be distinct and non-null, and a repeated key stops the fill at that
                // row. Values may repeat and are stored as returned.
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(784771252 ^ 786361746), ResponseText.StringDecoder.tE1kD1vbB(-1658829411 ^ -1657598405));
                // The unchecked(...) wrapper lets one operand wrap past the int range. Here
                // -2113494886 + 1348156814 = -765338072, which fits in int, so the wrapper leaves
                // the result unchanged. Because + binds more tightly than ^, the sum is formed
                // first and then XORed with -764243416.
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(1214245027 << 2 ^ 560457674), ResponseText.StringDecoder.tE1kD1vbB(unchecked(-2113494886 + 1348156814) ^ -764243416));
                // C# evaluates method arguments left to right, so in each row the key's call runs
                // before the value's call, and the rows run in source order. Both operands of ^
                // are int literals, so the compiler folds each XOR into a single int constant, and
                // no arithmetic on these literals happens at run time.
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(1384818230 ^ 1385358162), ResponseText.StringDecoder.tE1kD1vbB(-1732173153 << 3 ^ -971208640));
                // A chain such as a ^ b ^ c groups as (a ^ b) ^ c. XOR is associative and
                // commutative, so the grouping does not change the folded constant, and mixing
                // negative and positive literals is fine because ^ works on the 32-bit
                // two's-complement patterns.
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(590435108 ^ -334067700 ^ -817914196), ResponseText.StringDecoder.tE1kD1vbB(112865589 << 1 ^ 224526176));
                // unchecked(-1978999510 + 1210888160) gives -768111350, well inside the int range,
                // so no wrapping happens before the XOR with -768620344.
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-1624486835 ^ -1623979537), ResponseText.StringDecoder.tE1kD1vbB(unchecked(-1978999510 + 1210888160) ^ -768620344));
                // Here the wrapper changes the value. 1899725736 - -630254132 = 2529979868, which
                // is above int.MaxValue (2147483647), so it wraps to 2529979868 - 4294967296 =
                // -1764987428 before the XOR. A constant expression that overflows outside an
                // unchecked context is a compile-time error, so without the wrapper the build
                // fails; it would not quietly produce a different number.
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(955612057 ^ 955071899), ResponseText.StringDecoder.tE1kD1vbB(unchecked(1899725736 - -630254132) ^ -1764480994));
                // 1123279486 >> 3 divides by 8 and drops the remainder: 1123279486 / 8 =
                // 140409935.75, so 140409935 is XORed with 139063391.
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-407308164 ^ -408895908), ResponseText.StringDecoder.tE1kD1vbB(1123279486 >> 3 ^ 139063391));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-553394129 ^ -551836049), ResponseText.StringDecoder.tE1kD1vbB(-1391946383 ^ -1390470873));
                // Left shifts are never overflow-checked; bits moved past bit 31 are simply
                // dropped, so no unchecked wrapper is needed. 301951573 << 5 is 9662450336 in
                // exact arithmetic; keeping the low 32 bits removes 2 × 4294967296 and leaves
                // 1072515744, which is then XORed with 1073024254.
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(301951573 << 5 ^ 1073024254), ResponseText.StringDecoder.tE1kD1vbB(1367462090 ^ 1367993144));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(1384818230 ^ 1385357384), ResponseText.StringDecoder.tE1kD1vbB(301951573 << 5 ^ 1072002690));
                // For int, ~x equals -x - 1, so ~-688718323 is 688718322 and is then XORed with
                // 689260398. The value side uses a left shift: -176059267 << 3 = -1408474136,
                // which still fits, so no bits are lost there.
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(~-688718323 ^ 689260398), ResponseText.StringDecoder.tE1kD1vbB(-176059267 << 3 ^ -1408999494));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(1334791235 ^ 1335298815), ResponseText.StringDecoder.tE1kD1vbB(-640206263 ^ -639695159));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-850146419 ^ -850686633), ResponseText.StringDecoder.tE1kD1vbB(-1755728575 ^ -1756693363));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-1522168350 ^ -1520579816), ResponseText.StringDecoder.tE1kD1vbB(757968624 ^ 759096554));
                // A left shift can flip the sign. -1460172869 << 3 is -11681382952 in exact
                // arithmetic; adding 3 × 4294967296 brings it into 32 bits as 1203518936, a
                // positive number, and that becomes the XOR operand.
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(896650702 ^ 896109270), ResponseText.StringDecoder.tE1kD1vbB(-1460172869 << 3 ^ 1203611030));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(2086189940 ^ 2084633676), ResponseText.StringDecoder.tE1kD1vbB(-1253007126 ^ -1253840482));
                // An unchecked block applies to every expression inside it, including the bare
                // additions and subtractions that would otherwise each need their own
                // unchecked(...) wrapper.
                unchecked
                {
                    // Both parts of this row stay in range: -137019360 + -1898327523 =
                    // -2035346883, which is above int.MinValue (-2147483648), and -(596274364)
                    // cannot overflow. Negation only overflows for int.MinValue itself, so the
                    // block gives the same constants a checked context would.
                    FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-137019360 + -1898327523 ^ -2034805397), ResponseText.StringDecoder.tE1kD1vbB(-(596274364) ^ -596105022));
                }
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(164329923 ^ 164839093), ResponseText.StringDecoder.tE1kD1vbB(-1547446362 ^ -1546752910));
                // ~92743403 is -92743404 because ~x = -x - 1. On the value side,
                // unchecked(-(-326180897)) is 326180897, a plain positive constant; the wrapper
                // has nothing to wrap there.
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(~92743403 ^ -94331264), ResponseText.StringDecoder.tE1kD1vbB(unchecked(-(-326180897)) ^ 325582367));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(1190242219 ^ 1189732383), ResponseText.StringDecoder.tE1kD1vbB(-390272926 ^ -391420164));
                // On the value side, -1179424211 + -1439942225 = -2619366436, which is below
                // int.MinValue, so unchecked wraps it up by 4294967296 to 1675600860 before the
                // XOR with 1674124272.
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(766298353 ^ 766807843), ResponseText.StringDecoder.tE1kD1vbB(unchecked(-1179424211 + -1439942225) ^ 1674124272));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(1384818230 ^ 1385357762), ResponseText.StringDecoder.tE1kD1vbB(2107136034 ^ 2106354116));
                // >> on a negative int is an arithmetic shift that copies the sign bit in, so the
                // result rounds toward negative infinity. -1603629743 / 8 = -200453717.875, and
                // the shift gives -200453718, not -200453717.
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-1603629743 >> 3 ^ -199943746), ResponseText.StringDecoder.tE1kD1vbB(unchecked(-(-326180897)) ^ 325496691));
                unchecked
                {
                    // The value's sum in this block wraps: 1736209910 + 1990835607 = 3727045517,
                    // and subtracting 4294967296 gives -567921779, which is then XORed with
                    // -567147903. The surrounding unchecked block is what lets the compiler accept
                    // that constant.
                    FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-(473256990) ^ -472718380), ResponseText.StringDecoder.tE1kD1vbB(1736209910 + 1990835607 ^ -567147903));
                }
                // -1395676576 >> 1 is an exact halving, -697838288, because the low bit is zero;
                // no rounding happens in this shift.
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-1409005705 ^ -1407447263), ResponseText.StringDecoder.tE1kD1vbB(-1395676576 >> 1 ^ -697279858));
                // This key and the key two rows up both start from -1603629743 >> 3 = -200453718,
                // but they are XORed with different constants (-199943726 and -199943746), so the
                // method receives different ints. The row is accepted only if the returned string
                // differs from every key added before it.
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-1603629743 >> 3 ^ -199943726), ResponseText.StringDecoder.tE1kD1vbB(-640206263 ^ -641684923));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(1163703703 ^ 1162149135), ResponseText.StringDecoder.tE1kD1vbB(unchecked(-555537758 - -344161635) ^ -210759187));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-1658829411 ^ -1657271001), ResponseText.StringDecoder.tE1kD1vbB(unchecked(-2113494886 + 1348156814) ^ -763998548));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-1361941312 ^ -1362484198), ResponseText.StringDecoder.tE1kD1vbB(1384818230 ^ 1386034918));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(2086189940 ^ 2084631432), ResponseText.StringDecoder.tE1kD1vbB(-1621883889 ^ 581786426 ^ -1108423127));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(1390301532 ^ 1388714048), ResponseText.StringDecoder.tE1kD1vbB(20027011 ^ -45226763 ^ -60071868));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-685306186 ^ -2068419792 ^ 1401498808), ResponseText.StringDecoder.tE1kD1vbB(-640206263 ^ -641718049));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(~92743403 ^ -94334902), ResponseText.StringDecoder.tE1kD1vbB(unchecked(-811404927 - -1184974598) ^ 374552311));
                // 1261907622 >> 6 divides by 64: 64 × 19717306 = 1261907584 with 38 left over, so
                // the XOR operand is 19717306.
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(unchecked(1899725736 - -630254132) ^ -1764481956), ResponseText.StringDecoder.tE1kD1vbB(1261907622 >> 6 ^ 20524408));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(955612057 ^ 955068985), ResponseText.StringDecoder.tE1kD1vbB(unchecked(-(1097170182)) ^ -1097240500));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(1123279486 >> 3 ^ 138818957), ResponseText.StringDecoder.tE1kD1vbB(unchecked(761553650 - 2051195075) ^ -1289596707));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(2086189940 ^ 2084631190), ResponseText.StringDecoder.tE1kD1vbB(unchecked(2055481476 - 60918629) ^ 1995804461));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(791952941 ^ 791442473), ResponseText.StringDecoder.tE1kD1vbB(-1681582116 ^ -1680702106));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(766298353 ^ 766804693), ResponseText.StringDecoder.tE1kD1vbB(50855004 ^ 51514676));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(1261907622 >> 6 ^ 20223740), ResponseText.StringDecoder.tE1kD1vbB(57449470 ^ 58394826));
                // unchecked(546448557 + -294591704) = 251856853, which needs no wrapping. The
                // value uses 1078490029 << 6: the exact 69023361856 minus 16 × 4294967296 leaves
                // 303885120, because a shift keeps only the low 32 bits.
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(unchecked(546448557 + -294591704) ^ 253447603), ResponseText.StringDecoder.tE1kD1vbB(1078490029 << 6 ^ 303877226));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-103055935 >> 1 ^ -50989976), ResponseText.StringDecoder.tE1kD1vbB(1078490029 << 6 ^ 303901504));
                // -100347620 << 5 is -3211123840 in exact arithmetic; one added 4294967296 gives
                // 1083843456. 1810330776 << 5 is 57930584832; removing 13 × 4294967296 leaves
                // 2096009984. Both results are positive and fit in int.
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-100347620 << 5 ^ 1082288424), ResponseText.StringDecoder.tE1kD1vbB(1810330776 << 5 ^ 2096693470));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(766298353 ^ 766804539), ResponseText.StringDecoder.tE1kD1vbB(-407308164 ^ -408302594));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(57449470 ^ 57987348), ResponseText.StringDecoder.tE1kD1vbB(-1549677808 ^ -1548599830));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-390272926 ^ -391863442), ResponseText.StringDecoder.tE1kD1vbB(-1127559149 ^ -1111617199 ^ 23287238));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(1367462090 ^ 1369021414), ResponseText.StringDecoder.tE1kD1vbB(112865589 << 1 ^ 225579222));
                // -513145369 >> 6: dividing by 64 gives -8017896.39, and the arithmetic shift
                // rounds down to -8017897 before the XOR with -7392799.
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(955612057 ^ 955068631), ResponseText.StringDecoder.tE1kD1vbB(-513145369 >> 6 ^ -7392799));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-1361941312 ^ -1362483282), ResponseText.StringDecoder.tE1kD1vbB(240627106 ^ 240160362));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(849007752 ^ 847421208), ResponseText.StringDecoder.tE1kD1vbB(unchecked(1099869542 + 1906971231) ^ -1288754537));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(896650702 ^ 896108158), ResponseText.StringDecoder.tE1kD1vbB(1415024523 ^ 1415049423));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(unchecked(-(473256990)) ^ -472719312), ResponseText.StringDecoder.tE1kD1vbB(769030715 ^ 769563311));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-1732173153 << 3 ^ -971940086), ResponseText.StringDecoder.tE1kD1vbB(57449470 ^ 57989098));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(unchecked(1899725736 - -630254132) ^ -1764482660), ResponseText.StringDecoder.tE1kD1vbB(1017330724 ^ 1018916932));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(unchecked(-338792315 - 1751041388) ^ -2089293931), ResponseText.StringDecoder.tE1kD1vbB(757968624 ^ 757768788));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(1826026672 ^ 1825486878), ResponseText.StringDecoder.tE1kD1vbB(-1522168350 ^ -1521059310));
                // 1576631450 >> 4 divides by 16: 16 × 98539465 = 1576631440 with 10 left over, so
                // the operand is 98539465.
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(1576631450 >> 4 ^ 96983815), ResponseText.StringDecoder.tE1kD1vbB(~1263060976 ^ -1263569665));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(unchecked(-(596274364)) ^ -596779436), ResponseText.StringDecoder.tE1kD1vbB(1826026672 ^ 1825487232));
                unchecked
                {
                    // In this block -(-169260964) is 169260964, and -301293704 + -381425173 =
                    // -682718877. Neither goes past the int range, so the block leaves both
                    // constants unchanged.
                    FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-(-169260964) ^ 168753910), ResponseText.StringDecoder.tE1kD1vbB(-301293704 + -381425173 ^ -682179561));
                }
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(107471329 ^ 2002015426 ^ 1898707135), ResponseText.StringDecoder.tE1kD1vbB(-685306186 ^ -2068419792 ^ 1401497658));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(1503303668 ^ 1501747734), ResponseText.StringDecoder.tE1kD1vbB(2107136034 ^ 2105546278));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(50855004 ^ 52408950), ResponseText.StringDecoder.tE1kD1vbB(~-688718323 ^ 689262520));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-1485152368 ^ -1486745094), ResponseText.StringDecoder.tE1kD1vbB(-1603629743 >> 3 ^ -199589664));
                // -673881063 << 4 is -10782097008 in exact arithmetic; adding 3 × 4294967296 gives
                // 2102804880, just under int.MaxValue, so the kept 32 bits read as a positive int.
                // On the value side, 1216118423 >> 6 = 19001850, with a remainder of 23 dropped.
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-673881063 << 4 ^ 2102267676), ResponseText.StringDecoder.tE1kD1vbB(1216118423 >> 6 ^ 20374380));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(unchecked(-1130630810 + -867392868) ^ -1997481298), ResponseText.StringDecoder.tE1kD1vbB(-685306186 ^ -2068419792 ^ 1401498440));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(1810330776 << 5 ^ 2096553468), ResponseText.StringDecoder.tE1kD1vbB(1515596595 ^ 129796115 ^ 1576201276));
                unchecked
                {
                    // The key's difference, 761553650 - 2051195075 = -1289641425, fits in int. The
                    // value repeats the wrapping sum 1736209910 + 1990835607 → -567921779 but XORs
                    // it with -568258491. The argument therefore differs from the one in the
                    // earlier block that started from the same sum.
                    FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(761553650 - 2051195075 ^ -1288049381), ResponseText.StringDecoder.tE1kD1vbB(1736209910 + 1990835607 ^ -568258491));
                }
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-1681582116 ^ -1679992694), ResponseText.StringDecoder.tE1kD1vbB(1515596595 ^ 129796115 ^ 1576201302));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(unchecked(-(805057894)) ^ -803502832), ResponseText.StringDecoder.tE1kD1vbB(1367462090 ^ 1369022310));
                unchecked
                {
                    // -338792315 - 1751041388 = -2089833703, about 57.6 million above
                    // int.MinValue, so it fits. 598809331 + -1083556435 = -484747104 also fits.
                    // The block is not needed for either constant to compile.
                    FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-338792315 - 1751041388 ^ -2089294647), ResponseText.StringDecoder.tE1kD1vbB(598809331 + -1083556435 ^ -486336688));
                }
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(896650702 ^ 896114120), ResponseText.StringDecoder.tE1kD1vbB(-1522168350 ^ -1520575030));
                // unchecked(1694578987 + 645036538): 2339615525 is above int.MaxValue and wraps to
                // 2339615525 - 4294967296 = -1955351771, which is then XORed with -1955863741.
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-1982731255 ^ -1983267761), ResponseText.StringDecoder.tE1kD1vbB(unchecked(1694578987 + 645036538) ^ -1955863741));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(791952941 ^ 791441067), ResponseText.StringDecoder.tE1kD1vbB(unchecked(-(805057894)) ^ -803497422));
                // 368756450 >> 3 is 46094556: 8 × 46094556 = 368756448, and the remainder 2 is
                // dropped.
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-1522168350 ^ -1520575142), ResponseText.StringDecoder.tE1kD1vbB(368756450 >> 3 ^ 45634608));
                // 1065419940 << 5 is 34093438080 in exact arithmetic. Removing 7 × 4294967296
                // leaves 4028667008, which is still 2^31 or more, so read as an int it is
                // 4028667008 - 4294967296 = -266300288.
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(2086189940 ^ 2084629420), ResponseText.StringDecoder.tE1kD1vbB(1065419940 << 5 ^ -265886148));
                // unchecked(1903431640 + 1395131897) = 3298563537 exceeds int.MaxValue and wraps
                // to -996403759 before the XOR with -997490021.
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(834744009 ^ 836337203), ResponseText.StringDecoder.tE1kD1vbB(unchecked(1903431640 + 1395131897) ^ -997490021));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-1681582116 ^ -1679997242), ResponseText.StringDecoder.tE1kD1vbB(-232033548 ^ -56706886 ^ 245504926));
                unchecked
                {
                    // 546448557 + -294591704 = 251856853. 1217789448 - -864873158 = 2082662606,
                    // which fits with about 64.8 million to spare below int.MaxValue, so neither
                    // constant in this block wraps.
                    FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(546448557 + -294591704 ^ 253449961), ResponseText.StringDecoder.tE1kD1vbB(1217789448 - -864873158 ^ 2083863276));
                }
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-1253007126 ^ -1253510730), ResponseText.StringDecoder.tE1kD1vbB(unchecked(-301293704 + -381425173) ^ -683048193));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(164329923 ^ 164833469), ResponseText.StringDecoder.tE1kD1vbB(-618471139 ^ -617251837));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(240627106 ^ 240122940), ResponseText.StringDecoder.tE1kD1vbB(unchecked(470801473 + 1990329690) ^ -1834741517));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(1810330776 << 5 ^ 2096546496), ResponseText.StringDecoder.tE1kD1vbB(1078490029 << 6 ^ 302586498));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(unchecked(-1179424211 + -1439942225) ^ 1674048060), ResponseText.StringDecoder.tE1kD1vbB(1503303668 ^ 1503501136));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(2102383723 ^ 2102888041), ResponseText.StringDecoder.tE1kD1vbB(unchecked(-555537758 - -344161635) ^ -210411531));
                // unchecked(-1882896407 + -1672498266): the exact sum -3555394673 is below
                // int.MinValue, and adding 4294967296 wraps it to 739572623, a positive number,
                // before the XOR with 739027373.
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(unchecked(-1882896407 + -1672498266) ^ 739027373), ResponseText.StringDecoder.tE1kD1vbB(368756450 >> 3 ^ 44615420));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(2086189940 ^ 2084628784), ResponseText.StringDecoder.tE1kD1vbB(unchecked(-(805057894)) ^ -803497730));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-1753100291 ^ -1751540467), ResponseText.StringDecoder.tE1kD1vbB(-2119370360 ^ -2118424848));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(766298353 ^ 766811107), ResponseText.StringDecoder.tE1kD1vbB(-235736382 ^ -236622582));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(1484074736 ^ 1483570626), ResponseText.StringDecoder.tE1kD1vbB(-1391946383 ^ -1390463637));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(unchecked(1899725736 - -630254132) ^ -1764475256), ResponseText.StringDecoder.tE1kD1vbB(-685306186 ^ -2068419792 ^ 1401341418));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(unchecked(-(1097170182)) ^ -1097121922), ResponseText.StringDecoder.tE1kD1vbB(-618471139 ^ -616910231));
                // 1958162270 >> 1 is 979081135, an exact halving because the low bit is zero.
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(unchecked(1217789448 - -864873158) ^ 2082690406), ResponseText.StringDecoder.tE1kD1vbB(1958162270 >> 1 ^ 977519623));
                unchecked
                {
                    // The key starts from the same 2082662606 as the value two blocks up
                    // (1217789448 - -864873158) but XORs it with a different constant. The value's
                    // 598809331 + -1083556435 = -484747104 fits in int, so nothing wraps in this
                    // block.
                    FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(1217789448 - -864873158 ^ 2083946862), ResponseText.StringDecoder.tE1kD1vbB(598809331 + -1083556435 ^ -484793774));
                }
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-1681582116 ^ -1680769512), ResponseText.StringDecoder.tE1kD1vbB(955612057 ^ 955547869));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-685306186 ^ -2068419792 ^ 1401218302), ResponseText.StringDecoder.tE1kD1vbB(-370388556 ^ -369884562));
                // unchecked(-(-1574807925)) is 1574807925; negating a negative literal other than
                // int.MinValue cannot overflow. On the value side, -542864607 >> 3 = -67858076,
                // rounded down from -67858075.875.
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(unchecked(-(-1574807925)) ^ 1573398719), ResponseText.StringDecoder.tE1kD1vbB(-542864607 >> 3 ^ -68369086));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(unchecked(-(805057894)) ^ -803923410), ResponseText.StringDecoder.tE1kD1vbB(955612057 ^ 955068403));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(138115654 ^ 137209950), ResponseText.StringDecoder.tE1kD1vbB(1714229692 ^ 1714767038));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(unchecked(1519087477 - -1524264022) ^ -1250752265), ResponseText.StringDecoder.tE1kD1vbB(-1522168350 ^ -1521340826));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(1390301532 ^ 1388872252), ResponseText.StringDecoder.tE1kD1vbB(-655458288 ^ -654761000));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-1460172869 << 3 ^ 1203602200), ResponseText.StringDecoder.tE1kD1vbB(unchecked(-301293704 + -381425173) ^ -682074627));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(1826026672 ^ 1826048604), ResponseText.StringDecoder.tE1kD1vbB(unchecked(-1978999510 + 1210888160) ^ -769566492));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(unchecked(267282873 + 157485802) ^ 424725439), ResponseText.StringDecoder.tE1kD1vbB(1866453575 ^ 1864959327));
                unchecked
                {
                    // 1481031353 + -2120149399 = -639118046 and -(1536875249) = -1536875249. Both
                    // are in range, so this block's constants equal their checked values.
                    FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(1481031353 + -2120149399 ^ -639210910), ResponseText.StringDecoder.tE1kD1vbB(-(1536875249) ^ -1535905169));
                }
                // 638094120 << 3 is 5104752960 in exact arithmetic; removing one 4294967296 leaves
                // 809785664, which is XORed with 809887276.
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(638094120 << 3 ^ 809887276), ResponseText.StringDecoder.tE1kD1vbB(unchecked(470801473 + 1990329690) ^ -1834535417));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-655458288 ^ -655409280), ResponseText.StringDecoder.tE1kD1vbB(unchecked(-1130630810 + -867392868) ^ -1997969480));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(849007752 ^ 849024134), ResponseText.StringDecoder.tE1kD1vbB(1503303668 ^ 1501741652));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-1621883889 ^ 581786426 ^ -1107779833), ResponseText.StringDecoder.tE1kD1vbB(unchecked(-(596274364)) ^ -596785836));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(unchecked(-555537758 - -344161635) ^ -211769015), ResponseText.StringDecoder.tE1kD1vbB(-1409005705 ^ -1407446761));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-1681582116 ^ -1681713556), ResponseText.StringDecoder.tE1kD1vbB(unchecked(1694578987 + 645036538) ^ -1956577951));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(unchecked(-2113494886 + 1348156814) ^ -764944426), ResponseText.StringDecoder.tE1kD1vbB(896650702 ^ 896748006));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(301951573 << 5 ^ 1072384128), ResponseText.StringDecoder.tE1kD1vbB(-1755728575 ^ -1755631301));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(1415024523 ^ 1414630859), ResponseText.StringDecoder.tE1kD1vbB(-542864607 >> 3 ^ -68368414));
                unchecked
                {
                    // The key repeats the sum -137019360 + -1898327523 = -2035346883 from an
                    // earlier block, XORed with a different constant. The value's -(1536875249)
                    // matches the value base of the block above, again with a different XOR
                    // operand.
                    FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-137019360 + -1898327523 ^ -2035740577), ResponseText.StringDecoder.tE1kD1vbB(-(1536875249) ^ -1535282177));
                }
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-232033548 ^ -56706886 ^ 246663372), ResponseText.StringDecoder.tE1kD1vbB(unchecked(-1882896407 + -1672498266) ^ 739540067));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(1826026672 ^ 1825633812), ResponseText.StringDecoder.tE1kD1vbB(1714443969 ^ -1988125224 ^ -280376867));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-1753100291 ^ -1752707795), ResponseText.StringDecoder.tE1kD1vbB(-407308164 ^ -407314602));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(1503303668 ^ 1503433990), ResponseText.StringDecoder.tE1kD1vbB(-618471139 ^ -618612391));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(1714229692 ^ 1714098862), ResponseText.StringDecoder.tE1kD1vbB(-1409005705 ^ -1407741383));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-1753100291 ^ -1752707895), ResponseText.StringDecoder.tE1kD1vbB(unchecked(-(-72006433)) ^ 72969895));
                // The key's unchecked(1903431640 + 1395131897) wraps to -996403759. The next row's
                // key uses unchecked(1519087477 - -1524264022) = 3043351499, which wraps to
                // 3043351499 - 4294967296 = -1251615797.
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(unchecked(1903431640 + 1395131897) ^ -996534651), ResponseText.StringDecoder.tE1kD1vbB(-2119370360 ^ -2118865198));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(unchecked(1519087477 - -1524264022) ^ -1251747651), ResponseText.StringDecoder.tE1kD1vbB(791952941 ^ 791439845));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(unchecked(-338792315 - 1751041388) ^ -2090227569), ResponseText.StringDecoder.tE1kD1vbB(102178807 ^ 100978357));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-1982731255 ^ -1982337041), ResponseText.StringDecoder.tE1kD1vbB(368756450 >> 3 ^ 44861704));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(592191197 ^ 592059123), ResponseText.StringDecoder.tE1kD1vbB(1515596595 ^ 129796115 ^ 1576640186));
                unchecked
                {
                    // 1584190542 + -2041780242 = -457589700 fits. 1903431640 + 1395131897 =
                    // 3298563537 does not, and the block wraps it to -996403759 before the XOR
                    // with -997210489.
                    FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(1584190542 + -2041780242 ^ -457197460), ResponseText.StringDecoder.tE1kD1vbB(1903431640 + 1395131897 ^ -997210489));
                }
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(1866453575 ^ 1866061367), ResponseText.StringDecoder.tE1kD1vbB(1261907622 >> 6 ^ 20675300));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(1503303668 ^ 1503433552), ResponseText.StringDecoder.tE1kD1vbB(unchecked(-555537758 - -344161635) ^ -209784771));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-513145369 >> 6 ^ -8147675), ResponseText.StringDecoder.tE1kD1vbB(1390301532 ^ 1388710202));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-640206263 ^ -640598241), ResponseText.StringDecoder.tE1kD1vbB(1190242219 ^ 1189740387));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(1866453575 ^ 1866061791), ResponseText.StringDecoder.tE1kD1vbB(57449470 ^ 57983698));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-850146419 ^ -850014671), ResponseText.StringDecoder.tE1kD1vbB(~1263060976 ^ -1263574499));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(unchecked(267282873 + 157485802) ^ 425161467), ResponseText.StringDecoder.tE1kD1vbB(-1753100291 ^ -1751542493));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(240627106 ^ 240233342), ResponseText.StringDecoder.tE1kD1vbB(-480441820 ^ -481647634));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(unchecked(-137019360 + -1898327523) ^ -2035739283), ResponseText.StringDecoder.tE1kD1vbB(-100347620 << 5 ^ 1082292446));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(757968624 ^ 757836086), ResponseText.StringDecoder.tE1kD1vbB(1390301532 ^ 1388711354));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-1391946383 ^ -1390462743), ResponseText.StringDecoder.tE1kD1vbB(2107136034 ^ 2105544258));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-92476199 ^ -93634273), ResponseText.StringDecoder.tE1kD1vbB(-1409005705 ^ -1407776461));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(138115654 ^ 137156532), ResponseText.StringDecoder.tE1kD1vbB(1078490029 << 6 ^ 302728544));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-553394129 ^ -552317351), ResponseText.StringDecoder.tE1kD1vbB(-513145369 >> 6 ^ -7207243));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(849007752 ^ 848132716), ResponseText.StringDecoder.tE1kD1vbB(20027011 ^ -45226763 ^ -60543928));
                // unchecked(-2103011673 - -1531974587) is -571037086 and fits without wrapping.
                // -1485152368 ^ -1485967160 on the key side folds two negative literals into one
                // constant.
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-92476199 ^ -93633589), ResponseText.StringDecoder.tE1kD1vbB(unchecked(-2103011673 - -1531974587) ^ -571542470));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-1485152368 ^ -1485967160), ResponseText.StringDecoder.tE1kD1vbB(-100347620 << 5 ^ 1082700430));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(unchecked(267282873 + 157485802) ^ 424074099), ResponseText.StringDecoder.tE1kD1vbB(592191197 ^ 593399639));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(unchecked(1694578987 + 645036538) ^ -1956379805), ResponseText.StringDecoder.tE1kD1vbB(240627106 ^ 239419316));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-1485152368 ^ -1485967586), ResponseText.StringDecoder.tE1kD1vbB(20027011 ^ -45226763 ^ -59842542));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(1714443969 ^ -1988125224 ^ -279413771), ResponseText.StringDecoder.tE1kD1vbB(-1522168350 ^ -1521741190));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(2107136034 ^ 2106583352), ResponseText.StringDecoder.tE1kD1vbB(-685306186 ^ -2068419792 ^ 1402431298));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(2107136034 ^ 2106583396), ResponseText.StringDecoder.tE1kD1vbB(1515596595 ^ 129796115 ^ 1575650314));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-1522168350 ^ -1521337194), ResponseText.StringDecoder.tE1kD1vbB(~-688718323 ^ 688871862));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(368756450 >> 3 ^ 44624252), ResponseText.StringDecoder.tE1kD1vbB(834744009 ^ 835959927));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(368756450 >> 3 ^ 44624594), ResponseText.StringDecoder.tE1kD1vbB(834744009 ^ 836333755));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(1190242219 ^ 1189483833), ResponseText.StringDecoder.tE1kD1vbB(-673881063 << 4 ^ 2102271834));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-370388556 ^ -369368236), ResponseText.StringDecoder.tE1kD1vbB(240627106 ^ 240120660));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(955612057 ^ 954638667), ResponseText.StringDecoder.tE1kD1vbB(unchecked(1899725736 - -630254132) ^ -1764972000));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-384280483 ^ -385121449), ResponseText.StringDecoder.tE1kD1vbB(368756450 >> 3 ^ 45953336));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(unchecked(-(596274364)) ^ -597276668), ResponseText.StringDecoder.tE1kD1vbB(-685306186 ^ -2068419792 ^ 1402558932));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(834744009 ^ 835909041), ResponseText.StringDecoder.tE1kD1vbB(1261907622 >> 6 ^ 19193914));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-2119370360 ^ -2118180314), ResponseText.StringDecoder.tE1kD1vbB(-1460172869 << 3 ^ 1202980394));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(unchecked(1736209910 + 1990835607) ^ -566892437), ResponseText.StringDecoder.tE1kD1vbB(1123279486 >> 3 ^ 139870317));
                // 603723631 << 2 is 2414894524 in exact arithmetic. That fits in 32 bits but is
                // 2^31 or more, so as an int it reads 2414894524 - 4294967296 = -1880072772.
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(368756450 >> 3 ^ 44625636), ResponseText.StringDecoder.tE1kD1vbB(603723631 << 2 ^ -1881011114));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(~92743403 ^ -93360258), ResponseText.StringDecoder.tE1kD1vbB(-370388556 ^ -369228822));
                unchecked
                {
                    // Both sums in this block wrap: -1882896407 + -1672498266 becomes 739572623,
                    // and 1736209910 + 1990835607 becomes -567921779. Without the block, either
                    // one alone would stop the build.
                    FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-1882896407 + -1672498266 ^ 738413845), ResponseText.StringDecoder.tE1kD1vbB(1736209910 + 1990835607 ^ -567179967));
                }
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(unchecked(-(-326180897)) ^ 325490391), ResponseText.StringDecoder.tE1kD1vbB(592191197 ^ 593158817));
                unchecked
                {
                    // -338792315 - 1751041388 = -2089833703 appears on both sides of this row and
                    // fits in int each time; the two arguments differ only through their XOR
                    // constants (-2034719461 is paired with the other sum, -2089812505 with this
                    // one).
                    FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-137019360 + -1898327523 ^ -2034719461), ResponseText.StringDecoder.tE1kD1vbB(-338792315 - 1751041388 ^ -2089812505));
                }
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-542864607 >> 3 ^ -68999620), ResponseText.StringDecoder.tE1kD1vbB(unchecked(-(596274364)) ^ -596560934));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(1017330724 ^ 1018465196), ResponseText.StringDecoder.tE1kD1vbB(-480494090 ^ -481063320));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(766298353 ^ 767262539), ResponseText.StringDecoder.tE1kD1vbB(~-688718323 ^ 688080114));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(unchecked(-(525581976)) ^ -524552574), ResponseText.StringDecoder.tE1kD1vbB(-1127559149 ^ -1111617199 ^ 23545468));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-673881063 << 4 ^ 2101475724), ResponseText.StringDecoder.tE1kD1vbB(1261907622 >> 6 ^ 20929302));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-553394129 ^ -552314781), ResponseText.StringDecoder.tE1kD1vbB(112865589 << 1 ^ 224903796));
                // ~1006863667 is -1006863668, since ~x = -x - 1. The value's -1547446362 ^
                // -1546619094 is a plain fold of two literals.
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(~1006863667 ^ -1007959374), ResponseText.StringDecoder.tE1kD1vbB(-1547446362 ^ -1546619094));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(1415024523 ^ 1413494565), ResponseText.StringDecoder.tE1kD1vbB(-232033548 ^ -56706886 ^ 245803848));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-640206263 ^ -641695063), ResponseText.StringDecoder.tE1kD1vbB(-1681582116 ^ -1680443770));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(unchecked(1481031353 + -2120149399) ^ -638555086), ResponseText.StringDecoder.tE1kD1vbB(-407308164 ^ -408184774));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(107471329 ^ 2002015426 ^ 1898187873), ResponseText.StringDecoder.tE1kD1vbB(-513145369 >> 6 ^ -6895437));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-480494090 ^ -481590140), ResponseText.StringDecoder.tE1kD1vbB(2102383723 ^ 2103211157));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(50855004 ^ 51398136), ResponseText.StringDecoder.tE1kD1vbB(unchecked(1736209910 + 1990835607) ^ -566914335));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(955612057 ^ 954384973), ResponseText.StringDecoder.tE1kD1vbB(102178807 ^ 102177197));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(592191197 ^ 593208539), ResponseText.StringDecoder.tE1kD1vbB(107471329 ^ 2002015426 ^ 1898421753));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(638094120 << 3 ^ 810804086), ResponseText.StringDecoder.tE1kD1vbB(886195031 ^ 885415037));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(240627106 ^ 239081416), ResponseText.StringDecoder.tE1kD1vbB(-103055935 >> 1 ^ -50749088));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(~1263060976 ^ -1264549229), ResponseText.StringDecoder.tE1kD1vbB(-685306186 ^ -2068419792 ^ 1401408378));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(240627106 ^ 239081330), ResponseText.StringDecoder.tE1kD1vbB(1503303668 ^ 1502522214));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(unchecked(-301293704 + -381425173) ^ -682020255), ResponseText.StringDecoder.tE1kD1vbB(2001257685 ^ 2000952547));
                // -1321574585 << 4 is -21145193360 in exact arithmetic; adding 5 × 4294967296
                // gives 329643120, which is XORed with 330452806.
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-1321574585 << 4 ^ 330452806), ResponseText.StringDecoder.tE1kD1vbB(2001257685 ^ 2002574845));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(1334791235 ^ 1335424811), ResponseText.StringDecoder.tE1kD1vbB(-850146419 ^ -851426223));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(1714443969 ^ -1988125224 ^ -279416699), ResponseText.StringDecoder.tE1kD1vbB(unchecked(1099869542 + 1906971231) ^ -1289015309));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(2086189940 ^ 2085552314), ResponseText.StringDecoder.tE1kD1vbB(1367462090 ^ 1368903604));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(unchecked(-1130630810 + -867392868) ^ -1996544000), ResponseText.StringDecoder.tE1kD1vbB(1334791235 ^ 1335680189));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(1163703703 ^ 1162545571), ResponseText.StringDecoder.tE1kD1vbB(-2063618334 ^ -2064937942));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-232033548 ^ -56706886 ^ 245528102), ResponseText.StringDecoder.tE1kD1vbB(unchecked(-555537758 - -344161635) ^ -210857929));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-1522168350 ^ -1521340040), ResponseText.StringDecoder.tE1kD1vbB(unchecked(-(1536875249)) ^ -1536901823));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(240627106 ^ 239079788), ResponseText.StringDecoder.tE1kD1vbB(unchecked(-(473256990)) ^ -472259946));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(784771252 ^ 785454516), ResponseText.StringDecoder.tE1kD1vbB(unchecked(-(596274364)) ^ -597574634));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(638094120 << 3 ^ 810804340), ResponseText.StringDecoder.tE1kD1vbB(-618471139 ^ -617165133));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(1826026672 ^ 1824606678), ResponseText.StringDecoder.tE1kD1vbB(unchecked(267282873 + 157485802) ^ 423818141));
                // -1639008251 << 6 is -104896528064 in exact arithmetic. Adding 25 × 4294967296
                // gives 2477654336, which is still 2^31 or more, so the int is 2477654336 -
                // 4294967296 = -1817312960.
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-1639008251 << 6 ^ -1816544038), ResponseText.StringDecoder.tE1kD1vbB(unchecked(-(473256990)) ^ -472306610));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(unchecked(-1179424211 + -1439942225) ^ 1674059280), ResponseText.StringDecoder.tE1kD1vbB(-340941255 ^ -339857865));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-370388556 ^ -369365068), ResponseText.StringDecoder.tE1kD1vbB(-1522168350 ^ -1521089226));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-1982731255 ^ -1983491525), ResponseText.StringDecoder.tE1kD1vbB(-384280483 ^ -385101527));
                unchecked
                {
                    // -(525581976) cannot overflow. The key's -338792315 - 1751041388 =
                    // -2089833703 fits, so this block changes neither constant.
                    FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-338792315 - 1751041388 ^ -2089282177), ResponseText.StringDecoder.tE1kD1vbB(-(525581976) ^ -524302154));
                }
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(2086189940 ^ 2085553644), ResponseText.StringDecoder.tE1kD1vbB(1384818230 ^ 1385770104));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-235736382 ^ -236631026), ResponseText.StringDecoder.tE1kD1vbB(-1621883889 ^ 581786426 ^ -1108683265));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(1503303668 ^ 1502423306), ResponseText.StringDecoder.tE1kD1vbB(1515596595 ^ 129796115 ^ 1576609908));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-673881063 << 4 ^ 2101477026), ResponseText.StringDecoder.tE1kD1vbB(164329923 ^ 165212781));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-1253007126 ^ -1253630066), ResponseText.StringDecoder.tE1kD1vbB(-1658829411 ^ -1657550435));
                unchecked
                {
                    // -1978999510 + 1210888160 = -768111350 and 761553650 - 2051195075 =
                    // -1289641425 both stay in range.
                    FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-1978999510 + 1210888160 ^ -769641838), ResponseText.StringDecoder.tE1kD1vbB(761553650 - 2051195075 ^ -1288556891));
                }
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(590435108 ^ -334067700 ^ -818912030), ResponseText.StringDecoder.tE1kD1vbB(-1603629743 >> 3 ^ -199348496));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(886195031 ^ 885390505), ResponseText.StringDecoder.tE1kD1vbB(unchecked(470801473 + 1990329690) ^ -1834849067));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(unchecked(1584190542 + -2041780242) ^ -458327028), ResponseText.StringDecoder.tE1kD1vbB(-407308164 ^ -408193586));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-618471139 ^ -617275015), ResponseText.StringDecoder.tE1kD1vbB(-176059267 << 3 ^ -1407193652));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(1390301532 ^ 1388941770), ResponseText.StringDecoder.tE1kD1vbB(-542864607 >> 3 ^ -68742542));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-1547446362 ^ -1546381460), ResponseText.StringDecoder.tE1kD1vbB(240627106 ^ 239349248));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-1395676576 >> 1 ^ -697297460), ResponseText.StringDecoder.tE1kD1vbB(unchecked(-(525581976)) ^ -526153620));
                unchecked
                {
                    // 2055481476 - 60918629 = 1994562847 fits. 1899725736 - -630254132 =
                    // 2529979868 does not, and the block wraps it to -1764987428 before the XOR
                    // with -1765563268.
                    FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(2055481476 - 60918629 ^ 1995791407), ResponseText.StringDecoder.tE1kD1vbB(1899725736 - -630254132 ^ -1765563268));
                }
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(138115654 ^ 137149220), ResponseText.StringDecoder.tE1kD1vbB(-232033548 ^ -56706886 ^ 245572248));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(1017330724 ^ 1018494386), ResponseText.StringDecoder.tE1kD1vbB(unchecked(-(1536875249)) ^ -1535914895));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(unchecked(-2113494886 + 1348156814) ^ -764010528), ResponseText.StringDecoder.tE1kD1vbB(2107136034 ^ 2106317124));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(50855004 ^ 51396000), ResponseText.StringDecoder.tE1kD1vbB(unchecked(598809331 + -1083556435) ^ -485959308));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(unchecked(1694578987 + 645036538) ^ -1956351733), ResponseText.StringDecoder.tE1kD1vbB(-542864607 >> 3 ^ -69159428));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-1391946383 ^ -1390455021), ResponseText.StringDecoder.tE1kD1vbB(368756450 >> 3 ^ 44793242));
                unchecked
                {
                    // The value's 1694578987 + 645036538 = 2339615525 wraps to -1955351771. The
                    // key's difference -2089833703 fits.
                    FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-338792315 - 1751041388 ^ -2089260659), ResponseText.StringDecoder.tE1kD1vbB(1694578987 + 645036538 ^ -1956145441));
                }
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(896650702 ^ 895880966), ResponseText.StringDecoder.tE1kD1vbB(-176059267 << 3 ^ -1407695548));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(unchecked(-1179424211 + -1439942225) ^ 1674076454), ResponseText.StringDecoder.tE1kD1vbB(1515596595 ^ 129796115 ^ 1575315734));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(1190242219 ^ 1189504133), ResponseText.StringDecoder.tE1kD1vbB(-1547446362 ^ -1546904218));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(80464608 ^ 81529216), ResponseText.StringDecoder.tE1kD1vbB(784771252 ^ 785403216));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-92476199 ^ -93638835), ResponseText.StringDecoder.tE1kD1vbB(-1658829411 ^ -1657363701));
                unchecked
                {
                    // 1694578987 + 645036538 wraps to -1955351771 on the key. 1099869542 +
                    // 1906971231 = 3006840773 wraps to 3006840773 - 4294967296 = -1288126523 on
                    // the value.
                    FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(1694578987 + 645036538 ^ -1956351773), ResponseText.StringDecoder.tE1kD1vbB(1099869542 + 1906971231 ^ -1287893829));
                }
                // The value here, -542864607 >> 3 ^ -68132180, is the same expression as a later
                // row's value, so both rows pass the same int. Repeated values are allowed; only
                // keys must differ.
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(unchecked(2055481476 - 60918629) ^ 1995792101), ResponseText.StringDecoder.tE1kD1vbB(-542864607 >> 3 ^ -68132180));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(1214245027 << 2 ^ 560490144), ResponseText.StringDecoder.tE1kD1vbB(-1621883889 ^ 581786426 ^ -1108473443));
                unchecked
                {
                    // -1978999510 + 1210888160 = -768111350 and -(596274364) both fit in int, so
                    // no wrapping occurs in this block.
                    FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-1978999510 + 1210888160 ^ -769635990), ResponseText.StringDecoder.tE1kD1vbB(-(596274364) ^ -597506994));
                }
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-235736382 ^ -236636592), ResponseText.StringDecoder.tE1kD1vbB(1163703703 ^ 1162478929));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(unchecked(1694578987 + 645036538) ^ -1956349981), ResponseText.StringDecoder.tE1kD1vbB(-1460172869 << 3 ^ 1202359450));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(~1263060976 ^ -1264517897), ResponseText.StringDecoder.tE1kD1vbB(164329923 ^ 165533187));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(590435108 ^ -334067700 ^ -818930172), ResponseText.StringDecoder.tE1kD1vbB(-1460172869 << 3 ^ 1202359706));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(unchecked(-1978999510 + 1210888160) ^ -769636268), ResponseText.StringDecoder.tE1kD1vbB(834744009 ^ 834734563));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(955612057 ^ 954383883), ResponseText.StringDecoder.tE1kD1vbB(unchecked(761553650 - 2051195075) ^ -1289723345));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(473488126 ^ 472850234), ResponseText.StringDecoder.tE1kD1vbB(unchecked(-(-169260964)) ^ 167779856));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(1826026672 ^ 1824600392), ResponseText.StringDecoder.tE1kD1vbB(1261907622 >> 6 ^ 20608658));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-1603629743 >> 3 ^ -199583872), ResponseText.StringDecoder.tE1kD1vbB(-1253007126 ^ -1253680104));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-640206263 ^ -641663977), ResponseText.StringDecoder.tE1kD1vbB(834744009 ^ 836227925));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(1415024523 ^ 1413499163), ResponseText.StringDecoder.tE1kD1vbB(-1621883889 ^ 581786426 ^ -1108685475));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-1624486835 ^ -1623487863), ResponseText.StringDecoder.tE1kD1vbB(unchecked(-(805057894)) ^ -804235160));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(unchecked(-338792315 - 1751041388) ^ -2089259537), ResponseText.StringDecoder.tE1kD1vbB(-384280483 ^ -385150575));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-1624486835 ^ -1623487641), ResponseText.StringDecoder.tE1kD1vbB(1216118423 >> 6 ^ 20102112));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(1078490029 << 6 ^ 302722076), ResponseText.StringDecoder.tE1kD1vbB(-1395676576 >> 1 ^ -697834714));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(1515596595 ^ 129796115 ^ 1576887472), ResponseText.StringDecoder.tE1kD1vbB(unchecked(1736209910 + 1990835607) ^ -567933541));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(1576631450 >> 4 ^ 97013771), ResponseText.StringDecoder.tE1kD1vbB(1216118423 >> 6 ^ 20247390));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(766298353 ^ 767233799), ResponseText.StringDecoder.tE1kD1vbB(unchecked(-2103011673 - -1531974587) ^ -572282588));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-1391946383 ^ -1390453325), ResponseText.StringDecoder.tE1kD1vbB(-407308164 ^ -408110654));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(1415024523 ^ 1413498511), ResponseText.StringDecoder.tE1kD1vbB(1503303668 ^ 1502533044));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(1714229692 ^ 1715132664), ResponseText.StringDecoder.tE1kD1vbB(unchecked(-(473256990)) ^ -472317236));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-390272926 ^ -391437852), ResponseText.StringDecoder.tE1kD1vbB(20027011 ^ -45226763 ^ -59778144));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(1367462090 ^ 1368791308), ResponseText.StringDecoder.tE1kD1vbB(1261907622 >> 6 ^ 20936384));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(791952941 ^ 790885413), ResponseText.StringDecoder.tE1kD1vbB(-553394129 ^ -552583005));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(112865589 << 1 ^ 224634914), ResponseText.StringDecoder.tE1kD1vbB(unchecked(-(-1574807925)) ^ 1573514191));
                unchecked
                {
                    // -301293704 + -381425173 = -682718877 fits. 1099869542 + 1906971231 wraps to
                    // -1288126523, which is then XORed with -1288897391.
                    FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-301293704 + -381425173 ^ -682015767), ResponseText.StringDecoder.tE1kD1vbB(1099869542 + 1906971231 ^ -1288897391));
                }
                // unchecked(-811404927 - -1184974598) is 373569671, a positive result that needs
                // no wrapping. The value's 112865589 << 1 = 225731178 also keeps all its bits.
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(unchecked(-811404927 - -1184974598) ^ 374600269), ResponseText.StringDecoder.tE1kD1vbB(112865589 << 1 ^ 225845484));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-1321574585 << 4 ^ 330448764), ResponseText.StringDecoder.tE1kD1vbB(-1603629743 >> 3 ^ -200399320));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(1390301532 ^ 1388943888), ResponseText.StringDecoder.tE1kD1vbB(unchecked(-(-1574807925)) ^ 1574597859));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(1970562279 ^ 1969467241), ResponseText.StringDecoder.tE1kD1vbB(-1549677808 ^ -1549396288));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(1415024523 ^ 1414516881), ResponseText.StringDecoder.tE1kD1vbB(~1006863667 ^ -1008458362));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(unchecked(1736209910 + 1990835607) ^ -566334213), ResponseText.StringDecoder.tE1kD1vbB(1515596595 ^ 129796115 ^ 1576205444));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-1658829411 ^ -1657267639), ResponseText.StringDecoder.tE1kD1vbB(50855004 ^ 50846566));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(638094120 << 3 ^ 811350340), ResponseText.StringDecoder.tE1kD1vbB(1123279486 >> 3 ^ 140493633));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-1485152368 ^ -1486733406), ResponseText.StringDecoder.tE1kD1vbB(-1522168350 ^ -1522160952));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(1261907622 >> 6 ^ 20233432), ResponseText.StringDecoder.tE1kD1vbB(1503303668 ^ 1503186864));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(2086189940 ^ 2084625380), ResponseText.StringDecoder.tE1kD1vbB(2107136034 ^ 2106379364));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(1826026672 ^ 1825477744), ResponseText.StringDecoder.tE1kD1vbB(unchecked(-1179424211 + -1439942225) ^ 1674262236));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(2107136034 ^ 2105555148), ResponseText.StringDecoder.tE1kD1vbB(2102383723 ^ 2102234363));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-618471139 ^ -616923133), ResponseText.StringDecoder.tE1kD1vbB(-2119370360 ^ -2119261832));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(unchecked(1903431640 + 1395131897) ^ -997467275), ResponseText.StringDecoder.tE1kD1vbB(-640206263 ^ -640213661));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-390272926 ^ -391436624), ResponseText.StringDecoder.tE1kD1vbB(1065419940 << 5 ^ -266154812));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-1755728575 ^ -1756464193), ResponseText.StringDecoder.tE1kD1vbB(unchecked(-1130630810 + -867392868) ^ -1998540816));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(849007752 ^ 848108452), ResponseText.StringDecoder.tE1kD1vbB(-640206263 ^ -639695253));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(unchecked(1736209910 + 1990835607) ^ -567149355), ResponseText.StringDecoder.tE1kD1vbB(1515596595 ^ 129796115 ^ 1577027984));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(1384818230 ^ 1386047920), ResponseText.StringDecoder.tE1kD1vbB(-850146419 ^ -850993021));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-100347620 << 5 ^ 1083042866), ResponseText.StringDecoder.tE1kD1vbB(-640206263 ^ -641593029));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-384280483 ^ -384854083), ResponseText.StringDecoder.tE1kD1vbB(1163703703 ^ 1162452569));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(1123279486 >> 3 ^ 139045955), ResponseText.StringDecoder.tE1kD1vbB(-1522168350 ^ -1521404624));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-1639008251 << 6 ^ -1816538758), ResponseText.StringDecoder.tE1kD1vbB(unchecked(-(-326180897)) ^ 325425505));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(~1263060976 ^ -1264523159), ResponseText.StringDecoder.tE1kD1vbB(-1547446362 ^ -1546886088));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(unchecked(1694578987 + 645036538) ^ -1956355151), ResponseText.StringDecoder.tE1kD1vbB(-572737316 << 4 ^ -574240576));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(1017330724 ^ 1018490084), ResponseText.StringDecoder.tE1kD1vbB(unchecked(-1978999510 + 1210888160) ^ -769440730));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-1753100291 ^ -1751769325), ResponseText.StringDecoder.tE1kD1vbB(-1755728575 ^ -1756529519));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(368756450 >> 3 ^ 44599750), ResponseText.StringDecoder.tE1kD1vbB(unchecked(-2113494886 + 1348156814) ^ -764014750));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(1415024523 ^ 1413504761), ResponseText.StringDecoder.tE1kD1vbB(unchecked(-338792315 - 1751041388) ^ -2089240177));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(2102383723 ^ 2102920651), ResponseText.StringDecoder.tE1kD1vbB(301951573 << 5 ^ 1073388400));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(590435108 ^ -334067700 ^ -818935076), ResponseText.StringDecoder.tE1kD1vbB(-1549677808 ^ -1548347086));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(unchecked(470801473 + 1990329690) ^ -1834601567), ResponseText.StringDecoder.tE1kD1vbB(107471329 ^ 2002015426 ^ 1898211145));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(unchecked(267282873 + 157485802) ^ 424060421), ResponseText.StringDecoder.tE1kD1vbB(1714443969 ^ -1988125224 ^ -279438899));
                unchecked
                {
                    // The key's 761553650 - 2051195075 = -1289641425 and the value's 1217789448 -
                    // -864873158 = 2082662606 both fit in int.
                    FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(761553650 - 2051195075 ^ -1288277721), ResponseText.StringDecoder.tE1kD1vbB(1217789448 - -864873158 ^ 2083972538));
                }
                // Key and value both start from 638094120 << 3 = 809785664 but are XORed with
                // different constants (810781190 and 810570908), so the method receives two
                // different ints.
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(638094120 << 3 ^ 810781190), ResponseText.StringDecoder.tE1kD1vbB(638094120 << 3 ^ 810570908));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-1753100291 ^ -1751769985), ResponseText.StringDecoder.tE1kD1vbB(unchecked(2055481476 - 60918629) ^ 1995871071));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-1321574585 << 4 ^ 330442672), ResponseText.StringDecoder.tE1kD1vbB(1810330776 << 5 ^ 2096799156));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-407308164 ^ -407950464), ResponseText.StringDecoder.tE1kD1vbB(20027011 ^ -45226763 ^ -60261044));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(unchecked(-(805057894)) ^ -803987808), ResponseText.StringDecoder.tE1kD1vbB(112865589 << 1 ^ 224423338));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-1753100291 ^ -1751770229), ResponseText.StringDecoder.tE1kD1vbB(unchecked(-(-72006433)) ^ 73186727));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(1367462090 ^ 1368785956), ResponseText.StringDecoder.tE1kD1vbB(1261907622 >> 6 ^ 20499964));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(301951573 << 5 ^ 1073389516), ResponseText.StringDecoder.tE1kD1vbB(1484074736 ^ 1482814020));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(1866453575 ^ 1864894445), ResponseText.StringDecoder.tE1kD1vbB(2001257685 ^ 2002572925));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-1603629743 >> 3 ^ -199588788), ResponseText.StringDecoder.tE1kD1vbB(20027011 ^ -45226763 ^ -60273018));
                unchecked
                {
                    // -2113494886 + 1348156814 = -765338072 on the value side fits, as does
                    // -2089833703 on the key side.
                    FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-338792315 - 1751041388 ^ -2089255669), ResponseText.StringDecoder.tE1kD1vbB(-2113494886 + 1348156814 ^ -764025992));
                }
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(769030715 ^ 767667207), ResponseText.StringDecoder.tE1kD1vbB(102178807 ^ 100868679));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(1190242219 ^ 1189507523), ResponseText.StringDecoder.tE1kD1vbB(-1639008251 << 6 ^ -1816510642));
                unchecked
                {
                    // -(1097170182) is a plain negation. -1882896407 + -1672498266 wraps to
                    // 739572623, and the block is what allows that.
                    FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-(1097170182) ^ -1098034072), ResponseText.StringDecoder.tE1kD1vbB(-1882896407 + -1672498266 ^ 740081789));
                }
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(unchecked(546448557 + -294591704) ^ 253022571), ResponseText.StringDecoder.tE1kD1vbB(590435108 ^ -334067700 ^ -818944246));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-618471139 ^ -617269259), ResponseText.StringDecoder.tE1kD1vbB(-655458288 ^ -655967166));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(1163703703 ^ 1162568323), ResponseText.StringDecoder.tE1kD1vbB(-176059267 << 3 ^ -1408999576));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(766298353 ^ 767238095), ResponseText.StringDecoder.tE1kD1vbB(-640206263 ^ -641427277));
                unchecked
                {
                    // -1173338027 + 2086338492 = 913000465 fits. -(1536875249) is a plain
                    // negation, so neither constant in this block wraps.
                    FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-(1536875249) ^ -1535970715), ResponseText.StringDecoder.tE1kD1vbB(-1173338027 + 2086338492 ^ 913894243));
                }
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-553394129 ^ -552323141), ResponseText.StringDecoder.tE1kD1vbB(240627106 ^ 239341130));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-1321574585 << 4 ^ 330441648), ResponseText.StringDecoder.tE1kD1vbB(-1127559149 ^ -1111617199 ^ 23553294));
                unchecked
                {
                    // -811404927 - -1184974598 = 373569671 and -555537758 - -344161635 =
                    // -211376123 both stay well inside the int range.
                    FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-811404927 - -1184974598 ^ 374599533), ResponseText.StringDecoder.tE1kD1vbB(-555537758 - -344161635 ^ -210432853));
                }
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(~-688718323 ^ 689625572), ResponseText.StringDecoder.tE1kD1vbB(unchecked(1694578987 + 645036538) ^ -1956636789));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-513145369 >> 6 ^ -7180201), ResponseText.StringDecoder.tE1kD1vbB(-1522168350 ^ -1520571218));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(unchecked(-555537758 - -344161635) ^ -210669397), ResponseText.StringDecoder.tE1kD1vbB(-384280483 ^ -385861157));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-1624486835 ^ -1623485101), ResponseText.StringDecoder.tE1kD1vbB(-618471139 ^ -617516443));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(1576631450 >> 4 ^ 97013383), ResponseText.StringDecoder.tE1kD1vbB(164329923 ^ 165210641));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-542864607 >> 3 ^ -68990952), ResponseText.StringDecoder.tE1kD1vbB(57449470 ^ 57161420));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-1982731255 ^ -1983498843), ResponseText.StringDecoder.tE1kD1vbB(112865589 << 1 ^ 224618724));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-2063618334 ^ -2065139912), ResponseText.StringDecoder.tE1kD1vbB(107471329 ^ 2002015426 ^ 1899437975));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(unchecked(1099869542 + 1906971231) ^ -1288739377), ResponseText.StringDecoder.tE1kD1vbB(1138168209 >> 6 ^ 17561276));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-553394129 ^ -552322537), ResponseText.StringDecoder.tE1kD1vbB(1714229692 ^ 1714021058));
                // The value matches the one on the earlier row with -542864607 >> 3 ^ -68132180,
                // so both rows store whatever string the method returns for that same int.
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(1384818230 ^ 1386052702), ResponseText.StringDecoder.tE1kD1vbB(-542864607 >> 3 ^ -68132180));
                unchecked
                {
                    // -(-1574807925) is 1574807925. The key's -1882896407 + -1672498266 wraps to
                    // 739572623 before the XOR with 738402585.
                    FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-1882896407 + -1672498266 ^ 738402585), ResponseText.StringDecoder.tE1kD1vbB(-(-1574807925) ^ 1573548979));
                }
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(1334791235 ^ 1335400093), ResponseText.StringDecoder.tE1kD1vbB(2086189940 ^ 2085472586));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(107471329 ^ 2002015426 ^ 1898212911), ResponseText.StringDecoder.tE1kD1vbB(-1321574585 << 4 ^ 329798992));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(unchecked(1899725736 - -630254132) ^ -1763985696), ResponseText.StringDecoder.tE1kD1vbB(-407308164 ^ -407557598));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(886195031 ^ 885364797), ResponseText.StringDecoder.tE1kD1vbB(1163703703 ^ 1162941477));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(1515596595 ^ 129796115 ^ 1576892602), ResponseText.StringDecoder.tE1kD1vbB(-480441820 ^ -481635860));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-1361941312 ^ -1362774242), ResponseText.StringDecoder.tE1kD1vbB(1367462090 ^ 1367483566));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(1484074736 ^ 1482879742), ResponseText.StringDecoder.tE1kD1vbB(-640206263 ^ -640364817));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-340941255 ^ -340100603), ResponseText.StringDecoder.tE1kD1vbB(-542864607 >> 3 ^ -68989688));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(1958162270 >> 1 ^ 978078479), ResponseText.StringDecoder.tE1kD1vbB(-1391946383 ^ -1390458433));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(unchecked(1481031353 + -2120149399) ^ -638580694), ResponseText.StringDecoder.tE1kD1vbB(1576631450 >> 4 ^ 96990721));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-480441820 ^ -481634494), ResponseText.StringDecoder.tE1kD1vbB(-1639008251 << 6 ^ -1816764230));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(1214245027 << 2 ^ 560496434), ResponseText.StringDecoder.tE1kD1vbB(784771252 ^ 784784210));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(unchecked(-1882896407 + -1672498266) ^ 738403945), ResponseText.StringDecoder.tE1kD1vbB(20027011 ^ -45226763 ^ -59241842));
                unchecked
                {
                    // The value's 1519087477 - -1524264022 = 3043351499 is above int.MaxValue and
                    // wraps to -1251615797. The key's -811404927 - -1184974598 = 373569671 fits.
                    FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-811404927 - -1184974598 ^ 374597293), ResponseText.StringDecoder.tE1kD1vbB(1519087477 - -1524264022 ^ -1251902823));
                }
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-2119370360 ^ -2118440978), ResponseText.StringDecoder.tE1kD1vbB(unchecked(1694578987 + 645036538) ^ -1956155129));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-1982731255 ^ -1983499643), ResponseText.StringDecoder.tE1kD1vbB(-1603629743 >> 3 ^ -200672104));
                unchecked
                {
                    // Both constants in this block are negations of literals other than
                    // int.MinValue: -(473256990) and -(-1574807925) = 1574807925. Neither can
                    // overflow.
                    FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-(473256990) ^ -472025770), ResponseText.StringDecoder.tE1kD1vbB(-(-1574807925) ^ 1573561339));
                }
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(1216118423 >> 6 ^ 20328204), ResponseText.StringDecoder.tE1kD1vbB(50855004 ^ 50805664));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(766298353 ^ 767236079), ResponseText.StringDecoder.tE1kD1vbB(unchecked(1903431640 + 1395131897) ^ -996246475));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(1826026672 ^ 1824599028), ResponseText.StringDecoder.tE1kD1vbB(unchecked(-1978999510 + 1210888160) ^ -768065900));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-1460172869 << 3 ^ 1202447028), ResponseText.StringDecoder.tE1kD1vbB(unchecked(-(1536875249)) ^ -1536466929));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(1866453575 ^ 1864895957), ResponseText.StringDecoder.tE1kD1vbB(834744009 ^ 835981837));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-103055935 >> 1 ^ -50699976), ResponseText.StringDecoder.tE1kD1vbB(unchecked(-2113494886 + 1348156814) ^ -763964878));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-1460172869 << 3 ^ 1202446886), ResponseText.StringDecoder.tE1kD1vbB(351238485 ^ 351219627));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-1485152368 ^ -1485979722), ResponseText.StringDecoder.tE1kD1vbB(unchecked(761553650 - 2051195075) ^ -1289420111));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-1658829411 ^ -1657297455), ResponseText.StringDecoder.tE1kD1vbB(1384818230 ^ 1385041026));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(80464608 ^ 81537684), ResponseText.StringDecoder.tE1kD1vbB(unchecked(-1173338027 + 2086338492) ^ 913302251));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(50855004 ^ 51387590), ResponseText.StringDecoder.tE1kD1vbB(-1290911907 ^ -1290125793));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(20027011 ^ -45226763 ^ -60058956), ResponseText.StringDecoder.tE1kD1vbB(unchecked(-301293704 + -381425173) ^ -681931921));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(1503303668 ^ 1502443292), ResponseText.StringDecoder.tE1kD1vbB(1065419940 << 5 ^ -266292310));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(unchecked(546448557 + -294591704) ^ 253028039), ResponseText.StringDecoder.tE1kD1vbB(1367462090 ^ 1367574670));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(1367462090 ^ 1368797680), ResponseText.StringDecoder.tE1kD1vbB(-850146419 ^ -850935021));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-232033548 ^ -56706886 ^ 245508906), ResponseText.StringDecoder.tE1kD1vbB(2086189940 ^ 2085401476));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-1982731255 ^ -1983509115), ResponseText.StringDecoder.tE1kD1vbB(1415024523 ^ 1413700961));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(~92743403 ^ -93374302), ResponseText.StringDecoder.tE1kD1vbB(-1321574585 << 4 ^ 330430336));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-1549677808 ^ -1548342578), ResponseText.StringDecoder.tE1kD1vbB(473488126 ^ 472978692));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(unchecked(1099869542 + 1906971231) ^ -1288741427), ResponseText.StringDecoder.tE1kD1vbB(~1263060976 ^ -1264370489));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-1321574585 << 4 ^ 330438208), ResponseText.StringDecoder.tE1kD1vbB(~1006863667 ^ -1008159776));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-2119370360 ^ -2118444078), ResponseText.StringDecoder.tE1kD1vbB(80464608 ^ 81581730));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(240627106 ^ 239095584), ResponseText.StringDecoder.tE1kD1vbB(-103055935 >> 1 ^ -50445450));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(1970562279 ^ 1969456715), ResponseText.StringDecoder.tE1kD1vbB(-1127559149 ^ -1111617199 ^ 23118880));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(1138168209 >> 6 ^ 18398866), ResponseText.StringDecoder.tE1kD1vbB(1384818230 ^ 1386113424));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-1982731255 ^ -1983508745), ResponseText.StringDecoder.tE1kD1vbB(unchecked(1099869542 + 1906971231) ^ -1289011049));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-1547446362 ^ -1546374016), ResponseText.StringDecoder.tE1kD1vbB(164329923 ^ 165652775));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(769030715 ^ 767662443), ResponseText.StringDecoder.tE1kD1vbB(-340941255 ^ -340154749));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(~-688718323 ^ 689627786), ResponseText.StringDecoder.tE1kD1vbB(unchecked(-2103011673 - -1531974587) ^ -572174298));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(~-688718323 ^ 689627728), ResponseText.StringDecoder.tE1kD1vbB(unchecked(1099869542 + 1906971231) ^ -1289009829));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-1485152368 ^ -1485980582), ResponseText.StringDecoder.tE1kD1vbB(-340941255 ^ -339845951));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(1078490029 << 6 ^ 302713012), ResponseText.StringDecoder.tE1kD1vbB(-1460172869 << 3 ^ 1202701966));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(784771252 ^ 785468584), ResponseText.StringDecoder.tE1kD1vbB(603723631 << 2 ^ -1880906234));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(1017330724 ^ 1018484834), ResponseText.StringDecoder.tE1kD1vbB(301951573 << 5 ^ 1073657486));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-1460172869 << 3 ^ 1202444726), ResponseText.StringDecoder.tE1kD1vbB(1384818230 ^ 1385781918));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(1714229692 ^ 1715139876), ResponseText.StringDecoder.tE1kD1vbB(-640206263 ^ -641415337));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-1621883889 ^ 581786426 ^ -1108427787), ResponseText.StringDecoder.tE1kD1vbB(1484074736 ^ 1483133798));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(2102383723 ^ 2102931585), ResponseText.StringDecoder.tE1kD1vbB(-1549677808 ^ -1548602084));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(unchecked(-(473256990)) ^ -472035600), ResponseText.StringDecoder.tE1kD1vbB(164329923 ^ 164179889));
                unchecked
                {
                    // -1978999510 + 1210888160 = -768111350 and -1173338027 + 2086338492 =
                    // 913000465 both fit in int.
                    FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-1978999510 + 1210888160 ^ -769628106), ResponseText.StringDecoder.tE1kD1vbB(-1173338027 + 2086338492 ^ 913265645));
                }
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-2119370360 ^ -2118443796), ResponseText.StringDecoder.tE1kD1vbB(1334791235 ^ 1334799209));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(unchecked(1584190542 + -2041780242) ^ -458335822), ResponseText.StringDecoder.tE1kD1vbB(769030715 ^ 769112635));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(2102383723 ^ 2102931933), ResponseText.StringDecoder.tE1kD1vbB(unchecked(1519087477 - -1524264022) ^ -1250878343));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(unchecked(-1173338027 + 2086338492) ^ 914140657), ResponseText.StringDecoder.tE1kD1vbB(368756450 >> 3 ^ 44580998));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(unchecked(546448557 + -294591704) ^ 253026781), ResponseText.StringDecoder.tE1kD1vbB(896650702 ^ 896735802));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(955612057 ^ 954375595), ResponseText.StringDecoder.tE1kD1vbB(-340941255 ^ -340820477));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-2119370360 ^ -2118443054), ResponseText.StringDecoder.tE1kD1vbB(-1391946383 ^ -1390441303));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(1576631450 >> 4 ^ 97022285), ResponseText.StringDecoder.tE1kD1vbB(unchecked(-(473256990)) ^ -472010294));
                unchecked
                {
                    // The value's 1099869542 + 1906971231 wraps to -1288126523; the key's
                    // -(525581976) is a plain negation.
                    FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-(525581976) ^ -524572732), ResponseText.StringDecoder.tE1kD1vbB(1099869542 + 1906971231 ^ -1288723011));
                }
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(unchecked(-(596274364)) ^ -597527150), ResponseText.StringDecoder.tE1kD1vbB(592191197 ^ 593167835));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(1515596595 ^ 129796115 ^ 1576879582), ResponseText.StringDecoder.tE1kD1vbB(-1395676576 >> 1 ^ -698183412));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(1576631450 >> 4 ^ 97022177), ResponseText.StringDecoder.tE1kD1vbB(1810330776 << 5 ^ 2096980440));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(unchecked(-811404927 - -1184974598) ^ 374595543), ResponseText.StringDecoder.tE1kD1vbB(-480441820 ^ -480321148));
                unchecked
                {
                    // Both constants in this block are plain negations, -(525581976) and
                    // -(596274364), so the block gives the same results as a checked context
                    // would.
                    FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-(525581976) ^ -524573166), ResponseText.StringDecoder.tE1kD1vbB(-(596274364) ^ -596213942));
                }
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(unchecked(1799940252 - 291367419) ^ 1509759235), ResponseText.StringDecoder.tE1kD1vbB(2102383723 ^ 2103171303));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(unchecked(1519087477 - -1524264022) ^ -1250804729), ResponseText.StringDecoder.tE1kD1vbB(849007752 ^ 848222618));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(unchecked(-301293704 + -381425173) ^ -682004841), ResponseText.StringDecoder.tE1kD1vbB(-100347620 << 5 ^ 1083853640));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-176059267 << 3 ^ -1407480842), ResponseText.StringDecoder.tE1kD1vbB(1576631450 >> 4 ^ 98239025));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-1982731255 ^ -1983511473), ResponseText.StringDecoder.tE1kD1vbB(unchecked(267282873 + 157485802) ^ 424036379));
                unchecked
                {
                    // 470801473 + 1990329690 = 2461131163 is above int.MaxValue and wraps to
                    // 2461131163 - 4294967296 = -1833836133. The key's -1289641425 fits.
                    FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(761553650 - 2051195075 ^ -1288287557), ResponseText.StringDecoder.tE1kD1vbB(470801473 + 1990329690 ^ -1834384457));
                }
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(unchecked(1799940252 - 291367419) ^ 1509758589), ResponseText.StringDecoder.tE1kD1vbB(-370388556 ^ -369599572));
                unchecked
                {
                    // -2103011673 - -1531974587 = -571037086 and -555537758 - -344161635 =
                    // -211376123, so both sides stay in range.
                    FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-2103011673 - -1531974587 ^ -572439708), ResponseText.StringDecoder.tE1kD1vbB(-555537758 - -344161635 ^ -210486687));
                }
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(unchecked(-(525581976)) ^ -524572602), ResponseText.StringDecoder.tE1kD1vbB(1384818230 ^ 1385004840));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(unchecked(470801473 + 1990329690) ^ -1834612541), ResponseText.StringDecoder.tE1kD1vbB(-1621883889 ^ 581786426 ^ -1107392925));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(603723631 << 2 ^ -1880640452), ResponseText.StringDecoder.tE1kD1vbB(757968624 ^ 758794074));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(240627106 ^ 239092844), ResponseText.StringDecoder.tE1kD1vbB(1334791235 ^ 1335403957));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(368756450 >> 3 ^ 44610772), ResponseText.StringDecoder.tE1kD1vbB(-1127559149 ^ -1111617199 ^ 23896836));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(unchecked(-338792315 - 1751041388) ^ -2089269397), ResponseText.StringDecoder.tE1kD1vbB(-1391946383 ^ -1391397105));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(1415024523 ^ 1413505883), ResponseText.StringDecoder.tE1kD1vbB(590435108 ^ -334067700 ^ -819686388));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-1753100291 ^ -1751768317), ResponseText.StringDecoder.tE1kD1vbB(638094120 << 3 ^ 809965088));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(unchecked(-(525581976)) ^ -524571582), ResponseText.StringDecoder.tE1kD1vbB(-1639008251 << 6 ^ -1816480380));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-340941255 ^ -340112543), ResponseText.StringDecoder.tE1kD1vbB(unchecked(-(-1494326397)) ^ 1493306499));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(138115654 ^ 137140162), ResponseText.StringDecoder.tE1kD1vbB(766298353 ^ 767065433));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(834744009 ^ 836158331), ResponseText.StringDecoder.tE1kD1vbB(849007752 ^ 848156448));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-1522168350 ^ -1521328068), ResponseText.StringDecoder.tE1kD1vbB(-1391946383 ^ -1390664719));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(2001257685 ^ 2002725593), ResponseText.StringDecoder.tE1kD1vbB(-390272926 ^ -391618930));
                unchecked
                {
                    // -2113494886 + 1348156814 = -765338072 and -(-326180897) = 326180897 both fit
                    // in int.
                    FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-2113494886 + 1348156814 ^ -764006384), ResponseText.StringDecoder.tE1kD1vbB(-(-326180897) ^ 325425017));
                }
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(1367462090 ^ 1368800940), ResponseText.StringDecoder.tE1kD1vbB(1078490029 << 6 ^ 302537970));
                unchecked
                {
                    // The value's 1736209910 + 1990835607 wraps to -567921779 once more, here
                    // XORed with -567112807, so the int passed differs from the earlier rows built
                    // on that sum.
                    FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-(1536875249) ^ -1535980611), ResponseText.StringDecoder.tE1kD1vbB(1736209910 + 1990835607 ^ -567112807));
                }
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-618471139 ^ -617279491), ResponseText.StringDecoder.tE1kD1vbB(unchecked(-(-326180897)) ^ 326866321));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-1391946383 ^ -1390445955), ResponseText.StringDecoder.tE1kD1vbB(-1624486835 ^ -1623657313));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(886195031 ^ 885369857), ResponseText.StringDecoder.tE1kD1vbB(unchecked(-338792315 - 1751041388) ^ -2090144529));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(1714443969 ^ -1988125224 ^ -279436131), ResponseText.StringDecoder.tE1kD1vbB(-572737316 << 4 ^ -574376398));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-384280483 ^ -384845847), ResponseText.StringDecoder.tE1kD1vbB(-235736382 ^ -235221280));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(2001257685 ^ 2002725687), ResponseText.StringDecoder.tE1kD1vbB(590435108 ^ -334067700 ^ -818659516));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(1866453575 ^ 1864901205), ResponseText.StringDecoder.tE1kD1vbB(unchecked(546448557 + -294591704) ^ 251740009));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(20027011 ^ -45226763 ^ -60063178), ResponseText.StringDecoder.tE1kD1vbB(unchecked(-1978999510 + 1210888160) ^ -769365402));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-1624486835 ^ -1623475139), ResponseText.StringDecoder.tE1kD1vbB(-2119370360 ^ -2118181258));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(1078490029 << 6 ^ 302717918), ResponseText.StringDecoder.tE1kD1vbB(-1658829411 ^ -1657471021));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(2107136034 ^ 2106566908), ResponseText.StringDecoder.tE1kD1vbB(1261907622 >> 6 ^ 20233738));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(240627106 ^ 239099070), ResponseText.StringDecoder.tE1kD1vbB(unchecked(-555537758 - -344161635) ^ -210675383));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(1216118423 >> 6 ^ 20316298), ResponseText.StringDecoder.tE1kD1vbB(603723631 << 2 ^ -1880604816));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(1123279486 >> 3 ^ 139038195), ResponseText.StringDecoder.tE1kD1vbB(1970562279 ^ 1969460491));
                unchecked
                {
                    // -137019360 + -1898327523 = -2035346883 (key) and -2113494886 + 1348156814 =
                    // -765338072 (value) both fit, so neither constant wraps.
                    FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-137019360 + -1898327523 ^ -2034704363), ResponseText.StringDecoder.tE1kD1vbB(-2113494886 + 1348156814 ^ -764007298));
                }
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(unchecked(470801473 + 1990329690) ^ -1834609913), ResponseText.StringDecoder.tE1kD1vbB(-685306186 ^ -2068419792 ^ 1401280668));
                unchecked
                {
                    // 1584190542 + -2041780242 = -457589700 and -338792315 - 1751041388 =
                    // -2089833703 both stay above int.MinValue.
                    FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(1584190542 + -2041780242 ^ -458338498), ResponseText.StringDecoder.tE1kD1vbB(-338792315 - 1751041388 ^ -2089085337));
                }
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(unchecked(-1978999510 + 1210888160) ^ -769622436), ResponseText.StringDecoder.tE1kD1vbB(-1603629743 >> 3 ^ -199627698));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(603723631 << 2 ^ -1880643208), ResponseText.StringDecoder.tE1kD1vbB(2102383723 ^ 2103143163));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(1190242219 ^ 1189499467), ResponseText.StringDecoder.tE1kD1vbB(-100347620 << 5 ^ 1083088040));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-340941255 ^ -340111263), ResponseText.StringDecoder.tE1kD1vbB(unchecked(-811404927 - -1184974598) ^ 374376249));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-1409005705 ^ -1407995471), ResponseText.StringDecoder.tE1kD1vbB(unchecked(-(1536875249)) ^ -1536861621));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-1290911907 ^ -1290155605), ResponseText.StringDecoder.tE1kD1vbB(~1263060976 ^ -1262495589));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(1367462090 ^ 1368795118), ResponseText.StringDecoder.tE1kD1vbB(unchecked(1903431640 + 1395131897) ^ -997226839));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(1334791235 ^ 1335409431), ResponseText.StringDecoder.tE1kD1vbB(1415024523 ^ 1413749849));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-1755728575 ^ -1756475563), ResponseText.StringDecoder.tE1kD1vbB(2107136034 ^ 2107087712));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(unchecked(-137019360 + -1898327523) ^ -2034702215), ResponseText.StringDecoder.tE1kD1vbB(-100347620 << 5 ^ 1083564058));
                unchecked
                {
                    // 1799940252 - 291367419 = 1508572833 fits; -(473256990) is a plain negation.
                    FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(1799940252 - 291367419 ^ 1509754067), ResponseText.StringDecoder.tE1kD1vbB(-(473256990) ^ -473274928));
                }
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(80464608 ^ 81539138), ResponseText.StringDecoder.tE1kD1vbB(unchecked(-137019360 + -1898327523) ^ -2035363223));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(603723631 << 2 ^ -1880643732), ResponseText.StringDecoder.tE1kD1vbB(~-688718323 ^ 689877810));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(784771252 ^ 785470388), ResponseText.StringDecoder.tE1kD1vbB(-480494090 ^ -481325354));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-685306186 ^ -2068419792 ^ 1401331368), ResponseText.StringDecoder.tE1kD1vbB(unchecked(-(473256990)) ^ -472303462));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-1127559149 ^ -1111617199 ^ 23280156), ResponseText.StringDecoder.tE1kD1vbB(1334791235 ^ 1335680913));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-655458288 ^ -654738532), ResponseText.StringDecoder.tE1kD1vbB(unchecked(1903431640 + 1395131897) ^ -997462419));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(80464608 ^ 81539384), ResponseText.StringDecoder.tE1kD1vbB(unchecked(-137019360 + -1898327523) ^ -2034700741));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-1624486835 ^ -1623478167), ResponseText.StringDecoder.tE1kD1vbB(20027011 ^ -45226763 ^ -58788258));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-1409005705 ^ -1407993053), ResponseText.StringDecoder.tE1kD1vbB(unchecked(1903431640 + 1395131897) ^ -996712445));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(590435108 ^ -334067700 ^ -818927702), ResponseText.StringDecoder.tE1kD1vbB(1826026672 ^ 1826057470));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(~1006863667 ^ -1007974786), ResponseText.StringDecoder.tE1kD1vbB(-572737316 << 4 ^ -574081368));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(351238485 ^ 351831477), ResponseText.StringDecoder.tE1kD1vbB(1190242219 ^ 1190223959));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(unchecked(-(-1574807925)) ^ 1573540965), ResponseText.StringDecoder.tE1kD1vbB(102178807 ^ 102069779));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-103055935 >> 1 ^ -50707490), ResponseText.StringDecoder.tE1kD1vbB(1390301532 ^ 1388737222));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(1216118423 >> 6 ^ 20319342), ResponseText.StringDecoder.tE1kD1vbB(1484074736 ^ 1482709692));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-685306186 ^ -2068419792 ^ 1401329732), ResponseText.StringDecoder.tE1kD1vbB(1503303668 ^ 1503543128));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(603723631 << 2 ^ -1880645554), ResponseText.StringDecoder.tE1kD1vbB(-1603629743 >> 3 ^ -199577718));
                // The value, 638094120 << 3 ^ 809766846, is written identically on a later row, so
                // both keys map to the string returned for that same int.
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-232033548 ^ -56706886 ^ 245511182), ResponseText.StringDecoder.tE1kD1vbB(638094120 << 3 ^ 809766846));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(769030715 ^ 767657033), ResponseText.StringDecoder.tE1kD1vbB(unchecked(-1179424211 + -1439942225) ^ 1675297602));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(1714443969 ^ -1988125224 ^ -279431749), ResponseText.StringDecoder.tE1kD1vbB(unchecked(-2113494886 + 1348156814) ^ -763892726));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(~-688718323 ^ 689635110), ResponseText.StringDecoder.tE1kD1vbB(138115654 ^ 137121272));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-1253007126 ^ -1253613586), ResponseText.StringDecoder.tE1kD1vbB(2107136034 ^ 2107108284));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(757968624 ^ 758796742), ResponseText.StringDecoder.tE1kD1vbB(-1639008251 << 6 ^ -1818213312));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-655458288 ^ -654737546), ResponseText.StringDecoder.tE1kD1vbB(unchecked(-2113494886 + 1348156814) ^ -763959654));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(unchecked(1217789448 - -864873158) ^ 2083854166), ResponseText.StringDecoder.tE1kD1vbB(-1624486835 ^ -1623688811));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-1290911907 ^ -1290157931), ResponseText.StringDecoder.tE1kD1vbB(-1603629743 >> 3 ^ -199595828));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(1367462090 ^ 1368796976), ResponseText.StringDecoder.tE1kD1vbB(unchecked(-555537758 - -344161635) ^ -210384735));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(1017330724 ^ 1018903566), ResponseText.StringDecoder.tE1kD1vbB(1826026672 ^ 1824713626));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(757968624 ^ 758492844), ResponseText.StringDecoder.tE1kD1vbB(769030715 ^ 769391981));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(784771252 ^ 786343992), ResponseText.StringDecoder.tE1kD1vbB(1123279486 >> 3 ^ 139020029));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(unchecked(-137019360 + -1898327523) ^ -2034822435), ResponseText.StringDecoder.tE1kD1vbB(57449470 ^ 58433770));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(112865589 << 1 ^ 225207162), ResponseText.StringDecoder.tE1kD1vbB(unchecked(1903431640 + 1395131897) ^ -997644179));
                unchecked
                {
                    // -(-72006433) is 72006433. The value's -2113494886 + 1348156814 = -765338072
                    // fits.
                    FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-(-72006433) ^ 72530531), ResponseText.StringDecoder.tE1kD1vbB(-2113494886 + 1348156814 ^ -763959914));
                }
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-1395676576 >> 1 ^ -696265662), ResponseText.StringDecoder.tE1kD1vbB(791952941 ^ 791712921));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(791952941 ^ 791429001), ResponseText.StringDecoder.tE1kD1vbB(1261907622 >> 6 ^ 19428928));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(unchecked(-(473256990)) ^ -472733130), ResponseText.StringDecoder.tE1kD1vbB(1078490029 << 6 ^ 302766072));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(896650702 ^ 896126920), ResponseText.StringDecoder.tE1kD1vbB(-685306186 ^ -2068419792 ^ 1401076270));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(unchecked(1584190542 + -2041780242) ^ -459162102), ResponseText.StringDecoder.tE1kD1vbB(1810330776 << 5 ^ 2096869316));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-1732173153 << 3 ^ -971958640), ResponseText.StringDecoder.tE1kD1vbB(2107136034 ^ 2106418528));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(unchecked(1481031353 + -2120149399) ^ -637544518), ResponseText.StringDecoder.tE1kD1vbB(-100347620 << 5 ^ 1084131522));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(unchecked(1519087477 - -1524264022) ^ -1250043647), ResponseText.StringDecoder.tE1kD1vbB(301951573 << 5 ^ 1072292150));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-407308164 ^ -408880506), ResponseText.StringDecoder.tE1kD1vbB(757968624 ^ 758812774));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-1522168350 ^ -1520595250), ResponseText.StringDecoder.tE1kD1vbB(-390272926 ^ -391391390));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(80464608 ^ 80988604), ResponseText.StringDecoder.tE1kD1vbB(-542864607 >> 3 ^ -68964862));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(757968624 ^ 758492542), ResponseText.StringDecoder.tE1kD1vbB(-542864607 >> 3 ^ -68964694));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-850146419 ^ -850671565), ResponseText.StringDecoder.tE1kD1vbB(-1391946383 ^ -1390565171));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-1391946383 ^ -1391421823), ResponseText.StringDecoder.tE1kD1vbB(unchecked(-(1536875249)) ^ -1536024911));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(unchecked(-2113494886 + 1348156814) ^ -763766264), ResponseText.StringDecoder.tE1kD1vbB(-1460172869 << 3 ^ 1201944970));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(368756450 >> 3 ^ 44522574), ResponseText.StringDecoder.tE1kD1vbB(1390301532 ^ 1388729758));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(1367462090 ^ 1369035830), ResponseText.StringDecoder.tE1kD1vbB(1714229692 ^ 1714008302));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(791952941 ^ 791427843), ResponseText.StringDecoder.tE1kD1vbB(50855004 ^ 51592830));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-1624486835 ^ -1623963373), ResponseText.StringDecoder.tE1kD1vbB(1958162270 >> 1 ^ 979076229));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(590435108 ^ -334067700 ^ -817897800), ResponseText.StringDecoder.tE1kD1vbB(57449470 ^ 57557530));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(unchecked(-(1097170182)) ^ -1098741958), ResponseText.StringDecoder.tE1kD1vbB(2086189940 ^ 2086527164));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(590435108 ^ -334067700 ^ -817897766), ResponseText.StringDecoder.tE1kD1vbB(unchecked(-1130630810 + -867392868) ^ -1997682670));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(80464608 ^ 80989378), ResponseText.StringDecoder.tE1kD1vbB(107471329 ^ 2002015426 ^ 1899759293));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-850146419 ^ -850670119), ResponseText.StringDecoder.tE1kD1vbB(351238485 ^ 350305365));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(1390301532 ^ 1388730328), ResponseText.StringDecoder.tE1kD1vbB(638094120 << 3 ^ 809766846));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-1395676576 >> 1 ^ -696265850), ResponseText.StringDecoder.tE1kD1vbB(1866453575 ^ 1866167001));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(757968624 ^ 758491158), ResponseText.StringDecoder.tE1kD1vbB(57449470 ^ 58229972));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(592191197 ^ 592714181), ResponseText.StringDecoder.tE1kD1vbB(unchecked(-1882896407 + -1672498266) ^ 739867865));
                unchecked
                {
                    // -(-1574807925) = 1574807925 and 598809331 + -1083556435 = -484747104 are
                    // both in range.
                    FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-(-1574807925) ^ 1573236285), ResponseText.StringDecoder.tE1kD1vbB(598809331 + -1083556435 ^ -484739112));
                }
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(unchecked(2055481476 - 60918629) ^ 1996135013), ResponseText.StringDecoder.tE1kD1vbB(1503303668 ^ 1503156838));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(766298353 ^ 766824283), ResponseText.StringDecoder.tE1kD1vbB(unchecked(-1179424211 + -1439942225) ^ 1675299176));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-1395676576 >> 1 ^ -696266004), ResponseText.StringDecoder.tE1kD1vbB(unchecked(-555537758 - -344161635) ^ -211680513));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(1415024523 ^ 1414498183), ResponseText.StringDecoder.tE1kD1vbB(-1460172869 << 3 ^ 1202277774));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(1017330724 ^ 1018901530), ResponseText.StringDecoder.tE1kD1vbB(1017330724 ^ 1018460690));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(unchecked(546448557 + -294591704) ^ 253431739), ResponseText.StringDecoder.tE1kD1vbB(-340941255 ^ -340074321));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-2063618334 ^ -2065193406), ResponseText.StringDecoder.tE1kD1vbB(-1603629743 >> 3 ^ -199616884));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(1484074736 ^ 1483548192), ResponseText.StringDecoder.tE1kD1vbB(unchecked(1799940252 - 291367419) ^ 1509800193));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(unchecked(-338792315 - 1751041388) ^ -2089311717), ResponseText.StringDecoder.tE1kD1vbB(-1982731255 ^ -1983470543));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-513145369 >> 6 ^ -6446811), ResponseText.StringDecoder.tE1kD1vbB(-1982731255 ^ -1983757319));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(unchecked(1481031353 + -2120149399) ^ -637543354), ResponseText.StringDecoder.tE1kD1vbB(1958162270 >> 1 ^ 977807331));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(unchecked(-(-1574807925)) ^ 1573232865), ResponseText.StringDecoder.tE1kD1vbB(1714443969 ^ -1988125224 ^ -279214211));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(638094120 << 3 ^ 811356294), ResponseText.StringDecoder.tE1kD1vbB(-103055935 >> 1 ^ -50728392));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(unchecked(1799940252 - 291367419) ^ 1509095255), ResponseText.StringDecoder.tE1kD1vbB(791952941 ^ 790853579));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(unchecked(-(-326180897)) ^ 325659145), ResponseText.StringDecoder.tE1kD1vbB(1216118423 >> 6 ^ 20070664));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(1810330776 << 5 ^ 2096535896), ResponseText.StringDecoder.tE1kD1vbB(590435108 ^ -334067700 ^ -818699856));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(1515596595 ^ 129796115 ^ 1576184234), ResponseText.StringDecoder.tE1kD1vbB(1163703703 ^ 1162399601));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(unchecked(1519087477 - -1524264022) ^ -1250045583), ResponseText.StringDecoder.tE1kD1vbB(-1732173153 << 3 ^ -972475754));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-384280483 ^ -385854799), ResponseText.StringDecoder.tE1kD1vbB(unchecked(267282873 + 157485802) ^ 424929467));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(784771252 ^ 786342824), ResponseText.StringDecoder.tE1kD1vbB(unchecked(-(1536875249)) ^ -1536004427));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(1503303668 ^ 1501732026), ResponseText.StringDecoder.tE1kD1vbB(107471329 ^ 2002015426 ^ 1898248479));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-685306186 ^ -2068419792 ^ 1401515768), ResponseText.StringDecoder.tE1kD1vbB(unchecked(1584190542 + -2041780242) ^ -458297194));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-1639008251 << 6 ^ -1816786192), ResponseText.StringDecoder.tE1kD1vbB(unchecked(-(525581976)) ^ -524612490));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(unchecked(761553650 - 2051195075) ^ -1288066609), ResponseText.StringDecoder.tE1kD1vbB(~92743403 ^ -92591198));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-1547446362 ^ -1545872460), ResponseText.StringDecoder.tE1kD1vbB(1866453575 ^ 1866211509));
                unchecked
                {
                    // 761553650 - 2051195075 = -1289641425 and -2113494886 + 1348156814 =
                    // -765338072 both fit.
                    FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(761553650 - 2051195075 ^ -1288065427), ResponseText.StringDecoder.tE1kD1vbB(-2113494886 + 1348156814 ^ -765331198));
                }
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(unchecked(598809331 + -1083556435) ^ -486320940), ResponseText.StringDecoder.tE1kD1vbB(-685306186 ^ -2068419792 ^ 1401988486));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(unchecked(1903431640 + 1395131897) ^ -997975691), ResponseText.StringDecoder.tE1kD1vbB(-390272926 ^ -391403592));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(1334791235 ^ 1335312533), ResponseText.StringDecoder.tE1kD1vbB(-480494090 ^ -481801148));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(1138168209 >> 6 ^ 18305344), ResponseText.StringDecoder.tE1kD1vbB(unchecked(-(-326180897)) ^ 325480611));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(unchecked(-(-1574807925)) ^ 1573233741), ResponseText.StringDecoder.tE1kD1vbB(757968624 ^ 758840862));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(unchecked(-(-326180897)) ^ 325659977), ResponseText.StringDecoder.tE1kD1vbB(1190242219 ^ 1189541631));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(unchecked(-1130630810 + -867392868) ^ -1997497960), ResponseText.StringDecoder.tE1kD1vbB(955612057 ^ 954346029));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-1753100291 ^ -1751530953), ResponseText.StringDecoder.tE1kD1vbB(unchecked(546448557 + -294591704) ^ 252991105));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(1190242219 ^ 1189718615), ResponseText.StringDecoder.tE1kD1vbB(1714229692 ^ 1715093512));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(unchecked(-(1097170182)) ^ -1098740522), ResponseText.StringDecoder.tE1kD1vbB(-542864607 >> 3 ^ -68959288));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(unchecked(-(-72006433)) ^ 72529279), ResponseText.StringDecoder.tE1kD1vbB(-384280483 ^ -384890027));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(unchecked(1584190542 + -2041780242) ^ -459165006), ResponseText.StringDecoder.tE1kD1vbB(1484074736 ^ 1483134986));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(834744009 ^ 836313097), ResponseText.StringDecoder.tE1kD1vbB(-232033548 ^ -56706886 ^ 245537278));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(138115654 ^ 136541366), ResponseText.StringDecoder.tE1kD1vbB(1334791235 ^ 1335367749));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(unchecked(1903431640 + 1395131897) ^ -997975309), ResponseText.StringDecoder.tE1kD1vbB(-1753100291 ^ -1752025075));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(1484074736 ^ 1483547042), ResponseText.StringDecoder.tE1kD1vbB(unchecked(-1978999510 + 1210888160) ^ -769599058));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(1866453575 ^ 1864883651), ResponseText.StringDecoder.tE1kD1vbB(-542864607 >> 3 ^ -68959134));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(784771252 ^ 786343680), ResponseText.StringDecoder.tE1kD1vbB(1714443969 ^ -1988125224 ^ -279404933));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-850146419 ^ -850672533), ResponseText.StringDecoder.tE1kD1vbB(-553394129 ^ -552290923));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(unchecked(1584190542 + -2041780242) ^ -459166678), ResponseText.StringDecoder.tE1kD1vbB(164329923 ^ 165533503));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(unchecked(-(596274364)) ^ -596802804), ResponseText.StringDecoder.tE1kD1vbB(-480441820 ^ -481741130));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(1017330724 ^ 1018899548), ResponseText.StringDecoder.tE1kD1vbB(-1127559149 ^ -1111617199 ^ 23304170));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(301951573 << 5 ^ 1073043978), ResponseText.StringDecoder.tE1kD1vbB(-407308164 ^ -407916682));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(57449470 ^ 57969444), ResponseText.StringDecoder.tE1kD1vbB(unchecked(-(-169260964)) ^ 168744256));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-572737316 << 4 ^ -573334294), ResponseText.StringDecoder.tE1kD1vbB(-1681582116 ^ -1679985374));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(138115654 ^ 136538934), ResponseText.StringDecoder.tE1kD1vbB(1576631450 >> 4 ^ 96962155));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(unchecked(-(1536875249)) ^ -1535298379), ResponseText.StringDecoder.tE1kD1vbB(886195031 ^ 885674685));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-1982731255 ^ -1983252273), ResponseText.StringDecoder.tE1kD1vbB(-1621883889 ^ 581786426 ^ -1108604347));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-1603629743 >> 3 ^ -199932754), ResponseText.StringDecoder.tE1kD1vbB(473488126 ^ 472795010));
                // -825697843 >> 3 divides by 8 with rounding toward negative infinity:
                // -103212230.375 becomes -103212231.
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(unchecked(-(-1574807925)) ^ 1573239861), ResponseText.StringDecoder.tE1kD1vbB(-825697843 >> 3 ^ -102897593));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-1755728575 ^ -1757306817), ResponseText.StringDecoder.tE1kD1vbB(-480441820 ^ -480642580));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-1753100291 ^ -1751524793), ResponseText.StringDecoder.tE1kD1vbB(unchecked(-(473256990)) ^ -473035544));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(unchecked(-(1536875249)) ^ -1535299337), ResponseText.StringDecoder.tE1kD1vbB(1866453575 ^ 1866167569));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-92476199 ^ -94045459), ResponseText.StringDecoder.tE1kD1vbB(-1658829411 ^ -1657829665));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(1866453575 ^ 1864877109), ResponseText.StringDecoder.tE1kD1vbB(-640206263 ^ -640091693));
                unchecked
                {
                    // This block holds only negations, -(596274364) and -(473256990), so it gives
                    // the same constants a checked context would.
                    FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-(596274364) ^ -596802070), ResponseText.StringDecoder.tE1kD1vbB(-(473256990) ^ -473236196));
                }
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(102178807 ^ 101648667), ResponseText.StringDecoder.tE1kD1vbB(unchecked(-2113494886 + 1348156814) ^ -765100362));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(unchecked(-1882896407 + -1672498266) ^ 739044519), ResponseText.StringDecoder.tE1kD1vbB(-232033548 ^ -56706886 ^ 246914108));
                unchecked
                {
                    // -338792315 - 1751041388 = -2089833703 and -2103011673 - -1531974587 =
                    // -571037086 are both in range.
                    FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-338792315 - 1751041388 ^ -2089304961), ResponseText.StringDecoder.tE1kD1vbB(-2103011673 - -1531974587 ^ -571297378));
                }
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-390272926 ^ -391839808), ResponseText.StringDecoder.tE1kD1vbB(-618471139 ^ -617798929));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(1261907622 >> 6 ^ 20237146), ResponseText.StringDecoder.tE1kD1vbB(~92743403 ^ -92857012));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(unchecked(-2103011673 - -1531974587) ^ -571559298), ResponseText.StringDecoder.tE1kD1vbB(1415024523 ^ 1413666075));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(1503303668 ^ 1501728686), ResponseText.StringDecoder.tE1kD1vbB(603723631 << 2 ^ -1880815884));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(164329923 ^ 164847957), ResponseText.StringDecoder.tE1kD1vbB(107471329 ^ 2002015426 ^ 1898376923));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(849007752 ^ 847432796), ResponseText.StringDecoder.tE1kD1vbB(1334791235 ^ 1335496899));
                unchecked
                {
                    // 1736209910 + 1990835607 wraps to -567921779 on the key. 267282873 +
                    // 157485802 = 424768675 on the value fits.
                    FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(1736209910 + 1990835607 ^ -566351203), ResponseText.StringDecoder.tE1kD1vbB(267282873 + 157485802 ^ 424760217));
                }
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(791952941 ^ 791422819), ResponseText.StringDecoder.tE1kD1vbB(unchecked(-(596274364)) ^ -596366262));
                // Key and value both start from 1810330776 << 5 = 2096009984 and differ only in
                // the XOR constant (2096532106 and 2096018474).
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(1810330776 << 5 ^ 2096532106), ResponseText.StringDecoder.tE1kD1vbB(1810330776 << 5 ^ 2096018474));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(1138168209 >> 6 ^ 18302348), ResponseText.StringDecoder.tE1kD1vbB(-1621883889 ^ 581786426 ^ -1107622031));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(unchecked(267282873 + 157485802) ^ 424242859), ResponseText.StringDecoder.tE1kD1vbB(1078490029 << 6 ^ 302626092));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(102178807 ^ 101647807), ResponseText.StringDecoder.tE1kD1vbB(-513145369 >> 6 ^ -7276817));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(unchecked(-(473256990)) ^ -472731292), ResponseText.StringDecoder.tE1kD1vbB(849007752 ^ 848268276));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(unchecked(2055481476 - 60918629) ^ 1996130265), ResponseText.StringDecoder.tE1kD1vbB(-1547446362 ^ -1546209370));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-1395676576 >> 1 ^ -696267212), ResponseText.StringDecoder.tE1kD1vbB(-572737316 << 4 ^ -572592708));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(1190242219 ^ 1189723375), ResponseText.StringDecoder.tE1kD1vbB(-370388556 ^ -369545012));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(unchecked(1799940252 - 291367419) ^ 1509090595), ResponseText.StringDecoder.tE1kD1vbB(-1549677808 ^ -1548441224));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(1810330776 << 5 ^ 2096531650), ResponseText.StringDecoder.tE1kD1vbB(-1621883889 ^ 581786426 ^ -1108591523));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(1714229692 ^ 1714752956), ResponseText.StringDecoder.tE1kD1vbB(-235736382 ^ -235064960));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-640206263 ^ -640735735), ResponseText.StringDecoder.tE1kD1vbB(102178807 ^ 102292589));
                unchecked
                {
                    // -555537758 - -344161635 = -211376123 fits, and 1217789448 - -864873158 =
                    // 2082662606 fits just under int.MaxValue.
                    FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-555537758 - -344161635 ^ -209800069), ResponseText.StringDecoder.tE1kD1vbB(1217789448 - -864873158 ^ 2083887512));
                }
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(unchecked(761553650 - 2051195075) ^ -1288061295), ResponseText.StringDecoder.tE1kD1vbB(1415024523 ^ 1413545349));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(unchecked(-(525581976)) ^ -525050476), ResponseText.StringDecoder.tE1kD1vbB(886195031 ^ 886386069));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(849007752 ^ 847432096), ResponseText.StringDecoder.tE1kD1vbB(-1624486835 ^ -1625028213));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(138115654 ^ 136537876), ResponseText.StringDecoder.tE1kD1vbB(955612057 ^ 955353319));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(757968624 ^ 758494094), ResponseText.StringDecoder.tE1kD1vbB(1078490029 << 6 ^ 303569032));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-1522168350 ^ -1520594870), ResponseText.StringDecoder.tE1kD1vbB(-1253007126 ^ -1252577512));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(unchecked(-(1536875249)) ^ -1535297317), ResponseText.StringDecoder.tE1kD1vbB(-1361941312 ^ -1361789504));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-640206263 ^ -640735305), ResponseText.StringDecoder.tE1kD1vbB(unchecked(1584190542 + -2041780242) ^ -457532242));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(769030715 ^ 768500753), ResponseText.StringDecoder.tE1kD1vbB(1367462090 ^ 1367535634));
                unchecked
                {
                    // Both constants are negations of negative literals: 72006433 and 169260964.
                    // No wrapping can happen.
                    FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-(-72006433) ^ 72525173), ResponseText.StringDecoder.tE1kD1vbB(-(-169260964) ^ 169411642));
                }
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(unchecked(-811404927 - -1184974598) ^ 375137799), ResponseText.StringDecoder.tE1kD1vbB(1503303668 ^ 1502925556));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(~-688718323 ^ 689250136), ResponseText.StringDecoder.tE1kD1vbB(1261907622 >> 6 ^ 20552326));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(240627106 ^ 240104308), ResponseText.StringDecoder.tE1kD1vbB(1484074736 ^ 1482713110));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-1395676576 >> 1 ^ -696268240), ResponseText.StringDecoder.tE1kD1vbB(unchecked(546448557 + -294591704) ^ 253116497));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(757968624 ^ 758493660), ResponseText.StringDecoder.tE1kD1vbB(unchecked(-(-1574807925)) ^ 1573445977));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-2119370360 ^ -2118850850), ResponseText.StringDecoder.tE1kD1vbB(-1361941312 ^ -1362680820));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-176059267 << 3 ^ -1407943574), ResponseText.StringDecoder.tE1kD1vbB(-1321574585 << 4 ^ 330349876));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(unchecked(-1978999510 + 1210888160) ^ -768634202), ResponseText.StringDecoder.tE1kD1vbB(849007752 ^ 848272700));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(1367462090 ^ 1369034514), ResponseText.StringDecoder.tE1kD1vbB(-370388556 ^ -369550344));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-1391946383 ^ -1391413901), ResponseText.StringDecoder.tE1kD1vbB(-1658829411 ^ -1657467067));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(50855004 ^ 52419698), ResponseText.StringDecoder.tE1kD1vbB(1503303668 ^ 1502600342));
                unchecked
                {
                    // 1799940252 - 291367419 = 1508572833 and -301293704 + -381425173 = -682718877
                    // both fit.
                    FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(1799940252 - 291367419 ^ 1509089017), ResponseText.StringDecoder.tE1kD1vbB(-301293704 + -381425173 ^ -681852279));
                }
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-1549677808 ^ -1548096618), ResponseText.StringDecoder.tE1kD1vbB(769030715 ^ 767768151));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(368756450 >> 3 ^ 44529774), ResponseText.StringDecoder.tE1kD1vbB(-1658829411 ^ -1657468561));
                unchecked
                {
                    // 2055481476 - 60918629 = 1994562847 and -555537758 - -344161635 = -211376123
                    // both stay inside int.
                    FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(2055481476 - 60918629 ^ 1996144127), ResponseText.StringDecoder.tE1kD1vbB(-555537758 - -344161635 ^ -210508445));
                }
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(unchecked(-(-72006433)) ^ 72522285), ResponseText.StringDecoder.tE1kD1vbB(1484074736 ^ 1482711850));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(1576631450 >> 4 ^ 96974579), ResponseText.StringDecoder.tE1kD1vbB(-1658829411 ^ -1657468159));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(1163703703 ^ 1162122481), ResponseText.StringDecoder.tE1kD1vbB(unchecked(-2103011673 - -1531974587) ^ -572267216));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(unchecked(-2113494886 + 1348156814) ^ -763756612), ResponseText.StringDecoder.tE1kD1vbB(2086189940 ^ 2085481318));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(unchecked(-(473256990)) ^ -472741342), ResponseText.StringDecoder.tE1kD1vbB(2107136034 ^ 2106317620));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-1290911907 ^ -1290395981), ResponseText.StringDecoder.tE1kD1vbB(unchecked(1694578987 + 645036538) ^ -1956630393));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-2063618334 ^ -2065199880), ResponseText.StringDecoder.tE1kD1vbB(638094120 << 3 ^ 810616862));
                unchecked
                {
                    // The key's -1179424211 + -1439942225 = -2619366436 falls below int.MinValue
                    // and wraps to 1675600860 before the XOR with 1674019220.
                    FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-1179424211 + -1439942225 ^ 1674019220), ResponseText.StringDecoder.tE1kD1vbB(-(473256990) ^ -471860744));
                }
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(57449470 ^ 57981322), ResponseText.StringDecoder.tE1kD1vbB(-235736382 ^ -236478442));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(unchecked(-555537758 - -344161635) ^ -209810777), ResponseText.StringDecoder.tE1kD1vbB(1576631450 >> 4 ^ 97174595));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(unchecked(-(1097170182)) ^ -1098735564), ResponseText.StringDecoder.tE1kD1vbB(955612057 ^ 954216375));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(1367462090 ^ 1369043510), ResponseText.StringDecoder.tE1kD1vbB(1261907622 >> 6 ^ 20547688));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(2001257685 ^ 2002628099), ResponseText.StringDecoder.tE1kD1vbB(1078490029 << 6 ^ 302612560));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(unchecked(470801473 + 1990329690) ^ -1834710367), ResponseText.StringDecoder.tE1kD1vbB(-2119370360 ^ -2118544646));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(unchecked(-(1097170182)) ^ -1097864864), ResponseText.StringDecoder.tE1kD1vbB(766298353 ^ 766248643));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-1391946383 ^ -1390543195), ResponseText.StringDecoder.tE1kD1vbB(112865589 << 1 ^ 225813054));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(164329923 ^ 165549519), ResponseText.StringDecoder.tE1kD1vbB(-1549677808 ^ -1548441770));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-384280483 ^ -385010635), ResponseText.StringDecoder.tE1kD1vbB(301951573 << 5 ^ 1073227264));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(unchecked(-555537758 - -344161635) ^ -210516793), ResponseText.StringDecoder.tE1kD1vbB(107471329 ^ 2002015426 ^ 1898371551));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(unchecked(1481031353 + -2120149399) ^ -638404564), ResponseText.StringDecoder.tE1kD1vbB(592191197 ^ 593064859));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(1515596595 ^ 129796115 ^ 1577045624), ResponseText.StringDecoder.tE1kD1vbB(-685306186 ^ -2068419792 ^ 1401161748));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-1624486835 ^ -1623645707), ResponseText.StringDecoder.tE1kD1vbB(-1639008251 << 6 ^ -1816433488));
                unchecked
                {
                    // 1481031353 + -2120149399 = -639118046 and -555537758 - -344161635 =
                    // -211376123 both fit.
                    FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(1481031353 + -2120149399 ^ -638403790), ResponseText.StringDecoder.tE1kD1vbB(-555537758 - -344161635 ^ -211657861));
                }
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(unchecked(-301293704 + -381425173) ^ -681842903), ResponseText.StringDecoder.tE1kD1vbB(603723631 << 2 ^ -1879789964));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(unchecked(-(1536875249)) ^ -1536144499), ResponseText.StringDecoder.tE1kD1vbB(-618471139 ^ -618432173));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(1017330724 ^ 1018581656), ResponseText.StringDecoder.tE1kD1vbB(766298353 ^ 766473113));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-1982731255 ^ -1983262943), ResponseText.StringDecoder.tE1kD1vbB(1163703703 ^ 1162583167));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-100347620 << 5 ^ 1082261730), ResponseText.StringDecoder.tE1kD1vbB(-685306186 ^ -2068419792 ^ 1401311214));
                unchecked
                {
                    // -(-1494326397) is 1494326397. 1799940252 - 291367419 = 1508572833 fits.
                    FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-(-1494326397) ^ 1493496457), ResponseText.StringDecoder.tE1kD1vbB(1799940252 - 291367419 ^ 1509921167));
                }
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(unchecked(-1882896407 + -1672498266) ^ 738301149), ResponseText.StringDecoder.tE1kD1vbB(368756450 >> 3 ^ 45624840));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(1367462090 ^ 1368702784), ResponseText.StringDecoder.tE1kD1vbB(-1753100291 ^ -1751867333));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-390272926 ^ -391542910), ResponseText.StringDecoder.tE1kD1vbB(-407308164 ^ -407660224));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-655458288 ^ -654577654), ResponseText.StringDecoder.tE1kD1vbB(unchecked(-(-169260964)) ^ 168019954));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(2107136034 ^ 2106402898), ResponseText.StringDecoder.tE1kD1vbB(-1361941312 ^ -1362682774));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(1261907622 >> 6 ^ 20556922), ResponseText.StringDecoder.tE1kD1vbB(2107136034 ^ 2106322024));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(240627106 ^ 239263070), ResponseText.StringDecoder.tE1kD1vbB(107471329 ^ 2002015426 ^ 1898409413));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(~1263060976 ^ -1264432839), ResponseText.StringDecoder.tE1kD1vbB(-1522168350 ^ -1522337086));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(57449470 ^ 58321548), ResponseText.StringDecoder.tE1kD1vbB(-655458288 ^ -655755406));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-1290911907 ^ -1290055951), ResponseText.StringDecoder.tE1kD1vbB(-370388556 ^ -369549220));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(1138168209 >> 6 ^ 18492994), ResponseText.StringDecoder.tE1kD1vbB(unchecked(1519087477 - -1524264022) ^ -1250907659));
                unchecked
                {
                    // -2103011673 - -1531974587 = -571037086 and -338792315 - 1751041388 =
                    // -2089833703 both stay in range.
                    FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-2103011673 - -1531974587 ^ -572270538), ResponseText.StringDecoder.tE1kD1vbB(-338792315 - 1751041388 ^ -2090139219));
                }
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-1127559149 ^ -1111617199 ^ 23180242), ResponseText.StringDecoder.tE1kD1vbB(unchecked(-301293704 + -381425173) ^ -683007079));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(896650702 ^ 895794948), ResponseText.StringDecoder.tE1kD1vbB(-1321574585 << 4 ^ 330714912));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-1290911907 ^ -1290056613), ResponseText.StringDecoder.tE1kD1vbB(~-688718323 ^ 689879624));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-384280483 ^ -385012963), ResponseText.StringDecoder.tE1kD1vbB(unchecked(-(596274364)) ^ -596560818));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-1361941312 ^ -1362681924), ResponseText.StringDecoder.tE1kD1vbB(unchecked(1099869542 + 1906971231) ^ -1287907181));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-640206263 ^ -641578497), ResponseText.StringDecoder.tE1kD1vbB(107471329 ^ 2002015426 ^ 1898682041));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(unchecked(267282873 + 157485802) ^ 423887025), ResponseText.StringDecoder.tE1kD1vbB(849007752 ^ 848273604));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-1603629743 >> 3 ^ -199937358), ResponseText.StringDecoder.tE1kD1vbB(-2063618334 ^ -2064983462));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(1714443969 ^ -1988125224 ^ -279467913), ResponseText.StringDecoder.tE1kD1vbB(-1549677808 ^ -1548435910));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(1810330776 << 5 ^ 2096558274), ResponseText.StringDecoder.tE1kD1vbB(240627106 ^ 239261748));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(2107136034 ^ 2105556026), ResponseText.StringDecoder.tE1kD1vbB(-1522168350 ^ -1521419278));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(1216118423 >> 6 ^ 20551062), ResponseText.StringDecoder.tE1kD1vbB(-1732173153 << 3 ^ -971218330));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(57449470 ^ 57999164), ResponseText.StringDecoder.tE1kD1vbB(766298353 ^ 767148007));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(80464608 ^ 80982006), ResponseText.StringDecoder.tE1kD1vbB(unchecked(1099869542 + 1906971231) ^ -1288845237));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-850146419 ^ -850678047), ResponseText.StringDecoder.tE1kD1vbB(834744009 ^ 835999413));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(1123279486 >> 3 ^ 138811791), ResponseText.StringDecoder.tE1kD1vbB(2086189940 ^ 2085470740));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-1603629743 >> 3 ^ -199936068), ResponseText.StringDecoder.tE1kD1vbB(-407308164 ^ -408059498));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(unchecked(2055481476 - 60918629) ^ 1996159861), ResponseText.StringDecoder.tE1kD1vbB(1214245027 << 2 ^ 560650468));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(590435108 ^ -334067700 ^ -817906200), ResponseText.StringDecoder.tE1kD1vbB(-618471139 ^ -617112583));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(849007752 ^ 847445240), ResponseText.StringDecoder.tE1kD1vbB(unchecked(-338792315 - 1751041388) ^ -2089300979));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(unchecked(-1130630810 + -867392868) ^ -1997488924), ResponseText.StringDecoder.tE1kD1vbB(1190242219 ^ 1189724409));
                unchecked
                {
                    // 1481031353 + -2120149399 = -639118046 and -811404927 - -1184974598 =
                    // 373569671 both fit in int.
                    FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(1481031353 + -2120149399 ^ -637535114), ResponseText.StringDecoder.tE1kD1vbB(-811404927 - -1184974598 ^ 375132431));
                }
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(unchecked(-1882896407 + -1672498266) ^ 739037759), ResponseText.StringDecoder.tE1kD1vbB(-542864607 >> 3 ^ -68356374));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(57449470 ^ 57979384), ResponseText.StringDecoder.tE1kD1vbB(-1361941312 ^ -1362475270));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(1065419940 << 5 ^ -264716574), ResponseText.StringDecoder.tE1kD1vbB(~-688718323 ^ 689268288));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(~1006863667 ^ -1008447474), ResponseText.StringDecoder.tE1kD1vbB(784771252 ^ 785592486));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(unchecked(-555537758 - -344161635) ^ -209812749), ResponseText.StringDecoder.tE1kD1vbB(603723631 << 2 ^ -1880767176));
                // Key and value both start from 1576631450 >> 4 = 98539465 and differ only in the
                // XOR constant (96976097 and 96976021).
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(1576631450 >> 4 ^ 96976097), ResponseText.StringDecoder.tE1kD1vbB(1576631450 >> 4 ^ 96976021));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(unchecked(2055481476 - 60918629) ^ 1996142217), ResponseText.StringDecoder.tE1kD1vbB(1415024523 ^ 1414505539));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-542864607 >> 3 ^ -68371824), ResponseText.StringDecoder.tE1kD1vbB(57449470 ^ 57980886));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(unchecked(-2113494886 + 1348156814) ^ -763760032), ResponseText.StringDecoder.tE1kD1vbB(-1395676576 >> 1 ^ -696256182));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-2063618334 ^ -2065202622), ResponseText.StringDecoder.tE1kD1vbB(112865589 << 1 ^ 225201854));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(1065419940 << 5 ^ -264718220), ResponseText.StringDecoder.tE1kD1vbB(unchecked(1899725736 - -630254132) ^ -1764474630));
                unchecked
                {
                    // 267282873 + 157485802 = 424768675 fits. -1130630810 + -867392868 =
                    // -1998023678 is close to int.MinValue but still above it, so nothing wraps.
                    FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(267282873 + 157485802 ^ 424237541), ResponseText.StringDecoder.tE1kD1vbB(-1130630810 + -867392868 ^ -1996717612));
                }
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(1163703703 ^ 1162123501), ResponseText.StringDecoder.tE1kD1vbB(unchecked(-(-1494326397)) ^ 1493549107));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(766298353 ^ 766829917), ResponseText.StringDecoder.tE1kD1vbB(1078490029 << 6 ^ 302302880));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-1460172869 << 3 ^ 1201934372), ResponseText.StringDecoder.tE1kD1vbB(240627106 ^ 240092044));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(unchecked(-2113494886 + 1348156814) ^ -763760544), ResponseText.StringDecoder.tE1kD1vbB(1123279486 >> 3 ^ 138826289));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-618471139 ^ -616902735), ResponseText.StringDecoder.tE1kD1vbB(unchecked(1481031353 + -2120149399) ^ -637535294));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-235736382 ^ -236266036), ResponseText.StringDecoder.tE1kD1vbB(-340941255 ^ -340409883));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-1639008251 << 6 ^ -1816776972), ResponseText.StringDecoder.tE1kD1vbB(unchecked(1899725736 - -630254132) ^ -1764489752));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(1123279486 >> 3 ^ 138824707), ResponseText.StringDecoder.tE1kD1vbB(unchecked(1584190542 + -2041780242) ^ -458608828));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(unchecked(-(-1574807925)) ^ 1573231075), ResponseText.StringDecoder.tE1kD1vbB(473488126 ^ 472598828));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(1503303668 ^ 1501734698), ResponseText.StringDecoder.tE1kD1vbB(-176059267 << 3 ^ -1407954240));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-235736382 ^ -236272760), ResponseText.StringDecoder.tE1kD1vbB(1163703703 ^ 1162118149));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-2063618334 ^ -2065195182), ResponseText.StringDecoder.tE1kD1vbB(784771252 ^ 784919580));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(unchecked(546448557 + -294591704) ^ 253441583), ResponseText.StringDecoder.tE1kD1vbB(-1624486835 ^ -1624342049));
                unchecked
                {
                    // -301293704 + -381425173 = -682718877 fits. The value's 1519087477 -
                    // -1524264022 wraps to -1251615797 before the XOR with -1250039481.
                    FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-301293704 + -381425173 ^ -682181855), ResponseText.StringDecoder.tE1kD1vbB(1519087477 - -1524264022 ^ -1250039481));
                }
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(unchecked(-1179424211 + -1439942225) ^ 1674023280), ResponseText.StringDecoder.tE1kD1vbB(1503303668 ^ 1501734144));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-480441820 ^ -482002682), ResponseText.StringDecoder.tE1kD1vbB(-685306186 ^ -2068419792 ^ 1401509610));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(unchecked(-(-169260964)) ^ 168723674), ResponseText.StringDecoder.tE1kD1vbB(-553394129 ^ -551824407));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(57449470 ^ 57976874), ResponseText.StringDecoder.tE1kD1vbB(unchecked(1694578987 + 645036538) ^ -1955359729));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-176059267 << 3 ^ -1407952906), ResponseText.StringDecoder.tE1kD1vbB(57449470 ^ 57498622));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(896650702 ^ 896137640), ResponseText.StringDecoder.tE1kD1vbB(368756450 >> 3 ^ 44526700));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(834744009 ^ 836311939), ResponseText.StringDecoder.tE1kD1vbB(-1549677808 ^ -1548091774));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(1214245027 << 2 ^ 560436358), ResponseText.StringDecoder.tE1kD1vbB(~92743403 ^ -94310592));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(1390301532 ^ 1388734418), ResponseText.StringDecoder.tE1kD1vbB(784771252 ^ 786341474));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(164329923 ^ 164843201), ResponseText.StringDecoder.tE1kD1vbB(-370388556 ^ -369870544));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(1384818230 ^ 1385337230), ResponseText.StringDecoder.tE1kD1vbB(834744009 ^ 836322861));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-1755728575 ^ -1757311717), ResponseText.StringDecoder.tE1kD1vbB(849007752 ^ 847440932));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(1334791235 ^ 1335325839), ResponseText.StringDecoder.tE1kD1vbB(791952941 ^ 791414577));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-384280483 ^ -385851031), ResponseText.StringDecoder.tE1kD1vbB(unchecked(-137019360 + -1898327523) ^ -2034818283));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(unchecked(-1173338027 + 2086338492) ^ 913535383), ResponseText.StringDecoder.tE1kD1vbB(-1395676576 >> 1 ^ -696261470));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-384280483 ^ -385850997), ResponseText.StringDecoder.tE1kD1vbB(164329923 ^ 164840427));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-2063618334 ^ -2065197914), ResponseText.StringDecoder.tE1kD1vbB(-1549677808 ^ -1548095100));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(769030715 ^ 768491669), ResponseText.StringDecoder.tE1kD1vbB(unchecked(-(-1494326397)) ^ 1493806421));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-1755728575 ^ -1757311423), ResponseText.StringDecoder.tE1kD1vbB(1261907622 >> 6 ^ 20245800));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-1361941312 ^ -1362471024), ResponseText.StringDecoder.tE1kD1vbB(-1522168350 ^ -1521759926));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(unchecked(-(-1574807925)) ^ 1573229271), ResponseText.StringDecoder.tE1kD1vbB(1163703703 ^ 1163819013));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(138115654 ^ 136528308), ResponseText.StringDecoder.tE1kD1vbB(592191197 ^ 592718929));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(unchecked(-(1536875249)) ^ -1535305397), ResponseText.StringDecoder.tE1kD1vbB(1576631450 >> 4 ^ 96970045));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(1138168209 >> 6 ^ 18309330), ResponseText.StringDecoder.tE1kD1vbB(-1361941312 ^ -1362468948));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(unchecked(-555537758 - -344161635) ^ -209808157), ResponseText.StringDecoder.tE1kD1vbB(-542864607 >> 3 ^ -68377950));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(590435108 ^ -334067700 ^ -817895906), ResponseText.StringDecoder.tE1kD1vbB(-850146419 ^ -850137945));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(1065419940 << 5 ^ -264722168), ResponseText.StringDecoder.tE1kD1vbB(-542864607 >> 3 ^ -67808924));
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-1603629743 >> 3 ^ -199922574), ResponseText.StringDecoder.tE1kD1vbB(-618471139 ^ -616898761));
                unchecked
                {
                    // -811404927 - -1184974598 = 373569671 and -555537758 - -344161635 =
                    // -211376123, so this block wraps neither constant.
                    FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-811404927 - -1184974598 ^ 375129709), ResponseText.StringDecoder.tE1kD1vbB(-555537758 - -344161635 ^ -209807553));
                }
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(-2119370360 ^ -2118859170), ResponseText.StringDecoder.tE1kD1vbB(240627106 ^ 240098294));
                // The last row of the fill. The table holds one entry per Add row only if no Add
                // before this one threw; otherwise it ends at the row that failed.
                FormTexts.Add(ResponseText.StringDecoder.tE1kD1vbB(849007752 ^ 847418530), ResponseText.StringDecoder.tE1kD1vbB(unchecked(-(525581976)) ^ -525043778));
            }
            catch (Exception localException)
			{
				// A failing Add lands here. The entries already added stay in FormTexts because
				// the dictionary was stored before the first Add. The rows after the failure are
				// skipped, and ArabizingFormText returns an empty string for their keys.
				ServerLogger.Instance.LogError(localException);
			}
		}
	}
}
