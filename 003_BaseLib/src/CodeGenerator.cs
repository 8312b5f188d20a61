/*
 * Turns a date plus a key string into a 12-character code, and turns such a code back into the
 * date. Encoding writes the date as yyMMdd and substitutes its digits, and the key string's last
 * three characters, through one of ten tables picked by a random digit. It then adds two random
 * letters and that digit, and permutes all twelve positions with a table picked from the key
 * string. Decoding recomputes that permutation from the key string, undoes it, reads the digit
 * back, reverses the substitutions and accepts the code only if the key characters match. The
 * three table sets are static fields that each public method rebuilds before any lookup.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace BaseLib
{
    /// <summary>
    /// Every member is static, and the substitution and permutation tables are shared between calls
    /// through static fields.
    /// </summary>
    public class CodeGenerator
    {
        #region Variables

        /// <summary>
        /// Кол-во символов ключевой строки в коде
        /// </summary>
        static int minBaseCharLenght = 3;
        /// <summary>
        /// Символ для дополнения до minBaseCharLenght
        /// </summary>
        static char addInSymbol = '5';
        /// <summary>
        ///  Формат даты для кодирования в yyMMdd
        /// </summary>
        static string dateFormat = "yyMMdd";
        /// <summary>
        /// Must equal the length of the text produced by dateFormat, which is six for yyMMdd;
        /// UnGenerateCode copies exactly this many leading characters as the date.
        /// </summary>
        static int dateLenght = 6;

        /// <summary>
        /// Словарь случайных символов для служебных данных
        /// </summary>
        static string randAlphaDictionary = "klmnopqrstuvwxyz";
        /// <summary>
        /// Словарь случайных символов для поиска даты
        /// </summary>
        static string randNumberDictionary = "0123456789";

        /// <summary>
        /// Таблица ключей для перекодирования даты.Список из KVP в массиве
        /// </summary>
        static List<KeyValuePair<char, char>>[] keysForDate;
        /// <summary>
        ///  Таблица ключей для перекодирования строки.Список из KVP в массиве
        /// </summary>
        static List<KeyValuePair<char, char>>[] keysForString;

        /// <summary>
        /// Таблица перемешки кода.Список KVP в массиве
        /// </summary>
        static List<KeyValuePair<int, int>>[] reshuffle;

        /// <summary>
        /// Layout of a code before permutation: positions 0-5 hold the date, 6-7 random letters,
        /// 8-10 the key characters and 11 the table selector digit. The filler length of 2 comes
        /// from 12 - 6 - 3 - 1.
        /// </summary>
        static int codeLenght = 12;

        #endregion

        /// <summary>
        /// Основная функция. Генерирует код из строки и даты
        /// </summary>
        /// <param name="date"></param>
        /// <param name="str"></param>
        /// <returns></returns>
        public static string GenerateCode(DateTime date, string str)
        {
            // The tables must exist before getChangedCharArray and getShuffled read them, so all
            // three are rebuilt at the start of each generate or decode call.
            generateKeysForDate();
            generateKeysForString();
            generateReshuffle();

            // Six digits, two each for year, month and day; time of day and century are dropped,
            // so decoding yields midnight of the same day.
            char[] daymonthyear = date.ToString(dateFormat).ToCharArray();
            char[] baseChars = new char[minBaseCharLenght];

            // keyIndex (0..9) depends only on the key string, so the decoder can recompute the
            // same permutation. baseChars receives the string's last three characters in reverse
            // order, padded with '5' when the string is shorter. A null str throws here.
            int keyIndex = getNumberFromString(str, out baseChars);

            // 12 - 6 - 3 - 1 = 2 letters taken from "klmnopqrstuvwxyz"; they carry no data and the
            // decoder skips them.
            string randAlpha = getRandom(codeLenght - daymonthyear.Length - minBaseCharLenght - 1, randAlphaDictionary);
            // A single random digit that chooses which of the ten substitution tables encodes this
            // code; it is stored unsubstituted in the last position.
            string shuffleAlpha = getRandom(1, randNumberDictionary);

            int changeKeyIndex = int.Parse(shuffleAlpha);// always 0..9

            // Each date digit is replaced by the letter paired with it in
            // keysForDate[changeKeyIndex].
            char[] changedDmy = getChangedCharArray(daymonthyear, changeKeyIndex, keysForDate);
            // The string tables only have keys '0'..'9', so a non-digit among the key string's
            // last three characters finds no pair and getChangedSymbol throws ArgumentException.
            // For example, "AB12" yields '2','1','B' and fails on 'B'.
            char[] changedBase = getChangedCharArray(baseChars, changeKeyIndex, keysForString);

            char[] code = new char[codeLenght];
            // Positions 0-5 receive the substituted date.
            for (int i = 0; i < changedDmy.Length; i++)//dmy
                code[i] = changedDmy[i];

            // Positions 6-7 receive the random letters.
            for (int i = 0; i < randAlpha.Length; i++)//rand
                code[i + changedDmy.Length] = randAlpha[i];

            // Positions 8-10 receive the substituted key characters.
            for (int i = 0; i < minBaseCharLenght; i++)//baseChars
                code[i + changedDmy.Length + randAlpha.Length] = changedBase[i];

            // Position 11 receives the plain selector digit, which is where UnGenerateCode looks
            // for it after undoing the permutation.
            code[codeLenght - 1] = shuffleAlpha[0];

            // Permuting comes last so that the decoder, knowing only the key string, can undo it
            // before it needs the selector digit.
            code = getShuffled(code, keyIndex);

            string res = new string(code);
            return res;
        }

        /// <summary>
        /// Проверка кода
        /// </summary>
        /// <param name="code"></param>
        /// <param name="keyStr"></param>
        /// <returns></returns>
        public static bool CheckCodeAndDateTime(string code, string keyStr)
        {
            try
            {
                // Any failure while decoding, whether a wrong key, a malformed code or an
                // unparseable date, ends in the catch below and gives false.
                DateTime deCoded = UnGenerateCode(code, keyStr);
                // DateTime.Now is local time, so the cutoff follows the machine's clock and time
                // zone.
                DateTime tdNow = DateTime.Now;
                // Today's date at midnight. Decoded dates are also midnight, so a code stays valid
                // through the whole day it encodes and fails from the next day on.
                tdNow = new DateTime(tdNow.Year, tdNow.Month, tdNow.Day, 0, 0, 0);
                // Example: a code encoding today compares equal and returns true, while one
                // encoding yesterday returns false.
                if (deCoded >= tdNow)
                    return true;
                else
                    return false;
            }
            catch (Exception)
            {
                // Catches every exception type, including the index and lookup errors raised for
                // codes of the wrong length.
                return false;
            }
        }

        /// <summary>
        /// Декодирует код в дату
        /// </summary>
        /// <param name="code"></param>
        /// <param name="keyStr"></param>
        /// <returns></returns>
        public static DateTime UnGenerateCode(string code, string keyStr)
        {
            char[] c = new char[codeLenght];
            char changeKeyIndexChar;

            char[] dmy = new char[dateLenght];
            char[] baseChars = new char[minBaseCharLenght];

            generateKeysForDate();
            generateKeysForString();
            generateReshuffle();

            DateTime res = DateTime.MinValue;

            char[] baseC = new char[minBaseCharLenght];
            // Same derivation as in GenerateCode: baseC gets the last three characters of keyStr
            // reversed and padded with '5', and the returned index selects the permutation to
            // undo. Example: keyStr "7" gives '7','5','5' and index (7 + 5 + 5) % 10 = 7.
            int unShuffleKeyIndex = getNumberFromString(keyStr, out baseC);

            // A code longer than twelve characters makes the lookup for position 12 find no pair,
            // and First throws InvalidOperationException. A shorter code can place a character
            // past the end of the smaller array. Neither case is converted to ArgumentException
            // here.
            c = getUnShuffled(code.ToCharArray(), unShuffleKeyIndex);
            // After unpermuting, the last position holds the plain selector digit written by
            // GenerateCode.
            changeKeyIndexChar = c[codeLenght - 1];

            // Reads positions 8-10, starting at 12 - 3 - 1 = 8, matching where GenerateCode placed
            // the key characters.
            for (int i = 0; i < minBaseCharLenght; i++)//baseChars
                baseChars[i] = c[i + codeLenght - minBaseCharLenght - 1];

            // The first six positions are the substituted date.
            for (int i = 0; i < dateLenght; i++)//dmy
                dmy[i] = c[i];

            int changeKeyIndex;

            try
            {
                // Only an ASCII digit parses; any other character at the selector position throws
                // FormatException, which is rethrown below as ArgumentException.
                changeKeyIndex = int.Parse(changeKeyIndexChar.ToString());
            }
            catch (FormatException ex)
            {
                throw new ArgumentException(ex.TargetSite.Name + ": неверный код " + changeKeyIndexChar.ToString());
            }

            // Reverses both substitutions with the table chosen by the recovered digit; a
            // character not found among that table's values throws ArgumentException.
            dmy = getUnChangedCharArray(dmy, changeKeyIndex, keysForDate);
            baseChars = getUnChangedCharArray(baseChars, changeKeyIndex, keysForString);

            string cKeyStr = new string(baseC);
            // Only the key string's last three characters take part in this check, after padding.
            // For example, "12" gives '2','1','5' and so does "512", so both accept the same
            // codes.
            if (cKeyStr != (new string(baseChars)))
            {
                throw new ArgumentException(MethodBase.GetCurrentMethod().Name + ": неверная ключевая строка " + keyStr);
            }
            string cDmy = string.Empty;
            try
            {
                cDmy = new string(dmy);
                // The two-digit year is resolved by the invariant culture's calendar; an
                // impossible month or day, such as 13 for the month, throws FormatException here.
                res = DateTime.ParseExact(cDmy, dateFormat, CultureInfo.InvariantCulture);
            }
            catch (FormatException)
            {
                // The message carries the six recovered digits that failed to form a date.
                throw new ArgumentException(MethodBase.GetCurrentMethod().Name + ": невозможно получить дату из " + cDmy);
            }
            // Returns midnight of the decoded day, with DateTimeKind left unspecified by
            // ParseExact.
            return res;
        }

        #region internal funcs for generate and ungenerate

        /// <summary>
        /// Перекодирует массив символов из charArray используя таблицу ключей keys, на выходе массив outCharArray
        /// </summary>
        /// <param name="charArray"></param>
        /// <param name="keyIndex"></param>
        /// <param name="keys"></param>
        /// <returns></returns>
        static char[] getChangedCharArray(char[] charArray, int keyIndex, List<KeyValuePair<char, char>>[] keys)
        {
            // Maps each character independently through the same table, so the output keeps the
            // input's length and order.
            char[] outCharArray = new char[charArray.Length];
            for (int i = 0; i < charArray.Length; i++)
            {
                // Throws ArgumentException on the first character that has no pair, leaving
                // nothing partially returned.
                outCharArray[i] = getChangedSymbol(charArray[i], keyIndex, keys);
            }
            return outCharArray;
        }

        /// <summary>
        /// Обратная getChangedCharArray
        /// </summary>
        /// <param name="charArray"></param>
        /// <param name="keyIndex"></param>
        /// <param name="keys"></param>
        /// <returns></returns>
        static char[] getUnChangedCharArray(char[] charArray, int keyIndex, List<KeyValuePair<char, char>>[] keys)
        {
            // Inverse of getChangedCharArray for the same keyIndex and table set.
            char[] outCharArray = new char[charArray.Length];
            for (int i = 0; i < charArray.Length; i++)
            {
                // Each character is looked up by value instead of by key.
                outCharArray[i] = getReversedChangedSymbol(charArray[i], keyIndex, keys);
            }
            return outCharArray;
        }

        /// <summary>
        /// Обратная getChangedSymbol
        /// </summary>
        /// <param name="toChange"></param>
        /// <param name="keyIndex"></param>
        /// <param name="keys"></param>
        /// <returns></returns>
        static char getReversedChangedSymbol(char toChange, int keyIndex, List<KeyValuePair<char, char>>[] keys)
        {
            char result;
            try
            {
                // Returns the key of the first pair whose value matches. This restores the
                // original digit only where each value occurs once in the chosen list. With no
                // match, First throws InvalidOperationException, which is caught below.
                result = keys[keyIndex].Where(kvp => kvp.Value == toChange).Select(key => key.Key).First();
            }
            catch (InvalidOperationException ex)
            {
                // Converted to ArgumentException so callers of the decode path see one exception
                // type for an unknown character.
                throw new ArgumentException(ex.TargetSite.Name + ": неверное значение ключа для поиска " + toChange.ToString());
            }
            return result;
        }

        /// <summary>
        /// Используя значение keyIndex в массиве keys заменяет символ toChange на value соответствующего ключа и возвращает
        /// </summary>
        /// <param name="toChange"></param>
        /// <param name="keyIndex"></param>
        /// <param name="keys"></param>
        /// <returns></returns>
        static char getChangedSymbol(char toChange, int keyIndex, List<KeyValuePair<char, char>>[] keys)
        {
            char result;
            try
            {
                // Linear search over ten pairs. A keyIndex outside 0..9 throws
                // IndexOutOfRangeException from the array access, which this catch does not
                // handle.
                result = keys[keyIndex].Where(kvp => kvp.Key == toChange).Select(key => key.Value).First();
            }
            catch (InvalidOperationException ex)
            {
                // Raised when toChange is not among the keys of the chosen list, for example any
                // non-digit.
                throw new ArgumentException(ex.TargetSite.Name + ": неверное значение ключа для поиска " + toChange.ToString());
            }
            return result;
        }

        /// <summary>
        /// Используя значение shuffleIndex перетасовывает массив символов toShuffle из reshuffle, на выходе результат
        /// </summary>
        /// <param name="toShuffle"></param>
        /// <param name="shuffleIndex"></param>
        /// <returns></returns>
        static char[] getShuffled(char[] toShuffle, int shuffleIndex)
        {
            // The output has the input's length, while the table positions run 0..11, so only
            // twelve-character input is fully mapped.
            char[] tmp = new char[toShuffle.Length];
            int New;
            for (int i = 0; i < toShuffle.Length; i++)
            {
                // The character at position i moves to the position paired with i; for example,
                // reshuffle[0] holds the pair (0,10), which sends position 0 to position 10.
                New = reshuffle[shuffleIndex].Where(kvp => kvp.Key == i).Select(key => key.Value).First();
                // For the result to be a full permutation, each list needs every position 0..11
                // exactly once as a key and once as a value.
                tmp[New] = toShuffle[i];
            }
            return tmp;
        }

        /// <summary>
        /// Возврат перемешанной CharArray
        /// </summary>
        /// <param name="toUnShuffle"></param>
        /// <param name="shuffleIndex"></param>
        /// <returns></returns>
        static char[] getUnShuffled(char[] toUnShuffle, int shuffleIndex)
        {
            // Sized from the input, so a code of the wrong length fails during placement or
            // lookup, as described in UnGenerateCode.
            char[] tmp = new char[toUnShuffle.Length];
            int New;
            for (int i = 0; i < toUnShuffle.Length; i++)
            {
                // Inverse of getShuffled: the character now at position i goes back to the key
                // whose value is i, so with reshuffle[0] position 10 returns to 0.
                New = reshuffle[shuffleIndex].Where(kvp => kvp.Value == i).Select(key => key.Key).First();
                tmp[New] = toUnShuffle[i];
            }
            return tmp;
        }

        /// <summary>
        /// Кодирует строку в кол-во цифр minBaseCharLenght, если цифр не хватает, то добивает символами addInSymbol, которые попадают в строку.
        /// Выводит индекс ключа массива и строку цифр
        /// </summary>
        /// <param name="str"></param>
        /// <param name="outChar"></param>
        /// <returns></returns>
        static int getNumberFromString(string str, out char[] outChar)
        {
            int res;
            int[] baseC = new int[minBaseCharLenght];
            char[] c = new char[minBaseCharLenght];
            int strLength = str.Length;
            char[] strChar = new char[strLength];
            // Reversing means the last characters of str are taken first: "AB12" becomes "21BA".
            strChar = str.Reverse().ToArray();

            // Takes up to three characters, so a longer string contributes only its last three.
            for (int i = 0; i < Math.Min(strLength, minBaseCharLenght); i++)
            {
                c[i] = strChar[i];
            }
            // Pads with addInSymbol: "7" becomes '7','5','5' and an empty string becomes
            // '5','5','5'.
            if (strLength < minBaseCharLenght)
            {
                for (int i = strLength; i < minBaseCharLenght; i++)
                    c[i] = addInSymbol;
            }
            res = 0;
            for (int i = 0; i < minBaseCharLenght; i++)
            {
                // A digit adds its own value; any other character adds its position 0, 1 or 2
                // instead.
                if (!int.TryParse(c[i].ToString(), out baseC[i]))
                {
                    baseC[i] = i;
                }
                res = res + baseC[i];
            }
            // The sum is at most 9 + 9 + 9 = 27 and never negative, so the result lies in 0..9, a
            // valid index into the ten permutation lists. Example: '2','1','B' gives (2 + 1 + 2) %
            // 10 = 5.
            res = res % 10;

            // outChar returns the raw characters, not the parsed digits; GenerateCode substitutes
            // them and UnGenerateCode compares them.
            outChar = c;

            return res;
        }

        /// <summary>
        /// Используя встроенные функции, получает случайную строку из символов dictionary разной длины и выдает
        /// </summary>
        /// <param name="length"></param>
        /// <param name="dictionary"></param>
        /// <returns></returns>
        static string getRandom(int length, string dictionary)
        {
            string res = string.Empty;
            // Each call creates its own Random with the default seed.
            Random r = new Random();
            for (int i = 0; i < length; i++)
            {
                double val = r.NextDouble();
                // Convert.ToUInt16 rounds to the nearest integer, so values close to 1 can give
                // dictionary.Length, and the modulo wraps that to 0. With 16 letters, 0.99 * 16 =
                // 15.84 rounds to 16 and becomes index 0.
                int charInt = Convert.ToUInt16(val * dictionary.Length) % dictionary.Length;
                char ch = dictionary[charInt];
                // Builds the result by concatenation; the lengths used here are 1 and 2.
                res += Convert.ToString(ch);
            }

            return res;
        }

        /// <summary>
        /// Генерация ключей для даты
        /// </summary>
        private static void generateKeysForDate()
        {
            // Ten lists, one per selector digit 0..9; each maps the digits '0'..'9' to letters
            // from 'a' to 'j'.
            keysForDate = new List<KeyValuePair<char, char>>[10];

            // The decoder uses these same pairs, so changing any of them makes codes that were
            // already issued decode to different digits or fail.
            keysForDate[0] = new List<KeyValuePair<char, char>>() {
                new KeyValuePair<char, char> ('0','b'),new KeyValuePair<char, char> ('1','d')
                ,new KeyValuePair<char, char> ('2','a'),new KeyValuePair<char, char> ('3','e')
                ,new KeyValuePair<char, char> ('4','g'),new KeyValuePair<char, char> ('5','f')
                ,new KeyValuePair<char, char> ('6','c'),new KeyValuePair<char, char> ('7','h')
                ,new KeyValuePair<char, char> ('8','i'),new KeyValuePair<char, char> ('9','j')
            };

            keysForDate[1] = new List<KeyValuePair<char, char>>() {
                new KeyValuePair<char, char> ('0','j'),new KeyValuePair<char, char> ('1','c')
                ,new KeyValuePair<char, char> ('2','h'),new KeyValuePair<char, char> ('3','g')
                ,new KeyValuePair<char, char> ('4','f'),new KeyValuePair<char, char> ('5','i')
                ,new KeyValuePair<char, char> ('6','e'),new KeyValuePair<char, char> ('7','d')
                ,new KeyValuePair<char, char> ('8','b'),new KeyValuePair<char, char> ('9','a')
            };

            keysForDate[2] = new List<KeyValuePair<char, char>>() {
                new KeyValuePair<char, char> ('0','a'),new KeyValuePair<char, char> ('1','d')
                ,new KeyValuePair<char, char> ('2','e'),new KeyValuePair<char, char> ('3','c')
                ,new KeyValuePair<char, char> ('4','f'),new KeyValuePair<char, char> ('5','b')
                ,new KeyValuePair<char, char> ('6','g'),new KeyValuePair<char, char> ('7','i')
                ,new KeyValuePair<char, char> ('8','h'),new KeyValuePair<char, char> ('9','j')
            };

            keysForDate[3] = new List<KeyValuePair<char, char>>() {
                new KeyValuePair<char, char> ('0','a'),new KeyValuePair<char, char> ('1','b')
                ,new KeyValuePair<char, char> ('2','i'),new KeyValuePair<char, char> ('3','j')
                ,new KeyValuePair<char, char> ('4','f'),new KeyValuePair<char, char> ('5','g')
                ,new KeyValuePair<char, char> ('6','h'),new KeyValuePair<char, char> ('7','e')
                ,new KeyValuePair<char, char> ('8','d'),new KeyValuePair<char, char> ('9','c')
            };

            keysForDate[4] = new List<KeyValuePair<char, char>>() {
                new KeyValuePair<char, char> ('0','f'),new KeyValuePair<char, char> ('1','e')
                ,new KeyValuePair<char, char> ('2','j'),new KeyValuePair<char, char> ('3','i')
                ,new KeyValuePair<char, char> ('4','g'),new KeyValuePair<char, char> ('5','h')
                ,new KeyValuePair<char, char> ('6','d'),new KeyValuePair<char, char> ('7','c')
                ,new KeyValuePair<char, char> ('8','b'),new KeyValuePair<char, char> ('9','a')
            };

            keysForDate[5] = new List<KeyValuePair<char, char>>() {
                new KeyValuePair<char, char> ('0','e'),new KeyValuePair<char, char> ('1','f')
                ,new KeyValuePair<char, char> ('2','d'),new KeyValuePair<char, char> ('3','j')
                ,new KeyValuePair<char, char> ('4','c'),new KeyValuePair<char, char> ('5','i')
                ,new KeyValuePair<char, char> ('6','b'),new KeyValuePair<char, char> ('7','h')
                ,new KeyValuePair<char, char> ('8','g'),new KeyValuePair<char, char> ('9','a')
            };

            keysForDate[6] = new List<KeyValuePair<char, char>>() {
                new KeyValuePair<char, char> ('0','d'),new KeyValuePair<char, char> ('1','j')
                ,new KeyValuePair<char, char> ('2','f'),new KeyValuePair<char, char> ('3','e')
                ,new KeyValuePair<char, char> ('4','b'),new KeyValuePair<char, char> ('5','c')
                ,new KeyValuePair<char, char> ('6','g'),new KeyValuePair<char, char> ('7','h')
                ,new KeyValuePair<char, char> ('8','a'),new KeyValuePair<char, char> ('9','i')
            };

            keysForDate[7] = new List<KeyValuePair<char, char>>() {
                new KeyValuePair<char, char> ('0','c'),new KeyValuePair<char, char> ('1','g')
                ,new KeyValuePair<char, char> ('2','f'),new KeyValuePair<char, char> ('3','j')
                ,new KeyValuePair<char, char> ('4','b'),new KeyValuePair<char, char> ('5','d')
                ,new KeyValuePair<char, char> ('6','h'),new KeyValuePair<char, char> ('7','i')
                ,new KeyValuePair<char, char> ('8','a'),new KeyValuePair<char, char> ('9','e')
            };

            keysForDate[8] = new List<KeyValuePair<char, char>>() {
                new KeyValuePair<char, char> ('0','c'),new KeyValuePair<char, char> ('1','i')
                ,new KeyValuePair<char, char> ('2','b'),new KeyValuePair<char, char> ('3','d')
                ,new KeyValuePair<char, char> ('4','g'),new KeyValuePair<char, char> ('5','a')
                ,new KeyValuePair<char, char> ('6','f'),new KeyValuePair<char, char> ('7','h')
                ,new KeyValuePair<char, char> ('8','j'),new KeyValuePair<char, char> ('9','e')
            };

            keysForDate[9] = new List<KeyValuePair<char, char>>() {
                new KeyValuePair<char, char> ('0','e'),new KeyValuePair<char, char> ('1','i')
                ,new KeyValuePair<char, char> ('2','a'),new KeyValuePair<char, char> ('3','c')
                ,new KeyValuePair<char, char> ('4','j'),new KeyValuePair<char, char> ('5','g')
                ,new KeyValuePair<char, char> ('6','d'),new KeyValuePair<char, char> ('7','b')
                ,new KeyValuePair<char, char> ('8','h'),new KeyValuePair<char, char> ('9','f')
            };
        }

        /// <summary>
        /// Генерация ключей для строки
        /// </summary>
        private static void generateKeysForString()
        {
            // Ten lists indexed by selector digit; keys are the digits '0'..'9' and values are
            // punctuation characters, so only digits can be encoded in the key positions.
            keysForString = new List<KeyValuePair<char, char>>[10];

            // The value sets differ between lists; decoding always uses the list named by the
            // recovered selector digit, never a search across lists.
            keysForString[0] = new List<KeyValuePair<char, char>>() {
                new KeyValuePair<char, char> ('0','-'),new KeyValuePair<char, char> ('1','+')
                ,new KeyValuePair<char, char> ('2','='),new KeyValuePair<char, char> ('3','/')
                ,new KeyValuePair<char, char> ('4','*'),new KeyValuePair<char, char> ('5','.')
                ,new KeyValuePair<char, char> ('6','('),new KeyValuePair<char, char> ('7',')')
                ,new KeyValuePair<char, char> ('8',','),new KeyValuePair<char, char> ('9','@')
            };

            keysForString[1] = new List<KeyValuePair<char, char>>() {
                new KeyValuePair<char, char> ('0','@'),new KeyValuePair<char, char> ('1',',')
                ,new KeyValuePair<char, char> ('2',')'),new KeyValuePair<char, char> ('3','(')
                ,new KeyValuePair<char, char> ('4','.'),new KeyValuePair<char, char> ('5','*')
                ,new KeyValuePair<char, char> ('6','/'),new KeyValuePair<char, char> ('7','_')
                ,new KeyValuePair<char, char> ('8','+'),new KeyValuePair<char, char> ('9','-')
            };

            keysForString[2] = new List<KeyValuePair<char, char>>() {
                new KeyValuePair<char, char> ('0','*'),new KeyValuePair<char, char> ('1','.')
                ,new KeyValuePair<char, char> ('2','@'),new KeyValuePair<char, char> ('3',')')
                ,new KeyValuePair<char, char> ('4',','),new KeyValuePair<char, char> ('5','/')
                ,new KeyValuePair<char, char> ('6','_'),new KeyValuePair<char, char> ('7','(')
                ,new KeyValuePair<char, char> ('8','='),new KeyValuePair<char, char> ('9','+')
            };

            keysForString[3] = new List<KeyValuePair<char, char>>() {
                new KeyValuePair<char, char> ('0','*'),new KeyValuePair<char, char> ('1','/')
                ,new KeyValuePair<char, char> ('2','.'),new KeyValuePair<char, char> ('3','_')
                ,new KeyValuePair<char, char> ('4','('),new KeyValuePair<char, char> ('5','=')
                ,new KeyValuePair<char, char> ('6',')'),new KeyValuePair<char, char> ('7','+')
                ,new KeyValuePair<char, char> ('8',','),new KeyValuePair<char, char> ('9','-')
            };

            keysForString[4] = new List<KeyValuePair<char, char>>() {
                new KeyValuePair<char, char> ('0','+'),new KeyValuePair<char, char> ('1','=')
                ,new KeyValuePair<char, char> ('2','*'),new KeyValuePair<char, char> ('3',',')
                ,new KeyValuePair<char, char> ('4','/'),new KeyValuePair<char, char> ('5','-')
                ,new KeyValuePair<char, char> ('6','@'),new KeyValuePair<char, char> ('7',')')
                ,new KeyValuePair<char, char> ('8','_'),new KeyValuePair<char, char> ('9','.')
            };

            keysForString[5] = new List<KeyValuePair<char, char>>() {
                new KeyValuePair<char, char> ('0','+'),new KeyValuePair<char, char> ('1','=')
                ,new KeyValuePair<char, char> ('2','.'),new KeyValuePair<char, char> ('3','_')
                ,new KeyValuePair<char, char> ('4','/'),new KeyValuePair<char, char> ('5',')')
                ,new KeyValuePair<char, char> ('6','@'),new KeyValuePair<char, char> ('7','(')
                ,new KeyValuePair<char, char> ('8','*'),new KeyValuePair<char, char> ('9','-')
            };

            keysForString[6] = new List<KeyValuePair<char, char>>() {
                new KeyValuePair<char, char> ('0','-'),new KeyValuePair<char, char> ('1','.')
                ,new KeyValuePair<char, char> ('2','/'),new KeyValuePair<char, char> ('3','(')
                ,new KeyValuePair<char, char> ('4','='),new KeyValuePair<char, char> ('5','_')
                ,new KeyValuePair<char, char> ('6','+'),new KeyValuePair<char, char> ('7','*')
                ,new KeyValuePair<char, char> ('8','@'),new KeyValuePair<char, char> ('9',',')
            };

            keysForString[7] = new List<KeyValuePair<char, char>>() {
                new KeyValuePair<char, char> ('0','-'),new KeyValuePair<char, char> ('1','=')
                ,new KeyValuePair<char, char> ('2','*'),new KeyValuePair<char, char> ('3','/')
                ,new KeyValuePair<char, char> ('4','@'),new KeyValuePair<char, char> ('5',',')
                ,new KeyValuePair<char, char> ('6','('),new KeyValuePair<char, char> ('7','+')
                ,new KeyValuePair<char, char> ('8','.'),new KeyValuePair<char, char> ('9',')')
            };

            keysForString[8] = new List<KeyValuePair<char, char>>() {
                new KeyValuePair<char, char> ('0','='),new KeyValuePair<char, char> ('1','*')
                ,new KeyValuePair<char, char> ('2','.'),new KeyValuePair<char, char> ('3','(')
                ,new KeyValuePair<char, char> ('4','@'),new KeyValuePair<char, char> ('5','-')
                ,new KeyValuePair<char, char> ('6',','),new KeyValuePair<char, char> ('7',')')
                ,new KeyValuePair<char, char> ('8','_'),new KeyValuePair<char, char> ('9','+')
            };

            keysForString[9] = new List<KeyValuePair<char, char>>() {
                new KeyValuePair<char, char> ('0',')'),new KeyValuePair<char, char> ('1','(')
                ,new KeyValuePair<char, char> ('2',','),new KeyValuePair<char, char> ('3','@')
                ,new KeyValuePair<char, char> ('4','.'),new KeyValuePair<char, char> ('5','*')
                ,new KeyValuePair<char, char> ('6','-'),new KeyValuePair<char, char> ('7','+')
                ,new KeyValuePair<char, char> ('8','='),new KeyValuePair<char, char> ('9','_')
            };
        }

        /// <summary>
        /// Генерация соответствия для перемешки кода
        /// </summary>
        private static void generateReshuffle()
        {
            // Ten permutations of positions 0..11, indexed by the key-derived index; keys are
            // source positions and values are target positions.
            reshuffle = new List<KeyValuePair<int, int>>[10];
            // Changing a list changes where characters land for every key string whose index
            // selects it, so codes already generated with it would no longer decode.
            reshuffle[0] = new List<KeyValuePair<int, int>>() {
                new KeyValuePair<int,int>(0,10),new KeyValuePair<int,int>(1,7),
                new KeyValuePair<int,int>(2,8),new KeyValuePair<int,int>(3,9),
                new KeyValuePair<int,int>(4,0),new KeyValuePair<int,int>(5,1),
                new KeyValuePair<int,int>(6,2),new KeyValuePair<int,int>(7,4),
                new KeyValuePair<int,int>(8,11),new KeyValuePair<int,int>(9,3),
                new KeyValuePair<int,int>(10,6),new KeyValuePair<int,int>(11,5)
            };
            reshuffle[1] = new List<KeyValuePair<int, int>>() {
                new KeyValuePair<int,int>(0,3),new KeyValuePair<int,int>(1,9),
                new KeyValuePair<int,int>(2,2),new KeyValuePair<int,int>(3,5),
                new KeyValuePair<int,int>(4,11),new KeyValuePair<int,int>(5,4),
                new KeyValuePair<int,int>(6,0),new KeyValuePair<int,int>(7,1),
                new KeyValuePair<int,int>(8,10),new KeyValuePair<int,int>(9,6),
                new KeyValuePair<int,int>(10,8),new KeyValuePair<int,int>(11,7)
            };
            reshuffle[2] = new List<KeyValuePair<int, int>>() {
                new KeyValuePair<int,int>(0,4),new KeyValuePair<int,int>(1,8),
                new KeyValuePair<int,int>(2,7),new KeyValuePair<int,int>(3,2),
                new KeyValuePair<int,int>(4,5),new KeyValuePair<int,int>(5,3),
                new KeyValuePair<int,int>(6,1),new KeyValuePair<int,int>(7,11),
                new KeyValuePair<int,int>(8,0),new KeyValuePair<int,int>(9,9),
                new KeyValuePair<int,int>(10,10),new KeyValuePair<int,int>(11,6)
            };
            reshuffle[3] = new List<KeyValuePair<int, int>>() {
                new KeyValuePair<int,int>(0,5),new KeyValuePair<int,int>(1,4),
                new KeyValuePair<int,int>(2,10),new KeyValuePair<int,int>(3,0),
                new KeyValuePair<int,int>(4,8),new KeyValuePair<int,int>(5,11),
                new KeyValuePair<int,int>(6,3),new KeyValuePair<int,int>(7,6),
                new KeyValuePair<int,int>(8,2),new KeyValuePair<int,int>(9,7),
                new KeyValuePair<int,int>(10,9),new KeyValuePair<int,int>(11,1)
            };
            reshuffle[4] = new List<KeyValuePair<int, int>>() {
                new KeyValuePair<int,int>(0,8),new KeyValuePair<int,int>(1,2),
                new KeyValuePair<int,int>(2,11),new KeyValuePair<int,int>(3,7),
                new KeyValuePair<int,int>(4,0),new KeyValuePair<int,int>(5,1),
                new KeyValuePair<int,int>(6,6),new KeyValuePair<int,int>(7,4),
                new KeyValuePair<int,int>(8,5),new KeyValuePair<int,int>(9,10),
                new KeyValuePair<int,int>(10,9),new KeyValuePair<int,int>(11,3)
            };
            reshuffle[5] = new List<KeyValuePair<int, int>>() {
                new KeyValuePair<int,int>(0,7),new KeyValuePair<int,int>(1,8),
                new KeyValuePair<int,int>(2,1),new KeyValuePair<int,int>(3,6),
                new KeyValuePair<int,int>(4,5),new KeyValuePair<int,int>(5,9),
                new KeyValuePair<int,int>(6,2),new KeyValuePair<int,int>(7,11),
                new KeyValuePair<int,int>(8,10),new KeyValuePair<int,int>(9,0),
                new KeyValuePair<int,int>(10,4),new KeyValuePair<int,int>(11,3)
            };
            reshuffle[6] = new List<KeyValuePair<int, int>>() {
                new KeyValuePair<int,int>(0,6),new KeyValuePair<int,int>(1,3),
                new KeyValuePair<int,int>(2,4),new KeyValuePair<int,int>(3,5),
                new KeyValuePair<int,int>(4,8),new KeyValuePair<int,int>(5,9),
                new KeyValuePair<int,int>(6,10),new KeyValuePair<int,int>(7,7),
                new KeyValuePair<int,int>(8,2),new KeyValuePair<int,int>(9,1),
                new KeyValuePair<int,int>(10,11),new KeyValuePair<int,int>(11,0)
            };
            reshuffle[7] = new List<KeyValuePair<int, int>>() {
                new KeyValuePair<int,int>(0,2),new KeyValuePair<int,int>(1,11),
                new KeyValuePair<int,int>(2,8),new KeyValuePair<int,int>(3,0),
                new KeyValuePair<int,int>(4,9),new KeyValuePair<int,int>(5,10),
                new KeyValuePair<int,int>(6,3),new KeyValuePair<int,int>(7,7),
                new KeyValuePair<int,int>(8,4),new KeyValuePair<int,int>(9,6),
                new KeyValuePair<int,int>(10,1),new KeyValuePair<int,int>(11,5)
            };
            reshuffle[8] = new List<KeyValuePair<int, int>>() {
                new KeyValuePair<int,int>(0,3),new KeyValuePair<int,int>(1,9),
                new KeyValuePair<int,int>(2,6),new KeyValuePair<int,int>(3,5),
                new KeyValuePair<int,int>(4,1),new KeyValuePair<int,int>(5,8),
                new KeyValuePair<int,int>(6,10),new KeyValuePair<int,int>(7,2),
                new KeyValuePair<int,int>(8,11),new KeyValuePair<int,int>(9,7),
                new KeyValuePair<int,int>(10,0),new KeyValuePair<int,int>(11,4)
            };
            reshuffle[9] = new List<KeyValuePair<int, int>>() {
                new KeyValuePair<int,int>(0,6),new KeyValuePair<int,int>(1,8),
                new KeyValuePair<int,int>(2,3),new KeyValuePair<int,int>(3,11),
                new KeyValuePair<int,int>(4,9),new KeyValuePair<int,int>(5,7),
                new KeyValuePair<int,int>(6,5),new KeyValuePair<int,int>(7,0),
                new KeyValuePair<int,int>(8,2),new KeyValuePair<int,int>(9,10),
                new KeyValuePair<int,int>(10,4),new KeyValuePair<int,int>(11,1)
            };
        }

        #endregion


    }
}
