/*
 * Decodes fixed byte ranges of one shared byte array into strings. Each reader passes a hard-coded
 * byte offset and byte count to Encoding.GetString, reading from the static EncodedData with the
 * static TextEncoding. Both fields start out null, so other code has to assign them before the
 * first reader runs; otherwise the call fails on the null encoding or the null array. No result is
 * cached, so every call decodes again and reflects whatever the two fields hold at that moment.
 * Many ranges abut or overlap, so one stretch of bytes can feed several strings, and editing it
 * changes each of them.
 */
namespace Support
{
    using System.Text;

    internal sealed partial class StringTable
    {
        /// <summary>
        /// Holds the bytes that each reader here slices. A reader throws
        /// ArgumentOutOfRangeException when its offset plus count runs past the array's end. For
        /// example, ReadStringAt49154Len18 needs at least 49154 + 18 = 49172 bytes. Because the
        /// field is a writable static, replacing the array changes the results of all later calls;
        /// calls that already returned keep their strings.
        /// </summary>
        internal static byte[] EncodedData;
        /// <summary>
        /// Maps the sliced bytes to characters. The counts passed by the readers are byte counts,
        /// not character counts: with a two-byte encoding, 400 bytes become 200 characters, and
        /// with a one-byte encoding they become 400. If an encoding's characters can span a slice
        /// boundary, the cut bytes are decoded under that encoding's fallback rules, which may
        /// substitute characters or throw DecoderFallbackException.
        /// </summary>
        internal static Encoding TextEncoding;

        /// <summary>
        /// Takes bytes 5744–5745. The range begins exactly where ReadStringAt5640Len104 ends (5640
        /// + 104 = 5744) and ends where ReadStringAt5746Len22 begins, so the three ranges sit back
        /// to back without sharing a byte.
        /// </summary>
        internal static string ReadStringAt5744Len2()
        {
            return TextEncoding.GetString(EncodedData, 5744, 2);
        }

        /// <summary>
        /// Takes 14 bytes starting where ReadStringAt26968Len40 stops (26968 + 40 = 27008). It
        /// needs EncodedData to be at least 27022 bytes long, or GetString throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        internal static string ReadStringAt27008Len14()
        {
            return TextEncoding.GetString(EncodedData, 27008, 14);
        }

        /// <summary>
        /// Covers bytes 62–461 and stops at 462, where both ReadStringAt462Len2 and
        /// ReadStringAt462Len44 start. The two-byte ranges at 76 and 108 fall inside this one, so
        /// changing those bytes also changes this 400-byte result.
        /// </summary>
        internal static string ReadStringAt62Len400()
        {
            return TextEncoding.GetString(EncodedData, 62, 400);
        }

        /// <summary>
        /// Covers bytes 15188–15587 and forms a chain: ReadStringAt15040Len148 ends at 15188 (15040
        /// + 148), and ReadStringAt15588Len20 starts at 15588 (15188 + 400). Shifting this range
        /// would open a gap in that chain or make it overlap.
        /// </summary>
        internal static string ReadStringAt15188Len400()
        {
            return TextEncoding.GetString(EncodedData, 15188, 400);
        }

        /// <summary>
        /// Decodes 380 bytes on each call; because nothing is kept, calling it in a loop repeats
        /// the full decode every time. The offset and the count are both even.
        /// </summary>
        internal static string ReadStringAt7072Len380()
        {
            return TextEncoding.GetString(EncodedData, 7072, 380);
        }

        /// <summary>
        /// Reads 48462 through 48821 (48462 + 360 = 48822). It depends on EncodedData reaching at
        /// least 48822 bytes.
        /// </summary>
        internal static string ReadStringAt48462Len360()
        {
            return TextEncoding.GetString(EncodedData, 48462, 360);
        }

        /// <summary>
        /// Covers 41140–41519, a 380-byte range. A null EncodedData makes GetString throw
        /// ArgumentNullException; a null TextEncoding fails before GetString is reached.
        /// </summary>
        internal static string ReadStringAt41140Len380()
        {
            return TextEncoding.GetString(EncodedData, 41140, 380);
        }

        /// <summary>
        /// Reads bytes 6554–6933 (6554 + 380 = 6934). The count is in bytes, so the returned
        /// string's length depends on TextEncoding.
        /// </summary>
        internal static string ReadStringAt6554Len380()
        {
            return TextEncoding.GetString(EncodedData, 6554, 380);
        }

        /// <summary>
        /// Spans 24458–24817; the count of 360 is given in bytes, so 360 bytes under a two-byte
        /// encoding produce 180 characters.
        /// </summary>
        internal static string ReadStringAt24458Len360()
        {
            return TextEncoding.GetString(EncodedData, 24458, 360);
        }

        /// <summary>
        /// Begins at 16428, where ReadStringAt16416Len12 ends (16416 + 12). ReadStringAt16390Len22
        /// ends at 16412, leaving four bytes between those two that neither covers.
        /// </summary>
        internal static string ReadStringAt16428Len360()
        {
            return TextEncoding.GetString(EncodedData, 16428, 360);
        }

        /// <summary>
        /// Covers 31592–31931 (31592 + 340 = 31932). It gives a fresh string on each call rather
        /// than a stored one.
        /// </summary>
        internal static string ReadStringAt31592Len340()
        {
            return TextEncoding.GetString(EncodedData, 31592, 340);
        }

        /// <summary>
        /// Covers 2478–2797 and ends at 2798, where ReadStringAt2798Len18 starts;
        /// ReadStringAt2808Len8 lies inside that next range, and both of those end at 2816.
        /// </summary>
        internal static string ReadStringAt2478Len320()
        {
            return TextEncoding.GetString(EncodedData, 2478, 320);
        }

        /// <summary>
        /// Starts at 44980, the end of a chain: ReadStringAt44960Len10 ends at 44970,
        /// ReadStringAt44970Len10 ends at 44980, and this 360-byte range then runs to 45339.
        /// </summary>
        internal static string ReadStringAt44980Len360()
        {
            return TextEncoding.GetString(EncodedData, 44980, 360);
        }

        /// <summary>
        /// Spans 36612–36947 and is followed directly by ReadStringAt36948Len34, which ends at
        /// 36982, where ReadStringAt36982Len6 begins. That gives three contiguous ranges.
        /// </summary>
        internal static string ReadStringAt36612Len336()
        {
            return TextEncoding.GetString(EncodedData, 36612, 336);
        }

        /// <summary>
        /// Covers 29144–29543. ReadStringAt29128Len14 ends at 29142, two bytes short of this start,
        /// so the two ranges do not share bytes.
        /// </summary>
        internal static string ReadStringAt29144Len400()
        {
            return TextEncoding.GetString(EncodedData, 29144, 400);
        }

        /// <summary>
        /// Sits in a chain: ReadStringAt43128Len76 ends at 43204, this range runs 400 bytes to
        /// 43604, and ReadStringAt43604Len8 starts there.
        /// </summary>
        internal static string ReadStringAt43204Len400()
        {
            return TextEncoding.GetString(EncodedData, 43204, 400);
        }

        /// <summary>
        /// Runs 12150–12457. ReadStringAt12024Len126 ends at its start (12024 + 126 = 12150), and
        /// the ranges at 12458 (counts 16 and 76) begin right after it (12150 + 308 = 12458).
        /// </summary>
        internal static string ReadStringAt12150Len308()
        {
            return TextEncoding.GetString(EncodedData, 12150, 308);
        }

        /// <summary>
        /// Covers 37508–37545 and is followed directly by ReadStringAt37546Len76 (37508 + 38 =
        /// 37546).
        /// </summary>
        internal static string ReadStringAt37508Len38()
        {
            return TextEncoding.GetString(EncodedData, 37508, 38);
        }

        /// <summary>
        /// Decodes bytes 2928–2963. The offset and the count are both even.
        /// </summary>
        internal static string ReadStringAt2928Len36()
        {
            return TextEncoding.GetString(EncodedData, 2928, 36);
        }

        /// <summary>
        /// Shares its start with ReadStringAt23502Len16 and reads the first 12 of those 16 bytes.
        /// Under a fixed-width encoding, its result is therefore a prefix of that longer one.
        /// </summary>
        internal static string ReadStringAt23502Len12()
        {
            return TextEncoding.GetString(EncodedData, 23502, 12);
        }

        /// <summary>
        /// Reads 52 bytes, 2002–2053. It requires EncodedData to hold at least 2054 bytes.
        /// </summary>
        internal static string ReadStringAt2002Len52()
        {
            return TextEncoding.GetString(EncodedData, 2002, 52);
        }

        /// <summary>
        /// Reads bytes 58–59. That is just before the 400-byte range that starts at 62, and it does
        /// not overlap that range.
        /// </summary>
        internal static string ReadStringAt58Len2()
        {
            return TextEncoding.GetString(EncodedData, 58, 2);
        }

        /// <summary>
        /// Starts where ReadStringAt24830Len40 ends (24830 + 40 = 24870) and covers the next 20
        /// bytes.
        /// </summary>
        internal static string ReadStringAt24870Len20()
        {
            return TextEncoding.GetString(EncodedData, 24870, 20);
        }

        /// <summary>
        /// Reads 6 bytes at 26770; with a two-byte encoding that is 3 characters.
        /// </summary>
        internal static string ReadStringAt26770Len6()
        {
            return TextEncoding.GetString(EncodedData, 26770, 6);
        }

        /// <summary>
        /// Forms a contiguous run with ReadStringAt44Len2 and ReadStringAt46Len2: bytes 44–45,
        /// 46–47 and 48–49.
        /// </summary>
        internal static string ReadStringAt48Len2()
        {
            return TextEncoding.GetString(EncodedData, 48, 2);
        }

        /// <summary>
        /// Covers 28980–29099 (28980 + 120 = 29100).
        /// </summary>
        internal static string ReadStringAt28980Len120()
        {
            return TextEncoding.GetString(EncodedData, 28980, 120);
        }

        /// <summary>
        /// Covers 31028–31035; ReadStringAt31036Len12 starts immediately after it.
        /// </summary>
        internal static string ReadStringAt31028Len8()
        {
            return TextEncoding.GetString(EncodedData, 31028, 8);
        }

        internal static string ReadStringAt31178Len8()
        {
            return TextEncoding.GetString(EncodedData, 31178, 8);
        }

        /// <summary>
        /// Reads 31968–31987; the offset and the count are both even.
        /// </summary>
        internal static string ReadStringAt31968Len20()
        {
            return TextEncoding.GetString(EncodedData, 31968, 20);
        }

        internal static string ReadStringAt29956Len20()
        {
            return TextEncoding.GetString(EncodedData, 29956, 20);
        }

        /// <summary>
        /// Decodes 16 bytes at 32706, requiring at least 32722 bytes in EncodedData.
        /// </summary>
        internal static string ReadStringAt32706Len16()
        {
            return TextEncoding.GetString(EncodedData, 32706, 16);
        }

        /// <summary>
        /// Begins where ReadStringAt32274Len12 ends (32274 + 12 = 32286) and covers 14 bytes to
        /// 32299.
        /// </summary>
        internal static string ReadStringAt32286Len14()
        {
            return TextEncoding.GetString(EncodedData, 32286, 14);
        }

        /// <summary>
        /// Reads bytes 492–493. These lie inside the range of ReadStringAt462Len44 (462–505), so
        /// both results depend on them.
        /// </summary>
        internal static string ReadStringAt492Len2()
        {
            return TextEncoding.GetString(EncodedData, 492, 2);
        }

        /// <summary>
        /// Covers bytes 46–47, between ReadStringAt44Len2 and ReadStringAt48Len2.
        /// </summary>
        internal static string ReadStringAt46Len2()
        {
            return TextEncoding.GetString(EncodedData, 46, 2);
        }

        /// <summary>
        /// Reads the first two bytes of the range used by ReadStringAt462Len44; under a fixed-width
        /// encoding it yields that string's first part.
        /// </summary>
        internal static string ReadStringAt462Len2()
        {
            return TextEncoding.GetString(EncodedData, 462, 2);
        }

        /// <summary>
        /// Covers 30940–30955 and is followed directly by ReadStringAt30956Len20 (30940 + 16 =
        /// 30956).
        /// </summary>
        internal static string ReadStringAt30940Len16()
        {
            return TextEncoding.GetString(EncodedData, 30940, 16);
        }

        internal static string ReadStringAt24046Len14()
        {
            return TextEncoding.GetString(EncodedData, 24046, 14);
        }

        /// <summary>
        /// Reads 12 bytes at 35784, so EncodedData must reach at least 35796 bytes.
        /// </summary>
        internal static string ReadStringAt35784Len12()
        {
            return TextEncoding.GetString(EncodedData, 35784, 12);
        }

        internal static string ReadStringAt35552Len16()
        {
            return TextEncoding.GetString(EncodedData, 35552, 16);
        }

        /// <summary>
        /// Reads bytes 628–629; ReadStringAt630Len2 follows immediately, making a four-byte
        /// contiguous run.
        /// </summary>
        internal static string ReadStringAt628Len2()
        {
            return TextEncoding.GetString(EncodedData, 628, 2);
        }

        /// <summary>
        /// Shares its start with ReadStringAt1418Len10 and reads 8 of those 10 bytes. The 10-byte
        /// version ends at 1428, where ReadStringAt1428Len4 begins.
        /// </summary>
        internal static string ReadStringAt1418Len8()
        {
            return TextEncoding.GetString(EncodedData, 1418, 8);
        }

        internal static string ReadStringAt28824Len8()
        {
            return TextEncoding.GetString(EncodedData, 28824, 8);
        }

        /// <summary>
        /// Decodes 10 bytes at 30642; with a two-byte encoding that gives 5 characters.
        /// </summary>
        internal static string ReadStringAt30642Len10()
        {
            return TextEncoding.GetString(EncodedData, 30642, 10);
        }

        internal static string ReadStringAt30424Len10()
        {
            return TextEncoding.GetString(EncodedData, 30424, 10);
        }

        /// <summary>
        /// Covers 30268–30277. ReadStringAt30282Len14 starts four bytes later, so the two ranges do
        /// not touch.
        /// </summary>
        internal static string ReadStringAt30268Len10()
        {
            return TextEncoding.GetString(EncodedData, 30268, 10);
        }

        internal static string ReadStringAt34428Len10()
        {
            return TextEncoding.GetString(EncodedData, 34428, 10);
        }

        /// <summary>
        /// Starts where ReadStringAt30128Len48 ends (30128 + 48 = 30176).
        /// </summary>
        internal static string ReadStringAt30176Len10()
        {
            return TextEncoding.GetString(EncodedData, 30176, 10);
        }

        internal static string ReadStringAt37430Len10()
        {
            return TextEncoding.GetString(EncodedData, 37430, 10);
        }

        /// <summary>
        /// Covers 21108–21115 and is followed directly by ReadStringAt21116Len40.
        /// </summary>
        internal static string ReadStringAt21108Len8()
        {
            return TextEncoding.GetString(EncodedData, 21108, 8);
        }

        /// <summary>
        /// Reads bytes 476–477, which fall inside the range of ReadStringAt462Len44.
        /// </summary>
        internal static string ReadStringAt476Len2()
        {
            return TextEncoding.GetString(EncodedData, 476, 2);
        }

        /// <summary>
        /// Covers bytes 44–45, the start of the contiguous run that ReadStringAt46Len2 and
        /// ReadStringAt48Len2 continue. It lies just past the 42-byte range that starts at 0.
        /// </summary>
        internal static string ReadStringAt44Len2()
        {
            return TextEncoding.GetString(EncodedData, 44, 2);
        }

        internal static string ReadStringAt36362Len14()
        {
            return TextEncoding.GetString(EncodedData, 36362, 14);
        }

        internal static string ReadStringAt35122Len16()
        {
            return TextEncoding.GetString(EncodedData, 35122, 16);
        }

        /// <summary>
        /// Covers 34738–34749; ReadStringAt34750Len36 begins at its end.
        /// </summary>
        internal static string ReadStringAt34738Len12()
        {
            return TextEncoding.GetString(EncodedData, 34738, 12);
        }

        internal static string ReadStringAt34200Len10()
        {
            return TextEncoding.GetString(EncodedData, 34200, 10);
        }

        /// <summary>
        /// Covers 33940–33949; ReadStringAt33950Len18 follows directly (33940 + 10 = 33950).
        /// </summary>
        internal static string ReadStringAt33940Len10()
        {
            return TextEncoding.GetString(EncodedData, 33940, 10);
        }

        internal static string ReadStringAt33710Len10()
        {
            return TextEncoding.GetString(EncodedData, 33710, 10);
        }

        /// <summary>
        /// Reads 10 bytes at 33294; like the other readers, it decodes again on every call.
        /// </summary>
        internal static string ReadStringAt33294Len10()
        {
            return TextEncoding.GetString(EncodedData, 33294, 10);
        }

        internal static string ReadStringAt32934Len10()
        {
            return TextEncoding.GetString(EncodedData, 32934, 10);
        }

        /// <summary>
        /// Reads 2808–2815, which lies inside ReadStringAt2798Len18 (2798–2815); both ranges end at
        /// 2816, so this result matches the longer one's tail under a fixed-width encoding.
        /// </summary>
        internal static string ReadStringAt2808Len8()
        {
            return TextEncoding.GetString(EncodedData, 2808, 8);
        }

        /// <summary>
        /// Begins where ReadStringAt39360Len14 ends (39360 + 14 = 39374) and runs to 39391.
        /// </summary>
        internal static string ReadStringAt39374Len18()
        {
            return TextEncoding.GetString(EncodedData, 39374, 18);
        }

        /// <summary>
        /// Reads bytes 0–3. This contains ReadStringAt0Len2 and ReadStringAt2Len2 and is itself
        /// inside ReadStringAt0Len42, so the first bytes of EncodedData feed four readers.
        /// </summary>
        internal static string ReadStringAt0Len4()
        {
            return TextEncoding.GetString(EncodedData, 0, 4);
        }

        /// <summary>
        /// Covers 38708–38733; ReadStringAt38734Len14 begins right after it.
        /// </summary>
        internal static string ReadStringAt38708Len26()
        {
            return TextEncoding.GetString(EncodedData, 38708, 26);
        }

        /// <summary>
        /// Heads a chain: this range ends at 38174, where ReadStringAt38174Len30 begins, and that
        /// one ends at 38204, where ReadStringAt38204Len112 begins. ReadStringAt38148Len8 reads the
        /// first 8 of these bytes.
        /// </summary>
        internal static string ReadStringAt38148Len26()
        {
            return TextEncoding.GetString(EncodedData, 38148, 26);
        }

        internal static string ReadStringAt37632Len8()
        {
            return TextEncoding.GetString(EncodedData, 37632, 8);
        }

        /// <summary>
        /// Reads bytes 6128–6129, directly after ReadStringAt6072Len56, which ends at 6128.
        /// </summary>
        internal static string ReadStringAt6128Len2()
        {
            return TextEncoding.GetString(EncodedData, 6128, 2);
        }

        /// <summary>
        /// Reads bytes 2–3, the second half of the range of ReadStringAt0Len4.
        /// </summary>
        internal static string ReadStringAt2Len2()
        {
            return TextEncoding.GetString(EncodedData, 2, 2);
        }

        /// <summary>
        /// Covers 16390–16411; ReadStringAt16416Len12 starts four bytes later.
        /// </summary>
        internal static string ReadStringAt16390Len22()
        {
            return TextEncoding.GetString(EncodedData, 16390, 22);
        }

        internal static string ReadStringAt40736Len24()
        {
            return TextEncoding.GetString(EncodedData, 40736, 24);
        }

        /// <summary>
        /// Decodes 10 bytes at 1150; with a two-byte encoding that is 5 characters.
        /// </summary>
        internal static string ReadStringAt1150Len10()
        {
            return TextEncoding.GetString(EncodedData, 1150, 10);
        }

        internal static string ReadStringAt1600Len14()
        {
            return TextEncoding.GetString(EncodedData, 1600, 14);
        }

        /// <summary>
        /// Begins where ReadStringAt1318Len44 ends (1318 + 44 = 1362) and covers 18 bytes to 1379.
        /// </summary>
        internal static string ReadStringAt1362Len18()
        {
            return TextEncoding.GetString(EncodedData, 1362, 18);
        }

        /// <summary>
        /// Covers 3384–3401 and is followed directly by ReadStringAt3402Len26, which ends at 3428.
        /// </summary>
        internal static string ReadStringAt3384Len18()
        {
            return TextEncoding.GetString(EncodedData, 3384, 18);
        }

        /// <summary>
        /// Covers 25260–25277; both ReadStringAt25278Len48 and ReadStringAt25278Len46 start at its
        /// end.
        /// </summary>
        internal static string ReadStringAt25260Len18()
        {
            return TextEncoding.GetString(EncodedData, 25260, 18);
        }

        internal static string ReadStringAt40102Len14()
        {
            return TextEncoding.GetString(EncodedData, 40102, 14);
        }

        /// <summary>
        /// Starts where ReadStringAt2478Len320 ends and contains the range of ReadStringAt2808Len8.
        /// </summary>
        internal static string ReadStringAt2798Len18()
        {
            return TextEncoding.GetString(EncodedData, 2798, 18);
        }

        internal static string ReadStringAt10738Len16()
        {
            return TextEncoding.GetString(EncodedData, 10738, 16);
        }

        /// <summary>
        /// Begins where ReadStringAt44002Len20 ends (44002 + 20 = 44022).
        /// </summary>
        internal static string ReadStringAt44022Len16()
        {
            return TextEncoding.GetString(EncodedData, 44022, 16);
        }

        /// <summary>
        /// Reads bytes 30–31, which lie inside the range of ReadStringAt0Len42.
        /// </summary>
        internal static string ReadStringAt30Len2()
        {
            return TextEncoding.GetString(EncodedData, 30, 2);
        }

        /// <summary>
        /// Sits in a chain: ReadStringAt47980Len76 ends at 48056, this range ends at 48074, and
        /// ReadStringAt48074Len44 begins there.
        /// </summary>
        internal static string ReadStringAt48056Len18()
        {
            return TextEncoding.GetString(EncodedData, 48056, 18);
        }

        /// <summary>
        /// Reads the 8 bytes right after ReadStringAt43204Len400 (43204 + 400 = 43604).
        /// </summary>
        internal static string ReadStringAt43604Len8()
        {
            return TextEncoding.GetString(EncodedData, 43604, 8);
        }

        /// <summary>
        /// Begins where ReadStringAt2140Len40 ends; ReadStringAt2180Len12 reads the first 12 of
        /// these 14 bytes.
        /// </summary>
        internal static string ReadStringAt2180Len14()
        {
            return TextEncoding.GetString(EncodedData, 2180, 14);
        }

        internal static string ReadStringAt3746Len16()
        {
            return TextEncoding.GetString(EncodedData, 3746, 16);
        }

        /// <summary>
        /// Covers 4314–4331 and is followed directly by ReadStringAt4332Len8.
        /// </summary>
        internal static string ReadStringAt4314Len18()
        {
            return TextEncoding.GetString(EncodedData, 4314, 18);
        }

        /// <summary>
        /// Heads a chain of three: this range ends at 18850, where ReadStringAt18850Len32 begins,
        /// which in turn ends at 18882, where ReadStringAt18882Len20 begins.
        /// </summary>
        internal static string ReadStringAt18810Len40()
        {
            return TextEncoding.GetString(EncodedData, 18810, 40);
        }

        internal static string ReadStringAt14332Len8()
        {
            return TextEncoding.GetString(EncodedData, 14332, 8);
        }

        /// <summary>
        /// Covers 4062–4077; ReadStringAt4078Len10 follows immediately.
        /// </summary>
        internal static string ReadStringAt4062Len16()
        {
            return TextEncoding.GetString(EncodedData, 4062, 16);
        }

        internal static string ReadStringAt42286Len38()
        {
            return TextEncoding.GetString(EncodedData, 42286, 38);
        }

        /// <summary>
        /// Reads 4 bytes at 10098; with a two-byte encoding that is 2 characters.
        /// </summary>
        internal static string ReadStringAt10098Len4()
        {
            return TextEncoding.GetString(EncodedData, 10098, 4);
        }

        /// <summary>
        /// Reads bytes 6334–6335, which lie inside the range of ReadStringAt6316Len68 and are
        /// followed directly by ReadStringAt6336Len2.
        /// </summary>
        internal static string ReadStringAt6334Len2()
        {
            return TextEncoding.GetString(EncodedData, 6334, 2);
        }

        internal static string ReadStringAt46260Len10()
        {
            return TextEncoding.GetString(EncodedData, 46260, 10);
        }

        internal static string ReadStringAt46112Len10()
        {
            return TextEncoding.GetString(EncodedData, 46112, 10);
        }

        /// <summary>
        /// Reads bytes 0–1, the shortest of the readers that start at offset 0 (counts 2, 4 and
        /// 42).
        /// </summary>
        internal static string ReadStringAt0Len2()
        {
            return TextEncoding.GetString(EncodedData, 0, 2);
        }

        internal static string ReadStringAt9298Len4()
        {
            return TextEncoding.GetString(EncodedData, 9298, 4);
        }

        /// <summary>
        /// Reads the first 8 of the 26 bytes used by ReadStringAt38148Len26.
        /// </summary>
        internal static string ReadStringAt38148Len8()
        {
            return TextEncoding.GetString(EncodedData, 38148, 8);
        }

        internal static string ReadStringAt9472Len4()
        {
            return TextEncoding.GetString(EncodedData, 9472, 4);
        }

        /// <summary>
        /// Sits between ReadStringAt44960Len10 and ReadStringAt44980Len360, touching both without
        /// overlap.
        /// </summary>
        internal static string ReadStringAt44970Len10()
        {
            return TextEncoding.GetString(EncodedData, 44970, 10);
        }

        /// <summary>
        /// Begins where ReadStringAt44508Len16 ends (44508 + 16 = 44524), the last link of the
        /// chain that starts at 44450.
        /// </summary>
        internal static string ReadStringAt44524Len8()
        {
            return TextEncoding.GetString(EncodedData, 44524, 8);
        }

        /// <summary>
        /// Reads bytes 6336–6337, inside the range of ReadStringAt6316Len68 and directly after
        /// ReadStringAt6334Len2.
        /// </summary>
        internal static string ReadStringAt6336Len2()
        {
            return TextEncoding.GetString(EncodedData, 6336, 2);
        }

        internal static string ReadStringAt20344Len32()
        {
            return TextEncoding.GetString(EncodedData, 20344, 32);
        }

        /// <summary>
        /// Begins where ReadStringAt47656Len32 ends (47656 + 32 = 47688) and covers 84 bytes to
        /// 47771.
        /// </summary>
        internal static string ReadStringAt47688Len84()
        {
            return TextEncoding.GetString(EncodedData, 47688, 84);
        }

        internal static string ReadStringAt11574Len12()
        {
            return TextEncoding.GetString(EncodedData, 11574, 12);
        }

        /// <summary>
        /// Reads the first 8 of the 18 bytes used by ReadStringAt1088Len18.
        /// </summary>
        internal static string ReadStringAt1088Len8()
        {
            return TextEncoding.GetString(EncodedData, 1088, 8);
        }

        /// <summary>
        /// Covers 2972–2983; ReadStringAt2984Len38 follows, and it ends at 3022, where
        /// ReadStringAt3022Len16 begins.
        /// </summary>
        internal static string ReadStringAt2972Len12()
        {
            return TextEncoding.GetString(EncodedData, 2972, 12);
        }

        internal static string ReadStringAt16416Len12()
        {
            return TextEncoding.GetString(EncodedData, 16416, 12);
        }

        /// <summary>
        /// Covers 5076–5103 and is followed directly by ReadStringAt5104Len16.
        /// </summary>
        internal static string ReadStringAt5076Len28()
        {
            return TextEncoding.GetString(EncodedData, 5076, 28);
        }

        internal static string ReadStringAt4646Len22()
        {
            return TextEncoding.GetString(EncodedData, 4646, 22);
        }

        /// <summary>
        /// Reads 3492–3495, directly after ReadStringAt3484Len8 (3484 + 8 = 3492).
        /// </summary>
        internal static string ReadStringAt3492Len4()
        {
            return TextEncoding.GetString(EncodedData, 3492, 4);
        }

        internal static string ReadStringAt884Len8()
        {
            return TextEncoding.GetString(EncodedData, 884, 8);
        }

        internal static string ReadStringAt1004Len14()
        {
            return TextEncoding.GetString(EncodedData, 1004, 14);
        }

        /// <summary>
        /// Covers 49082–49113; ReadStringAt49114Len16 begins at its end.
        /// </summary>
        internal static string ReadStringAt49082Len32()
        {
            return TextEncoding.GetString(EncodedData, 49082, 32);
        }

        internal static string ReadStringAt24014Len16()
        {
            return TextEncoding.GetString(EncodedData, 24014, 16);
        }

        /// <summary>
        /// Decodes 26 bytes at 10306 and needs at least 10332 bytes in EncodedData.
        /// </summary>
        internal static string ReadStringAt10306Len26()
        {
            return TextEncoding.GetString(EncodedData, 10306, 26);
        }

        internal static string ReadStringAt6966Len8()
        {
            return TextEncoding.GetString(EncodedData, 6966, 8);
        }

        internal static string ReadStringAt6406Len2()
        {
            return TextEncoding.GetString(EncodedData, 6406, 2);
        }

        /// <summary>
        /// Covers 6316–6383. It contains ReadStringAt6334Len2 and ReadStringAt6336Len2, and it ends
        /// at 6384, where both readers at 6384 start.
        /// </summary>
        internal static string ReadStringAt6316Len68()
        {
            return TextEncoding.GetString(EncodedData, 6316, 68);
        }

        /// <summary>
        /// Covers 7838–7867; ReadStringAt7868Len16 follows immediately.
        /// </summary>
        internal static string ReadStringAt7838Len30()
        {
            return TextEncoding.GetString(EncodedData, 7838, 30);
        }

        /// <summary>
        /// Begins where ReadStringAt23412Len90 ends and starts a chain: it ends at 23518
        /// (ReadStringAt23518Len12), and that one ends at 23530 (ReadStringAt23530Len18).
        /// </summary>
        internal static string ReadStringAt23502Len16()
        {
            return TextEncoding.GetString(EncodedData, 23502, 16);
        }

        internal static string ReadStringAt8644Len16()
        {
            return TextEncoding.GetString(EncodedData, 8644, 16);
        }

        internal static string ReadStringAt8298Len16()
        {
            return TextEncoding.GetString(EncodedData, 8298, 16);
        }

        /// <summary>
        /// Begins where ReadStringAt8988Len20 ends (8988 + 20 = 9008).
        /// </summary>
        internal static string ReadStringAt9008Len24()
        {
            return TextEncoding.GetString(EncodedData, 9008, 24);
        }

        internal static string ReadStringAt19916Len8()
        {
            return TextEncoding.GetString(EncodedData, 19916, 8);
        }

        /// <summary>
        /// Covers 9340–9355; ReadStringAt9356Len16 follows directly.
        /// </summary>
        internal static string ReadStringAt9340Len16()
        {
            return TextEncoding.GetString(EncodedData, 9340, 16);
        }

        internal static string ReadStringAt9786Len24()
        {
            return TextEncoding.GetString(EncodedData, 9786, 24);
        }

        /// <summary>
        /// Covers 12024–12149; ReadStringAt12150Len308 begins at its end.
        /// </summary>
        internal static string ReadStringAt12024Len126()
        {
            return TextEncoding.GetString(EncodedData, 12024, 126);
        }

        /// <summary>
        /// Covers 13740–13765; ReadStringAt13766Len2 follows immediately.
        /// </summary>
        internal static string ReadStringAt13740Len26()
        {
            return TextEncoding.GetString(EncodedData, 13740, 26);
        }

        /// <summary>
        /// Begins where ReadStringAt13320Len8 ends (13320 + 8 = 13328).
        /// </summary>
        internal static string ReadStringAt13328Len46()
        {
            return TextEncoding.GetString(EncodedData, 13328, 46);
        }

        internal static string ReadStringAt1298Len18()
        {
            return TextEncoding.GetString(EncodedData, 1298, 18);
        }

        /// <summary>
        /// Covers 15684–15703; ReadStringAt15704Len52 follows directly.
        /// </summary>
        internal static string ReadStringAt15684Len20()
        {
            return TextEncoding.GetString(EncodedData, 15684, 20);
        }

        internal static string ReadStringAt7030Len20()
        {
            return TextEncoding.GetString(EncodedData, 7030, 20);
        }

        internal static string ReadStringAt14678Len32()
        {
            return TextEncoding.GetString(EncodedData, 14678, 32);
        }

        internal static string ReadStringAt14138Len26()
        {
            return TextEncoding.GetString(EncodedData, 14138, 26);
        }

        /// <summary>
        /// Lies inside the range of ReadStringAt9140Len48 (9140–9187), and both end at 9188, where
        /// ReadStringAt9188Len28 begins.
        /// </summary>
        internal static string ReadStringAt9174Len14()
        {
            return TextEncoding.GetString(EncodedData, 9174, 14);
        }

        /// <summary>
        /// Part of the long run from 642 to 837: ReadStringAt772Len54 ends here at 826, and this
        /// range ends at 834, where ReadStringAt834Len2 begins.
        /// </summary>
        internal static string ReadStringAt826Len8()
        {
            return TextEncoding.GetString(EncodedData, 826, 8);
        }

        internal static string ReadStringAt17504Len12()
        {
            return TextEncoding.GetString(EncodedData, 17504, 12);
        }

        internal static string ReadStringAt47002Len6()
        {
            return TextEncoding.GetString(EncodedData, 47002, 6);
        }

        /// <summary>
        /// Begins where ReadStringAt1088Len18 ends (1088 + 18 = 1106).
        /// </summary>
        internal static string ReadStringAt1106Len16()
        {
            return TextEncoding.GetString(EncodedData, 1106, 16);
        }

        /// <summary>
        /// Covers 20502–20543; ReadStringAt20544Len30 follows directly.
        /// </summary>
        internal static string ReadStringAt20502Len42()
        {
            return TextEncoding.GetString(EncodedData, 20502, 42);
        }

        internal static string ReadStringAt19766Len102()
        {
            return TextEncoding.GetString(EncodedData, 19766, 102);
        }

        internal static string ReadStringAt23086Len60()
        {
            return TextEncoding.GetString(EncodedData, 23086, 60);
        }

        internal static string ReadStringAt21870Len62()
        {
            return TextEncoding.GetString(EncodedData, 21870, 62);
        }

        /// <summary>
        /// Covers 25156–25207; ReadStringAt25208Len10 follows directly.
        /// </summary>
        internal static string ReadStringAt25156Len52()
        {
            return TextEncoding.GetString(EncodedData, 25156, 52);
        }

        internal static string ReadStringAt24180Len36()
        {
            return TextEncoding.GetString(EncodedData, 24180, 36);
        }

        internal static string ReadStringAt26114Len42()
        {
            return TextEncoding.GetString(EncodedData, 26114, 42);
        }

        /// <summary>
        /// Covers 26968–27007; ReadStringAt27008Len14 starts right after it.
        /// </summary>
        internal static string ReadStringAt26968Len40()
        {
            return TextEncoding.GetString(EncodedData, 26968, 40);
        }

        internal static string ReadStringAt28022Len52()
        {
            return TextEncoding.GetString(EncodedData, 28022, 52);
        }

        internal static string ReadStringAt28678Len34()
        {
            return TextEncoding.GetString(EncodedData, 28678, 34);
        }

        /// <summary>
        /// Covers 30128–30175; ReadStringAt30176Len10 follows directly.
        /// </summary>
        internal static string ReadStringAt30128Len48()
        {
            return TextEncoding.GetString(EncodedData, 30128, 48);
        }

        internal static string ReadStringAt31070Len70()
        {
            return TextEncoding.GetString(EncodedData, 31070, 70);
        }

        internal static string ReadStringAt32366Len50()
        {
            return TextEncoding.GetString(EncodedData, 32366, 50);
        }

        internal static string ReadStringAt34080Len64()
        {
            return TextEncoding.GetString(EncodedData, 34080, 64);
        }

        internal static string ReadStringAt34880Len34()
        {
            return TextEncoding.GetString(EncodedData, 34880, 34);
        }

        internal static string ReadStringAt35402Len36()
        {
            return TextEncoding.GetString(EncodedData, 35402, 36);
        }

        internal static string ReadStringAt37546Len76()
        {
            return TextEncoding.GetString(EncodedData, 37546, 76);
        }

        /// <summary>
        /// Begins where ReadStringAt15684Len20 ends (15684 + 20 = 15704) and runs to 15755.
        /// </summary>
        internal static string ReadStringAt15704Len52()
        {
            return TextEncoding.GetString(EncodedData, 15704, 52);
        }

        /// <summary>
        /// Heads a chain: it ends at 44508 (ReadStringAt44508Len16), and that one ends at 44524
        /// (ReadStringAt44524Len8).
        /// </summary>
        internal static string ReadStringAt44450Len58()
        {
            return TextEncoding.GetString(EncodedData, 44450, 58);
        }

        /// <summary>
        /// Covers 41782–41845; ReadStringAt41846Len48 begins at its end.
        /// </summary>
        internal static string ReadStringAt41782Len64()
        {
            return TextEncoding.GetString(EncodedData, 41782, 64);
        }

        internal static string ReadStringAt43868Len90()
        {
            return TextEncoding.GetString(EncodedData, 43868, 90);
        }

        internal static string ReadStringAt44820Len58()
        {
            return TextEncoding.GetString(EncodedData, 44820, 58);
        }

        internal static string ReadStringAt46294Len50()
        {
            return TextEncoding.GetString(EncodedData, 46294, 50);
        }

        internal static string ReadStringAt25614Len122()
        {
            return TextEncoding.GetString(EncodedData, 25614, 122);
        }

        internal static string ReadStringAt936Len68()
        {
            return TextEncoding.GetString(EncodedData, 936, 68);
        }

        internal static string ReadStringAt1506Len28()
        {
            return TextEncoding.GetString(EncodedData, 1506, 28);
        }

        /// <summary>
        /// Begins where ReadStringAt2410Len6 ends. ReadStringAt2416Len46 reads all but the last 2
        /// of these 48 bytes.
        /// </summary>
        internal static string ReadStringAt2416Len48()
        {
            return TextEncoding.GetString(EncodedData, 2416, 48);
        }

        internal static string ReadStringAt2416Len46()
        {
            return TextEncoding.GetString(EncodedData, 2416, 46);
        }

        /// <summary>
        /// Heads a chain: 3860 + 20 = 3880 (ReadStringAt3880Len36), 3880 + 36 = 3916
        /// (ReadStringAt3916Len16), and 3916 + 16 = 3932 (ReadStringAt3932Len72).
        /// </summary>
        internal static string ReadStringAt3860Len20()
        {
            return TextEncoding.GetString(EncodedData, 3860, 20);
        }

        /// <summary>
        /// Covers 5640–5743; ReadStringAt5744Len2 and then ReadStringAt5746Len22 follow without
        /// gaps.
        /// </summary>
        internal static string ReadStringAt5640Len104()
        {
            return TextEncoding.GetString(EncodedData, 5640, 104);
        }

        /// <summary>
        /// Begins where ReadStringAt6170Len54 ends and ends at 6260, where ReadStringAt6260Len14
        /// begins.
        /// </summary>
        internal static string ReadStringAt6224Len36()
        {
            return TextEncoding.GetString(EncodedData, 6224, 36);
        }

        internal static string ReadStringAt7546Len40()
        {
            return TextEncoding.GetString(EncodedData, 7546, 40);
        }

        internal static string ReadStringAt8786Len58()
        {
            return TextEncoding.GetString(EncodedData, 8786, 58);
        }

        internal static string ReadStringAt11138Len128()
        {
            return TextEncoding.GetString(EncodedData, 11138, 128);
        }

        internal static string ReadStringAt11894Len42()
        {
            return TextEncoding.GetString(EncodedData, 11894, 42);
        }

        internal static string ReadStringAt12582Len22()
        {
            return TextEncoding.GetString(EncodedData, 12582, 22);
        }

        internal static string ReadStringAt13408Len36()
        {
            return TextEncoding.GetString(EncodedData, 13408, 36);
        }

        /// <summary>
        /// Begins where ReadStringAt15876Len16 ends; ReadStringAt15946Len8 lies inside this range
        /// (15892–16013).
        /// </summary>
        internal static string ReadStringAt15892Len122()
        {
            return TextEncoding.GetString(EncodedData, 15892, 122);
        }

        internal static string ReadStringAt47206Len130()
        {
            return TextEncoding.GetString(EncodedData, 47206, 130);
        }

        /// <summary>
        /// Starts the longest contiguous run here: 642 + 2 = 644, 644 + 110 = 754, 754 + 18 = 772,
        /// 772 + 54 = 826, 826 + 8 = 834, and 834 + 2 = 836. Each step is the next reader's start.
        /// </summary>
        internal static string ReadStringAt644Len110()
        {
            return TextEncoding.GetString(EncodedData, 644, 110);
        }

        /// <summary>
        /// Covers 23412–23501; both readers at 23502 (counts 12 and 16) start at its end.
        /// </summary>
        internal static string ReadStringAt23412Len90()
        {
            return TextEncoding.GetString(EncodedData, 23412, 90);
        }

        /// <summary>
        /// Begins where ReadStringAt3916Len16 ends (3916 + 16 = 3932), the last link of the chain
        /// that starts at 3860.
        /// </summary>
        internal static string ReadStringAt3932Len72()
        {
            return TextEncoding.GetString(EncodedData, 3932, 72);
        }

        internal static string ReadStringAt25938Len50()
        {
            return TextEncoding.GetString(EncodedData, 25938, 50);
        }

        internal static string ReadStringAt26790Len40()
        {
            return TextEncoding.GetString(EncodedData, 26790, 40);
        }

        internal static string ReadStringAt27824Len48()
        {
            return TextEncoding.GetString(EncodedData, 27824, 48);
        }

        internal static string ReadStringAt29650Len82()
        {
            return TextEncoding.GetString(EncodedData, 29650, 82);
        }

        internal static string ReadStringAt30352Len34()
        {
            return TextEncoding.GetString(EncodedData, 30352, 34);
        }

        internal static string ReadStringAt30784Len26()
        {
            return TextEncoding.GetString(EncodedData, 30784, 26);
        }

        internal static string ReadStringAt32132Len50()
        {
            return TextEncoding.GetString(EncodedData, 32132, 50);
        }

        internal static string ReadStringAt32666Len30()
        {
            return TextEncoding.GetString(EncodedData, 32666, 30);
        }

        internal static string ReadStringAt33792Len44()
        {
            return TextEncoding.GetString(EncodedData, 33792, 44);
        }

        internal static string ReadStringAt34384Len24()
        {
            return TextEncoding.GetString(EncodedData, 34384, 24);
        }

        internal static string ReadStringAt42808Len38()
        {
            return TextEncoding.GetString(EncodedData, 42808, 38);
        }

        internal static string ReadStringAt35598Len36()
        {
            return TextEncoding.GetString(EncodedData, 35598, 36);
        }

        internal static string ReadStringAt36948Len34()
        {
            return TextEncoding.GetString(EncodedData, 36948, 34);
        }

        internal static string ReadStringAt37762Len36()
        {
            return TextEncoding.GetString(EncodedData, 37762, 36);
        }

        internal static string ReadStringAt38620Len42()
        {
            return TextEncoding.GetString(EncodedData, 38620, 42);
        }

        internal static string ReadStringAt40012Len42()
        {
            return TextEncoding.GetString(EncodedData, 40012, 42);
        }

        internal static string ReadStringAt41690Len74()
        {
            return TextEncoding.GetString(EncodedData, 41690, 74);
        }

        internal static string ReadStringAt43128Len76()
        {
            return TextEncoding.GetString(EncodedData, 43128, 76);
        }

        /// <summary>
        /// Begins where ReadStringAt22968Len54 ends (22968 + 54 = 23022).
        /// </summary>
        internal static string ReadStringAt23022Len44()
        {
            return TextEncoding.GetString(EncodedData, 23022, 44);
        }

        internal static string ReadStringAt45350Len40()
        {
            return TextEncoding.GetString(EncodedData, 45350, 40);
        }

        internal static string ReadStringAt46172Len32()
        {
            return TextEncoding.GetString(EncodedData, 46172, 32);
        }

        internal static string ReadStringAt46682Len40()
        {
            return TextEncoding.GetString(EncodedData, 46682, 40);
        }

        /// <summary>
        /// Begins where ReadStringAt47570Len20 ends (47570 + 20 = 47590).
        /// </summary>
        internal static string ReadStringAt47590Len44()
        {
            return TextEncoding.GetString(EncodedData, 47590, 44);
        }

        internal static string ReadStringAt48074Len44()
        {
            return TextEncoding.GetString(EncodedData, 48074, 44);
        }

        /// <summary>
        /// Covers 462–505, starting where ReadStringAt62Len400 ends. It contains the two-byte
        /// ranges at 462, 476 and 492, so those bytes feed several results.
        /// </summary>
        internal static string ReadStringAt462Len44()
        {
            return TextEncoding.GetString(EncodedData, 462, 44);
        }

        internal static string ReadStringAt1236Len34()
        {
            return TextEncoding.GetString(EncodedData, 1236, 34);
        }

        /// <summary>
        /// Begins where ReadStringAt1906Len44 ends (1906 + 44 = 1950).
        /// </summary>
        internal static string ReadStringAt1950Len36()
        {
            return TextEncoding.GetString(EncodedData, 1950, 36);
        }

        internal static string ReadStringAt3216Len58()
        {
            return TextEncoding.GetString(EncodedData, 3216, 58);
        }

        /// <summary>
        /// Sits in the chain from 3860 to 4004, between ReadStringAt3860Len20 and
        /// ReadStringAt3916Len16.
        /// </summary>
        internal static string ReadStringAt3880Len36()
        {
            return TextEncoding.GetString(EncodedData, 3880, 36);
        }

        /// <summary>
        /// Begins where ReadStringAt4444Len16 ends and ends at 4496, where ReadStringAt4496Len8
        /// begins.
        /// </summary>
        internal static string ReadStringAt4460Len36()
        {
            return TextEncoding.GetString(EncodedData, 4460, 36);
        }

        internal static string ReadStringAt4914Len30()
        {
            return TextEncoding.GetString(EncodedData, 4914, 30);
        }

        internal static string ReadStringAt5934Len46()
        {
            return TextEncoding.GetString(EncodedData, 5934, 46);
        }

        /// <summary>
        /// Covers 8324–8421. It contains ReadStringAt8364Len8, and it ends at 8422, where
        /// ReadStringAt8422Len18 begins.
        /// </summary>
        internal static string ReadStringAt8324Len98()
        {
            return TextEncoding.GetString(EncodedData, 8324, 98);
        }

        /// <summary>
        /// Begins where ReadStringAt9124Len16 ends. It contains ReadStringAt9174Len14, and both end
        /// at 9188.
        /// </summary>
        internal static string ReadStringAt9140Len48()
        {
            return TextEncoding.GetString(EncodedData, 9140, 48);
        }

        internal static string ReadStringAt10168Len56()
        {
            return TextEncoding.GetString(EncodedData, 10168, 56);
        }

        /// <summary>
        /// Covers 11470–11529; ReadStringAt11530Len18 follows directly.
        /// </summary>
        internal static string ReadStringAt11470Len60()
        {
            return TextEncoding.GetString(EncodedData, 11470, 60);
        }

        internal static string ReadStringAt12868Len66()
        {
            return TextEncoding.GetString(EncodedData, 12868, 66);
        }

        internal static string ReadStringAt14436Len98()
        {
            return TextEncoding.GetString(EncodedData, 14436, 98);
        }

        internal static string ReadStringAt16100Len60()
        {
            return TextEncoding.GetString(EncodedData, 16100, 60);
        }

        internal static string ReadStringAt19048Len108()
        {
            return TextEncoding.GetString(EncodedData, 19048, 108);
        }

        /// <summary>
        /// Sits in the run from 642 to 837, between ReadStringAt754Len18 and ReadStringAt826Len8.
        /// </summary>
        internal static string ReadStringAt772Len54()
        {
            return TextEncoding.GetString(EncodedData, 772, 54);
        }

        internal static string ReadStringAt21774Len70()
        {
            return TextEncoding.GetString(EncodedData, 21774, 70);
        }

        /// <summary>
        /// Begins where ReadStringAt22576Len14 ends and ends at 22632, where ReadStringAt22632Len48
        /// begins.
        /// </summary>
        internal static string ReadStringAt22590Len42()
        {
            return TextEncoding.GetString(EncodedData, 22590, 42);
        }

        internal static string ReadStringAt23866Len60()
        {
            return TextEncoding.GetString(EncodedData, 23866, 60);
        }

        /// <summary>
        /// Covers 24830–24869; ReadStringAt24870Len20 follows directly.
        /// </summary>
        internal static string ReadStringAt24830Len40()
        {
            return TextEncoding.GetString(EncodedData, 24830, 40);
        }

        internal static string ReadStringAt26346Len88()
        {
            return TextEncoding.GetString(EncodedData, 26346, 88);
        }

        /// <summary>
        /// Begins where ReadStringAt28194Len50 ends (28194 + 50 = 28244) and runs to 28343.
        /// </summary>
        internal static string ReadStringAt28244Len100()
        {
            return TextEncoding.GetString(EncodedData, 28244, 100);
        }

        internal static string ReadStringAt30664Len104()
        {
            return TextEncoding.GetString(EncodedData, 30664, 104);
        }

        internal static string ReadStringAt32452Len84()
        {
            return TextEncoding.GetString(EncodedData, 32452, 84);
        }

        internal static string ReadStringAt34314Len70()
        {
            return TextEncoding.GetString(EncodedData, 34314, 70);
        }

        internal static string ReadStringAt34996Len34()
        {
            return TextEncoding.GetString(EncodedData, 34996, 34);
        }

        internal static string ReadStringAt35458Len34()
        {
            return TextEncoding.GetString(EncodedData, 35458, 34);
        }

        internal static string ReadStringAt36424Len38()
        {
            return TextEncoding.GetString(EncodedData, 36424, 38);
        }

        internal static string ReadStringAt42640Len12()
        {
            return TextEncoding.GetString(EncodedData, 42640, 12);
        }

        internal static string ReadStringAt42484Len22()
        {
            return TextEncoding.GetString(EncodedData, 42484, 22);
        }

        /// <summary>
        /// Covers 42172–42191; ReadStringAt42192Len62 follows directly.
        /// </summary>
        internal static string ReadStringAt42172Len20()
        {
            return TextEncoding.GetString(EncodedData, 42172, 20);
        }

        /// <summary>
        /// Covers 41672–41689; ReadStringAt41690Len74 follows directly.
        /// </summary>
        internal static string ReadStringAt41672Len18()
        {
            return TextEncoding.GetString(EncodedData, 41672, 18);
        }

        internal static string ReadStringAt41010Len36()
        {
            return TextEncoding.GetString(EncodedData, 41010, 36);
        }

        internal static string ReadStringAt40348Len36()
        {
            return TextEncoding.GetString(EncodedData, 40348, 36);
        }

        internal static string ReadStringAt8120Len4()
        {
            return TextEncoding.GetString(EncodedData, 8120, 4);
        }

        internal static string ReadStringAt39282Len10()
        {
            return TextEncoding.GetString(EncodedData, 39282, 10);
        }

        internal static string ReadStringAt38872Len26()
        {
            return TextEncoding.GetString(EncodedData, 38872, 26);
        }

        internal static string ReadStringAt38174Len30()
        {
            return TextEncoding.GetString(EncodedData, 38174, 30);
        }

        internal static string ReadStringAt37696Len30()
        {
            return TextEncoding.GetString(EncodedData, 37696, 30);
        }

        /// <summary>
        /// Begins where ReadStringAt36948Len34 ends (36948 + 34 = 36982) and reads 6 bytes to
        /// 36987.
        /// </summary>
        internal static string ReadStringAt36982Len6()
        {
            return TextEncoding.GetString(EncodedData, 36982, 6);
        }

        internal static string ReadStringAt17856Len18()
        {
            return TextEncoding.GetString(EncodedData, 17856, 18);
        }

        internal static string ReadStringAt2892Len10()
        {
            return TextEncoding.GetString(EncodedData, 2892, 10);
        }

        /// <summary>
        /// Lies inside ReadStringAt10618Len24 (10618–10641), and both end at 10642, where
        /// ReadStringAt10642Len20 begins.
        /// </summary>
        internal static string ReadStringAt10624Len18()
        {
            return TextEncoding.GetString(EncodedData, 10624, 18);
        }

        internal static string ReadStringAt27246Len20()
        {
            return TextEncoding.GetString(EncodedData, 27246, 20);
        }

        internal static string ReadStringAt4776Len6()
        {
            return TextEncoding.GetString(EncodedData, 4776, 6);
        }

        internal static string ReadStringAt590Len8()
        {
            return TextEncoding.GetString(EncodedData, 590, 8);
        }

        internal static string ReadStringAt46616Len10()
        {
            return TextEncoding.GetString(EncodedData, 46616, 10);
        }

        /// <summary>
        /// Covers 46250–46259; ReadStringAt46260Len10 follows directly.
        /// </summary>
        internal static string ReadStringAt46250Len10()
        {
            return TextEncoding.GetString(EncodedData, 46250, 10);
        }

        /// <summary>
        /// Reads bytes 834–835, between ReadStringAt826Len8 and ReadStringAt836Len2.
        /// </summary>
        internal static string ReadStringAt834Len2()
        {
            return TextEncoding.GetString(EncodedData, 834, 2);
        }

        /// <summary>
        /// Reads bytes 1632–1633; ReadStringAt1634Len14 follows directly.
        /// </summary>
        internal static string ReadStringAt1632Len2()
        {
            return TextEncoding.GetString(EncodedData, 1632, 2);
        }

        internal static string ReadStringAt12778Len8()
        {
            return TextEncoding.GetString(EncodedData, 12778, 8);
        }

        internal static string ReadStringAt4428Len6()
        {
            return TextEncoding.GetString(EncodedData, 4428, 6);
        }

        internal static string ReadStringAt45940Len12()
        {
            return TextEncoding.GetString(EncodedData, 45940, 12);
        }

        internal static string ReadStringAt3582Len2()
        {
            return TextEncoding.GetString(EncodedData, 3582, 2);
        }

        internal static string ReadStringAt44960Len10()
        {
            return TextEncoding.GetString(EncodedData, 44960, 10);
        }

        internal static string ReadStringAt44508Len16()
        {
            return TextEncoding.GetString(EncodedData, 44508, 16);
        }

        /// <summary>
        /// Extends ReadStringAt1418Len8 by 2 bytes and ends at 1428, where ReadStringAt1428Len4
        /// begins.
        /// </summary>
        internal static string ReadStringAt1418Len10()
        {
            return TextEncoding.GetString(EncodedData, 1418, 10);
        }

        /// <summary>
        /// Covers 44002–44021; ReadStringAt44022Len16 follows directly.
        /// </summary>
        internal static string ReadStringAt44002Len20()
        {
            return TextEncoding.GetString(EncodedData, 44002, 20);
        }

        internal static string ReadStringAt23530Len18()
        {
            return TextEncoding.GetString(EncodedData, 23530, 18);
        }

        /// <summary>
        /// Covers 13320–13327; ReadStringAt13328Len46 follows directly.
        /// </summary>
        internal static string ReadStringAt13320Len8()
        {
            return TextEncoding.GetString(EncodedData, 13320, 8);
        }

        internal static string ReadStringAt18680Len44()
        {
            return TextEncoding.GetString(EncodedData, 18680, 44);
        }

        internal static string ReadStringAt8686Len14()
        {
            return TextEncoding.GetString(EncodedData, 8686, 14);
        }

        internal static string ReadStringAt15806Len28()
        {
            return TextEncoding.GetString(EncodedData, 15806, 28);
        }

        /// <summary>
        /// Reads the first 28 of the 54 bytes used by ReadStringAt6170Len54.
        /// </summary>
        internal static string ReadStringAt6170Len28()
        {
            return TextEncoding.GetString(EncodedData, 6170, 28);
        }

        internal static string ReadStringAt14182Len10()
        {
            return TextEncoding.GetString(EncodedData, 14182, 10);
        }

        internal static string ReadStringAt14018Len30()
        {
            return TextEncoding.GetString(EncodedData, 14018, 30);
        }

        internal static string ReadStringAt13638Len14()
        {
            return TextEncoding.GetString(EncodedData, 13638, 14);
        }

        internal static string ReadStringAt630Len2()
        {
            return TextEncoding.GetString(EncodedData, 630, 2);
        }

        internal static string ReadStringAt12986Len8()
        {
            return TextEncoding.GetString(EncodedData, 12986, 8);
        }

        /// <summary>
        /// Reads bytes 836–837, the final link of the run that begins at 642.
        /// </summary>
        internal static string ReadStringAt836Len2()
        {
            return TextEncoding.GetString(EncodedData, 836, 2);
        }

        /// <summary>
        /// Reads the first 12 of the 14 bytes used by ReadStringAt2180Len14.
        /// </summary>
        internal static string ReadStringAt2180Len12()
        {
            return TextEncoding.GetString(EncodedData, 2180, 12);
        }

        internal static string ReadStringAt7662Len4()
        {
            return TextEncoding.GetString(EncodedData, 7662, 4);
        }

        internal static string ReadStringAt5294Len4()
        {
            return TextEncoding.GetString(EncodedData, 5294, 4);
        }

        internal static string ReadStringAt912Len4()
        {
            return TextEncoding.GetString(EncodedData, 912, 4);
        }

        internal static string ReadStringAt1140Len4()
        {
            return TextEncoding.GetString(EncodedData, 1140, 4);
        }

        internal static string ReadStringAt11758Len4()
        {
            return TextEncoding.GetString(EncodedData, 11758, 4);
        }

        internal static string ReadStringAt2122Len4()
        {
            return TextEncoding.GetString(EncodedData, 2122, 4);
        }

        internal static string ReadStringAt5896Len4()
        {
            return TextEncoding.GetString(EncodedData, 5896, 4);
        }

        /// <summary>
        /// Begins where ReadStringAt1418Len10 ends (1418 + 10 = 1428).
        /// </summary>
        internal static string ReadStringAt1428Len4()
        {
            return TextEncoding.GetString(EncodedData, 1428, 4);
        }

        internal static string ReadStringAt11458Len4()
        {
            return TextEncoding.GetString(EncodedData, 11458, 4);
        }

        internal static string ReadStringAt11370Len4()
        {
            return TextEncoding.GetString(EncodedData, 11370, 4);
        }

        /// <summary>
        /// Begins where ReadStringAt11086Len36 ends (11086 + 36 = 11122).
        /// </summary>
        internal static string ReadStringAt11122Len6()
        {
            return TextEncoding.GetString(EncodedData, 11122, 6);
        }

        internal static string ReadStringAt11004Len8()
        {
            return TextEncoding.GetString(EncodedData, 11004, 8);
        }

        /// <summary>
        /// Covers 10618–10641. It contains ReadStringAt10624Len18 and ends where
        /// ReadStringAt10642Len20 begins.
        /// </summary>
        internal static string ReadStringAt10618Len24()
        {
            return TextEncoding.GetString(EncodedData, 10618, 24);
        }

        /// <summary>
        /// Covers 10240–10255; ReadStringAt10256Len18 follows directly.
        /// </summary>
        internal static string ReadStringAt10240Len16()
        {
            return TextEncoding.GetString(EncodedData, 10240, 16);
        }

        internal static string ReadStringAt21944Len24()
        {
            return TextEncoding.GetString(EncodedData, 21944, 24);
        }

        /// <summary>
        /// Begins where ReadStringAt9426Len16 ends (9426 + 16 = 9442).
        /// </summary>
        internal static string ReadStringAt9442Len24()
        {
            return TextEncoding.GetString(EncodedData, 9442, 24);
        }

        /// <summary>
        /// Covers 8988–9007; ReadStringAt9008Len24 follows directly.
        /// </summary>
        internal static string ReadStringAt8988Len20()
        {
            return TextEncoding.GetString(EncodedData, 8988, 20);
        }

        internal static string ReadStringAt8668Len32()
        {
            return TextEncoding.GetString(EncodedData, 8668, 32);
        }

        internal static string ReadStringAt7946Len28()
        {
            return TextEncoding.GetString(EncodedData, 7946, 28);
        }

        internal static string ReadStringAt18850Len32()
        {
            return TextEncoding.GetString(EncodedData, 18850, 32);
        }

        /// <summary>
        /// Shares its start with ReadStringAt6170Len28 and ends at 6224, where
        /// ReadStringAt6224Len36 begins.
        /// </summary>
        internal static string ReadStringAt6170Len54()
        {
            return TextEncoding.GetString(EncodedData, 6170, 54);
        }

        internal static string ReadStringAt5104Len16()
        {
            return TextEncoding.GetString(EncodedData, 5104, 16);
        }

        internal static string ReadStringAt4702Len16()
        {
            return TextEncoding.GetString(EncodedData, 4702, 16);
        }

        /// <summary>
        /// Begins where ReadStringAt4460Len36 ends (4460 + 36 = 4496), so 4444 through 4503 form a
        /// run of three ranges.
        /// </summary>
        internal static string ReadStringAt4496Len8()
        {
            return TextEncoding.GetString(EncodedData, 4496, 8);
        }

        internal static string ReadStringAt4332Len8()
        {
            return TextEncoding.GetString(EncodedData, 4332, 8);
        }

        /// <summary>
        /// Covers 4152–4159; ReadStringAt4160Len14 follows directly.
        /// </summary>
        internal static string ReadStringAt4152Len8()
        {
            return TextEncoding.GetString(EncodedData, 4152, 8);
        }

        internal static string ReadStringAt4078Len10()
        {
            return TextEncoding.GetString(EncodedData, 4078, 10);
        }

        internal static string ReadStringAt3824Len24()
        {
            return TextEncoding.GetString(EncodedData, 3824, 24);
        }

        internal static string ReadStringAt108Len2()
        {
            return TextEncoding.GetString(EncodedData, 108, 2);
        }

        internal static string ReadStringAt3402Len26()
        {
            return TextEncoding.GetString(EncodedData, 3402, 26);
        }

        internal static string ReadStringAt7476Len28()
        {
            return TextEncoding.GetString(EncodedData, 7476, 28);
        }

        internal static string ReadStringAt2860Len10()
        {
            return TextEncoding.GetString(EncodedData, 2860, 10);
        }

        internal static string ReadStringAt514Len2()
        {
            return TextEncoding.GetString(EncodedData, 514, 2);
        }

        /// <summary>
        /// Covers 2410–2415; both readers at 2416 (counts 46 and 48) start at its end.
        /// </summary>
        internal static string ReadStringAt2410Len6()
        {
            return TextEncoding.GetString(EncodedData, 2410, 6);
        }

        internal static string ReadStringAt2210Len6()
        {
            return TextEncoding.GetString(EncodedData, 2210, 6);
        }

        /// <summary>
        /// Covers 36386–36423; ReadStringAt36424Len38 follows directly.
        /// </summary>
        internal static string ReadStringAt36386Len38()
        {
            return TextEncoding.GetString(EncodedData, 36386, 38);
        }

        /// <summary>
        /// Begins where ReadStringAt2088Len52 ends and ends at 2180, where both readers at 2180
        /// start.
        /// </summary>
        internal static string ReadStringAt2140Len40()
        {
            return TextEncoding.GetString(EncodedData, 2140, 40);
        }

        /// <summary>
        /// Reads bytes 642–643, the first link of the run that ends at 838.
        /// </summary>
        internal static string ReadStringAt642Len2()
        {
            return TextEncoding.GetString(EncodedData, 642, 2);
        }

        /// <summary>
        /// Begins where ReadStringAt13740Len26 ends (13740 + 26 = 13766).
        /// </summary>
        internal static string ReadStringAt13766Len2()
        {
            return TextEncoding.GetString(EncodedData, 13766, 2);
        }

        /// <summary>
        /// Covers 1318–1361; ReadStringAt1362Len18 follows directly.
        /// </summary>
        internal static string ReadStringAt1318Len44()
        {
            return TextEncoding.GetString(EncodedData, 1318, 44);
        }

        /// <summary>
        /// Covers bytes 0–41. The ranges at 0 (counts 2 and 4), at 2 and at 30 all lie inside it.
        /// </summary>
        internal static string ReadStringAt0Len42()
        {
            return TextEncoding.GetString(EncodedData, 0, 42);
        }

        internal static string ReadStringAt28538Len50()
        {
            return TextEncoding.GetString(EncodedData, 28538, 50);
        }

        internal static string ReadStringAt9262Len2()
        {
            return TextEncoding.GetString(EncodedData, 9262, 2);
        }

        internal static string ReadStringAt9270Len2()
        {
            return TextEncoding.GetString(EncodedData, 9270, 2);
        }

        internal static string ReadStringAt3622Len54()
        {
            return TextEncoding.GetString(EncodedData, 3622, 54);
        }

        /// <summary>
        /// Covers 11614–11629; ReadStringAt11630Len12 follows directly.
        /// </summary>
        internal static string ReadStringAt11614Len16()
        {
            return TextEncoding.GetString(EncodedData, 11614, 16);
        }

        internal static string ReadStringAt9356Len16()
        {
            return TextEncoding.GetString(EncodedData, 9356, 16);
        }

        internal static string ReadStringAt3146Len16()
        {
            return TextEncoding.GetString(EncodedData, 3146, 16);
        }

        internal static string ReadStringAt3780Len18()
        {
            return TextEncoding.GetString(EncodedData, 3780, 18);
        }

        internal static string ReadStringAt3454Len14()
        {
            return TextEncoding.GetString(EncodedData, 3454, 14);
        }

        internal static string ReadStringAt3662Len14()
        {
            return TextEncoding.GetString(EncodedData, 3662, 14);
        }

        internal static string ReadStringAt20170Len14()
        {
            return TextEncoding.GetString(EncodedData, 20170, 14);
        }

        internal static string ReadStringAt7868Len16()
        {
            return TextEncoding.GetString(EncodedData, 7868, 16);
        }

        internal static string ReadStringAt19926Len22()
        {
            return TextEncoding.GetString(EncodedData, 19926, 22);
        }

        /// <summary>
        /// Covers 39360–39373; ReadStringAt39374Len18 follows directly.
        /// </summary>
        internal static string ReadStringAt39360Len14()
        {
            return TextEncoding.GetString(EncodedData, 39360, 14);
        }

        internal static string ReadStringAt15638Len8()
        {
            return TextEncoding.GetString(EncodedData, 15638, 8);
        }

        internal static string ReadStringAt19464Len24()
        {
            return TextEncoding.GetString(EncodedData, 19464, 24);
        }

        /// <summary>
        /// Covers 13672–13691 and contains ReadStringAt13674Len16 (13674–13689), which is offset by
        /// 2 bytes; that result therefore omits this one's first two bytes.
        /// </summary>
        internal static string ReadStringAt13672Len20()
        {
            return TextEncoding.GetString(EncodedData, 13672, 20);
        }

        /// <summary>
        /// Shares its start with ReadStringAt2088Len28 and ends at 2140, where
        /// ReadStringAt2140Len40 begins.
        /// </summary>
        internal static string ReadStringAt2088Len52()
        {
            return TextEncoding.GetString(EncodedData, 2088, 52);
        }

        internal static string ReadStringAt2088Len28()
        {
            return TextEncoding.GetString(EncodedData, 2088, 28);
        }

        /// <summary>
        /// Covers 22576–22589; ReadStringAt22590Len42 follows directly.
        /// </summary>
        internal static string ReadStringAt22576Len14()
        {
            return TextEncoding.GetString(EncodedData, 22576, 14);
        }

        internal static string ReadStringAt9188Len28()
        {
            return TextEncoding.GetString(EncodedData, 9188, 28);
        }

        internal static string ReadStringAt16168Len40()
        {
            return TextEncoding.GetString(EncodedData, 16168, 40);
        }

        /// <summary>
        /// Covers 15040–15187; ReadStringAt15188Len400 follows directly.
        /// </summary>
        internal static string ReadStringAt15040Len148()
        {
            return TextEncoding.GetString(EncodedData, 15040, 148);
        }

        internal static string ReadStringAt44238Len54()
        {
            return TextEncoding.GetString(EncodedData, 44238, 54);
        }

        internal static string ReadStringAt28912Len56()
        {
            return TextEncoding.GetString(EncodedData, 28912, 56);
        }

        internal static string ReadStringAt27940Len24()
        {
            return TextEncoding.GetString(EncodedData, 27940, 24);
        }

        /// <summary>
        /// Covers 27298–27481; ReadStringAt27482Len46 follows directly.
        /// </summary>
        internal static string ReadStringAt27298Len184()
        {
            return TextEncoding.GetString(EncodedData, 27298, 184);
        }

        internal static string ReadStringAt5142Len24()
        {
            return TextEncoding.GetString(EncodedData, 5142, 24);
        }

        internal static string ReadStringAt1088Len18()
        {
            return TextEncoding.GetString(EncodedData, 1088, 18);
        }

        internal static string ReadStringAt19512Len20()
        {
            return TextEncoding.GetString(EncodedData, 19512, 20);
        }

        internal static string ReadStringAt35220Len28()
        {
            return TextEncoding.GetString(EncodedData, 35220, 28);
        }

        internal static string ReadStringAt18328Len24()
        {
            return TextEncoding.GetString(EncodedData, 18328, 24);
        }

        internal static string ReadStringAt40658Len10()
        {
            return TextEncoding.GetString(EncodedData, 40658, 10);
        }

        internal static string ReadStringAt40416Len10()
        {
            return TextEncoding.GetString(EncodedData, 40416, 10);
        }

        internal static string ReadStringAt40124Len18()
        {
            return TextEncoding.GetString(EncodedData, 40124, 18);
        }

        internal static string ReadStringAt39434Len100()
        {
            return TextEncoding.GetString(EncodedData, 39434, 100);
        }

        internal static string ReadStringAt6072Len56()
        {
            return TextEncoding.GetString(EncodedData, 6072, 56);
        }

        internal static string ReadStringAt4980Len12()
        {
            return TextEncoding.GetString(EncodedData, 4980, 12);
        }

        internal static string ReadStringAt2988Len18()
        {
            return TextEncoding.GetString(EncodedData, 2988, 18);
        }

        /// <summary>
        /// Covers 47656–47687; ReadStringAt47688Len84 follows directly.
        /// </summary>
        internal static string ReadStringAt47656Len32()
        {
            return TextEncoding.GetString(EncodedData, 47656, 32);
        }

        internal static string ReadStringAt3778Len22()
        {
            return TextEncoding.GetString(EncodedData, 3778, 22);
        }

        internal static string ReadStringAt3452Len18()
        {
            return TextEncoding.GetString(EncodedData, 3452, 18);
        }

        internal static string ReadStringAt44376Len18()
        {
            return TextEncoding.GetString(EncodedData, 44376, 18);
        }

        internal static string ReadStringAt48852Len48()
        {
            return TextEncoding.GetString(EncodedData, 48852, 48);
        }

        /// <summary>
        /// Covers 1906–1949; ReadStringAt1950Len36 follows directly.
        /// </summary>
        internal static string ReadStringAt1906Len44()
        {
            return TextEncoding.GetString(EncodedData, 1906, 44);
        }

        /// <summary>
        /// Shares its start with ReadStringAt1030Len10; under a fixed-width encoding, that shorter
        /// result is a prefix of this one.
        /// </summary>
        internal static string ReadStringAt1030Len46()
        {
            return TextEncoding.GetString(EncodedData, 1030, 46);
        }

        internal static string ReadStringAt1030Len10()
        {
            return TextEncoding.GetString(EncodedData, 1030, 10);
        }

        internal static string ReadStringAt40064Len12()
        {
            return TextEncoding.GetString(EncodedData, 40064, 12);
        }

        internal static string ReadStringAt3462Len6()
        {
            return TextEncoding.GetString(EncodedData, 3462, 6);
        }

        internal static string ReadStringAt47866Len34()
        {
            return TextEncoding.GetString(EncodedData, 47866, 34);
        }

        /// <summary>
        /// Covers 47570–47589; ReadStringAt47590Len44 follows directly.
        /// </summary>
        internal static string ReadStringAt47570Len20()
        {
            return TextEncoding.GetString(EncodedData, 47570, 20);
        }

        internal static string ReadStringAt47036Len132()
        {
            return TextEncoding.GetString(EncodedData, 47036, 132);
        }

        internal static string ReadStringAt44304Len62()
        {
            return TextEncoding.GetString(EncodedData, 44304, 62);
        }

        internal static string ReadStringAt42846Len30()
        {
            return TextEncoding.GetString(EncodedData, 42846, 30);
        }

        internal static string ReadStringAt42360Len10()
        {
            return TextEncoding.GetString(EncodedData, 42360, 10);
        }

        internal static string ReadStringAt42192Len62()
        {
            return TextEncoding.GetString(EncodedData, 42192, 62);
        }

        /// <summary>
        /// Begins where the readers at 10618 and 10624 both end (10618 + 24 = 10642).
        /// </summary>
        internal static string ReadStringAt10642Len20()
        {
            return TextEncoding.GetString(EncodedData, 10642, 20);
        }

        internal static string ReadStringAt27122Len26()
        {
            return TextEncoding.GetString(EncodedData, 27122, 26);
        }

        /// <summary>
        /// Begins where ReadStringAt40538Len32 ends (40538 + 32 = 40570).
        /// </summary>
        internal static string ReadStringAt40570Len16()
        {
            return TextEncoding.GetString(EncodedData, 40570, 16);
        }

        internal static string ReadStringAt702Len2()
        {
            return TextEncoding.GetString(EncodedData, 702, 2);
        }

        internal static string ReadStringAt9858Len36()
        {
            return TextEncoding.GetString(EncodedData, 9858, 36);
        }

        internal static string ReadStringAt49154Len18()
        {
            return TextEncoding.GetString(EncodedData, 49154, 18);
        }

        internal static string ReadStringAt8700Len36()
        {
            return TextEncoding.GetString(EncodedData, 8700, 36);
        }

        /// <summary>
        /// Reads the first 8 of the 10 bytes used by ReadStringAt6384Len10; both start where
        /// ReadStringAt6316Len68 ends.
        /// </summary>
        internal static string ReadStringAt6384Len8()
        {
            return TextEncoding.GetString(EncodedData, 6384, 8);
        }

        internal static string ReadStringAt6384Len10()
        {
            return TextEncoding.GetString(EncodedData, 6384, 10);
        }

        internal static string ReadStringAt35996Len28()
        {
            return TextEncoding.GetString(EncodedData, 35996, 28);
        }

        /// <summary>
        /// Begins where ReadStringAt2972Len12 ends and ends at 3022, where ReadStringAt3022Len16
        /// begins.
        /// </summary>
        internal static string ReadStringAt2984Len38()
        {
            return TextEncoding.GetString(EncodedData, 2984, 38);
        }

        internal static string ReadStringAt33856Len12()
        {
            return TextEncoding.GetString(EncodedData, 33856, 12);
        }

        /// <summary>
        /// Reads the first 14 of the 20 bytes used by ReadStringAt14568Len20.
        /// </summary>
        internal static string ReadStringAt14568Len14()
        {
            return TextEncoding.GetString(EncodedData, 14568, 14);
        }

        /// <summary>
        /// Sits in the run from 642 to 837, between ReadStringAt644Len110 and ReadStringAt772Len54.
        /// </summary>
        internal static string ReadStringAt754Len18()
        {
            return TextEncoding.GetString(EncodedData, 754, 18);
        }

        internal static string ReadStringAt49114Len16()
        {
            return TextEncoding.GetString(EncodedData, 49114, 16);
        }

        /// <summary>
        /// Lies inside ReadStringAt46444Len74 and ends with it: 46462 + 56 = 46444 + 74 = 46518.
        /// </summary>
        internal static string ReadStringAt46462Len56()
        {
            return TextEncoding.GetString(EncodedData, 46462, 56);
        }

        internal static string ReadStringAt46880Len16()
        {
            return TextEncoding.GetString(EncodedData, 46880, 16);
        }

        /// <summary>
        /// Lies inside ReadStringAt12458Len16, starting 4 bytes after it.
        /// </summary>
        internal static string ReadStringAt12462Len8()
        {
            return TextEncoding.GetString(EncodedData, 12462, 8);
        }

        internal static string ReadStringAt46444Len74()
        {
            return TextEncoding.GetString(EncodedData, 46444, 74);
        }

        /// <summary>
        /// Begins where ReadStringAt12150Len308 ends. It shares its start with
        /// ReadStringAt12458Len76 and covers the first 16 of those bytes.
        /// </summary>
        internal static string ReadStringAt12458Len16()
        {
            return TextEncoding.GetString(EncodedData, 12458, 16);
        }

        /// <summary>
        /// Reads bytes 76–77, which lie inside the range of ReadStringAt62Len400.
        /// </summary>
        internal static string ReadStringAt76Len2()
        {
            return TextEncoding.GetString(EncodedData, 76, 2);
        }

        internal static string ReadStringAt43810Len36()
        {
            return TextEncoding.GetString(EncodedData, 43810, 36);
        }

        internal static string ReadStringAt42524Len92()
        {
            return TextEncoding.GetString(EncodedData, 42524, 92);
        }

        internal static string ReadStringAt40240Len26()
        {
            return TextEncoding.GetString(EncodedData, 40240, 26);
        }

        internal static string ReadStringAt38906Len82()
        {
            return TextEncoding.GetString(EncodedData, 38906, 82);
        }

        internal static string ReadStringAt37298Len104()
        {
            return TextEncoding.GetString(EncodedData, 37298, 104);
        }

        internal static string ReadStringAt34750Len36()
        {
            return TextEncoding.GetString(EncodedData, 34750, 36);
        }

        internal static string ReadStringAt33950Len18()
        {
            return TextEncoding.GetString(EncodedData, 33950, 18);
        }

        internal static string ReadStringAt17060Len222()
        {
            return TextEncoding.GetString(EncodedData, 17060, 222);
        }

        internal static string ReadStringAt28392Len100()
        {
            return TextEncoding.GetString(EncodedData, 28392, 100);
        }

        internal static string ReadStringAt26696Len44()
        {
            return TextEncoding.GetString(EncodedData, 26696, 44);
        }

        internal static string ReadStringAt25416Len56()
        {
            return TextEncoding.GetString(EncodedData, 25416, 56);
        }

        /// <summary>
        /// Covers 24340–24391. It contains ReadStringAt24372Len16 and ends where
        /// ReadStringAt24392Len24 begins.
        /// </summary>
        internal static string ReadStringAt24340Len52()
        {
            return TextEncoding.GetString(EncodedData, 24340, 52);
        }

        internal static string ReadStringAt23368Len20()
        {
            return TextEncoding.GetString(EncodedData, 23368, 20);
        }

        /// <summary>
        /// Lies inside ReadStringAt24340Len52, ending 4 bytes before that range ends.
        /// </summary>
        internal static string ReadStringAt24372Len16()
        {
            return TextEncoding.GetString(EncodedData, 24372, 16);
        }

        /// <summary>
        /// Begins where ReadStringAt22590Len42 ends (22590 + 42 = 22632).
        /// </summary>
        internal static string ReadStringAt22632Len48()
        {
            return TextEncoding.GetString(EncodedData, 22632, 48);
        }

        internal static string ReadStringAt21656Len18()
        {
            return TextEncoding.GetString(EncodedData, 21656, 18);
        }

        internal static string ReadStringAt21212Len16()
        {
            return TextEncoding.GetString(EncodedData, 21212, 16);
        }

        internal static string ReadStringAt20892Len8()
        {
            return TextEncoding.GetString(EncodedData, 20892, 8);
        }

        internal static string ReadStringAt20544Len30()
        {
            return TextEncoding.GetString(EncodedData, 20544, 30);
        }

        internal static string ReadStringAt6282Len16()
        {
            return TextEncoding.GetString(EncodedData, 6282, 16);
        }

        internal static string ReadStringAt1772Len10()
        {
            return TextEncoding.GetString(EncodedData, 1772, 10);
        }

        internal static string ReadStringAt19892Len22()
        {
            return TextEncoding.GetString(EncodedData, 19892, 22);
        }

        /// <summary>
        /// Covers 18978–19047; ReadStringAt19048Len108 follows directly.
        /// </summary>
        internal static string ReadStringAt18978Len70()
        {
            return TextEncoding.GetString(EncodedData, 18978, 70);
        }

        /// <summary>
        /// Begins where ReadStringAt17400Len20 ends (17400 + 20 = 17420).
        /// </summary>
        internal static string ReadStringAt17420Len68()
        {
            return TextEncoding.GetString(EncodedData, 17420, 68);
        }

        /// <summary>
        /// Covers 47980–48055 and heads the chain through 48056 and 48074.
        /// </summary>
        internal static string ReadStringAt47980Len76()
        {
            return TextEncoding.GetString(EncodedData, 47980, 76);
        }

        /// <summary>
        /// Lies inside ReadStringAt12458Len76 (12458–12533), covering 12478–12499.
        /// </summary>
        internal static string ReadStringAt12478Len22()
        {
            return TextEncoding.GetString(EncodedData, 12478, 22);
        }

        /// <summary>
        /// Lies inside ReadStringAt12458Len76, covering 12508–12525.
        /// </summary>
        internal static string ReadStringAt12508Len18()
        {
            return TextEncoding.GetString(EncodedData, 12508, 18);
        }

        internal static string ReadStringAt12616Len12()
        {
            return TextEncoding.GetString(EncodedData, 12616, 12);
        }

        /// <summary>
        /// Covers 12458–12533. It contains the ranges at 12462, 12478 and 12508 and shares its
        /// start with ReadStringAt12458Len16.
        /// </summary>
        internal static string ReadStringAt12458Len76()
        {
            return TextEncoding.GetString(EncodedData, 12458, 76);
        }

        internal static string ReadStringAt16290Len12()
        {
            return TextEncoding.GetString(EncodedData, 16290, 12);
        }

        /// <summary>
        /// Lies inside ReadStringAt15892Len122, covering 15946–15953.
        /// </summary>
        internal static string ReadStringAt15946Len8()
        {
            return TextEncoding.GetString(EncodedData, 15946, 8);
        }

        /// <summary>
        /// Covers 15876–15891; ReadStringAt15892Len122 follows directly.
        /// </summary>
        internal static string ReadStringAt15876Len16()
        {
            return TextEncoding.GetString(EncodedData, 15876, 16);
        }

        internal static string ReadStringAt20256Len32()
        {
            return TextEncoding.GetString(EncodedData, 20256, 32);
        }

        internal static string ReadStringAt19572Len26()
        {
            return TextEncoding.GetString(EncodedData, 19572, 26);
        }

        internal static string ReadStringAt18882Len20()
        {
            return TextEncoding.GetString(EncodedData, 18882, 20);
        }

        internal static string ReadStringAt18550Len6()
        {
            return TextEncoding.GetString(EncodedData, 18550, 6);
        }

        internal static string ReadStringAt18450Len34()
        {
            return TextEncoding.GetString(EncodedData, 18450, 34);
        }

        internal static string ReadStringAt2292Len24()
        {
            return TextEncoding.GetString(EncodedData, 2292, 24);
        }

        internal static string ReadStringAt15616Len16()
        {
            return TextEncoding.GetString(EncodedData, 15616, 16);
        }

        /// <summary>
        /// Covers 14666–14677; ReadStringAt14678Len32 follows directly.
        /// </summary>
        internal static string ReadStringAt14666Len12()
        {
            return TextEncoding.GetString(EncodedData, 14666, 12);
        }

        /// <summary>
        /// Covers 14424–14435; ReadStringAt14436Len98 follows directly.
        /// </summary>
        internal static string ReadStringAt14424Len12()
        {
            return TextEncoding.GetString(EncodedData, 14424, 12);
        }

        internal static string ReadStringAt48958Len16()
        {
            return TextEncoding.GetString(EncodedData, 48958, 16);
        }

        internal static string ReadStringAt13942Len16()
        {
            return TextEncoding.GetString(EncodedData, 13942, 16);
        }

        internal static string ReadStringAt13694Len12()
        {
            return TextEncoding.GetString(EncodedData, 13694, 12);
        }

        internal static string ReadStringAt13608Len16()
        {
            return TextEncoding.GetString(EncodedData, 13608, 16);
        }

        internal static string ReadStringAt31036Len12()
        {
            return TextEncoding.GetString(EncodedData, 31036, 12);
        }

        internal static string ReadStringAt12962Len16()
        {
            return TextEncoding.GetString(EncodedData, 12962, 16);
        }

        /// <summary>
        /// Covers 12568–12581; ReadStringAt12582Len22 follows directly.
        /// </summary>
        internal static string ReadStringAt12568Len14()
        {
            return TextEncoding.GetString(EncodedData, 12568, 14);
        }

        internal static string ReadStringAt11962Len4()
        {
            return TextEncoding.GetString(EncodedData, 11962, 4);
        }

        /// <summary>
        /// Covers 11880–11893; ReadStringAt11894Len42 follows directly.
        /// </summary>
        internal static string ReadStringAt11880Len14()
        {
            return TextEncoding.GetString(EncodedData, 11880, 14);
        }

        internal static string ReadStringAt11630Len12()
        {
            return TextEncoding.GetString(EncodedData, 11630, 12);
        }

        internal static string ReadStringAt11530Len18()
        {
            return TextEncoding.GetString(EncodedData, 11530, 18);
        }

        /// <summary>
        /// Covers 11086–11121; ReadStringAt11122Len6 follows directly.
        /// </summary>
        internal static string ReadStringAt11086Len36()
        {
            return TextEncoding.GetString(EncodedData, 11086, 36);
        }

        internal static string ReadStringAt10256Len18()
        {
            return TextEncoding.GetString(EncodedData, 10256, 18);
        }

        /// <summary>
        /// Reads the first 12 of the 24 bytes used by ReadStringAt2292Len24.
        /// </summary>
        internal static string ReadStringAt2292Len12()
        {
            return TextEncoding.GetString(EncodedData, 2292, 12);
        }

        internal static string ReadStringAt9692Len12()
        {
            return TextEncoding.GetString(EncodedData, 9692, 12);
        }

        /// <summary>
        /// Covers 9426–9441; ReadStringAt9442Len24 follows directly.
        /// </summary>
        internal static string ReadStringAt9426Len16()
        {
            return TextEncoding.GetString(EncodedData, 9426, 16);
        }

        /// <summary>
        /// Covers 9124–9139; ReadStringAt9140Len48 follows directly.
        /// </summary>
        internal static string ReadStringAt9124Len16()
        {
            return TextEncoding.GetString(EncodedData, 9124, 16);
        }

        internal static string ReadStringAt8856Len16()
        {
            return TextEncoding.GetString(EncodedData, 8856, 16);
        }

        internal static string ReadStringAt8584Len12()
        {
            return TextEncoding.GetString(EncodedData, 8584, 12);
        }

        /// <summary>
        /// Covers 8272–8297; ReadStringAt8298Len16 follows directly.
        /// </summary>
        internal static string ReadStringAt8272Len26()
        {
            return TextEncoding.GetString(EncodedData, 8272, 26);
        }

        internal static string ReadStringAt7598Len12()
        {
            return TextEncoding.GetString(EncodedData, 7598, 12);
        }

        internal static string ReadStringAt7014Len12()
        {
            return TextEncoding.GetString(EncodedData, 7014, 12);
        }

        internal static string ReadStringAt6482Len36()
        {
            return TextEncoding.GetString(EncodedData, 6482, 36);
        }

        internal static string ReadStringAt5996Len12()
        {
            return TextEncoding.GetString(EncodedData, 5996, 12);
        }

        /// <summary>
        /// Begins where ReadStringAt5744Len2 ends and closes the run that starts at 5640.
        /// </summary>
        internal static string ReadStringAt5746Len22()
        {
            return TextEncoding.GetString(EncodedData, 5746, 22);
        }

        /// <summary>
        /// Begins where ReadStringAt38708Len26 ends (38708 + 26 = 38734).
        /// </summary>
        internal static string ReadStringAt38734Len14()
        {
            return TextEncoding.GetString(EncodedData, 38734, 14);
        }

        internal static string ReadStringAt4782Len28()
        {
            return TextEncoding.GetString(EncodedData, 4782, 28);
        }

        /// <summary>
        /// Covers 4444–4459; ReadStringAt4460Len36 follows directly.
        /// </summary>
        internal static string ReadStringAt4444Len16()
        {
            return TextEncoding.GetString(EncodedData, 4444, 16);
        }

        internal static string ReadStringAt21116Len40()
        {
            return TextEncoding.GetString(EncodedData, 21116, 40);
        }

        internal static string ReadStringAt21706Len26()
        {
            return TextEncoding.GetString(EncodedData, 21706, 26);
        }

        /// <summary>
        /// Lies inside ReadStringAt8324Len98, covering 8364–8371.
        /// </summary>
        internal static string ReadStringAt8364Len8()
        {
            return TextEncoding.GetString(EncodedData, 8364, 8);
        }

        /// <summary>
        /// Begins where ReadStringAt27298Len184 ends (27298 + 184 = 27482).
        /// </summary>
        internal static string ReadStringAt27482Len46()
        {
            return TextEncoding.GetString(EncodedData, 27482, 46);
        }

        /// <summary>
        /// Begins where ReadStringAt25260Len18 ends. ReadStringAt25278Len46 covers all but its last
        /// 2 bytes.
        /// </summary>
        internal static string ReadStringAt25278Len48()
        {
            return TextEncoding.GetString(EncodedData, 25278, 48);
        }

        /// <summary>
        /// Begins where ReadStringAt24340Len52 ends (24340 + 52 = 24392).
        /// </summary>
        internal static string ReadStringAt24392Len24()
        {
            return TextEncoding.GetString(EncodedData, 24392, 24);
        }

        /// <summary>
        /// Sits in the chain 23502 → 23518 → 23530, between ReadStringAt23502Len16 and
        /// ReadStringAt23530Len18.
        /// </summary>
        internal static string ReadStringAt23518Len12()
        {
            return TextEncoding.GetString(EncodedData, 23518, 12);
        }

        internal static string ReadStringAt23202Len10()
        {
            return TextEncoding.GetString(EncodedData, 23202, 10);
        }

        /// <summary>
        /// Covers 22968–23021; ReadStringAt23022Len44 follows directly.
        /// </summary>
        internal static string ReadStringAt22968Len54()
        {
            return TextEncoding.GetString(EncodedData, 22968, 54);
        }

        internal static string ReadStringAt25278Len46()
        {
            return TextEncoding.GetString(EncodedData, 25278, 46);
        }

        /// <summary>
        /// Covers 28194–28243; ReadStringAt28244Len100 follows directly.
        /// </summary>
        internal static string ReadStringAt28194Len50()
        {
            return TextEncoding.GetString(EncodedData, 28194, 50);
        }

        internal static string ReadStringAt28770Len46()
        {
            return TextEncoding.GetString(EncodedData, 28770, 46);
        }

        internal static string ReadStringAt18200Len8()
        {
            return TextEncoding.GetString(EncodedData, 18200, 8);
        }

        internal static string ReadStringAt5172Len8()
        {
            return TextEncoding.GetString(EncodedData, 5172, 8);
        }

        internal static string ReadStringAt1204Len12()
        {
            return TextEncoding.GetString(EncodedData, 1204, 12);
        }

        /// <summary>
        /// Covers 32274–32285; ReadStringAt32286Len14 follows directly.
        /// </summary>
        internal static string ReadStringAt32274Len12()
        {
            return TextEncoding.GetString(EncodedData, 32274, 12);
        }

        /// <summary>
        /// Covers 17400–17419; ReadStringAt17420Len68 follows directly.
        /// </summary>
        internal static string ReadStringAt17400Len20()
        {
            return TextEncoding.GetString(EncodedData, 17400, 20);
        }

        internal static string ReadStringAt31352Len20()
        {
            return TextEncoding.GetString(EncodedData, 31352, 20);
        }

        /// <summary>
        /// Begins where ReadStringAt30940Len16 ends (30940 + 16 = 30956).
        /// </summary>
        internal static string ReadStringAt30956Len20()
        {
            return TextEncoding.GetString(EncodedData, 30956, 20);
        }

        /// <summary>
        /// Begins where ReadStringAt15188Len400 ends, the last link of the chain from 15040.
        /// </summary>
        internal static string ReadStringAt15588Len20()
        {
            return TextEncoding.GetString(EncodedData, 15588, 20);
        }

        /// <summary>
        /// Extends ReadStringAt14568Len14 by 6 bytes to 14587.
        /// </summary>
        internal static string ReadStringAt14568Len20()
        {
            return TextEncoding.GetString(EncodedData, 14568, 20);
        }

        internal static string ReadStringAt31142Len22()
        {
            return TextEncoding.GetString(EncodedData, 31142, 22);
        }

        /// <summary>
        /// Covers 3484–3491; ReadStringAt3492Len4 follows directly.
        /// </summary>
        internal static string ReadStringAt3484Len8()
        {
            return TextEncoding.GetString(EncodedData, 3484, 8);
        }

        internal static string ReadStringAt30282Len14()
        {
            return TextEncoding.GetString(EncodedData, 30282, 14);
        }

        internal static string ReadStringAt29128Len14()
        {
            return TextEncoding.GetString(EncodedData, 29128, 14);
        }

        internal static string ReadStringAt34510Len18()
        {
            return TextEncoding.GetString(EncodedData, 34510, 18);
        }

        /// <summary>
        /// Lies inside ReadStringAt30352Len34 (30352–30385), covering 30356–30367.
        /// </summary>
        internal static string ReadStringAt30356Len12()
        {
            return TextEncoding.GetString(EncodedData, 30356, 12);
        }

        internal static string ReadStringAt612Len2()
        {
            return TextEncoding.GetString(EncodedData, 612, 2);
        }

        internal static string ReadStringAt43626Len30()
        {
            return TextEncoding.GetString(EncodedData, 43626, 30);
        }

        internal static string ReadStringAt39842Len54()
        {
            return TextEncoding.GetString(EncodedData, 39842, 54);
        }

        internal static string ReadStringAt38204Len112()
        {
            return TextEncoding.GetString(EncodedData, 38204, 112);
        }

        internal static string ReadStringAt27184Len44()
        {
            return TextEncoding.GetString(EncodedData, 27184, 44);
        }

        /// <summary>
        /// Begins where ReadStringAt41782Len64 ends (41782 + 64 = 41846).
        /// </summary>
        internal static string ReadStringAt41846Len48()
        {
            return TextEncoding.GetString(EncodedData, 41846, 48);
        }

        /// <summary>
        /// Covers 40538–40569; ReadStringAt40570Len16 follows directly.
        /// </summary>
        internal static string ReadStringAt40538Len32()
        {
            return TextEncoding.GetString(EncodedData, 40538, 32);
        }

        /// <summary>
        /// Lies inside ReadStringAt5904Len14 (5904–5917), covering 5908–5915.
        /// </summary>
        internal static string ReadStringAt5908Len8()
        {
            return TextEncoding.GetString(EncodedData, 5908, 8);
        }

        internal static string ReadStringAt5044Len12()
        {
            return TextEncoding.GetString(EncodedData, 5044, 12);
        }

        /// <summary>
        /// Lies inside ReadStringAt4622Len12 (4622–4633), covering 4626–4631.
        /// </summary>
        internal static string ReadStringAt4626Len6()
        {
            return TextEncoding.GetString(EncodedData, 4626, 6);
        }

        /// <summary>
        /// Lies inside ReadStringAt4160Len14 (4160–4173), covering 4164–4171.
        /// </summary>
        internal static string ReadStringAt4164Len8()
        {
            return TextEncoding.GetString(EncodedData, 4164, 8);
        }

        /// <summary>
        /// Begins where ReadStringAt1632Len2 ends (1632 + 2 = 1634).
        /// </summary>
        internal static string ReadStringAt1634Len14()
        {
            return TextEncoding.GetString(EncodedData, 1634, 14);
        }

        internal static string ReadStringAt1400Len16()
        {
            return TextEncoding.GetString(EncodedData, 1400, 16);
        }

        internal static string ReadStringAt13272Len44()
        {
            return TextEncoding.GetString(EncodedData, 13272, 44);
        }

        internal static string ReadStringAt14196Len26()
        {
            return TextEncoding.GetString(EncodedData, 14196, 26);
        }

        /// <summary>
        /// Lies inside ReadStringAt13672Len20, starting 2 bytes later and ending 2 bytes earlier.
        /// </summary>
        internal static string ReadStringAt13674Len16()
        {
            return TextEncoding.GetString(EncodedData, 13674, 16);
        }

        internal static string ReadStringAt11590Len22()
        {
            return TextEncoding.GetString(EncodedData, 11590, 22);
        }

        internal static string ReadStringAt10278Len26()
        {
            return TextEncoding.GetString(EncodedData, 10278, 26);
        }

        /// <summary>
        /// Lies inside ReadStringAt3916Len16 (3916–3931), covering 3920–3929.
        /// </summary>
        internal static string ReadStringAt3920Len10()
        {
            return TextEncoding.GetString(EncodedData, 3920, 10);
        }

        internal static string ReadStringAt20292Len32()
        {
            return TextEncoding.GetString(EncodedData, 20292, 32);
        }

        internal static string ReadStringAt19438Len22()
        {
            return TextEncoding.GetString(EncodedData, 19438, 22);
        }

        internal static string ReadStringAt17212Len20()
        {
            return TextEncoding.GetString(EncodedData, 17212, 20);
        }

        internal static string ReadStringAt3432Len18()
        {
            return TextEncoding.GetString(EncodedData, 3432, 18);
        }

        internal static string ReadStringAt3726Len12()
        {
            return TextEncoding.GetString(EncodedData, 3726, 12);
        }

        internal static string ReadStringAt26310Len20()
        {
            return TextEncoding.GetString(EncodedData, 26310, 20);
        }

        internal static string ReadStringAt3022Len16()
        {
            return TextEncoding.GetString(EncodedData, 3022, 16);
        }

        internal static string ReadStringAt8422Len18()
        {
            return TextEncoding.GetString(EncodedData, 8422, 18);
        }

        /// <summary>
        /// Begins where ReadStringAt6224Len36 ends, the last link of the run from 6170.
        /// </summary>
        internal static string ReadStringAt6260Len14()
        {
            return TextEncoding.GetString(EncodedData, 6260, 14);
        }

        /// <summary>
        /// Heads a chain: 6060 + 12 = 6072 (ReadStringAt6072Len56), and 6072 + 56 = 6128
        /// (ReadStringAt6128Len2).
        /// </summary>
        internal static string ReadStringAt6060Len12()
        {
            return TextEncoding.GetString(EncodedData, 6060, 12);
        }

        internal static string ReadStringAt5904Len14()
        {
            return TextEncoding.GetString(EncodedData, 5904, 14);
        }

        internal static string ReadStringAt5480Len16()
        {
            return TextEncoding.GetString(EncodedData, 5480, 16);
        }

        /// <summary>
        /// Covers 5040–5057 and contains ReadStringAt5044Len12 (5044–5055).
        /// </summary>
        internal static string ReadStringAt5040Len18()
        {
            return TextEncoding.GetString(EncodedData, 5040, 18);
        }

        /// <summary>
        /// Begins where ReadStringAt25156Len52 ends (25156 + 52 = 25208).
        /// </summary>
        internal static string ReadStringAt25208Len10()
        {
            return TextEncoding.GetString(EncodedData, 25208, 10);
        }

        /// <summary>
        /// Covers 4622–4633 and contains ReadStringAt4626Len6.
        /// </summary>
        internal static string ReadStringAt4622Len12()
        {
            return TextEncoding.GetString(EncodedData, 4622, 12);
        }

        internal static string ReadStringAt4408Len12()
        {
            return TextEncoding.GetString(EncodedData, 4408, 12);
        }

        /// <summary>
        /// Begins where ReadStringAt4152Len8 ends and contains ReadStringAt4164Len8.
        /// </summary>
        internal static string ReadStringAt4160Len14()
        {
            return TextEncoding.GetString(EncodedData, 4160, 14);
        }

        /// <summary>
        /// Sits in the chain from 3860 to 4004. It contains ReadStringAt3920Len10 and ends where
        /// ReadStringAt3932Len72 begins.
        /// </summary>
        internal static string ReadStringAt3916Len16()
        {
            return TextEncoding.GetString(EncodedData, 3916, 16);
        }

        /// <summary>
        /// Decodes 8190–8223 on each call. Like the other readers, it needs EncodedData and
        /// TextEncoding assigned beforehand and the array to reach at least 8224 bytes.
        /// </summary>
        internal static string ReadStringAt8190Len34()
        {
            return TextEncoding.GetString(EncodedData, 8190, 34);
        }
    }
}
