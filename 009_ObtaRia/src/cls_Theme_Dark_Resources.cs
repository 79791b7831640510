/*
 * Exposes read-only static Bitmap properties, each of which loads one image from the class's
 * ResourceManager every time its getter runs. Each getter folds a constant int expression, passes
 * it to ResourceKeyResolver.tE1kD1vbB, and uses the string that comes back as the resource name
 * for ResourceManager.GetObject, together with resourceCulture. The properties keep no state of
 * their own beyond those two shared members, so they can be read in any order. The loaded resource
 * depends only on the constant expression, not on the property name, so renaming a property never
 * changes which image it returns.
 */
using App.Resources;
using System.Drawing;
using System.Resources;
using ObtaRia;

namespace ObtaRia
{
	internal partial class cls_Theme_Dark_Resources
	{
		/// <summary>
		/// XOR is left-associative, so this argument is (-685306186 ^ -2068419792) ^ 1402035412.
		/// The first two operands recur in DrawingRemoveClosed, HRLine and LRUp, which differ only
		/// in their third operand.
		/// </summary>
		internal static Bitmap chart_technical_drawings_3driverspatt_20x20
		{
			// There is no setter and no backing field, so nothing is cached here and every read
			// repeats the whole lookup.
			get
			{
				// GetObject returns null when no resource with the resolved name exists in the
				// culture fallback chain, and casting null to Bitmap gives null rather than
				// throwing. A resource that exists but is not a Bitmap makes this cast throw
				// InvalidCastException.
				return (Bitmap)ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(-685306186 ^ -2068419792 ^ 1402035412), resourceCulture);
			}
		}

		/// <summary>
		/// The resource name comes from the integer, not from the property name. If two getters
		/// ever fold to the same int, they load the same resource.
		/// </summary>
		internal static Bitmap chart_technical_drawings_abcd_20x20
		{
			get
			{
				// Every operand is a literal, so the compiler folds the whole argument to one int
				// and only the resolver call and the lookup happen at run time.
				return (Bitmap)ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(50855004 ^ 50841072), resourceCulture);
			}
		}

		internal static Bitmap chart_technical_drawings_ArrawUp
		{
			get
			{
				// resourceCulture is passed unchanged. If it is null, ResourceManager uses the
				// current UI culture, and either way lookup falls back through parent cultures to
				// the neutral resources.
				return (Bitmap)ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(-2063618334 ^ -2063624428), resourceCulture);
			}
		}

		internal static Bitmap chart_technical_drawings_ArrowDown
		{
			get
			{
				// Negating the negative literal gives 326180897, which is then XORed with
				// 326179355. unchecked cannot matter here, because the only negation that
				// overflows is that of int.MinValue.
				return (Bitmap)ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(unchecked(-(-326180897)) ^ 326179355), resourceCulture);
			}
		}

		internal static Bitmap chart_technical_drawings_ArrowLine
		{
			get
			{
				return (Bitmap)ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(-1485152368 ^ -1485150958), resourceCulture);
			}
		}

		internal static Bitmap chart_technical_drawings_ArrowsLeft
		{
			get
			{
				return (Bitmap)ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(-1290911907 ^ -1290926697), resourceCulture);
			}
		}

		internal static Bitmap chart_technical_drawings_ArrowsRight
		{
			get
			{
				// -(-1574807925) is 1574807925. LockDrawIcon begins from the same value with a
				// different right operand.
				return (Bitmap)ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(unchecked(-(-1574807925)) ^ 1574802017), resourceCulture);
			}
		}

		internal static Bitmap chart_technical_drawings_balloon
		{
			get
			{
				return (Bitmap)ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(-1624486835 ^ -1624475859), resourceCulture);
			}
		}

		internal static Bitmap chart_technical_drawings_callout
		{
			get
			{
				return (Bitmap)ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(-618471139 ^ -618472775), resourceCulture);
			}
		}

		internal static Bitmap chart_technical_drawings_ChannelCross
		{
			get
			{
				// Here the negation is applied to a positive literal, producing -596274364 before
				// the XOR with -596268884.
				return (Bitmap)ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(unchecked(-(596274364)) ^ -596268884), resourceCulture);
			}
		}

		internal static Bitmap chart_technical_drawings_ChannelE
		{
			get
			{
				// 598809331 + -1083556435 is -484747104, which fits in an int, so unchecked leaves
				// this value as it is. It only changes results whose sum leaves the int range, as
				// in CycleC.
				return (Bitmap)ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(unchecked(598809331 + -1083556435) ^ -484744042), resourceCulture);
			}
		}

		internal static Bitmap chart_technical_drawings_ChannelE_2
		{
			get
			{
				// This is a three-operand XOR whose first two operands appear nowhere else in this
				// class. It still folds at compile time, left to right.
				return (Bitmap)ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(1515596595 ^ 129796115 ^ 1575657308), resourceCulture);
			}
		}

		internal static Bitmap chart_technical_drawings_ChannelGrid
		{
			get
			{
				return (Bitmap)ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(2086189940 ^ 2086176690), resourceCulture);
			}
		}

		internal static Bitmap chart_technical_drawings_ChannelM
		{
			get
			{
				return (Bitmap)ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(2107136034 ^ 2107139376), resourceCulture);
			}
		}

		internal static Bitmap chart_technical_drawings_Circle
		{
			get
			{
				return (Bitmap)ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(-1549677808 ^ -1549666744), resourceCulture);
			}
		}

		internal static Bitmap chart_technical_drawings_CircleA
		{
			get
			{
				return (Bitmap)ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(1415024523 ^ 1415033361), resourceCulture);
			}
		}

		internal static Bitmap chart_technical_drawings_CircleFib
		{
			get
			{
				// Shift binds tighter than XOR, so 1065419940 is shifted left by 5 before the XOR.
				// Bits pushed past bit 31 are dropped, and constant shifts never raise an overflow
				// error, so no unchecked is needed.
				return (Bitmap)ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(1065419940 << 5 ^ -266294946), resourceCulture);
			}
		}

		internal static Bitmap chart_technical_drawings_CircleM
		{
			get
			{
				// Right shift of a negative int is arithmetic and copies the sign bit in, so
				// -513145369 >> 6 stays negative. RectBand and Segment_with_angle start from the
				// same shifted value.
				return (Bitmap)ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(-513145369 >> 6 ^ -8022479), resourceCulture);
			}
		}

		internal static Bitmap chart_technical_drawings_CirlceCustom
		{
			get
			{
				// 761553650 - 2051195075 is -1289641425. InsideFork and Line5 reuse this left
				// operand, so the three keys differ only through their final operand.
				return (Bitmap)ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(unchecked(761553650 - 2051195075) ^ -1289642939), resourceCulture);
			}
		}

		internal static Bitmap chart_technical_drawings_curve
		{
			get
			{
				return (Bitmap)ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(955612057 ^ 955598113), resourceCulture);
			}
		}

		internal static Bitmap chart_technical_drawings_CycleC
		{
			get
			{
				// Worked overflow: 1099869542 + 1906971231 is 3006840773, above int.MaxValue
				// 2147483647. Under unchecked it wraps to 3006840773 - 4294967296 = -1288126523
				// before the XOR, and without unchecked this constant expression would not
				// compile.
				return (Bitmap)ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(unchecked(1099869542 + 1906971231) ^ -1288142531), resourceCulture);
			}
		}

		internal static Bitmap chart_technical_drawings_CycleE
		{
			get
			{
				return (Bitmap)ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(-480441820 ^ -480430818), resourceCulture);
			}
		}

		internal static Bitmap chart_technical_drawings_CycleF
		{
			get
			{
				// -1179424211 + -1439942225 is -2619366436, below int.MinValue, so it wraps up by
				// 2^32 to 1675600860. LetterB and Number2 start from this same wrapped value.
				return (Bitmap)ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(unchecked(-1179424211 + -1439942225) ^ 1675599008), resourceCulture);
			}
		}

		internal static Bitmap chart_technical_drawings_CycleSqr
		{
			get
			{
				return (Bitmap)ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(784771252 ^ 784766730), resourceCulture);
			}
		}

		internal static Bitmap chart_technical_drawings_CycleSym
		{
			get
			{
				// 112865589 << 1 is 225731178, with no bits lost. elliott_1 and QuadrantLines XOR
				// the same shifted value with other right operands.
				return (Bitmap)ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(112865589 << 1 ^ 225714798), resourceCulture);
			}
		}

		internal static Bitmap chart_technical_drawings_dislike_icon
		{
			get
			{
				return (Bitmap)ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(unchecked(-(1536875249)) ^ -1536858811), resourceCulture);
			}
		}

		internal static Bitmap chart_technical_drawings_DrawingRemoveClosed
		{
			get
			{
				// With shared a and b, (a ^ b) ^ c and (a ^ b) ^ d differ exactly by c ^ d. These
				// getters can therefore only collide when their third operands are equal.
				return (Bitmap)ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(-685306186 ^ -2068419792 ^ 1402021150), resourceCulture);
			}
		}

		internal static Bitmap chart_technical_drawings_elliott_1
		{
			get
			{
				return (Bitmap)ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(112865589 << 1 ^ 225714846), resourceCulture);
			}
		}

		internal static Bitmap chart_technical_drawings_elliott_a
		{
			get
			{
				return (Bitmap)ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(1384818230 ^ 1384834826), resourceCulture);
			}
		}

		internal static Bitmap chart_technical_drawings_elliott_cA
		{
			get
			{
				return (Bitmap)ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(-1658829411 ^ -1658846183), resourceCulture);
			}
		}

		internal static Bitmap chart_technical_drawings_elliott_i
		{
			get
			{
				return (Bitmap)ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(-2119370360 ^ -2119387066), resourceCulture);
			}
		}

		internal static Bitmap chart_technical_drawings_elliott_Ic
		{
			get
			{
				// 1415024523 is also the left operand in CircleA and eraser_active. Each right
				// operand here is distinct, so the four keys stay distinct.
				return (Bitmap)ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(1415024523 ^ 1415040413), resourceCulture);
			}
		}

		internal static Bitmap chart_technical_drawings_Ellipse
		{
			get
			{
				// ~ binds tighter than XOR and equals -x - 1 for a two's-complement int, so
				// ~1263060976 is -1263060977. Line1 uses the same complemented value.
				return (Bitmap)ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(~1263060976 ^ -1263043985), resourceCulture);
			}
		}

		internal static Bitmap chart_technical_drawings_eraser_active
		{
			get
			{
				return (Bitmap)ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(1415024523 ^ 1415040303), resourceCulture);
			}
		}

		internal static Bitmap chart_technical_drawings_FanFib
		{
			get
			{
				// 1123279486 >> 3 is a positive right shift, dividing by 8 and dropping the
				// remainder: 1123279486 = 8 * 140409935 + 6, giving 140409935.
				return (Bitmap)ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(1123279486 >> 3 ^ 140394171), resourceCulture);
			}
		}

		internal static Bitmap chart_technical_drawings_FibLine
		{
			get
			{
				// -1130630810 + -867392868 is -1998023678, inside the int range, so no wrap
				// occurs.
				return (Bitmap)ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(unchecked(-1130630810 + -867392868) ^ -1998006476), resourceCulture);
			}
		}

		internal static Bitmap chart_technical_drawings_FibLineA
		{
			get
			{
				return (Bitmap)ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(-370388556 ^ -370404658), resourceCulture);
			}
		}

		internal static Bitmap chart_technical_drawings_FibLineProjection
		{
			get
			{
				return (Bitmap)ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(-407308164 ^ -407323716), resourceCulture);
			}
		}

		internal static Bitmap chart_technical_drawings_fibochannel
		{
			get
			{
				// By the ~x = -x - 1 rule, ~-688718323 is 688718322.
				// chart_toolbar_double_elliot_technicaldrawings reuses this value.
				return (Bitmap)ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(~-688718323 ^ 688735722), resourceCulture);
			}
		}

		internal static Bitmap chart_technical_drawings_FiboTiming
		{
			get
			{
				return (Bitmap)ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(1367462090 ^ 1367446702), resourceCulture);
			}
		}

		internal static Bitmap chart_technical_drawings_fibSpeedFan
		{
			get
			{
				// Subtracting a negative adds: -2103011673 - -1531974587 is -571037086, in range.
				return (Bitmap)ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(unchecked(-2103011673 - -1531974587) ^ -571019572), resourceCulture);
			}
		}

		internal static Bitmap chart_technical_drawings_flag_icon
		{
			get
			{
				// -(-72006433) is 72006433. PercentLineA XORs the same value with a different
				// right operand.
				return (Bitmap)ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(unchecked(-(-72006433)) ^ 72024027), resourceCulture);
			}
		}

		internal static Bitmap chart_technical_drawings_GannBox
		{
			get
			{
				return (Bitmap)ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(1714229692 ^ 1714246910), resourceCulture);
			}
		}

		internal static Bitmap chart_technical_drawings_gannFan
		{
			get
			{
				return (Bitmap)ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(834744009 ^ 834759503), resourceCulture);
			}
		}

		internal static Bitmap chart_technical_drawings_hidedrawings
		{
			get
			{
				// An arithmetic right shift rounds toward negative infinity, so -103055935 >> 1 is
				// -51527968, not -51527967. zeroivePattern_20x20 starts from the same value.
				return (Bitmap)ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(-103055935 >> 1 ^ -51512534), resourceCulture);
			}
		}

		internal static Bitmap chart_technical_drawings_HLine
		{
			get
			{
				return (Bitmap)ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(1503303668 ^ 1503318508), resourceCulture);
			}
		}

		internal static Bitmap chart_technical_drawings_HRLine
		{
			get
			{
				return (Bitmap)ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(-685306186 ^ -2068419792 ^ 1402020830), resourceCulture);
			}
		}

		internal static Bitmap chart_technical_drawings_ImgFix
		{
			get
			{
				return (Bitmap)ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(-92476199 ^ -92493245), resourceCulture);
			}
		}

		internal static Bitmap chart_technical_drawings_InsideFork
		{
			get
			{
				return (Bitmap)ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(unchecked(761553650 - 2051195075) ^ -1289624333), resourceCulture);
			}
		}

		internal static Bitmap chart_technical_drawings_LetterA
		{
			get
			{
				return (Bitmap)ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(1367462090 ^ 1367447532), resourceCulture);
			}
		}

		internal static Bitmap chart_technical_drawings_LetterB
		{
			get
			{
				return (Bitmap)ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(unchecked(-1179424211 + -1439942225) ^ 1675617462), resourceCulture);
			}
		}

		internal static Bitmap chart_technical_drawings_LetterC
		{
			get
			{
				// 1736209910 + 1990835607 is 3727045517, over int.MaxValue, so the unchecked sum
				// wraps to 3727045517 - 4294967296 = -567921779.
				return (Bitmap)ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(unchecked(1736209910 + 1990835607) ^ -567905245), resourceCulture);
			}
		}

		internal static Bitmap chart_technical_drawings_LetterD
		{
			get
			{
				return (Bitmap)ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(-1547446362 ^ -1547464620), resourceCulture);
			}
		}

		internal static Bitmap chart_technical_drawings_like_icon
		{
			get
			{
				// Another three-operand XOR whose operands are unique to this getter, evaluated
				// left to right at compile time.
				return (Bitmap)ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(107471329 ^ 2002015426 ^ 1899232533), resourceCulture);
			}
		}

		internal static Bitmap chart_technical_drawings_Line1
		{
			get
			{
				return (Bitmap)ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(~1263060976 ^ -1263046543), resourceCulture);
			}
		}

		internal static Bitmap chart_technical_drawings_Line2
		{
			get
			{
				return (Bitmap)ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(1866453575 ^ 1866439417), resourceCulture);
			}
		}

		internal static Bitmap chart_technical_drawings_Line3
		{
			get
			{
				return (Bitmap)ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(1390301532 ^ 1390287266), resourceCulture);
			}
		}

		internal static Bitmap chart_technical_drawings_Line4
		{
			get
			{
				return (Bitmap)ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(-1681582116 ^ -1681563934), resourceCulture);
			}
		}

		internal static Bitmap chart_technical_drawings_Line5
		{
			get
			{
				return (Bitmap)ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(unchecked(761553650 - 2051195075) ^ -1289622703), resourceCulture);
			}
		}

		internal static Bitmap chart_technical_drawings_Line8
		{
			get
			{
				return (Bitmap)ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(1970562279 ^ 1970548057), resourceCulture);
			}
		}

		internal static Bitmap chart_technical_drawings_LockDrawIcon
		{
			get
			{
				return (Bitmap)ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(unchecked(-(-1574807925)) ^ 1574822027), resourceCulture);
			}
		}

		internal static Bitmap chart_technical_drawings_LockIcon
		{
			get
			{
				// 1078490029 << 6 multiplies by 64 and keeps only the low 32 bits. The shifted int
				// therefore need not keep the sign or size of 1078490029.
				return (Bitmap)ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(1078490029 << 6 ^ 303866124), resourceCulture);
			}
		}

		internal static Bitmap chart_technical_drawings_LRAChannel
		{
			get
			{
				return (Bitmap)ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(1138168209 >> 6 ^ 17766100), resourceCulture);
			}
		}

		internal static Bitmap chart_technical_drawings_LRChannel
		{
			get
			{
				// 1214245027 * 4 is 4856980108, beyond the int range. The shift keeps the low 32
				// bits, 4856980108 - 4294967296 = 562012812, and Sin starts from that same value.
				return (Bitmap)ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(1214245027 << 2 ^ 562030672), resourceCulture);
			}
		}

		internal static Bitmap chart_technical_drawings_LRDown
		{
			get
			{
				return (Bitmap)ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(-1982731255 ^ -1982748883), resourceCulture);
			}
		}

		internal static Bitmap chart_technical_drawings_LRError
		{
			get
			{
				return (Bitmap)ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(-1391946383 ^ -1391927785), resourceCulture);
			}
		}

		internal static Bitmap chart_technical_drawings_LROChannel
		{
			get
			{
				return (Bitmap)ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(955612057 ^ 955592755), resourceCulture);
			}
		}

		internal static Bitmap chart_technical_drawings_LRSingle
		{
			get
			{
				// 1216118423 >> 6 divides a positive int by 64, discarding the low six bits.
				return (Bitmap)ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(1216118423 >> 6 ^ 18987534), resourceCulture);
			}
		}

		internal static Bitmap chart_technical_drawings_LRSTD
		{
			get
			{
				return (Bitmap)ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(1190242219 ^ 1190259601), resourceCulture);
			}
		}

		internal static Bitmap chart_technical_drawings_LRUp
		{
			get
			{
				return (Bitmap)ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(-685306186 ^ -2068419792 ^ 1402022396), resourceCulture);
			}
		}

		internal static Bitmap chart_technical_drawings_LRUpDown
		{
			get
			{
				// 267282873 + 157485802 is 424768675, well within range, so unchecked has no
				// effect.
				return (Bitmap)ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(unchecked(267282873 + 157485802) ^ 424753179), resourceCulture);
			}
		}

		internal static Bitmap chart_technical_drawings_magnet_disabled
		{
			get
			{
				return (Bitmap)ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(849007752 ^ 848992374), resourceCulture);
			}
		}

		internal static Bitmap chart_technical_drawings_magnet_new_1
		{
			get
			{
				return (Bitmap)ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(unchecked(2055481476 - 60918629) ^ 1994575949), resourceCulture);
			}
		}

		internal static Bitmap chart_technical_drawings_magnet_new_2
		{
			get
			{
				// Left shift of a negative int still multiplies by 16 and truncates to 32 bits, so
				// the sign of the shifted value can change.
				return (Bitmap)ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(-673881063 << 4 ^ 2102791216), resourceCulture);
			}
		}

		internal static Bitmap chart_technical_drawings_magnet_new_3
		{
			get
			{
				// -1732173153 << 3 multiplies by 8 and truncates to 32 bits before the XOR.
				return (Bitmap)ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(-1732173153 << 3 ^ -972465898), resourceCulture);
			}
		}

		internal static Bitmap chart_technical_drawings_Number1
		{
			get
			{
				return (Bitmap)ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(-384280483 ^ -384297375), resourceCulture);
			}
		}

		internal static Bitmap chart_technical_drawings_Number2
		{
			get
			{
				return (Bitmap)ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(unchecked(-1179424211 + -1439942225) ^ 1675619676), resourceCulture);
			}
		}

		internal static Bitmap chart_technical_drawings_Number3
		{
			get
			{
				return (Bitmap)ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(-618471139 ^ -618483751), resourceCulture);
			}
		}

		internal static Bitmap chart_technical_drawings_Number4
		{
			get
			{
				return (Bitmap)ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(1503303668 ^ 1503320316), resourceCulture);
			}
		}

		internal static Bitmap chart_technical_drawings_Number5
		{
			get
			{
				return (Bitmap)ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(784771252 ^ 784787448), resourceCulture);
			}
		}

		internal static Bitmap chart_technical_drawings_Number6
		{
			get
			{
				return (Bitmap)ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(1334791235 ^ 1334772691), resourceCulture);
			}
		}

		internal static Bitmap chart_technical_drawings_ObjectTree
		{
			get
			{
				return (Bitmap)ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(-1658829411 ^ -1658844599), resourceCulture);
			}
		}

		internal static Bitmap chart_technical_drawings_ParralleloGram
		{
			get
			{
				return (Bitmap)ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(766298353 ^ 766286063), resourceCulture);
			}
		}

		internal static Bitmap chart_technical_drawings_PercentLine
		{
			get
			{
				return (Bitmap)ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(unchecked(-(805057894)) ^ -805070102), resourceCulture);
			}
		}

		internal static Bitmap chart_technical_drawings_PercentLineA
		{
			get
			{
				return (Bitmap)ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(unchecked(-(-72006433)) ^ 72018845), resourceCulture);
			}
		}

		internal static Bitmap chart_technical_drawings_PercentLineProjection
		{
			get
			{
				// -137019360 + -1898327523 is -2035346883, just above int.MinValue -2147483648, so
				// it does not wrap.
				return (Bitmap)ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(unchecked(-137019360 + -1898327523) ^ -2035334345), resourceCulture);
			}
		}

		internal static Bitmap chart_technical_drawings_Pin
		{
			get
			{
				// -1978999510 + 1210888160 is -768111350, in range.
				return (Bitmap)ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(unchecked(-1978999510 + 1210888160) ^ -768091040), resourceCulture);
			}
		}

		internal static Bitmap chart_technical_drawings_PinAnchor
		{
			get
			{
				// Arithmetic right shift: -542864607 >> 3 stays negative and rounds toward
				// negative infinity.
				return (Bitmap)ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(-542864607 >> 3 ^ -67845950), resourceCulture);
			}
		}

		internal static Bitmap chart_technical_drawings_pitchfan
		{
			get
			{
				return (Bitmap)ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(1503303668 ^ 1503315482), resourceCulture);
			}
		}

		internal static Bitmap chart_technical_drawings_PitchFORK
		{
			get
			{
				return (Bitmap)ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(834744009 ^ 834764029), resourceCulture);
			}
		}

		internal static Bitmap chart_technical_drawings_PriceLine
		{
			get
			{
				// 1903431640 + 1395131897 is 3298563537, past int.MaxValue, so under unchecked it
				// becomes 3298563537 - 4294967296 = -996403759.
				return (Bitmap)ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(unchecked(1903431640 + 1395131897) ^ -996390995), resourceCulture);
			}
		}

		internal static Bitmap chart_technical_drawings_QuadrantLines
		{
			get
			{
				return (Bitmap)ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(112865589 << 1 ^ 225718446), resourceCulture);
			}
		}

		internal static Bitmap chart_technical_drawings_Rect
		{
			get
			{
				return (Bitmap)ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(unchecked(-(-1494326397)) ^ 1494339433), resourceCulture);
			}
		}

		internal static Bitmap chart_technical_drawings_RectBand
		{
			get
			{
				return (Bitmap)ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(-513145369 >> 6 ^ -7996603), resourceCulture);
			}
		}

		internal static Bitmap chart_technical_drawings_RectPrice
		{
			get
			{
				// This three-operand XOR has operands used nowhere else here. RectRound and
				// Traingle are built the same way from their own unique operands.
				return (Bitmap)ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(590435108 ^ -334067700 ^ -819492688), resourceCulture);
			}
		}

		internal static Bitmap chart_technical_drawings_RectRound
		{
			get
			{
				return (Bitmap)ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(-1621883889 ^ 581786426 ^ -1107751723), resourceCulture);
			}
		}

		internal static Bitmap chart_technical_drawings_SchiffFork
		{
			get
			{
				return (Bitmap)ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(757968624 ^ 757988056), resourceCulture);
			}
		}

		internal static Bitmap chart_technical_drawings_Segment
		{
			get
			{
				return (Bitmap)ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(896650702 ^ 896637372), resourceCulture);
			}
		}

		internal static Bitmap chart_technical_drawings_Segment_with_angle
		{
			get
			{
				return (Bitmap)ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(-513145369 >> 6 ^ -7996255), resourceCulture);
			}
		}

		internal static Bitmap chart_technical_drawings_sholder_20x20
		{
			get
			{
				return (Bitmap)ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(-480494090 ^ -480483098), resourceCulture);
			}
		}

		internal static Bitmap chart_technical_drawings_Sin
		{
			get
			{
				return (Bitmap)ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(1214245027 << 2 ^ 562034668), resourceCulture);
			}
		}

		internal static Bitmap chart_technical_drawings_SpiralA
		{
			get
			{
				return (Bitmap)ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(-384280483 ^ -384299583), resourceCulture);
			}
		}

		internal static Bitmap chart_technical_drawings_SpiralH
		{
			get
			{
				// -338792315 - 1751041388 is -2089833703, still above int.MinValue, so no wrap
				// occurs.
				return (Bitmap)ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(unchecked(-338792315 - 1751041388) ^ -2089812231), resourceCulture);
			}
		}

		internal static Bitmap chart_technical_drawings_SpiralI
		{
			get
			{
				return (Bitmap)ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(-2119370360 ^ -2119389268), resourceCulture);
			}
		}

		internal static Bitmap chart_technical_drawings_SpiralL
		{
			get
			{
				return (Bitmap)ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(-825697843 >> 3 ^ -103199407), resourceCulture);
			}
		}

		internal static Bitmap chart_technical_drawings_SpiralP
		{
			get
			{
				return (Bitmap)ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(2001257685 ^ 2001244793), resourceCulture);
			}
		}

		internal static Bitmap chart_technical_drawings_svgs
		{
			get
			{
				// 1217789448 - -864873158 is 2082662606, which is 64821041 below int.MaxValue, so
				// no wrap occurs.
				return (Bitmap)ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(unchecked(1217789448 - -864873158) ^ 2082651710), resourceCulture);
			}
		}

		internal static Bitmap chart_technical_drawings_Text
		{
			get
			{
				return (Bitmap)ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(-640206263 ^ -640193177), resourceCulture);
			}
		}

		internal static Bitmap chart_technical_drawings_TextAnchored
		{
			get
			{
				return (Bitmap)ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(2001257685 ^ 2001245113), resourceCulture);
			}
		}

		internal static Bitmap chart_technical_drawings_tironeLevels
		{
			get
			{
				// 301951573 * 32 is 9662450336. Keeping the low 32 bits gives 9662450336 - 2 *
				// 4294967296 = 1072515744.
				return (Bitmap)ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(301951573 << 5 ^ 1072504090), resourceCulture);
			}
		}

		internal static Bitmap chart_technical_drawings_Traingle
		{
			get
			{
				return (Bitmap)ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(-1127559149 ^ -1111617199 ^ 24418634), resourceCulture);
			}
		}

		internal static Bitmap chart_technical_drawings_tripattren_20x20
		{
			get
			{
				return (Bitmap)ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(unchecked(-(1097170182)) ^ -1097147724), resourceCulture);
			}
		}

		internal static Bitmap chart_technical_drawings_VLine
		{
			get
			{
				return (Bitmap)ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(-1409005705 ^ -1409015853), resourceCulture);
			}
		}

		internal static Bitmap chart_technical_drawings_xabcd_20x20
		{
			get
			{
				return (Bitmap)ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(473488126 ^ 473465370), resourceCulture);
			}
		}

		internal static Bitmap chart_technical_drawings_zeroivePattern_20x20
		{
			get
			{
				return (Bitmap)ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(-103055935 >> 1 ^ -51517488), resourceCulture);
			}
		}

		internal static Bitmap chart_text_bold
		{
			get
			{
				// 638094120 * 8 is 5104752960, and truncation to 32 bits gives 5104752960 -
				// 4294967296 = 809785664 before the XOR.
				return (Bitmap)ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(638094120 << 3 ^ 809763022), resourceCulture);
			}
		}

		internal static Bitmap chart_text_italic
		{
			get
			{
				// -555537758 - -344161635 is -211376123, in range.
				return (Bitmap)ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(unchecked(-555537758 - -344161635) ^ -211357259), resourceCulture);
			}
		}

		internal static Bitmap chart_tickerchart_logo_dark
		{
			get
			{
				// 1576631450 >> 4 is 98539465, since 1576631450 = 16 * 98539465 + 10 and the
				// remainder is dropped.
				return (Bitmap)ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(1576631450 >> 4 ^ 98553375), resourceCulture);
			}
		}

		internal static Bitmap chart_tickerchart_logo_light
		{
			get
			{
				return (Bitmap)ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(886195031 ^ 886184263), resourceCulture);
			}
		}

		internal static Bitmap chart_toolbar_crosshair
		{
			get
			{
				// The text, logo and toolbar getters follow the same lookup, so a missing resource
				// gives null here too, not an exception.
				return (Bitmap)ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(-1982731255 ^ -1982745019), resourceCulture);
			}
		}

		internal static Bitmap chart_toolbar_double_elliot_technicaldrawings
		{
			get
			{
				// This starts from the same complemented value as fibochannel. Only the right
				// operand 688741260 tells the two keys apart.
				return (Bitmap)ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(~-688718323 ^ 688741260), resourceCulture);
			}
		}

		internal static Bitmap chart_toolbar_news
		{
			get
			{
				return (Bitmap)ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(unchecked(-(1536875249)) ^ -1536852013), resourceCulture);
			}
		}

		internal static Bitmap chart_toolbar_triangle_elliot_technicaldrawings
		{
			get
			{
				// 849007752 is also the left operand in magnet_disabled. The distinct right
				// operands 848990092 and 848992374 keep the two keys apart.
				return (Bitmap)ResourceManager.GetObject(ResourceKeyResolver.tE1kD1vbB(849007752 ^ 848990092), resourceCulture);
			}
		}
	}
}
