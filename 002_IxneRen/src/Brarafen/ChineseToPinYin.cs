/*
 * Maps each character of a string to an uppercase initial by encoding it with a named encoding and
 * looking up the resulting two-byte code. GetFirstPinYin walks the string. GetInitial encodes one
 * character, and GetLetterForBytes picks the letter either from fixed code ranges or, for codes
 * above 55289, from the SecondLevelInitials row strings. The static constructor must fill
 * SecondLevelInitials and TextEncoding before any lookup can work. Several small methods only
 * forward to another call, some casting object arguments back to string, char[] or Encoding.
 */
using System.Text;
using System.Runtime.CompilerServices;
using App.Startup;

namespace Brarafen
{
    public partial class ChineseToPinYin
    {
        /// <summary>
        /// Holds thirty-two strings, one per row of codes above 55289. GetLetterForBytes reads the
        /// character at the column index, so every column from 0 to 93 resolves only if each string
        /// has at least 94 characters.
        /// </summary>
        private static string[] SecondLevelInitials;
        /// <summary>
        /// Turns a character into bytes. Only characters that encode to exactly two bytes are
        /// looked up, so this encoding decides which characters can get an initial.
        /// </summary>
        private static Encoding TextEncoding;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ChineseToPinYin()
        {
            InitializeLibrary();
            ConstructInstance(this);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static ChineseToPinYin()
        {
            // Initialize runs before the string table is read for the row strings and the encoding
            // name.
            InitializeLibrary();
            // Array order is row order: element 0 serves high bytes whose low seven bits equal 88.
            SecondLevelInitials = new string[]
            {
                Resources.StringTable.umiMnrVVBZ(1404), Resources.StringTable.umiMnrVVBZ(1596),
                Resources.StringTable.umiMnrVVBZ(1788), Resources.StringTable.umiMnrVVBZ(1980),
                Resources.StringTable.umiMnrVVBZ(2172), Resources.StringTable.umiMnrVVBZ(2364),
                Resources.StringTable.umiMnrVVBZ(2556), Resources.StringTable.umiMnrVVBZ(2748),
                Resources.StringTable.umiMnrVVBZ(2940), Resources.StringTable.umiMnrVVBZ(3132),
                Resources.StringTable.umiMnrVVBZ(3324), Resources.StringTable.umiMnrVVBZ(3516),
                Resources.StringTable.umiMnrVVBZ(3708), Resources.StringTable.umiMnrVVBZ(3900),
                Resources.StringTable.umiMnrVVBZ(4092), Resources.StringTable.umiMnrVVBZ(4284),
                Resources.StringTable.umiMnrVVBZ(4476), Resources.StringTable.umiMnrVVBZ(4668),
                Resources.StringTable.umiMnrVVBZ(4860), Resources.StringTable.umiMnrVVBZ(5052),
                Resources.StringTable.umiMnrVVBZ(5244), Resources.StringTable.umiMnrVVBZ(5436),
                Resources.StringTable.umiMnrVVBZ(5628), Resources.StringTable.umiMnrVVBZ(5820),
                Resources.StringTable.umiMnrVVBZ(6012), Resources.StringTable.umiMnrVVBZ(6204),
                Resources.StringTable.umiMnrVVBZ(6396), Resources.StringTable.umiMnrVVBZ(6588),
                Resources.StringTable.umiMnrVVBZ(6780), Resources.StringTable.umiMnrVVBZ(6972),
                Resources.StringTable.umiMnrVVBZ(7164), Resources.StringTable.umiMnrVVBZ(7356)
            };
            TextEncoding = (Encoding) GetEncodingByName(Resources.StringTable.umiMnrVVBZ(7548));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool InRange(int lower, int upper, int value)
        {
            // The range is inclusive at both ends, so InRange(45217, 45252, 45217) and
            // InRange(45217, 45252, 45252) are both true.
            return value <= upper && !(value < lower);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetFirstPinYin(string chinese)
        {
            // An empty input returns an empty string, and a null input throws when its length is
            // read. The output has one character per input char, because unmatched characters are
            // copied through unchanged.
            string result = "";
            for (int index = 0; index < GetStringLength(chinese); index++)
            {
                char character = GetCharAt(chinese, index);
                result = (string) ConcatStrings(result, GetInitialOfChar(character).ToString());
            }
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static char GetCharAt(object text, int index)
        {
            return ((string) text)[index];
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static char GetInitialOfChar(char character)
        {
            return GetInitial(character);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConcatStrings(object first, object second)
        {
            return (((string) first) + ((string) second));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetStringLength(object text)
        {
            return ((string) text).Length;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static char GetInitial(char character)
        {
            byte[] num = (byte[]) EncodeChars(TextEncoding, new char[] { character });
            // A character that encodes to any length other than two bytes is returned as it is.
            if (num.Length != 2)
            {
                return character;
            }
            return ComputeLetterForBytes(num[0], num[1], character);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object EncodeChars(object encoding, object chars)
        {
            return ((Encoding) encoding).GetBytes((char[]) chars);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static char GetLetterForBytes(byte high, byte low, char original)
        {
            // The bytes combine big-endian: 0xB0 and 0xA1 give 176 * 256 + 161 = 45217, the first
            // code mapped to 'A'.
            int code = (high << 8) + low;
            if (code > 55289)
            {
                // Both indexes strip the top bit and subtract an offset. High byte 0xD8 (216)
                // gives 216 & 127 = 88, minus 88 = row 0, and low byte 0xA1 (161) gives 33, minus
                // 33 = column 0. Code 55290 (0xD7, 0xFA) gives row -1 and falls back to the
                // original character.
                int row = (high & 127) - 32 - 56;
                int column = (low & 127) - 32 - 1;
                if (row < 0 || row > 31 || column < 0 || column > 93)
                {
                    return original;
                }
                return GetCharAt(SecondLevelInitials[row], column);
            }
            // The ranges are tested in ascending order and the first match wins. No range returns
            // I, U or V.
            if (IsCodeInRange(45217, 45252, code))
            {
                return 'A';
            }
            if (IsCodeInRange(45253, 45760, code))
            {
                return 'B';
            }
            if (IsCodeInRange(45761, 46317, code))
            {
                return 'C';
            }
            if (IsCodeInRange(46318, 46825, code))
            {
                return 'D';
            }
            if (IsCodeInRange(46826, 47009, code))
            {
                return 'E';
            }
            if (IsCodeInRange(47010, 47296, code))
            {
                return 'F';
            }
            if (IsCodeInRange(47297, 47613, code))
            {
                return 'G';
            }
            if (IsCodeInRange(47614, 48118, code))
            {
                return 'H';
            }
            if (IsCodeInRange(48119, 49061, code))
            {
                return 'J';
            }
            if (IsCodeInRange(49062, 49323, code))
            {
                return 'K';
            }
            if (IsCodeInRange(49324, 49895, code))
            {
                return 'L';
            }
            if (IsCodeInRange(49896, 50370, code))
            {
                return 'M';
            }
            if (IsCodeInRange(50371, 50613, code))
            {
                return 'N';
            }
            if (IsCodeInRange(50614, 50621, code))
            {
                return 'O';
            }
            if (IsCodeInRange(50622, 50905, code))
            {
                return 'P';
            }
            if (IsCodeInRange(50897, 51386, code))
            {
                return 'Q';
            }
            if (IsCodeInRange(51387, 51445, code))
            {
                return 'R';
            }
            if (IsCodeInRange(51446, 52217, code))
            {
                return 'S';
            }
            if (IsCodeInRange(52218, 52697, code))
            {
                return 'T';
            }
            if (IsCodeInRange(52698, 52979, code))
            {
                return 'W';
            }
            if (IsCodeInRange(52980, 53688, code))
            {
                return 'X';
            }
            if (IsCodeInRange(53689, 54480, code))
            {
                return 'Y';
            }
            if (IsCodeInRange(54481, 55289, code))
            {
                return 'Z';
            }
            // This return is reached only for codes below 45217, because the ranges from 45217 up
            // to 55289 leave no gap.
            return original;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InitializeLibrary()
        {
            Initializer.Initialize();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static char ComputeLetterForBytes(byte high, byte low, char character)
        {
            return GetLetterForBytes(high, low, character);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsCodeInRange(int lower, int upper, int value)
        {
            return InRange(lower, upper, value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetEncodingByName(object name)
        {
            // Encoding.GetEncoding throws ArgumentException for a name it does not recognize,
            // which surfaces from the static constructor as a TypeInitializationException.
            return Encoding.GetEncoding((string) name);
        }
    }
}
