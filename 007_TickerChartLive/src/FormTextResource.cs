#pragma warning disable 1591
using System.Collections.Generic;
using System;
using Common;
using Common.ServerLogger;

namespace TickerChartLive
{
    /// <summary>
    /// Every field and method that does real work here is static. Creating an instance adds no
    /// state of its own; the first construction only triggers the static constructor, if it has not
    /// run yet, before the instance constructor makes its own call.
    /// </summary>
    internal class FormTextResource
    {
        /// <summary>
        /// Maps each composed key to its text. Within this class only InitFormsText assigns and
        /// fills it. It uses the default string comparer, so lookups are ordinal and
        /// case-sensitive: a key that differs from a stored key only in letter case, or in a
        /// trailing space, is not found. The field is internal and not readonly, so other code in
        /// this assembly can reassign it or change its entries after it has been filled.
        /// </summary>
        internal static Dictionary<String, string>  FormsText;
        /// <summary>
        /// Runs exactly once, before the first access to any static member and before the first
        /// instance is built, so FormsText is filled before ArabizingFormText can read it. The
        /// try/catch around InitFormsText means an exception from filling the table is logged
        /// instead of becoming a TypeInitializationException, which would make every later use of
        /// this class throw.
        /// </summary>
        static FormTextResource()
        {
            // Runs first and sits outside the try block, so only the InitFormsText call below is
            // covered by the catch.
            bw.ajz.adtl();
            try {
                // InitFormsText catches its own exceptions, so the catch here only receives an
                // exception that gets past that method's own handler.
                InitFormsText();
            } catch (Exception ex) {
                // The exception is logged and then dropped. The type still counts as initialized,
                // and FormsText keeps whatever entries were added before the failure.
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Holds no per-instance logic beyond one call; on the first construction the static
        /// constructor has already finished before this body runs, so the table exists by then.
        /// </summary>
        public FormTextResource()
        {
            // The same call the static constructor makes first; it runs on every construction, not
            // just once.
            bw.ajz.adtl();
        }

        /// <summary>
        /// Returns the text stored under the key built from the current language, frm and textID,
        /// or "" when the lookup fails. The key is built by plain concatenation with no trimming or
        /// case folding, so it must match a key added by InitFormsText exactly. For example, with
        /// frm "Main" and textID 5, the key is the language string, the first call result, "Main",
        /// the second call result and the converted 5, joined in that order.
        /// </summary>
        internal static String ArabizingFormText(string frm, int textID)
        {
            // The try covers both building the key and the lookup, so an exception from
            // ConversionUtils.ToString or from the calls that produce the inserted strings also
            // ends in the empty-string result.
            try {
                // GlobalFlags.ApplicationLanguageString is read on every call, so changing it at
                // run time changes which entries match without rebuilding the table. String
                // concatenation treats a null part as empty, so the key is never null even when
                // frm or the language string is null; a null frm simply disappears from the key.
                // The first call's argument begins with -1639008251 << 6, which wraps to
                // -1817312960 before the XOR. A key with no entry makes the Dictionary indexer
                // throw KeyNotFoundException.
                return FormsText[GlobalFlags.ApplicationLanguageString + bv.ajj.tE1kD1vbB(-1639008251 << 6 ^ -1817309094) + frm + bv.ajj.tE1kD1vbB(-1391946383 ^ -1391950741) + ConversionUtils.ToString(textID)];
                
            } catch (Exception e) {
                // Catches a missing key, a FormsText that was never assigned
                // (NullReferenceException) and any exception raised while building the key. Each
                // failed lookup therefore produces one LogError call.
                ServerLogger.Instance.LogError(e);
            } 
            // Reached only after an exception. A caller cannot tell a missing entry from an entry
            // whose stored text is empty, because both give "".
            return "";
            
        }

        /// <summary>
        /// Creates a new dictionary and inserts every key/value pair one after another. For each
        /// Add, C# evaluates the key argument, then the value argument, then inserts. Add throws
        /// ArgumentException when the key is already present and ArgumentNullException when the key
        /// is null. All insertions sit in one try block, so the first Add that throws stops every
        /// later one, and the table keeps only the entries added before it. Within this class only
        /// the static constructor calls this method.
        /// </summary>
        private static void InitFormsText()
        {
            // One handler covers the entire sequence of insertions; there is no per-entry
            // recovery, so entries placed after a failing Add are never attempted.
            try {
                // The field is assigned before any entry is added. Once this assignment has
                // completed, a later failed insertion still leaves FormsText non-null, and lookups
                // for the missing entries fall back to "" through the KeyNotFoundException path
                // instead of a null reference.
                FormsText = new Dictionary<String, string>();
                // The key argument starts with unchecked(-(-1494326397)), which is 1494326397;
                // negating a negative literal other than Int32.MinValue cannot overflow. The value
                // argument starts with 1810330776 << 5, which is 57930584832 at full precision; a
                // shift keeps only the low 32 bits, giving 2096009984 before the XOR with
                // 2097017520.
                FormsText.Add(bv.ajj.tE1kD1vbB(unchecked(-(-1494326397)) ^ 1493825413), bv.ajj.tE1kD1vbB(1810330776 << 5 ^ 2097017520));
                // unchecked(-811404927 - -1184974598) is 373569671, because subtracting a negative
                // number adds its magnitude, and the result stays well inside Int32 range. The
                // value argument is a three-operand XOR evaluated left to right; XOR is
                // associative, so grouping the operands differently would give the same integer,
                // and XOR can never overflow.
                FormsText.Add(bv.ajj.tE1kD1vbB(unchecked(-811404927 - -1184974598) ^ 375149737), bv.ajj.tE1kD1vbB(20027011 ^ -45226763 ^ -59830174));
                // -301293704 + -381425173 is -682718877, far above Int32.MinValue, so no wrap
                // happens before the XOR with -682171135.
                FormsText.Add(bv.ajj.tE1kD1vbB(unchecked(-301293704 + -381425173) ^ -682171135), bv.ajj.tE1kD1vbB(1415024523 ^ 1413616435));
                // Both operands of the key's XOR are positive, and XOR of two numbers with the
                // same sign always clears bit 31, so the key argument is non-negative. In the
                // value, unchecked(-(-1574807925)) is 1574807925 before the XOR with 1573401727.
                FormsText.Add(bv.ajj.tE1kD1vbB(1415024523 ^ 1414521619), bv.ajj.tE1kD1vbB(unchecked(-(-1574807925)) ^ 1573401727));
                FormsText.Add(bv.ajj.tE1kD1vbB(57449470 ^ 57997106), bv.ajj.tE1kD1vbB(2086189940 ^ 2086069462));
                // 1736209910 + 1990835607 is 3727045517, past Int32.MaxValue (2147483647); wrapped
                // to 32 bits it becomes -567921779 before the XOR with -567782487. C# rejects a
                // constant expression that overflows unless it is in an unchecked context, so this
                // sum compiles only because of the unchecked(...) around it.
                FormsText.Add(bv.ajj.tE1kD1vbB(1390301532 ^ 1388723294), bv.ajj.tE1kD1vbB(unchecked(1736209910 + 1990835607) ^ -567782487));
                // 1217789448 - -864873158 is 2082662606, about 65 million below Int32.MaxValue, so
                // this sum does not wrap.
                FormsText.Add(bv.ajj.tE1kD1vbB(1415024523 ^ 1414521533), bv.ajj.tE1kD1vbB(unchecked(1217789448 - -864873158) ^ 2083874014));
                FormsText.Add(bv.ajj.tE1kD1vbB(57449470 ^ 57996946), bv.ajj.tE1kD1vbB(1714229692 ^ 1715117546));
                // 1694578987 + 645036538 is 2339615525, past Int32.MaxValue, and wraps to
                // -1955351771 before the XOR with -1954838313; a constant sum like this compiles
                // only in an unchecked context.
                FormsText.Add(bv.ajj.tE1kD1vbB(473488126 ^ 471906142), bv.ajj.tE1kD1vbB(unchecked(1694578987 + 645036538) ^ -1954838313));
                // 1214245027 << 2 is 4856980108 at full precision; keeping the low 32 bits leaves
                // 562012812. Shifts are never overflow-checked in C#, so this operand needs no
                // unchecked context. In the value, unchecked(-(525581976)) is simply -525581976.
                FormsText.Add(bv.ajj.tE1kD1vbB(1214245027 << 2 ^ 560451418), bv.ajj.tE1kD1vbB(unchecked(-(525581976)) ^ -526090934));
                // 112865589 << 1 doubles the input to 225731178 and loses no bits, because the
                // input is below 2^30.
                FormsText.Add(bv.ajj.tE1kD1vbB(769030715 ^ 768480305), bv.ajj.tE1kD1vbB(112865589 << 1 ^ 226254392));
                // The key is a three-operand XOR with mixed signs, which needs no overflow
                // handling. The value's 2055481476 - 60918629 is 1994562847, still below
                // Int32.MaxValue.
                FormsText.Add(bv.ajj.tE1kD1vbB(-685306186 ^ -2068419792 ^ 1401490374), bv.ajj.tE1kD1vbB(unchecked(2055481476 - 60918629) ^ 1995088287));
                // 1519087477 - -1524264022 is 3043351499, which wraps to -1251615797, so the
                // unchecked(...) around it is what lets this constant compile.
                FormsText.Add(bv.ajj.tE1kD1vbB(1190242219 ^ 1189726687), bv.ajj.tE1kD1vbB(unchecked(1519087477 - -1524264022) ^ -1250520569));
                // An unchecked statement block covers every arithmetic expression written inside
                // it, here both arguments of a single Add. It does not reach into the called
                // method: any arithmetic done inside the call keeps the context that applies
                // there.
                unchecked
                {
                    // + binds tighter than ^, so -137019360 + -1898327523 ^ -2034795369 means
                    // (sum) ^ literal, the same grouping as the parenthesized unchecked(...) forms
                    // elsewhere. The sum is -2035346883, still above Int32.MinValue (-2147483648),
                    // so it does not wrap. The value's -811404927 - -1184974598 groups the same
                    // way and equals 373569671.
                    FormsText.Add(bv.ajj.tE1kD1vbB(-137019360 + -1898327523 ^ -2034795369), bv.ajj.tE1kD1vbB(-811404927 - -1184974598 ^ 374829725));
                }
                // The key reuses the -682718877 sum with a different mask. In the value,
                // 1216118423 >> 6 is 19001850: a right shift of a positive number is floor
                // division by 64, and the remainder 23 is dropped.
                FormsText.Add(bv.ajj.tE1kD1vbB(unchecked(-301293704 + -381425173) ^ -682170435), bv.ajj.tE1kD1vbB(1216118423 >> 6 ^ 18901428));
                FormsText.Add(bv.ajj.tE1kD1vbB(1190242219 ^ 1189726399), bv.ajj.tE1kD1vbB(-640206263 ^ -641436867));
                FormsText.Add(bv.ajj.tE1kD1vbB(unchecked(-1179424211 + -1439942225) ^ 1674038420), bv.ajj.tE1kD1vbB(-384280483 ^ -384441381));
                // -338792315 - 1751041388 reaches -2089833703, about 58 million above
                // Int32.MinValue, so the key stays in range. The value's 1736209910 + 1990835607
                // does overflow and wraps to -567921779, which this block allows.
                unchecked
                {
                    FormsText.Add(bv.ajj.tE1kD1vbB(-338792315 - 1751041388 ^ -2089302937), bv.ajj.tE1kD1vbB(1736209910 + 1990835607 ^ -567572391));
                }
                // 1958162270 >> 1 halves the input to 979081135, and the low bit is discarded.
                FormsText.Add(bv.ajj.tE1kD1vbB(1958162270 >> 1 ^ 977532957), bv.ajj.tE1kD1vbB(-1361941312 ^ -1362840834));
                // unchecked(-(596274364)) is just -596274364; negating a positive literal never
                // overflows.
                FormsText.Add(bv.ajj.tE1kD1vbB(unchecked(-(596274364)) ^ -596771668), bv.ajj.tE1kD1vbB(1390301532 ^ 1388961730));
                FormsText.Add(bv.ajj.tE1kD1vbB(80464608 ^ 80984828), bv.ajj.tE1kD1vbB(1503303668 ^ 1502359512));
                // Same 1810330776 << 5 base as earlier (2096009984), now XORed with 2096554836.
                // Many entries reuse a base and change only the mask; the same base with the same
                // mask gives the same argument.
                FormsText.Add(bv.ajj.tE1kD1vbB(1810330776 << 5 ^ 2096554836), bv.ajj.tE1kD1vbB(-1391946383 ^ -1390631785));
                // 301951573 << 5 is 9662450336 before truncation; its low 32 bits give 1072515744,
                // which stays positive because bit 31 of the result is clear.
                FormsText.Add(bv.ajj.tE1kD1vbB(301951573 << 5 ^ 1073035818), bv.ajj.tE1kD1vbB(112865589 << 1 ^ 224652600));
                // -825697843 >> 3 is an arithmetic shift that copies the sign bit into the vacated
                // bits. The result is -103212231, the floor of -103212230.375, not the -103212230
                // that truncating division would give.
                FormsText.Add(bv.ajj.tE1kD1vbB(2001257685 ^ 2001777687), bv.ajj.tE1kD1vbB(-825697843 >> 3 ^ -103994827));
                // 1078490029 << 6 is 69023361856 at full precision; keeping the low 32 bits gives
                // 303885120 before the XOR with 302736638.
                FormsText.Add(bv.ajj.tE1kD1vbB(1484074736 ^ 1483562504), bv.ajj.tE1kD1vbB(1078490029 << 6 ^ 302736638));
                // -1173338027 + 2086338492 is 913000465. Adding two operands of opposite sign can
                // never overflow Int32.
                FormsText.Add(bv.ajj.tE1kD1vbB(unchecked(-1173338027 + 2086338492) ^ 913520929), bv.ajj.tE1kD1vbB(-1603629743 >> 3 ^ -199573082));
                // -542864607 >> 3 is -67858076. The shift rounds toward negative infinity, one
                // below the -67858075 that C# integer division (which truncates toward zero) would
                // give.
                FormsText.Add(bv.ajj.tE1kD1vbB(-542864607 >> 3 ^ -68362238), bv.ajj.tE1kD1vbB(-640206263 ^ -641629279));
                FormsText.Add(bv.ajj.tE1kD1vbB(1515596595 ^ 129796115 ^ 1576194750), bv.ajj.tE1kD1vbB(-553394129 ^ -552308565));
                // -100347620 << 5 would be -3211123840 at full precision, below Int32.MinValue;
                // keeping 32 bits reads as 1083843456, so here a negative input gives a positive
                // base.
                FormsText.Add(bv.ajj.tE1kD1vbB(-100347620 << 5 ^ 1082282580), bv.ajj.tE1kD1vbB(-407308164 ^ -407934804));
                // ~1263060976 is -1263060977, since a bitwise complement equals the negation minus
                // one.
                FormsText.Add(bv.ajj.tE1kD1vbB(1810330776 << 5 ^ 2096554252), bv.ajj.tE1kD1vbB(~1263060976 ^ -1264539373));
                // 598809331 + -1083556435 is -484747104 and -2103011673 - -1531974587 is
                // -571037086; neither leaves Int32 range.
                unchecked
                {
                    FormsText.Add(bv.ajj.tE1kD1vbB(598809331 + -1083556435 ^ -486331678), bv.ajj.tE1kD1vbB(-2103011673 - -1531974587 ^ -572409776));
                }
                FormsText.Add(bv.ajj.tE1kD1vbB(80464608 ^ 80984218), bv.ajj.tE1kD1vbB(240627106 ^ 239124276));
                FormsText.Add(bv.ajj.tE1kD1vbB(590435108 ^ -334067700 ^ -817911400), bv.ajj.tE1kD1vbB(-1624486835 ^ -1623506371));
                // unchecked(-(-169260964)) is 169260964. The value's -176059267 << 3 is
                // -1408474136, which still fits in 32 bits, so the shift loses nothing.
                FormsText.Add(bv.ajj.tE1kD1vbB(unchecked(-(-169260964)) ^ 168740172), bv.ajj.tE1kD1vbB(-176059267 << 3 ^ -1407610326));
                FormsText.Add(bv.ajj.tE1kD1vbB(-542864607 >> 3 ^ -68361606), bv.ajj.tE1kD1vbB(769030715 ^ 768968845));
                // -1882896407 + -1672498266 is -3555394673, below Int32.MinValue; the 32-bit wrap
                // adds 2^32 and gives 739572623, a positive number from two negative operands.
                FormsText.Add(bv.ajj.tE1kD1vbB(-1485152368 ^ -1486738234), bv.ajj.tE1kD1vbB(unchecked(-1882896407 + -1672498266) ^ 739707261));
                // 1065419940 << 5 is 34093438080 at full precision; its low 32 bits are
                // 4028667008, which read as a signed int is -266300288, so a positive input gives
                // a negative base here.
                FormsText.Add(bv.ajj.tE1kD1vbB(1065419940 << 5 ^ -264706292), bv.ajj.tE1kD1vbB(-340941255 ^ -340085749));
                FormsText.Add(bv.ajj.tE1kD1vbB(unchecked(-(596274364)) ^ -596778880), bv.ajj.tE1kD1vbB(-1755728575 ^ -1756485637));
                // ~92743403 evaluates to -92743404 before the XOR with -94328082.
                FormsText.Add(bv.ajj.tE1kD1vbB(~92743403 ^ -94328082), bv.ajj.tE1kD1vbB(-685306186 ^ -2068419792 ^ 1401197806));
                FormsText.Add(bv.ajj.tE1kD1vbB(138115654 ^ 136515188), bv.ajj.tE1kD1vbB(2102383723 ^ 2102937439));
                FormsText.Add(bv.ajj.tE1kD1vbB(-407308164 ^ -408908780), bv.ajj.tE1kD1vbB(1714443969 ^ -1988125224 ^ -279974861));
                FormsText.Add(bv.ajj.tE1kD1vbB(-1522168350 ^ -1520567998), bv.ajj.tE1kD1vbB(unchecked(-(525581976)) ^ -525500056));
                // ~-688718323 flips every bit of a negative number and gives the positive
                // 688718322.
                FormsText.Add(bv.ajj.tE1kD1vbB(~-688718323 ^ 689272100), bv.ajj.tE1kD1vbB(1714229692 ^ 1715110498));
                FormsText.Add(bv.ajj.tE1kD1vbB(-1409005705 ^ -1407438215), bv.ajj.tE1kD1vbB(-618471139 ^ -617360737));
                FormsText.Add(bv.ajj.tE1kD1vbB(-390272926 ^ -391865050), bv.ajj.tE1kD1vbB(unchecked(-811404927 - -1184974598) ^ 374853245));
                // 470801473 + 1990329690 is 2461131163, about 314 million past Int32.MaxValue; it
                // wraps to -1833836133 before the XOR.
                FormsText.Add(bv.ajj.tE1kD1vbB(unchecked(470801473 + 1990329690) ^ -1834380057), bv.ajj.tE1kD1vbB(-370388556 ^ -369375952));
                FormsText.Add(bv.ajj.tE1kD1vbB(80464608 ^ 80985938), bv.ajj.tE1kD1vbB(-92476199 ^ -92627355));
                // -1978999510 + 1210888160 is -768111350, in range, before the XOR with
                // -768608032.
                FormsText.Add(bv.ajj.tE1kD1vbB(unchecked(-1978999510 + 1210888160) ^ -768608032), bv.ajj.tE1kD1vbB(1415024523 ^ 1415386749));
                FormsText.Add(bv.ajj.tE1kD1vbB(1367462090 ^ 1369024234), bv.ajj.tE1kD1vbB(80464608 ^ 80537896));
                FormsText.Add(bv.ajj.tE1kD1vbB(-553394129 ^ -551840137), bv.ajj.tE1kD1vbB(-235736382 ^ -236623984));
                FormsText.Add(bv.ajj.tE1kD1vbB(unchecked(-(525581976)) ^ -525060122), bv.ajj.tE1kD1vbB(-92476199 ^ -92499043));
                // The key reuses the -2035346883 sum from earlier. Arguments may share a base with
                // earlier entries; the dictionary only requires that the resulting key strings
                // differ.
                FormsText.Add(bv.ajj.tE1kD1vbB(unchecked(-137019360 + -1898327523) ^ -2034801413), bv.ajj.tE1kD1vbB(784771252 ^ 785270816));
                FormsText.Add(bv.ajj.tE1kD1vbB(-176059267 << 3 ^ -1407970028), bv.ajj.tE1kD1vbB(~-688718323 ^ 689500314));
                // 1799940252 - 291367419 is 1508572833; subtracting a smaller positive number from
                // a positive one cannot overflow.
                FormsText.Add(bv.ajj.tE1kD1vbB(unchecked(1799940252 - 291367419) ^ 1509067157), bv.ajj.tE1kD1vbB(784771252 ^ 785464192));
                // 1481031353 + -2120149399 is -639118046 in the value argument.
                FormsText.Add(bv.ajj.tE1kD1vbB(-232033548 ^ -56706886 ^ 246267172), bv.ajj.tE1kD1vbB(unchecked(1481031353 + -2120149399) ^ -637558144));
                FormsText.Add(bv.ajj.tE1kD1vbB(107471329 ^ 2002015426 ^ 1898693269), bv.ajj.tE1kD1vbB(-2063618334 ^ -2063731034));
                // 1899725736 - -630254132 is 2529979868 and wraps to -1764987428. The value's
                // 1217789448 - -864873158 is 2082662606 and does not wrap.
                unchecked
                {
                    FormsText.Add(bv.ajj.tE1kD1vbB(1899725736 - -630254132 ^ -1764484560), bv.ajj.tE1kD1vbB(1217789448 - -864873158 ^ 2083912444));
                }
                FormsText.Add(bv.ajj.tE1kD1vbB(138115654 ^ 136512098), bv.ajj.tE1kD1vbB(1866453575 ^ 1864909053));
                // 1576631450 >> 4 is 98539465: the low four bits, worth 10, are dropped.
                FormsText.Add(bv.ajj.tE1kD1vbB(1576631450 >> 4 ^ 96989075), bv.ajj.tE1kD1vbB(1216118423 >> 6 ^ 19366726));
                FormsText.Add(bv.ajj.tE1kD1vbB(-1290911907 ^ -1290385457), bv.ajj.tE1kD1vbB(-390272926 ^ -391413976));
                // -513145369 >> 6 is -8017897; the exact quotient -8017896.39 rounds down rather
                // than toward zero.
                FormsText.Add(bv.ajj.tE1kD1vbB(-513145369 >> 6 ^ -6434593), bv.ajj.tE1kD1vbB(~92743403 ^ -92276004));
                FormsText.Add(bv.ajj.tE1kD1vbB(-655458288 ^ -654903024), bv.ajj.tE1kD1vbB(57449470 ^ 57991880));
                // unchecked(-555537758 - -344161635) is -211376123 in the key; the same sum
                // appears again in a nearby value argument with another mask.
                FormsText.Add(bv.ajj.tE1kD1vbB(unchecked(-555537758 - -344161635) ^ -209792701), bv.ajj.tE1kD1vbB(1367462090 ^ 1368662736));
                FormsText.Add(bv.ajj.tE1kD1vbB(-100347620 << 5 ^ 1082284798), bv.ajj.tE1kD1vbB(unchecked(470801473 + 1990329690) ^ -1834490667));
                // -1732173153 << 3 is -13857385224 at full precision; adding 4 × 2^32 and reading
                // the result as signed gives -972483336. The value's -1321574585 << 4 wraps to
                // 329643120.
                FormsText.Add(bv.ajj.tE1kD1vbB(-1732173153 << 3 ^ -971936436), bv.ajj.tE1kD1vbB(-1321574585 << 4 ^ 330695306));
                // 1584190542 + -2041780242 is -457589700; addition with opposite signs stays in
                // range.
                FormsText.Add(bv.ajj.tE1kD1vbB(unchecked(1584190542 + -2041780242) ^ -459160112), bv.ajj.tE1kD1vbB(164329923 ^ 165473607));
                FormsText.Add(bv.ajj.tE1kD1vbB(1503303668 ^ 1501752790), bv.ajj.tE1kD1vbB(-1253007126 ^ -1253623792));
                // 1138168209 >> 6 is 17783878, the quotient after division by 64 with the
                // remainder 17 dropped. The value's -555537758 - -344161635 is -211376123.
                FormsText.Add(bv.ajj.tE1kD1vbB(1138168209 >> 6 ^ 18294300), bv.ajj.tE1kD1vbB(unchecked(-555537758 - -344161635) ^ -210685611));
                FormsText.Add(bv.ajj.tE1kD1vbB(-1290911907 ^ -1290385971), bv.ajj.tE1kD1vbB(592191197 ^ 593201019));
                FormsText.Add(bv.ajj.tE1kD1vbB(~-688718323 ^ 689273658), bv.ajj.tE1kD1vbB(-1391946383 ^ -1390473347));
                FormsText.Add(bv.ajj.tE1kD1vbB(unchecked(-1978999510 + 1210888160) ^ -768608268), bv.ajj.tE1kD1vbB(1078490029 << 6 ^ 302739760));
                FormsText.Add(bv.ajj.tE1kD1vbB(unchecked(-1179424211 + -1439942225) ^ 1674041578), bv.ajj.tE1kD1vbB(-2119370360 ^ -2118425764));
                FormsText.Add(bv.ajj.tE1kD1vbB(473488126 ^ 471900562), bv.ajj.tE1kD1vbB(57449470 ^ 58392774));
                FormsText.Add(bv.ajj.tE1kD1vbB(unchecked(-338792315 - 1751041388) ^ -2089299779), bv.ajj.tE1kD1vbB(-1290911907 ^ -1290165025));
                FormsText.Add(bv.ajj.tE1kD1vbB(-390272926 ^ -391867464), bv.ajj.tE1kD1vbB(-1753100291 ^ -1751755735));
                FormsText.Add(bv.ajj.tE1kD1vbB(-1547446362 ^ -1545884748), bv.ajj.tE1kD1vbB(-618471139 ^ -617251523));
                FormsText.Add(bv.ajj.tE1kD1vbB(1065419940 << 5 ^ -264705848), bv.ajj.tE1kD1vbB(473488126 ^ 473638984));
                // 546448557 + -294591704 is 251856853 for the key; the value's three-operand XOR
                // is evaluated left to right.
                FormsText.Add(bv.ajj.tE1kD1vbB(unchecked(546448557 + -294591704) ^ 253459285), bv.ajj.tE1kD1vbB(20027011 ^ -45226763 ^ -58752892));
                FormsText.Add(bv.ajj.tE1kD1vbB(unchecked(-1179424211 + -1439942225) ^ 1674043242), bv.ajj.tE1kD1vbB(-1127559149 ^ -1111617199 ^ 24365790));
                // 761553650 - 2051195075 is -1289641425, so the key needs no wrap.
                FormsText.Add(bv.ajj.tE1kD1vbB(unchecked(761553650 - 2051195075) ^ -1288053055), bv.ajj.tE1kD1vbB(-850146419 ^ -851159405));
                FormsText.Add(bv.ajj.tE1kD1vbB(301951573 << 5 ^ 1073035140), bv.ajj.tE1kD1vbB(unchecked(-(-1574807925)) ^ 1573410845));
                // 1261907622 >> 6 gives 19717306, with the remainder 38 dropped.
                FormsText.Add(bv.ajj.tE1kD1vbB(1261907622 >> 6 ^ 20226534), bv.ajj.tE1kD1vbB(1810330776 << 5 ^ 2096849602));
                FormsText.Add(bv.ajj.tE1kD1vbB(unchecked(-2103011673 - -1531974587) ^ -571549712), bv.ajj.tE1kD1vbB(-542864607 >> 3 ^ -67920448));
                FormsText.Add(bv.ajj.tE1kD1vbB(-1621883889 ^ 581786426 ^ -1109318913), bv.ajj.tE1kD1vbB(-2119370360 ^ -2118185352));
                FormsText.Add(bv.ajj.tE1kD1vbB(112865589 << 1 ^ 225188970), bv.ajj.tE1kD1vbB(~1263060976 ^ -1264540113));
                // -1130630810 + -867392868 is -1998023678, about 149 million above Int32.MinValue.
                // The value's -2103011673 - -1531974587 is -571037086.
                unchecked
                {
                    FormsText.Add(bv.ajj.tE1kD1vbB(-1130630810 + -867392868 ^ -1997477318), bv.ajj.tE1kD1vbB(-2103011673 - -1531974587 ^ -572443436));
                }
                FormsText.Add(bv.ajj.tE1kD1vbB(unchecked(-1173338027 + 2086338492) ^ 913520255), bv.ajj.tE1kD1vbB(-1290911907 ^ -1290166235));
                // 368756450 >> 3 is 46094556; the remainder 2 is dropped.
                FormsText.Add(bv.ajj.tE1kD1vbB(1826026672 ^ 1825475094), bv.ajj.tE1kD1vbB(368756450 >> 3 ^ 44615444));
                FormsText.Add(bv.ajj.tE1kD1vbB(1866453575 ^ 1864871067), bv.ajj.tE1kD1vbB(-1253007126 ^ -1253637904));
                // -1395676576 >> 1 is exactly -697838288, because the input is even and no bit is
                // lost.
                FormsText.Add(bv.ajj.tE1kD1vbB(-1395676576 >> 1 ^ -696276444), bv.ajj.tE1kD1vbB(164329923 ^ 165468591));
                FormsText.Add(bv.ajj.tE1kD1vbB(-407308164 ^ -408910026), bv.ajj.tE1kD1vbB(unchecked(761553650 - 2051195075) ^ -1288295023));
                FormsText.Add(bv.ajj.tE1kD1vbB(unchecked(-1179424211 + -1439942225) ^ 1674042462), bv.ajj.tE1kD1vbB(-1127559149 ^ -1111617199 ^ 23286094));
                FormsText.Add(bv.ajj.tE1kD1vbB(1714229692 ^ 1714777604), bv.ajj.tE1kD1vbB(-1253007126 ^ -1253697278));
                FormsText.Add(bv.ajj.tE1kD1vbB(301951573 << 5 ^ 1073034576), bv.ajj.tE1kD1vbB(2086189940 ^ 2085563376));
                // -1603629743 >> 3 is -200453718, one below the truncated quotient -200453717,
                // because arithmetic shift rounds toward negative infinity.
                FormsText.Add(bv.ajj.tE1kD1vbB(-1603629743 >> 3 ^ -199896692), bv.ajj.tE1kD1vbB(1826026672 ^ 1825469678));
                // An unchecked block adds no handler; if this Add throws, the exception still ends
                // the whole sequence through the outer catch. -(-1494326397) is 1494326397, and
                // the value's -1882896407 + -1672498266 wraps to 739572623.
                unchecked
                {
                    FormsText.Add(bv.ajj.tE1kD1vbB(-(-1494326397) ^ 1493769231), bv.ajj.tE1kD1vbB(-1882896407 + -1672498266 ^ 739303539));
                }
                unchecked
                {
                    // 546448557 + -294591704 (251856853) stays in range, while 1519087477 -
                    // -1524264022 wraps to -1251615797.
                    FormsText.Add(bv.ajj.tE1kD1vbB(546448557 + -294591704 ^ 253462397), bv.ajj.tE1kD1vbB(1519087477 - -1524264022 ^ -1250075861));
                }
                // 638094120 << 3 is 5104752960 at full precision; minus 2^32 that is 809785664.
                FormsText.Add(bv.ajj.tE1kD1vbB(638094120 << 3 ^ 811391040), bv.ajj.tE1kD1vbB(1714229692 ^ 1714786442));
                FormsText.Add(bv.ajj.tE1kD1vbB(unchecked(546448557 + -294591704) ^ 253462151), bv.ajj.tE1kD1vbB(769030715 ^ 768608391));
                // unchecked(-(1536875249)) is -1536875249 before the XOR with -1535269755.
                FormsText.Add(bv.ajj.tE1kD1vbB(unchecked(-(1536875249)) ^ -1535269755), bv.ajj.tE1kD1vbB(-1549677808 ^ -1549053210));
                FormsText.Add(bv.ajj.tE1kD1vbB(unchecked(-(1097170182)) ^ -1098775750), bv.ajj.tE1kD1vbB(1261907622 >> 6 ^ 20208962));
                FormsText.Add(bv.ajj.tE1kD1vbB(80464608 ^ 80955634), bv.ajj.tE1kD1vbB(2102383723 ^ 2102875683));
                FormsText.Add(bv.ajj.tE1kD1vbB(-370388556 ^ -369830960), bv.ajj.tE1kD1vbB(-513145369 >> 6 ^ -6477173));
                FormsText.Add(bv.ajj.tE1kD1vbB(-370388556 ^ -369831158), bv.ajj.tE1kD1vbB(1810330776 << 5 ^ 2096501236));
                FormsText.Add(bv.ajj.tE1kD1vbB(-1253007126 ^ -1252975250), bv.ajj.tE1kD1vbB(unchecked(-1130630810 + -867392868) ^ -1997531374));
                // -1179424211 + -1439942225 is -2619366436; the wrap adds 2^32 and gives
                // 1675600860. The value's -(1097170182) is a negated positive literal and does not
                // overflow.
                unchecked
                {
                    FormsText.Add(bv.ajj.tE1kD1vbB(-1179424211 + -1439942225 ^ 1675501172), bv.ajj.tE1kD1vbB(-(1097170182) ^ -1098776140));
                }
                FormsText.Add(bv.ajj.tE1kD1vbB(-390272926 ^ -391609918), bv.ajj.tE1kD1vbB(~92743403 ^ -92724250));
                // 267282873 + 157485802 is 424768675, well inside the range.
                FormsText.Add(bv.ajj.tE1kD1vbB(unchecked(267282873 + 157485802) ^ 423959911), bv.ajj.tE1kD1vbB(1810330776 << 5 ^ 2096064580));
                FormsText.Add(bv.ajj.tE1kD1vbB(unchecked(2055481476 - 60918629) ^ 1995906151), bv.ajj.tE1kD1vbB(-1547446362 ^ -1545907148));
                FormsText.Add(bv.ajj.tE1kD1vbB(-1522168350 ^ -1521480664), bv.ajj.tE1kD1vbB(1810330776 << 5 ^ 2096500968));
                FormsText.Add(bv.ajj.tE1kD1vbB(1826026672 ^ 1824531460), bv.ajj.tE1kD1vbB(301951573 << 5 ^ 1073073822));
                FormsText.Add(bv.ajj.tE1kD1vbB(-1603629743 >> 3 ^ -199523406), bv.ajj.tE1kD1vbB(1484074736 ^ 1483581968));
                // The value's -673881063 << 4 is -10782097008 at full precision; adding 3 × 2^32
                // gives 2102804880, which is below 2^31 and so stays positive.
                FormsText.Add(bv.ajj.tE1kD1vbB(-1732173153 << 3 ^ -970995772), bv.ajj.tE1kD1vbB(-673881063 << 4 ^ 2101469716));
                FormsText.Add(bv.ajj.tE1kD1vbB(unchecked(598809331 + -1083556435) ^ -485651520), bv.ajj.tE1kD1vbB(368756450 >> 3 ^ 44628756));
                FormsText.Add(bv.ajj.tE1kD1vbB(-1321574585 << 4 ^ 329534128), bv.ajj.tE1kD1vbB(-235736382 ^ -236706212));
                FormsText.Add(bv.ajj.tE1kD1vbB(unchecked(1481031353 + -2120149399) ^ -639210546), bv.ajj.tE1kD1vbB(57449470 ^ 58347024));
                // -(525581976) needs no wrap, but the value's 1903431640 + 1395131897 is
                // 3298563537 and wraps to -996403759.
                unchecked
                {
                    FormsText.Add(bv.ajj.tE1kD1vbB(-(525581976) ^ -525468044), bv.ajj.tE1kD1vbB(1903431640 + 1395131897 ^ -997539127));
                }
                // Both arguments here are plain two-literal XORs with operands of the same sign,
                // so both are non-negative and no overflow is possible.
                FormsText.Add(bv.ajj.tE1kD1vbB(-1753100291 ^ -1753190211), bv.ajj.tE1kD1vbB(784771252 ^ 785416148));
                FormsText.Add(bv.ajj.tE1kD1vbB(unchecked(-(-1494326397)) ^ 1494229777), bv.ajj.tE1kD1vbB(1334791235 ^ 1335466975));
                unchecked
                {
                    // 761553650 - 2051195075 is -1289641425 and -301293704 + -381425173 is
                    // -682718877; both stay in range.
                    FormsText.Add(bv.ajj.tE1kD1vbB(761553650 - 2051195075 ^ -1289740865), bv.ajj.tE1kD1vbB(-301293704 + -381425173 ^ -682657063));
                }
                unchecked
                {
                    // 1217789448 - -864873158 (2082662606) feeds the key and 761553650 -
                    // 2051195075 (-1289641425) feeds the value; neither wraps.
                    FormsText.Add(bv.ajj.tE1kD1vbB(1217789448 - -864873158 ^ 2082678976), bv.ajj.tE1kD1vbB(761553650 - 2051195075 ^ -1288099905));
                }
                FormsText.Add(bv.ajj.tE1kD1vbB(1065419940 << 5 ^ -266251086), bv.ajj.tE1kD1vbB(1334791235 ^ 1335347785));
                FormsText.Add(bv.ajj.tE1kD1vbB(-2119370360 ^ -2119501628), bv.ajj.tE1kD1vbB(757968624 ^ 758458540));
                FormsText.Add(bv.ajj.tE1kD1vbB(-1485152368 ^ -1485021664), bv.ajj.tE1kD1vbB(unchecked(-(1536875249)) ^ -1535752691));
                FormsText.Add(bv.ajj.tE1kD1vbB(-480494090 ^ -480625656), bv.ajj.tE1kD1vbB(1970562279 ^ 1970725071));
                FormsText.Add(bv.ajj.tE1kD1vbB(1503303668 ^ 1503434196), bv.ajj.tE1kD1vbB(1138168209 >> 6 ^ 17684540));
                // unchecked(-(-326180897)) is 326180897 before the XOR with 326574689.
                FormsText.Add(bv.ajj.tE1kD1vbB(unchecked(-(-326180897)) ^ 326574689), bv.ajj.tE1kD1vbB(1515596595 ^ 129796115 ^ 1575495670));
                FormsText.Add(bv.ajj.tE1kD1vbB(791952941 ^ 791821391), bv.ajj.tE1kD1vbB(unchecked(-1978999510 + 1210888160) ^ -769644440));
                FormsText.Add(bv.ajj.tE1kD1vbB(unchecked(470801473 + 1990329690) ^ -1833442535), bv.ajj.tE1kD1vbB(~1263060976 ^ -1263026205));
                FormsText.Add(bv.ajj.tE1kD1vbB(1078490029 << 6 ^ 303753700), bv.ajj.tE1kD1vbB(-480494090 ^ -480624846));
                FormsText.Add(bv.ajj.tE1kD1vbB(-92476199 ^ -92606967), bv.ajj.tE1kD1vbB(473488126 ^ 473497044));
                unchecked
                {
                    // -1882896407 + -1672498266 wraps to 739572623 for the key, and -(-1494326397)
                    // is 1494326397 for the value.
                    FormsText.Add(bv.ajj.tE1kD1vbB(-1882896407 + -1672498266 ^ 739441021), bv.ajj.tE1kD1vbB(-(-1494326397) ^ 1494467641));
                }
                FormsText.Add(bv.ajj.tE1kD1vbB(unchecked(-555537758 - -344161635) ^ -211768553), bv.ajj.tE1kD1vbB(-640206263 ^ -641405177));
                FormsText.Add(bv.ajj.tE1kD1vbB(-1290911907 ^ -1291305879), bv.ajj.tE1kD1vbB(-685306186 ^ -2068419792 ^ 1401073664));
                FormsText.Add(bv.ajj.tE1kD1vbB(-390272926 ^ -390403274), bv.ajj.tE1kD1vbB(886195031 ^ 885704155));
                FormsText.Add(bv.ajj.tE1kD1vbB(757968624 ^ 757837190), bv.ajj.tE1kD1vbB(-407308164 ^ -408912008));
                FormsText.Add(bv.ajj.tE1kD1vbB(unchecked(761553650 - 2051195075) ^ -1289248327), bv.ajj.tE1kD1vbB(102178807 ^ 100978357));
                FormsText.Add(bv.ajj.tE1kD1vbB(2102383723 ^ 2101991309), bv.ajj.tE1kD1vbB(unchecked(-1978999510 + 1210888160) ^ -769368866));
                FormsText.Add(bv.ajj.tE1kD1vbB(-553394129 ^ -553262079), bv.ajj.tE1kD1vbB(-1253007126 ^ -1253859984));
                // -572737316 << 4 is -9163797056 at full precision; adding 3 × 2^32 gives
                // 3721104832, which read as signed is -573862464.
                FormsText.Add(bv.ajj.tE1kD1vbB(-572737316 << 4 ^ -573732464), bv.ajj.tE1kD1vbB(-92476199 ^ -93372529));
                FormsText.Add(bv.ajj.tE1kD1vbB(784771252 ^ 784379076), bv.ajj.tE1kD1vbB(1216118423 >> 6 ^ 20543100));
                // unchecked(-(473256990)) is -473256990 before the XOR with -472765406.
                FormsText.Add(bv.ajj.tE1kD1vbB(~92743403 ^ -92349008), bv.ajj.tE1kD1vbB(unchecked(-(473256990)) ^ -472765406));
                FormsText.Add(bv.ajj.tE1kD1vbB(-176059267 << 3 ^ -1408604454), bv.ajj.tE1kD1vbB(unchecked(-(596274364)) ^ -596831052));
                FormsText.Add(bv.ajj.tE1kD1vbB(unchecked(-2103011673 - -1531974587) ^ -571429068), bv.ajj.tE1kD1vbB(-640206263 ^ -640699883));
                FormsText.Add(bv.ajj.tE1kD1vbB(-1485152368 ^ -1485022712), bv.ajj.tE1kD1vbB(unchecked(-338792315 - 1751041388) ^ -2089344053));
                FormsText.Add(bv.ajj.tE1kD1vbB(unchecked(-(-326180897)) ^ 326575517), bv.ajj.tE1kD1vbB(-572737316 << 4 ^ -573373428));
                FormsText.Add(bv.ajj.tE1kD1vbB(2086189940 ^ 2086583596), bv.ajj.tE1kD1vbB(240627106 ^ 240068382));
                FormsText.Add(bv.ajj.tE1kD1vbB(-553394129 ^ -553261325), bv.ajj.tE1kD1vbB(unchecked(470801473 + 1990329690) ^ -1834390819));
                unchecked
                {
                    // 1481031353 + -2120149399 is -639118046; the value's 1694578987 + 645036538
                    // wraps to -1955351771.
                    FormsText.Add(bv.ajj.tE1kD1vbB(1481031353 + -2120149399 ^ -639511950), bv.ajj.tE1kD1vbB(1694578987 + 645036538 ^ -1955907337));
                }
                FormsText.Add(bv.ajj.tE1kD1vbB(unchecked(2055481476 - 60918629) ^ 1994693337), bv.ajj.tE1kD1vbB(-513145369 >> 6 ^ -6478415));
                FormsText.Add(bv.ajj.tE1kD1vbB(473488126 ^ 472872806), bv.ajj.tE1kD1vbB(102178807 ^ 101685675));
                FormsText.Add(bv.ajj.tE1kD1vbB(1714229692 ^ 1715125370), bv.ajj.tE1kD1vbB(unchecked(-301293704 + -381425173) ^ -681711007));
                FormsText.Add(bv.ajj.tE1kD1vbB(57449470 ^ 58406412), bv.ajj.tE1kD1vbB(2086189940 ^ 2085557588));
                FormsText.Add(bv.ajj.tE1kD1vbB(1714443969 ^ -1988125224 ^ -279419537), bv.ajj.tE1kD1vbB(138115654 ^ 137155812));
                // -1460172869 << 3 is -11681382952 at full precision; adding 3 × 2^32 gives
                // 1203518936.
                FormsText.Add(bv.ajj.tE1kD1vbB(-1460172869 << 3 ^ 1202426684), bv.ajj.tE1kD1vbB(1390301532 ^ 1388907656));
                FormsText.Add(bv.ajj.tE1kD1vbB(-1321574585 << 4 ^ 330455906), bv.ajj.tE1kD1vbB(unchecked(-(473256990)) ^ -472054564));
                FormsText.Add(bv.ajj.tE1kD1vbB(1138168209 >> 6 ^ 18412318), bv.ajj.tE1kD1vbB(unchecked(1799940252 - 291367419) ^ 1509061111));
                FormsText.Add(bv.ajj.tE1kD1vbB(50855004 ^ 51401612), bv.ajj.tE1kD1vbB(368756450 >> 3 ^ 44554146));
                unchecked
                {
                    // 1903431640 + 1395131897 wraps to -996403759 and 1519087477 - -1524264022
                    // wraps to -1251615797. Both overflow, so neither argument would compile as a
                    // constant outside this block.
                    FormsText.Add(bv.ajj.tE1kD1vbB(1903431640 + 1395131897 ^ -997481065), bv.ajj.tE1kD1vbB(1519087477 - -1524264022 ^ -1250077593));
                }
                FormsText.Add(bv.ajj.tE1kD1vbB(-176059267 << 3 ^ -1407462554), bv.ajj.tE1kD1vbB(955612057 ^ 955118685));
                // -1639008251 << 6 is -104896528064 at full precision; its low 32 bits read as
                // -1817312960, the same base as the first inserted call in ArabizingFormText, here
                // with a different mask.
                FormsText.Add(bv.ajj.tE1kD1vbB(-1639008251 << 6 ^ -1816546900), bv.ajj.tE1kD1vbB(unchecked(1799940252 - 291367419) ^ 1508073785));
                FormsText.Add(bv.ajj.tE1kD1vbB(473488126 ^ 472869860), bv.ajj.tE1kD1vbB(-1624486835 ^ -1624617335));
                FormsText.Add(bv.ajj.tE1kD1vbB(unchecked(-338792315 - 1751041388) ^ -2089280929), bv.ajj.tE1kD1vbB(-1681582116 ^ -1681575690));
                FormsText.Add(bv.ajj.tE1kD1vbB(-1755728575 ^ -1756494795), bv.ajj.tE1kD1vbB(-480494090 ^ -480352846));
                // -572737316 << 4 gives -573862464, XORed with -572769266 in the value; two
                // negative operands give a non-negative XOR.
                FormsText.Add(bv.ajj.tE1kD1vbB(592191197 ^ 593211261), bv.ajj.tE1kD1vbB(-572737316 << 4 ^ -572769266));
                FormsText.Add(bv.ajj.tE1kD1vbB(2107136034 ^ 2106583596), bv.ajj.tE1kD1vbB(-1982731255 ^ -1983488461));
                FormsText.Add(bv.ajj.tE1kD1vbB(unchecked(761553650 - 2051195075) ^ -1288302403), bv.ajj.tE1kD1vbB(-1621883889 ^ 581786426 ^ -1109274431));
                FormsText.Add(bv.ajj.tE1kD1vbB(-407308164 ^ -407942500), bv.ajj.tE1kD1vbB(1123279486 >> 3 ^ 138865757));
                FormsText.Add(bv.ajj.tE1kD1vbB(1163703703 ^ 1162544805), bv.ajj.tE1kD1vbB(unchecked(-1882896407 + -1672498266) ^ 739011513));
                FormsText.Add(bv.ajj.tE1kD1vbB(784771252 ^ 785455918), bv.ajj.tE1kD1vbB(-1732173153 << 3 ^ -971930466));
                unchecked
                {
                    // 1584190542 + -2041780242 is -457589700, and -(-1574807925) is 1574807925.
                    FormsText.Add(bv.ajj.tE1kD1vbB(1584190542 + -2041780242 ^ -458356680), bv.ajj.tE1kD1vbB(-(-1574807925) ^ 1573206495));
                }
                FormsText.Add(bv.ajj.tE1kD1vbB(unchecked(1799940252 - 291367419) ^ 1509771887), bv.ajj.tE1kD1vbB(-2119370360 ^ -2118883142));
                FormsText.Add(bv.ajj.tE1kD1vbB(unchecked(-(1536875249)) ^ -1535995785), bv.ajj.tE1kD1vbB(1367462090 ^ 1368998200));
                FormsText.Add(bv.ajj.tE1kD1vbB(-1361941312 ^ -1362765546), bv.ajj.tE1kD1vbB(-480441820 ^ -481978318));
                // 603723631 << 2 is 2414894524 at full precision, past Int32.MaxValue, so it reads
                // as -1880072772.
                FormsText.Add(bv.ajj.tE1kD1vbB(-1361941312 ^ -1363036654), bv.ajj.tE1kD1vbB(603723631 << 2 ^ -1880057280));
                FormsText.Add(bv.ajj.tE1kD1vbB(1261907622 >> 6 ^ 20907952), bv.ajj.tE1kD1vbB(unchecked(-(525581976)) ^ -525457268));
                unchecked
                {
                    // -1978999510 + 1210888160 is -768111350 and -1130630810 + -867392868 is
                    // -1998023678; both fit.
                    FormsText.Add(bv.ajj.tE1kD1vbB(-1978999510 + 1210888160 ^ -769370550), bv.ajj.tE1kD1vbB(-1130630810 + -867392868 ^ -1998542768));
                }
                FormsText.Add(bv.ajj.tE1kD1vbB(~92743403 ^ -93650324), bv.ajj.tE1kD1vbB(unchecked(-1130630810 + -867392868) ^ -1998542718));
                FormsText.Add(bv.ajj.tE1kD1vbB(1214245027 << 2 ^ 560757026), bv.ajj.tE1kD1vbB(unchecked(-338792315 - 1751041388) ^ -2090364693));
                FormsText.Add(bv.ajj.tE1kD1vbB(-1409005705 ^ -1407738735), bv.ajj.tE1kD1vbB(896650702 ^ 897184236));
                FormsText.Add(bv.ajj.tE1kD1vbB(107471329 ^ 2002015426 ^ 1898185499), bv.ajj.tE1kD1vbB(-340941255 ^ -339740717));
                FormsText.Add(bv.ajj.tE1kD1vbB(849007752 ^ 848126690), bv.ajj.tE1kD1vbB(-370388556 ^ -369228822));
                FormsText.Add(bv.ajj.tE1kD1vbB(-370388556 ^ -369367250), bv.ajj.tE1kD1vbB(-1982731255 ^ -1983489339));
                FormsText.Add(bv.ajj.tE1kD1vbB(-1395676576 >> 1 ^ -697277498), bv.ajj.tE1kD1vbB(-480494090 ^ -481640054));
                unchecked
                {
                    // 1481031353 + -2120149399 is -639118046; the value's 470801473 + 1990329690
                    // wraps to -1833836133.
                    FormsText.Add(bv.ajj.tE1kD1vbB(1481031353 + -2120149399 ^ -638557692), bv.ajj.tE1kD1vbB(470801473 + 1990329690 ^ -1833846939));
                }
                FormsText.Add(bv.ajj.tE1kD1vbB(-1755728575 ^ -1756495335), bv.ajj.tE1kD1vbB(1826026672 ^ 1825723438));
                FormsText.Add(bv.ajj.tE1kD1vbB(-513145369 >> 6 ^ -7200865), bv.ajj.tE1kD1vbB(2086189940 ^ 2086078698));
                unchecked
                {
                    // 598809331 + -1083556435 is -484747104; the value's -1882896407 + -1672498266
                    // wraps to 739572623.
                    FormsText.Add(bv.ajj.tE1kD1vbB(598809331 + -1083556435 ^ -485691622), bv.ajj.tE1kD1vbB(-1882896407 + -1672498266 ^ 739950223));
                }
                FormsText.Add(bv.ajj.tE1kD1vbB(unchecked(-137019360 + -1898327523) ^ -2034719273), bv.ajj.tE1kD1vbB(-2063618334 ^ -2064897572));
                FormsText.Add(bv.ajj.tE1kD1vbB(2086189940 ^ 2085553000), bv.ajj.tE1kD1vbB(-1391946383 ^ -1390734627));
                FormsText.Add(bv.ajj.tE1kD1vbB(1810330776 << 5 ^ 2096704332), bv.ajj.tE1kD1vbB(-370388556 ^ -369102422));
                FormsText.Add(bv.ajj.tE1kD1vbB(896650702 ^ 895907248), bv.ajj.tE1kD1vbB(unchecked(470801473 + 1990329690) ^ -1834860265));
                // 1099869542 + 1906971231 is 3006840773 and wraps to -1288126523 before the XOR
                // with -1288970557.
                FormsText.Add(bv.ajj.tE1kD1vbB(-384280483 ^ -384835341), bv.ajj.tE1kD1vbB(unchecked(1099869542 + 1906971231) ^ -1288970557));
                FormsText.Add(bv.ajj.tE1kD1vbB(unchecked(2055481476 - 60918629) ^ 1995777535), bv.ajj.tE1kD1vbB(-340941255 ^ -339818653));
                unchecked
                {
                    // -301293704 + -381425173 is -682718877 and 267282873 + 157485802 is
                    // 424768675; neither wraps.
                    FormsText.Add(bv.ajj.tE1kD1vbB(-301293704 + -381425173 ^ -682020749), bv.ajj.tE1kD1vbB(267282873 + 157485802 ^ 423761125));
                }
                FormsText.Add(bv.ajj.tE1kD1vbB(1958162270 >> 1 ^ 978071277), bv.ajj.tE1kD1vbB(unchecked(-(525581976)) ^ -524344884));
                FormsText.Add(bv.ajj.tE1kD1vbB(1515596595 ^ 129796115 ^ 1576868434), bv.ajj.tE1kD1vbB(-1522168350 ^ -1521079012));
                unchecked
                {
                    // 1584190542 + -2041780242 is -457589700 and -(-169260964) is 169260964.
                    FormsText.Add(bv.ajj.tE1kD1vbB(1584190542 + -2041780242 ^ -458357352), bv.ajj.tE1kD1vbB(-(-169260964) ^ 168105672));
                }
                // 1903431640 + 1395131897 wraps to -996403759 inside the parenthesized unchecked
                // expression, which only covers that sum, not the rest of the statement.
                FormsText.Add(bv.ajj.tE1kD1vbB(unchecked(1903431640 + 1395131897) ^ -997479419), bv.ajj.tE1kD1vbB(1334791235 ^ 1334790681));
                FormsText.Add(bv.ajj.tE1kD1vbB(1714443969 ^ -1988125224 ^ -279416545), bv.ajj.tE1kD1vbB(unchecked(2055481476 - 60918629) ^ 1995879877));
                FormsText.Add(bv.ajj.tE1kD1vbB(-384280483 ^ -384834965), bv.ajj.tE1kD1vbB(-176059267 << 3 ^ -1407681342));
                FormsText.Add(bv.ajj.tE1kD1vbB(1826026672 ^ 1824607962), bv.ajj.tE1kD1vbB(107471329 ^ 2002015426 ^ 1899901557));
                FormsText.Add(bv.ajj.tE1kD1vbB(-1547446362 ^ -1546359494), bv.ajj.tE1kD1vbB(107471329 ^ 2002015426 ^ 1898257375));
                FormsText.Add(bv.ajj.tE1kD1vbB(1866453575 ^ 1864919191), bv.ajj.tE1kD1vbB(~92743403 ^ -93526650));
                FormsText.Add(bv.ajj.tE1kD1vbB(1503303668 ^ 1502424310), bv.ajj.tE1kD1vbB(unchecked(-301293704 + -381425173) ^ -683519659));
                unchecked
                {
                    // -1130630810 + -867392868 is -1998023678 and 2055481476 - 60918629 is
                    // 1994562847.
                    FormsText.Add(bv.ajj.tE1kD1vbB(-1130630810 + -867392868 ^ -1996542156), bv.ajj.tE1kD1vbB(2055481476 - 60918629 ^ 1995867191));
                }
                FormsText.Add(bv.ajj.tE1kD1vbB(-1982731255 ^ -1983490207), bv.ajj.tE1kD1vbB(-1753100291 ^ -1752023007));
                FormsText.Add(bv.ajj.tE1kD1vbB(unchecked(-(-326180897)) ^ 325491645), bv.ajj.tE1kD1vbB(1714229692 ^ 1715372426));
                FormsText.Add(bv.ajj.tE1kD1vbB(-640206263 ^ -641695353), bv.ajj.tE1kD1vbB(-407308164 ^ -407967998));
                FormsText.Add(bv.ajj.tE1kD1vbB(-1547446362 ^ -1546359900), bv.ajj.tE1kD1vbB(1214245027 << 2 ^ 560738930));
                FormsText.Add(bv.ajj.tE1kD1vbB(-1361941312 ^ -1362767628), bv.ajj.tE1kD1vbB(603723631 << 2 ^ -1880850572));
                FormsText.Add(bv.ajj.tE1kD1vbB(1138168209 >> 6 ^ 18407470), bv.ajj.tE1kD1vbB(-1391946383 ^ -1392464573));
                // -673881063 << 4 gives 2102804880 for the key; the value's three-operand XOR
                // needs no unchecked context.
                FormsText.Add(bv.ajj.tE1kD1vbB(-673881063 << 4 ^ 2101476618), bv.ajj.tE1kD1vbB(-1621883889 ^ 581786426 ^ -1107769477));
                FormsText.Add(bv.ajj.tE1kD1vbB(unchecked(-(473256990)) ^ -472049876), bv.ajj.tE1kD1vbB(603723631 << 2 ^ -1880943416));
                FormsText.Add(bv.ajj.tE1kD1vbB(-1624486835 ^ -1623461555), bv.ajj.tE1kD1vbB(-2119370360 ^ -2118592806));
                FormsText.Add(bv.ajj.tE1kD1vbB(-1755728575 ^ -1756493707), bv.ajj.tE1kD1vbB(-1409005705 ^ -1408210727));
                FormsText.Add(bv.ajj.tE1kD1vbB(1576631450 >> 4 ^ 97004207), bv.ajj.tE1kD1vbB(unchecked(1694578987 + 645036538) ^ -1956629477));
                FormsText.Add(bv.ajj.tE1kD1vbB(~1263060976 ^ -1264548459), bv.ajj.tE1kD1vbB(-480441820 ^ -481391224));
                FormsText.Add(bv.ajj.tE1kD1vbB(-340941255 ^ -340124683), bv.ajj.tE1kD1vbB(1216118423 >> 6 ^ 20085236));
                FormsText.Add(bv.ajj.tE1kD1vbB(-685306186 ^ -2068419792 ^ 1401346950), bv.ajj.tE1kD1vbB(1078490029 << 6 ^ 302998420));
                FormsText.Add(bv.ajj.tE1kD1vbB(638094120 << 3 ^ 810805106), bv.ajj.tE1kD1vbB(unchecked(1481031353 + -2120149399) ^ -638297002));
                FormsText.Add(bv.ajj.tE1kD1vbB(2001257685 ^ 2002746035), bv.ajj.tE1kD1vbB(unchecked(-137019360 + -1898327523) ^ -2034459677));
                FormsText.Add(bv.ajj.tE1kD1vbB(473488126 ^ 472867942), bv.ajj.tE1kD1vbB(unchecked(-(-326180897)) ^ 325233263));
                FormsText.Add(bv.ajj.tE1kD1vbB(1415024523 ^ 1413493063), bv.ajj.tE1kD1vbB(849007752 ^ 847863362));
                FormsText.Add(bv.ajj.tE1kD1vbB(unchecked(-(-326180897)) ^ 325492447), bv.ajj.tE1kD1vbB(-407308164 ^ -408194264));
                FormsText.Add(bv.ajj.tE1kD1vbB(-1603629743 >> 3 ^ -199561576), bv.ajj.tE1kD1vbB(1484074736 ^ 1483122014));
                FormsText.Add(bv.ajj.tE1kD1vbB(2102383723 ^ 2102946575), bv.ajj.tE1kD1vbB(-1732173153 << 3 ^ -971335432));
                FormsText.Add(bv.ajj.tE1kD1vbB(1214245027 << 2 ^ 560471316), bv.ajj.tE1kD1vbB(-1639008251 << 6 ^ -1816293942));
                FormsText.Add(bv.ajj.tE1kD1vbB(-640206263 ^ -641694333), bv.ajj.tE1kD1vbB(1078490029 << 6 ^ 303010842));
                FormsText.Add(bv.ajj.tE1kD1vbB(-1681582116 ^ -1680693214), bv.ajj.tE1kD1vbB(unchecked(1481031353 + -2120149399) ^ -638298004));
                FormsText.Add(bv.ajj.tE1kD1vbB(1078490029 << 6 ^ 302721904), bv.ajj.tE1kD1vbB(1163703703 ^ 1162819621));
                // ~1006863667 is -1006863668 before the XOR with -1007961432.
                FormsText.Add(bv.ajj.tE1kD1vbB(~1006863667 ^ -1007961432), bv.ajj.tE1kD1vbB(1123279486 >> 3 ^ 139326059));
                FormsText.Add(bv.ajj.tE1kD1vbB(1190242219 ^ 1189504829), bv.ajj.tE1kD1vbB(-1603629743 >> 3 ^ -199306564));
                FormsText.Add(bv.ajj.tE1kD1vbB(1163703703 ^ 1162573149), bv.ajj.tE1kD1vbB(unchecked(-338792315 - 1751041388) ^ -2089015109));
                FormsText.Add(bv.ajj.tE1kD1vbB(unchecked(-(473256990)) ^ -472028386), bv.ajj.tE1kD1vbB(-176059267 << 3 ^ -1409045780));
                FormsText.Add(bv.ajj.tE1kD1vbB(1384818230 ^ 1386047238), bv.ajj.tE1kD1vbB(~92743403 ^ -92860236));
                FormsText.Add(bv.ajj.tE1kD1vbB(1384818230 ^ 1386047316), bv.ajj.tE1kD1vbB(638094120 << 3 ^ 810725782));
                FormsText.Add(bv.ajj.tE1kD1vbB(~1006863667 ^ -1007961254), bv.ajj.tE1kD1vbB(1261907622 >> 6 ^ 20592068));
                FormsText.Add(bv.ajj.tE1kD1vbB(1415024523 ^ 1413500483), bv.ajj.tE1kD1vbB(-100347620 << 5 ^ 1082761958));
                FormsText.Add(bv.ajj.tE1kD1vbB(102178807 ^ 100720139), bv.ajj.tE1kD1vbB(603723631 << 2 ^ -1880892312));
                FormsText.Add(bv.ajj.tE1kD1vbB(138115654 ^ 137148520), bv.ajj.tE1kD1vbB(unchecked(1481031353 + -2120149399) ^ -638324294));
                FormsText.Add(bv.ajj.tE1kD1vbB(-1753100291 ^ -1751773793), bv.ajj.tE1kD1vbB(-2063618334 ^ -2064938076));
                FormsText.Add(bv.ajj.tE1kD1vbB(20027011 ^ -45226763 ^ -60051230), bv.ajj.tE1kD1vbB(849007752 ^ 848228722));
                FormsText.Add(bv.ajj.tE1kD1vbB(-384280483 ^ -384853355), bv.ajj.tE1kD1vbB(unchecked(-(596274364)) ^ -597576216));
                FormsText.Add(bv.ajj.tE1kD1vbB(-1681582116 ^ -1680681690), bv.ajj.tE1kD1vbB(unchecked(-137019360 + -1898327523) ^ -2036279285));
                // unchecked(-(-72006433)) is 72006433.
                FormsText.Add(bv.ajj.tE1kD1vbB(unchecked(-(-72006433)) ^ 73234447), bv.ajj.tE1kD1vbB(-1639008251 << 6 ^ -1818113152));
                FormsText.Add(bv.ajj.tE1kD1vbB(886195031 ^ 885358647), bv.ajj.tE1kD1vbB(301951573 << 5 ^ 1073459012));
                FormsText.Add(bv.ajj.tE1kD1vbB(unchecked(-137019360 + -1898327523) ^ -2034708055), bv.ajj.tE1kD1vbB(592191197 ^ 593164363));
                FormsText.Add(bv.ajj.tE1kD1vbB(-1547446362 ^ -1546382240), bv.ajj.tE1kD1vbB(-1753100291 ^ -1752875901));
                FormsText.Add(bv.ajj.tE1kD1vbB(unchecked(-(-169260964)) ^ 167867486), bv.ajj.tE1kD1vbB(1958162270 >> 1 ^ 979330151));
                FormsText.Add(bv.ajj.tE1kD1vbB(unchecked(-(596274364)) ^ -597534872), bv.ajj.tE1kD1vbB(-2119370360 ^ -2118406368));
                FormsText.Add(bv.ajj.tE1kD1vbB(unchecked(-1130630810 + -867392868) ^ -1996533662), bv.ajj.tE1kD1vbB(-480441820 ^ -481665746));
                FormsText.Add(bv.ajj.tE1kD1vbB(-572737316 << 4 ^ -572765870), bv.ajj.tE1kD1vbB(102178807 ^ 100773681));
                FormsText.Add(bv.ajj.tE1kD1vbB(unchecked(1899725736 - -630254132) ^ -1763989222), bv.ajj.tE1kD1vbB(769030715 ^ 767609721));
                unchecked
                {
                    // 470801473 + 1990329690 wraps to -1833836133; -(-326180897) in the value is
                    // 326180897.
                    FormsText.Add(bv.ajj.tE1kD1vbB(470801473 + 1990329690 ^ -1834605213), bv.ajj.tE1kD1vbB(-(-326180897) ^ 325554145));
                }
                FormsText.Add(bv.ajj.tE1kD1vbB(-370388556 ^ -369388392), bv.ajj.tE1kD1vbB(1334791235 ^ 1335491585));
                FormsText.Add(bv.ajj.tE1kD1vbB(2086189940 ^ 2085584426), bv.ajj.tE1kD1vbB(-1485152368 ^ -1485145926));
                // The value argument 769030715 ^ 769112635 is used again later in this method.
                // Equal values are allowed, because the dictionary only forbids duplicate keys.
                FormsText.Add(bv.ajj.tE1kD1vbB(1576631450 >> 4 ^ 97014363), bv.ajj.tE1kD1vbB(769030715 ^ 769112635));
                FormsText.Add(bv.ajj.tE1kD1vbB(-92476199 ^ -93640419), bv.ajj.tE1kD1vbB(unchecked(-(-72006433)) ^ 73142933));
                // -103055935 >> 1 is -51527968, one below the -51527967 of truncating division,
                // because the arithmetic shift rounds down.
                FormsText.Add(bv.ajj.tE1kD1vbB(-103055935 >> 1 ^ -50693352), bv.ajj.tE1kD1vbB(-618471139 ^ -617329867));
                FormsText.Add(bv.ajj.tE1kD1vbB(1163703703 ^ 1162572733), bv.ajj.tE1kD1vbB(1503303668 ^ 1502374662));
                FormsText.Add(bv.ajj.tE1kD1vbB(-1621883889 ^ 581786426 ^ -1108436629), bv.ajj.tE1kD1vbB(2086189940 ^ 2085504744));
                FormsText.Add(bv.ajj.tE1kD1vbB(-1755728575 ^ -1756466223), bv.ajj.tE1kD1vbB(unchecked(761553650 - 2051195075) ^ -1288556473));
                FormsText.Add(bv.ajj.tE1kD1vbB(-1755728575 ^ -1756466299), bv.ajj.tE1kD1vbB(473488126 ^ 472598540));
                FormsText.Add(bv.ajj.tE1kD1vbB(-572737316 << 4 ^ -572765386), bv.ajj.tE1kD1vbB(1123279486 >> 3 ^ 139277699));
                FormsText.Add(bv.ajj.tE1kD1vbB(-1127559149 ^ -1111617199 ^ 23266920), bv.ajj.tE1kD1vbB(-407308164 ^ -408178074));
                FormsText.Add(bv.ajj.tE1kD1vbB(unchecked(-(-326180897)) ^ 325511037), bv.ajj.tE1kD1vbB(766298353 ^ 766312167));
                FormsText.Add(bv.ajj.tE1kD1vbB(-235736382 ^ -236636846), bv.ajj.tE1kD1vbB(791952941 ^ 791939131));
                FormsText.Add(bv.ajj.tE1kD1vbB(-407308164 ^ -407945282), bv.ajj.tE1kD1vbB(unchecked(-1882896407 + -1672498266) ^ 738458575));
                FormsText.Add(bv.ajj.tE1kD1vbB(unchecked(-(-1494326397)) ^ 1493588875), bv.ajj.tE1kD1vbB(-673881063 << 4 ^ 2101447096));
                FormsText.Add(bv.ajj.tE1kD1vbB(1123279486 >> 3 ^ 139047955), bv.ajj.tE1kD1vbB(-673881063 << 4 ^ 2101560116));
                FormsText.Add(bv.ajj.tE1kD1vbB(1810330776 << 5 ^ 2096716688), bv.ajj.tE1kD1vbB(1576631450 >> 4 ^ 97162383));
                FormsText.Add(bv.ajj.tE1kD1vbB(-1603629743 >> 3 ^ -199900190), bv.ajj.tE1kD1vbB(1384818230 ^ 1385313354));
                FormsText.Add(bv.ajj.tE1kD1vbB(164329923 ^ 164883211), bv.ajj.tE1kD1vbB(1970562279 ^ 1970075165));
                // unchecked(-(805057894)) is -805057894 before the XOR with -803513884.
                FormsText.Add(bv.ajj.tE1kD1vbB(-673881063 << 4 ^ 2102317786), bv.ajj.tE1kD1vbB(unchecked(-(805057894)) ^ -803513884));
                FormsText.Add(bv.ajj.tE1kD1vbB(-825697843 >> 3 ^ -104757007), bv.ajj.tE1kD1vbB(1163703703 ^ 1162094189));
                FormsText.Add(bv.ajj.tE1kD1vbB(unchecked(-811404927 - -1184974598) ^ 374599749), bv.ajj.tE1kD1vbB(20027011 ^ -45226763 ^ -60279864));
                FormsText.Add(bv.ajj.tE1kD1vbB(-1253007126 ^ -1253611026), bv.ajj.tE1kD1vbB(-1127559149 ^ -1111617199 ^ 23102210));
                FormsText.Add(bv.ajj.tE1kD1vbB(~-688718323 ^ 689621174), bv.ajj.tE1kD1vbB(1163703703 ^ 1162812601));
                FormsText.Add(bv.ajj.tE1kD1vbB(240627106 ^ 239100964), bv.ajj.tE1kD1vbB(1017330724 ^ 1018205682));
                FormsText.Add(bv.ajj.tE1kD1vbB(unchecked(1799940252 - 291367419) ^ 1509767015), bv.ajj.tE1kD1vbB(-384280483 ^ -385093081));
                FormsText.Add(bv.ajj.tE1kD1vbB(80464608 ^ 81527016), bv.ajj.tE1kD1vbB(2107136034 ^ 2106325166));
                FormsText.Add(bv.ajj.tE1kD1vbB(unchecked(267282873 + 157485802) ^ 424066795), bv.ajj.tE1kD1vbB(368756450 >> 3 ^ 44767846));
                FormsText.Add(bv.ajj.tE1kD1vbB(-1549677808 ^ -1548353126), bv.ajj.tE1kD1vbB(-407308164 ^ -408110296));
                FormsText.Add(bv.ajj.tE1kD1vbB(1810330776 << 5 ^ 2096716234), bv.ajj.tE1kD1vbB(1415024523 ^ 1414909197));
                FormsText.Add(bv.ajj.tE1kD1vbB(473488126 ^ 472846834), bv.ajj.tE1kD1vbB(unchecked(-1978999510 + 1210888160) ^ -768279928));
                FormsText.Add(bv.ajj.tE1kD1vbB(-1982731255 ^ -1983502523), bv.ajj.tE1kD1vbB(-1658829411 ^ -1658349557));
                FormsText.Add(bv.ajj.tE1kD1vbB(80464608 ^ 81527150), bv.ajj.tE1kD1vbB(1810330776 << 5 ^ 2095664848));
                FormsText.Add(bv.ajj.tE1kD1vbB(-1658829411 ^ -1657220649), bv.ajj.tE1kD1vbB(-2119370360 ^ -2118882024));
                FormsText.Add(bv.ajj.tE1kD1vbB(1515596595 ^ 129796115 ^ 1576155110), bv.ajj.tE1kD1vbB(unchecked(-301293704 + -381425173) ^ -682222487));
                FormsText.Add(bv.ajj.tE1kD1vbB(~92743403 ^ -94352296), bv.ajj.tE1kD1vbB(1503303668 ^ 1503310030));
                FormsText.Add(bv.ajj.tE1kD1vbB(1484074736 ^ 1483586402), bv.ajj.tE1kD1vbB(-542864607 >> 3 ^ -67817878));
                FormsText.Add(bv.ajj.tE1kD1vbB(886195031 ^ 885708417), bv.ajj.tE1kD1vbB(unchecked(-(1097170182)) ^ -1097161264));
                FormsText.Add(bv.ajj.tE1kD1vbB(unchecked(546448557 + -294591704) ^ 253465033), bv.ajj.tE1kD1vbB(-1732173153 << 3 ^ -972337988));
                unchecked
                {
                    // 1217789448 - -864873158 is 2082662606; the value's 470801473 + 1990329690
                    // wraps to -1833836133.
                    FormsText.Add(bv.ajj.tE1kD1vbB(1217789448 - -864873158 ^ 2084208302), bv.ajj.tE1kD1vbB(470801473 + 1990329690 ^ -1834650147));
                }
                FormsText.Add(bv.ajj.tE1kD1vbB(unchecked(-(-326180897)) ^ 325695111), bv.ajj.tE1kD1vbB(1065419940 << 5 ^ -265027200));
                FormsText.Add(bv.ajj.tE1kD1vbB(590435108 ^ -334067700 ^ -817934910), bv.ajj.tE1kD1vbB(1384818230 ^ 1384709798));
                FormsText.Add(bv.ajj.tE1kD1vbB(1334791235 ^ 1335352179), bv.ajj.tE1kD1vbB(unchecked(-(-169260964)) ^ 169144148));
                FormsText.Add(bv.ajj.tE1kD1vbB(-480494090 ^ -481561774), bv.ajj.tE1kD1vbB(~1006863667 ^ -1006871066));
                FormsText.Add(bv.ajj.tE1kD1vbB(2107136034 ^ 2106562288), bv.ajj.tE1kD1vbB(-1395676576 >> 1 ^ -697987724));
                FormsText.Add(bv.ajj.tE1kD1vbB(-92476199 ^ -93642201), bv.ajj.tE1kD1vbB(-232033548 ^ -56706886 ^ 247329212));
                FormsText.Add(bv.ajj.tE1kD1vbB(2086189940 ^ 2085581912), bv.ajj.tE1kD1vbB(unchecked(1584190542 + -2041780242) ^ -458129378));
                FormsText.Add(bv.ajj.tE1kD1vbB(1214245027 << 2 ^ 560491988), bv.ajj.tE1kD1vbB(unchecked(1736209910 + 1990835607) ^ -567076547));
                FormsText.Add(bv.ajj.tE1kD1vbB(1714443969 ^ -1988125224 ^ -279444321), bv.ajj.tE1kD1vbB(unchecked(-(1097170182)) ^ -1097881100));
                FormsText.Add(bv.ajj.tE1kD1vbB(164329923 ^ 165459569), bv.ajj.tE1kD1vbB(1576631450 >> 4 ^ 97172667));
                unchecked
                {
                    // -(-1494326397) is 1494326397; -301293704 + -381425173 is -682718877.
                    FormsText.Add(bv.ajj.tE1kD1vbB(-(-1494326397) ^ 1493586845), bv.ajj.tE1kD1vbB(-301293704 + -381425173 ^ -681860435));
                }
                FormsText.Add(bv.ajj.tE1kD1vbB(102178807 ^ 100716539), bv.ajj.tE1kD1vbB(-235736382 ^ -236566000));
                FormsText.Add(bv.ajj.tE1kD1vbB(603723631 << 2 ^ -1880650362), bv.ajj.tE1kD1vbB(-513145369 >> 6 ^ -7270057));
                FormsText.Add(bv.ajj.tE1kD1vbB(-1485152368 ^ -1485991946), bv.ajj.tE1kD1vbB(unchecked(1481031353 + -2120149399) ^ -639080772));
                FormsText.Add(bv.ajj.tE1kD1vbB(unchecked(1799940252 - 291367419) ^ 1509764661), bv.ajj.tE1kD1vbB(-384280483 ^ -384426659));
                unchecked
                {
                    // 267282873 + 157485802 is 424768675; -(805057894) is -805057894.
                    FormsText.Add(bv.ajj.tE1kD1vbB(267282873 + 157485802 ^ 424060003), bv.ajj.tE1kD1vbB(-(805057894) ^ -803798090));
                }
                FormsText.Add(bv.ajj.tE1kD1vbB(1163703703 ^ 1162569081), bv.ajj.tE1kD1vbB(-176059267 << 3 ^ -1407669704));
                FormsText.Add(bv.ajj.tE1kD1vbB(~92743403 ^ -93386738), bv.ajj.tE1kD1vbB(-513145369 >> 6 ^ -7177891));
                FormsText.Add(bv.ajj.tE1kD1vbB(-103055935 >> 1 ^ -50696302), bv.ajj.tE1kD1vbB(-1755728575 ^ -1756452905));
                FormsText.Add(bv.ajj.tE1kD1vbB(unchecked(-1978999510 + 1210888160) ^ -769631062), bv.ajj.tE1kD1vbB(-407308164 ^ -407950932));
                FormsText.Add(bv.ajj.tE1kD1vbB(-850146419 ^ -851174791), bv.ajj.tE1kD1vbB(unchecked(1481031353 + -2120149399) ^ -638580992));
                FormsText.Add(bv.ajj.tE1kD1vbB(unchecked(1799940252 - 291367419) ^ 1509764251), bv.ajj.tE1kD1vbB(164329923 ^ 165456809));
                FormsText.Add(bv.ajj.tE1kD1vbB(-553394129 ^ -552324471), bv.ajj.tE1kD1vbB(unchecked(-338792315 - 1751041388) ^ -2089256499));
                FormsText.Add(bv.ajj.tE1kD1vbB(-407308164 ^ -407949926), bv.ajj.tE1kD1vbB(301951573 << 5 ^ 1073313360));
                FormsText.Add(bv.ajj.tE1kD1vbB(590435108 ^ -334067700 ^ -818934470), bv.ajj.tE1kD1vbB(unchecked(-(805057894)) ^ -803735606));
                FormsText.Add(bv.ajj.tE1kD1vbB(-1395676576 >> 1 ^ -697302260), bv.ajj.tE1kD1vbB(-92476199 ^ -93793943));
                FormsText.Add(bv.ajj.tE1kD1vbB(1163703703 ^ 1162568703), bv.ajj.tE1kD1vbB(-1409005705 ^ -1408206471));
                FormsText.Add(bv.ajj.tE1kD1vbB(-370388556 ^ -369391834), bv.ajj.tE1kD1vbB(-655458288 ^ -655967262));
                unchecked
                {
                    // -2113494886 + 1348156814 is -765338072; the value's 1694578987 + 645036538
                    // wraps to -1955351771.
                    FormsText.Add(bv.ajj.tE1kD1vbB(-2113494886 + 1348156814 ^ -764016490), bv.ajj.tE1kD1vbB(1694578987 + 645036538 ^ -1954836729));
                }
                FormsText.Add(bv.ajj.tE1kD1vbB(unchecked(1481031353 + -2120149399) ^ -638581814), bv.ajj.tE1kD1vbB(886195031 ^ 886734597));
                FormsText.Add(bv.ajj.tE1kD1vbB(2086189940 ^ 2085579872), bv.ajj.tE1kD1vbB(unchecked(-(1536875249)) ^ -1536353905));
                FormsText.Add(bv.ajj.tE1kD1vbB(-640206263 ^ -641667721), bv.ajj.tE1kD1vbB(unchecked(-137019360 + -1898327523) ^ -2034454329));
                FormsText.Add(bv.ajj.tE1kD1vbB(unchecked(1899725736 - -630254132) ^ -1763984714), bv.ajj.tE1kD1vbB(849007752 ^ 847869946));
                FormsText.Add(bv.ajj.tE1kD1vbB(~-688718323 ^ 689624678), bv.ajj.tE1kD1vbB(1190242219 ^ 1189217347));
                unchecked
                {
                    // -2113494886 + 1348156814 (-765338072) and -137019360 + -1898327523
                    // (-2035346883) both stay in range.
                    FormsText.Add(bv.ajj.tE1kD1vbB(-2113494886 + 1348156814 ^ -764016152), bv.ajj.tE1kD1vbB(-137019360 + -1898327523 ^ -2034452879));
                }
                // 1519087477 - -1524264022 wraps to -1251615797 inside unchecked(...).
                FormsText.Add(bv.ajj.tE1kD1vbB(unchecked(1519087477 - -1524264022) ^ -1250816991), bv.ajj.tE1kD1vbB(638094120 << 3 ^ 811073006));
                FormsText.Add(bv.ajj.tE1kD1vbB(unchecked(-1173338027 + 2086338492) ^ 914132999), bv.ajj.tE1kD1vbB(-1547446362 ^ -1546620152));
                FormsText.Add(bv.ajj.tE1kD1vbB(unchecked(-(-1494326397)) ^ 1493582909), bv.ajj.tE1kD1vbB(-100347620 << 5 ^ 1082307828));
                FormsText.Add(bv.ajj.tE1kD1vbB(-618471139 ^ -617268813), bv.ajj.tE1kD1vbB(unchecked(-(525581976)) ^ -525019440));
                FormsText.Add(bv.ajj.tE1kD1vbB(834744009 ^ 836171735), bv.ajj.tE1kD1vbB(-1681582116 ^ -1680440156));
                FormsText.Add(bv.ajj.tE1kD1vbB(112865589 << 1 ^ 224639780), bv.ajj.tE1kD1vbB(unchecked(-(-1574807925)) ^ 1573796519));
                FormsText.Add(bv.ajj.tE1kD1vbB(834744009 ^ 836171701), bv.ajj.tE1kD1vbB(766298353 ^ 766010819));
                FormsText.Add(bv.ajj.tE1kD1vbB(unchecked(1099869542 + 1906971231) ^ -1288739223), bv.ajj.tE1kD1vbB(-1253007126 ^ -1253594524));
                FormsText.Add(bv.ajj.tE1kD1vbB(-92476199 ^ -93637373), bv.ajj.tE1kD1vbB(-480441820 ^ -480665456));
                FormsText.Add(bv.ajj.tE1kD1vbB(unchecked(-(1097170182)) ^ -1098032912), bv.ajj.tE1kD1vbB(1163703703 ^ 1163403117));
                FormsText.Add(bv.ajj.tE1kD1vbB(-1624486835 ^ -1623484811), bv.ajj.tE1kD1vbB(-1639008251 << 6 ^ -1817513410));
                FormsText.Add(bv.ajj.tE1kD1vbB(1214245027 << 2 ^ 560494820), bv.ajj.tE1kD1vbB(-407308164 ^ -407106636));
                FormsText.Add(bv.ajj.tE1kD1vbB(-1321574585 << 4 ^ 330444518), bv.ajj.tE1kD1vbB(-640206263 ^ -641671025));
                FormsText.Add(bv.ajj.tE1kD1vbB(-176059267 << 3 ^ -1407469258), bv.ajj.tE1kD1vbB(unchecked(1799940252 - 291367419) ^ 1509919903));
                FormsText.Add(bv.ajj.tE1kD1vbB(-2119370360 ^ -2118442364), bv.ajj.tE1kD1vbB(-384280483 ^ -384435843));
                unchecked
                {
                    // 598809331 + -1083556435 is -484747104; -(-169260964) is 169260964.
                    FormsText.Add(bv.ajj.tE1kD1vbB(598809331 + -1083556435 ^ -485719140), bv.ajj.tE1kD1vbB(-(-169260964) ^ 169567738));
                }
                FormsText.Add(bv.ajj.tE1kD1vbB(-390272926 ^ -391433464), bv.ajj.tE1kD1vbB(-176059267 << 3 ^ -1409170854));
                FormsText.Add(bv.ajj.tE1kD1vbB(2107136034 ^ 2106557368), bv.ajj.tE1kD1vbB(1970562279 ^ 1969471279));
                FormsText.Add(bv.ajj.tE1kD1vbB(351238485 ^ 351838859), bv.ajj.tE1kD1vbB(unchecked(1736209910 + 1990835607) ^ -567949335));
                FormsText.Add(bv.ajj.tE1kD1vbB(-1621883889 ^ 581786426 ^ -1108442309), bv.ajj.tE1kD1vbB(590435108 ^ -334067700 ^ -819712114));
                FormsText.Add(bv.ajj.tE1kD1vbB(-1321574585 << 4 ^ 330442828), bv.ajj.tE1kD1vbB(unchecked(546448557 + -294591704) ^ 253025209));
                FormsText.Add(bv.ajj.tE1kD1vbB(603723631 << 2 ^ -1880653540), bv.ajj.tE1kD1vbB(-92476199 ^ -93638633));
                FormsText.Add(bv.ajj.tE1kD1vbB(-618471139 ^ -617268203), bv.ajj.tE1kD1vbB(1390301532 ^ 1388759376));
                FormsText.Add(bv.ajj.tE1kD1vbB(unchecked(-1978999510 + 1210888160) ^ -769634196), bv.ajj.tE1kD1vbB(1714229692 ^ 1714784756));
                FormsText.Add(bv.ajj.tE1kD1vbB(1078490029 << 6 ^ 302724862), bv.ajj.tE1kD1vbB(-1395676576 >> 1 ^ -697014288));
                FormsText.Add(bv.ajj.tE1kD1vbB(-92476199 ^ -93638337), bv.ajj.tE1kD1vbB(-480494090 ^ -481565702));
                FormsText.Add(bv.ajj.tE1kD1vbB(138115654 ^ 137143404), bv.ajj.tE1kD1vbB(-1361941312 ^ -1362775406));
                FormsText.Add(bv.ajj.tE1kD1vbB(886195031 ^ 885366065), bv.ajj.tE1kD1vbB(1515596595 ^ 129796115 ^ 1577046302));
                FormsText.Add(bv.ajj.tE1kD1vbB(-1621883889 ^ 581786426 ^ -1108442695), bv.ajj.tE1kD1vbB(301951573 << 5 ^ 1072519562));
                FormsText.Add(bv.ajj.tE1kD1vbB(unchecked(-(-326180897)) ^ 325516949), bv.ajj.tE1kD1vbB(368756450 >> 3 ^ 45973816));
                FormsText.Add(bv.ajj.tE1kD1vbB(-232033548 ^ -56706886 ^ 245503160), bv.ajj.tE1kD1vbB(unchecked(1584190542 + -2041780242) ^ -457606208));
                FormsText.Add(bv.ajj.tE1kD1vbB(473488126 ^ 472843744), bv.ajj.tE1kD1vbB(1503303668 ^ 1503198736));
                FormsText.Add(bv.ajj.tE1kD1vbB(2086189940 ^ 2085577776), bv.ajj.tE1kD1vbB(unchecked(-(525581976)) ^ -526126346));
                FormsText.Add(bv.ajj.tE1kD1vbB(-103055935 >> 1 ^ -50699892), bv.ajj.tE1kD1vbB(-1624486835 ^ -1625159347));
                FormsText.Add(bv.ajj.tE1kD1vbB(1970562279 ^ 1969470325), bv.ajj.tE1kD1vbB(1503303668 ^ 1501695864));
                FormsText.Add(bv.ajj.tE1kD1vbB(-1485152368 ^ -1485995960), bv.ajj.tE1kD1vbB(-1624486835 ^ -1623223323));
                FormsText.Add(bv.ajj.tE1kD1vbB(-1549677808 ^ -1548348178), bv.ajj.tE1kD1vbB(1503303668 ^ 1503314186));
                FormsText.Add(bv.ajj.tE1kD1vbB(-1253007126 ^ -1253621556), bv.ajj.tE1kD1vbB(1515596595 ^ 129796115 ^ 1575879614));
                FormsText.Add(bv.ajj.tE1kD1vbB(unchecked(2055481476 - 60918629) ^ 1995799891), bv.ajj.tE1kD1vbB(1415024523 ^ 1414735167));
                FormsText.Add(bv.ajj.tE1kD1vbB(-480494090 ^ -481567358), bv.ajj.tE1kD1vbB(784771252 ^ 784466510));
                FormsText.Add(bv.ajj.tE1kD1vbB(1065419940 << 5 ^ -264801254), bv.ajj.tE1kD1vbB(unchecked(1899725736 - -630254132) ^ -1764201314));
                FormsText.Add(bv.ajj.tE1kD1vbB(unchecked(-(805057894)) ^ -803984808), bv.ajj.tE1kD1vbB(-1391946383 ^ -1390635139));
                FormsText.Add(bv.ajj.tE1kD1vbB(-673881063 << 4 ^ 2101453176), bv.ajj.tE1kD1vbB(-100347620 << 5 ^ 1083835562));
                FormsText.Add(bv.ajj.tE1kD1vbB(368756450 >> 3 ^ 44612046), bv.ajj.tE1kD1vbB(1826026672 ^ 1825877236));
                FormsText.Add(bv.ajj.tE1kD1vbB(-618471139 ^ -617283545), bv.ajj.tE1kD1vbB(unchecked(1584190542 + -2041780242) ^ -458378078));
                FormsText.Add(bv.ajj.tE1kD1vbB(1216118423 >> 6 ^ 20320414), bv.ajj.tE1kD1vbB(-850146419 ^ -850934915));
                FormsText.Add(bv.ajj.tE1kD1vbB(164329923 ^ 165451855), bv.ajj.tE1kD1vbB(-1624486835 ^ -1623679321));
                unchecked
                {
                    // 1799940252 - 291367419 is 1508572833 and -338792315 - 1751041388 is
                    // -2089833703; both fit in Int32.
                    FormsText.Add(bv.ajj.tE1kD1vbB(1799940252 - 291367419 ^ 1509760791), bv.ajj.tE1kD1vbB(-338792315 - 1751041388 ^ -2089047831));
                }
                unchecked
                {
                    // -1882896407 + -1672498266 wraps to 739572623; the value's sum is -682718877.
                    FormsText.Add(bv.ajj.tE1kD1vbB(-1882896407 + -1672498266 ^ 738400849), bv.ajj.tE1kD1vbB(-301293704 + -381425173 ^ -683194727));
                }
                FormsText.Add(bv.ajj.tE1kD1vbB(unchecked(1099869542 + 1906971231) ^ -1288741427), bv.ajj.tE1kD1vbB(-407308164 ^ -408093516));
                // Key and value both start from 638094120 << 3, which is 809785664, and differ
                // only in the XOR mask.
                FormsText.Add(bv.ajj.tE1kD1vbB(638094120 << 3 ^ 810793840), bv.ajj.tE1kD1vbB(638094120 << 3 ^ 810586220));
                FormsText.Add(bv.ajj.tE1kD1vbB(-1732173153 << 3 ^ -971049310), bv.ajj.tE1kD1vbB(1515596595 ^ 129796115 ^ 1576910690));
                FormsText.Add(bv.ajj.tE1kD1vbB(1415024523 ^ 1413508361), bv.ajj.tE1kD1vbB(unchecked(1736209910 + 1990835607) ^ -566899173));
                FormsText.Add(bv.ajj.tE1kD1vbB(1334791235 ^ 1335406319), bv.ajj.tE1kD1vbB(-1547446362 ^ -1546136892));
                FormsText.Add(bv.ajj.tE1kD1vbB(2107136034 ^ 2106571510), bv.ajj.tE1kD1vbB(-2119370360 ^ -2118633938));
                FormsText.Add(bv.ajj.tE1kD1vbB(-235736382 ^ -236646340), bv.ajj.tE1kD1vbB(138115654 ^ 136873236));
                FormsText.Add(bv.ajj.tE1kD1vbB(-1409005705 ^ -1407998895), bv.ajj.tE1kD1vbB(-513145369 >> 6 ^ -7243533));
                FormsText.Add(bv.ajj.tE1kD1vbB(138115654 ^ 137140502), bv.ajj.tE1kD1vbB(unchecked(1736209910 + 1990835607) ^ -567135433));
                FormsText.Add(bv.ajj.tE1kD1vbB(-1522168350 ^ -1521324390), bv.ajj.tE1kD1vbB(473488126 ^ 472588474));
                FormsText.Add(bv.ajj.tE1kD1vbB(-513145369 >> 6 ^ -7189579), bv.ajj.tE1kD1vbB(50855004 ^ 51644098));
                FormsText.Add(bv.ajj.tE1kD1vbB(-1732173153 << 3 ^ -971049166), bv.ajj.tE1kD1vbB(2102383723 ^ 2103193235));
                FormsText.Add(bv.ajj.tE1kD1vbB(-1522168350 ^ -1521324522), bv.ajj.tE1kD1vbB(1190242219 ^ 1189240061));
                FormsText.Add(bv.ajj.tE1kD1vbB(-513145369 >> 6 ^ -7189493), bv.ajj.tE1kD1vbB(896650702 ^ 895628916));
                FormsText.Add(bv.ajj.tE1kD1vbB(1065419940 << 5 ^ -264802106), bv.ajj.tE1kD1vbB(-2063618334 ^ -2064887092));
                FormsText.Add(bv.ajj.tE1kD1vbB(unchecked(470801473 + 1990329690) ^ -1834613259), bv.ajj.tE1kD1vbB(~1006863667 ^ -1007712668));
                unchecked
                {
                    // -2113494886 + 1348156814 is -765338072 and 761553650 - 2051195075 is
                    // -1289641425.
                    FormsText.Add(bv.ajj.tE1kD1vbB(-2113494886 + 1348156814 ^ -764003664), bv.ajj.tE1kD1vbB(761553650 - 2051195075 ^ -1288544463));
                }
                FormsText.Add(bv.ajj.tE1kD1vbB(unchecked(1099869542 + 1906971231) ^ -1288742139), bv.ajj.tE1kD1vbB(-103055935 >> 1 ^ -50445450));
                FormsText.Add(bv.ajj.tE1kD1vbB(-1361941312 ^ -1362786262), bv.ajj.tE1kD1vbB(-232033548 ^ -56706886 ^ 245773378));
                FormsText.Add(bv.ajj.tE1kD1vbB(-340941255 ^ -340114645), bv.ajj.tE1kD1vbB(-407308164 ^ -407196146));
                FormsText.Add(bv.ajj.tE1kD1vbB(unchecked(1217789448 - -864873158) ^ 2083851762), bv.ajj.tE1kD1vbB(-1321574585 << 4 ^ 329379724));
                FormsText.Add(bv.ajj.tE1kD1vbB(-92476199 ^ -93648451), bv.ajj.tE1kD1vbB(unchecked(-(-1494326397)) ^ 1494334295));
                // The value argument here equals one used earlier in this method; only the key is
                // checked for uniqueness on insert.
                FormsText.Add(bv.ajj.tE1kD1vbB(unchecked(-1882896407 + -1672498266) ^ 738401793), bv.ajj.tE1kD1vbB(769030715 ^ 769112635));
                FormsText.Add(bv.ajj.tE1kD1vbB(-1547446362 ^ -1546374640), bv.ajj.tE1kD1vbB(638094120 << 3 ^ 810589938));
                FormsText.Add(bv.ajj.tE1kD1vbB(-673881063 << 4 ^ 2101453936), bv.ajj.tE1kD1vbB(~-688718323 ^ 689576360));
                FormsText.Add(bv.ajj.tE1kD1vbB(unchecked(1799940252 - 291367419) ^ 1509759145), bv.ajj.tE1kD1vbB(-1639008251 << 6 ^ -1817389388));
                FormsText.Add(bv.ajj.tE1kD1vbB(107471329 ^ 2002015426 ^ 1898205969), bv.ajj.tE1kD1vbB(-1624486835 ^ -1624337289));
                FormsText.Add(bv.ajj.tE1kD1vbB(301951573 << 5 ^ 1073392890), bv.ajj.tE1kD1vbB(-92476199 ^ -93588223));
                FormsText.Add(bv.ajj.tE1kD1vbB(638094120 << 3 ^ 810794948), bv.ajj.tE1kD1vbB(1214245027 << 2 ^ 560511140));
                FormsText.Add(bv.ajj.tE1kD1vbB(240627106 ^ 239094542), bv.ajj.tE1kD1vbB(-850146419 ^ -851127819));
                FormsText.Add(bv.ajj.tE1kD1vbB(473488126 ^ 472857640), bv.ajj.tE1kD1vbB(1190242219 ^ 1189526701));
                FormsText.Add(bv.ajj.tE1kD1vbB(1334791235 ^ 1335405245), bv.ajj.tE1kD1vbB(-1485152368 ^ -1484842068));
                unchecked
                {
                    // -1173338027 + 2086338492 is 913000465 and 598809331 + -1083556435 is
                    // -484747104.
                    FormsText.Add(bv.ajj.tE1kD1vbB(-1173338027 + 2086338492 ^ 914140985), bv.ajj.tE1kD1vbB(598809331 + -1083556435 ^ -485971336));
                }
                unchecked
                {
                    // The key's base is -765338072; the value's 1099869542 + 1906971231 wraps to
                    // -1288126523.
                    FormsText.Add(bv.ajj.tE1kD1vbB(-2113494886 + 1348156814 ^ -764003976), bv.ajj.tE1kD1vbB(1099869542 + 1906971231 ^ -1287957403));
                }
                unchecked
                {
                    // -(1097170182) is -1097170182 and -811404927 - -1184974598 is 373569671.
                    FormsText.Add(bv.ajj.tE1kD1vbB(-(1097170182) ^ -1098029696), bv.ajj.tE1kD1vbB(-811404927 - -1184974598 ^ 373806217));
                }
                FormsText.Add(bv.ajj.tE1kD1vbB(-480494090 ^ -481568172), bv.ajj.tE1kD1vbB(unchecked(-(473256990)) ^ -471947410));
                FormsText.Add(bv.ajj.tE1kD1vbB(638094120 << 3 ^ 810794636), bv.ajj.tE1kD1vbB(-1460172869 << 3 ^ 1202204874));
                FormsText.Add(bv.ajj.tE1kD1vbB(-513145369 >> 6 ^ -7188509), bv.ajj.tE1kD1vbB(unchecked(1481031353 + -2120149399) ^ -639123990));
                FormsText.Add(bv.ajj.tE1kD1vbB(unchecked(1903431640 + 1395131897) ^ -997458481), bv.ajj.tE1kD1vbB(1576631450 >> 4 ^ 98239025));
                FormsText.Add(bv.ajj.tE1kD1vbB(unchecked(761553650 - 2051195075) ^ -1288287639), bv.ajj.tE1kD1vbB(-390272926 ^ -391446510));
                FormsText.Add(bv.ajj.tE1kD1vbB(1958162270 >> 1 ^ 978091835), bv.ajj.tE1kD1vbB(896650702 ^ 895886706));
                FormsText.Add(bv.ajj.tE1kD1vbB(107471329 ^ 2002015426 ^ 1898208767), bv.ajj.tE1kD1vbB(1866453575 ^ 1865144415));
                FormsText.Add(bv.ajj.tE1kD1vbB(unchecked(-(-326180897)) ^ 325503271), bv.ajj.tE1kD1vbB(-1460172869 << 3 ^ 1202630588));
                FormsText.Add(bv.ajj.tE1kD1vbB(unchecked(-(-1494326397)) ^ 1493595475), bv.ajj.tE1kD1vbB(791952941 ^ 791930675));
                FormsText.Add(bv.ajj.tE1kD1vbB(1714229692 ^ 1715140836), bv.ajj.tE1kD1vbB(50855004 ^ 50341130));
                FormsText.Add(bv.ajj.tE1kD1vbB(1503303668 ^ 1502445172), bv.ajj.tE1kD1vbB(-1395676576 >> 1 ^ -697287526));
                FormsText.Add(bv.ajj.tE1kD1vbB(1190242219 ^ 1189498469), bv.ajj.tE1kD1vbB(unchecked(-1179424211 + -1439942225) ^ 1674070570));
                FormsText.Add(bv.ajj.tE1kD1vbB(unchecked(-555537758 - -344161635) ^ -210681319), bv.ajj.tE1kD1vbB(-480494090 ^ -480733516));
                FormsText.Add(bv.ajj.tE1kD1vbB(~1263060976 ^ -1264528823), bv.ajj.tE1kD1vbB(-232033548 ^ -56706886 ^ 246505944));
                FormsText.Add(bv.ajj.tE1kD1vbB(-2063618334 ^ -2065152884), bv.ajj.tE1kD1vbB(1214245027 << 2 ^ 560609950));
                FormsText.Add(bv.ajj.tE1kD1vbB(1163703703 ^ 1162567439), bv.ajj.tE1kD1vbB(unchecked(-(1536875249)) ^ -1536115317));
                FormsText.Add(bv.ajj.tE1kD1vbB(~1263060976 ^ -1264528689), bv.ajj.tE1kD1vbB(unchecked(1481031353 + -2120149399) ^ -638947676));
                FormsText.Add(bv.ajj.tE1kD1vbB(769030715 ^ 767660241), bv.ajj.tE1kD1vbB(1214245027 << 2 ^ 561125720));
                FormsText.Add(bv.ajj.tE1kD1vbB(unchecked(-811404927 - -1184974598) ^ 374592405), bv.ajj.tE1kD1vbB(1123279486 >> 3 ^ 138968261));
                FormsText.Add(bv.ajj.tE1kD1vbB(-1409005705 ^ -1407996853), bv.ajj.tE1kD1vbB(-685306186 ^ -2068419792 ^ 1401382242));
                FormsText.Add(bv.ajj.tE1kD1vbB(-673881063 << 4 ^ 2101455604), bv.ajj.tE1kD1vbB(-100347620 << 5 ^ 1082925760));
                FormsText.Add(bv.ajj.tE1kD1vbB(240627106 ^ 239093292), bv.ajj.tE1kD1vbB(unchecked(546448557 + -294591704) ^ 253036105));
                FormsText.Add(bv.ajj.tE1kD1vbB(1334791235 ^ 1335404533), bv.ajj.tE1kD1vbB(590435108 ^ -334067700 ^ -818816304));
                FormsText.Add(bv.ajj.tE1kD1vbB(1576631450 >> 4 ^ 97025065), bv.ajj.tE1kD1vbB(-1624486835 ^ -1623568871));
                FormsText.Add(bv.ajj.tE1kD1vbB(unchecked(-(1097170182)) ^ -1098769844), bv.ajj.tE1kD1vbB(1390301532 ^ 1390086804));
                FormsText.Add(bv.ajj.tE1kD1vbB(590435108 ^ -334067700 ^ -817937464), bv.ajj.tE1kD1vbB(-1624486835 ^ -1624698787));
                FormsText.Add(bv.ajj.tE1kD1vbB(-103055935 >> 1 ^ -51042328), bv.ajj.tE1kD1vbB(1958162270 >> 1 ^ 977860265));
                FormsText.Add(bv.ajj.tE1kD1vbB(766298353 ^ 766792131), bv.ajj.tE1kD1vbB(1714229692 ^ 1715368166));
                FormsText.Add(bv.ajj.tE1kD1vbB(590435108 ^ -334067700 ^ -818923744), bv.ajj.tE1kD1vbB(unchecked(-(1097170182)) ^ -1098769504));
                FormsText.Add(bv.ajj.tE1kD1vbB(896650702 ^ 895885756), bv.ajj.tE1kD1vbB(unchecked(-1978999510 + 1210888160) ^ -768666474));
                FormsText.Add(bv.ajj.tE1kD1vbB(-1361941312 ^ -1362788336), bv.ajj.tE1kD1vbB(unchecked(-(-1494326397)) ^ 1494405977));
                FormsText.Add(bv.ajj.tE1kD1vbB(-542864607 >> 3 ^ -68977254), bv.ajj.tE1kD1vbB(1958162270 >> 1 ^ 978901199));
                FormsText.Add(bv.ajj.tE1kD1vbB(~1006863667 ^ -1007970330), bv.ajj.tE1kD1vbB(1138168209 >> 6 ^ 18606210));
                FormsText.Add(bv.ajj.tE1kD1vbB(2001257685 ^ 2002725261), bv.ajj.tE1kD1vbB(~92743403 ^ -93557726));
                FormsText.Add(bv.ajj.tE1kD1vbB(57449470 ^ 58422906), bv.ajj.tE1kD1vbB(unchecked(-1179424211 + -1439942225) ^ 1674253940));
                FormsText.Add(bv.ajj.tE1kD1vbB(-1603629743 >> 3 ^ -199574504), bv.ajj.tE1kD1vbB(1866453575 ^ 1865114709));
                FormsText.Add(bv.ajj.tE1kD1vbB(-825697843 >> 3 ^ -103876889), bv.ajj.tE1kD1vbB(368756450 >> 3 ^ 44648568));
                unchecked
                {
                    // -(-72006433) is 72006433; the value's 1694578987 + 645036538 wraps to
                    // -1955351771.
                    FormsText.Add(bv.ajj.tE1kD1vbB(-(-72006433) ^ 73225517), bv.ajj.tE1kD1vbB(1694578987 + 645036538 ^ -1956578735));
                }
                FormsText.Add(bv.ajj.tE1kD1vbB(955612057 ^ 954373537), bv.ajj.tE1kD1vbB(unchecked(-(1536875249)) ^ -1535720323));
                FormsText.Add(bv.ajj.tE1kD1vbB(-1621883889 ^ 581786426 ^ -1108430509), bv.ajj.tE1kD1vbB(unchecked(1584190542 + -2041780242) ^ -458337618));
                FormsText.Add(bv.ajj.tE1kD1vbB(-553394129 ^ -552333667), bv.ajj.tE1kD1vbB(unchecked(-1130630810 + -867392868) ^ -1996739562));
                FormsText.Add(bv.ajj.tE1kD1vbB(-1753100291 ^ -1751768803), bv.ajj.tE1kD1vbB(1367462090 ^ 1368413950));
                FormsText.Add(bv.ajj.tE1kD1vbB(-655458288 ^ -654741732), bv.ajj.tE1kD1vbB(unchecked(-2113494886 + 1348156814) ^ -764006124));
                unchecked
                {
                    // 1481031353 + -2120149399 is -639118046 and 598809331 + -1083556435 is
                    // -484747104.
                    FormsText.Add(bv.ajj.tE1kD1vbB(1481031353 + -2120149399 ^ -638567820), bv.ajj.tE1kD1vbB(598809331 + -1083556435 ^ -485559002));
                }
                FormsText.Add(bv.ajj.tE1kD1vbB(1214245027 << 2 ^ 560483592), bv.ajj.tE1kD1vbB(unchecked(-1179424211 + -1439942225) ^ 1675073582));
                FormsText.Add(bv.ajj.tE1kD1vbB(-655458288 ^ -654741596), bv.ajj.tE1kD1vbB(-1485152368 ^ -1485675598));
                FormsText.Add(bv.ajj.tE1kD1vbB(~1006863667 ^ -1007971026), bv.ajj.tE1kD1vbB(unchecked(-338792315 - 1751041388) ^ -2089005195));
                FormsText.Add(bv.ajj.tE1kD1vbB(-100347620 << 5 ^ 1083036562), bv.ajj.tE1kD1vbB(102178807 ^ 102049611));
                unchecked
                {
                    // -2103011673 - -1531974587 is -571037086 and -1978999510 + 1210888160 is
                    // -768111350.
                    FormsText.Add(bv.ajj.tE1kD1vbB(-2103011673 - -1531974587 ^ -572433886), bv.ajj.tE1kD1vbB(-1978999510 + 1210888160 ^ -769365402));
                }
                FormsText.Add(bv.ajj.tE1kD1vbB(791952941 ^ 790875741), bv.ajj.tE1kD1vbB(1214245027 << 2 ^ 560743794));
                unchecked
                {
                    // -555537758 - -344161635 is -211376123 and -(473256990) is -473256990.
                    FormsText.Add(bv.ajj.tE1kD1vbB(-555537758 - -344161635 ^ -210675557), bv.ajj.tE1kD1vbB(-(473256990) ^ -472032468));
                }
                FormsText.Add(bv.ajj.tE1kD1vbB(896650702 ^ 895892752), bv.ajj.tE1kD1vbB(unchecked(1481031353 + -2120149399) ^ -638573522));
                unchecked
                {
                    // -1130630810 + -867392868 is -1998023678 and -811404927 - -1184974598 is
                    // 373569671.
                    FormsText.Add(bv.ajj.tE1kD1vbB(-1130630810 + -867392868 ^ -1996528354), bv.ajj.tE1kD1vbB(-811404927 - -1184974598 ^ 374589899));
                }
                FormsText.Add(bv.ajj.tE1kD1vbB(955612057 ^ 954370793), bv.ajj.tE1kD1vbB(1123279486 >> 3 ^ 139038161));
                FormsText.Add(bv.ajj.tE1kD1vbB(955612057 ^ 954370597), bv.ajj.tE1kD1vbB(107471329 ^ 2002015426 ^ 1898202319));
                FormsText.Add(bv.ajj.tE1kD1vbB(1065419940 << 5 ^ -264804696), bv.ajj.tE1kD1vbB(unchecked(-555537758 - -344161635) ^ -210675117));
                FormsText.Add(bv.ajj.tE1kD1vbB(20027011 ^ -45226763 ^ -60063510), bv.ajj.tE1kD1vbB(-92476199 ^ -94079687));
                FormsText.Add(bv.ajj.tE1kD1vbB(-1755728575 ^ -1756477885), bv.ajj.tE1kD1vbB(2107136034 ^ 2105590330));
                FormsText.Add(bv.ajj.tE1kD1vbB(896650702 ^ 895893144), bv.ajj.tE1kD1vbB(-1681582116 ^ -1679979110));
                FormsText.Add(bv.ajj.tE1kD1vbB(1367462090 ^ 1368794126), bv.ajj.tE1kD1vbB(-384280483 ^ -385825959));
                FormsText.Add(bv.ajj.tE1kD1vbB(1216118423 >> 6 ^ 20317210), bv.ajj.tE1kD1vbB(unchecked(761553650 - 2051195075) ^ -1288095331));
                FormsText.Add(bv.ajj.tE1kD1vbB(-384280483 ^ -384848379), bv.ajj.tE1kD1vbB(-232033548 ^ -56706886 ^ 246239672));
                FormsText.Add(bv.ajj.tE1kD1vbB(757968624 ^ 758798390), bv.ajj.tE1kD1vbB(1810330776 << 5 ^ 2096032836));
                unchecked
                {
                    // 1481031353 + -2120149399 is -639118046 and -1130630810 + -867392868 is
                    // -1998023678.
                    FormsText.Add(bv.ajj.tE1kD1vbB(1481031353 + -2120149399 ^ -638573612), bv.ajj.tE1kD1vbB(-1130630810 + -867392868 ^ -1998556010));
                }
                FormsText.Add(bv.ajj.tE1kD1vbB(592191197 ^ 593226233), bv.ajj.tE1kD1vbB(~-688718323 ^ 689869450));
                FormsText.Add(bv.ajj.tE1kD1vbB(1216118423 >> 6 ^ 20317870), bv.ajj.tE1kD1vbB(-1755728575 ^ -1756748141));
                FormsText.Add(bv.ajj.tE1kD1vbB(886195031 ^ 885372117), bv.ajj.tE1kD1vbB(2001257685 ^ 2002727783));
                FormsText.Add(bv.ajj.tE1kD1vbB(-1460172869 << 3 ^ 1202440730), bv.ajj.tE1kD1vbB(1138168209 >> 6 ^ 18394038));
                FormsText.Add(bv.ajj.tE1kD1vbB(-1547446362 ^ -1546379176), bv.ajj.tE1kD1vbB(368756450 >> 3 ^ 44605682));
                FormsText.Add(bv.ajj.tE1kD1vbB(-1621883889 ^ 581786426 ^ -1108433029), bv.ajj.tE1kD1vbB(1078490029 << 6 ^ 302715708));
                FormsText.Add(bv.ajj.tE1kD1vbB(-1681582116 ^ -1680675006), bv.ajj.tE1kD1vbB(unchecked(-811404927 - -1184974598) ^ 374587465));
                FormsText.Add(bv.ajj.tE1kD1vbB(unchecked(1519087477 - -1524264022) ^ -1250811097), bv.ajj.tE1kD1vbB(-235736382 ^ -236647464));
                FormsText.Add(bv.ajj.tE1kD1vbB(590435108 ^ -334067700 ^ -818929130), bv.ajj.tE1kD1vbB(unchecked(1899725736 - -630254132) ^ -1763994446));
                FormsText.Add(bv.ajj.tE1kD1vbB(2107136034 ^ 2106565012), bv.ajj.tE1kD1vbB(-1460172869 << 3 ^ 1202439228));
                FormsText.Add(bv.ajj.tE1kD1vbB(590435108 ^ -334067700 ^ -817936612), bv.ajj.tE1kD1vbB(unchecked(-(-1574807925)) ^ 1573205265));
                FormsText.Add(bv.ajj.tE1kD1vbB(-825697843 >> 3 ^ -104757323), bv.ajj.tE1kD1vbB(1810330776 << 5 ^ 2096500666));
                FormsText.Add(bv.ajj.tE1kD1vbB(unchecked(-(-326180897)) ^ 325696761), bv.ajj.tE1kD1vbB(240627106 ^ 240070826));
                FormsText.Add(bv.ajj.tE1kD1vbB(1810330776 << 5 ^ 2096500252), bv.ajj.tE1kD1vbB(~92743403 ^ -94354338));
                FormsText.Add(bv.ajj.tE1kD1vbB(unchecked(598809331 + -1083556435) ^ -486292026), bv.ajj.tE1kD1vbB(-340941255 ^ -339863339));
                FormsText.Add(bv.ajj.tE1kD1vbB(80464608 ^ 80959350), bv.ajj.tE1kD1vbB(1576631450 >> 4 ^ 97652895));
                FormsText.Add(bv.ajj.tE1kD1vbB(-673881063 << 4 ^ 2101459844), bv.ajj.tE1kD1vbB(unchecked(2055481476 - 60918629) ^ 1995267677));
                FormsText.Add(bv.ajj.tE1kD1vbB(unchecked(2055481476 - 60918629) ^ 1995794267), bv.ajj.tE1kD1vbB(-1549677808 ^ -1548875638));
                FormsText.Add(bv.ajj.tE1kD1vbB(unchecked(-(-1574807925)) ^ 1573540615), bv.ajj.tE1kD1vbB(955612057 ^ 955626923));
                FormsText.Add(bv.ajj.tE1kD1vbB(-235736382 ^ -236648352), bv.ajj.tE1kD1vbB(638094120 << 3 ^ 809867540));
                unchecked
                {
                    // Key and value both start from -(-326180897), which is 326180897, and differ
                    // only in their masks.
                    FormsText.Add(bv.ajj.tE1kD1vbB(-(-326180897) ^ 325507825), bv.ajj.tE1kD1vbB(-(-326180897) ^ 325226449));
                }
                FormsText.Add(bv.ajj.tE1kD1vbB(unchecked(-2103011673 - -1531974587) ^ -572436126), bv.ajj.tE1kD1vbB(-825697843 >> 3 ^ -104158347));
                FormsText.Add(bv.ajj.tE1kD1vbB(834744009 ^ 836163047), bv.ajj.tE1kD1vbB(-572737316 << 4 ^ -572538460));
                unchecked
                {
                    // 1736209910 + 1990835607 wraps to -567921779 for the key; the value's
                    // 1481031353 + -2120149399 is -639118046.
                    FormsText.Add(bv.ajj.tE1kD1vbB(1736209910 + 1990835607 ^ -567162669), bv.ajj.tE1kD1vbB(1481031353 + -2120149399 ^ -638346758));
                }
                FormsText.Add(bv.ajj.tE1kD1vbB(1065419940 << 5 ^ -264802548), bv.ajj.tE1kD1vbB(-1732173153 << 3 ^ -971088610));
                FormsText.Add(bv.ajj.tE1kD1vbB(-1253007126 ^ -1253614798), bv.ajj.tE1kD1vbB(unchecked(-2113494886 + 1348156814) ^ -764252454));
                FormsText.Add(bv.ajj.tE1kD1vbB(~1006863667 ^ -1007974680), bv.ajj.tE1kD1vbB(-103055935 >> 1 ^ -50451048));
                FormsText.Add(bv.ajj.tE1kD1vbB(-618471139 ^ -617276087), bv.ajj.tE1kD1vbB(-1127559149 ^ -1111617199 ^ 23548560));
                FormsText.Add(bv.ajj.tE1kD1vbB(-1603629743 >> 3 ^ -199578328), bv.ajj.tE1kD1vbB(603723631 << 2 ^ -1880887428));
                FormsText.Add(bv.ajj.tE1kD1vbB(1138168209 >> 6 ^ 18391284), bv.ajj.tE1kD1vbB(unchecked(-(473256990)) ^ -472311614));
                FormsText.Add(bv.ajj.tE1kD1vbB(102178807 ^ 100721431), bv.ajj.tE1kD1vbB(107471329 ^ 2002015426 ^ 1898653927));
                FormsText.Add(bv.ajj.tE1kD1vbB(834744009 ^ 836162521), bv.ajj.tE1kD1vbB(1970562279 ^ 1970042125));
                FormsText.Add(bv.ajj.tE1kD1vbB(2107136034 ^ 2106565916), bv.ajj.tE1kD1vbB(unchecked(1736209910 + 1990835607) ^ -567825469));
                FormsText.Add(bv.ajj.tE1kD1vbB(1415024523 ^ 1413509663), bv.ajj.tE1kD1vbB(unchecked(-(596274364)) ^ -596236244));
                FormsText.Add(bv.ajj.tE1kD1vbB(-407308164 ^ -407960130), bv.ajj.tE1kD1vbB(-673881063 << 4 ^ 2102822508));
                FormsText.Add(bv.ajj.tE1kD1vbB(unchecked(761553650 - 2051195075) ^ -1288282147), bv.ajj.tE1kD1vbB(-1290911907 ^ -1291036999));
                FormsText.Add(bv.ajj.tE1kD1vbB(unchecked(-338792315 - 1751041388) ^ -2089265733), bv.ajj.tE1kD1vbB(784771252 ^ 786336558));
                unchecked
                {
                    // 1519087477 - -1524264022 wraps to -1251615797; -(805057894) is -805057894.
                    FormsText.Add(bv.ajj.tE1kD1vbB(1519087477 - -1524264022 ^ -1250810593), bv.ajj.tE1kD1vbB(-(805057894) ^ -803815722));
                }
                FormsText.Add(bv.ajj.tE1kD1vbB(2107136034 ^ 2106566438), bv.ajj.tE1kD1vbB(unchecked(-137019360 + -1898327523) ^ -2034826447));
                FormsText.Add(bv.ajj.tE1kD1vbB(-1395676576 >> 1 ^ -697292282), bv.ajj.tE1kD1vbB(107471329 ^ 2002015426 ^ 1898685561));
                unchecked
                {
                    // 1903431640 + 1395131897 wraps to -996403759; -(-72006433) is 72006433.
                    FormsText.Add(bv.ajj.tE1kD1vbB(1903431640 + 1395131897 ^ -997463369), bv.ajj.tE1kD1vbB(-(-72006433) ^ 72225677));
                }
                FormsText.Add(bv.ajj.tE1kD1vbB(1826026672 ^ 1824590632), bv.ajj.tE1kD1vbB(57449470 ^ 58418654));
                FormsText.Add(bv.ajj.tE1kD1vbB(1123279486 >> 3 ^ 139035527), bv.ajj.tE1kD1vbB(896650702 ^ 896637744));
                FormsText.Add(bv.ajj.tE1kD1vbB(1958162270 >> 1 ^ 978085973), bv.ajj.tE1kD1vbB(1367462090 ^ 1367699540));
                FormsText.Add(bv.ajj.tE1kD1vbB(-1409005705 ^ -1407432867), bv.ajj.tE1kD1vbB(351238485 ^ 350276299));
                FormsText.Add(bv.ajj.tE1kD1vbB(-1395676576 >> 1 ^ -696265364), bv.ajj.tE1kD1vbB(-1658829411 ^ -1657929571));
                FormsText.Add(bv.ajj.tE1kD1vbB(-1681582116 ^ -1680009392), bv.ajj.tE1kD1vbB(-176059267 << 3 ^ -1407493490));
                FormsText.Add(bv.ajj.tE1kD1vbB(-542864607 >> 3 ^ -68382332), bv.ajj.tE1kD1vbB(638094120 << 3 ^ 811022820));
                FormsText.Add(bv.ajj.tE1kD1vbB(-2119370360 ^ -2118846312), bv.ajj.tE1kD1vbB(1415024523 ^ 1414714435));
                FormsText.Add(bv.ajj.tE1kD1vbB(-655458288 ^ -654933678), bv.ajj.tE1kD1vbB(-480441820 ^ -480750028));
                FormsText.Add(bv.ajj.tE1kD1vbB(590435108 ^ -334067700 ^ -817898918), bv.ajj.tE1kD1vbB(1384818230 ^ 1385041026));
                FormsText.Add(bv.ajj.tE1kD1vbB(unchecked(-1130630810 + -867392868) ^ -1997498970), bv.ajj.tE1kD1vbB(-1321574585 << 4 ^ 329342602));
                FormsText.Add(bv.ajj.tE1kD1vbB(-1639008251 << 6 ^ -1816788844), bv.ajj.tE1kD1vbB(80464608 ^ 81757244));
                FormsText.Add(bv.ajj.tE1kD1vbB(2102383723 ^ 2102908525), bv.ajj.tE1kD1vbB(2001257685 ^ 2002553733));
                FormsText.Add(bv.ajj.tE1kD1vbB(unchecked(-(-1574807925)) ^ 1573235523), bv.ajj.tE1kD1vbB(791952941 ^ 791454711));
                FormsText.Add(bv.ajj.tE1kD1vbB(834744009 ^ 836316321), bv.ajj.tE1kD1vbB(240627106 ^ 239243488));
                FormsText.Add(bv.ajj.tE1kD1vbB(unchecked(2055481476 - 60918629) ^ 1996136327), bv.ajj.tE1kD1vbB(-92476199 ^ -92489177));
                unchecked
                {
                    // Both arguments use -1978999510 + 1210888160, which is -768111350, with
                    // different masks.
                    FormsText.Add(bv.ajj.tE1kD1vbB(-1978999510 + 1210888160 ^ -768634944), bv.ajj.tE1kD1vbB(-1978999510 + 1210888160 ^ -768397932));
                }
                FormsText.Add(bv.ajj.tE1kD1vbB(unchecked(-(473256990)) ^ -472733416), bv.ajj.tE1kD1vbB(473488126 ^ 472901190));
                FormsText.Add(bv.ajj.tE1kD1vbB(unchecked(1481031353 + -2120149399) ^ -637544946), bv.ajj.tE1kD1vbB(112865589 << 1 ^ 224902594));
                FormsText.Add(bv.ajj.tE1kD1vbB(-1290911907 ^ -1290388479), bv.ajj.tE1kD1vbB(1576631450 >> 4 ^ 97264515));
                FormsText.Add(bv.ajj.tE1kD1vbB(unchecked(1099869542 + 1906971231) ^ -1289700277), bv.ajj.tE1kD1vbB(-1549677808 ^ -1548583006));
                FormsText.Add(bv.ajj.tE1kD1vbB(50855004 ^ 52428770), bv.ajj.tE1kD1vbB(57449470 ^ 56830048));
                FormsText.Add(bv.ajj.tE1kD1vbB(-1982731255 ^ -1983254535), bv.ajj.tE1kD1vbB(unchecked(-(-1574807925)) ^ 1574169717));
                FormsText.Add(bv.ajj.tE1kD1vbB(-100347620 << 5 ^ 1082271648), bv.ajj.tE1kD1vbB(1334791235 ^ 1334778557));
                FormsText.Add(bv.ajj.tE1kD1vbB(-103055935 >> 1 ^ -51004814), bv.ajj.tE1kD1vbB(unchecked(-301293704 + -381425173) ^ -683005443));
                FormsText.Add(bv.ajj.tE1kD1vbB(-1639008251 << 6 ^ -1816787524), bv.ajj.tE1kD1vbB(-1361941312 ^ -1362431684));
                FormsText.Add(bv.ajj.tE1kD1vbB(80464608 ^ 80990158), bv.ajj.tE1kD1vbB(1714229692 ^ 1714786214));
                FormsText.Add(bv.ajj.tE1kD1vbB(1810330776 << 5 ^ 2096535134), bv.ajj.tE1kD1vbB(unchecked(-2113494886 + 1348156814) ^ -763805690));
                FormsText.Add(bv.ajj.tE1kD1vbB(164329923 ^ 164854867), bv.ajj.tE1kD1vbB(1261907622 >> 6 ^ 20202236));
                FormsText.Add(bv.ajj.tE1kD1vbB(1123279486 >> 3 ^ 138836367), bv.ajj.tE1kD1vbB(unchecked(-811404927 - -1184974598) ^ 374539327));
                FormsText.Add(bv.ajj.tE1kD1vbB(-176059267 << 3 ^ -1407949286), bv.ajj.tE1kD1vbB(~1006863667 ^ -1007704732));
                FormsText.Add(bv.ajj.tE1kD1vbB(unchecked(-2113494886 + 1348156814) ^ -763766774), bv.ajj.tE1kD1vbB(~92743403 ^ -94353588));
                FormsText.Add(bv.ajj.tE1kD1vbB(886195031 ^ 885671171), bv.ajj.tE1kD1vbB(-1321574585 << 4 ^ 331180574));
                FormsText.Add(bv.ajj.tE1kD1vbB(57449470 ^ 57974138), bv.ajj.tE1kD1vbB(1576631450 >> 4 ^ 97250641));
                FormsText.Add(bv.ajj.tE1kD1vbB(unchecked(-301293704 + -381425173) ^ -682192939), bv.ajj.tE1kD1vbB(1576631450 >> 4 ^ 97250607));
                FormsText.Add(bv.ajj.tE1kD1vbB(1958162270 >> 1 ^ 977503081), bv.ajj.tE1kD1vbB(unchecked(-301293704 + -381425173) ^ -681845741));
                FormsText.Add(bv.ajj.tE1kD1vbB(590435108 ^ -334067700 ^ -817902036), bv.ajj.tE1kD1vbB(unchecked(-(525581976)) ^ -524624876));
                FormsText.Add(bv.ajj.tE1kD1vbB(2102383723 ^ 2102903083), bv.ajj.tE1kD1vbB(-1732173153 << 3 ^ -972167290));
                FormsText.Add(bv.ajj.tE1kD1vbB(473488126 ^ 471912320), bv.ajj.tE1kD1vbB(-618471139 ^ -618261803));
                FormsText.Add(bv.ajj.tE1kD1vbB(766298353 ^ 766827851), bv.ajj.tE1kD1vbB(-103055935 >> 1 ^ -51832342));
                FormsText.Add(bv.ajj.tE1kD1vbB(-1658829411 ^ -1657253787), bv.ajj.tE1kD1vbB(unchecked(761553650 - 2051195075) ^ -1289419399));
                FormsText.Add(bv.ajj.tE1kD1vbB(unchecked(-(596274364)) ^ -596802192), bv.ajj.tE1kD1vbB(-1253007126 ^ -1252039768));
                FormsText.Add(bv.ajj.tE1kD1vbB(1866453575 ^ 1864877109), bv.ajj.tE1kD1vbB(1214245027 << 2 ^ 561013014));
                FormsText.Add(bv.ajj.tE1kD1vbB(-572737316 << 4 ^ -573334674), bv.ajj.tE1kD1vbB(unchecked(-(-1574807925)) ^ 1574829963));
                FormsText.Add(bv.ajj.tE1kD1vbB(unchecked(-338792315 - 1751041388) ^ -2089304587), bv.ajj.tE1kD1vbB(-1681582116 ^ -1681803454));
                FormsText.Add(bv.ajj.tE1kD1vbB(791952941 ^ 791423237), bv.ajj.tE1kD1vbB(-1624486835 ^ -1624368577));
                FormsText.Add(bv.ajj.tE1kD1vbB(1078490029 << 6 ^ 302316582), bv.ajj.tE1kD1vbB(1216118423 >> 6 ^ 19261958));
                FormsText.Add(bv.ajj.tE1kD1vbB(unchecked(-2103011673 - -1531974587) ^ -571556416), bv.ajj.tE1kD1vbB(1384818230 ^ 1384474052));
                FormsText.Add(bv.ajj.tE1kD1vbB(-390272926 ^ -391839870), bv.ajj.tE1kD1vbB(1017330724 ^ 1017968764));
                unchecked
                {
                    // 1217789448 - -864873158 is 2082662606 and -(-169260964) is 169260964.
                    FormsText.Add(bv.ajj.tE1kD1vbB(1217789448 - -864873158 ^ 2084237522), bv.ajj.tE1kD1vbB(-(-169260964) ^ 168029492));
                }
                FormsText.Add(bv.ajj.tE1kD1vbB(592191197 ^ 592709255), bv.ajj.tE1kD1vbB(1515596595 ^ 129796115 ^ 1577056360));
                FormsText.Add(bv.ajj.tE1kD1vbB(unchecked(-1179424211 + -1439942225) ^ 1674033994), bv.ajj.tE1kD1vbB(-553394129 ^ -552158249));
                FormsText.Add(bv.ajj.tE1kD1vbB(351238485 ^ 351756673), bv.ajj.tE1kD1vbB(-390272926 ^ -391531294));
                FormsText.Add(bv.ajj.tE1kD1vbB(-103055935 >> 1 ^ -51009552), bv.ajj.tE1kD1vbB(-673881063 << 4 ^ 2102814378));
                FormsText.Add(bv.ajj.tE1kD1vbB(~1263060976 ^ -1263591103), bv.ajj.tE1kD1vbB(~92743403 ^ -92707302));
                FormsText.Add(bv.ajj.tE1kD1vbB(unchecked(1217789448 - -864873158) ^ 2084237636), bv.ajj.tE1kD1vbB(1261907622 >> 6 ^ 19725200));
                FormsText.Add(bv.ajj.tE1kD1vbB(1334791235 ^ 1335317897), bv.ajj.tE1kD1vbB(20027011 ^ -45226763 ^ -58840526));
                FormsText.Add(bv.ajj.tE1kD1vbB(unchecked(-1882896407 + -1672498266) ^ 739041671), bv.ajj.tE1kD1vbB(-1409005705 ^ -1408165605));
                FormsText.Add(bv.ajj.tE1kD1vbB(unchecked(-(1536875249)) ^ -1535295673), bv.ajj.tE1kD1vbB(~92743403 ^ -93485076));
                FormsText.Add(bv.ajj.tE1kD1vbB(784771252 ^ 786346546), bv.ajj.tE1kD1vbB(-2119370360 ^ -2118539532));
                FormsText.Add(bv.ajj.tE1kD1vbB(1866453575 ^ 1864878209), bv.ajj.tE1kD1vbB(896650702 ^ 895790542));
                FormsText.Add(bv.ajj.tE1kD1vbB(138115654 ^ 136536386), bv.ajj.tE1kD1vbB(-1485152368 ^ -1485881364));
                FormsText.Add(bv.ajj.tE1kD1vbB(1415024523 ^ 1414501583), bv.ajj.tE1kD1vbB(unchecked(-(473256990)) ^ -471872870));
                FormsText.Add(bv.ajj.tE1kD1vbB(-1395676576 >> 1 ^ -696267086), bv.ajj.tE1kD1vbB(unchecked(-301293704 + -381425173) ^ -681841909));
                FormsText.Add(bv.ajj.tE1kD1vbB(unchecked(1519087477 - -1524264022) ^ -1250050039), bv.ajj.tE1kD1vbB(1826026672 ^ 1824757720));
                unchecked
                {
                    // 2055481476 - 60918629 is 1994562847 and -(525581976) is -525581976.
                    FormsText.Add(bv.ajj.tE1kD1vbB(2055481476 - 60918629 ^ 1996128543), bv.ajj.tE1kD1vbB(-(525581976) ^ -526155222));
                }
                FormsText.Add(bv.ajj.tE1kD1vbB(-1361941312 ^ -1362464640), bv.ajj.tE1kD1vbB(unchecked(-(-169260964)) ^ 169440318));
                FormsText.Add(bv.ajj.tE1kD1vbB(unchecked(1799940252 - 291367419) ^ 1509090015), bv.ajj.tE1kD1vbB(-572737316 << 4 ^ -572719978));
                FormsText.Add(bv.ajj.tE1kD1vbB(473488126 ^ 471909952), bv.ajj.tE1kD1vbB(~1006863667 ^ -1008006974));
                FormsText.Add(bv.ajj.tE1kD1vbB(-1485152368 ^ -1486732436), bv.ajj.tE1kD1vbB(766298353 ^ 766223923));
                FormsText.Add(bv.ajj.tE1kD1vbB(unchecked(1736209910 + 1990835607) ^ -566350171), bv.ajj.tE1kD1vbB(-655458288 ^ -655964714));
                FormsText.Add(bv.ajj.tE1kD1vbB(-100347620 << 5 ^ 1082277586), bv.ajj.tE1kD1vbB(834744009 ^ 835050935));
                FormsText.Add(bv.ajj.tE1kD1vbB(unchecked(1903431640 + 1395131897) ^ -997979985), bv.ajj.tE1kD1vbB(-1603629743 >> 3 ^ -200695198));
                FormsText.Add(bv.ajj.tE1kD1vbB(1367462090 ^ 1369034082), bv.ajj.tE1kD1vbB(1163703703 ^ 1163606629));
                FormsText.Add(bv.ajj.tE1kD1vbB(1714443969 ^ -1988125224 ^ -279456051), bv.ajj.tE1kD1vbB(-1409005705 ^ -1409116553));
                FormsText.Add(bv.ajj.tE1kD1vbB(50855004 ^ 52421026), bv.ajj.tE1kD1vbB(unchecked(-2113494886 + 1348156814) ^ -765264198));
                FormsText.Add(bv.ajj.tE1kD1vbB(-1755728575 ^ -1757303957), bv.ajj.tE1kD1vbB(-340941255 ^ -340883743));
                FormsText.Add(bv.ajj.tE1kD1vbB(1503303668 ^ 1501727136), bv.ajj.tE1kD1vbB(-673881063 << 4 ^ 2103046670));
                FormsText.Add(bv.ajj.tE1kD1vbB(1216118423 >> 6 ^ 20574074), bv.ajj.tE1kD1vbB(-2119370360 ^ -2120041336));
                FormsText.Add(bv.ajj.tE1kD1vbB(301951573 << 5 ^ 1073042442), bv.ajj.tE1kD1vbB(~1006863667 ^ -1008124688));
                FormsText.Add(bv.ajj.tE1kD1vbB(unchecked(-1130630810 + -867392868) ^ -1997501740), bv.ajj.tE1kD1vbB(-100347620 << 5 ^ 1083139430));
                FormsText.Add(bv.ajj.tE1kD1vbB(603723631 << 2 ^ -1880603972), bv.ajj.tE1kD1vbB(unchecked(-(-72006433)) ^ 73399461));
                unchecked
                {
                    // The key's -1130630810 + -867392868 is -1998023678; -(1097170182) is
                    // -1097170182.
                    FormsText.Add(bv.ajj.tE1kD1vbB(-1130630810 + -867392868 ^ -1997501650), bv.ajj.tE1kD1vbB(-(1097170182) ^ -1097872682));
                }
                // This key and the two nearby keys built from the same -1998023678 base differ
                // only in the mask. Two keys that came out equal would make the later Add throw
                // ArgumentException and end the table fill.
                FormsText.Add(bv.ajj.tE1kD1vbB(unchecked(-1130630810 + -867392868) ^ -1997501612), bv.ajj.tE1kD1vbB(-176059267 << 3 ^ -1407636700));
                FormsText.Add(bv.ajj.tE1kD1vbB(1390301532 ^ 1388728030), bv.ajj.tE1kD1vbB(-655458288 ^ -654587564));
                FormsText.Add(bv.ajj.tE1kD1vbB(-340941255 ^ -340412011), bv.ajj.tE1kD1vbB(unchecked(-(-1494326397)) ^ 1493489097));
                FormsText.Add(bv.ajj.tE1kD1vbB(~1263060976 ^ -1263589417), bv.ajj.tE1kD1vbB(unchecked(-2103011673 - -1531974587) ^ -572268498));
                FormsText.Add(bv.ajj.tE1kD1vbB(unchecked(-137019360 + -1898327523) ^ -2034814401), bv.ajj.tE1kD1vbB(1503303668 ^ 1502600492));
                FormsText.Add(bv.ajj.tE1kD1vbB(20027011 ^ -45226763 ^ -60534184), bv.ajj.tE1kD1vbB(-1395676576 >> 1 ^ -697131438));
                FormsText.Add(bv.ajj.tE1kD1vbB(-1547446362 ^ -1545865218), bv.ajj.tE1kD1vbB(138115654 ^ 137245100));
                FormsText.Add(bv.ajj.tE1kD1vbB(1384818230 ^ 1385334448), bv.ajj.tE1kD1vbB(1866453575 ^ 1865063979));
                FormsText.Add(bv.ajj.tE1kD1vbB(unchecked(-(805057894)) ^ -803476952), bv.ajj.tE1kD1vbB(368756450 >> 3 ^ 44700718));
                FormsText.Add(bv.ajj.tE1kD1vbB(1334791235 ^ 1335323811), bv.ajj.tE1kD1vbB(-92476199 ^ -93740609));
                FormsText.Add(bv.ajj.tE1kD1vbB(unchecked(-301293704 + -381425173) ^ -682186641), bv.ajj.tE1kD1vbB(-1982731255 ^ -1983602221));
                FormsText.Add(bv.ajj.tE1kD1vbB(1866453575 ^ 1864889213), bv.ajj.tE1kD1vbB(unchecked(546448557 + -294591704) ^ 253118793));
                FormsText.Add(bv.ajj.tE1kD1vbB(2107136034 ^ 2105571652), bv.ajj.tE1kD1vbB(~-688718323 ^ 689458848));
                FormsText.Add(bv.ajj.tE1kD1vbB(1214245027 << 2 ^ 560431896), bv.ajj.tE1kD1vbB(unchecked(267282873 + 157485802) ^ 423896241));
                FormsText.Add(bv.ajj.tE1kD1vbB(unchecked(470801473 + 1990329690) ^ -1834368933), bv.ajj.tE1kD1vbB(-480441820 ^ -481392334));
                FormsText.Add(bv.ajj.tE1kD1vbB(784771252 ^ 786336090), bv.ajj.tE1kD1vbB(351238485 ^ 352123639));
                FormsText.Add(bv.ajj.tE1kD1vbB(-1522168350 ^ -1520586760), bv.ajj.tE1kD1vbB(766298353 ^ 767138223));
                FormsText.Add(bv.ajj.tE1kD1vbB(1334791235 ^ 1335324171), bv.ajj.tE1kD1vbB(-1681582116 ^ -1680849466));
                FormsText.Add(bv.ajj.tE1kD1vbB(unchecked(-(1097170182)) ^ -1098735474), bv.ajj.tE1kD1vbB(1334791235 ^ 1335500439));
                FormsText.Add(bv.ajj.tE1kD1vbB(-92476199 ^ -94056837), bv.ajj.tE1kD1vbB(-1127559149 ^ -1111617199 ^ 23171784));
                FormsText.Add(bv.ajj.tE1kD1vbB(~1006863667 ^ -1008445438), bv.ajj.tE1kD1vbB(-384280483 ^ -385020813));
                FormsText.Add(bv.ajj.tE1kD1vbB(-340941255 ^ -340425531), bv.ajj.tE1kD1vbB(-1391946383 ^ -1390558813));
                FormsText.Add(bv.ajj.tE1kD1vbB(-92476199 ^ -93747697), bv.ajj.tE1kD1vbB(unchecked(1694578987 + 645036538) ^ -1956194251));
                // -1639008251 << 6 again gives -1817312960, here XORed with -1816434054.
                FormsText.Add(bv.ajj.tE1kD1vbB(-1639008251 << 6 ^ -1816434054), bv.ajj.tE1kD1vbB(784771252 ^ 785630150));
                FormsText.Add(bv.ajj.tE1kD1vbB(112865589 << 1 ^ 224463344), bv.ajj.tE1kD1vbB(2102383723 ^ 2102336089));
                FormsText.Add(bv.ajj.tE1kD1vbB(-1361941312 ^ -1362688236), bv.ajj.tE1kD1vbB(unchecked(-(-72006433)) ^ 72055669));
                FormsText.Add(bv.ajj.tE1kD1vbB(-1732173153 << 3 ^ -971212556), bv.ajj.tE1kD1vbB(unchecked(-(-1574807925)) ^ 1573438771));
                FormsText.Add(bv.ajj.tE1kD1vbB(57449470 ^ 58324886), bv.ajj.tE1kD1vbB(603723631 << 2 ^ -1880805092));
                FormsText.Add(bv.ajj.tE1kD1vbB(unchecked(2055481476 - 60918629) ^ 1995960797), bv.ajj.tE1kD1vbB(-2119370360 ^ -2118544012));
                FormsText.Add(bv.ajj.tE1kD1vbB(-407308164 ^ -408054414), bv.ajj.tE1kD1vbB(unchecked(470801473 + 1990329690) ^ -1834709795));
                FormsText.Add(bv.ajj.tE1kD1vbB(unchecked(1899725736 - -630254132) ^ -1764163452), bv.ajj.tE1kD1vbB(~-688718323 ^ 689466464));
                FormsText.Add(bv.ajj.tE1kD1vbB(1367462090 ^ 1368702322), bv.ajj.tE1kD1vbB(1214245027 << 2 ^ 560648060));
                FormsText.Add(bv.ajj.tE1kD1vbB(-618471139 ^ -617115891), bv.ajj.tE1kD1vbB(-176059267 << 3 ^ -1408724842));
                FormsText.Add(bv.ajj.tE1kD1vbB(unchecked(-(-1574807925)) ^ 1573439295), bv.ajj.tE1kD1vbB(638094120 << 3 ^ 809544328));
                // -542864607 >> 3 is -67858076 for the key and -825697843 >> 3 is -103212231 for
                // the value, both rounded toward negative infinity.
                FormsText.Add(bv.ajj.tE1kD1vbB(-542864607 >> 3 ^ -69074970), bv.ajj.tE1kD1vbB(-825697843 >> 3 ^ -103251081));
                FormsText.Add(bv.ajj.tE1kD1vbB(2001257685 ^ 2002627177), bv.ajj.tE1kD1vbB(-340941255 ^ -340910767));
                FormsText.Add(bv.ajj.tE1kD1vbB(unchecked(761553650 - 2051195075) ^ -1288077049), bv.ajj.tE1kD1vbB(638094120 << 3 ^ 810774696));
                FormsText.Add(bv.ajj.tE1kD1vbB(-176059267 << 3 ^ -1407958902), bv.ajj.tE1kD1vbB(unchecked(-2113494886 + 1348156814) ^ -763956160));
                FormsText.Add(bv.ajj.tE1kD1vbB(unchecked(1519087477 - -1524264022) ^ -1250904769), bv.ajj.tE1kD1vbB(-1658829411 ^ -1657460045));
                FormsText.Add(bv.ajj.tE1kD1vbB(unchecked(-1882896407 + -1672498266) ^ 738301149), bv.ajj.tE1kD1vbB(-618471139 ^ -618293303));
                FormsText.Add(bv.ajj.tE1kD1vbB(unchecked(-1130630810 + -867392868) ^ -1996620920), bv.ajj.tE1kD1vbB(20027011 ^ -45226763 ^ -60219984));
                FormsText.Add(bv.ajj.tE1kD1vbB(240627106 ^ 239256130), bv.ajj.tE1kD1vbB(-1732173153 << 3 ^ -972917308));
                FormsText.Add(bv.ajj.tE1kD1vbB(unchecked(546448557 + -294591704) ^ 253130703), bv.ajj.tE1kD1vbB(1078490029 << 6 ^ 302619414));
                FormsText.Add(bv.ajj.tE1kD1vbB(unchecked(1799940252 - 291367419) ^ 1509920465), bv.ajj.tE1kD1vbB(-1658829411 ^ -1657457353));
                FormsText.Add(bv.ajj.tE1kD1vbB(-1639008251 << 6 ^ -1816432256), bv.ajj.tE1kD1vbB(-480494090 ^ -481326660));
                FormsText.Add(bv.ajj.tE1kD1vbB(unchecked(-(596274364)) ^ -597630024), bv.ajj.tE1kD1vbB(757968624 ^ 758740502));
                FormsText.Add(bv.ajj.tE1kD1vbB(1390301532 ^ 1389043818), bv.ajj.tE1kD1vbB(102178807 ^ 101738711));
                FormsText.Add(bv.ajj.tE1kD1vbB(-618471139 ^ -617115537), bv.ajj.tE1kD1vbB(~-688718323 ^ 688551568));
                unchecked
                {
                    // -2103011673 - -1531974587 is -571037086 and 598809331 + -1083556435 is
                    // -484747104.
                    FormsText.Add(bv.ajj.tE1kD1vbB(-2103011673 - -1531974587 ^ -572269618), bv.ajj.tE1kD1vbB(598809331 + -1083556435 ^ -485611192));
                }
                FormsText.Add(bv.ajj.tE1kD1vbB(164329923 ^ 165546951), bv.ajj.tE1kD1vbB(~1006863667 ^ -1008137998));
                FormsText.Add(bv.ajj.tE1kD1vbB(1515596595 ^ 129796115 ^ 1577046388), bv.ajj.tE1kD1vbB(-100347620 << 5 ^ 1084131636));
                FormsText.Add(bv.ajj.tE1kD1vbB(-100347620 << 5 ^ 1083134224), bv.ajj.tE1kD1vbB(1714229692 ^ 1714010950));
                FormsText.Add(bv.ajj.tE1kD1vbB(1214245027 << 2 ^ 560648262), bv.ajj.tE1kD1vbB(-1982731255 ^ -1983752359));
                FormsText.Add(bv.ajj.tE1kD1vbB(50855004 ^ 51547994), bv.ajj.tE1kD1vbB(unchecked(-1130630810 + -867392868) ^ -1996804168));
                FormsText.Add(bv.ajj.tE1kD1vbB(-1395676576 >> 1 ^ -697129360), bv.ajj.tE1kD1vbB(unchecked(-811404927 - -1184974598) ^ 373333901));
                FormsText.Add(bv.ajj.tE1kD1vbB(unchecked(598809331 + -1083556435) ^ -485610532), bv.ajj.tE1kD1vbB(-1624486835 ^ -1624708325));
                FormsText.Add(bv.ajj.tE1kD1vbB(603723631 << 2 ^ -1880805878), bv.ajj.tE1kD1vbB(-480494090 ^ -482075028));
                FormsText.Add(bv.ajj.tE1kD1vbB(766298353 ^ 767147235), bv.ajj.tE1kD1vbB(1065419940 << 5 ^ -264904500));
                FormsText.Add(bv.ajj.tE1kD1vbB(-825697843 >> 3 ^ -104757949), bv.ajj.tE1kD1vbB(769030715 ^ 767757955));
                FormsText.Add(bv.ajj.tE1kD1vbB(unchecked(1217789448 - -864873158) ^ 2084206120), bv.ajj.tE1kD1vbB(-655458288 ^ -654576326));
                FormsText.Add(bv.ajj.tE1kD1vbB(-1547446362 ^ -1545910026), bv.ajj.tE1kD1vbB(603723631 << 2 ^ -1880807382));
                FormsText.Add(bv.ajj.tE1kD1vbB(unchecked(-1882896407 + -1672498266) ^ 739009587), bv.ajj.tE1kD1vbB(-1321574585 << 4 ^ 330334816));
                FormsText.Add(bv.ajj.tE1kD1vbB(-340941255 ^ -340457953), bv.ajj.tE1kD1vbB(-673881063 << 4 ^ 2101557006));
                FormsText.Add(bv.ajj.tE1kD1vbB(-1127559149 ^ -1111617199 ^ 23880144), bv.ajj.tE1kD1vbB(368756450 >> 3 ^ 44707786));
                FormsText.Add(bv.ajj.tE1kD1vbB(unchecked(-2113494886 + 1348156814) ^ -763789612), bv.ajj.tE1kD1vbB(-1321574585 << 4 ^ 330335230));
                FormsText.Add(bv.ajj.tE1kD1vbB(-685306186 ^ -2068419792 ^ 1401537774), bv.ajj.tE1kD1vbB(1484074736 ^ 1482708620));
                FormsText.Add(bv.ajj.tE1kD1vbB(1484074736 ^ 1483575074), bv.ajj.tE1kD1vbB(-618471139 ^ -617113475));
                FormsText.Add(bv.ajj.tE1kD1vbB(1866453575 ^ 1864855673), bv.ajj.tE1kD1vbB(784771252 ^ 785633630));
                unchecked
                {
                    // 1099869542 + 1906971231 wraps to -1288126523; 546448557 + -294591704 is
                    // 251856853.
                    FormsText.Add(bv.ajj.tE1kD1vbB(1099869542 + 1906971231 ^ -1289740947), bv.ajj.tE1kD1vbB(546448557 + -294591704 ^ 253132221));
                }
                FormsText.Add(bv.ajj.tE1kD1vbB(-1547446362 ^ -1545898830), bv.ajj.tE1kD1vbB(-553394129 ^ -552166709));
                FormsText.Add(bv.ajj.tE1kD1vbB(107471329 ^ 2002015426 ^ 1898683731), bv.ajj.tE1kD1vbB(-92476199 ^ -94089305));
                FormsText.Add(bv.ajj.tE1kD1vbB(849007752 ^ 847445102), bv.ajj.tE1kD1vbB(603723631 << 2 ^ -1880555910));
                FormsText.Add(bv.ajj.tE1kD1vbB(-340941255 ^ -340422803), bv.ajj.tE1kD1vbB(unchecked(267282873 + 157485802) ^ 424238379));
                FormsText.Add(bv.ajj.tE1kD1vbB(-1755728575 ^ -1757307663), bv.ajj.tE1kD1vbB(-572737316 << 4 ^ -573332446));
                FormsText.Add(bv.ajj.tE1kD1vbB(1958162270 >> 1 ^ 977517993), bv.ajj.tE1kD1vbB(1138168209 >> 6 ^ 18314876));
                FormsText.Add(bv.ajj.tE1kD1vbB(240627106 ^ 240093120), bv.ajj.tE1kD1vbB(-232033548 ^ -56706886 ^ 246276314));
                FormsText.Add(bv.ajj.tE1kD1vbB(-235736382 ^ -236267520), bv.ajj.tE1kD1vbB(-1395676576 >> 1 ^ -696902376));
                FormsText.Add(bv.ajj.tE1kD1vbB(-1409005705 ^ -1407423103), bv.ajj.tE1kD1vbB(~1006863667 ^ -1008195616));
                FormsText.Add(bv.ajj.tE1kD1vbB(-1658829411 ^ -1657246027), bv.ajj.tE1kD1vbB(1714229692 ^ 1714795944));
                FormsText.Add(bv.ajj.tE1kD1vbB(1384818230 ^ 1385336224), bv.ajj.tE1kD1vbB(138115654 ^ 136568326));
                FormsText.Add(bv.ajj.tE1kD1vbB(1123279486 >> 3 ^ 138827707), bv.ajj.tE1kD1vbB(769030715 ^ 768532053));
                FormsText.Add(bv.ajj.tE1kD1vbB(368756450 >> 3 ^ 44528788), bv.ajj.tE1kD1vbB(unchecked(-301293704 + -381425173) ^ -682218011));
                FormsText.Add(bv.ajj.tE1kD1vbB(~-688718323 ^ 689253556), bv.ajj.tE1kD1vbB(unchecked(1799940252 - 291367419) ^ 1509054977));
                FormsText.Add(bv.ajj.tE1kD1vbB(unchecked(1099869542 + 1906971231) ^ -1289710913), bv.ajj.tE1kD1vbB(1334791235 ^ 1335562253));
                // 1216118423 >> 6 gives 19001850 for the key; -1395676576 >> 1 gives -697838288
                // for the value.
                FormsText.Add(bv.ajj.tE1kD1vbB(1216118423 >> 6 ^ 20569174), bv.ajj.tE1kD1vbB(-1395676576 >> 1 ^ -696290828));
                FormsText.Add(bv.ajj.tE1kD1vbB(955612057 ^ 955078245), bv.ajj.tE1kD1vbB(~1263060976 ^ -1263559465));
                FormsText.Add(bv.ajj.tE1kD1vbB(1190242219 ^ 1189710307), bv.ajj.tE1kD1vbB(784771252 ^ 786335434));
                FormsText.Add(bv.ajj.tE1kD1vbB(2086189940 ^ 2084607448), bv.ajj.tE1kD1vbB(80464608 ^ 80995328));
                FormsText.Add(bv.ajj.tE1kD1vbB(1866453575 ^ 1864885573), bv.ajj.tE1kD1vbB(-384280483 ^ -385811275));
                FormsText.Add(bv.ajj.tE1kD1vbB(unchecked(-(473256990)) ^ -472736678), bv.ajj.tE1kD1vbB(784771252 ^ 786304442));
                FormsText.Add(bv.ajj.tE1kD1vbB(unchecked(-1978999510 + 1210888160) ^ -768625328), bv.ajj.tE1kD1vbB(-1603629743 >> 3 ^ -199887718));
                FormsText.Add(bv.ajj.tE1kD1vbB(102178807 ^ 101656379), bv.ajj.tE1kD1vbB(1214245027 << 2 ^ 560400320));
                FormsText.Add(bv.ajj.tE1kD1vbB(unchecked(-1882896407 + -1672498266) ^ 739033787), bv.ajj.tE1kD1vbB(1958162270 >> 1 ^ 977482481));
                FormsText.Add(bv.ajj.tE1kD1vbB(1078490029 << 6 ^ 302305990), bv.ajj.tE1kD1vbB(-685306186 ^ -2068419792 ^ 1401536760));
                FormsText.Add(bv.ajj.tE1kD1vbB(603723631 << 2 ^ -1880595350), bv.ajj.tE1kD1vbB(unchecked(1481031353 + -2120149399) ^ -637570882));
                FormsText.Add(bv.ajj.tE1kD1vbB(-1395676576 >> 1 ^ -696258700), bv.ajj.tE1kD1vbB(-103055935 >> 1 ^ -51045548));
                FormsText.Add(bv.ajj.tE1kD1vbB(unchecked(1736209910 + 1990835607) ^ -566359843), bv.ajj.tE1kD1vbB(1958162270 >> 1 ^ 978703111));
                // The value's 1065419940 << 5 reads as -266300288 after truncation, XORed with
                // -266184430.
                FormsText.Add(bv.ajj.tE1kD1vbB(351238485 ^ 351748855), bv.ajj.tE1kD1vbB(1065419940 << 5 ^ -266184430));
                FormsText.Add(bv.ajj.tE1kD1vbB(-673881063 << 4 ^ 2102295138), bv.ajj.tE1kD1vbB(unchecked(-(-326180897)) ^ 325682665));
                FormsText.Add(bv.ajj.tE1kD1vbB(1123279486 >> 3 ^ 138821643), bv.ajj.tE1kD1vbB(unchecked(-1179424211 + -1439942225) ^ 1673987624));
                FormsText.Add(bv.ajj.tE1kD1vbB(-480441820 ^ -482003280), bv.ajj.tE1kD1vbB(784771252 ^ 786304662));
                FormsText.Add(bv.ajj.tE1kD1vbB(2107136034 ^ 2105566404), bv.ajj.tE1kD1vbB(351238485 ^ 351788899));
                FormsText.Add(bv.ajj.tE1kD1vbB(unchecked(1799940252 - 291367419) ^ 1509082007), bv.ajj.tE1kD1vbB(791952941 ^ 791943431));
                FormsText.Add(bv.ajj.tE1kD1vbB(240627106 ^ 240095274), bv.ajj.tE1kD1vbB(-1253007126 ^ -1252957974));
                FormsText.Add(bv.ajj.tE1kD1vbB(1216118423 >> 6 ^ 20565026), bv.ajj.tE1kD1vbB(1576631450 >> 4 ^ 96940429));
                FormsText.Add(bv.ajj.tE1kD1vbB(unchecked(-1130630810 + -867392868) ^ -1997493528), bv.ajj.tE1kD1vbB(20027011 ^ -45226763 ^ -60500858));
                unchecked
                {
                    // 2055481476 - 60918629 is 1994562847; the value's -1179424211 + -1439942225
                    // wraps to 1675600860.
                    FormsText.Add(bv.ajj.tE1kD1vbB(2055481476 - 60918629 ^ 1996137161), bv.ajj.tE1kD1vbB(-1179424211 + -1439942225 ^ 1674024328));
                }
                FormsText.Add(bv.ajj.tE1kD1vbB(-1485152368 ^ -1486741574), bv.ajj.tE1kD1vbB(-1127559149 ^ -1111617199 ^ 23918484));
                FormsText.Add(bv.ajj.tE1kD1vbB(unchecked(470801473 + 1990329690) ^ -1834400025), bv.ajj.tE1kD1vbB(-1321574585 << 4 ^ 331174816));
                FormsText.Add(bv.ajj.tE1kD1vbB(-103055935 >> 1 ^ -51046116), bv.ajj.tE1kD1vbB(368756450 >> 3 ^ 44560530));
                FormsText.Add(bv.ajj.tE1kD1vbB(102178807 ^ 101693323), bv.ajj.tE1kD1vbB(-1982731255 ^ -1983298343));
                // -103055935 >> 1 is -51527968; the value's -100347620 << 5 reads as 1083843456.
                FormsText.Add(bv.ajj.tE1kD1vbB(-103055935 >> 1 ^ -51046884), bv.ajj.tE1kD1vbB(-100347620 << 5 ^ 1082297038));
                FormsText.Add(bv.ajj.tE1kD1vbB(-1391946383 ^ -1391444979), bv.ajj.tE1kD1vbB(unchecked(-338792315 - 1751041388) ^ -2089352503));
                FormsText.Add(bv.ajj.tE1kD1vbB(-1485152368 ^ -1486686766), bv.ajj.tE1kD1vbB(-1547446362 ^ -1545896654));
                FormsText.Add(bv.ajj.tE1kD1vbB(1138168209 >> 6 ^ 18347700), bv.ajj.tE1kD1vbB(-1253007126 ^ -1253569620));
                FormsText.Add(bv.ajj.tE1kD1vbB(57449470 ^ 57946156), bv.ajj.tE1kD1vbB(-235736382 ^ -236298522));
                FormsText.Add(bv.ajj.tE1kD1vbB(-1982731255 ^ -1983299465), bv.ajj.tE1kD1vbB(-618471139 ^ -616935985));
                // 1810330776 << 5 is 2096009984 and -1732173153 << 3 is -972483336.
                FormsText.Add(bv.ajj.tE1kD1vbB(1810330776 << 5 ^ 2096512522), bv.ajj.tE1kD1vbB(-1732173153 << 3 ^ -971916892));
                FormsText.Add(bv.ajj.tE1kD1vbB(1415024523 ^ 1414472235), bv.ajj.tE1kD1vbB(~1006863667 ^ -1008175176));
                FormsText.Add(bv.ajj.tE1kD1vbB(50855004 ^ 52384328), bv.ajj.tE1kD1vbB(-1522168350 ^ -1521385410));
                FormsText.Add(bv.ajj.tE1kD1vbB(-235736382 ^ -236299196), bv.ajj.tE1kD1vbB(849007752 ^ 847411826));
                FormsText.Add(bv.ajj.tE1kD1vbB(-384280483 ^ -385812525), bv.ajj.tE1kD1vbB(886195031 ^ 885715799));
                FormsText.Add(bv.ajj.tE1kD1vbB(unchecked(-137019360 + -1898327523) ^ -2034785691), bv.ajj.tE1kD1vbB(20027011 ^ -45226763 ^ -58934204));
                FormsText.Add(bv.ajj.tE1kD1vbB(-1290911907 ^ -1290367087), bv.ajj.tE1kD1vbB(unchecked(-(-169260964)) ^ 169310192));
                FormsText.Add(bv.ajj.tE1kD1vbB(-1658829411 ^ -1657211741), bv.ajj.tE1kD1vbB(50855004 ^ 51562402));
                FormsText.Add(bv.ajj.tE1kD1vbB(473488126 ^ 471886668), bv.ajj.tE1kD1vbB(1576631450 >> 4 ^ 97183223));
                FormsText.Add(bv.ajj.tE1kD1vbB(-850146419 ^ -850691671), bv.ajj.tE1kD1vbB(102178807 ^ 101954883));
                FormsText.Add(bv.ajj.tE1kD1vbB(unchecked(-(596274364)) ^ -596827684), bv.ajj.tE1kD1vbB(164329923 ^ 164614969));
                FormsText.Add(bv.ajj.tE1kD1vbB(1503303668 ^ 1501701374), bv.ajj.tE1kD1vbB(1826026672 ^ 1825458126));
                // Last insertion. If every Add before it succeeded, the table now holds all
                // entries and control leaves the try without entering the catch.
                FormsText.Add(bv.ajj.tE1kD1vbB(-542864607 >> 3 ^ -68410720), bv.ajj.tE1kD1vbB(-1549677808 ^ -1548124378));
            } catch (Exception ex) {
                // Catches an exception from any insertion and logs it. InitFormsText then returns
                // normally, so the static constructor's own catch does not see this exception.
                ServerLogger.Instance.LogError(ex);
            }
        }

    }
}
