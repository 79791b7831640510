/*
 * Holds a static table of display texts and looks them up by language, form and text number. The
 * static constructor fills Messages once, before the class is first used. It adds 38 key/value
 * pairs whose strings all come from l.bd.tE1kD1vbB calls on integer expressions. ArabizingFormText
 * builds a composite key from the application language string, the form name and the text id,
 * joined by two more l.bd.tE1kD1vbB strings, and returns the stored text. Both members log
 * failures through the server logger instead of throwing, so a bad key or a failed fill shows up
 * as empty text rather than as an exception for the caller.
 */
using System;
using System.Collections.Generic;

namespace RalreVel.TickerDrawing
{
    internal class MessageDict
    {
        /// <summary>
        /// Only the static constructor fills this table, and a lookup succeeds only when a stored
        /// key equals the composite string that ArabizingFormText builds.
        /// </summary>
        internal static Dictionary<string, string> Messages;
        /// <summary>
        /// Returns the text for textID on form frm in the current language. The key concatenates,
        /// in this order: the language string, the first joiner string, frm, the second joiner
        /// string and textID as converted by ConversionUtils.ToString. A null frm adds nothing to
        /// the concatenation. A missing key makes the indexer throw KeyNotFoundException, which is
        /// logged.
        /// </summary>
        internal static string ArabizingFormText(string frm, int textID)
		{
			try
			{
				return MessageDict.Messages[Common.GlobalFlags.ApplicationLanguageString + l.bd.tE1kD1vbB(-473256990 ^ -473257694) + frm + l.bd.tE1kD1vbB(-103055935 >> 1 ^ -51528672) + Common.ConversionUtils.ToString(textID)];
			}
			catch (Exception ex)
			{
				Common.ServerLogger.ServerLogger.Instance.LogError(ex, new object[0]);
			}
			// This line is reached only after a failed lookup, so callers cannot tell a missing
			// text from one stored as an empty string.
			return "";
		}
		/// <summary>
		/// Runs once per application domain before MessageDict is first used. All the Add calls
		/// share one try block. If any Add fails, for example because Dictionary.Add throws
		/// ArgumentException on a duplicate key, the error is logged, the pairs after it are
		/// skipped, and the pairs added before it stay in the table.
		/// </summary>
		static MessageDict()
		{
            try
            {
                // The dictionary is created before any Add, so Messages is non-null even when a
                // later Add throws. A lookup then fails with a missing key rather than a null
                // reference.
                MessageDict.Messages = new Dictionary<string, string>();
                // Each key and each text is produced by l.bd.tE1kD1vbB from a constant integer
                // expression. The unchecked wrappers let those constant expressions wrap on
                // overflow instead of failing to compile.
                MessageDict.Messages.Add(l.bd.tE1kD1vbB(2102383723 ^ 2102384301), l.bd.tE1kD1vbB(unchecked(-338792315 - 1751041388) ^ -2089834465));
                MessageDict.Messages.Add(l.bd.tE1kD1vbB(-618471139 ^ -618470855), l.bd.tE1kD1vbB(107471329 ^ 2002015426 ^ 1899214401));
                MessageDict.Messages.Add(l.bd.tE1kD1vbB(1503303668 ^ 1503302792), l.bd.tE1kD1vbB(unchecked(1519087477 - -1524264022) ^ -1251616649));
                MessageDict.Messages.Add(l.bd.tE1kD1vbB(766298353 ^ 766298919), l.bd.tE1kD1vbB(849007752 ^ 849006748));
                MessageDict.Messages.Add(l.bd.tE1kD1vbB(-1127559149 ^ -1111617199 ^ 24429932), l.bd.tE1kD1vbB(590435108 ^ -334067700 ^ -819470522));
                MessageDict.Messages.Add(l.bd.tE1kD1vbB(757968624 ^ 757967456), l.bd.tE1kD1vbB(240627106 ^ 240626028));
                MessageDict.Messages.Add(l.bd.tE1kD1vbB(72006433 ^ 72007627), l.bd.tE1kD1vbB(-825697843 >> 3 ^ -103211501));
                MessageDict.Messages.Add(l.bd.tE1kD1vbB(886195031 ^ 886195823), l.bd.tE1kD1vbB(-370388556 ^ -370387774));
                MessageDict.Messages.Add(l.bd.tE1kD1vbB(unchecked(1519087477 - -1524264022) ^ -1251615137), l.bd.tE1kD1vbB(2086189940 ^ 2086190752));
                MessageDict.Messages.Add(l.bd.tE1kD1vbB(unchecked(2055481476 - 60918629) ^ 1994561775), l.bd.tE1kD1vbB(1163703703 ^ 1163703225));
                MessageDict.Messages.Add(l.bd.tE1kD1vbB(-480441820 ^ -480441280), l.bd.tE1kD1vbB(-1603629743 >> 3 ^ -200452338));
                MessageDict.Messages.Add(l.bd.tE1kD1vbB(1503303668 ^ 1503301960), l.bd.tE1kD1vbB(-340941255 ^ -340942653));
                MessageDict.Messages.Add(l.bd.tE1kD1vbB(757968624 ^ 757967304), l.bd.tE1kD1vbB(unchecked(-1978999510 + 1210888160) ^ -768112014));
                MessageDict.Messages.Add(l.bd.tE1kD1vbB(351238485 ^ 351239923), l.bd.tE1kD1vbB(-1624486835 ^ -1624486999));
                MessageDict.Messages.Add(l.bd.tE1kD1vbB(unchecked(1481031353 + -2120149399) ^ -639115974), l.bd.tE1kD1vbB(-553394129 ^ -553392009));
                MessageDict.Messages.Add(l.bd.tE1kD1vbB(1065419940 << 5 ^ -266298122), l.bd.tE1kD1vbB(-596274364 ^ -596272144));
                MessageDict.Messages.Add(l.bd.tE1kD1vbB(1484074736 ^ 1484072484), l.bd.tE1kD1vbB(368756450 >> 3 ^ 46092754));
                MessageDict.Messages.Add(l.bd.tE1kD1vbB(-1639008251 << 6 ^ -1817311124), l.bd.tE1kD1vbB(1190242219 ^ 1190244047));
                MessageDict.Messages.Add(l.bd.tE1kD1vbB(-1321574585 << 4 ^ 329645566), l.bd.tE1kD1vbB(unchecked(-137019360 + -1898327523) ^ -2035344395));
                MessageDict.Messages.Add(l.bd.tE1kD1vbB(-1097170182 ^ -1097168112), l.bd.tE1kD1vbB(1384818230 ^ 1384819732));
                MessageDict.Messages.Add(l.bd.tE1kD1vbB(unchecked(761553650 - 2051195075) ^ -1289639837), l.bd.tE1kD1vbB(849007752 ^ 849010190));
                MessageDict.Messages.Add(l.bd.tE1kD1vbB(1576631450 >> 4 ^ 98540905), l.bd.tE1kD1vbB(-407308164 ^ -407309660));
                MessageDict.Messages.Add(l.bd.tE1kD1vbB(-100347620 << 5 ^ 1083844974), l.bd.tE1kD1vbB(-370388556 ^ -370386276));
                MessageDict.Messages.Add(l.bd.tE1kD1vbB(-1097170182 ^ -1097168454), l.bd.tE1kD1vbB(~1006863667 ^ -1006865996));
                MessageDict.Messages.Add(l.bd.tE1kD1vbB(57449470 ^ 57446512), l.bd.tE1kD1vbB(unchecked(546448557 + -294591704) ^ 251857949));
                MessageDict.Messages.Add(l.bd.tE1kD1vbB(unchecked(267282873 + 157485802) ^ 424771393), l.bd.tE1kD1vbB(unchecked(761553650 - 2051195075) ^ -1289638347));
                MessageDict.Messages.Add(l.bd.tE1kD1vbB(unchecked(1694578987 + 645036538) ^ -1955348725), l.bd.tE1kD1vbB(-673881063 << 4 ^ 2102808056));
                MessageDict.Messages.Add(l.bd.tE1kD1vbB(unchecked(-338792315 - 1751041388) ^ -2089834595), l.bd.tE1kD1vbB(-1290911907 ^ -1290914847));
                MessageDict.Messages.Add(l.bd.tE1kD1vbB(-1658829411 ^ -1658828471), l.bd.tE1kD1vbB(2102383723 ^ 2102384997));
                MessageDict.Messages.Add(l.bd.tE1kD1vbB(138115654 ^ 138114818), l.bd.tE1kD1vbB(unchecked(1903431640 + 1395131897) ^ -996403027));
                MessageDict.Messages.Add(l.bd.tE1kD1vbB(1390301532 ^ 1390304500), l.bd.tE1kD1vbB(-390272926 ^ -390273660));
                MessageDict.Messages.Add(l.bd.tE1kD1vbB(766298353 ^ 766297845), l.bd.tE1kD1vbB(unchecked(1736209910 + 1990835607) ^ -567919155));
                MessageDict.Messages.Add(l.bd.tE1kD1vbB(638094120 << 3 ^ 809785120), l.bd.tE1kD1vbB(unchecked(1519087477 - -1524264022) ^ -1251617451));
                MessageDict.Messages.Add(l.bd.tE1kD1vbB(-1395676576 >> 1 ^ -697836658), l.bd.tE1kD1vbB(-370388556 ^ -370385074));
                MessageDict.Messages.Add(l.bd.tE1kD1vbB(-1409005705 ^ -1409005481), l.bd.tE1kD1vbB(-1097170182 ^ -1097167452));
                MessageDict.Messages.Add(l.bd.tE1kD1vbB(-805057894 ^ -805059088), l.bd.tE1kD1vbB(unchecked(1519087477 - -1524264022) ^ -1251617683));
                MessageDict.Messages.Add(l.bd.tE1kD1vbB(unchecked(1584190542 + -2041780242) ^ -457591922), l.bd.tE1kD1vbB(unchecked(1519087477 - -1524264022) ^ -1251617733));
                MessageDict.Messages.Add(l.bd.tE1kD1vbB(2086189940 ^ 2086188170), l.bd.tE1kD1vbB(unchecked(-555537758 - -344161635) ^ -211371969));
            }
            catch (Exception ex)
            {
                // Catching here keeps the type initializer from throwing, which would otherwise
                // make every later use of MessageDict fail with TypeInitializationException.
                Common.ServerLogger.ServerLogger.Instance.LogError(ex, new object[0]);
            }
		}
	}
}
