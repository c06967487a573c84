// Accessors of the table's slices. TextAtXLenY reads the slice its
// name gives, like ReadStringAtXLenY. LoadTextNNN names carry no offset or length, so they read
// an empty slice: their text is not known and is not put in their place.
namespace Support
{
    internal sealed partial class StringTable
    {
        internal static string LoadText001()
        {
            return TextEncoding.GetString(EncodedData, 0, 0);
        }

        internal static string LoadText002()
        {
            return TextEncoding.GetString(EncodedData, 0, 0);
        }

        internal static string LoadText003()
        {
            return TextEncoding.GetString(EncodedData, 0, 0);
        }

        internal static string LoadText004()
        {
            return TextEncoding.GetString(EncodedData, 0, 0);
        }

        internal static string LoadText005()
        {
            return TextEncoding.GetString(EncodedData, 0, 0);
        }

        internal static string LoadText006()
        {
            return TextEncoding.GetString(EncodedData, 0, 0);
        }

        internal static string LoadText007()
        {
            return TextEncoding.GetString(EncodedData, 0, 0);
        }

        internal static string LoadText008()
        {
            return TextEncoding.GetString(EncodedData, 0, 0);
        }

        internal static string LoadText009()
        {
            return TextEncoding.GetString(EncodedData, 0, 0);
        }

        internal static string LoadText010()
        {
            return TextEncoding.GetString(EncodedData, 0, 0);
        }

        internal static string LoadText011()
        {
            return TextEncoding.GetString(EncodedData, 0, 0);
        }

        internal static string LoadText012()
        {
            return TextEncoding.GetString(EncodedData, 0, 0);
        }

        internal static string LoadText013()
        {
            return TextEncoding.GetString(EncodedData, 0, 0);
        }

        internal static string LoadText014()
        {
            return TextEncoding.GetString(EncodedData, 0, 0);
        }

        internal static string LoadText015()
        {
            return TextEncoding.GetString(EncodedData, 0, 0);
        }

        internal static string LoadText016()
        {
            return TextEncoding.GetString(EncodedData, 0, 0);
        }

        internal static string LoadText017()
        {
            return TextEncoding.GetString(EncodedData, 0, 0);
        }

        internal static string LoadText018()
        {
            return TextEncoding.GetString(EncodedData, 0, 0);
        }

        internal static string LoadText019()
        {
            return TextEncoding.GetString(EncodedData, 0, 0);
        }

        internal static string LoadText020()
        {
            return TextEncoding.GetString(EncodedData, 0, 0);
        }

        internal static string LoadText021()
        {
            return TextEncoding.GetString(EncodedData, 0, 0);
        }

        internal static string LoadText022()
        {
            return TextEncoding.GetString(EncodedData, 0, 0);
        }

        internal static string LoadText023()
        {
            return TextEncoding.GetString(EncodedData, 0, 0);
        }

        internal static string LoadText024()
        {
            return TextEncoding.GetString(EncodedData, 0, 0);
        }

        internal static string LoadText025()
        {
            return TextEncoding.GetString(EncodedData, 0, 0);
        }

        internal static string LoadText026()
        {
            return TextEncoding.GetString(EncodedData, 0, 0);
        }

        internal static string LoadText027()
        {
            return TextEncoding.GetString(EncodedData, 0, 0);
        }

        internal static string LoadText028()
        {
            return TextEncoding.GetString(EncodedData, 0, 0);
        }

        internal static string LoadText029()
        {
            return TextEncoding.GetString(EncodedData, 0, 0);
        }

        internal static string LoadText030()
        {
            return TextEncoding.GetString(EncodedData, 0, 0);
        }

        internal static string LoadText031()
        {
            return TextEncoding.GetString(EncodedData, 0, 0);
        }

        internal static string LoadText032()
        {
            return TextEncoding.GetString(EncodedData, 0, 0);
        }

        internal static string LoadText033()
        {
            return TextEncoding.GetString(EncodedData, 0, 0);
        }

        internal static string LoadText034()
        {
            return TextEncoding.GetString(EncodedData, 0, 0);
        }

        internal static string LoadText035()
        {
            return TextEncoding.GetString(EncodedData, 0, 0);
        }

        internal static string LoadText036()
        {
            return TextEncoding.GetString(EncodedData, 0, 0);
        }

        internal static string LoadText037()
        {
            return TextEncoding.GetString(EncodedData, 0, 0);
        }

        internal static string LoadText038()
        {
            return TextEncoding.GetString(EncodedData, 0, 0);
        }

        internal static string LoadText039()
        {
            return TextEncoding.GetString(EncodedData, 0, 0);
        }

        internal static string LoadText040()
        {
            return TextEncoding.GetString(EncodedData, 0, 0);
        }

        internal static string LoadText041()
        {
            return TextEncoding.GetString(EncodedData, 0, 0);
        }

        internal static string LoadText042()
        {
            return TextEncoding.GetString(EncodedData, 0, 0);
        }

        internal static string LoadText043()
        {
            return TextEncoding.GetString(EncodedData, 0, 0);
        }

        internal static string LoadText044()
        {
            return TextEncoding.GetString(EncodedData, 0, 0);
        }

        internal static string LoadText045()
        {
            return TextEncoding.GetString(EncodedData, 0, 0);
        }

        internal static string LoadText046()
        {
            return TextEncoding.GetString(EncodedData, 0, 0);
        }

        internal static string LoadText047()
        {
            return TextEncoding.GetString(EncodedData, 0, 0);
        }

        internal static string LoadText048()
        {
            return TextEncoding.GetString(EncodedData, 0, 0);
        }

        internal static string LoadText049()
        {
            return TextEncoding.GetString(EncodedData, 0, 0);
        }

        internal static string LoadText050()
        {
            return TextEncoding.GetString(EncodedData, 0, 0);
        }

        internal static string LoadText051()
        {
            return TextEncoding.GetString(EncodedData, 0, 0);
        }

        internal static string LoadText052()
        {
            return TextEncoding.GetString(EncodedData, 0, 0);
        }

        internal static string LoadText053()
        {
            return TextEncoding.GetString(EncodedData, 0, 0);
        }

        internal static string LoadText054()
        {
            return TextEncoding.GetString(EncodedData, 0, 0);
        }

        internal static string LoadText055()
        {
            return TextEncoding.GetString(EncodedData, 0, 0);
        }

        internal static string LoadText056()
        {
            return TextEncoding.GetString(EncodedData, 0, 0);
        }

        internal static string LoadText057()
        {
            return TextEncoding.GetString(EncodedData, 0, 0);
        }

        internal static string LoadText058()
        {
            return TextEncoding.GetString(EncodedData, 0, 0);
        }

        internal static string LoadText059()
        {
            return TextEncoding.GetString(EncodedData, 0, 0);
        }

        internal static string LoadText060()
        {
            return TextEncoding.GetString(EncodedData, 0, 0);
        }

        internal static string LoadText061()
        {
            return TextEncoding.GetString(EncodedData, 0, 0);
        }

        internal static string LoadText062()
        {
            return TextEncoding.GetString(EncodedData, 0, 0);
        }

        internal static string LoadText063()
        {
            return TextEncoding.GetString(EncodedData, 0, 0);
        }

        internal static string LoadText064()
        {
            return TextEncoding.GetString(EncodedData, 0, 0);
        }

        internal static string LoadText065()
        {
            return TextEncoding.GetString(EncodedData, 0, 0);
        }

        internal static string LoadText066()
        {
            return TextEncoding.GetString(EncodedData, 0, 0);
        }

        internal static string LoadText067()
        {
            return TextEncoding.GetString(EncodedData, 0, 0);
        }

        internal static string LoadText068()
        {
            return TextEncoding.GetString(EncodedData, 0, 0);
        }

        internal static string LoadText069()
        {
            return TextEncoding.GetString(EncodedData, 0, 0);
        }

        internal static string LoadText070()
        {
            return TextEncoding.GetString(EncodedData, 0, 0);
        }

        internal static string LoadText071()
        {
            return TextEncoding.GetString(EncodedData, 0, 0);
        }

        internal static string LoadText072()
        {
            return TextEncoding.GetString(EncodedData, 0, 0);
        }

        internal static string LoadText073()
        {
            return TextEncoding.GetString(EncodedData, 0, 0);
        }

        internal static string LoadText074()
        {
            return TextEncoding.GetString(EncodedData, 0, 0);
        }

        internal static string LoadText075()
        {
            return TextEncoding.GetString(EncodedData, 0, 0);
        }

        internal static string LoadText076()
        {
            return TextEncoding.GetString(EncodedData, 0, 0);
        }

        internal static string LoadText077()
        {
            return TextEncoding.GetString(EncodedData, 0, 0);
        }

        internal static string LoadText078()
        {
            return TextEncoding.GetString(EncodedData, 0, 0);
        }

        internal static string LoadText079()
        {
            return TextEncoding.GetString(EncodedData, 0, 0);
        }

        internal static string LoadText080()
        {
            return TextEncoding.GetString(EncodedData, 0, 0);
        }

        internal static string LoadText081()
        {
            return TextEncoding.GetString(EncodedData, 0, 0);
        }

        internal static string LoadText082()
        {
            return TextEncoding.GetString(EncodedData, 0, 0);
        }

        internal static string LoadText083()
        {
            return TextEncoding.GetString(EncodedData, 0, 0);
        }

        internal static string LoadText084()
        {
            return TextEncoding.GetString(EncodedData, 0, 0);
        }

        internal static string LoadText085()
        {
            return TextEncoding.GetString(EncodedData, 0, 0);
        }

        internal static string LoadText086()
        {
            return TextEncoding.GetString(EncodedData, 0, 0);
        }

        internal static string LoadText087()
        {
            return TextEncoding.GetString(EncodedData, 0, 0);
        }

        internal static string LoadText088()
        {
            return TextEncoding.GetString(EncodedData, 0, 0);
        }

        internal static string LoadText089()
        {
            return TextEncoding.GetString(EncodedData, 0, 0);
        }

        internal static string LoadText090()
        {
            return TextEncoding.GetString(EncodedData, 0, 0);
        }

        internal static string LoadText091()
        {
            return TextEncoding.GetString(EncodedData, 0, 0);
        }

        internal static string LoadText092()
        {
            return TextEncoding.GetString(EncodedData, 0, 0);
        }

        internal static string LoadText093()
        {
            return TextEncoding.GetString(EncodedData, 0, 0);
        }

        internal static string LoadText094()
        {
            return TextEncoding.GetString(EncodedData, 0, 0);
        }

        internal static string LoadText095()
        {
            return TextEncoding.GetString(EncodedData, 0, 0);
        }

        internal static string LoadText096()
        {
            return TextEncoding.GetString(EncodedData, 0, 0);
        }

        internal static string LoadText097()
        {
            return TextEncoding.GetString(EncodedData, 0, 0);
        }

        internal static string LoadText098()
        {
            return TextEncoding.GetString(EncodedData, 0, 0);
        }

        internal static string LoadText099()
        {
            return TextEncoding.GetString(EncodedData, 0, 0);
        }

        internal static string LoadText205()
        {
            return TextEncoding.GetString(EncodedData, 0, 0);
        }

        internal static string LoadText211()
        {
            return TextEncoding.GetString(EncodedData, 0, 0);
        }

        internal static string LoadText221()
        {
            return TextEncoding.GetString(EncodedData, 0, 0);
        }

        internal static string LoadText302()
        {
            return TextEncoding.GetString(EncodedData, 0, 0);
        }

        internal static string LoadText304()
        {
            return TextEncoding.GetString(EncodedData, 0, 0);
        }

        internal static string TextAt1122Len22()
        {
            return TextEncoding.GetString(EncodedData, 1122, 22);
        }

        internal static string TextAt1144Len24()
        {
            return TextEncoding.GetString(EncodedData, 1144, 24);
        }

        internal static string TextAt11548Len38()
        {
            return TextEncoding.GetString(EncodedData, 11548, 38);
        }

        internal static string TextAt11718Len14()
        {
            return TextEncoding.GetString(EncodedData, 11718, 14);
        }

        internal static string TextAt12604Len12()
        {
            return TextEncoding.GetString(EncodedData, 12604, 12);
        }

        internal static string TextAt12688Len54()
        {
            return TextEncoding.GetString(EncodedData, 12688, 54);
        }

        internal static string TextAt1270Len8()
        {
            return TextEncoding.GetString(EncodedData, 1270, 8);
        }

        internal static string TextAt12952Len10()
        {
            return TextEncoding.GetString(EncodedData, 12952, 10);
        }

        internal static string TextAt13094Len10()
        {
            return TextEncoding.GetString(EncodedData, 13094, 10);
        }

        internal static string TextAt13706Len34()
        {
            return TextEncoding.GetString(EncodedData, 13706, 34);
        }

        internal static string TextAt1380Len20()
        {
            return TextEncoding.GetString(EncodedData, 1380, 20);
        }

        internal static string TextAt14114Len24()
        {
            return TextEncoding.GetString(EncodedData, 14114, 24);
        }

        internal static string TextAt14560Len8()
        {
            return TextEncoding.GetString(EncodedData, 14560, 8);
        }

        internal static string TextAt15834Len18()
        {
            return TextEncoding.GetString(EncodedData, 15834, 18);
        }

        internal static string TextAt158Len2()
        {
            return TextEncoding.GetString(EncodedData, 158, 2);
        }

        internal static string TextAt16062Len8()
        {
            return TextEncoding.GetString(EncodedData, 16062, 8);
        }

        internal static string TextAt16208Len24()
        {
            return TextEncoding.GetString(EncodedData, 16208, 24);
        }

        internal static string TextAt16412Len16()
        {
            return TextEncoding.GetString(EncodedData, 16412, 16);
        }

        internal static string TextAt1766Len16()
        {
            return TextEncoding.GetString(EncodedData, 1766, 16);
        }

        internal static string TextAt17678Len46()
        {
            return TextEncoding.GetString(EncodedData, 17678, 46);
        }

        internal static string TextAt17738Len16()
        {
            return TextEncoding.GetString(EncodedData, 17738, 16);
        }

        internal static string TextAt18154Len44()
        {
            return TextEncoding.GetString(EncodedData, 18154, 44);
        }

        internal static string TextAt18358Len18()
        {
            return TextEncoding.GetString(EncodedData, 18358, 18);
        }

        internal static string TextAt18724Len16()
        {
            return TextEncoding.GetString(EncodedData, 18724, 16);
        }

        internal static string TextAt18740Len14()
        {
            return TextEncoding.GetString(EncodedData, 18740, 14);
        }

        internal static string TextAt18754Len56()
        {
            return TextEncoding.GetString(EncodedData, 18754, 56);
        }

        internal static string TextAt19178Len14()
        {
            return TextEncoding.GetString(EncodedData, 19178, 14);
        }

        internal static string TextAt19488Len14()
        {
            return TextEncoding.GetString(EncodedData, 19488, 14);
        }

        internal static string TextAt19532Len12()
        {
            return TextEncoding.GetString(EncodedData, 19532, 12);
        }

        internal static string TextAt19544Len28()
        {
            return TextEncoding.GetString(EncodedData, 19544, 28);
        }

        internal static string TextAt1994Len8()
        {
            return TextEncoding.GetString(EncodedData, 1994, 8);
        }

        internal static string TextAt20406Len44()
        {
            return TextEncoding.GetString(EncodedData, 20406, 44);
        }

        internal static string TextAt20654Len8()
        {
            return TextEncoding.GetString(EncodedData, 20654, 8);
        }

        internal static string TextAt20900Len22()
        {
            return TextEncoding.GetString(EncodedData, 20900, 22);
        }

        internal static string TextAt21366Len92()
        {
            return TextEncoding.GetString(EncodedData, 21366, 92);
        }

        internal static string TextAt21508Len44()
        {
            return TextEncoding.GetString(EncodedData, 21508, 44);
        }

        internal static string TextAt21508Len50()
        {
            return TextEncoding.GetString(EncodedData, 21508, 50);
        }

        internal static string TextAt21652Len4()
        {
            return TextEncoding.GetString(EncodedData, 21652, 4);
        }

        internal static string TextAt25106Len50()
        {
            return TextEncoding.GetString(EncodedData, 25106, 50);
        }

        internal static string TextAt27618Len50()
        {
            return TextEncoding.GetString(EncodedData, 27618, 50);
        }

        internal static string TextAt28142Len52()
        {
            return TextEncoding.GetString(EncodedData, 28142, 52);
        }

        internal static string TextAt2816Len20()
        {
            return TextEncoding.GetString(EncodedData, 2816, 20);
        }

        internal static string TextAt28646Len32()
        {
            return TextEncoding.GetString(EncodedData, 28646, 32);
        }

        internal static string TextAt29748Len20()
        {
            return TextEncoding.GetString(EncodedData, 29748, 20);
        }

        internal static string TextAt30108Len20()
        {
            return TextEncoding.GetString(EncodedData, 30108, 20);
        }

        internal static string TextAt30186Len20()
        {
            return TextEncoding.GetString(EncodedData, 30186, 20);
        }

        internal static string TextAt30988Len26()
        {
            return TextEncoding.GetString(EncodedData, 30988, 26);
        }

        internal static string TextAt31566Len26()
        {
            return TextEncoding.GetString(EncodedData, 31566, 26);
        }

        internal static string TextAt32260Len14()
        {
            return TextEncoding.GetString(EncodedData, 32260, 14);
        }

        internal static string TextAt32536Len130()
        {
            return TextEncoding.GetString(EncodedData, 32536, 130);
        }

        internal static string TextAt33304Len70()
        {
            return TextEncoding.GetString(EncodedData, 33304, 70);
        }

        internal static string TextAt33836Len20()
        {
            return TextEncoding.GetString(EncodedData, 33836, 20);
        }

        internal static string TextAt34680Len58()
        {
            return TextEncoding.GetString(EncodedData, 34680, 58);
        }

        internal static string TextAt34986Len10()
        {
            return TextEncoding.GetString(EncodedData, 34986, 10);
        }

        internal static string TextAt35568Len30()
        {
            return TextEncoding.GetString(EncodedData, 35568, 30);
        }

        internal static string TextAt40992Len18()
        {
            return TextEncoding.GetString(EncodedData, 40992, 18);
        }

        internal static string TextAt42670Len24()
        {
            return TextEncoding.GetString(EncodedData, 42670, 24);
        }

        internal static string TextAt47772Len8()
        {
            return TextEncoding.GetString(EncodedData, 47772, 8);
        }

        internal static string TextAt5000Len14()
        {
            return TextEncoding.GetString(EncodedData, 5000, 14);
        }

        internal static string TextAt5278Len48()
        {
            return TextEncoding.GetString(EncodedData, 5278, 48);
        }

        internal static string TextAt544Len2()
        {
            return TextEncoding.GetString(EncodedData, 544, 2);
        }

        internal static string TextAt7814Len24()
        {
            return TextEncoding.GetString(EncodedData, 7814, 24);
        }

        internal static string TextAt8568Len16()
        {
            return TextEncoding.GetString(EncodedData, 8568, 16);
        }

        internal static string TextAt912Len2()
        {
            return TextEncoding.GetString(EncodedData, 912, 2);
        }
    }
}
