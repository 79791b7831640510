/*
 * Holds a static table of form texts keyed by language, form name and text number, and serves
 * lookups to UI code such as the category tooltip. The table is filled once, when the class is
 * first used: the static constructor runs its setup call and then InitFormsText, so the dictionary
 * exists before any ArabizingFormText call reads it. ArabizingFormText builds one key from five
 * parts: the current application language string, a string returned by tE1kD1vbB, the form name, a
 * second tE1kD1vbB string and the text ID. It then indexes the table with that key. Nothing adds
 * or removes entries after the constructor.
 */
using System.Collections.Generic;


namespace FenvoVo.Languages
{
    internal class ArabicForms
    {
        /// <summary>
        /// Maps a composite key to its display text. It is created and filled only in InitFormsText
        /// and read only by ArabizingFormText.
        /// </summary>
        private static Dictionary<string, string> translators;
        /// <summary>
        /// Runs once, before the first access to the class, with the ae.cw.cyw call first and the
        /// table built second. If anything here throws, including a repeated key in InitFormsText,
        /// every later use of the class fails with TypeInitializationException.
        /// </summary>
        static ArabicForms()
        {
            ae.cw.cyw();
            InitFormsText();
        }

        /// <summary>
        /// Returns the text for form frm and number textID in the current language. For example,
        /// frm "SearchByCompanyAvailableCategoriesToolTip" with textID 5 makes a key from the
        /// language string, a tE1kD1vbB string, that form name, another tE1kD1vbB string and the
        /// ConversionUtils text of 5. A key missing from the table throws KeyNotFoundException
        /// instead of returning null.
        /// </summary>
        public static string ArabizingFormText(string frm, int textID)
        {
            return translators[Common.GlobalFlags.ApplicationLanguageString + ad.cg.tE1kD1vbB(164329923 ^ 164329923) + frm + ad.cg.tE1kD1vbB(-1732173153 << 3 ^ -972483336) + Common.ConversionUtils.ToString(textID)];
        }
        private static void InitFormsText()
        {
            // Starts from an empty table. This method is only called from the static constructor,
            // so it runs once per application domain.
            translators = new Dictionary<string, string>();

            // Each Add pairs a key string with its text, both returned by tE1kD1vbB. Add throws
            // ArgumentException if a key repeats, which would abort the static constructor.
            translators.Add(ad.cg.tE1kD1vbB(1866453575 ^ 1866453569), ad.cg.tE1kD1vbB(-235736382 ^ -235736344));
            translators.Add(ad.cg.tE1kD1vbB(-1321574585 << 4 ^ 329643076), ad.cg.tE1kD1vbB(-103055935 >> 1 ^ -51528010));
            translators.Add(ad.cg.tE1kD1vbB(-655458288 ^ -655458192), ad.cg.tE1kD1vbB(-1409005705 ^ -1409005581));

            translators.Add(ad.cg.tE1kD1vbB(unchecked(-(473256990)) ^ -473257106), ad.cg.tE1kD1vbB(-1982731255 ^ -1982731097));
            translators.Add(ad.cg.tE1kD1vbB(-553394129 ^ -553394023), ad.cg.tE1kD1vbB(-1639008251 << 6 ^ -1817312870));
            translators.Add(ad.cg.tE1kD1vbB(unchecked(267282873 + 157485802) ^ 424768585), ad.cg.tE1kD1vbB(138115654 ^ 138115914)
              );
            translators.Add(ad.cg.tE1kD1vbB(-1732173153 << 3 ^ -972483102), ad.cg.tE1kD1vbB(unchecked(-1179424211 + -1439942225) ^ 1675600610)
              );
            translators.Add(ad.cg.tE1kD1vbB(1826026672 ^ 1826027004), ad.cg.tE1kD1vbB(unchecked(-(596274364)) ^ -596274646)
              );
            translators.Add(ad.cg.tE1kD1vbB(1163703703 ^ 1163703531), ad.cg.tE1kD1vbB(-1982731255 ^ -1982730839));

            // Entries continue in the same form. Their order has no effect on lookups because the
            // dictionary is keyed.
            translators.Add(ad.cg.tE1kD1vbB(-92476199 ^ -92476103), ad.cg.tE1kD1vbB(-370388556 ^ -370388042));
            translators.Add(ad.cg.tE1kD1vbB(~1263060976 ^ -1263060411), ad.cg.tE1kD1vbB(unchecked(-338792315 - 1751041388) ^ -2089834129));
            translators.Add(ad.cg.tE1kD1vbB(1334791235 ^ 1334791891), ad.cg.tE1kD1vbB(unchecked(-1130630810 + -867392868) ^ -1998022984));
            translators.Add(ad.cg.tE1kD1vbB(-1658829411 ^ -1658828981), ad.cg.tE1kD1vbB(955612057 ^ 955611291));
            translators.Add(ad.cg.tE1kD1vbB(-232033548 ^ -56706886 ^ 246794578), ad.cg.tE1kD1vbB(1214245027 << 2 ^ 562012618));
            translators.Add(ad.cg.tE1kD1vbB(368756450 >> 3 ^ 46095238), ad.cg.tE1kD1vbB(unchecked(1217789448 - -864873158) ^ 2082663240));
            translators.Add(ad.cg.tE1kD1vbB(-1253007126 ^ -1253006476), ad.cg.tE1kD1vbB(766298353 ^ 766298937));
            translators.Add(ad.cg.tE1kD1vbB(-1639008251 << 6 ^ -1817312612), ad.cg.tE1kD1vbB(-92476199 ^ -92477231));
            translators.Add(ad.cg.tE1kD1vbB(-384280483 ^ -384279483), ad.cg.tE1kD1vbB(2107136034 ^ 2107137120));
            translators.Add(ad.cg.tE1kD1vbB(-1522168350 ^ -1522169428), ad.cg.tE1kD1vbB(57449470 ^ 57450372));
            translators.Add(ad.cg.tE1kD1vbB(-2063618334 ^ -2063619488), ad.cg.tE1kD1vbB(2107136034 ^ 2107137166));
            translators.Add(ad.cg.tE1kD1vbB(unchecked(1694578987 + 645036538) ^ -1955350625), ad.cg.tE1kD1vbB(-103055935 >> 1 ^ -51528134));
            translators.Add(ad.cg.tE1kD1vbB(1123279486 >> 3 ^ 140409001), ad.cg.tE1kD1vbB(1190242219 ^ 1190241959));
            translators.Add(ad.cg.tE1kD1vbB(-480494090 ^ -480495386), ad.cg.tE1kD1vbB(unchecked(-555537758 - -344161635) ^ -211374791));
            translators.Add(ad.cg.tE1kD1vbB(57449470 ^ 57450152), ad.cg.tE1kD1vbB(-100347620 << 5 ^ 1083844096));
            translators.Add(ad.cg.tE1kD1vbB(592191197 ^ 592190281), ad.cg.tE1kD1vbB(unchecked(267282873 + 157485802) ^ 424767843));
            translators.Add(ad.cg.tE1kD1vbB(20027011 ^ -45226763 ^ -58951790), ad.cg.tE1kD1vbB(1367462090 ^ 1367463620));
            translators.Add(ad.cg.tE1kD1vbB(240627106 ^ 240626576), ad.cg.tE1kD1vbB(unchecked(-1179424211 + -1439942225) ^ 1675601314));
            // The unchecked blocks only allow the integer arithmetic in these arguments to wrap
            // without a compile error. The entries are added exactly like the others.
            unchecked
            {
                translators.Add(ad.cg.tE1kD1vbB(-(596274364) ^ -596273710), ad.cg.tE1kD1vbB(1903431640 + 1395131897 ^ -996404431));}
            translators.Add(ad.cg.tE1kD1vbB(unchecked(-338792315 - 1751041388) ^ -2089832977), ad.cg.tE1kD1vbB(1214245027 << 2 ^ 562013646));
            translators.Add(ad.cg.tE1kD1vbB(955612057 ^ 955612357), ad.cg.tE1kD1vbB(unchecked(470801473 + 1990329690) ^ -1833834947));
            translators.Add(ad.cg.tE1kD1vbB(-100347620 << 5 ^ 1083843650), ad.cg.tE1kD1vbB(~92743403 ^ -92745446));
            translators.Add(ad.cg.tE1kD1vbB(-103055935 >> 1 ^ -51530086), ad.cg.tE1kD1vbB(1261907622 >> 6 ^ 19715198));
            translators.Add(ad.cg.tE1kD1vbB(-235736382 ^ -235734072), ad.cg.tE1kD1vbB(1515596595 ^ 129796115 ^ 1575660150));
            translators.Add(ad.cg.tE1kD1vbB(-1391946383 ^ -1391944699), ad.cg.tE1kD1vbB(-1549677808 ^ -1549679954));
            translators.Add(ad.cg.tE1kD1vbB(301951573 << 5 ^ 1072513912), ad.cg.tE1kD1vbB(-340941255 ^ -340939747));
            translators.Add(ad.cg.tE1kD1vbB(unchecked(-301293704 + -381425173) ^ -682720435), ad.cg.tE1kD1vbB(80464608 ^ 80461976));
            translators.Add(ad.cg.tE1kD1vbB(~1263060976 ^ -1263062397), ad.cg.tE1kD1vbB(784771252 ^ 784769644));
            translators.Add(ad.cg.tE1kD1vbB(102178807 ^ 102176001), ad.cg.tE1kD1vbB(2086189940 ^ 2086187060));
            translators.Add(ad.cg.tE1kD1vbB(784771252 ^ 784770006), ad.cg.tE1kD1vbB(unchecked(-(-72006433)) ^ 72003727));
            translators.Add(ad.cg.tE1kD1vbB(unchecked(1584190542 + -2041780242) ^ -457590840), ad.cg.tE1kD1vbB(-1485152368 ^ -1485155410));
            translators.Add(ad.cg.tE1kD1vbB(unchecked(1903431640 + 1395131897) ^ -996402771), ad.cg.tE1kD1vbB(896650702 ^ 896647430));
            translators.Add(ad.cg.tE1kD1vbB(-390272926 ^ -390273678), ad.cg.tE1kD1vbB(unchecked(546448557 + -294591704) ^ 251857551));
            unchecked
            {
                translators.Add(ad.cg.tE1kD1vbB(-(-1574807925) ^ 1574806779), ad.cg.tE1kD1vbB(-301293704 + -381425173 ^ -682720071));
            }
            unchecked
            {
                translators.Add(ad.cg.tE1kD1vbB(-(805057894) ^ -805058718), ad.cg.tE1kD1vbB(-555537758 - -344161635 ^ -211376569));
            }
            
        }
    }
}
