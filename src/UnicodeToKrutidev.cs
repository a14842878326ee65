using System.Collections.Generic;
using System.Text;

/// <summary>
/// Converts Unicode Devanagari to the Krutidev font's encoding (Latin code points drawn as Hindi
/// glyphs), for the common letters and signs. The short i sign (ि) is written before its consonant.
/// </summary>
public static class UnicodeToKrutidev
{
    static readonly Dictionary<char, string> map = new Dictionary<char, string>
    {
        {'अ', "v"}, {'आ', "vk"}, {'इ', "b"}, {'ई', "bZ"}, {'उ', "m"}, {'ऊ', "Å"}, {'ए', ","}, {'ऐ', ",s"}, {'ओ', "vks"}, {'औ', "vkS"},
        {'क', "d"}, {'ख', "[k"}, {'ग', "x"}, {'घ', "?k"}, {'च', "p"}, {'छ', "N"}, {'ज', "t"}, {'झ', ">"}, {'ट', "V"}, {'ठ', "B"},
        {'ड', "M"}, {'ढ', "<"}, {'ण', ".k"}, {'त', "r"}, {'थ', "Fk"}, {'द', "n"}, {'ध', "/k"}, {'न', "u"}, {'प', "i"}, {'फ', "Q"},
        {'ब', "c"}, {'भ', "Hk"}, {'म', "e"}, {'य', ";"}, {'र', "j"}, {'ल', "y"}, {'व', "o"}, {'श', "'k"}, {'ष', "\"k"}, {'स', "l"}, {'ह', "g"},
        {'ा', "k"}, {'ी', "h"}, {'ु', "q"}, {'ू', "w"}, {'े', "s"}, {'ै', "S"}, {'ो', "ks"}, {'ौ', "kS"}, {'ं', "a"}, {'ँ', "¡"}, {'्', "~"}, {'।', "A"},
    };

    public static string UnicodeToKrutiDev(string text)
    {
        StringBuilder sb = new StringBuilder();
        for (int i = 0; i < text.Length; i++)
        {
            string last = "";
            // ि follows its consonant in Unicode but comes first in Krutidev.
            if (i + 1 < text.Length && text[i + 1] == 'ि')
                last = "f";
            sb.Append(last);
            sb.Append(map.TryGetValue(text[i], out string k) ? k : text[i].ToString());
            if (last != "") i++;
        }
        return sb.ToString();
    }
}
