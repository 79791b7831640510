/*
 * Fills FormTexts, a string-to-string Dictionary, inside FormTextLocalizer's static constructor,
 * so the work runs once, when the type is first used. A bootstrapper call runs first. After it,
 * each key and most values come from passing a folded integer constant to tE1kD1vbB, and a few
 * values are integers turned into text by Common.ConversionUtils.ToString. A branch on
 * Common.GlobalFlags adds a different pair of entries for the IsLive mode, the IsQuant mode, or
 * neither. One try covers the whole fill, so the first exception stops it and is logged through
 * ServerLogger, leaving the table with whatever was added before.
 */
using System;
using System.Collections.Generic;

namespace ChartControl4
{
    internal partial class FormTextLocalizer
    {
        /// <summary>
        /// The runtime calls this static constructor once per AppDomain, before the first access to
        /// any static member of FormTextLocalizer. Other threads touching the type wait until it
        /// finishes, so all of the decoding below happens during that first access.
        /// </summary>
        static FormTextLocalizer()
        {
            // The bootstrapper call sits outside the try, so a failure here is not logged by the
            // catch below. It escapes the static constructor as a TypeInitializationException, and
            // every later use of FormTextLocalizer in this AppDomain throws again. It also runs before
            // the first tE1kD1vbB call, so anything that call depends on must already be set up
            // when this line returns.
            ConvUtils.SpiderMonkey.bp.bca();
            // The try covers more than the Adds. It also guards the Dictionary construction and
            // the Common.GlobalFlags reads in the mode branch further down. An exception thrown by
            // one of those flag getters therefore ends the fill the same way a failed Add does,
            // and the catch logs it.
            try
            {
                // FormTexts is assigned before any pair is added, so after a failure it still points at
                // the partial table rather than staying null. The default comparer for string keys
                // is ordinal and case-sensitive, so keys differing only in case are separate
                // entries.
                FormTexts = new System.Collections.Generic.Dictionary<string,string>();
                // Every Add follows the same rules. A key already in FormTexts throws ArgumentException,
                // and a null key throws ArgumentNullException. Because all Adds share one try, the
                // first such failure skips every pair after it, not just the faulty one. Each
                // argument is a constant expression evaluated at compile time. In C#, unary minus
                // and ~ bind tightest, then + and -, then << and >>, and ^ binds loosest, so "a +
                // b ^ c" means "(a + b) ^ c".
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1714229692 ^ 1714231984), q.StringDecoder.tE1kD1vbB(955612057 ^ 955609309));
                // C# evaluates arguments left to right, so the key is decoded before the value. If
                // decoding the value throws, the decoded key is dropped and Add never runs, so a
                // pair is stored whole or not at all. The key XORs two negative literals; a sign
                // bit set in both cancels, so that argument is non-negative. In the value,
                // -(-72006433) is a plain positive number; negating an int can overflow only for
                // int.MinValue.
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-480494090 ^ -480495954), q.StringDecoder.tE1kD1vbB(unchecked(-(-72006433)) ^ 72003759));
                // The ~ operator flips every bit, so ~x equals -x - 1; for example, ~5 is -6.
                // Applied to a positive literal it yields a negative operand, and XOR with the
                // negative constant clears the sign bit. The value reuses -480494090, the left
                // operand of the previous key, with a different right-hand constant, so its
                // argument differs from that key's.
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(~1006863667 ^ -1006866090), q.StringDecoder.tE1kD1vbB(-480494090 ^ -480496092));
                // A left shift never raises an overflow error, even when the compiler folds a
                // constant in its default checked context, because bits moved past bit 31 are
                // dropped. Worked case: 1078490029 minus 2^30 leaves 4748205, which is below 2^25,
                // so bit 25 is clear. Shifting by 6 moves bit 25 into the sign bit, so 1078490029
                // << 6 is non-negative, and XOR with a positive constant keeps it that way.
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(784771252 ^ 784769902), q.StringDecoder.tE1kD1vbB(1078490029 << 6 ^ 303884112));
                // Each half XORs two positive literals, so neither operand has its sign bit set
                // and both arguments are non-negative. XOR with a fixed left operand is
                // one-to-one. Two expressions that share a left literal therefore give the same
                // argument only when their right literals are equal too.
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(886195031 ^ 886198089), q.StringDecoder.tE1kD1vbB(102178807 ^ 102175677));
                // The key chains three XORs. ^ groups left to right, but XOR is associative and
                // commutative, so any grouping or order of the three literals gives the same
                // argument. Sign trace: the positive first literal XOR the negative second is
                // negative, and XOR with the negative third clears the sign bit again. The value
                // XORs two negatives and is non-negative as well.
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1714443969 ^ -1988125224 ^ -279984259), q.StringDecoder.tE1kD1vbB(-1290911907 ^ -1290914861));
                unchecked
                {
                    // The value's sum, -1882896407 + -1672498266, is about -3.56 billion, below
                    // int.MinValue (-2147483648). Outside an unchecked context this constant would
                    // be rejected at compile time. Inside the block it wraps by adding 2^32, which
                    // leaves a positive number, and XOR with the positive constant 739571523 gives
                    // a non-negative argument.
                    FormTexts.Add(q.StringDecoder.tE1kD1vbB(-(-72006433) ^ 72005505), q.StringDecoder.tE1kD1vbB(-1882896407 + -1672498266 ^ 739571523));
                }
                // The value reuses the shift 1078490029 << 6 from an earlier value and changes
                // only the XOR constant, so the two value arguments differ. Left operands recur
                // often in this table, for example -480494090 and 955612057. The right-hand
                // constant paired with each one decides the argument.
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(757968624 ^ 757965812), q.StringDecoder.tE1kD1vbB(1078490029 << 6 ^ 303883886));
                // unchecked(...) used as an expression governs only what is inside its
                // parentheses. The XOR outside runs in the default context, which cannot matter
                // here because bitwise operators never overflow. The sum adds a negative to a
                // larger positive and stays positive, and XOR with the positive constant leaves
                // the value argument non-negative.
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(766298353 ^ 766297491), q.StringDecoder.tE1kD1vbB(unchecked(-1173338027 + 2086338492) ^ 912999835));
                // a - -b subtracts a negative literal, which equals a + b. Here -555537758 plus
                // 344161635 is still negative, so XOR with the negative constant gives a
                // non-negative value argument. For the key, 1214245027 minus 2^30 leaves
                // 140503203, which is below 2^29, so bit 29 is clear; << 2 moves bit 29 into bit
                // 31, so the shifted operand is non-negative.
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1214245027 << 2 ^ 562016044), q.StringDecoder.tE1kD1vbB(unchecked(-555537758 - -344161635) ^ -211376701));
                // The Dictionary is created with no capacity, so it starts small and reallocates
                // its buckets several times while these Adds run, rehashing the keys already
                // stored each time. That cost is paid once, during type initialization. It does
                // not change what later lookups find.
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(849007752 ^ 849008978), q.StringDecoder.tE1kD1vbB(-1522168350 ^ -1522170896));
                unchecked
                {
                    // Key and value share the sum 1584190542 + -2041780242 and differ only in
                    // their XOR constants. A positive plus a larger negative gives a negative sum,
                    // and both constants are negative, so both arguments come out non-negative.
                    FormTexts.Add(q.StringDecoder.tE1kD1vbB(1584190542 + -2041780242 ^ -457592292), q.StringDecoder.tE1kD1vbB(1584190542 + -2041780242 ^ -457592214));
                }
                // By the ~x = -x - 1 rule, ~1263060976 is negative, so the key XORs two negatives,
                // as does the value, and both arguments are non-negative. Writing ~ on a literal
                // instead of the matching negative literal changes only the spelling, because the
                // compiler folds both to the same constant.
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(~1263060976 ^ -1263061397), q.StringDecoder.tE1kD1vbB(-340941255 ^ -340940635));
                // Sign trace for the key: positive XOR negative gives a negative, and XOR with the
                // negative third literal clears the sign bit, so the argument is non-negative. The
                // value applies ~ to a positive literal, which gives a negative operand, and XORs
                // it with another negative, so it is non-negative too.
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(590435108 ^ -334067700 ^ -819473024), q.StringDecoder.tE1kD1vbB(~92743403 ^ -92745062));
                // 1736209910 + 1990835607 is about 3.73 billion, past int.MaxValue (2147483647).
                // Constant expressions are checked by default, so this sum compiles only through
                // its unchecked wrapper, which wraps it to a negative number by subtracting 2^32.
                // XOR with the negative constant then gives a non-negative key argument.
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(1736209910 + 1990835607) ^ -567919277), q.StringDecoder.tE1kD1vbB(757968624 ^ 757965286));
                // Dictionary<string,string> accepts null values. If tE1kD1vbB returned null for a
                // value, this Add would still succeed and a later lookup would find the key mapped
                // to null; only a null key ends the fill. The key here XORs two negatives and the
                // value two positives, so both arguments are non-negative.
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-1409005705 ^ -1409005485), q.StringDecoder.tE1kD1vbB(2102383723 ^ 2102385457));
                // 470801473 + 1990329690 is about 2.46 billion, more than int.MaxValue, so this
                // key also needs its unchecked wrapper to compile; the wrapped sum is negative and
                // meets a negative constant. For the value, 572737315 minus 2^29 leaves 35866403,
                // below 2^27, so bit 27 of 572737315 is clear and bit 27 of its complement
                // -572737316 is set. << 4 moves that bit into bit 31, so the operand is negative
                // and XOR with the negative constant clears it.
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(470801473 + 1990329690) ^ -1833832707), q.StringDecoder.tE1kD1vbB(-572737316 << 4 ^ -573865378));
                // The value begins with the same two literals as an earlier three-way key,
                // 1714443969 ^ -1988125224, and ends with a different third literal, so the
                // arguments differ. The key reuses 1214245027 << 2, already shown to keep bit 31
                // clear, with a new positive constant.
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1214245027 << 2 ^ 562015546), q.StringDecoder.tE1kD1vbB(1714443969 ^ -1988125224 ^ -279984907));
                unchecked
                {
                    // An unchecked statement block makes both argument expressions of the Add
                    // unchecked, not just one. The key's positive plus larger negative is
                    // negative. The value's a - -b form, equal to -555537758 + 344161635, is
                    // negative too. Each meets a negative constant, so both arguments are
                    // non-negative.
                    FormTexts.Add(q.StringDecoder.tE1kD1vbB(1481031353 + -2120149399 ^ -639122138), q.StringDecoder.tE1kD1vbB(-555537758 - -344161635 ^ -211371975));
                }
                // Moving an Add earlier or later changes which pairs survive a failed fill, since
                // everything after the first exception is skipped. It does not change what a
                // complete fill contains, because each pair is independent of the others' values.
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-480441820 ^ -480437650), q.StringDecoder.tE1kD1vbB(57449470 ^ 57445246));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(2107136034 ^ 2107132076), q.StringDecoder.tE1kD1vbB(886195031 ^ 886199185));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(-(-169260964)) ^ 169256818), q.StringDecoder.tE1kD1vbB(-480441820 ^ -480437464));
                // The value is a three-way XOR: the two negatives cancel each other's sign bit,
                // and XOR with the positive third literal keeps it clear. As with the other
                // chains, regrouping the three literals would not change the result.
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-370388556 ^ -370392914), q.StringDecoder.tE1kD1vbB(-1127559149 ^ -1111617199 ^ 24432464));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-1290911907 ^ -1290916337), q.StringDecoder.tE1kD1vbB(unchecked(-(473256990)) ^ -473258572));
                // For int, >> is an arithmetic shift: it copies the sign bit into the vacated high
                // bits, so a negative operand stays negative. -513145369 >> 6 is the literal
                // divided by 64, rounded toward negative infinity, and is still negative. XOR with
                // the negative constant clears the sign bit, and the value XORs two negatives.
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-513145369 >> 6 ^ -8013409), q.StringDecoder.tE1kD1vbB(-1982731255 ^ -1982726711));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-1982731255 ^ -1982726715), q.StringDecoder.tE1kD1vbB(unchecked(-555537758 - -344161635) ^ -211371513));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(57449470 ^ 57444842), q.StringDecoder.tE1kD1vbB(1138168209 >> 6 ^ 17780102));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-572737316 << 4 ^ -573857908), q.StringDecoder.tE1kD1vbB(1214245027 << 2 ^ 562016398));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-1753100291 ^ -1753096833), q.StringDecoder.tE1kD1vbB(-2119370360 ^ -2119374412));
                // 1099869542 + 1906971231 is about 3.01 billion, beyond int.MaxValue, so the
                // unchecked wrapper is what lets this key compile. The wrapped result is negative,
                // and XOR with the negative constant makes the argument non-negative. The value
                // XORs two positives.
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(1099869542 + 1906971231) ^ -1288131201), q.StringDecoder.tE1kD1vbB(164329923 ^ 164325699));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(267282873 + 157485802) ^ 424765011), q.StringDecoder.tE1kD1vbB(-1547446362 ^ -1547451252));
                unchecked
                {
                    // Both halves negate 596274364 and XOR it with two different negative
                    // constants, so the key and value arguments differ even though they share a
                    // left operand. The parentheses do not change anything: -(596274364) is the
                    // same constant as -596274364.
                    FormTexts.Add(q.StringDecoder.tE1kD1vbB(-(596274364) ^ -596279294), q.StringDecoder.tE1kD1vbB(-(596274364) ^ -596279238));
                }
                // Shifting a positive int right fills the high bits with zeros. 1958162270 >> 1 is
                // half the literal, rounded down, and stays positive. XOR with the positive
                // constant keeps the value argument non-negative, and the key XORs two positive
                // literals.
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1390301532 ^ 1390297806), q.StringDecoder.tE1kD1vbB(1958162270 >> 1 ^ 979081523));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-553394129 ^ -553389085), q.StringDecoder.tE1kD1vbB(955612057 ^ 955609111));
                // The unchecked wrapper here sits on a sum of a positive and a larger negative,
                // which is negative. XOR with the negative constant gives a non-negative key
                // argument. The value XORs two negatives.
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(598809331 + -1083556435) ^ -484750172), q.StringDecoder.tE1kD1vbB(-407308164 ^ -407311294));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-480441820 ^ -480436614), q.StringDecoder.tE1kD1vbB(unchecked(-(473256990)) ^ -473251980));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(~1006863667 ^ -1006866824), q.StringDecoder.tE1kD1vbB(1367462090 ^ 1367458852));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(138115654 ^ 138112852), q.StringDecoder.tE1kD1vbB(unchecked(598809331 + -1083556435) ^ -484749846));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-1753100291 ^ -1753097573), q.StringDecoder.tE1kD1vbB(-384280483 ^ -384284575));
                // Sign trace: the two negative literals in the key cancel each other's sign bit,
                // and XOR with the positive third keeps it clear, so the key argument is
                // non-negative. The value XORs two positives.
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-685306186 ^ -2068419792 ^ 1402040358), q.StringDecoder.tE1kD1vbB(766298353 ^ 766302321));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(57449470 ^ 57445926), q.StringDecoder.tE1kD1vbB(-1732173153 << 3 ^ -972487958));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-384280483 ^ -384283019), q.StringDecoder.tE1kD1vbB(-1753100291 ^ -1753097827));
                unchecked
                {
                    FormTexts.Add(q.StringDecoder.tE1kD1vbB(1481031353 + -2120149399 ^ -639122602), q.StringDecoder.tE1kD1vbB(598809331 + -1083556435 ^ -484749810));
                }
                // Worked sign for a shifted negative. -100347620 is the complement of 100347619,
                // which lies between 2^26 and 2^27, so bit 26 of 100347619 is set and bit 26 of
                // -100347620 is clear. << 5 moves bit 26 into the sign bit, so the shifted operand
                // is non-negative, and XOR with the positive constant keeps the key argument
                // non-negative.
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-100347620 << 5 ^ 1083848002), q.StringDecoder.tE1kD1vbB(unchecked(598809331 + -1083556435) ^ -484749734));
                // The key's sum of two negatives is negative, and XOR with the negative constant
                // gives a non-negative argument. The value XORs two negative literals with the
                // same result.
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(-137019360 + -1898327523) ^ -2035350223), q.StringDecoder.tE1kD1vbB(-1391946383 ^ -1391950245));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-1547446362 ^ -1547452192), q.StringDecoder.tE1kD1vbB(1810330776 << 5 ^ 2096005246));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(1799940252 - 291367419) ^ 1508567519), q.StringDecoder.tE1kD1vbB(-1982731255 ^ -1982732325));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-390272926 ^ -390266918), q.StringDecoder.tE1kD1vbB(unchecked(-(-72006433)) ^ 72005425));
                // -1179424211 + -1439942225 is about -2.62 billion, below int.MinValue, so the
                // unchecked wrapper is needed for the key to compile. A result below the range
                // wraps upward by 2^32 and becomes positive. XOR with the positive constant
                // 1675600562 keeps the key argument non-negative.
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(757968624 ^ 757971200), q.StringDecoder.tE1kD1vbB(unchecked(-1179424211 + -1439942225) ^ 1675600562));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1515596595 ^ 129796115 ^ 1575664394), q.StringDecoder.tE1kD1vbB(unchecked(-555537758 - -344161635) ^ -211373977));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-2119370360 ^ -2119376392), q.StringDecoder.tE1kD1vbB(886195031 ^ 886201341));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-384280483 ^ -384286487), q.StringDecoder.tE1kD1vbB(1163703703 ^ 1163701627));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(834744009 ^ 834745905), q.StringDecoder.tE1kD1vbB(unchecked(1584190542 + -2041780242) ^ -457595634));
                // -542864607 >> 3 stays negative because the arithmetic shift copies the sign bit,
                // so the key XORs two negatives and is non-negative. The value negates a positive
                // literal and XORs it with a negative constant, so it is non-negative as well.
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-542864607 >> 3 ^ -67860442), q.StringDecoder.tE1kD1vbB(unchecked(-(596274364)) ^ -596276674));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-1732173153 << 3 ^ -972485252), q.StringDecoder.tE1kD1vbB(unchecked(-(1536875249)) ^ -1536869199));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-480441820 ^ -480439318), q.StringDecoder.tE1kD1vbB(2102383723 ^ 2102382189));
                unchecked
                {
                    FormTexts.Add(q.StringDecoder.tE1kD1vbB(546448557 + -294591704 ^ 251862471), q.StringDecoder.tE1kD1vbB(598809331 + -1083556435 ^ -484748920));
                }
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-384280483 ^ -384286191), q.StringDecoder.tE1kD1vbB(unchecked(-1173338027 + 2086338492) ^ 913003157));
                // -1395676576 >> 1 is half the literal and still negative, so the key XORs two
                // negatives. The value reuses the overflowing sum 1099869542 + 1906971231 under
                // its own unchecked(...) wrapper. It pairs that sum with a different negative
                // constant, so this argument differs from the earlier key's.
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-1395676576 >> 1 ^ -697839712), q.StringDecoder.tE1kD1vbB(unchecked(1099869542 + 1906971231) ^ -1288128801));
                unchecked
                {
                    // The key's sum falls below int.MinValue again and relies on this block to
                    // compile, while the value's sum of a negative and a smaller positive stays
                    // inside the range. One block covers both arguments. An edit that made either
                    // sum overflow would still compile here, but would be rejected in an Add
                    // outside such a block.
                    FormTexts.Add(q.StringDecoder.tE1kD1vbB(-1882896407 + -1672498266 ^ 739565893), q.StringDecoder.tE1kD1vbB(-1978999510 + 1210888160 ^ -768109048));
                }
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(2001257685 ^ 2001264603), q.StringDecoder.tE1kD1vbB(301951573 << 5 ^ 1072517608));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(955612057 ^ 955605185), q.StringDecoder.tE1kD1vbB(unchecked(598809331 + -1083556435) ^ -484752934));
                // Worked sign. -1460172869 is the complement of 1460172868. Subtracting 2^30
                // leaves 386431044, which is at least 2^28 but below 2^29, so bit 28 of 1460172868
                // is set and bit 28 of -1460172869 is clear. << 3 moves bit 28 into bit 31, so the
                // shifted value operand is non-negative, and XOR with the positive constant keeps
                // it that way.
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1866453575 ^ 1866451415), q.StringDecoder.tE1kD1vbB(-1460172869 << 3 ^ 1203512850));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-480441820 ^ -480439868), q.StringDecoder.tE1kD1vbB(unchecked(-(-1574807925)) ^ 1574810989));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(886195031 ^ 886202227), q.StringDecoder.tE1kD1vbB(unchecked(267282873 + 157485802) ^ 424765321));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-640206263 ^ -640211433), q.StringDecoder.tE1kD1vbB(766298353 ^ 766303119));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-390272926 ^ -390269708), q.StringDecoder.tE1kD1vbB(-572737316 << 4 ^ -573861616));
                unchecked
                {
                    // The value's 1217789448 - -864873158 equals 1217789448 + 864873158, about
                    // 2.08 billion. That is still below int.MaxValue (2147483647), so the sum is
                    // positive without wrapping, and XOR with the positive constant gives a
                    // non-negative argument.
                    FormTexts.Add(q.StringDecoder.tE1kD1vbB(-(596274364) ^ -596275290), q.StringDecoder.tE1kD1vbB(1217789448 - -864873158 ^ 2082665940));
                }
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-1361941312 ^ -1361939986), q.StringDecoder.tE1kD1vbB(-1460172869 << 3 ^ 1203511472));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(757968624 ^ 757969802), q.StringDecoder.tE1kD1vbB(-1127559149 ^ -1111617199 ^ 24435952));
                // 1899725736 - -630254132 adds up to about 2.53 billion, past int.MaxValue, so
                // this key needs its unchecked wrapper to compile. The sum wraps to a negative
                // number, and XOR with the negative constant -1764986854 gives a non-negative key
                // argument. The value XORs two negatives.
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(1899725736 - -630254132) ^ -1764986854), q.StringDecoder.tE1kD1vbB(-1290911907 ^ -1290919587));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(-(525581976)) ^ -525574278), q.StringDecoder.tE1kD1vbB(-553394129 ^ -553386395));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-513145369 >> 6 ^ -8014263), q.StringDecoder.tE1kD1vbB(unchecked(1481031353 + -2120149399) ^ -639120454));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(50855004 ^ 50848502), q.StringDecoder.tE1kD1vbB(~92743403 ^ -92747786));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(955612057 ^ 955606383), q.StringDecoder.tE1kD1vbB(unchecked(546448557 + -294591704) ^ 251861221));
                // Worked sign. 603723631 lies between 2^29 and 2^30, so its highest set bit is bit
                // 29. << 2 carries that bit into bit 31, so the shifted value operand is negative
                // even though the literal is positive, and XOR with the negative constant clears
                // the sign bit. The key XORs two negatives.
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-553394129 ^ -553386131), q.StringDecoder.tE1kD1vbB(603723631 << 2 ^ -1880079674));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-1253007126 ^ -1252999324), q.StringDecoder.tE1kD1vbB(-1127559149 ^ -1111617199 ^ 24436362));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-390272926 ^ -390269000), q.StringDecoder.tE1kD1vbB(1484074736 ^ 1484066530));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-850146419 ^ -850138197), q.StringDecoder.tE1kD1vbB(896650702 ^ 896658862));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-1549677808 ^ -1549669534), q.StringDecoder.tE1kD1vbB(unchecked(267282873 + 157485802) ^ 424760329));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(2107136034 ^ 2107144348), q.StringDecoder.tE1kD1vbB(-1547446362 ^ -1547438242));
                // Both halves use shifts traced earlier as negative: 603723631 << 2 and -572737316
                // << 4 each move a set bit into bit 31. Each is XORed with a negative constant, so
                // both arguments are non-negative.
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(603723631 << 2 ^ -1880064842), q.StringDecoder.tE1kD1vbB(-572737316 << 4 ^ -573854590));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(886195031 ^ 886202881), q.StringDecoder.tE1kD1vbB(unchecked(-1130630810 + -867392868) ^ -1998015086));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-384280483 ^ -384271873), q.StringDecoder.tE1kD1vbB(-390272926 ^ -390280776));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(766298353 ^ 766306591), q.StringDecoder.tE1kD1vbB(-1603629743 >> 3 ^ -200453844));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1261907622 >> 6 ^ 19725970), q.StringDecoder.tE1kD1vbB(unchecked(-(-1574807925)) ^ 1574800149));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-1549677808 ^ -1549670046), q.StringDecoder.tE1kD1vbB(unchecked(1217789448 - -864873158) ^ 2082654818));
                // Right-shifting a positive literal by 6 divides it by 64 and rounds down, which
                // leaves a positive operand. XOR with the positive constant keeps the value
                // argument non-negative. The key XORs two negatives.
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-1253007126 ^ -1253014960), q.StringDecoder.tE1kD1vbB(1216118423 >> 6 ^ 18993928));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-1603629743 >> 3 ^ -200445272), q.StringDecoder.tE1kD1vbB(-1409005705 ^ -1408998325));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1515596595 ^ 129796115 ^ 1575649406), q.StringDecoder.tE1kD1vbB(unchecked(-301293704 + -381425173) ^ -682710283));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-685306186 ^ -2068419792 ^ 1402029630), q.StringDecoder.tE1kD1vbB(50855004 ^ 50847662));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(-(1097170182)) ^ -1097162490), q.StringDecoder.tE1kD1vbB(1866453575 ^ 1866462835));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(-2103011673 - -1531974587) ^ -571044320), q.StringDecoder.tE1kD1vbB(1415024523 ^ 1415031799));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(849007752 ^ 849014800), q.StringDecoder.tE1kD1vbB(-1127559149 ^ -1111617199 ^ 24438162));
                // Key sign trace: positive XOR negative is negative, and XOR with the negative
                // third literal is non-negative. The value negates a positive literal and XORs it
                // with a negative constant, which is also non-negative.
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(20027011 ^ -45226763 ^ -58960228), q.StringDecoder.tE1kD1vbB(unchecked(-(805057894)) ^ -805048386));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1826026672 ^ 1826017776), q.StringDecoder.tE1kD1vbB(-370388556 ^ -370379572));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(112865589 << 1 ^ 225724412), q.StringDecoder.tE1kD1vbB(-1485152368 ^ -1485145536));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(834744009 ^ 834734889), q.StringDecoder.tE1kD1vbB(1017330724 ^ 1017322044));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(1694578987 + 645036538) ^ -1955359475), q.StringDecoder.tE1kD1vbB(-1753100291 ^ -1753093729));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(-(473256990)) ^ -473264800), q.StringDecoder.tE1kD1vbB(-1755728575 ^ -1755737093));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-235736382 ^ -235744234), q.StringDecoder.tE1kD1vbB(80464608 ^ 80473582));
                // This key reuses the overflowing sum 470801473 + 1990329690 under its own
                // unchecked(...). Each occurrence needs its own wrapper, because an unchecked
                // expression covers nothing outside its parentheses. The wrapped sum is negative,
                // and XOR with the negative constant makes the argument non-negative.
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(470801473 + 1990329690) ^ -1833843033), q.StringDecoder.tE1kD1vbB(-92476199 ^ -92484691));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(2102383723 ^ 2102391807), q.StringDecoder.tE1kD1vbB(791952941 ^ 791943651));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-850146419 ^ -850137987), q.StringDecoder.tE1kD1vbB(-370388556 ^ -370378340));
                unchecked
                {
                    // The key double-negates a literal and the value adds 1217789448 and 864873158
                    // through the a - -b form. Both results are positive and meet positive
                    // constants, so both arguments have a clear sign bit.
                    FormTexts.Add(q.StringDecoder.tE1kD1vbB(-(-326180897) ^ 326174825), q.StringDecoder.tE1kD1vbB(1217789448 - -864873158 ^ 2082652236));
                }
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(-2103011673 - -1531974587) ^ -571047232), q.StringDecoder.tE1kD1vbB(1216118423 >> 6 ^ 18995488));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1714443969 ^ -1988125224 ^ -279976977), q.StringDecoder.tE1kD1vbB(-480441820 ^ -480435436));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(603723631 << 2 ^ -1880066820), q.StringDecoder.tE1kD1vbB(834744009 ^ 834734001));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-1409005705 ^ -1408995591), q.StringDecoder.tE1kD1vbB(unchecked(1217789448 - -864873158) ^ 2082652422));
                // 368756450 >> 3 is the literal divided by 8 and rounded down, so it stays
                // positive, and XOR with a positive constant keeps the key non-negative. A + or -
                // written after a shift count would bind before >>, so 368756450 >> 3 + 1 would
                // shift by 4 rather than add 1 to the shifted value.
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(368756450 >> 3 ^ 46100740), q.StringDecoder.tE1kD1vbB(-618471139 ^ -618476787));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(50855004 ^ 50845250), q.StringDecoder.tE1kD1vbB(-232033548 ^ -56706886 ^ 246802658));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(-2113494886 + 1348156814) ^ -765332368), q.StringDecoder.tE1kD1vbB(1503303668 ^ 1503313252));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(470801473 + 1990329690) ^ -1833841861), q.StringDecoder.tE1kD1vbB(834744009 ^ 834733075));
                // The value subtracts a smaller positive from a larger one, which gives a positive
                // result, and XOR with the positive constant keeps it non-negative. The key starts
                // again from 1078490029 << 6, whose sign bit was shown earlier to be clear.
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1078490029 << 6 ^ 303874482), q.StringDecoder.tE1kD1vbB(unchecked(1799940252 - 291367419) ^ 1508562315));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-2063618334 ^ -2063628836), q.StringDecoder.tE1kD1vbB(2107136034 ^ 2107131934));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-2119370360 ^ -2119380240), q.StringDecoder.tE1kD1vbB(unchecked(1899725736 - -630254132) ^ -1764983460));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(138115654 ^ 138105334), q.StringDecoder.tE1kD1vbB(unchecked(267282873 + 157485802) ^ 424763209));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(-2103011673 - -1531974587) ^ -571046302), q.StringDecoder.tE1kD1vbB(-1755728575 ^ -1755735687));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(761553650 - 2051195075) ^ -1289646493), q.StringDecoder.tE1kD1vbB(-2063618334 ^ -2063614520));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-1753100291 ^ -1753095301), q.StringDecoder.tE1kD1vbB(-384280483 ^ -384283869));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1484074736 ^ 1484063310), q.StringDecoder.tE1kD1vbB(unchecked(-(-1494326397)) ^ 1494331525));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-1681582116 ^ -1681573176), q.StringDecoder.tE1kD1vbB(1826026672 ^ 1826019836));
                // 1576631450 >> 4 is the literal divided by 16 and rounded down, so the operand is
                // positive. The key and the value, which XORs two negatives, are both
                // non-negative. For int, shift counts use only their low five bits, so a count of
                // 4 acts as written, while a count of 36 would also act as 4.
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1576631450 >> 4 ^ 98548395), q.StringDecoder.tE1kD1vbB(-1753100291 ^ -1753094451));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(~1006863667 ^ -1006872752), q.StringDecoder.tE1kD1vbB(unchecked(546448557 + -294591704) ^ 251866797));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-513145369 >> 6 ^ -8026685), q.StringDecoder.tE1kD1vbB(-1391946383 ^ -1391936641));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1415024523 ^ 1415029143), q.StringDecoder.tE1kD1vbB(unchecked(761553650 - 2051195075) ^ -1289646981));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(267282873 + 157485802) ^ 424762053), q.StringDecoder.tE1kD1vbB(~1263060976 ^ -1263061103));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(473488126 ^ 473494622), q.StringDecoder.tE1kD1vbB(1390301532 ^ 1390313348));
                // Two negatives whose magnitudes add to about 0.68 billion give a negative sum
                // well inside the int range. XOR with the negative constant makes the key argument
                // non-negative, and the value XORs two negatives.
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(-301293704 + -381425173) ^ -682711149), q.StringDecoder.tE1kD1vbB(-1681582116 ^ -1681573642));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(102178807 ^ 102183095), q.StringDecoder.tE1kD1vbB(unchecked(2055481476 - 60918629) ^ 1994568295));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-390272926 ^ -390281230), q.StringDecoder.tE1kD1vbB(unchecked(-137019360 + -1898327523) ^ -2035335483));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1503303668 ^ 1503311934), q.StringDecoder.tE1kD1vbB(unchecked(-301293704 + -381425173) ^ -682712017));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1970562279 ^ 1970558181), q.StringDecoder.tE1kD1vbB(-618471139 ^ -618475231));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-572737316 << 4 ^ -573850218), q.StringDecoder.tE1kD1vbB(1866453575 ^ 1866457801));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-640206263 ^ -640218399), q.StringDecoder.tE1kD1vbB(-232033548 ^ -56706886 ^ 246807212));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1367462090 ^ 1367466036), q.StringDecoder.tE1kD1vbB(unchecked(1217789448 - -864873158) ^ 2082658808));
                // The value subtracts a positive from a negative. -338792315 - 1751041388 is about
                // -2.09 billion, close to int.MinValue (-2147483648) but above it, so the result
                // is negative without wrapping. XOR with the negative constant then gives a
                // non-negative value argument.
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-1361941312 ^ -1361945200), q.StringDecoder.tE1kD1vbB(unchecked(-338792315 - 1751041388) ^ -2089837933));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(80464608 ^ 80476994), q.StringDecoder.tE1kD1vbB(-1127559149 ^ -1111617199 ^ 24440984));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(590435108 ^ -334067700 ^ -819467556), q.StringDecoder.tE1kD1vbB(2086189940 ^ 2086177114));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(1903431640 + 1395131897) ^ -996399203), q.StringDecoder.tE1kD1vbB(1138168209 >> 6 ^ 17788610));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-1681582116 ^ -1681578686), q.StringDecoder.tE1kD1vbB(-384280483 ^ -384275835));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1503303668 ^ 1503306998), q.StringDecoder.tE1kD1vbB(-235736382 ^ -235748872));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(-301293704 + -381425173) ^ -682706369), q.StringDecoder.tE1kD1vbB(-1732173153 << 3 ^ -972478610));
                // This key and an earlier one both start from 1576631450 >> 4 but use different
                // constants, so their arguments differ, since XOR with a fixed number is
                // reversible. Whether the decoded keys also differ rests on tE1kD1vbB. If they
                // came out equal, this Add would throw and end the fill.
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1576631450 >> 4 ^ 98542699), q.StringDecoder.tE1kD1vbB(unchecked(-555537758 - -344161635) ^ -211379233));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-1253007126 ^ -1253010688), q.StringDecoder.tE1kD1vbB(1384818230 ^ 1384813074));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-1732173153 << 3 ^ -972480344), q.StringDecoder.tE1kD1vbB(-1409005705 ^ -1408994305));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-1624486835 ^ -1624475399), q.StringDecoder.tE1kD1vbB(-1127559149 ^ -1111617199 ^ 24442284));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1515596595 ^ 129796115 ^ 1575654972), q.StringDecoder.tE1kD1vbB(1123279486 >> 3 ^ 140396827));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(849007752 ^ 849010952), q.StringDecoder.tE1kD1vbB(80464608 ^ 80478042));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1261907622 >> 6 ^ 19720560), q.StringDecoder.tE1kD1vbB(-513145369 >> 6 ^ -8019047));
                unchecked
                {
                    // The value's two negatives total about -2.0 billion, which is still above
                    // int.MinValue, so it is an in-range negative constant; XOR with the negative
                    // constant gives a non-negative argument. The key's negative sum XOR a
                    // negative constant is non-negative too.
                    FormTexts.Add(q.StringDecoder.tE1kD1vbB(1584190542 + -2041780242 ^ -457602498), q.StringDecoder.tE1kD1vbB(-1130630810 + -867392868 ^ -1998020034));
                }
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(~1006863667 ^ -1006875494), q.StringDecoder.tE1kD1vbB(-2119370360 ^ -2119381242));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1866453575 ^ 1866458331), q.StringDecoder.tE1kD1vbB(-1624486835 ^ -1624474981));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(351238485 ^ 351227813), q.StringDecoder.tE1kD1vbB(757968624 ^ 757963224));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(955612057 ^ 955600095), q.StringDecoder.tE1kD1vbB(834744009 ^ 834738505));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(-1173338027 + 2086338492) ^ 913014665), q.StringDecoder.tE1kD1vbB(-2119370360 ^ -2119373942));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(1217789448 - -864873158) ^ 2082660126), q.StringDecoder.tE1kD1vbB(-2063618334 ^ -2063624472));
                // The value's left operand, -480441820, differs from the -480494090 used in the
                // first pairs, though both recur often. Editing a literal that looks like a repeat
                // changes only the argument it appears in, because each expression is folded on
                // its own.
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1216118423 >> 6 ^ 18991572), q.StringDecoder.tE1kD1vbB(-480441820 ^ -480431550));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(50855004 ^ 50840794), q.StringDecoder.tE1kD1vbB(896650702 ^ 896660750));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(-137019360 + -1898327523) ^ -2035340561), q.StringDecoder.tE1kD1vbB(1576631450 >> 4 ^ 98545347));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(470801473 + 1990329690) ^ -1833838461), q.StringDecoder.tE1kD1vbB(603723631 << 2 ^ -1880070930));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1714443969 ^ -1988125224 ^ -279973265), q.StringDecoder.tE1kD1vbB(1958162270 >> 1 ^ 979086849));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(470801473 + 1990329690) ^ -1833838509), q.StringDecoder.tE1kD1vbB(-1624486835 ^ -1624476081));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(57449470 ^ 57450972), q.StringDecoder.tE1kD1vbB(-1621883889 ^ 581786426 ^ -1107729041));
                // The value reuses ~1263060976, a negative operand, with a different negative
                // constant than the earlier key built on it. The two arguments therefore differ,
                // and this one is non-negative. The key XORs two positives.
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(164329923 ^ 164316081), q.StringDecoder.tE1kD1vbB(~1263060976 ^ -1263074653));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(80464608 ^ 80474158), q.StringDecoder.tE1kD1vbB(1078490029 << 6 ^ 303878214));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-1753100291 ^ -1753090851), q.StringDecoder.tE1kD1vbB(unchecked(1099869542 + 1906971231) ^ -1288141665));
                unchecked
                {
                    FormTexts.Add(q.StringDecoder.tE1kD1vbB(1694578987 + 645036538 ^ -1955362741), q.StringDecoder.tE1kD1vbB(-555537758 - -344161635 ^ -211381341));
                }
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-1409005705 ^ -1408992063), q.StringDecoder.tE1kD1vbB(1123279486 >> 3 ^ 140396479));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1714229692 ^ 1714236852), q.StringDecoder.tE1kD1vbB(-1127559149 ^ -1111617199 ^ 24444162));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-1681582116 ^ -1681577072), q.StringDecoder.tE1kD1vbB(1484074736 ^ 1484067446));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(-(596274364)) ^ -596267056), q.StringDecoder.tE1kD1vbB(592191197 ^ 592192017));
                // Worked sign. -673881063 is the complement of 673881062. Subtracting 2^29 leaves
                // 137010150, which is at least 2^27 but below 2^28, so bit 27 of 673881062 is set
                // and bit 27 of -673881063 is clear. << 4 moves bit 27 into the sign bit, so the
                // operand is non-negative, and XOR with the positive constant keeps the value
                // argument non-negative.
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(473488126 ^ 473490978), q.StringDecoder.tE1kD1vbB(-673881063 << 4 ^ 2102819974));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-2063618334 ^ -2063625312), q.StringDecoder.tE1kD1vbB(473488126 ^ 473491332));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-1485152368 ^ -1485151730), q.StringDecoder.tE1kD1vbB(unchecked(598809331 + -1083556435) ^ -484743816));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-513145369 >> 6 ^ -8022519), q.StringDecoder.tE1kD1vbB(1810330776 << 5 ^ 2096016726));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(80464608 ^ 80475258), q.StringDecoder.tE1kD1vbB(unchecked(-(-1574807925)) ^ 1574803361));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(546448557 + -294591704) ^ 251869501), q.StringDecoder.tE1kD1vbB(1484074736 ^ 1484067280));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(80464608 ^ 80475606), q.StringDecoder.tE1kD1vbB(-542864607 >> 3 ^ -67856914));
                // 1519087477 - -1524264022 adds up to about 3.04 billion, past int.MaxValue, so
                // the value compiles only with its unchecked wrapper. The wrapped sum is negative,
                // and XOR with the negative constant clears the sign bit. The key's -100347620 <<
                // 5 was traced earlier as non-negative.
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-100347620 << 5 ^ 1083841776), q.StringDecoder.tE1kD1vbB(unchecked(1519087477 - -1524264022) ^ -1251613597));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(896650702 ^ 896659972), q.StringDecoder.tE1kD1vbB(1515596595 ^ 129796115 ^ 1575674660));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-1409005705 ^ -1409022123), q.StringDecoder.tE1kD1vbB(-1982731255 ^ -1982747565));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(368756450 >> 3 ^ 46078114), q.StringDecoder.tE1kD1vbB(1866453575 ^ 1866437375));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-1982731255 ^ -1982747441), q.StringDecoder.tE1kD1vbB(~92743403 ^ -92759574));
                // Both halves right-shift positive literals, which only divides and rounds down.
                // Each operand is positive, and each XOR with a positive constant gives a
                // non-negative argument. Unlike a left shift, a right shift of a positive int can
                // never set bit 31.
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(368756450 >> 3 ^ 46078422), q.StringDecoder.tE1kD1vbB(1261907622 >> 6 ^ 19701246));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(886195031 ^ 886178307), q.StringDecoder.tE1kD1vbB(unchecked(470801473 + 1990329690) ^ -1833852905));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-480441820 ^ -480425026), q.StringDecoder.tE1kD1vbB(unchecked(-(525581976)) ^ -525598532));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-390272926 ^ -390289024), q.StringDecoder.tE1kD1vbB(-384280483 ^ -384296377));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-1624486835 ^ -1624502677), q.StringDecoder.tE1kD1vbB(368756450 >> 3 ^ 46078652));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(368756450 >> 3 ^ 46078628), q.StringDecoder.tE1kD1vbB(1958162270 >> 1 ^ 979096863));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-407308164 ^ -407323976), q.StringDecoder.tE1kD1vbB(-1395676576 >> 1 ^ -697854002));
                unchecked
                {
                    // The key adds a negative and a smaller positive, which stays negative, and
                    // the value negates a positive literal. Both then meet negative constants, so
                    // both arguments are non-negative.
                    FormTexts.Add(q.StringDecoder.tE1kD1vbB(-2113494886 + 1348156814 ^ -765354692), q.StringDecoder.tE1kD1vbB(-(1097170182) ^ -1097154122));
                }
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1484074736 ^ 1484090768), q.StringDecoder.tE1kD1vbB(unchecked(1903431640 + 1395131897) ^ -996387253));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1384818230 ^ 1384834458), q.StringDecoder.tE1kD1vbB(unchecked(1694578987 + 645036538) ^ -1955335999));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(-(473256990)) ^ -473241588), q.StringDecoder.tE1kD1vbB(-480441820 ^ -480441018));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1866453575 ^ 1866438255), q.StringDecoder.tE1kD1vbB(-655458288 ^ -655440784));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(2102383723 ^ 2102366235), q.StringDecoder.tE1kD1vbB(unchecked(-(1536875249)) ^ -1536859739));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-1361941312 ^ -1361958788), q.StringDecoder.tE1kD1vbB(unchecked(267282873 + 157485802) ^ 424751191));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(-1130630810 + -867392868) ^ -1998008062), q.StringDecoder.tE1kD1vbB(-1395676576 >> 1 ^ -697855990));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(-(1097170182)) ^ -1097152580), q.StringDecoder.tE1kD1vbB(-232033548 ^ -56706886 ^ 246779696));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(-1179424211 + -1439942225) ^ 1675617878), q.StringDecoder.tE1kD1vbB(-542864607 >> 3 ^ -67840864));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(955612057 ^ 955596365), q.StringDecoder.tE1kD1vbB(955612057 ^ 955596181));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(164329923 ^ 164315099), q.StringDecoder.tE1kD1vbB(-1409005705 ^ -1409023707));
                // Worked sign for the key. -176059267 is the complement of 176059266, which is
                // below 2^28, so bit 28 of 176059266 is clear and bit 28 of -176059267 is set. <<
                // 3 moves it into bit 31, so the shifted operand is negative, and XOR with the
                // negative constant clears it. The value repeats the -673881063 << 4 shift traced
                // earlier as non-negative.
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-176059267 << 3 ^ -1408490110), q.StringDecoder.tE1kD1vbB(-673881063 << 4 ^ 2102789938));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-103055935 >> 1 ^ -51513254), q.StringDecoder.tE1kD1vbB(-825697843 >> 3 ^ -103195187));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1078490029 << 6 ^ 303868996), q.StringDecoder.tE1kD1vbB(138115654 ^ 138100090));
                // ~ applied to a negative literal gives a positive number, since ~x equals -x - 1;
                // for example, ~-7 is 6. The key therefore XORs two positives. ~-688718323 parses
                // as ~(-688718323), because unary operators apply right to left.
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(~-688718323 ^ 688735934), q.StringDecoder.tE1kD1vbB(-553394129 ^ -553408599));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(-(1536875249)) ^ -1536859491), q.StringDecoder.tE1kD1vbB(1078490029 << 6 ^ 303869066));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-340941255 ^ -340925979), q.StringDecoder.tE1kD1vbB(-480441820 ^ -480427470));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-103055935 >> 1 ^ -51513662), q.StringDecoder.tE1kD1vbB(-1391946383 ^ -1391928021));
                unchecked
                {
                    FormTexts.Add(q.StringDecoder.tE1kD1vbB(1694578987 + 645036538 ^ -1955333303), q.StringDecoder.tE1kD1vbB(-338792315 - 1751041388 ^ -2089819215));
                }
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(769030715 ^ 769012445), q.StringDecoder.tE1kD1vbB(unchecked(-1179424211 + -1439942225) ^ 1675619068));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1484074736 ^ 1484089248), q.StringDecoder.tE1kD1vbB(unchecked(-(-1574807925)) ^ 1574822137));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(-1173338027 + 2086338492) ^ 912982439), q.StringDecoder.tE1kD1vbB(~1006863667 ^ -1006881988));
                unchecked
                {
                    // Both sums here exceed int.MaxValue, at about 2.46 and 3.73 billion, so this
                    // Add relies on the enclosing block for both arguments. Each sum wraps to a
                    // negative number and is XORed with a negative constant, leaving both
                    // arguments non-negative.
                    FormTexts.Add(q.StringDecoder.tE1kD1vbB(470801473 + 1990329690 ^ -1833849971), q.StringDecoder.tE1kD1vbB(1736209910 + 1990835607 ^ -567903777));
                }
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(-1978999510 + 1210888160) ^ -768096408), q.StringDecoder.tE1kD1vbB(~1006863667 ^ -1006882736));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1826026672 ^ 1826012698), q.StringDecoder.tE1kD1vbB(1216118423 >> 6 ^ 18986766));
                // Worked sign. 1065419940 minus 2^29 and 2^28 leaves 260113572. That is at least
                // 2^27, and subtracting 2^27 leaves 125895844, which is at least 2^26, so bit 26
                // is set. << 5 moves bit 26 into bit 31, so the shifted key operand is negative,
                // and XOR with the negative constant clears the sign bit.
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1065419940 << 5 ^ -266281370), q.StringDecoder.tE1kD1vbB(-1549677808 ^ -1549696976));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(240627106 ^ 240641678), q.StringDecoder.tE1kD1vbB(unchecked(-(-1574807925)) ^ 1574822429));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1390301532 ^ 1390287578), q.StringDecoder.tE1kD1vbB(-1253007126 ^ -1252988118));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-100347620 << 5 ^ 1083861090), q.StringDecoder.tE1kD1vbB(-2119370360 ^ -2119387754));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-384280483 ^ -384297883), q.StringDecoder.tE1kD1vbB(351238485 ^ 351221031));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(1481031353 + -2120149399) ^ -639133272), q.StringDecoder.tE1kD1vbB(~-688718323 ^ 688737588));
                unchecked
                {
                    FormTexts.Add(q.StringDecoder.tE1kD1vbB(-338792315 - 1751041388 ^ -2089818165), q.StringDecoder.tE1kD1vbB(-(-1494326397) ^ 1494339953));
                }
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(-137019360 + -1898327523) ^ -2035327203), q.StringDecoder.tE1kD1vbB(955612057 ^ 955594437));
                // Worked sign for the value. -1321574585 is the complement of 1321574584.
                // Subtracting 2^30 leaves 247832760, which is at least 2^27 and below 2^28, so bit
                // 27 of 1321574584 is set and bit 27 of -1321574585 is clear. << 4 moves bit 27
                // into the sign bit, so the operand is non-negative, and so is its XOR with the
                // positive constant.
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(-(-1494326397)) ^ 1494339841), q.StringDecoder.tE1kD1vbB(-1321574585 << 4 ^ 329628102));
                unchecked
                {
                    FormTexts.Add(q.StringDecoder.tE1kD1vbB(-(-326180897) ^ 326200811), q.StringDecoder.tE1kD1vbB(-1882896407 + -1672498266 ^ 739554697));
                }
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(138115654 ^ 138097764), q.StringDecoder.tE1kD1vbB(955612057 ^ 955594181));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-685306186 ^ -2068419792 ^ 1402022900), q.StringDecoder.tE1kD1vbB(-1658829411 ^ -1658844365));
                // Dictionary<TKey,TValue> does not promise that enumeration follows insertion
                // order. The order of these Adds therefore matters for duplicate detection and for
                // how much of the table survives a failure, but readers cannot rely on it as a
                // sequence.
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(834744009 ^ 834756623), q.StringDecoder.tE1kD1vbB(2001257685 ^ 2001243093));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(-(525581976)) ^ -525595024), q.StringDecoder.tE1kD1vbB(-673881063 << 4 ^ 2102791876));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1503303668 ^ 1503320216), q.StringDecoder.tE1kD1vbB(unchecked(1584190542 + -2041780242) ^ -457575526));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(1736209910 + 1990835607) ^ -567903177), q.StringDecoder.tE1kD1vbB(-480494090 ^ -480480768));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-480494090 ^ -480481804), q.StringDecoder.tE1kD1vbB(-572737316 << 4 ^ -573841924));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(-(-1494326397)) ^ 1494338613), q.StringDecoder.tE1kD1vbB(20027011 ^ -45226763 ^ -58973454));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1214245027 << 2 ^ 562033168), q.StringDecoder.tE1kD1vbB(unchecked(1903431640 + 1395131897) ^ -996391673));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1214245027 << 2 ^ 562033254), q.StringDecoder.tE1kD1vbB(unchecked(-(1536875249)) ^ -1536854999));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(-(1097170182)) ^ -1097149490), q.StringDecoder.tE1kD1vbB(-1621883889 ^ 581786426 ^ -1107751333));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(1736209910 + 1990835607) ^ -567909647), q.StringDecoder.tE1kD1vbB(1384818230 ^ 1384839054));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-235736382 ^ -235756774), q.StringDecoder.tE1kD1vbB(2086189940 ^ 2086201702));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(896650702 ^ 896638974), q.StringDecoder.tE1kD1vbB(unchecked(-1978999510 + 1210888160) ^ -768090266));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(~1006863667 ^ -1006884790), q.StringDecoder.tE1kD1vbB(unchecked(1694578987 + 645036538) ^ -1955339803));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1826026672 ^ 1826006626), q.StringDecoder.tE1kD1vbB(-553394129 ^ -553405663));
                // Worked sign. -1639008251 is the complement of 1639008250. Removing 2^30 and 2^29
                // leaves 28395514, which is below 2^25, so bit 25 of 1639008250 is clear and bit
                // 25 of -1639008251 is set. << 6 moves bit 25 into bit 31, so the shifted key
                // operand is negative, and XOR with the negative constant clears it.
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-1639008251 << 6 ^ -1817292180), q.StringDecoder.tE1kD1vbB(2107136034 ^ 2107116356));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(638094120 << 3 ^ 809765436), q.StringDecoder.tE1kD1vbB(unchecked(1099869542 + 1906971231) ^ -1288115075));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(-1130630810 + -867392868) ^ -1998010422), q.StringDecoder.tE1kD1vbB(1810330776 << 5 ^ 2096023298));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-825697843 >> 3 ^ -103198921), q.StringDecoder.tE1kD1vbB(-1549677808 ^ -1549688998));
                unchecked
                {
                    FormTexts.Add(q.StringDecoder.tE1kD1vbB(-(1536875249) ^ -1536855705), q.StringDecoder.tE1kD1vbB(267282873 + 157485802 ^ 424747009));
                }
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(~92743403 ^ -92762664), q.StringDecoder.tE1kD1vbB(1214245027 << 2 ^ 562034564));
                // The value repeats -1460172869 << 3, traced earlier as non-negative, with yet
                // another positive constant. Shifted operands recur across many pairs, so one
                // trace covers every use of the same shift.
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(886195031 ^ 886183549), q.StringDecoder.tE1kD1vbB(-1460172869 << 3 ^ 1203529916));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(769030715 ^ 769011637), q.StringDecoder.tE1kD1vbB(1078490029 << 6 ^ 303873674));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-1391946383 ^ -1391935339), q.StringDecoder.tE1kD1vbB(368756450 >> 3 ^ 46075586));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-384280483 ^ -384299415), q.StringDecoder.tE1kD1vbB(834744009 ^ 834762937));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(-1130630810 + -867392868) ^ -1998011766), q.StringDecoder.tE1kD1vbB(-92476199 ^ -92489189));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-407308164 ^ -407327068), q.StringDecoder.tE1kD1vbB(unchecked(1217789448 - -864873158) ^ 2082652122));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(50855004 ^ 50834290), q.StringDecoder.tE1kD1vbB(-1681582116 ^ -1681571660));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1810330776 << 5 ^ 2096022652), q.StringDecoder.tE1kD1vbB(2107136034 ^ 2107117466));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(2107136034 ^ 2107117558), q.StringDecoder.tE1kD1vbB(-480441820 ^ -480423382));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(-1882896407 + -1672498266) ^ 739550121), q.StringDecoder.tE1kD1vbB(-100347620 << 5 ^ 1083866082));
                unchecked
                {
                    // The key's mixed-sign sum is negative and meets a negative constant. The
                    // value's double negation gives a positive operand, which meets a positive
                    // constant. Both arguments have a clear sign bit.
                    FormTexts.Add(q.StringDecoder.tE1kD1vbB(-1978999510 + 1210888160 ^ -768092782), q.StringDecoder.tE1kD1vbB(-(-1574807925) ^ 1574826407));
                }
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-1321574585 << 4 ^ 329624718), q.StringDecoder.tE1kD1vbB(-618471139 ^ -618481625));
                unchecked
                {
                    FormTexts.Add(q.StringDecoder.tE1kD1vbB(-555537758 - -344161635 ^ -211357349), q.StringDecoder.tE1kD1vbB(1736209910 + 1990835607 ^ -567907819));
                }
                // All three literals in the key are positive, so the chained XOR never sets bit 31
                // and the argument is non-negative. The value applies unchecked(...) to a double
                // negation, -(-1494326397), which is just the positive literal.
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(107471329 ^ 2002015426 ^ 1899228311), q.StringDecoder.tE1kD1vbB(unchecked(-(-1494326397)) ^ 1494336909));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(-1978999510 + 1210888160) ^ -768092416), q.StringDecoder.tE1kD1vbB(-1982731255 ^ -1982745011));
                unchecked
                {
                    FormTexts.Add(q.StringDecoder.tE1kD1vbB(-137019360 + -1898327523 ^ -2035333019), q.StringDecoder.tE1kD1vbB(-1179424211 + -1439942225 ^ 1675622728));
                }
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(-301293704 + -381425173) ^ -682699809), q.StringDecoder.tE1kD1vbB(834744009 ^ 834761791));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(2107136034 ^ 2107114292), q.StringDecoder.tE1kD1vbB(834744009 ^ 834762139));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-850146419 ^ -850161429), q.StringDecoder.tE1kD1vbB(-1395676576 >> 1 ^ -697856368));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(-1978999510 + 1210888160) ^ -768092484), q.StringDecoder.tE1kD1vbB(2102383723 ^ 2102366105));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-480494090 ^ -480484872), q.StringDecoder.tE1kD1vbB(unchecked(1519087477 - -1524264022) ^ -1251637373));
                // The key XORs two negatives, and the value XORs a double-negated literal with a
                // positive constant, so both arguments are non-negative. A pair added anywhere in
                // this constructor must decode to a key unused by every other pair, since
                // whichever duplicate comes second throws.
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-618471139 ^ -618480265), q.StringDecoder.tE1kD1vbB(unchecked(-(-326180897)) ^ 326204551));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-384280483 ^ -384301855), q.StringDecoder.tE1kD1vbB(-640206263 ^ -640194881));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-92476199 ^ -92491315), q.StringDecoder.tE1kD1vbB(473488126 ^ 473466798));
                unchecked
                {
                    FormTexts.Add(q.StringDecoder.tE1kD1vbB(-137019360 + -1898327523 ^ -2035331243), q.StringDecoder.tE1kD1vbB(1899725736 - -630254132 ^ -1765003138));
                }
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(-811404927 - -1184974598) ^ 373581117), q.StringDecoder.tE1kD1vbB(2102383723 ^ 2102380353));
                unchecked
                {
                    FormTexts.Add(q.StringDecoder.tE1kD1vbB(-(-1494326397) ^ 1494335883), q.StringDecoder.tE1kD1vbB(-(-1574807925) ^ 1574812171));
                }
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-480494090 ^ -480484410), q.StringDecoder.tE1kD1vbB(unchecked(1899725736 - -630254132) ^ -1765002320));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-1485152368 ^ -1485176548), q.StringDecoder.tE1kD1vbB(1017330724 ^ 1017340642));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(766298353 ^ 766285331), q.StringDecoder.tE1kD1vbB(1017330724 ^ 1017340730));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(2001257685 ^ 2001247227), q.StringDecoder.tE1kD1vbB(-407308164 ^ -407329004));
                // The key adds 1217789448 and 864873158. The total, about 2.08 billion, fits below
                // int.MaxValue and is positive, so XOR with a positive constant keeps it
                // non-negative. The value's 603723631 << 2 was traced as negative and is XORed
                // with a negative constant.
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(1217789448 - -864873158) ^ 2082650034), q.StringDecoder.tE1kD1vbB(603723631 << 2 ^ -1880096252));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-92476199 ^ -92491005), q.StringDecoder.tE1kD1vbB(-384280483 ^ -384288695));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(138115654 ^ 138091126), q.StringDecoder.tE1kD1vbB(-572737316 << 4 ^ -573837908));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(-(-72006433)) ^ 72014757), q.StringDecoder.tE1kD1vbB(-2119370360 ^ -2119395018));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1138168209 >> 6 ^ 17775762), q.StringDecoder.tE1kD1vbB(unchecked(-(-1574807925)) ^ 1574815845));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-340941255 ^ -340932827), q.StringDecoder.tE1kD1vbB(-673881063 << 4 ^ 2102796486));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(2102383723 ^ 2102375689), q.StringDecoder.tE1kD1vbB(-1547446362 ^ -1547465130));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(2102383723 ^ 2102375925), q.StringDecoder.tE1kD1vbB(1138168209 >> 6 ^ 17761794));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(-(473256990)) ^ -473249222), q.StringDecoder.tE1kD1vbB(-1547446362 ^ -1547444186));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(886195031 ^ 886186307), q.StringDecoder.tE1kD1vbB(unchecked(-2113494886 + 1348156814) ^ -765346714));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(-(-1494326397)) ^ 1494351389), q.StringDecoder.tE1kD1vbB(-1253007126 ^ -1252998538));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(886195031 ^ 886186387), q.StringDecoder.tE1kD1vbB(~1006863667 ^ -1006888910));
                // Worked sign. -1732173153 is the complement of 1732173152. Removing 2^30 and 2^29
                // leaves 121560416, which is below 2^28, so bit 28 of 1732173152 is clear and bit
                // 28 of -1732173153 is set. << 3 moves it into bit 31, so the shifted operand is
                // negative, and XOR with the negative constant makes the key argument
                // non-negative.
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-1732173153 << 3 ^ -972458020), q.StringDecoder.tE1kD1vbB(-1485152368 ^ -1485161232));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-1639008251 << 6 ^ -1817288142), q.StringDecoder.tE1kD1vbB(unchecked(-555537758 - -344161635) ^ -211371141));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1515596595 ^ 129796115 ^ 1575665804), q.StringDecoder.tE1kD1vbB(-553394129 ^ -553417785));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(-(-1494326397)) ^ 1494349949), q.StringDecoder.tE1kD1vbB(-825697843 >> 3 ^ -103186685));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-513145369 >> 6 ^ -8008615), q.StringDecoder.tE1kD1vbB(164329923 ^ 164306249));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-825697843 >> 3 ^ -103186529), q.StringDecoder.tE1kD1vbB(-1409005705 ^ -1408996259));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(-(1536875249)) ^ -1536867857), q.StringDecoder.tE1kD1vbB(-1391946383 ^ -1391923091));
                unchecked
                {
                    FormTexts.Add(q.StringDecoder.tE1kD1vbB(-2103011673 - -1531974587 ^ -571027632), q.StringDecoder.tE1kD1vbB(-(-169260964) ^ 169267912));
                }
                unchecked
                {
                    FormTexts.Add(q.StringDecoder.tE1kD1vbB(-(525581976) ^ -525589256), q.StringDecoder.tE1kD1vbB(-(-72006433) ^ 72015597));
                }
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1826026672 ^ 1826001238), q.StringDecoder.tE1kD1vbB(1261907622 >> 6 ^ 19708570));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(-(596274364)) ^ -596249344), q.StringDecoder.tE1kD1vbB(473488126 ^ 473480318));
                // Both XORs are folded at compile time, so neither literal survives into the
                // compiled code; only the combined argument does. The two literals therefore
                // cannot be found or changed separately after building.
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-618471139 ^ -618494047), q.StringDecoder.tE1kD1vbB(769030715 ^ 769006797));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(138115654 ^ 138091866), q.StringDecoder.tE1kD1vbB(unchecked(-811404927 - -1184974598) ^ 373579743));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-1621883889 ^ 581786426 ^ -1107740431), q.StringDecoder.tE1kD1vbB(301951573 << 5 ^ 1072508254));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1714443969 ^ -1988125224 ^ -279993475), q.StringDecoder.tE1kD1vbB(638094120 << 3 ^ 809775584));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(761553650 - 2051195075) ^ -1289631031), q.StringDecoder.tE1kD1vbB(240627106 ^ 240632962));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(-1978999510 + 1210888160) ^ -768088968), q.StringDecoder.tE1kD1vbB(-176059267 << 3 ^ -1408497082));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-235736382 ^ -235758832), q.StringDecoder.tE1kD1vbB(-1361941312 ^ -1361967412));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(-1882896407 + -1672498266) ^ 739545507), q.StringDecoder.tE1kD1vbB(~-688718323 ^ 688745370));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(834744009 ^ 834749511), q.StringDecoder.tE1kD1vbB(50855004 ^ 50828948));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(~-688718323 ^ 688745246), q.StringDecoder.tE1kD1vbB(unchecked(-(-1494326397)) ^ 1494349653));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-655458288 ^ -655430848), q.StringDecoder.tE1kD1vbB(-1681582116 ^ -1681556394));
                unchecked
                {
                    // The key's sum of two positives, about 0.42 billion, stays in range. The
                    // value's sum of two negatives passes int.MinValue and wraps to a positive
                    // number, and that wrap is why this Add sits in an unchecked block. Both meet
                    // positive constants and come out non-negative.
                    FormTexts.Add(q.StringDecoder.tE1kD1vbB(267282873 + 157485802 ^ 424746853), q.StringDecoder.tE1kD1vbB(-1179424211 + -1439942225 ^ 1675612126));
                }
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-1547446362 ^ -1547453508), q.StringDecoder.tE1kD1vbB(unchecked(-(473256990)) ^ -473249866));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-513145369 >> 6 ^ -8010637), q.StringDecoder.tE1kD1vbB(138115654 ^ 138090214));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1970562279 ^ 1970538581), q.StringDecoder.tE1kD1vbB(unchecked(-(-169260964)) ^ 169270088));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-513145369 >> 6 ^ -8010515), q.StringDecoder.tE1kD1vbB(unchecked(1481031353 + -2120149399) ^ -639125484));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(590435108 ^ -334067700 ^ -819480980), q.StringDecoder.tE1kD1vbB(301951573 << 5 ^ 1072506846));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-480441820 ^ -480417880), q.StringDecoder.tE1kD1vbB(2001257685 ^ 2001250589));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-384280483 ^ -384289399), q.StringDecoder.tE1kD1vbB(-2063618334 ^ -2063613716));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(-1179424211 + -1439942225) ^ 1675611590), q.StringDecoder.tE1kD1vbB(-235736382 ^ -235758444));
                unchecked
                {
                    FormTexts.Add(q.StringDecoder.tE1kD1vbB(-(473256990) ^ -473250426), q.StringDecoder.tE1kD1vbB(-301293704 + -381425173 ^ -682694659));
                }
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(368756450 >> 3 ^ 46085746), q.StringDecoder.tE1kD1vbB(-1290911907 ^ -1290907209));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(80464608 ^ 80454682), q.StringDecoder.tE1kD1vbB(-407308164 ^ -407333048));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-1361941312 ^ -1361968256), q.StringDecoder.tE1kD1vbB(~1006863667 ^ -1006863358));
                // Value trace: positive XOR negative is negative, then XOR with the negative third
                // literal is non-negative. The first two literals match an earlier three-way key,
                // and only the third differs.
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(-(1097170182)) ^ -1097142906), q.StringDecoder.tE1kD1vbB(590435108 ^ -334067700 ^ -819481442));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(1899725736 - -630254132) ^ -1765015012), q.StringDecoder.tE1kD1vbB(107471329 ^ 2002015426 ^ 1899223765));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1384818230 ^ 1384830508), q.StringDecoder.tE1kD1vbB(80464608 ^ 80460462));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(~1263060976 ^ -1263056777), q.StringDecoder.tE1kD1vbB(unchecked(-301293704 + -381425173) ^ -682690099));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(1799940252 - 291367419) ^ 1508544029), q.StringDecoder.tE1kD1vbB(102178807 ^ 102199047));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-176059267 << 3 ^ -1408494874), q.StringDecoder.tE1kD1vbB(301951573 << 5 ^ 1072511972));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1367462090 ^ 1367450014), q.StringDecoder.tE1kD1vbB(~1263060976 ^ -1263056505));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(138115654 ^ 138087392), q.StringDecoder.tE1kD1vbB(1261907622 >> 6 ^ 19705190));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(-(-1494326397)) ^ 1494347153), q.StringDecoder.tE1kD1vbB(2107136034 ^ 2107124226));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(-555537758 - -344161635) ^ -211363269), q.StringDecoder.tE1kD1vbB(886195031 ^ 886197207));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(107471329 ^ 2002015426 ^ 1899218775), q.StringDecoder.tE1kD1vbB(unchecked(-(473256990)) ^ -473245366));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-1485152368 ^ -1485165270), q.StringDecoder.tE1kD1vbB(2001257685 ^ 2001253925));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1065419940 << 5 ^ -266279030), q.StringDecoder.tE1kD1vbB(102178807 ^ 102198473));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1065419940 << 5 ^ -266278952), q.StringDecoder.tE1kD1vbB(1415024523 ^ 1415052293));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1390301532 ^ 1390289660), q.StringDecoder.tE1kD1vbB(-1547446362 ^ -1547459470));
                // The key shift was traced as non-negative. The value's negative-minus-positive
                // difference, about -2.09 billion, stays above int.MinValue, and with a negative
                // constant it becomes non-negative as well.
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-673881063 << 4 ^ 2102801012), q.StringDecoder.tE1kD1vbB(unchecked(-338792315 - 1751041388) ^ -2089820413));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(1903431640 + 1395131897) ^ -996384273), q.StringDecoder.tE1kD1vbB(-572737316 << 4 ^ -573834830));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(1099869542 + 1906971231) ^ -1288123575), q.StringDecoder.tE1kD1vbB(20027011 ^ -45226763 ^ -58980684));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(886195031 ^ 886192005), q.StringDecoder.tE1kD1vbB(-2063618334 ^ -2063606812));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-1549677808 ^ -1549681146), q.StringDecoder.tE1kD1vbB(766298353 ^ 766295487));
                unchecked
                {
                    FormTexts.Add(q.StringDecoder.tE1kD1vbB(-1179424211 + -1439942225 ^ 1675613824), q.StringDecoder.tE1kD1vbB(1519087477 - -1524264022 ^ -1251627431));
                }
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-103055935 >> 1 ^ -51524798), q.StringDecoder.tE1kD1vbB(unchecked(1899725736 - -630254132) ^ -1765009402));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(2086189940 ^ 2086194832), q.StringDecoder.tE1kD1vbB(2107136034 ^ 2107125304));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1334791235 ^ 1334786673), q.StringDecoder.tE1kD1vbB(-618471139 ^ -618489993));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1810330776 << 5 ^ 2096031102), q.StringDecoder.tE1kD1vbB(1367462090 ^ 1367451262));
                unchecked
                {
                    // -811404927 - -1184974598 equals -811404927 + 1184974598, which is positive
                    // because the added magnitude is larger, so XOR with a positive constant keeps
                    // the key non-negative. The value's mixed sum is negative and meets a negative
                    // constant.
                    FormTexts.Add(q.StringDecoder.tE1kD1vbB(-811404927 - -1184974598 ^ 373575259), q.StringDecoder.tE1kD1vbB(-1978999510 + 1210888160 ^ -768083426));
                }
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-92476199 ^ -92496901), q.StringDecoder.tE1kD1vbB(unchecked(-137019360 + -1898327523) ^ -2035325595));
                unchecked
                {
                    FormTexts.Add(q.StringDecoder.tE1kD1vbB(-(-1494326397) ^ 1494346509), q.StringDecoder.tE1kD1vbB(-(1536875249) ^ -1536863577));
                }
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(107471329 ^ 2002015426 ^ 1899217635), q.StringDecoder.tE1kD1vbB(unchecked(-(1536875249)) ^ -1536863495));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(769030715 ^ 768999973), q.StringDecoder.tE1kD1vbB(80464608 ^ 80458422));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(~1006863667 ^ -1006894404), q.StringDecoder.tE1kD1vbB(-370388556 ^ -370398958));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(2107136034 ^ 2107121906), q.StringDecoder.tE1kD1vbB(-1290911907 ^ -1290910123));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(-1179424211 + -1439942225) ^ 1675614974), q.StringDecoder.tE1kD1vbB(1826026672 ^ 1826000360));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(590435108 ^ -334067700 ^ -819486038), q.StringDecoder.tE1kD1vbB(1078490029 << 6 ^ 303862522));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-340941255 ^ -340926485), q.StringDecoder.tE1kD1vbB(unchecked(-(-169260964)) ^ 169266604));
                unchecked
                {
                    // Both sums combine one positive and one negative literal. The key's sum is
                    // negative because its negative has the larger magnitude, and the value's is
                    // positive for the opposite reason. Each meets a constant of the same sign, so
                    // both arguments are non-negative.
                    FormTexts.Add(q.StringDecoder.tE1kD1vbB(1481031353 + -2120149399 ^ -639127804), q.StringDecoder.tE1kD1vbB(-1173338027 + 2086338492 ^ 912994895));
                }
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1970562279 ^ 1970544235), q.StringDecoder.tE1kD1vbB(50855004 ^ 50824862));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(-1173338027 + 2086338492) ^ 912995051), q.StringDecoder.tE1kD1vbB(-1732173153 << 3 ^ -972481416));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(301951573 << 5 ^ 1072509330), q.StringDecoder.tE1kD1vbB(-1603629743 >> 3 ^ -200465662));
                unchecked
                {
                    // The value's 1903431640 + 1395131897, about 3.30 billion, overflows int and
                    // needs this block; it wraps to a negative number. This exact value expression
                    // appears again later for another key, so the two keys share a value argument,
                    // which Dictionary allows.
                    FormTexts.Add(q.StringDecoder.tE1kD1vbB(-338792315 - 1751041388 ^ -2089824143), q.StringDecoder.tE1kD1vbB(1903431640 + 1395131897 ^ -996399545));
                }
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1970562279 ^ 1970544455), q.StringDecoder.tE1kD1vbB(-1624486835 ^ -1624492133));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(~92743403 ^ -92757276), q.StringDecoder.tE1kD1vbB(-542864607 >> 3 ^ -67837206));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(896650702 ^ 896643558), q.StringDecoder.tE1kD1vbB(-1755728575 ^ -1755724139));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1384818230 ^ 1384831592), q.StringDecoder.tE1kD1vbB(unchecked(1903431640 + 1395131897) ^ -996382393));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-384280483 ^ -384293643), q.StringDecoder.tE1kD1vbB(unchecked(1736209910 + 1990835607) ^ -567914669));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-1253007126 ^ -1252991970), q.StringDecoder.tE1kD1vbB(-1547446362 ^ -1547457910));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(-2103011673 - -1531974587) ^ -571025628), q.StringDecoder.tE1kD1vbB(-513145369 >> 6 ^ -8006293));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-1127559149 ^ -1111617199 ^ 24427730), q.StringDecoder.tE1kD1vbB(112865589 << 1 ^ 225714082));
                unchecked
                {
                    // The value subtracts a small positive from a large one, giving about 1.99
                    // billion, which is positive and in range. The key's two negatives sum to
                    // about -0.68 billion. Each meets a constant of matching sign, so both
                    // arguments are non-negative.
                    FormTexts.Add(q.StringDecoder.tE1kD1vbB(-301293704 + -381425173 ^ -682691455), q.StringDecoder.tE1kD1vbB(2055481476 - 60918629 ^ 1994580743));
                }
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(351238485 ^ 351209337), q.StringDecoder.tE1kD1vbB(473488126 ^ 473474202));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(-(1536875249)) ^ -1536861319), q.StringDecoder.tE1kD1vbB(2086189940 ^ 2086192600));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-825697843 >> 3 ^ -103193089), q.StringDecoder.tE1kD1vbB(-1603629743 >> 3 ^ -200462508));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(2102383723 ^ 2102373247), q.StringDecoder.tE1kD1vbB(1810330776 << 5 ^ 2096032842));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1190242219 ^ 1190254811), q.StringDecoder.tE1kD1vbB(-1603629743 >> 3 ^ -200465048));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-572737316 << 4 ^ -573836696), q.StringDecoder.tE1kD1vbB(~-688718323 ^ 688747764));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-1603629743 >> 3 ^ -200462732), q.StringDecoder.tE1kD1vbB(unchecked(1799940252 - 291367419) ^ 1508540087));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1078490029 << 6 ^ 303852392), q.StringDecoder.tE1kD1vbB(-673881063 << 4 ^ 2102837710));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-1624486835 ^ -1624454109), q.StringDecoder.tE1kD1vbB(unchecked(-2103011673 - -1531974587) ^ -571069756));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(-(-72006433)) ^ 71973783), q.StringDecoder.tE1kD1vbB(138115654 ^ 138148522));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-92476199 ^ -92509147), q.StringDecoder.tE1kD1vbB(-1409005705 ^ -1408973245));
                unchecked
                {
                    // The value repeats the overflowing sum of -1882896407 and -1672498266. It
                    // wraps to a positive number, and XOR with the positive constant 739539471
                    // gives a non-negative argument that differs from the earlier uses of this
                    // sum.
                    FormTexts.Add(q.StringDecoder.tE1kD1vbB(-(-169260964) ^ 169228014), q.StringDecoder.tE1kD1vbB(-1882896407 + -1672498266 ^ 739539471));
                }
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1970562279 ^ 1970595193), q.StringDecoder.tE1kD1vbB(unchecked(-1173338027 + 2086338492) ^ 913033671));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-542864607 >> 3 ^ -67891044), q.StringDecoder.tE1kD1vbB(unchecked(-301293704 + -381425173) ^ -682751155));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(546448557 + -294591704) ^ 251889037), q.StringDecoder.tE1kD1vbB(112865589 << 1 ^ 225763578));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(-(-1494326397)) ^ 1494294189), q.StringDecoder.tE1kD1vbB(164329923 ^ 164362949));
                unchecked
                {
                    FormTexts.Add(q.StringDecoder.tE1kD1vbB(1217789448 - -864873158 ^ 2082630558), q.StringDecoder.tE1kD1vbB(1899725736 - -630254132 ^ -1764989604));
                }
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(592191197 ^ 592223573), q.StringDecoder.tE1kD1vbB(unchecked(-(-169260964)) ^ 169264396));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(-811404927 - -1184974598) ^ 373603129), q.StringDecoder.tE1kD1vbB(138115654 ^ 138103248));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(~92743403 ^ -92775710), q.StringDecoder.tE1kD1vbB(-407308164 ^ -407338070));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(102178807 ^ 102210523), q.StringDecoder.tE1kD1vbB(1810330776 << 5 ^ 2096029838));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-1485152368 ^ -1485120524), q.StringDecoder.tE1kD1vbB(834744009 ^ 834755869));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(57449470 ^ 57417572), q.StringDecoder.tE1kD1vbB(unchecked(-(-169260964)) ^ 169265800));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(240627106 ^ 240593264), q.StringDecoder.tE1kD1vbB(unchecked(-(805057894)) ^ -805062682));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(603723631 << 2 ^ -1880041292), q.StringDecoder.tE1kD1vbB(1190242219 ^ 1190255203));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1334791235 ^ 1334823171), q.StringDecoder.tE1kD1vbB(-1391946383 ^ -1391924375));
                unchecked
                {
                    // The key subtracts a small positive from a large one and stays positive. The
                    // value's double negation is positive too, and both meet positive constants.
                    // The decoded strings stay in FormTexts, so lookups after initialization read
                    // them without these calls running again.
                    FormTexts.Add(q.StringDecoder.tE1kD1vbB(2055481476 - 60918629 ^ 1994528873), q.StringDecoder.tE1kD1vbB(-(-326180897) ^ 326196805));
                }
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(-2113494886 + 1348156814) ^ -765371514), q.StringDecoder.tE1kD1vbB(138115654 ^ 138085610));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-685306186 ^ -2068419792 ^ 1402069090), q.StringDecoder.tE1kD1vbB(-370388556 ^ -370397366));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-655458288 ^ -655489524), q.StringDecoder.tE1kD1vbB(1078490029 << 6 ^ 303862794));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-1621883889 ^ 581786426 ^ -1107699353), q.StringDecoder.tE1kD1vbB(~92743403 ^ -92754474));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(50855004 ^ 50821846), q.StringDecoder.tE1kD1vbB(-1621883889 ^ 581786426 ^ -1107744205));
                // Both halves shift positive literals. The left shift was traced earlier as
                // keeping bit 31 clear, and a right shift of a positive number cannot set it, so
                // XOR with positive constants leaves both arguments non-negative.
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1214245027 << 2 ^ 561980492), q.StringDecoder.tE1kD1vbB(1958162270 >> 1 ^ 979048377));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-232033548 ^ -56706886 ^ 246762678), q.StringDecoder.tE1kD1vbB(unchecked(598809331 + -1083556435) ^ -484714242));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-1658829411 ^ -1658797389), q.StringDecoder.tE1kD1vbB(unchecked(-(-169260964)) ^ 169228034));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(1481031353 + -2120149399) ^ -639151548), q.StringDecoder.tE1kD1vbB(-850146419 ^ -850179231));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-685306186 ^ -2068419792 ^ 1402069530), q.StringDecoder.tE1kD1vbB(-1127559149 ^ -1111617199 ^ 24397462));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(-1179424211 + -1439942225) ^ 1675568178), q.StringDecoder.tE1kD1vbB(-553394129 ^ -553424885));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-1522168350 ^ -1522203232), q.StringDecoder.tE1kD1vbB(20027011 ^ -45226763 ^ -58918388));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-1290911907 ^ -1290881031), q.StringDecoder.tE1kD1vbB(-1361941312 ^ -1361910758));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(57449470 ^ 57414394), q.StringDecoder.tE1kD1vbB(592191197 ^ 592222177));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1958162270 >> 1 ^ 979050211), q.StringDecoder.tE1kD1vbB(-553394129 ^ -553424467));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-2063618334 ^ -2063652996), q.StringDecoder.tE1kD1vbB(unchecked(-(-1494326397)) ^ 1494291883));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(~1006863667 ^ -1006832854), q.StringDecoder.tE1kD1vbB(-1290911907 ^ -1290881727));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-1603629743 >> 3 ^ -200418420), q.StringDecoder.tE1kD1vbB(1163703703 ^ 1163673545));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-850146419 ^ -850181643), q.StringDecoder.tE1kD1vbB(unchecked(1584190542 + -2041780242) ^ -457623918));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(~1006863667 ^ -1006833656), q.StringDecoder.tE1kD1vbB(unchecked(1217789448 - -864873158) ^ 2082628146));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(~1006863667 ^ -1006833190), q.StringDecoder.tE1kD1vbB(unchecked(-(596274364)) ^ -596305912));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1970562279 ^ 1970597763), q.StringDecoder.tE1kD1vbB(unchecked(598809331 + -1083556435) ^ -484715716));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-1982731255 ^ -1982765123), q.StringDecoder.tE1kD1vbB(-1549677808 ^ -1549713158));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1515596595 ^ 129796115 ^ 1575626972), q.StringDecoder.tE1kD1vbB(2107136034 ^ 2107134218));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1384818230 ^ 1384786434), q.StringDecoder.tE1kD1vbB(-1253007126 ^ -1253000594));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-1549677808 ^ -1549711494), q.StringDecoder.tE1kD1vbB(unchecked(-(473256990)) ^ -473259272));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(-1173338027 + 2086338492) ^ 913032371), q.StringDecoder.tE1kD1vbB(351238485 ^ 351232599));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1214245027 << 2 ^ 561983060), q.StringDecoder.tE1kD1vbB(unchecked(761553650 - 2051195075) ^ -1289639427));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-390272926 ^ -390306446), q.StringDecoder.tE1kD1vbB(-390272926 ^ -390273934));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-1290911907 ^ -1290882533), q.StringDecoder.tE1kD1vbB(unchecked(267282873 + 157485802) ^ 424768973));
                // This value expression is repeated exactly for a later key, so both keys receive
                // the same argument for their values. Dictionary allows equal values under
                // different keys; only keys must be unique.
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(138115654 ^ 138147640), q.StringDecoder.tE1kD1vbB(-1391946383 ^ -1391948525));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-2119370360 ^ -2119404484), q.StringDecoder.tE1kD1vbB(unchecked(-(-169260964)) ^ 169228872));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1958162270 >> 1 ^ 979048871), q.StringDecoder.tE1kD1vbB(unchecked(-(-326180897)) ^ 326217247));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1714443969 ^ -1988125224 ^ -280017577), q.StringDecoder.tE1kD1vbB(107471329 ^ 2002015426 ^ 1899222067));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(138115654 ^ 138147008), q.StringDecoder.tE1kD1vbB(603723631 << 2 ^ -1880042752));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-572737316 << 4 ^ -573897980), q.StringDecoder.tE1kD1vbB(-1127559149 ^ -1111617199 ^ 24399806));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(164329923 ^ 164361957), q.StringDecoder.tE1kD1vbB(-618471139 ^ -618500543));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1138168209 >> 6 ^ 17814464), q.StringDecoder.tE1kD1vbB(102178807 ^ 102207561));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(-(-169260964)) ^ 169228410), q.StringDecoder.tE1kD1vbB(1384818230 ^ 1384789538));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(138115654 ^ 138144368), q.StringDecoder.tE1kD1vbB(unchecked(-(805057894)) ^ -805053786));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-1395676576 >> 1 ^ -697875106), q.StringDecoder.tE1kD1vbB(1078490029 << 6 ^ 303889344));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(766298353 ^ 766269525), q.StringDecoder.tE1kD1vbB(112865589 << 1 ^ 225768118));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1415024523 ^ 1414995837), q.StringDecoder.tE1kD1vbB(592191197 ^ 592220145));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-2063618334 ^ -2063646812), q.StringDecoder.tE1kD1vbB(50855004 ^ 50850970));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(-1173338027 + 2086338492) ^ 913037679), q.StringDecoder.tE1kD1vbB(57449470 ^ 57445106));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(2102383723 ^ 2102347231), q.StringDecoder.tE1kD1vbB(~-688718323 ^ 688754718));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-513145369 >> 6 ^ -8046099), q.StringDecoder.tE1kD1vbB(791952941 ^ 791968595));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(-301293704 + -381425173) ^ -682747053), q.StringDecoder.tE1kD1vbB(-1290911907 ^ -1290883787));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1190242219 ^ 1190213087), q.StringDecoder.tE1kD1vbB(unchecked(-1978999510 + 1210888160) ^ -768139360));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-1253007126 ^ -1253035428), q.StringDecoder.tE1kD1vbB(unchecked(-(1097170182)) ^ -1097153602));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-407308164 ^ -407344494), q.StringDecoder.tE1kD1vbB(unchecked(-(1097170182)) ^ -1097153674));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-825697843 >> 3 ^ -103184355), q.StringDecoder.tE1kD1vbB(unchecked(-1130630810 + -867392868) ^ -1998059682));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-685306186 ^ -2068419792 ^ 1402074670), q.StringDecoder.tE1kD1vbB(1970562279 ^ 1970599737));
                // Worked sign. 301951573 minus 2^28 leaves 33516117, which is below both 2^27 and
                // 2^26, so bit 26 is clear. << 5 moves bit 26 into bit 31, so the shifted key
                // operand is non-negative, and XOR with the positive constant keeps it that way.
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(301951573 << 5 ^ 1072553608), q.StringDecoder.tE1kD1vbB(1503303668 ^ 1503265684));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-2119370360 ^ -2119406440), q.StringDecoder.tE1kD1vbB(102178807 ^ 102206129));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-384280483 ^ -384250435), q.StringDecoder.tE1kD1vbB(-340941255 ^ -340971487));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-176059267 << 3 ^ -1408436776), q.StringDecoder.tE1kD1vbB(-1549677808 ^ -1549705866));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1810330776 << 5 ^ 2095973760), q.StringDecoder.tE1kD1vbB(-103055935 >> 1 ^ -51566504));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(1694578987 + 645036538) ^ -1955387923), q.StringDecoder.tE1kD1vbB(1866453575 ^ 1866417337));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-1127559149 ^ -1111617199 ^ 24401480), q.StringDecoder.tE1kD1vbB(-1361941312 ^ -1361904766));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(-(-1574807925)) ^ 1574780439), q.StringDecoder.tE1kD1vbB(-825697843 >> 3 ^ -103183199));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(-(-326180897)) ^ 326219679), q.StringDecoder.tE1kD1vbB(-618471139 ^ -618477869));
                unchecked
                {
                    // Both halves negate a positive literal and XOR it with a negative constant,
                    // so both arguments are non-negative.
                    FormTexts.Add(q.StringDecoder.tE1kD1vbB(-(805057894) ^ -805085844), q.StringDecoder.tE1kD1vbB(-(596274364) ^ -596309144));
                }
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-1624486835 ^ -1624452049), q.StringDecoder.tE1kD1vbB(1216118423 >> 6 ^ 18966880));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-1681582116 ^ -1681551500), q.StringDecoder.tE1kD1vbB(unchecked(761553650 - 2051195075) ^ -1289667855));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(-1173338027 + 2086338492) ^ 913035517), q.StringDecoder.tE1kD1vbB(-384280483 ^ -384253575));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(351238485 ^ 351264785), q.StringDecoder.tE1kD1vbB(unchecked(1099869542 + 1906971231) ^ -1288165697));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1515596595 ^ 129796115 ^ 1575631546), q.StringDecoder.tE1kD1vbB(-825697843 >> 3 ^ -103185685));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(638094120 << 3 ^ 809812126), q.StringDecoder.tE1kD1vbB(unchecked(470801473 + 1990329690) ^ -1833862257));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(-301293704 + -381425173) ^ -682749117), q.StringDecoder.tE1kD1vbB(-480441820 ^ -480407428));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1503303668 ^ 1503268228), q.StringDecoder.tE1kD1vbB(-1621883889 ^ 581786426 ^ -1107704429));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-825697843 >> 3 ^ -103186047), q.StringDecoder.tE1kD1vbB(1384818230 ^ 1384791238));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(766298353 ^ 766268411), q.StringDecoder.tE1kD1vbB(unchecked(-(596274364)) ^ -596310012));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(766298353 ^ 766268327), q.StringDecoder.tE1kD1vbB(-1658829411 ^ -1658822061));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(~-688718323 ^ 688757372), q.StringDecoder.tE1kD1vbB(unchecked(-(1097170182)) ^ -1097196842));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(603723631 << 2 ^ -1880045960), q.StringDecoder.tE1kD1vbB(769030715 ^ 769006379));
                // Both halves reuse shifts traced earlier as negative, -176059267 << 3 and
                // -1639008251 << 6. Each is XORed with a negative constant, so the sign bits
                // cancel and both arguments are non-negative.
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-176059267 << 3 ^ -1408436204), q.StringDecoder.tE1kD1vbB(-1639008251 << 6 ^ -1817276420));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1123279486 >> 3 ^ 140435581), q.StringDecoder.tE1kD1vbB(757968624 ^ 757932366));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1078490029 << 6 ^ 303855402), q.StringDecoder.tE1kD1vbB(unchecked(-811404927 - -1184974598) ^ 373597223));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-850146419 ^ -850176177), q.StringDecoder.tE1kD1vbB(1017330724 ^ 1017361112));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-92476199 ^ -92508125), q.StringDecoder.tE1kD1vbB(-1361941312 ^ -1361907216));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1334791235 ^ 1334825241), q.StringDecoder.tE1kD1vbB(-1732173153 << 3 ^ -972453526));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-1982731255 ^ -1982762579), q.StringDecoder.tE1kD1vbB(unchecked(-137019360 + -1898327523) ^ -2035311613));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1261907622 >> 6 ^ 19677536), q.StringDecoder.tE1kD1vbB(unchecked(-2103011673 - -1531974587) ^ -571067280));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(-(-169260964)) ^ 169224598), q.StringDecoder.tE1kD1vbB(1065419940 << 5 ^ -266335512));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1503303668 ^ 1503267188), q.StringDecoder.tE1kD1vbB(1484074736 ^ 1484107826));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(1481031353 + -2120149399) ^ -639153160), q.StringDecoder.tE1kD1vbB(-1547446362 ^ -1547482948));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(240627106 ^ 240595604), q.StringDecoder.tE1kD1vbB(-618471139 ^ -618496411));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(-137019360 + -1898327523) ^ -2035315277), q.StringDecoder.tE1kD1vbB(-1603629743 >> 3 ^ -200421788));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(2107136034 ^ 2107164608), q.StringDecoder.tE1kD1vbB(20027011 ^ -45226763 ^ -58928558));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1017330724 ^ 1017355368), q.StringDecoder.tE1kD1vbB(1714229692 ^ 1714270512));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-1732173153 << 3 ^ -972442540), q.StringDecoder.tE1kD1vbB(-673881063 << 4 ^ 2102845822));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-1361941312 ^ -1361916466), q.StringDecoder.tE1kD1vbB(1714443969 ^ -1988125224 ^ -280008105));
                unchecked
                {
                    // The value adds a positive and a smaller negative, giving about 0.25 billion,
                    // and XORs that with a positive constant. The key negates a positive literal
                    // and meets a negative one. Both arguments come out non-negative.
                    FormTexts.Add(q.StringDecoder.tE1kD1vbB(-(1536875249) ^ -1536850819), q.StringDecoder.tE1kD1vbB(546448557 + -294591704 ^ 251897441));
                }
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1065419940 << 5 ^ -266324670), q.StringDecoder.tE1kD1vbB(-685306186 ^ -2068419792 ^ 1402062724));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(301951573 << 5 ^ 1072556204), q.StringDecoder.tE1kD1vbB(unchecked(1736209910 + 1990835607) ^ -567897661));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-850146419 ^ -850171395), q.StringDecoder.tE1kD1vbB(1017330724 ^ 1017355924));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-407308164 ^ -407348558), q.StringDecoder.tE1kD1vbB(-370388556 ^ -370347356));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-1658829411 ^ -1658788177), q.StringDecoder.tE1kD1vbB(1826026672 ^ 1825986498));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1078490029 << 6 ^ 303843536), q.StringDecoder.tE1kD1vbB(766298353 ^ 766274339));
                unchecked
                {
                    // The braces of these small blocks have to stay when editing. Removing them
                    // would put any overflowing constant back in the default checked context and
                    // stop the file compiling. An expression moved out of a block needs an
                    // unchecked(...) wrapper instead.
                    FormTexts.Add(q.StringDecoder.tE1kD1vbB(-(-169260964) ^ 169219152), q.StringDecoder.tE1kD1vbB(-301293704 + -381425173 ^ -682742441));
                }
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(1694578987 + 645036538) ^ -1955391625), q.StringDecoder.tE1kD1vbB(1367462090 ^ 1367438430));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(-(1536875249)) ^ -1536851527), q.StringDecoder.tE1kD1vbB(~-688718323 ^ 688760068));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-850146419 ^ -850170215), q.StringDecoder.tE1kD1vbB(unchecked(1799940252 - 291367419) ^ 1508531191));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-1547446362 ^ -1547472174), q.StringDecoder.tE1kD1vbB(-1485152368 ^ -1485112796));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1714443969 ^ -1988125224 ^ -280006957), q.StringDecoder.tE1kD1vbB(1214245027 << 2 ^ 561972354));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(1099869542 + 1906971231) ^ -1288168971), q.StringDecoder.tE1kD1vbB(112865589 << 1 ^ 225756184));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(-137019360 + -1898327523) ^ -2035305287), q.StringDecoder.tE1kD1vbB(~1263060976 ^ -1263034681));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(-1179424211 + -1439942225) ^ 1675560198), q.StringDecoder.tE1kD1vbB(-1681582116 ^ -1681542976));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1261907622 >> 6 ^ 19692432), q.StringDecoder.tE1kD1vbB(unchecked(267282873 + 157485802) ^ 424793037));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-553394129 ^ -553433169), q.StringDecoder.tE1kD1vbB(~1006863667 ^ -1006838514));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(80464608 ^ 80440632), q.StringDecoder.tE1kD1vbB(1826026672 ^ 1826012898));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(-(1536875249)) ^ -1536848621), q.StringDecoder.tE1kD1vbB(1484074736 ^ 1484088428));
                unchecked
                {
                    // The value repeats 1899725736 - -630254132, a sum of about 2.53 billion that
                    // overflows and depends on this block. It wraps negative, and XOR with the
                    // negative constant makes the argument non-negative.
                    FormTexts.Add(q.StringDecoder.tE1kD1vbB(-(1097170182) ^ -1097192796), q.StringDecoder.tE1kD1vbB(1899725736 - -630254132 ^ -1764964994));
                }
                unchecked
                {
                    FormTexts.Add(q.StringDecoder.tE1kD1vbB(-338792315 - 1751041388 ^ -2089876513), q.StringDecoder.tE1kD1vbB(-1978999510 + 1210888160 ^ -768138238));
                }
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1214245027 << 2 ^ 561974182), q.StringDecoder.tE1kD1vbB(unchecked(-(-1574807925)) ^ 1574764571));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(470801473 + 1990329690) ^ -1833875425), q.StringDecoder.tE1kD1vbB(107471329 ^ 2002015426 ^ 1899175141));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(164329923 ^ 164352031), q.StringDecoder.tE1kD1vbB(1576631450 >> 4 ^ 98516457));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1866453575 ^ 1866430579), q.StringDecoder.tE1kD1vbB(1214245027 << 2 ^ 561973498));
                // Key and value share the operand -542864607 >> 3 and differ only in their
                // negative constants, so their arguments differ. Both are non-negative, because
                // the arithmetic shift keeps the operand negative.
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-542864607 >> 3 ^ -67879962), q.StringDecoder.tE1kD1vbB(-542864607 >> 3 ^ -67880030));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-640206263 ^ -640184153), q.StringDecoder.tE1kD1vbB(164329923 ^ 164352755));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1138168209 >> 6 ^ 17823514), q.StringDecoder.tE1kD1vbB(unchecked(-(-72006433)) ^ 71962753));
                unchecked
                {
                    FormTexts.Add(q.StringDecoder.tE1kD1vbB(1799940252 - 291367419 ^ 1508529511), q.StringDecoder.tE1kD1vbB(-338792315 - 1751041388 ^ -2089875695));
                }
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-1460172869 << 3 ^ 1203540456), q.StringDecoder.tE1kD1vbB(20027011 ^ -45226763 ^ -58925566));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1017330724 ^ 1017352380), q.StringDecoder.tE1kD1vbB(-655458288 ^ -655479606));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(849007752 ^ 848984462), q.StringDecoder.tE1kD1vbB(-1549677808 ^ -1549703590));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1970562279 ^ 1970588055), q.StringDecoder.tE1kD1vbB(-92476199 ^ -92520085));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-2063618334 ^ -2063662274), q.StringDecoder.tE1kD1vbB(unchecked(1217789448 - -864873158) ^ 2082621166));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(598809331 + -1083556435) ^ -484706658), q.StringDecoder.tE1kD1vbB(-1753100291 ^ -1753128579));
                unchecked
                {
                    // Only the key's sum, about 3.01 billion, overflows. The value's sum of a
                    // positive and a smaller negative stays in range. One block covers both: the
                    // key wraps negative against a negative constant, and the value stays positive
                    // against a positive one.
                    FormTexts.Add(q.StringDecoder.tE1kD1vbB(1099869542 + 1906971231 ^ -1288171167), q.StringDecoder.tE1kD1vbB(546448557 + -294591704 ^ 251898173));
                }
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1515596595 ^ 129796115 ^ 1575620060), q.StringDecoder.tE1kD1vbB(-235736382 ^ -235774468));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(757968624 ^ 757924284), q.StringDecoder.tE1kD1vbB(1714229692 ^ 1714273836));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(638094120 << 3 ^ 809826038), q.StringDecoder.tE1kD1vbB(-572737316 << 4 ^ -573889992));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-1753100291 ^ -1753120787), q.StringDecoder.tE1kD1vbB(unchecked(-1179424211 + -1439942225) ^ 1675563912));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-1361941312 ^ -1361912758), q.StringDecoder.tE1kD1vbB(~-688718323 ^ 688763198));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-2119370360 ^ -2119415450), q.StringDecoder.tE1kD1vbB(368756450 >> 3 ^ 46131694));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(791952941 ^ 791973727), q.StringDecoder.tE1kD1vbB(1810330776 << 5 ^ 2095981236));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-176059267 << 3 ^ -1408445946), q.StringDecoder.tE1kD1vbB(-235736382 ^ -235781904));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(955612057 ^ 955632107), q.StringDecoder.tE1kD1vbB(unchecked(598809331 + -1083556435) ^ -484709868));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-407308164 ^ -407352688), q.StringDecoder.tE1kD1vbB(766298353 ^ 766278593));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(757968624 ^ 757931450), q.StringDecoder.tE1kD1vbB(592191197 ^ 592227665));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-232033548 ^ -56706886 ^ 246774246), q.StringDecoder.tE1kD1vbB(1576631450 >> 4 ^ 98509861));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(107471329 ^ 2002015426 ^ 1899168045), q.StringDecoder.tE1kD1vbB(-1982731255 ^ -1982769063));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(240627106 ^ 240589258), q.StringDecoder.tE1kD1vbB(473488126 ^ 473460306));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-1982731255 ^ -1982768935), q.StringDecoder.tE1kD1vbB(-1732173153 << 3 ^ -972447254));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1866453575 ^ 1866426219), q.StringDecoder.tE1kD1vbB(-825697843 >> 3 ^ -103174583));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(-1130630810 + -867392868) ^ -1998052966), q.StringDecoder.tE1kD1vbB(~1263060976 ^ -1263039019));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-176059267 << 3 ^ -1408444900), q.StringDecoder.tE1kD1vbB(unchecked(-(1536875249)) ^ -1536847049));
                // The value reuses -1321574585 << 4, traced earlier with a clear sign bit. The
                // key's mixed sum is negative and meets a negative constant. Both arguments are
                // non-negative.
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(-2113494886 + 1348156814) ^ -765368242), q.StringDecoder.tE1kD1vbB(-1321574585 << 4 ^ 329597656));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(20027011 ^ -45226763 ^ -58932062), q.StringDecoder.tE1kD1vbB(603723631 << 2 ^ -1880036700));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(~-688718323 ^ 688764614), q.StringDecoder.tE1kD1vbB(-176059267 << 3 ^ -1408445282));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-1321574585 << 4 ^ 329597946), q.StringDecoder.tE1kD1vbB(unchecked(-555537758 - -344161635) ^ -211410997));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-1681582116 ^ -1681547232), q.StringDecoder.tE1kD1vbB(2107136034 ^ 2107170844));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1826026672 ^ 1825983698), q.StringDecoder.tE1kD1vbB(unchecked(-(473256990)) ^ -473296060));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(~1006863667 ^ -1006845414), q.StringDecoder.tE1kD1vbB(unchecked(-555537758 - -344161635) ^ -211414755));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-1755728575 ^ -1755771789), q.StringDecoder.tE1kD1vbB(unchecked(-137019360 + -1898327523) ^ -2035307701));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(546448557 + -294591704) ^ 251903605), q.StringDecoder.tE1kD1vbB(-1753100291 ^ -1753123297));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-618471139 ^ -618505445), q.StringDecoder.tE1kD1vbB(-390272926 ^ -390311384));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1390301532 ^ 1390340906), q.StringDecoder.tE1kD1vbB(20027011 ^ -45226763 ^ -58930994));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(240627106 ^ 240588656), q.StringDecoder.tE1kD1vbB(769030715 ^ 769048877));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-1460172869 << 3 ^ 1203537636), q.StringDecoder.tE1kD1vbB(1970562279 ^ 1970593689));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1576631450 >> 4 ^ 98511963), q.StringDecoder.tE1kD1vbB(unchecked(-1179424211 + -1439942225) ^ 1675565066));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(1899725736 - -630254132) ^ -1764961826), q.StringDecoder.tE1kD1vbB(-1624486835 ^ -1624444919));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-1409005705 ^ -1408959727), q.StringDecoder.tE1kD1vbB(unchecked(-2103011673 - -1531974587) ^ -571074872));
                unchecked
                {
                    // The key's sum of about 2.46 billion overflows and wraps negative. The
                    // value's a - -b is -555537758 + 344161635, which is negative and in range.
                    // Both meet negative constants, so both arguments are non-negative.
                    FormTexts.Add(q.StringDecoder.tE1kD1vbB(470801473 + 1990329690 ^ -1833870013), q.StringDecoder.tE1kD1vbB(-555537758 - -344161635 ^ -211413729));
                }
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1367462090 ^ 1367436792), q.StringDecoder.tE1kD1vbB(unchecked(-1978999510 + 1210888160) ^ -768135044));
                unchecked
                {
                    FormTexts.Add(q.StringDecoder.tE1kD1vbB(-(-326180897) ^ 326213031), q.StringDecoder.tE1kD1vbB(-1173338027 + 2086338492 ^ 913044953));
                }
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-1460172869 << 3 ^ 1203535886), q.StringDecoder.tE1kD1vbB(unchecked(1903431640 + 1395131897) ^ -996365365));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1017330724 ^ 1017348628), q.StringDecoder.tE1kD1vbB(164329923 ^ 164349873));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-390272926 ^ -390310176), q.StringDecoder.tE1kD1vbB(unchecked(1694578987 + 645036538) ^ -1955394077));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(896650702 ^ 896627494), q.StringDecoder.tE1kD1vbB(473488126 ^ 473458132));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(592191197 ^ 592224665), q.StringDecoder.tE1kD1vbB(1190242219 ^ 1190205475));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(2102383723 ^ 2102356991), q.StringDecoder.tE1kD1vbB(1866453575 ^ 1866427793));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(-1179424211 + -1439942225) ^ 1675566140), q.StringDecoder.tE1kD1vbB(-1603629743 >> 3 ^ -200437362));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-618471139 ^ -618520229), q.StringDecoder.tE1kD1vbB(-655458288 ^ -655474536));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-572737316 << 4 ^ -573878926), q.StringDecoder.tE1kD1vbB(-1253007126 ^ -1253023716));
                // Here the overflowing sum is wrapped by an unchecked expression rather than a
                // block, which has the same effect on that sum. It wraps to a positive number, and
                // XOR with the positive constant keeps the key argument non-negative.
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(-1882896407 + -1672498266) ^ 739523205), q.StringDecoder.tE1kD1vbB(2086189940 ^ 2086173240));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(20027011 ^ -45226763 ^ -58936530), q.StringDecoder.tE1kD1vbB(1163703703 ^ 1163686923));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-1395676576 >> 1 ^ -697887606), q.StringDecoder.tE1kD1vbB(unchecked(-2113494886 + 1348156814) ^ -765386796));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(-(-326180897)) ^ 326230585), q.StringDecoder.tE1kD1vbB(1216118423 >> 6 ^ 18953126));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1714443969 ^ -1988125224 ^ -280032915), q.StringDecoder.tE1kD1vbB(896650702 ^ 896601976));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(1799940252 - 291367419) ^ 1508523109), q.StringDecoder.tE1kD1vbB(1714443969 ^ -1988125224 ^ -280033263));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-640206263 ^ -640157337), q.StringDecoder.tE1kD1vbB(unchecked(-(1536875249)) ^ -1536825729));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1714229692 ^ 1714278964), q.StringDecoder.tE1kD1vbB(-2119370360 ^ -2119419324));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-685306186 ^ -2068419792 ^ 1402054262), q.StringDecoder.tE1kD1vbB(1384818230 ^ 1384800772));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-103055935 >> 1 ^ -51545424), q.StringDecoder.tE1kD1vbB(603723631 << 2 ^ -1880057560));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-1753100291 ^ -1753150659), q.StringDecoder.tE1kD1vbB(1138168209 >> 6 ^ 17799492));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(1519087477 - -1524264022) ^ -1251664145), q.StringDecoder.tE1kD1vbB(-390272926 ^ -390320886));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-673881063 << 4 ^ 2102821918), q.StringDecoder.tE1kD1vbB(unchecked(546448557 + -294591704) ^ 251904517));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1334791235 ^ 1334806957), q.StringDecoder.tE1kD1vbB(50855004 ^ 50805358));
                unchecked
                {
                    FormTexts.Add(q.StringDecoder.tE1kD1vbB(-1130630810 + -867392868 ^ -1998040494), q.StringDecoder.tE1kD1vbB(-(-326180897) ^ 326231731));
                }
                unchecked
                {
                    // The value subtracts a larger positive from a smaller one, giving about -1.29
                    // billion, which is negative but in range. The key's sum overflows and wraps
                    // negative. Both meet negative constants.
                    FormTexts.Add(q.StringDecoder.tE1kD1vbB(1899725736 - -630254132 ^ -1764971654), q.StringDecoder.tE1kD1vbB(761553650 - 2051195075 ^ -1289657147));
                }
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-1549677808 ^ -1549726694), q.StringDecoder.tE1kD1vbB(592191197 ^ 592238993));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-572737316 << 4 ^ -573879640), q.StringDecoder.tE1kD1vbB(1367462090 ^ 1367414630));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(-(525581976)) ^ -525564240), q.StringDecoder.tE1kD1vbB(757968624 ^ 757950186));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(638094120 << 3 ^ 809799940), q.StringDecoder.tE1kD1vbB(unchecked(-(-169260964)) ^ 169246508));
                unchecked
                {
                    FormTexts.Add(q.StringDecoder.tE1kD1vbB(1099869542 + 1906971231 ^ -1288145045), q.StringDecoder.tE1kD1vbB(1217789448 - -864873158 ^ 2082611262));
                }
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(757968624 ^ 757950432), q.StringDecoder.tE1kD1vbB(-1391946383 ^ -1391969383));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(1481031353 + -2120149399) ^ -639165322), q.StringDecoder.tE1kD1vbB(-1603629743 >> 3 ^ -200409452));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-480441820 ^ -480394318), q.StringDecoder.tE1kD1vbB(1515596595 ^ 129796115 ^ 1575643898));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(2086189940 ^ 2086171276), q.StringDecoder.tE1kD1vbB(-1658829411 ^ -1658810457));
                // This value expression matches one given earlier inside an unchecked block,
                // written here with an unchecked(...) wrapper instead. Both fold to the same
                // constant, so the two keys share a value argument.
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(2001257685 ^ 2001211021), q.StringDecoder.tE1kD1vbB(unchecked(1903431640 + 1395131897) ^ -996399545));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-480494090 ^ -480446614), q.StringDecoder.tE1kD1vbB(unchecked(-555537758 - -344161635) ^ -211393829));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(240627106 ^ 240609096), q.StringDecoder.tE1kD1vbB(unchecked(-(-169260964)) ^ 169275426));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-1658829411 ^ -1658810701), q.StringDecoder.tE1kD1vbB(-1409005705 ^ -1408988153));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1810330776 << 5 ^ 2095995006), q.StringDecoder.tE1kD1vbB(638094120 << 3 ^ 809800322));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-1391946383 ^ -1391960445), q.StringDecoder.tE1kD1vbB(1970562279 ^ 1970579667));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-100347620 << 5 ^ 1083895772), q.StringDecoder.tE1kD1vbB(784771252 ^ 784753684));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(470801473 + 1990329690) ^ -1833882289), q.StringDecoder.tE1kD1vbB(1138168209 >> 6 ^ 17797456));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(-555537758 - -344161635) ^ -211393209), q.StringDecoder.tE1kD1vbB(-340941255 ^ -340956225));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1390301532 ^ 1390320888), q.StringDecoder.tE1kD1vbB(-2063618334 ^ -2063637756));
                unchecked
                {
                    FormTexts.Add(q.StringDecoder.tE1kD1vbB(-555537758 - -344161635 ^ -211393011), q.StringDecoder.tE1kD1vbB(267282873 + 157485802 ^ 424786671));
                }
                unchecked
                {
                    FormTexts.Add(q.StringDecoder.tE1kD1vbB(1481031353 + -2120149399 ^ -639165630), q.StringDecoder.tE1kD1vbB(470801473 + 1990329690 ^ -1833881799));
                }
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-1547446362 ^ -1547495138), q.StringDecoder.tE1kD1vbB(-235736382 ^ -235742222));
                unchecked
                {
                    // The value adds 1519087477 and 1524264022, about 3.04 billion, which exceeds
                    // int.MaxValue and wraps to a negative number inside this block. XOR with the
                    // negative constant clears the sign bit.
                    FormTexts.Add(q.StringDecoder.tE1kD1vbB(-(596274364) ^ -596288072), q.StringDecoder.tE1kD1vbB(1519087477 - -1524264022 ^ -1251666699));
                }
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-1395676576 >> 1 ^ -697886112), q.StringDecoder.tE1kD1vbB(-92476199 ^ -92527795));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-235736382 ^ -235782800), q.StringDecoder.tE1kD1vbB(-100347620 << 5 ^ 1083894900));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(-1882896407 + -1672498266) ^ 739519387), q.StringDecoder.tE1kD1vbB(-825697843 >> 3 ^ -103167135));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-407308164 ^ -407361532), q.StringDecoder.tE1kD1vbB(-1485152368 ^ -1485140182));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(240627106 ^ 240614776), q.StringDecoder.tE1kD1vbB(unchecked(-1173338027 + 2086338492) ^ 913021199));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-1549677808 ^ -1549723096), q.StringDecoder.tE1kD1vbB(unchecked(-(-1574807925)) ^ 1574795279));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-1603629743 >> 3 ^ -200441818), q.StringDecoder.tE1kD1vbB(638094120 << 3 ^ 809785308));
                unchecked
                {
                    // The key's sum of two negatives overflows below int.MinValue and wraps
                    // positive, meeting a positive constant. The value's two negatives sum to
                    // about -2.04 billion, just inside the range, and meet a negative constant. In
                    // each case the sign of the sum decides which constant sign clears bit 31.
                    FormTexts.Add(q.StringDecoder.tE1kD1vbB(-1179424211 + -1439942225 ^ 1675588108), q.StringDecoder.tE1kD1vbB(-137019360 + -1898327523 ^ -2035302353));
                }
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(-(-169260964)) ^ 169239998), q.StringDecoder.tE1kD1vbB(1503303668 ^ 1503303906));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(112865589 << 1 ^ 225751092), q.StringDecoder.tE1kD1vbB(1810330776 << 5 ^ 2096012378));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1163703703 ^ 1163683639), q.StringDecoder.tE1kD1vbB(784771252 ^ 784759378));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(~92743403 ^ -92795932), q.StringDecoder.tE1kD1vbB(1576631450 >> 4 ^ 98518269));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-340941255 ^ -340953849), q.StringDecoder.tE1kD1vbB(-1522168350 ^ -1522180506));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-1982731255 ^ -1982775391), q.StringDecoder.tE1kD1vbB(-480494090 ^ -480448998));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-1753100291 ^ -1753146381), q.StringDecoder.tE1kD1vbB(unchecked(-338792315 - 1751041388) ^ -2089844915));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(834744009 ^ 834796219), q.StringDecoder.tE1kD1vbB(896650702 ^ 896604536));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(784771252 ^ 784759928), q.StringDecoder.tE1kD1vbB(-1624486835 ^ -1624467105));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(-1173338027 + 2086338492) ^ 913022247), q.StringDecoder.tE1kD1vbB(2001257685 ^ 2001211823));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(784771252 ^ 784760102), q.StringDecoder.tE1kD1vbB(unchecked(-1882896407 + -1672498266) ^ 739520087));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-407308164 ^ -407360112), q.StringDecoder.tE1kD1vbB(-480494090 ^ -480449594));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(~1263060976 ^ -1263014305), q.StringDecoder.tE1kD1vbB(-103055935 >> 1 ^ -51550090));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(766298353 ^ 766254687), q.StringDecoder.tE1kD1vbB(-685306186 ^ -2068419792 ^ 1402057588));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-1395676576 >> 1 ^ -697892318), q.StringDecoder.tE1kD1vbB(955612057 ^ 955624641));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-825697843 >> 3 ^ -103166903), q.StringDecoder.tE1kD1vbB(757968624 ^ 757954884));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-1361941312 ^ -1361921260), q.StringDecoder.tE1kD1vbB(unchecked(-1130630810 + -867392868) ^ -1998042088));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(351238485 ^ 351248737), q.StringDecoder.tE1kD1vbB(-1982731255 ^ -1982778255));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-1753100291 ^ -1753147547), q.StringDecoder.tE1kD1vbB(-480441820 ^ -480390406));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(784771252 ^ 784756806), q.StringDecoder.tE1kD1vbB(80464608 ^ 80417750));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-370388556 ^ -370374404), q.StringDecoder.tE1kD1vbB(757968624 ^ 757954430));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1866453575 ^ 1866402789), q.StringDecoder.tE1kD1vbB(-640206263 ^ -640162897));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(1217789448 - -864873158) ^ 2082615606), q.StringDecoder.tE1kD1vbB(-618471139 ^ -618513629));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(592191197 ^ 592233615), q.StringDecoder.tE1kD1vbB(1367462090 ^ 1367411292));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(-(473256990)) ^ -473271990), q.StringDecoder.tE1kD1vbB(-480441820 ^ -480390966));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(107471329 ^ 2002015426 ^ 1899195937), q.StringDecoder.tE1kD1vbB(896650702 ^ 896603784));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(1481031353 + -2120149399) ^ -639168902), q.StringDecoder.tE1kD1vbB(849007752 ^ 848957206));
                // Pairs at this point are added in every mode, because the shared part of the try
                // runs before and after the mode branch whatever the flags say. Only the pairs
                // inside the branch depend on the mode.
                unchecked
                {
                    FormTexts.Add(q.StringDecoder.tE1kD1vbB(-(-1494326397) ^ 1494304719), q.StringDecoder.tE1kD1vbB(-(1097170182) ^ -1097180916));
                }
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(-(473256990)) ^ -473270294), q.StringDecoder.tE1kD1vbB(886195031 ^ 886218521));
                unchecked
                {
                    FormTexts.Add(q.StringDecoder.tE1kD1vbB(-(805057894) ^ -805103880), q.StringDecoder.tE1kD1vbB(-1978999510 + 1210888160 ^ -768126548));
                }
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(-(-72006433)) ^ 71985049), q.StringDecoder.tE1kD1vbB(1810330776 << 5 ^ 2095992830));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(-(805057894)) ^ -805103736), q.StringDecoder.tE1kD1vbB(592191197 ^ 592233355));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1123279486 >> 3 ^ 140419367), q.StringDecoder.tE1kD1vbB(unchecked(-1130630810 + -867392868) ^ -1998042708));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-1522168350 ^ -1522184160), q.StringDecoder.tE1kD1vbB(-370388556 ^ -370372686));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(267282873 + 157485802) ^ 424782523), q.StringDecoder.tE1kD1vbB(1214245027 << 2 ^ 562003154));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(-(-169260964)) ^ 169241046), q.StringDecoder.tE1kD1vbB(1810330776 << 5 ^ 2095992246));
                unchecked
                {
                    // The key's two negatives sum to about -2.0 billion, which stays above
                    // int.MinValue, so the sum is negative without wrapping. Both halves XOR a
                    // negative with a negative.
                    FormTexts.Add(q.StringDecoder.tE1kD1vbB(-1130630810 + -867392868 ^ -1998042422), q.StringDecoder.tE1kD1vbB(-(805057894) ^ -805104236));
                }
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-340941255 ^ -340952805), q.StringDecoder.tE1kD1vbB(1714229692 ^ 1714278106));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-553394129 ^ -553435305), q.StringDecoder.tE1kD1vbB(-103055935 >> 1 ^ -51551906));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(-(-169260964)) ^ 169240682), q.StringDecoder.tE1kD1vbB(-618471139 ^ -618528497));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(1799940252 - 291367419) ^ 1508515519), q.StringDecoder.tE1kD1vbB(-1732173153 << 3 ^ -972426084));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-1522168350 ^ -1522176620), q.StringDecoder.tE1kD1vbB(886195031 ^ 886219757));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(1481031353 + -2120149399) ^ -639158806), q.StringDecoder.tE1kD1vbB(~92743403 ^ -92784614));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-1982731255 ^ -1982788311), q.StringDecoder.tE1kD1vbB(1334791235 ^ 1334816039));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-1624486835 ^ -1624462019), q.StringDecoder.tE1kD1vbB(unchecked(-(596274364)) ^ -596292358));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-553394129 ^ -553451111), q.StringDecoder.tE1kD1vbB(-232033548 ^ -56706886 ^ 246753884));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1065419940 << 5 ^ -266308230), q.StringDecoder.tE1kD1vbB(-572737316 << 4 ^ -573870208));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1415024523 ^ 1415015895), q.StringDecoder.tE1kD1vbB(1334791235 ^ 1334816483));
                unchecked
                {
                    // Both sums mix signs with the positive literal larger, so each is positive
                    // and meets a positive constant. Neither argument has bit 31 set.
                    FormTexts.Add(q.StringDecoder.tE1kD1vbB(-1173338027 + 2086338492 ^ 913025701), q.StringDecoder.tE1kD1vbB(546448557 + -294591704 ^ 251913519));
                }
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1367462090 ^ 1367421914), q.StringDecoder.tE1kD1vbB(unchecked(-(473256990)) ^ -473282378));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(-1130630810 + -867392868) ^ -1998031004), q.StringDecoder.tE1kD1vbB(-1624486835 ^ -1624461343));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-825697843 >> 3 ^ -103155463), q.StringDecoder.tE1kD1vbB(~92743403 ^ -92783344));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(351238485 ^ 351247687), q.StringDecoder.tE1kD1vbB(301951573 << 5 ^ 1072541432));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(791952941 ^ 791992921), q.StringDecoder.tE1kD1vbB(1826026672 ^ 1825968136));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(1736209910 + 1990835607) ^ -567879841), q.StringDecoder.tE1kD1vbB(1214245027 << 2 ^ 561989524));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(791952941 ^ 791993191), q.StringDecoder.tE1kD1vbB(-1549677808 ^ -1549717858));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1810330776 << 5 ^ 2096002740), q.StringDecoder.tE1kD1vbB(1367462090 ^ 1367457026));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(-(-1494326397)) ^ 1494317447), q.StringDecoder.tE1kD1vbB(1334791235 ^ 1334815357));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-390272926 ^ -390328790), q.StringDecoder.tE1kD1vbB(1017330724 ^ 1017371306));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-1547446362 ^ -1547488964), q.StringDecoder.tE1kD1vbB(-103055935 >> 1 ^ -51554242));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(351238485 ^ 351248319), q.StringDecoder.tE1kD1vbB(1216118423 >> 6 ^ 18945738));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(2086189940 ^ 2086165566), q.StringDecoder.tE1kD1vbB(1138168209 >> 6 ^ 17808328));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(2102383723 ^ 2102342603), q.StringDecoder.tE1kD1vbB(1515596595 ^ 129796115 ^ 1575634118));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(2102383723 ^ 2102344831), q.StringDecoder.tE1kD1vbB(-685306186 ^ -2068419792 ^ 1402047966));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-480441820 ^ -480386394), q.StringDecoder.tE1kD1vbB(-103055935 >> 1 ^ -51554776));
                unchecked
                {
                    FormTexts.Add(q.StringDecoder.tE1kD1vbB(546448557 + -294591704 ^ 251916043), q.StringDecoder.tE1kD1vbB(-(-169260964) ^ 169238150));
                }
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-92476199 ^ -92535395), q.StringDecoder.tE1kD1vbB(-1658829411 ^ -1658803177));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-1522168350 ^ -1522178946), q.StringDecoder.tE1kD1vbB(-655458288 ^ -655463952));
                unchecked
                {
                    // The value subtracts 60918629 from 2055481476, which gives a positive result.
                    // The key double-negates a literal. Both meet positive constants.
                    FormTexts.Add(q.StringDecoder.tE1kD1vbB(-(-1574807925) ^ 1574781057), q.StringDecoder.tE1kD1vbB(2055481476 - 60918629 ^ 1994553125));
                }
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(~-688718323 ^ 688778174), q.StringDecoder.tE1kD1vbB(1384818230 ^ 1384795302));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(784771252 ^ 784744976), q.StringDecoder.tE1kD1vbB(896650702 ^ 896608036));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(598809331 + -1083556435) ^ -484724138), q.StringDecoder.tE1kD1vbB(-1409005705 ^ -1408979891));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-618471139 ^ -618526121), q.StringDecoder.tE1kD1vbB(1415024523 ^ 1415013403));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(1694578987 + 645036538) ^ -1955374969), q.StringDecoder.tE1kD1vbB(351238485 ^ 351244979));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-384280483 ^ -384257113), q.StringDecoder.tE1kD1vbB(1017330724 ^ 1017368676));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(368756450 >> 3 ^ 46118032), q.StringDecoder.tE1kD1vbB(-340941255 ^ -340964695));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-100347620 << 5 ^ 1083887386), q.StringDecoder.tE1kD1vbB(unchecked(-(805057894)) ^ -805099910));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-825697843 >> 3 ^ -103156175), q.StringDecoder.tE1kD1vbB(unchecked(-1882896407 + -1672498266) ^ 739514051));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(-(1536875249)) ^ -1536833435), q.StringDecoder.tE1kD1vbB(-1395676576 >> 1 ^ -697878400));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(592191197 ^ 592245515), q.StringDecoder.tE1kD1vbB(-1621883889 ^ 581786426 ^ -1107709649));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-1321574585 << 4 ^ 329587274), q.StringDecoder.tE1kD1vbB(-513145369 >> 6 ^ -8042857));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-1253007126 ^ -1253028228), q.StringDecoder.tE1kD1vbB(2001257685 ^ 2001218063));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(1217789448 - -864873158) ^ 2082604604), q.StringDecoder.tE1kD1vbB(1958162270 >> 1 ^ 979073175));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-1290911907 ^ -1290874863), q.StringDecoder.tE1kD1vbB(unchecked(-1978999510 + 1210888160) ^ -768122214));
                unchecked
                {
                    // -811404927 - -1184974598 adds the magnitude of the second literal, giving a
                    // positive result near 0.37 billion, so XOR with the positive constant keeps
                    // the key non-negative. The value negates a positive literal against a
                    // negative constant.
                    FormTexts.Add(q.StringDecoder.tE1kD1vbB(-811404927 - -1184974598 ^ 373610273), q.StringDecoder.tE1kD1vbB(-(805057894) ^ -805108522));
                }
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1216118423 >> 6 ^ 18947606), q.StringDecoder.tE1kD1vbB(1503303668 ^ 1503287638));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-1391946383 ^ -1391958719), q.StringDecoder.tE1kD1vbB(769030715 ^ 769034829));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-370388556 ^ -370368232), q.StringDecoder.tE1kD1vbB(240627106 ^ 240606546));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-553394129 ^ -553447167), q.StringDecoder.tE1kD1vbB(2107136034 ^ 2107156822));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1415024523 ^ 1415020059), q.StringDecoder.tE1kD1vbB(1810330776 << 5 ^ 2095997652));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(1799940252 - 291367419) ^ 1508511575), q.StringDecoder.tE1kD1vbB(-92476199 ^ -92528923));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(-(-1494326397)) ^ 1494314537), q.StringDecoder.tE1kD1vbB(834744009 ^ 834788433));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1123279486 >> 3 ^ 140414689), q.StringDecoder.tE1kD1vbB(-407308164 ^ -407369080));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1714229692 ^ 1714283184), q.StringDecoder.tE1kD1vbB(849007752 ^ 849011718));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(598809331 + -1083556435) ^ -484725776), q.StringDecoder.tE1kD1vbB(-232033548 ^ -56706886 ^ 246757848));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(590435108 ^ -334067700 ^ -819517288), q.StringDecoder.tE1kD1vbB(-176059267 << 3 ^ -1408478498));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-1547446362 ^ -1547492270), q.StringDecoder.tE1kD1vbB(unchecked(-(473256990)) ^ -473276456));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-176059267 << 3 ^ -1408460872), q.StringDecoder.tE1kD1vbB(unchecked(1903431640 + 1395131897) ^ -996351675));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(791952941 ^ 791988867), q.StringDecoder.tE1kD1vbB(955612057 ^ 955617133));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-2063618334 ^ -2063639566), q.StringDecoder.tE1kD1vbB(301951573 << 5 ^ 1072545780));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-1485152368 ^ -1485133058), q.StringDecoder.tE1kD1vbB(590435108 ^ -334067700 ^ -819466754));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-1395676576 >> 1 ^ -697884540), q.StringDecoder.tE1kD1vbB(unchecked(1899725736 - -630254132) ^ -1764976604));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1190242219 ^ 1190220209), q.StringDecoder.tE1kD1vbB(~-688718323 ^ 688781202));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1970562279 ^ 1970573921), q.StringDecoder.tE1kD1vbB(unchecked(-2113494886 + 1348156814) ^ -765384478));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(766298353 ^ 766262801), q.StringDecoder.tE1kD1vbB(~1006863667 ^ -1006858774));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1866453575 ^ 1866409243), q.StringDecoder.tE1kD1vbB(-1522168350 ^ -1522173374));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-1485152368 ^ -1485133754), q.StringDecoder.tE1kD1vbB(1163703703 ^ 1163677067));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(-338792315 - 1751041388) ^ -2089856161), q.StringDecoder.tE1kD1vbB(1958162270 >> 1 ^ 979070757));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(-(-326180897)) ^ 326228117), q.StringDecoder.tE1kD1vbB(592191197 ^ 592242215));
                unchecked
                {
                    // The value's 470801473 + 1990329690 overflows and wraps negative, which is
                    // why this Add sits in an unchecked block. The key's mixed sum is negative.
                    // Both constants are negative, so both arguments are non-negative.
                    FormTexts.Add(q.StringDecoder.tE1kD1vbB(598809331 + -1083556435 ^ -484728442), q.StringDecoder.tE1kD1vbB(470801473 + 1990329690 ^ -1833887503));
                }
                unchecked
                {
                    // The key's -338792315 - 1751041388 is about -2.09 billion, inside the range.
                    // The value's mixed sum is negative. Both meet negative constants.
                    FormTexts.Add(q.StringDecoder.tE1kD1vbB(-338792315 - 1751041388 ^ -2089856369), q.StringDecoder.tE1kD1vbB(1584190542 + -2041780242 ^ -457620000));
                }
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(791952941 ^ 791987251), q.StringDecoder.tE1kD1vbB(592191197 ^ 592241855));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-390272926 ^ -390327610), q.StringDecoder.tE1kD1vbB(-1621883889 ^ 581786426 ^ -1107712545));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1384818230 ^ 1384799514), q.StringDecoder.tE1kD1vbB(1958162270 >> 1 ^ 979070175));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1714443969 ^ -1988125224 ^ -280022869), q.StringDecoder.tE1kD1vbB(-407308164 ^ -407370876));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(~1263060976 ^ -1263025121), q.StringDecoder.tE1kD1vbB(unchecked(-2113494886 + 1348156814) ^ -765386116));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(-(-169260964)) ^ 169233356), q.StringDecoder.tE1kD1vbB(834744009 ^ 834785895));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-1361941312 ^ -1361932278), q.StringDecoder.tE1kD1vbB(791952941 ^ 791986979));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(~-688718323 ^ 688782554), q.StringDecoder.tE1kD1vbB(1214245027 << 2 ^ 561995746));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1163703703 ^ 1163675673), q.StringDecoder.tE1kD1vbB(766298353 ^ 766260515));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(-811404927 - -1184974598) ^ 373605743), q.StringDecoder.tE1kD1vbB(-1603629743 >> 3 ^ -200429692));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(1481031353 + -2120149399) ^ -639161490), q.StringDecoder.tE1kD1vbB(-1485152368 ^ -1485135616));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(~92743403 ^ -92788802), q.StringDecoder.tE1kD1vbB(1261907622 >> 6 ^ 19671964));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(107471329 ^ 2002015426 ^ 1899187155), q.StringDecoder.tE1kD1vbB(1017330724 ^ 1017367428));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(80464608 ^ 80426452), q.StringDecoder.tE1kD1vbB(-235736382 ^ -235795746));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(-2113494886 + 1348156814) ^ -765386414), q.StringDecoder.tE1kD1vbB(1970562279 ^ 1970576493));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-390272926 ^ -390326308), q.StringDecoder.tE1kD1vbB(-103055935 >> 1 ^ -51558886));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1214245027 << 2 ^ 561947272), q.StringDecoder.tE1kD1vbB(2086189940 ^ 2086158878));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-100347620 << 5 ^ 1083909064), q.StringDecoder.tE1kD1vbB(-2063618334 ^ -2063640770));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(-555537758 - -344161635) ^ -211310453), q.StringDecoder.tE1kD1vbB(1415024523 ^ 1415017961));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(107471329 ^ 2002015426 ^ 1899148785), q.StringDecoder.tE1kD1vbB(unchecked(1099869542 + 1906971231) ^ -1288157905));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(138115654 ^ 138050398), q.StringDecoder.tE1kD1vbB(1078490029 << 6 ^ 303829040));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(-(-326180897)) ^ 326115709), q.StringDecoder.tE1kD1vbB(-1361941312 ^ -1361875614));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-1409005705 ^ -1408940343), q.StringDecoder.tE1kD1vbB(-480441820 ^ -480507866));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-103055935 >> 1 ^ -51593986), q.StringDecoder.tE1kD1vbB(20027011 ^ -45226763 ^ -58888174));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-1603629743 >> 3 ^ -200518868), q.StringDecoder.tE1kD1vbB(784771252 ^ 784837246));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(138115654 ^ 138049696), q.StringDecoder.tE1kD1vbB(unchecked(-(596274364)) ^ -596340632));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1415024523 ^ 1414958301), q.StringDecoder.tE1kD1vbB(1866453575 ^ 1866387933));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-1395676576 >> 1 ^ -697903476), q.StringDecoder.tE1kD1vbB(102178807 ^ 102112245));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(~1006863667 ^ -1006797064), q.StringDecoder.tE1kD1vbB(-480441820 ^ -480506276));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1866453575 ^ 1866389221), q.StringDecoder.tE1kD1vbB(-1409005705 ^ -1408941153));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1714229692 ^ 1714164896), q.StringDecoder.tE1kD1vbB(1017330724 ^ 1017264452));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(598809331 + -1083556435) ^ -484811478), q.StringDecoder.tE1kD1vbB(-1755728575 ^ -1755795311));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(368756450 >> 3 ^ 46030082), q.StringDecoder.tE1kD1vbB(-513145369 >> 6 ^ -8081867));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-1982731255 ^ -1982797249), q.StringDecoder.tE1kD1vbB(-1603629743 >> 3 ^ -200517674));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(107471329 ^ 2002015426 ^ 1899148223), q.StringDecoder.tE1kD1vbB(-1391946383 ^ -1391881327));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1515596595 ^ 129796115 ^ 1575724508), q.StringDecoder.tE1kD1vbB(-407308164 ^ -407240898));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-1321574585 << 4 ^ 329577260), q.StringDecoder.tE1kD1vbB(2107136034 ^ 2107203458));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-1485152368 ^ -1485088724), q.StringDecoder.tE1kD1vbB(1515596595 ^ 129796115 ^ 1575725858));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-1624486835 ^ -1624423315), q.StringDecoder.tE1kD1vbB(-1321574585 << 4 ^ 329579540));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(-301293704 + -381425173) ^ -682655459), q.StringDecoder.tE1kD1vbB(849007752 ^ 849075276));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(769030715 ^ 769094359), q.StringDecoder.tE1kD1vbB(-640206263 ^ -640273543));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-1621883889 ^ 581786426 ^ -1107798431), q.StringDecoder.tE1kD1vbB(896650702 ^ 896582740));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(766298353 ^ 766361947), q.StringDecoder.tE1kD1vbB(-542864607 >> 3 ^ -67790710));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-1624486835 ^ -1624422835), q.StringDecoder.tE1kD1vbB(-1732173153 << 3 ^ -972548774));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(-(596274364)) ^ -596338430), q.StringDecoder.tE1kD1vbB(-1361941312 ^ -1361875262));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(1736209910 + 1990835607) ^ -567854841), q.StringDecoder.tE1kD1vbB(1163703703 ^ 1163769843));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(757968624 ^ 757900320), q.StringDecoder.tE1kD1vbB(unchecked(-(525581976)) ^ -525515870));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(164329923 ^ 164262615), q.StringDecoder.tE1kD1vbB(unchecked(1481031353 + -2120149399) ^ -639183346));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-673881063 << 4 ^ 2102872778), q.StringDecoder.tE1kD1vbB(-1624486835 ^ -1624420393));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-1290911907 ^ -1290849085), q.StringDecoder.tE1kD1vbB(1214245027 << 2 ^ 561948302));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(164329923 ^ 164262439), q.StringDecoder.tE1kD1vbB(1190242219 ^ 1190175699));
                // Value trace: the positive first literal XOR the negative second is negative, and
                // XOR with the negative third is non-negative. The key's two negatives stay inside
                // the int range and meet a negative constant.
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(-1130630810 + -867392868) ^ -1997957078), q.StringDecoder.tE1kD1vbB(20027011 ^ -45226763 ^ -58886498));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1484074736 ^ 1484006046), q.StringDecoder.tE1kD1vbB(1810330776 << 5 ^ 2096076384));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(598809331 + -1083556435) ^ -484813806), q.StringDecoder.tE1kD1vbB(592191197 ^ 592253477));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(-555537758 - -344161635) ^ -211311315), q.StringDecoder.tE1kD1vbB(834744009 ^ 834675621));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-100347620 << 5 ^ 1083911688), q.StringDecoder.tE1kD1vbB(638094120 << 3 ^ 809803220));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(1519087477 - -1524264022) ^ -1251682811), q.StringDecoder.tE1kD1vbB(-1395676576 >> 1 ^ -697902302));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(-1882896407 + -1672498266) ^ 739636683), q.StringDecoder.tE1kD1vbB(-1755728575 ^ -1755792437));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(-(473256990)) ^ -473193148), q.StringDecoder.tE1kD1vbB(1190242219 ^ 1190177089));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-1409005705 ^ -1408939917), q.StringDecoder.tE1kD1vbB(unchecked(-1978999510 + 1210888160) ^ -768097698));
                unchecked
                {
                    // The key adds a negative and a smaller positive, which gives a negative
                    // result, against a negative constant. The value's double negation gives a
                    // positive operand against a positive constant.
                    FormTexts.Add(q.StringDecoder.tE1kD1vbB(-2113494886 + 1348156814 ^ -765406878), q.StringDecoder.tE1kD1vbB(-(-1574807925) ^ 1574823635));
                }
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(834744009 ^ 834675015), q.StringDecoder.tE1kD1vbB(1214245027 << 2 ^ 561950040));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1017330724 ^ 1017263062), q.StringDecoder.tE1kD1vbB(-92476199 ^ -92406545));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-825697843 >> 3 ^ -103281805), q.StringDecoder.tE1kD1vbB(2102383723 ^ 2102314235));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-1127559149 ^ -1111617199 ^ 24498666), q.StringDecoder.tE1kD1vbB(-1290911907 ^ -1290850383));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-1639008251 << 6 ^ -1817243578), q.StringDecoder.tE1kD1vbB(-1391946383 ^ -1391935845));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(301951573 << 5 ^ 1072454636), q.StringDecoder.tE1kD1vbB(-1549677808 ^ -1549739392));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-685306186 ^ -2068419792 ^ 1401975840), q.StringDecoder.tE1kD1vbB(1367462090 ^ 1367472656));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(-301293704 + -381425173) ^ -682649457), q.StringDecoder.tE1kD1vbB(-1290911907 ^ -1290850963));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-825697843 >> 3 ^ -103282305), q.StringDecoder.tE1kD1vbB(-640206263 ^ -640276283));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1810330776 << 5 ^ 2096071084), q.StringDecoder.tE1kD1vbB(-1603629743 >> 3 ^ -200522918));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1384818230 ^ 1384887612), q.StringDecoder.tE1kD1vbB(-640206263 ^ -640276199));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-92476199 ^ -92405883), q.StringDecoder.tE1kD1vbB(unchecked(-1882896407 + -1672498266) ^ 739633199));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(-(-1494326397)) ^ 1494257619), q.StringDecoder.tE1kD1vbB(1503303668 ^ 1503364096));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-825697843 >> 3 ^ -103280853), q.StringDecoder.tE1kD1vbB(1810330776 << 5 ^ 2096072534));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(112865589 << 1 ^ 225801752), q.StringDecoder.tE1kD1vbB(~1263060976 ^ -1263129417));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1214245027 << 2 ^ 561952340), q.StringDecoder.tE1kD1vbB(20027011 ^ -45226763 ^ -58890390));
                unchecked
                {
                    FormTexts.Add(q.StringDecoder.tE1kD1vbB(-1882896407 + -1672498266 ^ 739634871), q.StringDecoder.tE1kD1vbB(1519087477 - -1524264022 ^ -1251684701));
                }
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(849007752 ^ 849068530), q.StringDecoder.tE1kD1vbB(1826026672 ^ 1826087192));
                // This value expression is repeated exactly for a later key, so the two keys get
                // the same value argument. As with other repeated values, Dictionary requires only
                // distinct keys.
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(757968624 ^ 757906242), q.StringDecoder.tE1kD1vbB(unchecked(-(596274364)) ^ -596343140));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1065419940 << 5 ^ -266239632), q.StringDecoder.tE1kD1vbB(-655458288 ^ -655387132));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(-(-1574807925)) ^ 1574747975), q.StringDecoder.tE1kD1vbB(351238485 ^ 351170317));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-1127559149 ^ -1111617199 ^ 24500016), q.StringDecoder.tE1kD1vbB(-100347620 << 5 ^ 1083913494));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(267282873 + 157485802) ^ 424698387), q.StringDecoder.tE1kD1vbB(955612057 ^ 955542863));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-1409005705 ^ -1408937571), q.StringDecoder.tE1kD1vbB(unchecked(2055481476 - 60918629) ^ 1994623505));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1384818230 ^ 1384886554), q.StringDecoder.tE1kD1vbB(unchecked(-(-72006433)) ^ 72068211));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1163703703 ^ 1163764479), q.StringDecoder.tE1kD1vbB(-1290911907 ^ -1290852143));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1367462090 ^ 1367394156), q.StringDecoder.tE1kD1vbB(unchecked(-1130630810 + -867392868) ^ -1997962290));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(~1006863667 ^ -1006801648), q.StringDecoder.tE1kD1vbB(unchecked(-555537758 - -344161635) ^ -211308539));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(112865589 << 1 ^ 225802874), q.StringDecoder.tE1kD1vbB(-513145369 >> 6 ^ -8081375));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1484074736 ^ 1484011174), q.StringDecoder.tE1kD1vbB(-1290911907 ^ -1290852569));
                unchecked
                {
                    FormTexts.Add(q.StringDecoder.tE1kD1vbB(-137019360 + -1898327523 ^ -2035414359), q.StringDecoder.tE1kD1vbB(-(-1574807925) ^ 1574744527));
                }
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(80464608 ^ 80400942), q.StringDecoder.tE1kD1vbB(unchecked(-555537758 - -344161635) ^ -211308297));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-480441820 ^ -480505056), q.StringDecoder.tE1kD1vbB(-1395676576 >> 1 ^ -697906150));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1017330724 ^ 1017259292), q.StringDecoder.tE1kD1vbB(unchecked(546448557 + -294591704) ^ 251797129));
                // The key reuses 301951573 << 5, traced earlier as non-negative. The value negates
                // a positive literal and XORs it with a negative constant, so both arguments have
                // a clear sign bit.
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(301951573 << 5 ^ 1072452558), q.StringDecoder.tE1kD1vbB(unchecked(-(525581976)) ^ -525581842));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(102178807 ^ 102106723), q.StringDecoder.tE1kD1vbB(unchecked(-1882896407 + -1672498266) ^ 739564015));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(-1978999510 + 1210888160) ^ -768174926), q.StringDecoder.tE1kD1vbB(~1006863667 ^ -1006863708));
                unchecked
                {
                    FormTexts.Add(q.StringDecoder.tE1kD1vbB(-811404927 - -1184974598 ^ 373629287), q.StringDecoder.tE1kD1vbB(-1130630810 + -867392868 ^ -1997959676));
                }
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(~1263060976 ^ -1263132137), q.StringDecoder.tE1kD1vbB(unchecked(546448557 + -294591704) ^ 251856787));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(784771252 ^ 784839412), q.StringDecoder.tE1kD1vbB(-92476199 ^ -92408129));
                // Each argument here is an XOR of two literals of the same sign, so nothing in
                // this pair depends on overflow rules or on any operator other than ^.
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-655458288 ^ -655386006), q.StringDecoder.tE1kD1vbB(834744009 ^ 834743963));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(20027011 ^ -45226763 ^ -58890028), q.StringDecoder.tE1kD1vbB(unchecked(-811404927 - -1184974598) ^ 373629519));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(1903431640 + 1395131897) ^ -996339959), q.StringDecoder.tE1kD1vbB(-685306186 ^ -2068419792 ^ 1402037720));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-1547446362 ^ -1547514714), q.StringDecoder.tE1kD1vbB(unchecked(-(596274364)) ^ -596342686));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1261907622 >> 6 ^ 19777420), q.StringDecoder.tE1kD1vbB(unchecked(1217789448 - -864873158) ^ 2082662584));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(~92743403 ^ -92683702), q.StringDecoder.tE1kD1vbB(80464608 ^ 80468972));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(102178807 ^ 102106227), q.StringDecoder.tE1kD1vbB(1810330776 << 5 ^ 2096072876));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(2107136034 ^ 2107196312), q.StringDecoder.tE1kD1vbB(-1391946383 ^ -1391882607));
                unchecked
                {
                    // The value's -2103011673 - -1531974587 is -2103011673 + 1531974587, a
                    // negative result in range. Together with the key's in-range negative sum,
                    // both meet negative constants and are non-negative.
                    FormTexts.Add(q.StringDecoder.tE1kD1vbB(-1130630810 + -867392868 ^ -1997959178), q.StringDecoder.tE1kD1vbB(-2103011673 - -1531974587 ^ -570968450));
                }
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(-2113494886 + 1348156814) ^ -765410812), q.StringDecoder.tE1kD1vbB(1810330776 << 5 ^ 2096074578));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(301951573 << 5 ^ 1072453316), q.StringDecoder.tE1kD1vbB(-407308164 ^ -407247632));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(138115654 ^ 138045148), q.StringDecoder.tE1kD1vbB(~92743403 ^ -92682796));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-2063618334 ^ -2063683028), q.StringDecoder.tE1kD1vbB(unchecked(1217789448 - -864873158) ^ 2082731064));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(20027011 ^ -45226763 ^ -58888340), q.StringDecoder.tE1kD1vbB(unchecked(-2113494886 + 1348156814) ^ -765410456));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(761553650 - 2051195075) ^ -1289699467), q.StringDecoder.tE1kD1vbB(1866453575 ^ 1866387397));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1261907622 >> 6 ^ 19775782), q.StringDecoder.tE1kD1vbB(769030715 ^ 769091577));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-1603629743 >> 3 ^ -200520592), q.StringDecoder.tE1kD1vbB(784771252 ^ 784840374));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1390301532 ^ 1390366588), q.StringDecoder.tE1kD1vbB(-103055935 >> 1 ^ -51601242));
                unchecked
                {
                    FormTexts.Add(q.StringDecoder.tE1kD1vbB(-1882896407 + -1672498266 ^ 739632593), q.StringDecoder.tE1kD1vbB(1584190542 + -2041780242 ^ -457661766));
                }
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(240627106 ^ 240562992), q.StringDecoder.tE1kD1vbB(1367462090 ^ 1367395954));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(~1263060976 ^ -1263130935), q.StringDecoder.tE1kD1vbB(-1755728575 ^ -1755796561));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-825697843 >> 3 ^ -103283261), q.StringDecoder.tE1kD1vbB(-1460172869 << 3 ^ 1203577592));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-1603629743 >> 3 ^ -200520060), q.StringDecoder.tE1kD1vbB(1866453575 ^ 1866386705));
                unchecked
                {
                    // The value subtracts a positive from a negative and reaches about -2.09
                    // billion, close to int.MinValue but inside the range. The key's mixed sum is
                    // positive and meets a positive constant.
                    FormTexts.Add(q.StringDecoder.tE1kD1vbB(546448557 + -294591704 ^ 251795645), q.StringDecoder.tE1kD1vbB(-338792315 - 1751041388 ^ -2089896809));
                }
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1390301532 ^ 1390366400), q.StringDecoder.tE1kD1vbB(unchecked(-811404927 - -1184974598) ^ 373630787));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(-137019360 + -1898327523) ^ -2035413539), q.StringDecoder.tE1kD1vbB(1078490029 << 6 ^ 303942470));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-1127559149 ^ -1111617199 ^ 24502632), q.StringDecoder.tE1kD1vbB(769030715 ^ 769088105));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-542864607 >> 3 ^ -67784436), q.StringDecoder.tE1kD1vbB(2107136034 ^ 2107209900));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-1127559149 ^ -1111617199 ^ 24502758), q.StringDecoder.tE1kD1vbB(-1391946383 ^ -1391872579));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-685306186 ^ -2068419792 ^ 1401963886), q.StringDecoder.tE1kD1vbB(-1639008251 << 6 ^ -1817239474));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1714229692 ^ 1714172056), q.StringDecoder.tE1kD1vbB(-1290911907 ^ -1290854895));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(-555537758 - -344161635) ^ -211318413), q.StringDecoder.tE1kD1vbB(1484074736 ^ 1484001132));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1958162270 >> 1 ^ 979023437), q.StringDecoder.tE1kD1vbB(1503303668 ^ 1503376894));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-640206263 ^ -640280491), q.StringDecoder.tE1kD1vbB(955612057 ^ 955537883));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-542864607 >> 3 ^ -67783888), q.StringDecoder.tE1kD1vbB(-103055935 >> 1 ^ -51532068));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(-811404927 - -1184974598) ^ 373627393), q.StringDecoder.tE1kD1vbB(-480494090 ^ -480498314));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(603723631 << 2 ^ -1879998710), q.StringDecoder.tE1kD1vbB(-825697843 >> 3 ^ -103216129));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(102178807 ^ 102120735), q.StringDecoder.tE1kD1vbB(-825697843 >> 3 ^ -103216587));
                // The value pairs the sum 1584190542 + -2041780242 with a constant different from
                // those in the early key and value that used this sum. Its argument therefore
                // differs from both.
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(757968624 ^ 757894632), q.StringDecoder.tE1kD1vbB(unchecked(1584190542 + -2041780242) ^ -457592274));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(473488126 ^ 473561524), q.StringDecoder.tE1kD1vbB(1714229692 ^ 1714233322));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(1736209910 + 1990835607) ^ -567865097), q.StringDecoder.tE1kD1vbB(-232033548 ^ -56706886 ^ 246731976));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-407308164 ^ -407249968), q.StringDecoder.tE1kD1vbB(2102383723 ^ 2102315731));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1866453575 ^ 1866396059), q.StringDecoder.tE1kD1vbB(107471329 ^ 2002015426 ^ 1899187931));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(791952941 ^ 792009251), q.StringDecoder.tE1kD1vbB(2086189940 ^ 2086248266));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-100347620 << 5 ^ 1083901900), q.StringDecoder.tE1kD1vbB(1958162270 >> 1 ^ 979091047));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(102178807 ^ 102120329), q.StringDecoder.tE1kD1vbB(-340941255 ^ -341015913));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-370388556 ^ -370313972), q.StringDecoder.tE1kD1vbB(1866453575 ^ 1866397357));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(-1978999510 + 1210888160) ^ -768169480), q.StringDecoder.tE1kD1vbB(1714229692 ^ 1714244124));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(1099869542 + 1906971231) ^ -1288070425), q.StringDecoder.tE1kD1vbB(-235736382 ^ -235677802));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-572737316 << 4 ^ -573921120), q.StringDecoder.tE1kD1vbB(473488126 ^ 473479744));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-407308164 ^ -407249428), q.StringDecoder.tE1kD1vbB(590435108 ^ -334067700 ^ -819527958));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(1481031353 + -2120149399) ^ -639176512), q.StringDecoder.tE1kD1vbB(638094120 << 3 ^ 809860946));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(-137019360 + -1898327523) ^ -2035403771), q.StringDecoder.tE1kD1vbB(57449470 ^ 57412386));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(351238485 ^ 351166265), q.StringDecoder.tE1kD1vbB(766298353 ^ 766373487));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(470801473 + 1990329690) ^ -1833908445), q.StringDecoder.tE1kD1vbB(-1391946383 ^ -1391983459));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1970562279 ^ 1970618891), q.StringDecoder.tE1kD1vbB(-1395676576 >> 1 ^ -697855922));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(-(805057894)) ^ -805114492), q.StringDecoder.tE1kD1vbB(20027011 ^ -45226763 ^ -58925026));
                // ~-688718323 is positive, one less in magnitude than the literal, so the value
                // XORs two positives. The key XORs two negatives.
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-1658829411 ^ -1658756401), q.StringDecoder.tE1kD1vbB(~-688718323 ^ 688755544));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(~1006863667 ^ -1006805688), q.StringDecoder.tE1kD1vbB(unchecked(-301293704 + -381425173) ^ -682702809));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(791952941 ^ 792009109), q.StringDecoder.tE1kD1vbB(unchecked(-(-326180897)) ^ 326197677));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-1639008251 << 6 ^ -1817237846), q.StringDecoder.tE1kD1vbB(unchecked(1899725736 - -630254132) ^ -1764932158));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-1253007126 ^ -1252947760), q.StringDecoder.tE1kD1vbB(unchecked(-(-72006433)) ^ 72061773));
                // This branch makes the table depend on the mode. Common.GlobalFlags.IsLive is
                // read first, IsQuant only when IsLive is false, and the final else runs when both
                // are false. The flags are read here, during type initialization, so changing them
                // afterwards does not add, remove or replace any of these pairs.
                if (Common.GlobalFlags.IsLive)
                {
                    // These pairs are added only in the IsLive mode. A key here that matched one
                    // in the shared part of the table would make an Add throw in this mode alone,
                    // and every shared pair after the failure would be lost.
                    FormTexts.Add(q.StringDecoder.tE1kD1vbB(-1127559149 ^ -1111617199 ^ 24504782), q.StringDecoder.tE1kD1vbB(791952941 ^ 792008345));
                    unchecked
                    {
                        // The unchecked block inside the branch works as at the top level.
                        // 1217789448 - -864873158 sums to about 2.08 billion, which is within
                        // range and positive, and XOR with the positive constant keeps the
                        // argument non-negative.
                        FormTexts.Add(q.StringDecoder.tE1kD1vbB(-(596274364) ^ -596329568), q.StringDecoder.tE1kD1vbB(1217789448 - -864873158 ^ 2082718148));
                    }
                }
                else if (Common.GlobalFlags.IsQuant)
                {
                    // IsQuant pairs are reached only when IsLive is false, so a process with both
                    // flags set gets the IsLive pairs and none of these. The key reuses the
                    // overflowing sum 1736209910 + 1990835607 under unchecked(...).
                    FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(1736209910 + 1990835607) ^ -567862527), q.StringDecoder.tE1kD1vbB(2001257685 ^ 2001333743));
                    // Whether the branches differ in their keys or only in their values, only the
                    // selected branch's pairs exist in FormTexts after initialization.
                    FormTexts.Add(q.StringDecoder.tE1kD1vbB(164329923 ^ 164253991), q.StringDecoder.tE1kD1vbB(~-688718323 ^ 688662656));
                }
                else
                {
                    // The default branch runs when neither flag is set. It starts with an
                    // unchecked block because its key sum, 1903431640 + 1395131897, overflows int
                    // and wraps negative.
                    unchecked
                    {
                        FormTexts.Add(q.StringDecoder.tE1kD1vbB(1903431640 + 1395131897 ^ -996328099), q.StringDecoder.tE1kD1vbB(-137019360 + -1898327523 ^ -2035401839));
                    }
                    // In the second default-mode pair, the value is a three-way XOR: its two
                    // negative literals cancel in sign, and the positive third literal keeps the
                    // sign bit clear.
                    FormTexts.Add(q.StringDecoder.tE1kD1vbB(-655458288 ^ -655382284), q.StringDecoder.tE1kD1vbB(-1127559149 ^ -1111617199 ^ 24504476));
                }
                // After the branch, filling resumes with pairs shared by all modes. An exception
                // inside any branch skips these too, since the same try covers the branch and
                // everything after it.
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-1621883889 ^ 581786426 ^ -1107790533), q.StringDecoder.tE1kD1vbB(-1732173153 << 3 ^ -972538162));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(2102383723 ^ 2102329037), q.StringDecoder.tE1kD1vbB(-480441820 ^ -480501528));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-103055935 >> 1 ^ -51603974), q.StringDecoder.tE1kD1vbB(1714229692 ^ 1714174718));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(1481031353 + -2120149399) ^ -639172930), q.StringDecoder.tE1kD1vbB(1138168209 >> 6 ^ 17725316));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1826026672 ^ 1826085024), q.StringDecoder.tE1kD1vbB(-480494090 ^ -480439858));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-1753100291 ^ -1753160921), q.StringDecoder.tE1kD1vbB(unchecked(-(-72006433)) ^ 72062497));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(-555537758 - -344161635) ^ -211319417), q.StringDecoder.tE1kD1vbB(-542864607 >> 3 ^ -67781426));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1163703703 ^ 1163762627), q.StringDecoder.tE1kD1vbB(unchecked(-(-169260964)) ^ 169318878));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(1584190542 + -2041780242) ^ -457665856), q.StringDecoder.tE1kD1vbB(1970562279 ^ 1970621379));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1714229692 ^ 1714175566), q.StringDecoder.tE1kD1vbB(138115654 ^ 138037854));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-1127559149 ^ -1111617199 ^ 24506848), q.StringDecoder.tE1kD1vbB(-390272926 ^ -390211416));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(1903431640 + 1395131897) ^ -996334379), q.StringDecoder.tE1kD1vbB(-1547446362 ^ -1547508084));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(-338792315 - 1751041388) ^ -2089903551), q.StringDecoder.tE1kD1vbB(-1658829411 ^ -1658827185));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(761553650 - 2051195075) ^ -1289710673), q.StringDecoder.tE1kD1vbB(-1290911907 ^ -1290914995));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-618471139 ^ -618409797), q.StringDecoder.tE1kD1vbB(unchecked(470801473 + 1990329690) ^ -1833906101));
                // This value expression recurs exactly for a later key, so both keys pass the same
                // argument for their values. The key XORs two negatives.
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-1549677808 ^ -1549731126), q.StringDecoder.tE1kD1vbB(1515596595 ^ 129796115 ^ 1575661360));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(112865589 << 1 ^ 225792104), q.StringDecoder.tE1kD1vbB(784771252 ^ 784833176));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1503303668 ^ 1503372736), q.StringDecoder.tE1kD1vbB(-513145369 >> 6 ^ -8086965));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1484074736 ^ 1484004500), q.StringDecoder.tE1kD1vbB(-1395676576 >> 1 ^ -697838498));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1826026672 ^ 1826080318), q.StringDecoder.tE1kD1vbB(unchecked(-301293704 + -381425173) ^ -682640427));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(1736209910 + 1990835607) ^ -567869111), q.StringDecoder.tE1kD1vbB(~1263060976 ^ -1263138079));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-176059267 << 3 ^ -1408413550), q.StringDecoder.tE1kD1vbB(-407308164 ^ -407254050));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-825697843 >> 3 ^ -103272675), q.StringDecoder.tE1kD1vbB(766298353 ^ 766377147));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1390301532 ^ 1390372130), q.StringDecoder.tE1kD1vbB(-1624486835 ^ -1624409873));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(784771252 ^ 784833640), q.StringDecoder.tE1kD1vbB(unchecked(470801473 + 1990329690) ^ -1833904999));
                // This value and the ones up to 1171 come from ConversionUtils.ToString of an
                // integer instead of from tE1kD1vbB. The numbers are kept as text so every value
                // in FormTexts stays a string, and callers needing the number must convert it back.
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(834744009 ^ 834673603), Common.ConversionUtils.ToString(1572928));
                // Between the number-derived values, this pair takes its value from tE1kD1vbB
                // again. The text-from-number entries are mixed in with decoded ones rather than
                // grouped apart.
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-850146419 ^ -850198877), q.StringDecoder.tE1kD1vbB(1810330776 << 5 ^ 2096080468));
                // This value's text is produced by Common.ConversionUtils.ToString from an int
                // literal, so its exact spelling is set by that method. Code that parses it back
                // needs a matching format.
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-825697843 >> 3 ^ -103272859), Common.ConversionUtils.ToString(1572880));
                // The numbers here, 36 and 35 as well as those near 1572900, are passed as plain
                // literals rather than through XOR, so these values are readable in the source;
                // only their keys go through tE1kD1vbB.
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(-137019360 + -1898327523) ^ -2035406915), Common.ConversionUtils.ToString(36));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-384280483 ^ -384209413), Common.ConversionUtils.ToString(1572900));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(2001257685 ^ 2001334559), Common.ConversionUtils.ToString(35));
                // This is the last of the number-valued pairs; from the next pair on, both halves
                // are decoded again. The ToString calls run at this point in the sequence, so an
                // exception from ConversionUtils would also stop the fill and reach the catch.
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-1253007126 ^ -1252944616), Common.ConversionUtils.ToString(1572899));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-572737316 << 4 ^ -573916200), q.StringDecoder.tE1kD1vbB(-673881063 << 4 ^ 2102882368));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(603723631 << 2 ^ -1880003712), q.StringDecoder.tE1kD1vbB(unchecked(-338792315 - 1751041388) ^ -2089902777));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(598809331 + -1083556435) ^ -484806968), q.StringDecoder.tE1kD1vbB(-1253007126 ^ -1252945210));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(107471329 ^ 2002015426 ^ 1899135919), q.StringDecoder.tE1kD1vbB(1163703703 ^ 1163757515));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1970562279 ^ 1970623049), q.StringDecoder.tE1kD1vbB(-673881063 << 4 ^ 2102804734));
                // The value here repeats an earlier value expression exactly, so this key and the
                // earlier one receive the same value argument.
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-1290911907 ^ -1290860145), q.StringDecoder.tE1kD1vbB(-1391946383 ^ -1391948525));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(138115654 ^ 138038450), q.StringDecoder.tE1kD1vbB(unchecked(1481031353 + -2120149399) ^ -639118006));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(-1179424211 + -1439942225) ^ 1675531460), q.StringDecoder.tE1kD1vbB(1163703703 ^ 1163756205));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1866453575 ^ 1866392847), q.StringDecoder.tE1kD1vbB(-1321574585 << 4 ^ 329564942));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(138115654 ^ 138038748), q.StringDecoder.tE1kD1vbB(368756450 >> 3 ^ 46034706));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(1799940252 - 291367419) ^ 1508624725), q.StringDecoder.tE1kD1vbB(-685306186 ^ -2068419792 ^ 1402037504));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1576631450 >> 4 ^ 98480099), q.StringDecoder.tE1kD1vbB(unchecked(1799940252 - 291367419) ^ 1508564161));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(1519087477 - -1524264022) ^ -1251679339), q.StringDecoder.tE1kD1vbB(1576631450 >> 4 ^ 98479965));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(~-688718323 ^ 688666964), q.StringDecoder.tE1kD1vbB(-1658829411 ^ -1658749625));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1261907622 >> 6 ^ 19784790), q.StringDecoder.tE1kD1vbB(1714229692 ^ 1714170014));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(-1179424211 + -1439942225) ^ 1675533042), q.StringDecoder.tE1kD1vbB(1415024523 ^ 1414969065));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1261907622 >> 6 ^ 19785160), q.StringDecoder.tE1kD1vbB(-1753100291 ^ -1753100357));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-1409005705 ^ -1408925985), q.StringDecoder.tE1kD1vbB(-1753100291 ^ -1753156063));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(50855004 ^ 50775482), q.StringDecoder.tE1kD1vbB(-1639008251 << 6 ^ -1817313006));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(50855004 ^ 50775616), q.StringDecoder.tE1kD1vbB(-480494090 ^ -480500454));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-1409005705 ^ -1408926425), q.StringDecoder.tE1kD1vbB(2001257685 ^ 2001257611));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-655458288 ^ -655377770), q.StringDecoder.tE1kD1vbB(-1755728575 ^ -1755730105));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-1395676576 >> 1 ^ -697897078), q.StringDecoder.tE1kD1vbB(unchecked(-(596274364)) ^ -596274388));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-1460172869 << 3 ^ 1203570472), q.StringDecoder.tE1kD1vbB(-1522168350 ^ -1522222376));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(1736209910 + 1990835607) ^ -567867223), q.StringDecoder.tE1kD1vbB(1123279486 >> 3 ^ 140409913));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(-2113494886 + 1348156814) ^ -765401742), q.StringDecoder.tE1kD1vbB(2086189940 ^ 2086240506));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-542864607 >> 3 ^ -67785990), q.StringDecoder.tE1kD1vbB(-1409005705 ^ -1408937797));
                unchecked
                {
                    // The value's two negatives sum to about -2.04 billion, just above
                    // int.MinValue, so the sum does not wrap. XOR with the negative constant
                    // yields a non-negative argument.
                    FormTexts.Add(q.StringDecoder.tE1kD1vbB(-(805057894) ^ -805113522), q.StringDecoder.tE1kD1vbB(-137019360 + -1898327523 ^ -2035414467));
                }
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-1321574585 << 4 ^ 329566328), q.StringDecoder.tE1kD1vbB(301951573 << 5 ^ 1072461536));
                unchecked
                {
                    FormTexts.Add(q.StringDecoder.tE1kD1vbB(1694578987 + 645036538 ^ -1955426447), q.StringDecoder.tE1kD1vbB(-338792315 - 1751041388 ^ -2089904237));
                }
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-384280483 ^ -384211773), q.StringDecoder.tE1kD1vbB(-1624486835 ^ -1624488195));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(-(1536875249)) ^ -1536943655), q.StringDecoder.tE1kD1vbB(-572737316 << 4 ^ -573919028));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-1982731255 ^ -1982803693), q.StringDecoder.tE1kD1vbB(unchecked(-338792315 - 1751041388) ^ -2089904545));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(~1263060976 ^ -1263139499), q.StringDecoder.tE1kD1vbB(-370388556 ^ -370316240));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(20027011 ^ -45226763 ^ -58896430), q.StringDecoder.tE1kD1vbB(unchecked(1694578987 + 645036538) ^ -1955351645));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(1481031353 + -2120149399) ^ -639178510), q.StringDecoder.tE1kD1vbB(1017330724 ^ 1017323076));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-407308164 ^ -407255674), q.StringDecoder.tE1kD1vbB(1826026672 ^ 1826026742));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(-1130630810 + -867392868) ^ -1997952476), q.StringDecoder.tE1kD1vbB(-618471139 ^ -618407743));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-673881063 << 4 ^ 2102886336), q.StringDecoder.tE1kD1vbB(-1460172869 << 3 ^ 1203518858));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(138115654 ^ 138036282), q.StringDecoder.tE1kD1vbB(112865589 << 1 ^ 225737350));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-1321574585 << 4 ^ 329566934), q.StringDecoder.tE1kD1vbB(-1395676576 >> 1 ^ -697838226));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1390301532 ^ 1390374798), q.StringDecoder.tE1kD1vbB(-1485152368 ^ -1485159018));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(20027011 ^ -45226763 ^ -58897270), q.StringDecoder.tE1kD1vbB(-480494090 ^ -480494178));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1714229692 ^ 1714171540), q.StringDecoder.tE1kD1vbB(unchecked(-301293704 + -381425173) ^ -682639783));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1163703703 ^ 1163758277), q.StringDecoder.tE1kD1vbB(unchecked(546448557 + -294591704) ^ 251856803));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-1755728575 ^ -1755805121), q.StringDecoder.tE1kD1vbB(unchecked(-301293704 + -381425173) ^ -682642707));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(546448557 + -294591704) ^ 251803773), q.StringDecoder.tE1kD1vbB(1714229692 ^ 1714171496));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(834744009 ^ 834670901), q.StringDecoder.tE1kD1vbB(unchecked(470801473 + 1990329690) ^ -1833918019));
                // The value expression is identical to one used earlier for a different key. The
                // dictionary stores the resulting string once under each key.
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-407308164 ^ -407259090), q.StringDecoder.tE1kD1vbB(unchecked(-(596274364)) ^ -596343140));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1190242219 ^ 1190192937), q.StringDecoder.tE1kD1vbB(784771252 ^ 784852996));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(473488126 ^ 473537082), q.StringDecoder.tE1kD1vbB(-572737316 << 4 ^ -573924586));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(-811404927 - -1184974598) ^ 373651571), q.StringDecoder.tE1kD1vbB(896650702 ^ 896568556));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-340941255 ^ -340990207), q.StringDecoder.tE1kD1vbB(-1982731255 ^ -1982793135));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(766298353 ^ 766347673), q.StringDecoder.tE1kD1vbB(301951573 << 5 ^ 1072433974));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(1903431640 + 1395131897) ^ -996322181), q.StringDecoder.tE1kD1vbB(1367462090 ^ 1367394200));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1123279486 >> 3 ^ 140459413), q.StringDecoder.tE1kD1vbB(80464608 ^ 80382184));
                unchecked
                {
                    FormTexts.Add(q.StringDecoder.tE1kD1vbB(-(596274364) ^ -596324006), q.StringDecoder.tE1kD1vbB(267282873 + 157485802 ^ 424698735));
                }
                unchecked
                {
                    // The value's 1099869542 + 1906971231, about 3.01 billion, overflows int and
                    // wraps negative within this block. XOR with the negative constant clears bit
                    // 31.
                    FormTexts.Add(q.StringDecoder.tE1kD1vbB(-(1536875249) ^ -1536923839), q.StringDecoder.tE1kD1vbB(1099869542 + 1906971231 ^ -1288045127));
                }
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-232033548 ^ -56706886 ^ 246712512), q.StringDecoder.tE1kD1vbB(unchecked(-811404927 - -1184974598) ^ 373612041));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(1584190542 + -2041780242) ^ -457638270), q.StringDecoder.tE1kD1vbB(1123279486 >> 3 ^ 140440177));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(886195031 ^ 886243771), q.StringDecoder.tE1kD1vbB(unchecked(1584190542 + -2041780242) ^ -457589686));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-1681582116 ^ -1681632064), q.StringDecoder.tE1kD1vbB(unchecked(1584190542 + -2041780242) ^ -457593552));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(102178807 ^ 102128829), q.StringDecoder.tE1kD1vbB(-232033548 ^ -56706886 ^ 246785926));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1415024523 ^ 1414974705), q.StringDecoder.tE1kD1vbB(138115654 ^ 138124408));
                unchecked
                {
                    // 1694578987 + 645036538 is about 2.34 billion, over int.MaxValue, so the
                    // value relies on this block. It wraps to a negative number before meeting the
                    // negative constant.
                    FormTexts.Add(q.StringDecoder.tE1kD1vbB(-(-326180897) ^ 326132617), q.StringDecoder.tE1kD1vbB(1694578987 + 645036538 ^ -1955340563));
                }
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(57449470 ^ 57530384), q.StringDecoder.tE1kD1vbB(1866453575 ^ 1866413177));
                unchecked
                {
                    FormTexts.Add(q.StringDecoder.tE1kD1vbB(1694578987 + 645036538 ^ -1955399913), q.StringDecoder.tE1kD1vbB(-(805057894) ^ -805138692));
                }
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(598809331 + -1083556435) ^ -484828156), q.StringDecoder.tE1kD1vbB(1866453575 ^ 1866372753));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1065419940 << 5 ^ -266219130), q.StringDecoder.tE1kD1vbB(~1263060976 ^ -1263108811));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(-(1536875249)) ^ -1536925575), q.StringDecoder.tE1kD1vbB(1810330776 << 5 ^ 2096092840));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-825697843 >> 3 ^ -103260429), q.StringDecoder.tE1kD1vbB(-1409005705 ^ -1409004379));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-542864607 >> 3 ^ -67775334), q.StringDecoder.tE1kD1vbB(-2119370360 ^ -2119371368));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(1481031353 + -2120149399) ^ -639200494), q.StringDecoder.tE1kD1vbB(-1522168350 ^ -1522218106));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-176059267 << 3 ^ -1408424600), q.StringDecoder.tE1kD1vbB(1123279486 >> 3 ^ 140458749));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(2001257685 ^ 2001306139), q.StringDecoder.tE1kD1vbB(1714443969 ^ -1988125224 ^ -280064543));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1190242219 ^ 1190191243), q.StringDecoder.tE1kD1vbB(1970562279 ^ 1970611119));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1714443969 ^ -1988125224 ^ -280064907), q.StringDecoder.tE1kD1vbB(unchecked(-2103011673 - -1531974587) ^ -570954252));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(603723631 << 2 ^ -1880024546), q.StringDecoder.tE1kD1vbB(1810330776 << 5 ^ 2096092362));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(-(-169260964)) ^ 169341040), q.StringDecoder.tE1kD1vbB(-370388556 ^ -370338230));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(~1006863667 ^ -1006816640), q.StringDecoder.tE1kD1vbB(unchecked(2055481476 - 60918629) ^ 1994642795));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(2102383723 ^ 2102303955), q.StringDecoder.tE1kD1vbB(-618471139 ^ -618468657));
                // The value repeats a three-way XOR used earlier for another key, so both keys
                // receive the same value argument. The key subtracts a larger positive from a
                // smaller one, which gives a negative, in-range result.
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(761553650 - 2051195075) ^ -1289688359), q.StringDecoder.tE1kD1vbB(1515596595 ^ 129796115 ^ 1575661360));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(-(-1494326397)) ^ 1494275407), q.StringDecoder.tE1kD1vbB(-640206263 ^ -640206041));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(-(1536875249)) ^ -1536922497), q.StringDecoder.tE1kD1vbB(368756450 >> 3 ^ 46088382));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-1603629743 >> 3 ^ -200534010), q.StringDecoder.tE1kD1vbB(1138168209 >> 6 ^ 17791880));
                // This is another exact repeat of an earlier value expression, so two keys share
                // the value argument, which Dictionary allows. The key right-shifts a positive
                // literal, which stays positive.
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1123279486 >> 3 ^ 140457381), q.StringDecoder.tE1kD1vbB(-370388556 ^ -370378340));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(-338792315 - 1751041388) ^ -2089885377), q.StringDecoder.tE1kD1vbB(590435108 ^ -334067700 ^ -819472126));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1138168209 >> 6 ^ 17700386), q.StringDecoder.tE1kD1vbB(791952941 ^ 792032397));
                unchecked
                {
                    FormTexts.Add(q.StringDecoder.tE1kD1vbB(-(596274364) ^ -596321810), q.StringDecoder.tE1kD1vbB(-(1536875249) ^ -1536874669));
                }
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-1395676576 >> 1 ^ -697917480), q.StringDecoder.tE1kD1vbB(2102383723 ^ 2102304591));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-1253007126 ^ -1252922454), q.StringDecoder.tE1kD1vbB(1826026672 ^ 1826015844));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-92476199 ^ -92428377), q.StringDecoder.tE1kD1vbB(1261907622 >> 6 ^ 19719066));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1866453575 ^ 1866373629), q.StringDecoder.tE1kD1vbB(-542864607 >> 3 ^ -67773796));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-1681582116 ^ -1681630210), q.StringDecoder.tE1kD1vbB(1216118423 >> 6 ^ 18922916));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(~1006863667 ^ -1006815568), q.StringDecoder.tE1kD1vbB(20027011 ^ -45226763 ^ -58900788));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(50855004 ^ 50770260), q.StringDecoder.tE1kD1vbB(-384280483 ^ -384276981));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-390272926 ^ -390224602), q.StringDecoder.tE1kD1vbB(-1982731255 ^ -1982730479));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1065419940 << 5 ^ -266217214), q.StringDecoder.tE1kD1vbB(unchecked(-811404927 - -1184974598) ^ 373650745));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(1799940252 - 291367419) ^ 1508619135), q.StringDecoder.tE1kD1vbB(-176059267 << 3 ^ -1408483302));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(766298353 ^ 766346989), q.StringDecoder.tE1kD1vbB(-176059267 << 3 ^ -1408481316));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(~1263060976 ^ -1263110569), q.StringDecoder.tE1kD1vbB(-340941255 ^ -340941891));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-480494090 ^ -480414866), q.StringDecoder.tE1kD1vbB(1866453575 ^ 1866374289));
                // The key uses the same first two literals as earlier three-way keys beginning
                // 590435108 ^ -334067700, with a new third literal, so its argument differs from
                // theirs.
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(590435108 ^ -334067700 ^ -819554868), q.StringDecoder.tE1kD1vbB(164329923 ^ 164257065));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1138168209 >> 6 ^ 17699682), q.StringDecoder.tE1kD1vbB(1484074736 ^ 1484092752));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1714443969 ^ -1988125224 ^ -280066949), q.StringDecoder.tE1kD1vbB(unchecked(1217789448 - -864873158) ^ 2082666738));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-513145369 >> 6 ^ -8067147), q.StringDecoder.tE1kD1vbB(50855004 ^ 50851036));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(603723631 << 2 ^ -1880026532), q.StringDecoder.tE1kD1vbB(368756450 >> 3 ^ 46024282));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-673881063 << 4 ^ 2102858160), q.StringDecoder.tE1kD1vbB(1384818230 ^ 1384888462));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-1395676576 >> 1 ^ -697924242), q.StringDecoder.tE1kD1vbB(80464608 ^ 80408500));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1384818230 ^ 1384904360), q.StringDecoder.tE1kD1vbB(unchecked(-(-326180897)) ^ 326189215));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-1290911907 ^ -1290834047), q.StringDecoder.tE1kD1vbB(~1006863667 ^ -1006865186));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(-301293704 + -381425173) ^ -682633089), q.StringDecoder.tE1kD1vbB(-1391946383 ^ -1391944921));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-553394129 ^ -553471627), q.StringDecoder.tE1kD1vbB(80464608 ^ 80386938));
                unchecked
                {
                    FormTexts.Add(q.StringDecoder.tE1kD1vbB(-(-169260964) ^ 169338380), q.StringDecoder.tE1kD1vbB(-(473256990) ^ -473171452));
                }
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-572737316 << 4 ^ -573907916), q.StringDecoder.tE1kD1vbB(473488126 ^ 473532618));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-1460172869 << 3 ^ 1203597204), q.StringDecoder.tE1kD1vbB(1334791235 ^ 1334714057));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(80464608 ^ 80386128), q.StringDecoder.tE1kD1vbB(~-688718323 ^ 688673538));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-1753100291 ^ -1753178891), q.StringDecoder.tE1kD1vbB(~92743403 ^ -92681950));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(-301293704 + -381425173) ^ -682632667), q.StringDecoder.tE1kD1vbB(164329923 ^ 164305107));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(592191197 ^ 592268635), q.StringDecoder.tE1kD1vbB(1123279486 >> 3 ^ 140385561));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-2119370360 ^ -2119325108), q.StringDecoder.tE1kD1vbB(1390301532 ^ 1390347608));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(-1882896407 + -1672498266) ^ 739618711), q.StringDecoder.tE1kD1vbB(1714229692 ^ 1714225328));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1261907622 >> 6 ^ 19761388), q.StringDecoder.tE1kD1vbB(-1391946383 ^ -1391869465));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-1639008251 << 6 ^ -1817225748), q.StringDecoder.tE1kD1vbB(-685306186 ^ -2068419792 ^ 1402042244));
                // Value trace: negative XOR positive is negative, and XOR with the negative third
                // literal is non-negative. Only the third literal sets this apart from other
                // values starting with -1621883889 ^ 581786426.
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1261907622 >> 6 ^ 19761232), q.StringDecoder.tE1kD1vbB(-1621883889 ^ 581786426 ^ -1107817953));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(112865589 << 1 ^ 225785680), q.StringDecoder.tE1kD1vbB(-1549677808 ^ -1549672192));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(766298353 ^ 766352777), q.StringDecoder.tE1kD1vbB(791952941 ^ 791952323));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(955612057 ^ 955526689), q.StringDecoder.tE1kD1vbB(1714229692 ^ 1714177098));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-640206263 ^ -640258993), q.StringDecoder.tE1kD1vbB(-1127559149 ^ -1111617199 ^ 24429724));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1078490029 << 6 ^ 303938822), q.StringDecoder.tE1kD1vbB(766298353 ^ 766353013));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-480441820 ^ -480486224), q.StringDecoder.tE1kD1vbB(1503303668 ^ 1503379744));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-2119370360 ^ -2119323804), q.StringDecoder.tE1kD1vbB(unchecked(-301293704 + -381425173) ^ -682631607));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(~1263060976 ^ -1263112379), q.StringDecoder.tE1kD1vbB(-1624486835 ^ -1624487737));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-390272926 ^ -390217752), q.StringDecoder.tE1kD1vbB(1484074736 ^ 1484028216));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(-1130630810 + -867392868) ^ -1997945866), q.StringDecoder.tE1kD1vbB(473488126 ^ 473531082));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(1217789448 - -864873158) ^ 2082713768), q.StringDecoder.tE1kD1vbB(1810330776 << 5 ^ 2096090020));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(-(-1574807925)) ^ 1574760889), q.StringDecoder.tE1kD1vbB(138115654 ^ 138027850));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-618471139 ^ -618416041), q.StringDecoder.tE1kD1vbB(-655458288 ^ -655369832));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-103055935 >> 1 ^ -51583142), q.StringDecoder.tE1kD1vbB(unchecked(470801473 + 1990329690) ^ -1833912223));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(-1179424211 + -1439942225) ^ 1675557332), q.StringDecoder.tE1kD1vbB(-1460172869 << 3 ^ 1203595166));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1484074736 ^ 1484027046), q.StringDecoder.tE1kD1vbB(1826026672 ^ 1826074150));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(598809331 + -1083556435) ^ -484834812), q.StringDecoder.tE1kD1vbB(1163703703 ^ 1163784053));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(-2113494886 + 1348156814) ^ -765426470), q.StringDecoder.tE1kD1vbB(112865589 << 1 ^ 225786200));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1078490029 << 6 ^ 303935496), q.StringDecoder.tE1kD1vbB(-1603629743 >> 3 ^ -200537556));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(603723631 << 2 ^ -1880029662), q.StringDecoder.tE1kD1vbB(351238485 ^ 351236117));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(-(596274364)) ^ -596326246), q.StringDecoder.tE1kD1vbB(-1624486835 ^ -1624436655));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-542864607 >> 3 ^ -67777190), q.StringDecoder.tE1kD1vbB(1384818230 ^ 1384789978));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(~1263060976 ^ -1263115151), q.StringDecoder.tE1kD1vbB(~92743403 ^ -92699224));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(546448557 + -294591704) ^ 251812637), q.StringDecoder.tE1kD1vbB(834744009 ^ 834760589));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-825697843 >> 3 ^ -103266767), q.StringDecoder.tE1kD1vbB(unchecked(-1173338027 + 2086338492) ^ 912984477));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(2001257685 ^ 2001312147), q.StringDecoder.tE1kD1vbB(-513145369 >> 6 ^ -8045953));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(301951573 << 5 ^ 1072437030), q.StringDecoder.tE1kD1vbB(-673881063 << 4 ^ 2102842170));
                // The key's two negatives cancel in sign, and the positive third literal keeps bit
                // 31 clear. The value reuses 955612057 as its left operand, as many earlier pairs
                // do.
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-685306186 ^ -2068419792 ^ 1401960514), q.StringDecoder.tE1kD1vbB(955612057 ^ 955524509));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(603723631 << 2 ^ -1880030302), q.StringDecoder.tE1kD1vbB(-618471139 ^ -618414271));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(473488126 ^ 473531524), q.StringDecoder.tE1kD1vbB(-513145369 >> 6 ^ -8017029));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(-2103011673 - -1531974587) ^ -570952488), q.StringDecoder.tE1kD1vbB(-2119370360 ^ -2119325840));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(1694578987 + 645036538) ^ -1955402711), q.StringDecoder.tE1kD1vbB(1017330724 ^ 1017275240));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-1361941312 ^ -1361890386), q.StringDecoder.tE1kD1vbB(unchecked(1481031353 + -2120149399) ^ -639202674));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-384280483 ^ -384235631), q.StringDecoder.tE1kD1vbB(791952941 ^ 792026657));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-384280483 ^ -384223123), q.StringDecoder.tE1kD1vbB(unchecked(1903431640 + 1395131897) ^ -996313665));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(1519087477 - -1524264022) ^ -1251689663), q.StringDecoder.tE1kD1vbB(107471329 ^ 2002015426 ^ 1899156969));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(1736209910 + 1990835607) ^ -567848083), q.StringDecoder.tE1kD1vbB(-1485152368 ^ -1485095282));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1261907622 >> 6 ^ 19774860), q.StringDecoder.tE1kD1vbB(57449470 ^ 57539208));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1390301532 ^ 1390358780), q.StringDecoder.tE1kD1vbB(~1006863667 ^ -1006822638));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(-555537758 - -344161635) ^ -211301875), q.StringDecoder.tE1kD1vbB(955612057 ^ 955521489));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(757968624 ^ 757910658), q.StringDecoder.tE1kD1vbB(-384280483 ^ -384222483));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-1732173153 << 3 ^ -972523996), q.StringDecoder.tE1kD1vbB(-384280483 ^ -384222399));
                // Worked sign for the key. 1810330776 minus 2^30 and 2^29 leaves 199718040, which
                // is at least 2^27 but below 2^28, and subtracting 2^27 leaves 65500312, below
                // 2^26, so bit 26 is clear. << 5 moves bit 26 into bit 31, so the shifted operand
                // is non-negative. The value repeats a shift already traced as non-negative.
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1810330776 << 5 ^ 2096099378), q.StringDecoder.tE1kD1vbB(-1321574585 << 4 ^ 329553664));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(-338792315 - 1751041388) ^ -2089891685), q.StringDecoder.tE1kD1vbB(2001257685 ^ 2001315607));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(~1006863667 ^ -1006823124), q.StringDecoder.tE1kD1vbB(unchecked(-(-1574807925)) ^ 1574751595));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-1460172869 << 3 ^ 1203591582), q.StringDecoder.tE1kD1vbB(1810330776 << 5 ^ 2096101254));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(-(473256990)) ^ -473182390), q.StringDecoder.tE1kD1vbB(592191197 ^ 592280123));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1958162270 >> 1 ^ 979038881), q.StringDecoder.tE1kD1vbB(1190242219 ^ 1190183653));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(1903431640 + 1395131897) ^ -996314955), q.StringDecoder.tE1kD1vbB(-370388556 ^ -370330602));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-384280483 ^ -384221725), q.StringDecoder.tE1kD1vbB(-235736382 ^ -235694276));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-513145369 >> 6 ^ -8073713), q.StringDecoder.tE1kD1vbB(unchecked(-301293704 + -381425173) ^ -682627275));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(-(473256990)) ^ -473182832), q.StringDecoder.tE1kD1vbB(~-688718323 ^ 688678720));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1484074736 ^ 1484015692), q.StringDecoder.tE1kD1vbB(-685306186 ^ -2068419792 ^ 1401947004));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(164329923 ^ 164241103), q.StringDecoder.tE1kD1vbB(-850146419 ^ -850148699));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(102178807 ^ 102135995), q.StringDecoder.tE1kD1vbB(1065419940 << 5 ^ -266301948));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1826026672 ^ 1826067258), q.StringDecoder.tE1kD1vbB(2086189940 ^ 2086187630));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-640206263 ^ -640262781), q.StringDecoder.tE1kD1vbB(unchecked(1903431640 + 1395131897) ^ -996405549));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-1485152368 ^ -1485097064), q.StringDecoder.tE1kD1vbB(791952941 ^ 792024677));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(761553650 - 2051195075) ^ -1289696653), q.StringDecoder.tE1kD1vbB(-480494090 ^ -480422548));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(1481031353 + -2120149399) ^ -639189616), q.StringDecoder.tE1kD1vbB(-553394129 ^ -553391917));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-1290911907 ^ -1290840145), q.StringDecoder.tE1kD1vbB(592191197 ^ 592279533));
                unchecked
                {
                    // The value's sum of about 3.73 billion overflows and wraps negative inside
                    // this block. The key's negative sum stays in range. Both meet negative
                    // constants.
                    FormTexts.Add(q.StringDecoder.tE1kD1vbB(-1130630810 + -867392868 ^ -1997931182), q.StringDecoder.tE1kD1vbB(1736209910 + 1990835607 ^ -567919821));
                }
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(301951573 << 5 ^ 1072440114), q.StringDecoder.tE1kD1vbB(102178807 ^ 102135333));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1826026672 ^ 1826069832), q.StringDecoder.tE1kD1vbB(unchecked(-(-72006433)) ^ 72077595));
                unchecked
                {
                    FormTexts.Add(q.StringDecoder.tE1kD1vbB(-338792315 - 1751041388 ^ -2089893557), q.StringDecoder.tE1kD1vbB(-(596274364) ^ -596313642));
                }
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-1732173153 << 3 ^ -972521902), q.StringDecoder.tE1kD1vbB(2107136034 ^ 2107192014));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(-2113494886 + 1348156814) ^ -765414094), q.StringDecoder.tE1kD1vbB(886195031 ^ 886253581));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(2107136034 ^ 2107192232), q.StringDecoder.tE1kD1vbB(-92476199 ^ -92477091));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(-2113494886 + 1348156814) ^ -765413916), q.StringDecoder.tE1kD1vbB(-340941255 ^ -340989713));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-1658829411 ^ -1658771055), q.StringDecoder.tE1kD1vbB(-100347620 << 5 ^ 1083920334));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-655458288 ^ -655365002), q.StringDecoder.tE1kD1vbB(603723631 << 2 ^ -1880092134));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(-(-326180897)) ^ 326126727), q.StringDecoder.tE1kD1vbB(-655458288 ^ -655364872));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1163703703 ^ 1163778199), q.StringDecoder.tE1kD1vbB(-1361941312 ^ -1361903232));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-2119370360 ^ -2119330606), q.StringDecoder.tE1kD1vbB(unchecked(-1978999510 + 1210888160) ^ -768155498));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1334791235 ^ 1334714759), q.StringDecoder.tE1kD1vbB(1190242219 ^ 1190185391));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(-2103011673 - -1531974587) ^ -570964924), q.StringDecoder.tE1kD1vbB(955612057 ^ 955520497));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(598809331 + -1083556435) ^ -484821500), q.StringDecoder.tE1kD1vbB(-513145369 >> 6 ^ -8075533));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(1736209910 + 1990835607) ^ -567845735), q.StringDecoder.tE1kD1vbB(1714229692 ^ 1714192106));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1866453575 ^ 1866382649), q.StringDecoder.tE1kD1vbB(1123279486 >> 3 ^ 140448753));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1138168209 >> 6 ^ 17707952), q.StringDecoder.tE1kD1vbB(-370388556 ^ -370335348));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-1290911907 ^ -1290842361), q.StringDecoder.tE1kD1vbB(1515596595 ^ 129796115 ^ 1575736250));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-1549677808 ^ -1549747296), q.StringDecoder.tE1kD1vbB(~92743403 ^ -92689928));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-176059267 << 3 ^ -1408429324), q.StringDecoder.tE1kD1vbB(unchecked(-1882896407 + -1672498266) ^ 739609305));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(1099869542 + 1906971231) ^ -1288057265), q.StringDecoder.tE1kD1vbB(1390301532 ^ 1390354586));
                // Here the negative-minus-positive difference is wrapped with unchecked(...)
                // rather than placed in a block. The result, about -2.09 billion, is negative and
                // in range, and XOR with the negative constant gives a non-negative key argument.
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(-338792315 - 1751041388) ^ -2089887001), q.StringDecoder.tE1kD1vbB(791952941 ^ 792022037));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(886195031 ^ 886255931), q.StringDecoder.tE1kD1vbB(unchecked(-1130630810 + -867392868) ^ -1997936982));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1216118423 >> 6 ^ 18907968), q.StringDecoder.tE1kD1vbB(unchecked(-(596274364)) ^ -596319824));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(769030715 ^ 769067321), q.StringDecoder.tE1kD1vbB(-1321574585 << 4 ^ 329549646));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-513145369 >> 6 ^ -8070331), q.StringDecoder.tE1kD1vbB(1017330724 ^ 1017270184));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-640206263 ^ -640267821), q.StringDecoder.tE1kD1vbB(1216118423 >> 6 ^ 18907692));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-480494090 ^ -480424424), q.StringDecoder.tE1kD1vbB(unchecked(-(596274364)) ^ -596318356));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-1732173153 << 3 ^ -972529474), q.StringDecoder.tE1kD1vbB(2086189940 ^ 2086260726));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(-(473256990)) ^ -473178242), q.StringDecoder.tE1kD1vbB(-2119370360 ^ -2119332514));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(~1006863667 ^ -1006825950), q.StringDecoder.tE1kD1vbB(886195031 ^ 886257277));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1515596595 ^ 129796115 ^ 1575736930), q.StringDecoder.tE1kD1vbB(102178807 ^ 102132363));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-103055935 >> 1 ^ -51590288), q.StringDecoder.tE1kD1vbB(-553394129 ^ -553478685));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(-338792315 - 1751041388) ^ -2089885971), q.StringDecoder.tE1kD1vbB(1367462090 ^ 1367385828));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(761553650 - 2051195075) ^ -1289694087), q.StringDecoder.tE1kD1vbB(-553394129 ^ -553478467));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-850146419 ^ -850215623), q.StringDecoder.tE1kD1vbB(-1732173153 << 3 ^ -972529130));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(1519087477 - -1524264022) ^ -1251693347), q.StringDecoder.tE1kD1vbB(1065419940 << 5 ^ -266214446));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1714229692 ^ 1714185774), q.StringDecoder.tE1kD1vbB(1334791235 ^ 1334721423));
                // The key repeats 1810330776 << 5, already shown to keep bit 31 clear, with
                // another positive constant. The value negates a positive literal and meets a
                // negative constant.
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1810330776 << 5 ^ 2096098074), q.StringDecoder.tE1kD1vbB(unchecked(-(1097170182)) ^ -1097074014));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-100347620 << 5 ^ 1083923230), q.StringDecoder.tE1kD1vbB(unchecked(1519087477 - -1524264022) ^ -1251695855));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(-555537758 - -344161635) ^ -211300051), q.StringDecoder.tE1kD1vbB(1078490029 << 6 ^ 303927844));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(598809331 + -1083556435) ^ -484826828), q.StringDecoder.tE1kD1vbB(896650702 ^ 896578560));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(896650702 ^ 896578614), q.StringDecoder.tE1kD1vbB(138115654 ^ 138018930));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(791952941 ^ 792020079), q.StringDecoder.tE1kD1vbB(unchecked(1481031353 + -2120149399) ^ -639193250));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-673881063 << 4 ^ 2102868740), q.StringDecoder.tE1kD1vbB(unchecked(-(1536875249)) ^ -1536925729));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1866453575 ^ 1866377371), q.StringDecoder.tE1kD1vbB(-618471139 ^ -618423797));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-480441820 ^ -480481024), q.StringDecoder.tE1kD1vbB(unchecked(1736209910 + 1990835607) ^ -567850771));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(57449470 ^ 57532556), q.StringDecoder.tE1kD1vbB(1810330776 << 5 ^ 2096097452));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(-811404927 - -1184974598) ^ 373637947), q.StringDecoder.tE1kD1vbB(-232033548 ^ -56706886 ^ 246722998));
                unchecked
                {
                    // The value's 1694578987 + 645036538 overflows and wraps negative, and the key
                    // negates a positive literal. Both meet negative constants, so both arguments
                    // are non-negative.
                    FormTexts.Add(q.StringDecoder.tE1kD1vbB(-(596274364) ^ -596316350), q.StringDecoder.tE1kD1vbB(1694578987 + 645036538 ^ -1955410075));
                }
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-1290911907 ^ -1290845427), q.StringDecoder.tE1kD1vbB(-480494090 ^ -480427654));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-1391946383 ^ -1391859233), q.StringDecoder.tE1kD1vbB(138115654 ^ 138020526));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(598809331 + -1083556435) ^ -484825682), q.StringDecoder.tE1kD1vbB(791952941 ^ 792019815));
                unchecked
                {
                    // The key adds two positives that stay well under int.MaxValue. The value adds
                    // a negative and a smaller positive, which is negative. Each meets a constant
                    // of its own sign.
                    FormTexts.Add(q.StringDecoder.tE1kD1vbB(267282873 + 157485802 ^ 424675783), q.StringDecoder.tE1kD1vbB(-1978999510 + 1210888160 ^ -768151404));
                }
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1163703703 ^ 1163774035), q.StringDecoder.tE1kD1vbB(-1549677808 ^ -1549748970));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(470801473 + 1990329690) ^ -1833918535), q.StringDecoder.tE1kD1vbB(-1624486835 ^ -1624427985));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1958162270 >> 1 ^ 979036631), q.StringDecoder.tE1kD1vbB(-1658829411 ^ -1658766553));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(-(525581976)) ^ -525516896), q.StringDecoder.tE1kD1vbB(57449470 ^ 57533686));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-640206263 ^ -640268961), q.StringDecoder.tE1kD1vbB(-542864607 >> 3 ^ -67846294));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(2102383723 ^ 2102307635), q.StringDecoder.tE1kD1vbB(-1321574585 << 4 ^ 329550824));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(-(-1574807925)) ^ 1574754003), q.StringDecoder.tE1kD1vbB(-542864607 >> 3 ^ -67858158));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-618471139 ^ -618422539), q.StringDecoder.tE1kD1vbB(unchecked(-2113494886 + 1348156814) ^ -765341916));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(-1755728575 ^ -1755826839), q.StringDecoder.tE1kD1vbB(unchecked(1519087477 - -1524264022) ^ -1251714143));
                // Three-way key trace: 1714443969 XOR -1988125224 is negative, and the negative
                // third literal clears the sign bit again. The same first two literals open
                // several other keys.
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1714443969 ^ -1988125224 ^ -280081565), q.StringDecoder.tE1kD1vbB(-618471139 ^ -618438233));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(-(1097170182)) ^ -1097137614), q.StringDecoder.tE1kD1vbB(-176059267 << 3 ^ -1408376094));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(102178807 ^ 102145763), q.StringDecoder.tE1kD1vbB(2086189940 ^ 2086267538));
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(unchecked(-1130630810 + -867392868) ^ -1997990570), q.StringDecoder.tE1kD1vbB(-390272926 ^ -390239756));
                // This is the last pair of the fill. Once this Add completes, the try ends without
                // an exception and FormTexts holds the full table for the current mode; an
                // exception on this Add alone would lose only this pair.
                FormTexts.Add(q.StringDecoder.tE1kD1vbB(1261907622 >> 6 ^ 19750170), q.StringDecoder.tE1kD1vbB(-1395676576 >> 1 ^ -697936688));
            }
            catch (Exception exception)
            {
                // Any exception thrown while filling the table ends up here, so the program keeps
                // running with FormTexts holding only the pairs added before the failure. Lookups for
                // later keys then miss instead of failing at startup. The empty object array
                // passes no format arguments to LogError. If LogError itself throws, that
                // exception leaves the static constructor and FormTextLocalizer becomes unusable.
                Common.ServerLogger.ServerLogger.Instance.LogError(exception, new object[0]);
            }
        }
    }
}
