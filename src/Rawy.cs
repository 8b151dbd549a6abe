/*
 * Looks up narrator records in data files under the working directory and turns a free-text Arabic
 * narrator description into structured fields. Analyzing cleans the text, splits it at commas and
 * marker words, classifies word runs by looking them up in sorted fixed-width files, and maps the
 * matched word positions back to the unnormalized input. Search then resolves those fields to IDs:
 * each value is found by ternary search in a sorted position file, its ID block is read from a
 * binary index file, and the blocks are combined step by step in the static TempID list before
 * whole records are decrypted from F105.enc. Every method but the constructor is static, and the
 * methods pass results through shared static fields such as Index, TempID, File_Path and
 * Line_Width, so each lookup depends on what the step before it left there.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Text;
using System.IO;
using System.Security.Cryptography;
using System.Globalization;

namespace LANNOVIA
{
    /// <summary>
    /// Serves both as a plain record of one narrator's fields (the instance fields, filled by
    /// RetrieveRawy) and as the home of the static parsing and search code, whose working state
    /// lives in the static fields at the end of the class.
    /// </summary>
    public class Rawy
    {
        /// <summary>
        /// Every construction checks the static substitution tables and loads them through Temp
        /// when they are missing or empty. EncryptData and DecryptData read those tables, so they
        /// work once at least one Rawy has been constructed; Get_Repeated_Tokens, Analyzing and the
        /// retrieve methods all construct one early.
        /// </summary>
        public Rawy()
        {
            if (table == null || table.Count <= 0)
                Temp();
        }

        /// <summary>
        /// Filled from column 25 of the record by RetrieveRawy, or from the F102.enc lookup by
        /// RetrieveRawy_Original; RetrieveByID sets it to "0" for the placeholder record with ID 0.
        /// </summary>
        public string New_ID;
        /// <summary>
        /// Set from the F110.enc row for the narrator by Get_Tahzeeb_ID; "" when there is no row.
        /// </summary>
        public string Tahzeeb_ID;

        #region Fields...
        /// <summary>
        /// Column 0 of the decrypted record. A null ID after RetrieveRawy means the record was not
        /// found or did not decrypt, and RetrieveByID uses exactly that test to fall back to the
        /// replaced-ID table.
        /// </summary>
        public string ID;
        public string Gender;
        /// <summary>
        /// In a Rawy passed to Search, Name, Konia, Lakab, Nasab, San3a, Wasf and Mawaally may each
        /// hold several values separated by ',' or '،'; each value becomes a lookup of its own, and
        /// a value that appears in two of these fields is handled by the advanced search.
        /// </summary>
        public string Name; //new common
        public string Shohra; //new common
        public string Badeel; //new common
        public string Konia; //new common
        public string Lakab; //new common
        public string San3a; // كل ما جاء بعد كنية الراوي من نسبة وقبيلة وبلد وعمل و غير ذالك
        //it is shared between the fullname order to get the "6"
        //or the konia order to get the konia "1"
        public string Wasf; //new common
        public string Mazhab;
        public string Nasab; //new

        /// <summary>
        /// Column 11 of the record; 0 when that column does not parse as an integer. As search
        /// input, a value above 0 adds a lookup in the F011 index files.
        /// </summary>
        public int RotbaNo; // common
        public string WasfRotba;//common
        /// <summary>
        /// Column 13 of the record, kept as text; IsSahaby treats the value "1" as a match.
        /// </summary>
        public string Tabaka;
        /// <summary>
        /// True only when column 14 is exactly "1"; a shorter record leaves it false.
        /// </summary>
        public bool Ekhtelaat;
        /// <summary>
        /// True only when column 15 is exactly "1"; a shorter record leaves it false.
        /// </summary>
        public bool Tadleese;
        /// <summary>
        /// Columns 16 to 18 are stored as text without any parsing, so a year may be empty or
        /// non-numeric.
        /// </summary>
        public string YearOfBirth;
        public string YearOfDeath;
        public string Age; //عمر الراوي

        //وصف الراوي من حيث مكان و طريقة حصولة على العلم
        public string BaladEkama;
        public string BaladWafa;
        public string Mawaally;
        /// <summary>
        /// Parallel to Karaba_Relative: entry i of one list pairs with entry i of the other, both
        /// filled by Get_Karaba from the F103.enc row.
        /// </summary>
        public ArrayList Karaba_Relation;
        public ArrayList Karaba_Relative;
        /// <summary>
        /// Column 22 as text in RetrieveRawy; as search input it drives a lookup in the F018 index
        /// files in Ordinary_Search_New.
        /// </summary>
        public string Karaba;
        /// <summary>
        /// True when column 23 is "1"; the raw column text is kept in Bokhary_Rotba.
        /// </summary>
        public bool Bokhary;
        /// <summary>
        /// True when column 24 is "1"; the raw column text is kept in Moslem_Rotba.
        /// </summary>
        public bool Moslem;
        public string Bokhary_Rotba;
        public string Moslem_Rotba;
        /// <summary>
        /// Column 26 of the record when the row has one, as text.
        /// </summary>
        public string Marweyaat_Count;
        public Hashtable Gar7AndTa3dyl;
        #endregion

        #region Extra Operations
        /// <summary>
        /// Reads the Shiokh.txt row keyed by RawyID and splits its second tab column at ','. A
        /// missing row gives null rather than an empty array, so callers test for null; a row that
        /// has no tab makes the [1] index throw to the caller.
        /// </summary>
        public static string[] GetShiokh(string RawyID)
        {
            string[] result = null;
            // Current_Directory was captured from the working directory when the type was first
            // used, so this path stays relative to that directory even if the working directory
            // changes later.
            string shiokh_full_path = Current_Directory + "\\Files\\Helper Files\\Shiokh.txt";

            Search S = new Search();
            S.Init(shiokh_full_path);
            
            string dataCol = S.Get_Data(RawyID);
            if (dataCol != null)
            {
                dataCol = dataCol.Split(new char[] { '\t' })[1];
                result = dataCol.Split(new char[] { ',' });
            }
            return result;
        }//

        /// <summary>
        /// Takes one rawy and return his talameeze(students)
        /// </summary>
        /// <param name="RawyID">راوي معين</param>
        /// <returns>أسماء التلاميذ</returns>
        public static string[] GetTalameez(string RawyID)
        {
            string[] result = null;
            string talameez_full_path = Current_Directory + "\\Files\\Helper Files\\Talameeze.txt";

            Search S = new Search();
            S.Init(talameez_full_path);

            // Same row layout as the Shiokh file: key, tab, comma-separated list. The values are
            // returned as text, one array element per comma part, and null means the ID has no
            // row.
            string dataCol = S.Get_Data(RawyID);
            if (dataCol != null)
            {
                dataCol = dataCol.Split(new char[] { '\t' })[1];
                result = dataCol.Split(new char[] { ',' });
            }
            return result;
        }//


        /// <summary>
        /// Splits the second column of the RawyA7adeeth.txt row at ','; the values come back as
        /// unparsed text, and null means no row was found.
        /// </summary>
        public static string[] GetRawyAHadith(string RawyID)
        {
            string[] result = null;
            string hadith_full_path = Current_Directory + "\\Files\\Helper Files\\RawyA7adeeth.txt";
       
            Search S = new Search();
            S.Init(hadith_full_path);

            string dataCol = S.Get_Data(RawyID);
            if (dataCol != null)
            {
                dataCol = dataCol.Split(new char[] { '\t' })[1];
                result = dataCol.Split(new char[] { ',' });
            }
            return result;
        }//


        /// <summary>
        /// Goes through RetrieveByID(string), so non-digits are stripped from RawyID and a replaced
        /// ID is followed once; a null or not-found record gives false.
        /// </summary>
        public static bool IsSahaby(string RawyID)
        {
            Rawy r = Rawy.RetrieveByID(RawyID);

            if (r != null && r.Tabaka == "1")
                return true;
            else
                return false;
        }//


        /// <summary>
        /// Unlike the list getters above, returns the second column whole, without splitting it;
        /// null when the ID has no row.
        /// </summary>
        public static string Get_Rawy_Asanyeed(string Rawy_ID)
        {
            string result = null;
            string Rawy_Asanyeed_full_path = Current_Directory +
                "\\Files\\Helper Files\\Rawy_Asanyeed.txt";

            Search S = new Search();
            S.Init(Rawy_Asanyeed_full_path);

            string dataCol = S.Get_Data(Rawy_ID);
            if (dataCol != null)
               result = dataCol.Split(new char[] { '\t' })[1];

            return result;
        }//

        /// <summary>
        /// Reads the F104.enc row with Get_Data_Encrypted and splits its second column at '#', one
        /// list element per part. The result is an empty list, not null, when no row is found, so
        /// callers can simply test Count.
        /// </summary>
        public static ArrayList Gar7_And_3adalah(string Rawy_ID)
        {
            string[] result = null;
            ArrayList table_Row = new ArrayList();
            string f012 = Current_Directory + "\\ProjectFiles\\Files\\S1\\R3\\F104.enc";

            Search S = new Search();
            S.Init(f012);

            string dataCol = S.Get_Data_Encrypted(Rawy_ID);
            if (dataCol != null)
            {
                dataCol = dataCol.Split(new char[] { '\t' })[1];
                result = dataCol.Split(new char[] { '#' });

                for (int i = 0; i < result.Length; i++)
                    table_Row.Add(result[i]);
            }
            return table_Row;
        }//

        #endregion Others...

        /// <summary>
        /// Runs Analyzing and then Search on its result, so free text goes straight to matching
        /// records. Both steps rewrite the shared static fields, so nothing else should use them
        /// between the two calls.
        /// </summary>
        public static ArrayList Analyzer(string RawyData)
        {
            Rawy ModifiedData = Analyzing(RawyData);
            ArrayList result = Search(ModifiedData);
          
            return result;
        }//

        //**************************    EXTENSIONS  *********************************//

        #region Extension Methods

        private static string CleanOriginalStr(string text)
        {
            // Produces the text whose words ReturnOriginal shows to the user: it keeps the input's
            // letter forms but must fall into the same words as CleanString's output, so it mostly
            // deletes characters and whole words instead of rewriting them.
            char[] sep = { ',', '،', ' ' };
            originalStr = "";
            string result = "";

            if (text != "")
            {
                // Blanks at both ends let the standalone " و " pattern match at the first or last
                // word too.
                text = ' ' + text.Trim() + ' ';
                text = text.Replace(" و ", " ");
                // A dash becomes a blank, so a hyphenated pair counts as two words; left in place,
                // RemoveTashkeel would turn the dash into a separate " - " word.
                text = text.Replace('-', ' ');

                char[] chars = text.ToCharArray();
                // An alef directly followed by U+064B (tanween fath) is marked with '$';
                // RemoveTashkeel then removes both the '$' and the mark, so that alef disappears
                // from the word.
                for (int i = 0; i < chars.Length; i++)
                    if ((i > 0) && (chars[i] == '\u064B') && (chars[i - 1] == 'ا'))
                        chars[i - 1] = '$';
                result = RemoveTashkeel(new string(chars));

                // The joined form of the honorific is removed as a whole phrase; a separate " و "
                // inside it was already dropped by the replacement above.
                result = result.Replace("صلي الله عليه وسلم", "");
                result = result.Replace("  ", " ");
                // The underscore keeps the phrase as one word, matching CleanString, which maps
                // both spellings to the single word "النبي"; ReturnOriginal turns the underscore
                // back into a blank for display.
                result = result.Replace("رسول الله", "رسول_الله");
                result = result.Trim(sep);
            }
            return result;
        }//

        /// <summary>
        /// Normalizes text for lookups: letter variants are unified, diacritics dropped, "ال"
        /// removed from the first word, common word forms mapped to one spelling, and marker words
        /// replaced first by #sN tags, which are saved in sTemp, and then by commas.
        /// </summary>
        private static string CleanString(string text)
        {
            char[] sep = { ',', '،', ' ' };
            // sTemp is static and overwritten on each call; Analyzing copies it into tempStr right
            // after its first CleanString call, before the per-fragment calls replace it.
            sTemp = ""; string result = "";
            if (text != "")
            {
                text = text.Trim();
                // Alef maqsura, hamza-carrying alefs and taa marbuta are folded to one form each,
                // so "أحمد" and "احمد" produce the same lookup key.
                text=text.Replace("ى", "ي");
                text=text.Replace("أ", "ا");
                text=text.Replace("إ", "ا");
                text = text.Replace("آ", "ا");
                text = text.Replace("ة", "ه");

                result = RemoveTashkeel(text);
                // Only the first word of the whole text loses its "ال", e.g. "المدني" becomes
                // "مدني"; later words keep theirs here.
                if (result.StartsWith("ال"))
                    result = result.Substring(2);

                // The blanks at both ends let the " word " patterns below match the first and last
                // word too; since each pattern includes the blanks, only whole words are replaced,
                // never part of a longer word.
                result = ' ' + result.Trim() + ' ';
                // Variant spellings are mapped to one form ("ابن" to "بن", "ابي" and "ابا" to
                // "ابو", and so on), so ExtractName and SearchName have only one spelling of each
                // linking word to test.
                result = result.Replace(" ابن ", " بن ");
                result = result.Replace(" بني ", " بنو ");
                result = result.Replace(" ابنه ", " بنت ");
                result = result.Replace(" ابي ", " ابو ");
                result = result.Replace(" ابا ", " ابو ");
                result = result.Replace(" ذا ", " ذو ");
                result = result.Replace(" ذي ", " ذو ");
                result = result.Replace(" اخي ", " اخو ");
                result = result.Replace(" اخا ", " اخو ");
                // Marker words become #s tags whose digit is the state FindStates reads later:
                // "كنيته" gives #s1 (Konia), "لقبه" #s2, "نسبه" #s3, "صنعته" #s4, "وصفه" #s5,
                // "اسمه" and "شهرته" #s6, and "هو" or "يعني" #s0. These digits match the category
                // codes WriteInVars checks against iState.
                result = result.Replace(" وهو ", " #s0 ");
                result = result.Replace(" واسمه ", " #s6 ");
                result = result.Replace(" وكنيته ", " #s1 ");
                result = result.Replace(" ونسبه ", " #s3 ");
                result = result.Replace(" ويعني ", " #s0 ");
                result = result.Replace(" وصنعته ", " #s4 ");
                result = result.Replace(" وشهرته ", " #s6 ");
                result = result.Replace(" ولقبه ", " #s2 ");
                result = result.Replace(" ووصفه ", " #s5 ");
                result = result.Replace(" وهي ", " #s0 ");
                result = result.Replace(" واسمها ", " #s6 ");
                result = result.Replace(" وكنيتها ", " #s1 ");
                result = result.Replace(" ونسبها ", " #s3 ");
                result = result.Replace(" وصنعتها ", " #s4 ");
                result = result.Replace(" وشهرتها ", " #s6 ");
                result = result.Replace(" ولقبها ", " #s2 ");
                result = result.Replace(" ووصفها ", " #s5 ");
                result = result.Replace(" هو ", " #s0 ");
                result = result.Replace(" هي ", " #s0 ");
                result = result.Replace(" اسمه ", " #s6 ");
                result = result.Replace(" اسمها ", " #s6 ");
                result = result.Replace(" كنيته ", " #s1 ");
                result = result.Replace(" كنيتها ", " #s1 ");
                result = result.Replace(" نسبه ", " #s3 ");
                result = result.Replace(" نسبها ", " #s3 ");
                result = result.Replace(" يعني ", " #s0 ");
                result = result.Replace(" صنعته ", " #s4 ");
                result = result.Replace(" صنعتها ", " #s4 ");
                result = result.Replace(" لقبه ", " #s2 ");
                result = result.Replace(" لقبها ", " #s2 ");
                result = result.Replace(" شهرته ", " #s6 ");
                result = result.Replace(" شهرتها ", " #s6 ");
                result = result.Replace(" وصفه ", " #s5 ");
                result = result.Replace(" وصفها ", " #s5 ");
                result = result.Replace(" صفته ", " #s5 ");

                // sTemp captures the tagged text before the tags turn into commas; it is the only
                // place where the kind of each marker survives.
                sTemp = result.Trim();
                // Each tag becomes a comma, so a marker word turns into a fragment boundary;
                // Analyzing splits the text at these commas and pairs each fragment with its state
                // from cat.
                result = result.Replace(" #s0 ", " , ");
                result = result.Replace(" #s1 ", " , ");
                result = result.Replace(" #s2 ", " , ");
                result = result.Replace(" #s3 ", " , ");
                result = result.Replace(" #s4 ", " , ");
                result = result.Replace(" #s5 ", " , ");
                result = result.Replace(" #s6 ", " , ");
                // Both spellings end as the one word "النبي"; the underscore form is the one
                // CleanOriginalStr produces.
                result = result.Replace(" رسول الله ", " النبي ");
                result = result.Replace(" رسول_الله ", " النبي ");

                result = result.Replace(" صلي الله عليه و سلم ", " ");

                result = result.Replace(" مولي ال ال", " مولي ال ");
                result = result.Replace(" مولاه ال ال", " مولاه ال ");

                // A standalone "ال" after the mawla word, left once the doubled "ال ال" is
                // reduced, keeps the phrase as it is; otherwise the article attached to the word
                // after "مولي" or "مولاه" is stripped, e.g. " مولي الانصار" becomes " مولي انصار".
                if (result.IndexOf(" مولي ال ") >= 0 || result.IndexOf(" مولاه ال ")>=0)
                {
                }
                else
                {
                    result = result.Replace(" مولي الرسول", " مولي النبي ");
                    result = result.Replace(" مولي ال", " مولي ");
                    result = result.Replace(" مولاه ال", " مولاه ");
                }

                // Some descriptive words are mapped to one spelling each, so both spellings look
                // up the same key.
                result = result.Replace(" المقريء ", " المقرئ ");
                result = result.Replace(" القاريء ", " القارئ ");
                result = result.Replace(" المقابري ", " المقبري ");
                result = result.Replace(" الحجبي ", " الحاجب ");
                result = result.Replace(" البائع ", " البياع ");
                result = result.Replace(" الاسكاف ", " الاسكافي ");


                // The "ال" prefix is removed from the word after a linking word, e.g. " بن الحارث"
                // becomes " بن حارث", so name chains compare without the article.
                result = result.Replace(" ام ال", " ام ");
                result = result.Replace(" ابو ال", " ابو ");
                result = result.Replace(" بن ال", " بن ");
                result = result.Replace(" بنت ال", " بنت ");
                result = result.Replace(" ابنه ال", " ابنه ");
                result = result.Replace(" اخو ال", " اخو ");
                result = result.Replace(" اخت ال", " اخت ");
                result = result.Replace(" بنو ال", " بنو ");
                result = result.Replace(" جد ال", " جد ");
                result = result.Replace(" والد ال", " والد ");
                result = result.Replace(" والده ال", " والده ");


                // Commas of either kind end as " ، ", a word of its own, after doubled commas are
                // merged: "a،،b" gives "a ، b". That lone comma word is counted when word
                // positions are compared with originalStr.
                result = result.Replace(",", "،");
                result = result.Replace(" ، ", "،");
                result = result.Replace(" ،", "،");
                result = result.Replace("، ", "،");
                result = result.Replace("،،", "،");
                result = result.Replace("،", " ، ");

                // Replace removes one pair of blanks per pass, so the loop repeats until no double
                // blank is left.
                while (result.IndexOf("  ") >= 0)
                    result = result.Replace("  ", " ");
                // Trim(sep) also strips commas at the ends, so a text that starts or ends with a
                // marker word does not produce an empty first or last fragment.
                result = result.Trim(sep);

            }//if (text != "")

            return result;
        }//

        /// <summary>
        /// Keeps the ASCII digits 0 to 9 and drops everything else, e.g. "R-0012" gives "0012";
        /// Arabic-Indic digits fall outside '0'..'9' and are dropped as well. Empty input gives "".
        /// </summary>
        public static string Remove_Any_Characters_Except_Numbers(string text)
        {
            string result = "";

            System.Text.StringBuilder s = new StringBuilder();

            int count = text.Length;

            for (int i = 0; i < count; i++)
            {
                char c = text[i];
                if ((c < '0') || (c > '9'))
                {
                    continue;
                }
                s.Append(c);
            }
            result = s.ToString();

            return result;
        }//

        /// <summary>
        /// Keeps Arabic letters U+0621 to U+064A, ASCII digits, the blank, the Arabic comma, '-'
        /// and '_', then puts single blanks around commas and dashes and collapses runs of blanks.
        /// Example: "عليٌّ،حسن" loses its two marks and gives "علي ، حسن".
        /// </summary>
        public static string RemoveTashkeel(string text)
        {
            char[] sep = { ',', '،',' ' };

            string result = "";
            System.Text.StringBuilder s = new StringBuilder();

            // Quotes become '$' and are then removed together with any '$' already there;
            // CleanOriginalStr relies on this to delete the alef it marked with '$'.
            text = text.Replace('"', '$');
            text = text.Replace("$", "");
            // ASCII commas are turned into Arabic commas first because the character filter below
            // keeps only the Arabic comma.
            text = text.Replace(",", "،");
            text = text.Replace("\t", " ");
            
            // Only one leading blank is removed here; any further blanks at the start are dropped
            // by the final Trim.
            if (text.StartsWith(" "))
                text = text.Substring(1);
            int count = text.Length;

            for (int i = 0; i < count; i++)
            {
                char c = text[i];
                // 1611 to 1618
                if ((c <= 1618)&&(c >= 1611))
                {
                    continue;
                }
                // Tatweel (U+0640) lies inside the letter range kept below, so it has to be
                // skipped here explicitly; "محـمد" becomes "محمد".
                switch (c)
                {
                    case '$':
                        continue;
                    case '"':
                        continue;
                    case 'ـ':
                        continue;
                    case '\n':
                        continue;
                    case '\r':
                        continue;
                        

                }
                 // A character outside U+0621 to U+064A that is not a digit survives only if it is
                 // a blank, '،', '-' or '_'; the default case skips the rest, such as Latin
                 // letters.
                 if ((c < 1569) || (c > 1610))
                    if ((c < '0') || (c > '9'))
                        switch (c)
                        {
                            case ' ':
                                break;
                            case '،':
                                break;
                            case '-':
                                break;
                            case '_':
                                break;
                            default:
                                continue;
                        }

                s.Append(c);
            }
            result = s.ToString();

            // Comma spacing is normalized in two steps: blanks around commas are removed and
            // doubled commas merged, then exactly one blank is put back on each side.
            result = result.Replace(" ، ", "،");
            result = result.Replace(" ،", "،");
            result = result.Replace("، ", "،");
            result = result.Replace("،،", "،");
            result = result.Replace("،", " ، ");

            // Dashes get the same two-step treatment, so "a-b" and "a -b" both become "a - b".
            result = result.Replace(" - ", "-");
            result = result.Replace(" -", "-");
            result = result.Replace("- ", "-");
            result = result.Replace("--", "-");
            result = result.Replace("-", " - ");

            while (result.IndexOf("  ") >= 0)
                result = result.Replace("  ", " ");
            result = result.Trim(sep);
            return result;
        }

        

        /// <summary>
        /// Same steps as RemoveTashkeel, but the filter keeps only letters U+0621 to U+064A and the
        /// blank: digits, '_', '-' and the Arabic comma (U+060C) lie outside that set and are
        /// dropped, so "علي 12" gives "علي" and the comma and dash steps below have nothing to
        /// change.
        /// </summary>
        public static string Remove_Any_Characters_Except_Arabic_Characters(string text)
        {
            char[] sep = { ',', '،', ' ' };

            string result = "";
            System.Text.StringBuilder s = new StringBuilder();

            text = text.Replace('"', '$');
            text = text.Replace("$", "");
            text = text.Replace(",", "،");
            text = text.Replace("\t", " ");

            if (text.StartsWith(" "))
                text = text.Substring(1);
            int count = text.Length;

            for (int i = 0; i < count; i++)
            {
                char c = text[i];
                // 1611 to 1618
                if ((c <= 1618) && (c >= 1611))
                {
                    continue;
                }
                switch (c)
                {
                    case '$':
                        continue;
                    case '"':
                        continue;
                    case 'ـ':
                        continue;
                    case '\n':
                        continue;
                    case '\r':
                        continue;
                }
                if ((c < 1569) || (c > 1610))
                    if (c != ' ')
                        continue;
                s.Append(c);
            }
            result = s.ToString();

            result = result.Replace(" ، ", "،");
            result = result.Replace(" ،", "،");
            result = result.Replace("، ", "،");
            result = result.Replace("،،", "،");
            result = result.Replace("،", " ، ");

            result = result.Replace(" - ", "-");
            result = result.Replace(" -", "-");
            result = result.Replace("- ", "-");
            result = result.Replace("--", "-");
            result = result.Replace("-", " - ");

            while (result.IndexOf("  ") >= 0)
                result = result.Replace("  ", " ");
            result = result.Trim(sep);
            return result;
        }
#endregion Extension methods...
        
        #region Set Operations
        /// <summary>
        /// Intersects TempID with ComingID by sorting one list and binary-searching it for the
        /// other's items. It uses the same rules for empty lists as AndingIDs: an empty TempID
        /// takes ComingID, and an empty result clears TempID and bAnding.
        /// </summary>
        private static void AndingIDs_OLD(ArrayList ComingID)
        {
            if (ComingID.Count > 0 && TempID.Count>0)
            {
                ArrayList A = new ArrayList();
                int i = 0;

                if (TempID.Count < A.Count)
                {
                    ComingID.Sort();
                    for (i = 0; i < TempID.Count; i++)
                        if (ComingID.BinarySearch(TempID[i]) >= 0)
                            A.Add(TempID[i]);
                }
                else
                {
                    TempID.Sort();
                    for (i = 0; i < ComingID.Count; i++)
                        if (TempID.BinarySearch(ComingID[i]) >= 0)
                            A.Add(ComingID[i]);

                }//else
                
                if (A.Count == 0)
                {
                    bAnding = false;
                    TempID.Clear();
                }
                else
                {
                    TempID.Clear();
                    TempID.AddRange(A);
                }
            }
            else
            {
                if (TempID.Count == 0)
                    TempID.AddRange(ComingID);
                else if (ComingID.Count == 0)
                {
                    bAnding = false;
                    TempID.Clear();
                }
            }
        }//

        /// <summary>
        /// Forms the union of TempID and ComingID, sorting one list and binary-searching it for the
        /// other's items. When TempID is the shorter list the union is built inside ComingID, so
        /// the caller's list is changed too, and is then copied into TempID.
        /// </summary>
        private static void OringIDs_OLD(ArrayList ComingID)
        {
          if (ComingID.Count > 0 && TempID.Count > 0)
          {
                int i = 0;

                if (TempID.Count < ComingID.Count)
                {
                    ComingID.Sort();
                    for (i = 0; i < TempID.Count; i++)
                        if (ComingID.BinarySearch(TempID[i]) < 0)
                            ComingID.Add(TempID[i]);
                    TempID.Clear();
                    TempID.AddRange(ComingID);
                }
                else
                {
                    TempID.Sort();
                    for (i = 0; i < ComingID.Count; i++)
                        if (TempID.BinarySearch(ComingID[i]) < 0)
                            TempID.Add(ComingID[i]);
                }//else

            }//if
            else
            {
                if (TempID.Count == 0)
                {
                    TempID.Clear();
                    TempID.AddRange(ComingID);
                }
            }
        }//OringIDs


        /// <summary>
        /// Narrows the running result TempID to the IDs also in ComingID. An empty TempID counts as
        /// no constraint yet and simply takes ComingID. When the intersection is empty, or ComingID
        /// is empty while TempID is not, TempID is cleared and bAnding set false. Example: {3,5,9}
        /// and {5,9,12} leave {5,9}; {3} and {4} leave {} with bAnding false.
        /// </summary>
        private static void AndingIDs(ArrayList ComingID)
        {
            if (ComingID.Count > 0 && TempID.Count > 0)
            {
                Iesi.Collections.Set HS1 = 
                    new Iesi.Collections.HashedSet(TempID);

                Iesi.Collections.Set HS2 =
                    new Iesi.Collections.HashedSet(ComingID);
                // Iesi.Collections' &= replaces HS1 with the intersection; a HashedSet keeps no
                // sort order, so TempID comes back in set order rather than sorted.
                HS1 &= HS2;
                TempID.Clear();

                if (HS1.Count == 0)
                    bAnding = false;
                else
                {
                    // Elements must be boxed Int32, as ReadInt32 and int.Parse produce in this
                    // class; any other element type would throw InvalidCastException in this
                    // foreach.
                    foreach (Int32 num in HS1)
                        TempID.Add(num);
                }
            }
            else
            {
                if (TempID.Count == 0)
                    TempID.AddRange(ComingID);
                else if (ComingID.Count == 0)
                {
                    bAnding = false;
                    TempID.Clear();
                }
            }
        }//

        /// <summary>
        /// Adds ComingID to TempID without duplicates. An empty TempID takes ComingID as it is, and
        /// an empty ComingID leaves TempID unchanged. Example: {1,2} and {2,7} give {1,2,7} in set
        /// order. bAnding is never touched here, so an OR step cannot end a search.
        /// </summary>
        private static void OringIDs(ArrayList ComingID)
        {
            if (ComingID.Count > 0 && TempID.Count > 0)
            {
                Iesi.Collections.Set HS1 = new Iesi.Collections.HashedSet(TempID);
                Iesi.Collections.Set HS2 = new Iesi.Collections.HashedSet(ComingID);
                HS1 |= HS2;
                TempID.Clear();
                if (HS1.Count > 0)
                {
                    foreach (Int32 num in HS1)
                        if (TempID.IndexOf(num) > -1)
                            continue;
                        else
                            TempID.Add(num);
                }
            }
            else
            {
                if (TempID.Count == 0)
                {
                    TempID.Clear();
                    TempID.AddRange(ComingID);
                }
            }
        }//OringIDs

        /// <summary>
        /// Returns the union of two ID lists as a new list when both are non-empty. When one is
        /// empty, the other list itself is returned rather than a copy, and two empty inputs give a
        /// new empty list.
        /// </summary>
        private static ArrayList Oring2Arrays(ArrayList Array1, ArrayList Array2)
        {
            ArrayList result = new ArrayList();
            if (Array1.Count > 0 && Array2.Count > 0)
            {
                Iesi.Collections.Set HS1 = new Iesi.Collections.HashedSet(Array1);
                Iesi.Collections.Set HS2 = new Iesi.Collections.HashedSet(Array2);
                HS1 |= HS2;
                if (HS1.Count > 0)
                {
                    foreach (Int32 num in HS1)
                        if (result.IndexOf(num) > -1)
                            continue;
                        else
                            result.Add(num);
                }//result count>0
            }//array counts >0                
            else
            {
                if (Array1.Count > 0)
                    return Array1;
                if (Array2.Count > 0)
                    return Array2;
            }//else
            return result;
        }//

        /// <summary>
        /// Returns a new list of the IDs present in both inputs. If either input is empty the
        /// result is empty, unlike AndingIDs, which treats an empty TempID as no constraint.
        /// Example: {4,7,9} and {7,20} give {7}.
        /// </summary>
        private static ArrayList Anding2Arrays(ArrayList Array1, ArrayList Array2)
        {
            ArrayList result = new ArrayList();
            if (Array1.Count > 0 && Array2.Count > 0)
            {
                Iesi.Collections.Set HS1 =
              new Iesi.Collections.HashedSet(Array1);
                Iesi.Collections.Set HS2 = 
                    new Iesi.Collections.HashedSet(Array2);
                HS1 &= HS2;
                if (HS1.Count != 0)
                    foreach (Int32 num in HS1)
                        result.Add(num);
            }
            return result;
        }//
        #endregion

        /// <summary>
        /// Returns the words from lastIndex onward, stopping before the first empty string;
        /// FindCategory uses it to drop the words it has just classified. Example: ["a","b","","c"]
        /// with lastIndex 1 gives ["b"]; a lastIndex at or past the end gives an empty array.
        /// </summary>
        private static string[] ArrangeArray(string[] strArray, int lastIndex)
        {
            string[] result = new string[0];
            string Arranged_Array = "";

            for (int i = lastIndex; i < strArray.Length; i++)
                if (strArray[i] != "")
                    Arranged_Array +=strArray[i]+' ';
                else
                    break;
            if (Arranged_Array.Trim() != "")
                result = Arranged_Array.Trim().Split(new char[] { ' ' });

            return result;
        }//

        #region Retrieve Region


        /// <summary>
        /// returns the new id of the old id.
        /// الوصل قبل الحذف
        /// </summary>
        /// <param name="OldID"></param>
        /// <returns></returns>
        public static string GetNumberInReplacedIDs(string OldID) //might be retieved with ordinary reader, not encrypted
        {
            try 
            {
                // F100.enc rows map an old ID to its replacement as key, tab, new ID; this file is
                // read with Get_Data, not Get_Data_Encrypted.
                string Full_Path = Current_Directory + "\\ProjectFiles\\Files\\S1\\R3\\F100.enc";
                Search S = new Search();
                S.Init(Full_Path);
                string dataCol = S.Get_Data(OldID);
                if (dataCol != null)
                {
                    // The row is trimmed before splitting; a row without a tab makes result[1]
                    // throw, and the catch below turns that into "" just like a missing row.
                    string[] result = dataCol.Trim().Split(new char[] { '\t' });
                    if (result[1].Length != 0)
                        return result[1];
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            return "";
        }//

        /// <summary>
        /// IDs outside 1..MaxRawyID return a new, empty Rawy whose ID is null, not a null
        /// reference. Inside the range the record is read directly; if that yields no ID, the ID is
        /// looked up in the F100.enc replacement table and the mapped ID is read instead, following
        /// one replacement only.
        /// </summary>
        public static Rawy RetrieveByID(int id) //well tested & changed
        {
            Rawy Rec = new Rawy();
            if (id > 0 && id <= MaxRawyID)
            {
                Rec = RetrieveRawy(id.ToString());
                if (Rec == null || Rec.ID == null)
                {
                    string Full_Path = Current_Directory + "\\ProjectFiles\\Files\\S1\\R3\\F100.enc";
                    Search S = new Search();
                    S.Init(Full_Path);
                    string dataCol = S.Get_Data(id.ToString());
                    if (dataCol != null)
                    {
                        string[] result = dataCol.Trim().Split(new char[] { '\t' });
                        if (result[1].Length != 0)
                            Rec = RetrieveRawy(result[1]);
                    }
                }
            }
            return Rec;
        }//

        /// <summary>
        /// Accepts any text that contains the ID: non-digits are removed first, so "ID 0042" reads
        /// record 42. Returns null when no digit remains, a placeholder record with ID "0" for
        /// zero, and an empty Rawy when the number is out of range or parsing throws, for example
        /// on "99999999999", which exceeds the int range; the error text goes to the console.
        /// </summary>
        public static Rawy RetrieveByID(string id) //well tested
        {
            Rawy Rec = new Rawy();
            try
            {
                id = Remove_Any_Characters_Except_Numbers(id);
                if (id == "")
                    return null;
                // Going through int drops leading zeros, so "0042" and "42" become the same key.
                int num = int.Parse(id);
                id = num.ToString();
                if (num > 0 && num <= MaxRawyID)
                {
                    Rec = RetrieveRawy(id.ToString());
                    if (Rec == null || Rec.ID == null)
                    {
                        string Full_Path = Current_Directory + "\\ProjectFiles\\Files\\S1\\R3\\F100.enc";
                        Search S = new Search();
                        S.Init(Full_Path);
                        string dataCol = S.Get_Data(id);
                        if (dataCol != null)
                        {
                            string[] result = dataCol.Trim().Split(new char[] { '\t' });
                            if (result[1].Length != 0)
                                Rec = RetrieveRawy(result[1]);
                        }
                    }
                }
                else if (num == 0)
                {
                    Rec.Name = "";
                    Rec.Shohra = "";
                    Rec.ID = "0";
                    Rec.New_ID = "0";
                    Rec.RotbaNo = 0;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            return Rec;
        }//

        /// <summary>
        /// Looks Tahzeeb_ID up in F110.enc and reads the record whose ID is the second column of
        /// that row, through RetrieveByID(string) so a replaced ID is followed; null when F110.enc
        /// has no row for it.
        /// </summary>
        public static Rawy RetrieveBy_TahzeebID(string Tahzeeb_ID) //well tested
        {
            string Full_Path = Current_Directory + "\\ProjectFiles\\Files\\S1\\R4\\F110.enc";
            Search S = new Search();
            S.Init(Full_Path);
            string dataCol = S.Get_Data(Tahzeeb_ID);
            if (dataCol != null)
            {
                return RetrieveByID(dataCol.Split(new char[] { '\t' })[1]);
            }
            else
                return null;
        }//


        /// <summary>
        /// Reads a record like RetrieveRawy but guards the optional columns 12 to 24 with nested
        /// try blocks: the first missing column throws IndexOutOfRangeException, and its empty
        /// catch skips the columns after it. Column 22 is not read, and New_ID comes from the
        /// F102.enc lookup instead of a column.
        /// </summary>
        private static Rawy RetrieveRawy_Original(string id)
        {
            Rawy r = new Rawy();
            string Full_Path = Current_Directory + "\\ProjectFiles\\Files\\S1\\R3\\";
            string File_Name = "";
            int Line_Pos = 0;
            string csvRow_Decrypted = "";

            // GetPosition returns the byte offset of the record in F105.enc, or -1 when the ID is
            // not in F105.POS; -1 leaves the returned Rawy empty.
            Line_Pos = GetPosition(id, 1);
            File_Name = "F105.enc";
            string[] csvRow_array;

            if (Line_Pos >= 0)
            {
                try
                {
                    csvRow_Decrypted = Decrypt_At_Postion(Full_Path + File_Name, Line_Pos);
                    csvRow_array = csvRow_Decrypted.Split(new char[] { '\t' });

                    int length = csvRow_array.Length;

                    r.ID = csvRow_array[0];
                    r.Gender = csvRow_array[1];
                    r.Name = csvRow_array[2];
                    r.Shohra = csvRow_array[3];
                    r.Badeel = csvRow_array[4];
                    r.Konia = csvRow_array[5];
                    r.Lakab = csvRow_array[6];
                    r.San3a = csvRow_array[7];
                    r.Wasf = csvRow_array[8];
                    r.Mazhab = csvRow_array[9];
                    r.Nasab = csvRow_array[10];
                    try
                    {
                        r.RotbaNo = int.Parse(csvRow_array[11]);
                    }
                    catch
                    {
                        r.RotbaNo = 0;
                    }
                    try
                    {
                        r.WasfRotba = csvRow_array[12];
                        try
                        {
                            r.Tabaka = csvRow_array[13];
                            try
                            {
                                if (csvRow_array[14] == "1")
                                    r.Ekhtelaat = true;
                                else
                                    r.Ekhtelaat = false;
                                try
                                {
                                    if (csvRow_array[15] == "1")
                                        r.Tadleese = true;
                                    else
                                        r.Tadleese = false;
                                    try
                                    {
                                        r.YearOfBirth = csvRow_array[16];
                                        try
                                        {
                                            r.YearOfDeath = csvRow_array[17];
                                            try
                                            {
                                                r.Age = csvRow_array[18];
                                                try
                                                {
                                                    r.BaladEkama = csvRow_array[19];
                                                    try
                                                    {
                                                        r.BaladWafa = csvRow_array[20];
                                                        try
                                                        {
                                                            r.Mawaally = csvRow_array[21];
                                                            try
                                                            {
                                                                // Column 23 is stored as text and also turned into a
                                                                // flag that is true only for "1"; column 24 below is
                                                                // handled the same way.
                                                                r.Bokhary_Rotba = csvRow_array[23];
                                                                if (csvRow_array[23] == "1")
                                                                    r.Bokhary = true;
                                                                else
                                                                    r.Bokhary = false;
                                                                try
                                                                {
                                                                    r.Moslem_Rotba = csvRow_array[24];
                                                                    if (csvRow_array[24] == "1")
                                                                        r.Moslem = true;
                                                                    else
                                                                        r.Moslem = false;
                                                                }
                                                                catch { }
                                                            }
                                                            catch { }
                                                        }
                                                        catch { }
                                                    }
                                                    catch { }
                                                }
                                                catch { }
                                            }
                                            catch { }
                                        }
                                        catch { }
                                    }
                                    catch { }
                                }
                                catch { }
                            }
                            catch { }
                        }
                        catch { }
                    }
                    catch { }
                    // These three lookups run only once columns 0 to 11 were read without an
                    // exception; otherwise the Rawy keeps just the columns set before the failure.
                    r.Tahzeeb_ID = Get_Tahzeeb_ID(id);
                    r.New_ID = Get_New_ID(id);
                    Rawy.Get_Karaba(id.ToString(), ref r.Karaba_Relation, ref r.Karaba_Relative);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                }
            }
            return r;

        }//


        /// <summary>
        /// Finds the record's byte offset through F105.POS (GetPosition), decrypts that single line
        /// of F105.enc and maps its tab-separated columns to fields. Columns 0 to 11 are required:
        /// a shorter row throws IndexOutOfRangeException, which is caught and printed, leaving the
        /// fields read so far. Columns 12 to 26 are optional. An ID with no digits gives null; an
        /// unknown ID gives a Rawy whose ID is null.
        /// </summary>
        private static Rawy RetrieveRawy(string id)
        {
            Rawy r = new Rawy();
            string Full_Path = Current_Directory + "\\ProjectFiles\\Files\\S1\\R3\\";
            string File_Name = "";
            int Line_Pos = 0;
            string csvRow_Decrypted = "";
            string[] csvRow_array;
            // Non-digits are stripped so stray blanks or letters around the number do not spoil
            // the position lookup.
            id = Remove_Any_Characters_Except_Numbers(id);
            if (id == "")
                return null;
            Line_Pos = GetPosition(id, 1);
            File_Name = "F105.enc";
            if (Line_Pos >= 0)
            {
                try
                {
                    csvRow_Decrypted = Decrypt_At_Postion(Full_Path + File_Name, Line_Pos);
                    // A failed decryption leaves the narrator without an ID, as one not found.
                    if (csvRow_Decrypted.StartsWith("Error: "))
                        return r;
                    csvRow_array = csvRow_Decrypted.Split(new char[] { '\t' });

                    int length = csvRow_array.Length;
                    
                    r.ID = csvRow_array[0];
                    r.Gender = csvRow_array[1];
                    r.Name = csvRow_array[2];
                    r.Shohra = csvRow_array[3];
                    r.Badeel = csvRow_array[4];
                    r.Konia = csvRow_array[5];
                    r.Lakab = csvRow_array[6];
                    r.San3a = csvRow_array[7];
                    r.Wasf = csvRow_array[8];
                    r.Mazhab = csvRow_array[9];
                    r.Nasab = csvRow_array[10];
                    try
                    {
                        r.RotbaNo = int.Parse(csvRow_array[11]);
                    }
                    catch
                    {
                        r.RotbaNo = 0;
                    }
                    // Each optional column is read only if the row is long enough, and the first
                    // absent one jumps to situation2. Example: a row of 14 columns fills WasfRotba
                    // and Tabaka, skips the flag for column 14, and jumps at the test for column
                    // 15.
                    if (length > 12) 
                        r.WasfRotba = csvRow_array[12]; else goto situation2;
                    if (length > 13) 
                        r.Tabaka = csvRow_array[13]; else goto situation2;
                    // The else below belongs to the inner if, so a row of 14 or fewer columns does
                    // not jump here; it falls through to the length > 15 test, which jumps.
                    if (length > 14)
                        if (csvRow_array[14] == "1")
                            r.Ekhtelaat = true;
                        else
                            r.Ekhtelaat = false;
                    if (length > 15)
                        if (csvRow_array[15] == "1")
                            r.Tadleese = true;
                        else
                            r.Tadleese = false; else goto situation2;
                    if (length > 16) 
                        r.YearOfBirth = csvRow_array[16]; else goto situation2;
                    if (length > 17) 
                        r.YearOfDeath = csvRow_array[17]; else goto situation2;
                    if (length > 18)
                        r.Age = csvRow_array[18]; else goto situation2;
                    if (length > 19)
                        r.BaladEkama = csvRow_array[19]; else goto situation2;
                    if (length > 20) 
                        r.BaladWafa = csvRow_array[20]; else goto situation2;
                    if (length > 21) 
                        r.Mawaally = csvRow_array[21]; else goto situation2;
                    if (length > 22) 
                        r.Karaba = csvRow_array[22]; else goto situation2;

                    if (length > 23)
                    {
                        r.Bokhary_Rotba = csvRow_array[23];
                        if (csvRow_array[23] == "1")
                            r.Bokhary = true;
                        else
                            r.Bokhary = false;
                    }
                    else goto situation2;
                    if (length > 24)
                    {
                        r.Moslem_Rotba = csvRow_array[24];
                        if (csvRow_array[24] == "1")
                            r.Moslem = true;
                        else
                            r.Moslem = false;
                    } else goto situation2;
                    // Column 25 holds New_ID in this layout and column 26 the Marweyaat count; a
                    // row without them still reaches situation2.
                    if (length >25) r.New_ID = csvRow_array[25]; else goto situation2;
                    if (length > 26)
                        r.Marweyaat_Count = csvRow_array[26];

                // Reached both after a complete row and after a short one, so the Tahzeeb ID and
                // the relatives lists are looked up whether or not the optional columns were
                // present.
                situation2:

                    r.Tahzeeb_ID = Get_Tahzeeb_ID(id);
                    // Get_Karaba assigns new lists to both fields through ref before it reads
                    // anything, so they are not null afterwards even when F103.enc has no row for
                    // the ID.
                    Rawy.Get_Karaba(id.ToString(), ref r.Karaba_Relation, ref r.Karaba_Relative);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                }
            }
            return r;

        }//

        #endregion

        #region Get Specific Data

        /// <summary>
        /// Second column of the F110.enc row keyed by Rawy_ID, or "" when there is no row.
        /// </summary>
        public static string Get_Tahzeeb_ID(string Rawy_ID)
        {
            string Full_Path = Current_Directory + "\\ProjectFiles\\Files\\S1\\R4\\F110.enc";
            Search S = new Search();
            S.Init(Full_Path);
            string dataCol = S.Get_Data(Rawy_ID);
            if (dataCol != null)
                return (dataCol.Split(new char[] { '\t' })[1]);
            else
                return "";
        }//

        /// <summary>
        /// Second column of the F102.enc row keyed by Rawy_ID, or "" when there is no row.
        /// </summary>
        public static string Get_New_ID(string Rawy_ID)
        {
            string Full_Path = Current_Directory + "\\ProjectFiles\\Files\\S1\\R3\\F102.enc";
            Search S = new Search();
            S.Init(Full_Path);
            string dataCol = S.Get_Data(Rawy_ID);
            if (dataCol != null)
                return (dataCol.Split(new char[] { '\t' })[1]);
            else
                return "";
        }//

        /// <summary>
        /// Looks New_ID up in F101.enc and returns the second column of its row, or "" when there
        /// is no row.
        /// </summary>
        public static string Get_Rawy_ID(string New_ID)//well tested
        {
            string Full_Path = Current_Directory + "\\ProjectFiles\\Files\\S1\\R3\\F101.enc";
            Search S = new Search();
            S.Init(Full_Path);
            string dataCol = S.Get_Data(New_ID);
            if (dataCol != null)
                return (dataCol.Split(new char[] { '\t' })[1]);
            else
                return "";
        }//

        /// <summary>
        /// Fills two parallel lists from the F103.enc row: the second column is split at '#' into
        /// entries of the form "relation$relative", so "x$1#y$2" gives Relations {x, y} and
        /// Relatives {1, 2}. Blank entries are skipped; an entry without '$' makes the [1] index
        /// throw to the caller.
        /// </summary>
        private static void Get_Karaba(string Rawy_ID, ref ArrayList Relations, ref ArrayList Relatives)
        {
            Relations = new ArrayList();
            Relatives = new ArrayList();

            string Full_Path = Current_Directory + "\\ProjectFiles\\Files\\S1\\R3\\F103.enc";
            Search S = new Search();
            S.Init(Full_Path);
            string dataCol = S.Get_Data_Encrypted(Rawy_ID);
            if (dataCol != null)
            {
                string[] Rawy_Karaba = dataCol.Split(new char[] { '\t' })[1].Split(new char[] { '#' });
                #region for loop
                for (int j = 0; j < Rawy_Karaba.Length; j++)
                {
                    Rawy_Karaba[j] = Rawy_Karaba[j].Trim();
                    if (Rawy_Karaba[j] != "")
                    {
                        Relations.Add(Rawy_Karaba[j].Split(new char[] { '$' })[0]);
                        Relatives.Add(Rawy_Karaba[j].Split(new char[] { '$' })[1]);
                    }
                }
                #endregion

            }
        }//

        #endregion

 

        #region CSV Files Operations
        /// <summary>
        /// Maps an ID to its byte offset in F105.enc through F105.POS, a sorted fixed-width file
        /// whose first line holds "total lines&lt;TAB&gt;line width". It sets the static File_Path
        /// and Line_Width that Ternary_Search and Get_Position read, so it has to run before them.
        /// Returns -1 when the ID is absent. fileType 1 and 2 both select F105.POS.
        /// </summary>
        private static int GetPosition(string sID, int fileType)
        {
            int KarawyPos = -1;
            int indPos = -1;
            int TotalLines = 0;

            
            string csvFileName = "";

            string Full_Path = Current_Directory + "\\ProjectFiles\\Files\\S1\\R3\\";

            switch (fileType)
            {
                case 1:
                    csvFileName = "F105.POS"; break;
                case 2:
                    csvFileName = "F105.POS";
                    break;
            }
            File_Path = Full_Path + csvFileName;

            StreamReader csvReader = null;

            try
            {
                csvReader = new StreamReader(File_Path,
                    System.Text.Encoding.Default);
                string[] csvRow_array2 = csvReader.ReadLine().Trim().Split(new char[] { '\t' });
                TotalLines = int.Parse(csvRow_array2[0].Trim());
                Line_Width = int.Parse(csvRow_array2[1].Trim());
            }
            finally
            {
                csvReader.Close();
            }

            // The trailing blank makes the match end at a word boundary: Get_Position appends a
            // blank to each key too, so "12 " matches the key "12" but not "123".
            sID = sID.Trim() + ' ';

            indPos = Ternary_Search(1, TotalLines, sID);

            if (indPos > -1)
            {
                StreamReader csvReader2 = null;
                try
                {
                    csvReader2 = new StreamReader(File_Path,
                     System.Text.Encoding.Default);

                    // Setting the base stream's position works because this reader has not read
                    // anything yet; once a StreamReader has buffered data, moving the base stream
                    // does not change what ReadLine returns.
                    csvReader2.BaseStream.Position = indPos * Line_Width;
                    string[] csvRow_array = csvReader2.ReadLine().Trim().Split(new char[] { '\t' });
                    KarawyPos = int.Parse(csvRow_array[1]); //الموقع الحقيقي في الملف الاساسي
                    csvReader2.BaseStream.Close();

                    csvReader2.Close();
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                }
                finally
                {
                    csvReader2.Close();
                }
            }//if

            else
                KarawyPos = -1;
            return KarawyPos;
        }//

        /// <summary>
        /// Each single-field wrapper clears Index, trims its value and, when anything is left, runs
        /// CompareInvertedTernary with its field's file type, which intersects the hits into
        /// TempID. An empty value changes nothing, so the field simply does not filter.
        /// </summary>
        private static void SearchNasab(string sNasab)
        {
            string astr1 = "";
            Index.Clear();
            astr1 = sNasab.Trim();

            if (astr1 != "")
                CompareInvertedTernary(astr1, 1);

        }//SearchNasab

        private static void SearchKoniah(string sKonia)
        {
            string astr1 = sKonia.Trim();
            Index.Clear();
            if (astr1 != "")
            {
                astr1 = astr1.Trim();
                CompareInvertedTernary(astr1, 2);
            }
        }//SearchKoniah

        private static void SearchLakab(string sLakab)
        {
            string astr1 = "";
            Index.Clear();
            astr1 = sLakab.Trim();

            if (astr1 != "")
                CompareInvertedTernary(astr1, 3);

        }//searchLakab

        private static void SearchWasf(string sWasf)
        {
            string astr1 = sWasf.Trim();
            Index.Clear();
            if (astr1 != "")
                CompareInvertedTernary(astr1, 5);

        }//searchwasf

        private static void SearchSan3a(string sSan3a)
        {
            string astr1 = "";
            Index.Clear();
            astr1 = sSan3a.Trim();

            if (astr1 != "")
                CompareInvertedTernary(astr1, 4);

        }//SearchSan3a

        private static void SearchRotbaNo(string sRotba)
        {
            string astr1 = "";
            Index.Clear();
            astr1 = sRotba.Trim();

            if (astr1 != "")
                CompareInvertedTernary(astr1, 6);
        }//searchRotbaNo

        /// <summary>
        /// TrimStart and TrimEnd with a blank remove only blanks, unlike Trim, which would also
        /// remove tabs and line breaks.
        /// </summary>
        private static void SearchKaraba(string sKaraba)
        {
            string astr1 = "";
            Index.Clear();
            astr1 = sKaraba.TrimStart(new char[] { ' ' }).TrimEnd(new char[] { ' ' });

            if (astr1 != "")
                CompareInvertedTernary(astr1, 14);
        }//

        private static void SearchAge(string sAge)
        {
            string astr1 = "";
            Index.Clear();
            astr1 = sAge.Trim();

            if (astr1 != "")
                CompareInvertedTernary(astr1, 13);
        }//

        private static void SearchTabaka(string sTabaka)
        {
            string astr1 = "";
            Index.Clear();
            astr1 = sTabaka.Trim();

            if (astr1 != "")
                CompareInvertedTernary(astr1, 7);

        }//SearchTabaka

        
        private static void SearchBaladWafa(string sBaladWafa)
        {
            string astr1 = "";
            Index.Clear();
            astr1 = sBaladWafa.Trim();

            if (astr1 != "")
                CompareInvertedTernary(astr1, 8);

        }//SearchBaladWafa

        private static void SearchBaladEkama(string sBaladEkama)
        {
            string astr1 = "";
            Index.Clear();
            astr1 = sBaladEkama.Trim();

            if (astr1 != "")
                CompareInvertedTernary(astr1, 10);

        }//SearchBaladEkama

        private static void SearchMazhab(string sMazhab)
        {
            string astr1 = "";
            Index.Clear();
            astr1 = sMazhab.Trim();

            if (astr1 != "")
                CompareInvertedTernary(astr1, 9);

        }//searchMazhab

        /// <summary>
        /// Only the leading name chain of the value is searched: ExtractName keeps "مولي" or
        /// "مولاه" and the words linked to it. Example: "مولي بنو هاشم" (CleanString has already
        /// turned "بني" into "بنو") is taken whole and looked up in F008 by
        /// CompareInvertedMawaally.
        /// </summary>
        private static void SearchMawaally(string sMawaally)
        {
            string astr1 = "";
            Index.Clear();
            int k = 0;
            astr1 = ExtractName(sMawaally.Trim().Split(new char[] { ' ' }), ref k).Trim();

            if (astr1 != "")
                CompareInvertedMawaally(astr1);
              

        }//searchMawaally

        /// <summary>
        /// Accepts a single year or a range "a - b" (CleanString has put blanks around the dash).
        /// For a range, F015_PH.enc is loaded once into the YearRange cache, guarded by the static
        /// bYear; then CompareYear matches the query, with a single year going straight to the F016
        /// files.
        /// </summary>
        private static void SearchYearOfDeath(string sYearOfDeath)
        {
            string[] Dates = sYearOfDeath.Split(new char[] { '-' });
            if (Dates.Length > 1)
            {
                string File_Path = Current_Directory + "\\ProjectFiles\\Files\\S1\\R1\\F015_PH.enc";
                if (!bYear)
                {
                    bYear = true;
                    string csvRow;
                    StreamReader reader = null;
                    try
                    {
                        reader = new StreamReader(File_Path, System.Text.Encoding.Default);
                        ObjectData Obj = new ObjectData();

                        while (reader.Peek() != -1)
                        {
                            Obj = new ObjectData();
                            csvRow = reader.ReadLine().Trim();
                            string[] array1 = csvRow.Split(new char[] { '\t' });

                            // Rows "a-b<TAB>offset" become ObjectData entries with both bounds;
                            // other two-column rows are kept with "$" bounds. CompareYear reads
                            // entry x + 1's offset as the end of entry x, so every row has to stay
                            // in file order.
                            if (array1.Length == 2)
                            {
                                string[] array2 = array1[0].Split(new char[] { '-' });
                                
                                if (array2.Length == 2)
                                {
                                    Obj.First = array2[0];
                                    Obj.Second = array2[1];
                                    Obj.physicalLoc = array1[1];
                                    YearRange.Add(Obj);
                                }
                                else
                                {
                                    Obj.First = "$";
                                    Obj.Second = "$";
                                    Obj.physicalLoc = array1[1].Trim();
                                    YearRange.Add(Obj);
                                }
                            }

                        }
                        reader.Close();
                    }
                    finally
                    {
                        reader.Close();
                    }
                }
            }

            CompareYear(sYearOfDeath, Dates.Length);
        }//SearchYear

        /// <summary>
        /// Collects the IDs for a year query into Index and intersects them into TempID. Length is
        /// the number of '-' parts: 1 searches F016_PH.enc the way CompareInvertedTernary does,
        /// while a range scans YearRange for entries whose two bounds equal the two parts. IDs are
        /// read as 4-byte integers between an entry's offset and the next entry's offset.
        /// </summary>
        private static void CompareYear(string str, int Length)
        {
            string f1name = "";
            string f2name = "";
            string path = Current_Directory + "\\ProjectFiles\\Files\\S1\\R1\\";
            string String1 = str;
            int TotalLines = 0;
            int indPos = -1;
            int Position = -1;
            int Position2 = 0;
            int Total = 0;
            if (str == "")
                return;

            Index.Clear();

            if (Length == 1)
            {
                f1name = "F016_PH.enc";
                f2name = "F016_I.enc";
                File_Path = path + f1name;
                StreamReader csvReader = null;
                try
                {
                    csvReader = new StreamReader(File_Path,
                        System.Text.Encoding.Default);
                    string[] csvRow_array2 = csvReader.ReadLine().Trim().Split(new char[] { '\t' });
                    TotalLines = int.Parse(csvRow_array2[0].Trim());
                    Line_Width = int.Parse(csvRow_array2[1].Trim());
                    csvReader.Close();
                }
                finally
                {
                    csvReader.Close();
                }
                // The single year gets a trailing blank so that "12" does not match the key "120".
                str = str.Trim() + ' ';
                indPos = Ternary_Search(1, TotalLines, str);
                if (indPos >= 0)
                {
                    try
                    {
                        reader = new StreamReader(path + f1name, System.Text.Encoding.Default);

                        reader.BaseStream.Position = indPos * Line_Width;
                        string[] csvRow_array = reader.ReadLine().Trim().Split(new char[] { '\t' });
                        // The row after the match is read only for its offset, which marks where
                        // this year's block of IDs ends.
                        string[] csvRow_array2 = reader.ReadLine().Trim().Split(new char[] { '\t' });
                        if (csvRow_array[0].Trim() != "$" && csvRow_array.Length == 2)
                        {
                            Position = int.Parse(csvRow_array[1]); //الموقع الحقيقي في الملف الاساسي
                            Position2 = int.Parse(csvRow_array2[1]);
                            // Each ID is a 4-byte Int32, so the byte gap between two consecutive
                            // rows divided by 4 is the ID count: offsets 120 and 132 give 3 IDs.
                            Total = (Position2 - Position) / 4;

                        }
                        reader.Close();
                    }
                    finally
                    {
                        reader.Close();
                    }
                    if (Position >= 0)
                    {
                        BinaryReader csvindexReader2 = null;
                        try
                        {
                            csvindexReader2 = new BinaryReader(new FileStream(path + f2name, FileMode.Open), System.Text.Encoding.Default);
                            csvindexReader2.BaseStream.Position = Position;
                            for (int i = 0; i < Total; i++)
                                Index.Add(csvindexReader2.ReadInt32());
                            csvindexReader2.Close();
                        }
                        finally
                        {
                            csvindexReader2.Close();
                        }
                    }
                }//if index found
            }//length=1
            else
            {
                f1name = "F015_PH.enc";
                f2name = "F015_I.enc";

                ObjectData Obj = new ObjectData();
                ObjectData Obj2 = new ObjectData();

                // x stops one short of the end because entry x + 1 supplies the end offset of
                // entry x.
                for (int x = 0; x < (YearRange.Count - 1); x++)
                {
                    Position = -1;
                    Position2 = 0;
                    Total = 0;
                    Obj = (ObjectData)YearRange[x];
                    string[] dest = String1.Split(new char[] { '-' });
                    Obj2 = (ObjectData)YearRange[x + 1];

                    // Both parts are compared trimmed against both bounds, so the order of the two
                    // years does not matter: the query "120 - 100" also matches an entry
                    // "100-120".
                    if (dest[0].TrimStart(new char[] {' '}).TrimEnd(new char[] {' '}) == Obj.First.TrimStart(new char[] { ' ' }).TrimEnd(new char[] { ' ' }) &&
                        dest[1].TrimStart(new char[] { ' ' }).TrimEnd(new char[] { ' ' }) == Obj.Second.TrimStart(new char[] { ' ' }).TrimEnd(new char[] { ' ' }) || //not unknown date 
                        dest[1].TrimStart(new char[] { ' ' }).TrimEnd(new char[] { ' ' })  == Obj.First.TrimStart(new char[] { ' ' }).TrimEnd(new char[] { ' ' })  &&
                        dest[0].TrimStart(new char[] { ' ' }).TrimEnd(new char[] { ' ' }) == Obj.Second.TrimStart(new char[] { ' ' }).TrimEnd(new char[] { ' ' }))//not unknown date 
                    {
                        Position = int.Parse(Obj.physicalLoc);
                        Position2 = int.Parse(Obj2.physicalLoc);
                        Total = (Position2 - Position) / 4;
                    }
                    if (Position >= 0)
                    {
                        BinaryReader csvindexReader = null;
                        try
                        {
                            csvindexReader = new BinaryReader(new FileStream(path + f2name, FileMode.Open), System.Text.Encoding.Default);
                            csvindexReader.BaseStream.Position = Position;
                            for (int i = 0; i < Total; i++)
                                Index.Add(csvindexReader.ReadInt32());
                            csvindexReader.Close();
                        }
                        finally
                        {
                            csvindexReader.Close();
                        }
                    }
                }//for
            }//else

            Index.Sort();
            // An empty Index leaves TempID unchanged; the caller's check at its label then empties
            // the result because Index is empty.
            if (Index.Count > 0)
                AndingIDs(Index);
            
        }//Compare Year

        private static void SearchWasfRotba(string sWasfRotba)
        {
            

        }//SearchWasfRotba

        /// <summary>
        /// Returns the IDs whose count in F030_PH.enc meets Mar_State: 1 means count &gt;=
        /// MarweyaatCnt, 2 means count &lt;= MarweyaatCnt, and any other value asks for an exact
        /// count. Each row is "count&lt;TAB&gt;offset_n", and its n IDs are read as Int32 values
        /// from F030_I.enc starting at that byte offset. Example: a row "15&lt;TAB&gt;1200_3" with
        /// Mar_State 1 and MarweyaatCnt 10 adds three IDs read from byte 1200.
        /// </summary>
        public static ArrayList SearchMarweyaat(int MarweyaatCnt, int Mar_State)
        {
            string f1name = Current_Directory + "\\ProjectFiles\\Files\\S1\\R1\\F030_PH.enc";
            string f2name = Current_Directory + "\\ProjectFiles\\Files\\S1\\R1\\F030_I.enc";
            string[] csvRow_array;
            string csvRow = "";
            ArrayList MRWS = new ArrayList();

            StreamReader csvReader = null;
            try
            {
                csvReader = new StreamReader(f1name, System.Text.Encoding.Default);
                if (Mar_State == 1)
                    while (csvReader.Peek() != -1)
                    {
                        csvRow = csvReader.ReadLine().Trim();
                        csvRow_array = csvRow.Split(new char[] { '\t' });
                        if (csvRow_array.Length == 2)
                        {
                            int Mar = 0;

                            // A row whose count does not parse is skipped silently by the empty
                            // catch.
                            try
                            {
                                Mar = int.Parse(csvRow_array[0].Trim());
                                if (Mar >= MarweyaatCnt)
                                    MRWS.Add(csvRow_array[1].Trim());
                            }
                            catch { }
                        }
                    }
                else if (Mar_State == 2)
                    while (csvReader.Peek() != -1)
                    {
                        csvRow = csvReader.ReadLine().Trim();
                        csvRow_array = csvRow.Split(new char[] { '\t' });
                        if (csvRow_array.Length == 2)
                        {
                            int Mar = 0;

                            try
                            {
                                Mar = int.Parse(csvRow_array[0].Trim());
                                if (Mar <= MarweyaatCnt)
                                    MRWS.Add(csvRow_array[1].Trim());
                            }
                            catch { }
                        }
                    }
                else
                {
                    // The exact case uses the keyed row lookup instead of scanning, and keeps only
                    // the second column of the row it finds.
                    string str = MarweyaatCnt.ToString();
                    Search S = new Search();
                    S.Init(f1name);
                    string dataCol = S.Get_Data(str);
                    if (dataCol !=null && dataCol !="")
                        MRWS.Add(dataCol.Split(new char[] { '\t' })[1].Trim());
                }
                csvReader.Close();
            }
            finally
            {
                csvReader.Close();
            }

            ArrayList AReturnInd = new ArrayList();
            int Count = 0;
            int Offset = -1;
            string[] split;

            for (int i = 0; i < MRWS.Count; i++)
            {
  
                // Each stored value is "offset_count"; a value without '_' makes split[1] throw to
                // the caller.
                split = MRWS[i].ToString().Split('_');
                
                Offset = int.Parse(split[0]);
                Count = int.Parse(split[1]);
                if (Offset >= 0)
                {
                    BinaryReader csvindexReader2 = null;
                    try
                    {
                        csvindexReader2 = new BinaryReader(new FileStream(f2name, FileMode.Open), System.Text.Encoding.Default);
                        csvindexReader2.BaseStream.Position = Offset;
                        for (int j = 0; j < Count; j++)
                            AReturnInd.Add(csvindexReader2.ReadInt32());
                        csvindexReader2.Close();
                    }
                    finally
                    {
                        csvindexReader2.Close();
                    }
                }
            }
            return AReturnInd;
        }//

        /// <summary>
        /// Takes the leading name chain of one comma-free fragment, searches it in the full-name,
        /// Shohra and Badeel files (F001 to F003) and ORs the hits into TempID. A word joins the
        /// chain after a linking word such as "بن" or "عبد"; "ابو", "ام", "والد" and similar count
        /// as linking words only in first place. Example: ["محمد","بن","علي","الهاشمي"] searches
        /// "محمد بن علي" and returns 3, the number of words taken, or 0 when nothing was found.
        /// </summary>
        private static int SearchName(string[] array1)
        {
            int arrLen = 0;
            int returnArrLen = 0;
            bool LoopState = true;// بدأ حالة التكرار
            string AddtioanalStr = "";//جملة مؤقتة قبل اتحادها الجملة الرئيسية تأتي بعد ابن مع بعض
            bool BeforeBinHasAbo = false; // دي قبل ابن بيحدد حالة لو فيه أب أوِم
            string str = array1[0];

            // Trace: "محمد" is taken as the first word, "بن" is a linking word and sets
            // BeforeBinHasAbo, "علي" is taken because of it and clears it, and "الهاشمي" follows a
            // plain word, so LoopState ends the walk.
            for (; arrLen < array1.Length && LoopState != false; arrLen++)
            {
                if ( array1[arrLen] == "بن" || 
                    array1[arrLen]=="ابنه"||
                    array1[arrLen] == "بنت" ||
                    array1[arrLen] == "عبد" || 
                    array1[arrLen] == "عبيد" || 
                    array1[arrLen] == "مولي" || 
                    array1[arrLen] == "مولاه" || 
                    array1[arrLen] == "عائذ" || 
                    array1[arrLen] == "اخو" ||
                    array1[arrLen] == "اخت" ||
                    (arrLen == 0 && 
                    (array1[arrLen] == "ابو"||
                     array1[arrLen] == "ام" || 
                     array1[arrLen] == "والد"||
                     array1[arrLen] == "والده"||
                     array1[arrLen] == "جد" ||
                     array1[arrLen] == "جده"||
                     array1[arrLen] == "خال" ||
                     array1[arrLen] == "خاله"  )))
                    {
                         AddtioanalStr = AddtioanalStr + array1[arrLen] + ' ';
                         // After "عبيد" or "عائذ" the next word may join only if it is "الله", as
                         // in "عبيد الله"; after the other linking words the next word joins in
                         // any case.
                         if (array1[arrLen] == "عبيد" || array1[arrLen] == "عائذ")
                         {
                             if (arrLen + 1 < array1.Length)
                                 if (array1[arrLen + 1] == "الله")
                                     BeforeBinHasAbo = true;
                                 else
                                     BeforeBinHasAbo = false;
                         }
                         else
                             BeforeBinHasAbo = true;
                        returnArrLen++;
                    }
                else
                {
                    // A later "ابو" or "ام" joins only right after "بن", "ابنه", "بنت", "مولي" or
                    // "مولاه", and then lets the next word join too; anywhere else it is skipped
                    // without ending the walk. In both cases it is not counted in returnArrLen.
                    // Example: ["علي","ابو","بكر"] searches "علي" alone.
                    if (array1[arrLen] == "ابو" ||
                         array1[arrLen] == "ام")
                    {
                        if (arrLen > 0)
                        {
                            if (array1[arrLen - 1] == "بن" ||
                            array1[arrLen - 1] == "ابنه" ||
                            array1[arrLen - 1] == "بنت" ||
                            array1[arrLen - 1] == "مولي" ||
                            array1[arrLen - 1] == "مولاه" ) 
                            {
                                BeforeBinHasAbo = true;
                                AddtioanalStr = AddtioanalStr + array1[arrLen] + ' ';
                            }
                            continue;
                        }
                    }
                        if (arrLen == 0 || BeforeBinHasAbo)
                        {
                            AddtioanalStr = AddtioanalStr + array1[arrLen] + ' ';
                            BeforeBinHasAbo = false;
                            returnArrLen++;
                        }
                        else
                        {
                            if (array1[arrLen] == "")
                                LoopState = false;
                            else
                                LoopState = false;
                        }
                }
            }

            AddtioanalStr = " " + AddtioanalStr.Trim();
                // A trailing linking word is dropped: "محمد بن" is searched as "محمد". The leading
                // blank added above lets a chain made only of "بن" shrink to "" and be skipped.
                if (AddtioanalStr.EndsWith(" بن") || 
                    AddtioanalStr.EndsWith(" ابنه")||
                    AddtioanalStr.EndsWith(" بنو") ||
                    AddtioanalStr.EndsWith(" بنت")||
                    AddtioanalStr.EndsWith(" اخو")||
                    AddtioanalStr.EndsWith(" اخت")||
                     AddtioanalStr.EndsWith(" جد")||
                     AddtioanalStr.EndsWith(" جده")||
                    AddtioanalStr.EndsWith(" ست")||
                    AddtioanalStr.EndsWith(" ذو")||
                    AddtioanalStr.EndsWith(" ذات")
                    
                    )
                    AddtioanalStr = AddtioanalStr.Substring(0, AddtioanalStr.LastIndexOf(' '));

                AddtioanalStr = AddtioanalStr.Trim();

                // The single word "ابيه" is not searched on its own.
                if ( AddtioanalStr == "ابيه")
                    AddtioanalStr ="";
                if (AddtioanalStr != "")
                {
                    CompareStringTernary(AddtioanalStr, 1);
                    SearchShohra(AddtioanalStr);
                    SearchBadeel(AddtioanalStr);
                    // Index holds only the Badeel file's hits at this point; when those are empty
                    // but an earlier file found IDs, Index takes TempID so that callers testing
                    // Index.Count still see a match.
                    if (Index.Count == 0 && TempID.Count > 0)
                        Index.AddRange(TempID);
                }

                if (Index.Count == 0)
                    returnArrLen = 0;
                return returnArrLen;
        }//searchname

        /// <summary>
        /// Searches the F002 file; CompareStringTernary ORs the hits into TempID and leaves them in
        /// Index.
        /// </summary>
        private static int SearchShohra(string str1)
        {
            int arrLen = 0;
            Index.Clear();
            str1 = str1.Trim();

            if (str1 != "")
                CompareStringTernary(str1, 2);

            if (Index.Count == 0) arrLen = 0;

            return arrLen;
        }//Search Shohra

        /// <summary>
        /// Searches the F003 file the same way; CompareStringTernary clears Index itself, so no
        /// clearing is needed here.
        /// </summary>
        private static int SearchBadeel(string str1)
        {
            int arrLen = 0;
            str1 = str1.Trim();

            if (str1 != "")
                CompareStringTernary(str1, 3);

            if (Index.Count == 0) arrLen = 0;

            return arrLen;
        }//searcBadeel

        /// <summary>
        /// Searches the whole fragment as one phrase in F001 to F003, without cutting out a name
        /// chain as SearchName does; for "محمد بن علي الهاشمي" only keys that begin with all four
        /// words match.
        /// </summary>
        private static int SearchName_Exact(string[] array1)
        {
            int arrLen = 0;
            string AddtioanalStr =
                string.Join(" ",array1);

            if (AddtioanalStr == "ابيه")
                AddtioanalStr = "";

            if (AddtioanalStr != "")
            {
                CompareStringTernary(AddtioanalStr, 1);
                SearchShohra(AddtioanalStr);
                SearchBadeel(AddtioanalStr);

                if (Index.Count == 0 && TempID.Count > 0)
                    Index.AddRange(TempID);
            }

            if (Index.Count == 0) 
                arrLen = 0;

            return arrLen;
        }//searchname

        /// <summary>
        /// Same lower-bound ternary search as Ternary_Search, but rows come from
        /// Get_Position_Encryption and EncryptData(" ") is appended to each key instead of a plain
        /// blank, so Searched_Token has to be in encrypted form as well.
        /// </summary>
        private static int Ternary_Search_Encryption(int Start, int End, string Searched_Token)
        {
            string csvRow = "";
            int One_Third = 0;
            int Midpoint2 = 0;
            int Midpoint1 = 0;

            while (Start < End)
            {
                One_Third = (End - Start) / 3;
                Midpoint1 = Start + One_Third;

                csvRow = Get_Position_Encryption(Midpoint1).Trim() + EncryptData(" ");

                if (string.CompareOrdinal(Searched_Token, csvRow) <= 0)
                    End = Midpoint1;
                else
                {
                    Midpoint2 = Midpoint1 + One_Third;
                    csvRow = Get_Position_Encryption(Midpoint2).Trim() + EncryptData(" ");

                    if (string.CompareOrdinal(Searched_Token, csvRow) <= 0)
                    {
                        Start = Midpoint1 + 1;
                        End = Midpoint2;
                    }
                    else
                        Start = Midpoint2 + 1;
                }
            }

            if (Start == End)
                csvRow = Get_Position_Encryption(Start).Trim() + EncryptData(" ");


            if (csvRow.StartsWith(Searched_Token))
                return Start;
            else
                return -1;
        }

        /// <summary>
        /// Reads row position of File_Path, starting at byte position * Line_Width, and returns its
        /// first column, split at the first character of EncryptData("\t") instead of a tab; a read
        /// error is printed and gives null.
        /// </summary>
        private static string Get_Position_Encryption(int position)
        {
            StreamReader reader1 = null;
            try
            {
                reader1 = new StreamReader(File_Path, System.Text.Encoding.Default);
                reader1.BaseStream.Position = position * Line_Width;
                string[] csvRow_array = reader1.ReadLine().Split(new char[] { EncryptData("\t")[0] });
                return csvRow_array[0];
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return null;
            }
            finally
            {
                reader1.Close();
            }
        }

        /// <summary>
        /// Looks a phrase up in one of the sorted name files F001.enc to F003.enc, whose rows hold
        /// a key in EncryptData form, a tab and an ID, and ORs the matching IDs into TempID. The
        /// search finds the first row at or after the token; the walk then reads on while each key
        /// plus a blank still starts with the token, so a name shared by several records yields one
        /// ID per row.
        /// </summary>
        private static void CompareStringTernary(string str, int fileType)
        {
            int result = -1;
            string csvRow2 = "";
            string csvFileN = "";
          
            string path = Current_Directory + "\\ProjectFiles\\Files\\S1\\R1\\";
            int TotalLines = 0;

            int indPos = -1;
            Line_Width = 0;
            File_Path = "";
            switch (fileType)
            {
                case 1:
                    csvFileN = "F001.enc"; break;
                case 2:
                    csvFileN = "F002.enc"; break;
                case 3:
                    csvFileN = "F003.enc"; break;
            }

            if (str == "")
                return;

            Index.Clear();

            // File_Path and Line_Width are static and shared with Ternary_Search and Get_Position;
            // they must describe this file before the search starts.
            File_Path = path + csvFileN;

            StreamReader csvReader = null;
            try
            {
                csvReader = new StreamReader(File_Path,
                    System.Text.Encoding.Default);
                string[] csvRow_array2 = csvReader.ReadLine().Trim().Split(new char[] { '\t' });
                TotalLines = int.Parse(csvRow_array2[0].Trim());
                Line_Width = int.Parse(csvRow_array2[1].Trim());
                csvReader.Close();
            }
            finally
            {
                csvReader.Close();
            }

            str = str.Trim() +  ' ';

            // EncryptData trims its result, so the blank added above survives only if the
            // substitution table maps the blank to another character; a plain blank is appended
            // again before the walk below.
            str = EncryptData(str);

            indPos = Ternary_Search(1, TotalLines, str);

            if (indPos >= 0)
            {
                try
                {
                    reader = new StreamReader(File_Path, System.Text.Encoding.Default);

                    reader.BaseStream.Position = indPos * Line_Width;
                    string[] csvRow_array = reader.ReadLine().Trim().Split(new char[] { '\t' });

                    str = str.Trim() + ' ';
                    
                    csvRow2 = csvRow_array[0].Trim() + ' ';
                    // Ordinal IndexOf returning 0 is a prefix test; with CompareOptions.Ordinal
                    // the culture in arCulture plays no part.
                    result = arCulture.CompareInfo.IndexOf(csvRow2, str, CompareOptions.Ordinal);
                    while (result == 0)
                    {
                        // An ID is added once even when several matching rows carry it.
                        if (!Index.Contains(int.Parse(csvRow_array[1])))
                            Index.Add(int.Parse(csvRow_array[1]));

                        // Peek returns -1 at the end of the file, which stops the walk after the
                        // last row.
                        if (reader.Peek() != -1)
                        {
                            csvRow_array = reader.ReadLine().Trim().Split(new char[] { '\t' });
                            csvRow2 = csvRow_array[0].Trim() + ' ';
                            result = arCulture.CompareInfo.IndexOf(csvRow2, str, CompareOptions.Ordinal);
                        }
                        else
                        {
                            break;
                        }
                    }//while

                    reader.Close();
                }
                finally
                {
                    reader.Close();
                }
            }//if index postion found

            // The name files are combined with OR, not AND: they widen TempID, and the later field
            // lookups narrow it.
            if (Index.Count > 0)
                OringIDs(Index);
        }//compare string




        /// <summary>
        /// Returns the first row in Start..End whose key plus a blank is ordinally at or after
        /// Searched_Token, if that key starts with the token, and -1 otherwise. Each round cuts off
        /// about two thirds: with Start 1 and End 10, One_Third is 3 and row 4 is probed; if the
        /// token sorts at or before it End becomes 4, otherwise row 7 is probed and the range
        /// becomes 5..7 or 8..10.
        /// </summary>
        private static int Ternary_Search(int Start, int End, string Searched_Token)
        {
            string csvRow = "";
            int One_Third = 0;
            int Midpoint2 = 0;
            int Midpoint1 = 0;

            while (Start < End)
            {
                // Below three rows One_Third is 0, so both probes hit Start and Start moves up by
                // one per round until it meets End.
                One_Third = (End - Start) / 3;
                Midpoint1 = Start + One_Third;

                csvRow = Get_Position(Midpoint1).Trim() + ' ';

                // Ordinal comparison goes code unit by code unit, so the files must be sorted in
                // that same ordinal order for the search to find the right row.
                if (string.CompareOrdinal(Searched_Token, csvRow) <= 0)
                    End = Midpoint1;
                else
                {
                    Midpoint2 = Midpoint1 + One_Third;
                    csvRow = Get_Position(Midpoint2).Trim() + ' ';

                    if (string.CompareOrdinal(Searched_Token, csvRow) <= 0)
                    {
                        Start = Midpoint1+1;
                        End = Midpoint2;
                    }else
                        Start = Midpoint2 + 1;
                }
            }

            // The loop leaves Start equal to End unless the range was empty from the outset, for
            // instance a file of 0 lines; then csvRow stays "" and the result is -1.
            if (Start == End)
                csvRow = Get_Position(Start).Trim() + ' ';


            if (csvRow.StartsWith(Searched_Token))
                return Start;
            else
                return -1;
        }

        /// <summary>
        /// Opens File_Path afresh for each probe, seeks to position * Line_Width and returns the
        /// first tab column of that line; a read error is printed and gives null.
        /// </summary>
        private static string Get_Position(int position)
        {
            StreamReader reader1 = null;
            try
            {
                reader1 = new StreamReader(File_Path, System.Text.Encoding.Default);
                reader1.BaseStream.Position = position * Line_Width;
                string[] csvRow_array = reader1.ReadLine().Split(new char[] { '\t' });
                return csvRow_array[0];
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return null;
            }
            finally
            {
                reader1.Close();
            }
        }

        /// <summary>
        /// Looks a value up in an inverted index pair: an _PH.enc file of sorted
        /// "key&lt;TAB&gt;byte offset" rows and an _I.enc file of Int32 IDs. The IDs are
        /// intersected into TempID. Only the first row whose key begins with the value is used; its
        /// offset and the next row's offset bound its block, e.g. offsets 120 and 132 mean 3 IDs
        /// read from byte 120.
        /// </summary>
        private static void CompareInvertedTernary(string str, int fileType)
        {
            int TotalLines = 0;
            int indPos = -1;
            int Position = -1;
            int Position2 = 0;
            int Total = 0;
            Line_Width = 0;
            File_Path = "";

            string f1name = "";
            string f2name = "";
            string path = Current_Directory + "\\ProjectFiles\\Files\\S1\\R1\\";
            // fileType picks the file pair; the Search* wrappers above pass the number that
            // belongs to their field.
            switch (fileType)
            {
                case 1:
                    f1name = "F010_PH.enc";
                    f2name = "F010_I.enc";
                    break;
                case 2:
                    f1name = "F006_PH.enc";
                    f2name = "F006_I.enc";
                    break;
                case 3:
                    f1name = "F007_PH.enc";
                    f2name = "F007_I.enc";
                    break;
                case 4:
                    f1name = "F012_PH.enc";
                    f2name = "F012_I.enc";
                    break;
                case 5:
                    f1name = "F014_PH.enc";
                    f2name = "F014_I.enc";
                    break;
                case 6:
                    f1name = "F011_PH.enc";
                    f2name = "F011_I.enc";
                    break;
                case 7:
                    f1name = "F013_PH.enc";
                    f2name = "F013_I.enc";
                    break;
                case 8:
                    f1name = "F005_PH.enc";
                    f2name = "F005_I.enc";
                    break;
                case 9:
                    f1name = "F009_PH.enc";
                    f2name = "F009_I.enc";
                    break;
                case 10:
                    f1name = "F004_PH.enc";
                    f2name = "F004_I.enc";
                    break;
                case 11:
                    f1name = "F016_PH.enc";
                    f2name = "F016_I.enc";
                    break;
                case 12:
                    f1name = "F008_PH.enc";
                    f2name = "F008_I.enc";
                    break;
                case 13:
                    f1name = "F017_PH.enc";
                    f2name = "F017_I.enc";
                    break;
                case 14:
                    f1name = "F018_PH.enc";
                    f2name = "F018_I.enc";
                    break;
            }

            if (str == "")
                return;

            Index.Clear();

            File_Path = path + f1name;

            StreamReader csvReader = null;
            try
            {
                csvReader = new StreamReader(File_Path,
                    System.Text.Encoding.Default);
                string[] csvRow_array2 = csvReader.ReadLine().Trim().Split(new char[] { '\t' });
                TotalLines = int.Parse(csvRow_array2[0].Trim());
                Line_Width = int.Parse(csvRow_array2[1].Trim());
                csvReader.Close();
            }
            finally
            {
                csvReader.Close();
            }
            
            // The trailing blank limits the match to whole words, as in GetPosition.
            str = str.Trim()+' ';

            indPos = Ternary_Search(1, TotalLines, str);


            if (indPos >= 0)
            {
                int Counter = 0;
                try
                {
                    reader = new StreamReader(path + f1name, System.Text.Encoding.Default);

                    reader.BaseStream.Position = indPos * Line_Width;
                    string[] csvRow_array = reader.ReadLine().Trim().Split(new char[] { '\t' });
                    // The next row is read only for its offset, which marks the end of this key's
                    // ID block.
                    string[] csvRow_array2 = reader.ReadLine().Trim().Split(new char[] { '\t' });
                    // A key of "$" leaves Position at -1, so no IDs are read and TempID stays as
                    // it was.
                    if (csvRow_array[0].Trim() != "$" && csvRow_array.Length == 2)
                    {
                        Position = int.Parse(csvRow_array[1]); //الموقع الحقيقي في الملف الاساسي
                        Position2 = int.Parse(csvRow_array2[1]);
                        Total = (Position2 - Position) / 4;
                    }
                    reader.Close();
                }
                finally
                {
                    reader.Close();
                }

                if (Position >= 0)
                {
                    BinaryReader csvindexReader2 = null;
                    try
                    {
                        csvindexReader2 = new BinaryReader(new FileStream(path +
                            f2name, FileMode.Open), System.Text.Encoding.Default);
                        csvindexReader2.BaseStream.Position = Position;
                        // Duplicate IDs within the block are added once.
                        for (int i = 0; i < Total; i++)
                        {
                            Counter = csvindexReader2.ReadInt32();
                            if (!Index.Contains(Counter))
                                Index.Add(Counter);
                        }
                        csvindexReader2.Close();
                    }
                    finally
                    {
                        csvindexReader2.Close();
                    }

                }//if
            }//if index postion found


            // When nothing was found, TempID is left untouched; the caller's final check empties
            // the result because Index is empty.
            if (Index.Count > 0) 
                AndingIDs(Index);
                  
        }//compare inverted

        /// <summary>
        /// Works like CompareInvertedTernary on the F008 pair, but walks on through consecutive
        /// rows whose key plus a blank starts with the value plus a blank, adding each row's ID
        /// block, so a value such as "مولي بنو هاشم" also collects longer keys that begin with
        /// those words.
        /// </summary>
        private static void CompareInvertedMawaally(string str)
        {
            int TotalLines = 0;
            int indPos = -1;
            int Position = -1;
            int Position2 = 0;
            int Total = 0;
            Line_Width = 0;
            File_Path = "";

            string f1name = "";
            string f2name = "";
            string path = Current_Directory + "\\ProjectFiles\\Files\\S1\\R1\\";
            
            f1name = "F008_PH.enc";
            f2name = "F008_I.enc";
            

            if (str == "")
                return;

            Index.Clear();

            File_Path = path + f1name;



            StreamReader csvReader = null;
            try
            {
                csvReader = new StreamReader(File_Path,
                    System.Text.Encoding.Default);
                string[] csvRow_array2 = csvReader.ReadLine().Trim().Split(new char[] { '\t' });
                TotalLines = int.Parse(csvRow_array2[0].Trim());
                Line_Width = int.Parse(csvRow_array2[1].Trim());
                csvReader.Close();
            }
            finally
            {
                csvReader.Close();
            }

            // Here the token has no trailing blank, so the located row only needs to begin with
            // the characters of the value; the loop below then asks for a whole-word match.
            indPos = Ternary_Search(1, TotalLines, str);

            if (indPos >= 0)
            {
             
                try
                {

                    reader = new StreamReader(path + f1name, System.Text.Encoding.Default);

                    reader.BaseStream.Position = indPos * Line_Width;
                    BinaryReader csvindexReader2 = null;
                    string[] csvRow_array = reader.ReadLine().Trim().Split(new char[] { '\t' });
                    string[] csvRow_array2 = reader.ReadLine().Trim().Split(new char[] { '\t' });
                   
                    str = str.Trim() + ' ';
                    string csvRow2 = csvRow_array[0].Trim() + ' ';
                    int result = arCulture.CompareInfo.IndexOf(csvRow2, str, CompareOptions.Ordinal);
                    int Counter = 0;
                    while (result == 0)
                    {
                        // Offsets are taken from the current row and the look-ahead row, as in
                        // CompareInvertedTernary; a "$" key reads no new offsets.
                        if (csvRow_array[0].Trim() != "$" && csvRow_array.Length == 2)
                        {
                            Position = int.Parse(csvRow_array[1]); //الموقع الحقيقي في الملف الاساسي
                            Position2 = int.Parse(csvRow_array2[1]);
                            Total = (Position2 - Position) / 4;
                        }

                        try
                        {
                            csvindexReader2 = new BinaryReader(new FileStream(path +
                                f2name, FileMode.Open), System.Text.Encoding.Default);

                            csvindexReader2.BaseStream.Position = Position;

                            if (Position >= 0)
                            {
                                for (int i = 0; i < Total; i++)
                                {
                                    Counter = csvindexReader2.ReadInt32();
                                    if (!Index.Contains(Counter))
                                        Index.Add(Counter);
                                }
                            }
                            csvindexReader2.Close();
                        }
                        finally
                        {
                            csvindexReader2.Close();
                        }   

                        if (reader.Peek() != -1)
                        {
                            // The look-ahead row becomes the current one and a new look-ahead is
                            // read, so each block is still bounded by the offset of the row after
                            // it.
                            csvRow_array = csvRow_array2;
                            csvRow_array2 = reader.ReadLine().Trim().Split(new char[] { '\t' });
                      
                            csvRow2 = csvRow_array[0].Trim() + ' ';
                            result = arCulture.CompareInfo.IndexOf(csvRow2, str, CompareOptions.Ordinal);
                        }
                        else
                        {
                            break;
                        }
                    }

                    reader.Close();
                }
                finally
                {
                    reader.Close();
                }

            }//if index postion found

            if (Index.Count > 0)
                AndingIDs(Index);
        }//compare mawaally

        #endregion Files Operations

        #region Search Methods...
        /// <summary>
        /// Resolves a parsed Rawy to matching records. Get_Repeated_Tokens first moves values that
        /// occur in more than one field into Repeated_Tokens; with none, Ordinary_Search intersects
        /// the fields one by one, otherwise Advanced_Search tries each such value in each of its
        /// fields.
        /// </summary>
        public static ArrayList Search(Rawy InputData)
        {

            // Repeated_Tokens is static and filled by Get_Repeated_Tokens, so it is emptied first
            // to drop the previous call's tokens.
            Repeated_Tokens.Clear();
            Rawy ModifiedData = Get_Repeated_Tokens(InputData);

            ArrayList Match_Results;


            if (Repeated_Tokens.Count == 0)
                Match_Results = Ordinary_Search(InputData);
            else
                Match_Results = Advanced_Search(ModifiedData);

            // With no result, the name alone is searched; that answer is returned only when it
            // holds exactly one record, otherwise the empty list stands.
            if (Match_Results.Count == 0)
                if (InputData.Name != null && InputData.Name.Trim().Length > 0)
                {
                    Rawy TempRawy = new Rawy();
                    TempRawy.Name = InputData.Name;
                    ArrayList Match_Results1 = Ordinary_Search(TempRawy);
                    if (Match_Results1.Count == 1)
                        return Match_Results1;
                }
            return Match_Results;
        }//search


        /// <summary>
        /// Like Search, but Ordinary_Search_New runs first on the full input and
        /// Advanced_Search_New only when that finds nothing and some value repeats across fields.
        /// Both return lists of int IDs, not Rawy records as Search does.
        /// </summary>
        public static ArrayList Search_New(Rawy InputData)
        {

            Repeated_Tokens.Clear();
            Rawy ModifiedData = Get_Repeated_Tokens(InputData);

            ArrayList Match_Results;
            // A copy: the name-only fallback refills TempID, which Ordinary_Search_New returns.
            Match_Results = new ArrayList(Ordinary_Search_New(InputData));
            // The advanced search runs on ModifiedData, where the repeated values have been taken
            // out of their fields.
            if (Repeated_Tokens.Count > 0 && Match_Results.Count == 0)
                Match_Results = Advanced_Search_New(ModifiedData);

            if (Match_Results.Count == 0)
                if (InputData.Name != null && InputData.Name.Trim().Length > 0)
                {
                    Rawy TempRawy = new Rawy();
                    TempRawy.Name = InputData.Name;
                    ArrayList Match_Results1 = Ordinary_Search_New(TempRawy);
                    if (Match_Results1.Count == 1)
                        return Match_Results1;
                }
            return Match_Results;
        }//search

        /// <summary>
        /// Runs the field lookups in a fixed order: name, Nasab, Konia, Lakab, Wasf, San3a,
        /// RotbaNo, Tabaka, Age, Karaba, BaladWafa, BaladEkama, Mazhab, year and Mawaally,
        /// narrowing TempID at each step; the first step that leaves TempID empty jumps to label.
        /// It returns the static TempID list itself, not a copy.
        /// </summary>
        private static ArrayList Ordinary_Search_New(Rawy InputData)
        {
            ArrayList AReturn = new ArrayList();//نأتي به في النهاية
            ArrayList Store = new ArrayList();
            Rawy InputRawy = new Rawy();
            string[] Temp, TempNasab;
            int i = 0;
            // bAnding starts true; AndingIDs sets it false, and clears TempID, when an
            // intersection comes out empty.
            bAnding = true;
            char[] Sep = { ',', '،' };
            Index.Clear();
            TempID.Clear();
            string Name = InputData.Name;
            string Nasab = InputData.Nasab;
            string Wasf = InputData.Wasf;
            string Konia = InputData.Konia;
            string Lakab = InputData.Lakab;
            string San3a = InputData.San3a;
            int RotbaNo = InputData.RotbaNo;
            string Tabaka = InputData.Tabaka;
            string BaladWafa = InputData.BaladWafa;
            string Mazhab = InputData.Mazhab;
            string BaladEkama = InputData.BaladEkama;
            string YearOfDeath = InputData.YearOfDeath;
            string WasfRotba = InputData.WasfRotba;
            string Mawaally = InputData.Mawaally;
            string Age = InputData.Age;
            string Karaba = InputData.Karaba;

            if (Name != null && Name != "" && bAnding)
            {
                Name = Name.Trim();
                // Each comma part of the name is first searched whole by SearchName_Exact, and the
                // hits of all parts are ORed together; only when this pass leaves Index empty does
                // the loop below cut name chains with SearchName.
                TempNasab = Name.Split(Sep);
                for (i = 0; i < TempNasab.Length; i++)
                {
                    TempNasab[i] = CleanString(TempNasab[i].Trim());
                    if (TempNasab[i].Trim() != "")
                    {
                        Temp = TempNasab[i].Split(new char[] { ' ' });
                        SearchName_Exact(Temp);
                    }
                }
                if (Index.Count == 0)
                {
                    for (i = 0; i < TempNasab.Length; i++)
                    {
                        TempNasab[i] = CleanString(TempNasab[i].Trim());
                        if (TempNasab[i].Trim() != "")
                        {
                            Temp = TempNasab[i].Split(new char[] { ' ' });
                            SearchName(Temp);
                        }
                    }
                }
                // Is_Array_Empty tests TempID; because AndingIDs empties TempID whenever it clears
                // bAnding, this check also stops the search after a failed intersection.
                if (Is_Array_Empty)
                    goto label;
            }

            ///////////////////////////////////////////////////////////////////////////////////
            if (Nasab != null && Nasab != "" && bAnding)
            {
                i = 0;
                TempNasab = Nasab.Split(Sep);
                // The loop stops at the first blank part, so in "a،،b" the part "b" is never
                // searched.
                while (i < TempNasab.Length && TempNasab[i].Trim() != "")
                {
                    TempNasab[i] = CleanString(TempNasab[i].Trim());
                    SearchNasab(TempNasab[i].Trim());
                    i++;
                }
                if (Is_Array_Empty)
                    goto label;

            }
            ///////////////////////////////////////////////////////////////////////////////////

            if (Konia != "" && Konia != null && bAnding)
            {
                i = 0;
                TempNasab = Konia.Split(Sep);
                while (i < TempNasab.Length && TempNasab[i].Trim() != "")
                {
                    TempNasab[i] = CleanString(TempNasab[i].Trim());
                    SearchKoniah(TempNasab[i].Trim());
                    i++;
                }
                if (Is_Array_Empty)
                    goto label;

            }


            if (Lakab != "" && Lakab != null && bAnding)
            {
                i = 0;
                TempNasab = Lakab.Split(Sep);
                while (i < TempNasab.Length && TempNasab[i].Trim() != "")
                {
                    TempNasab[i] = CleanString(TempNasab[i].Trim());
                    SearchLakab(TempNasab[i]);
                    i++;
                }
                if (Is_Array_Empty)
                    goto label;
            }


            if (Wasf != "" && Wasf != null && bAnding)
            {
                i = 0;
                TempNasab = Wasf.Split(Sep);
                while (i < TempNasab.Length && TempNasab[i].Trim() != "")
                {
                    TempNasab[i] = CleanString(TempNasab[i].Trim());
                    SearchWasf(TempNasab[i]);
                    i++;
                }
                if (Is_Array_Empty)
                    goto label;
            }


            if (San3a != "" && San3a != null && bAnding)
            {
                i = 0;
                TempNasab = San3a.Split(Sep);
                while (i < TempNasab.Length && TempNasab[i].Trim() != "")
                {
                    TempNasab[i] = CleanString(TempNasab[i].Trim());
                    SearchSan3a(TempNasab[i]);
                    i++;
                }
                if (Is_Array_Empty)
                    goto label;
            }


            // A RotbaNo of 0 means no filter; any other value is looked up as its decimal text in
            // the F011 files.
            if (RotbaNo > 0)
            {
                SearchRotbaNo(RotbaNo.ToString());
                if (Is_Array_Empty)
                    goto label;
            }

            if (Tabaka != "" && Tabaka != null)
            {
                SearchTabaka(Tabaka);
                if (Is_Array_Empty)
                    goto label;
            }

            if (Age != "" && Age != null)
            {
                SearchAge(Age);
                if (Is_Array_Empty)
                    goto label;
            }

            if (Karaba != "" && Karaba != null)
            {
                // Karaba is cleaned inside the call, while the fields below are cleaned into their
                // variables first; either way the lookup sees CleanString output.
                SearchKaraba(CleanString(Karaba));
                if (Is_Array_Empty)
                    goto label;
            }

            if (BaladWafa != "" && BaladWafa != null)
            {
                BaladWafa = CleanString(BaladWafa.Trim());
                SearchBaladWafa(BaladWafa);
                if (Is_Array_Empty)
                    goto label;
            }

            
            if (BaladEkama != "" && BaladEkama != null)
            {
                BaladEkama = CleanString(BaladEkama.Trim());
                SearchBaladEkama(BaladEkama);
                if (Is_Array_Empty)
                    goto label;
            }


            if (Mazhab != "" && Mazhab != null)
            {
                Mazhab = CleanString(Mazhab.Trim());
                SearchMazhab(Mazhab);
                if (Is_Array_Empty)
                    goto label;
            }


            if (YearOfDeath != "" && YearOfDeath != null)
            {
                YearOfDeath = CleanString(YearOfDeath.Trim());
                SearchYearOfDeath(YearOfDeath);
                if (Is_Array_Empty)
                    goto label;
            }

            if (Mawaally != "" && Mawaally != null)
            {
                Mawaally = CleanString(Mawaally.Trim());
                // A bare "مولي" is skipped; any longer value goes to SearchMawaally.
                if (Mawaally.TrimStart(new char[] { ' ' }).Trim() != "مولي")
                    SearchMawaally(Mawaally);
            }

        // Index holds only the hits of the last lookup that ran, so a last field with no match
        // empties the result even though it left TempID unchanged; a failed intersection empties
        // it too.
        label:
            if (Index.Count == 0 || !bAnding)
                TempID.Clear();

            return TempID;
        }//search New

        /// <summary>
        /// For each value that occurs in several fields (Repeated_Tokens entries "value#codes"),
        /// SearchV2 runs once per field code with only that field set, and the hits are ORed; these
        /// per-value unions are then intersected. Finally the single-field values in ModifiedData
        /// are searched together and intersected as well. Example: "ابو بكر#16" finds {4,7} as
        /// Konia and {7,9} as Name, giving {4,7,9}; a ModifiedData result {7,20} narrows that to
        /// {7}.
        /// </summary>
        private static ArrayList Advanced_Search_New(Rawy ModifiedData)
        {
            ArrayList ReturnedArray = new ArrayList();
            string[] Pairs;
            string Token_Value = "";//خسمر التكرار
            string Column_Code = "";
            Rawy InputRawy;
            ArrayList ResultedArray = new ArrayList();
            ArrayList TArray = new ArrayList();
            ArrayList OredArray = new ArrayList();
            bool First_Time = true;

            for (int i = 0; i < Repeated_Tokens.Count; i++)
            {
                string check = Repeated_Tokens[i].ToString();
                Pairs = check.Split(new char[] { '#' });
                Token_Value = Pairs[0];
                Column_Code = Pairs[1];
                // Each token has its own union, which is then intersected with the others.
                OredArray.Clear();

                // Codes are digits for fields: 1 Konia, 2 Lakab, 3 Nasab, 4 San3a, 5 Wasf, 6 Name,
                // 7 Mawaally, as built by Get_Repeated_Tokens.
                for (int j = 0; j < Column_Code.Length; j++)
                {
                    InputRawy = new Rawy();
                    switch (Column_Code[j])
                    {
                        case '1':
                            InputRawy.Konia = Token_Value;
                            break;
                        case '2':
                            InputRawy.Lakab = Token_Value;
                            break;
                        case '3':
                            InputRawy.Nasab = Token_Value;
                            break;
                        case '4':
                            InputRawy.San3a = Token_Value;
                            break;
                        case '5':
                            InputRawy.Wasf = Token_Value;
                            break;
                        case '6':
                            InputRawy.Name = Token_Value;
                            break;
                        case '7':
                            InputRawy.Mawaally = Token_Value;
                            break;
                    }
                    // SearchV2 resets Index, TempID and bAnding, so each field is searched from
                    // scratch and its result is read from TempID right away.
                    SearchV2(InputRawy);
                    // A copy, because Oring2Arrays may hand back OredArray itself, cleared just
                    // below.
                    TArray = new ArrayList(Oring2Arrays(TempID, OredArray));
                    OredArray.Clear();
                    OredArray.AddRange(TArray);
                }

                // The first value's union seeds the result; Anding2Arrays then gives an empty list
                // if any later union is empty.
                if (First_Time)
                {
                    ResultedArray = TArray;
                    First_Time = false;
                }
                else
                    ResultedArray = Anding2Arrays(ResultedArray, TArray);
            }

            // SearchV2 returns true only when ModifiedData had at least one field to search; with
            // none, the token result stands as it is.
            if (SearchV2(ModifiedData))
            {
                ResultedArray = Anding2Arrays(ResultedArray, TempID);

                // After the combined search, an empty last-step Index or a failed intersection
                // empties the result, as at the label in Ordinary_Search_New.
                if (Index.Count == 0 || !bAnding)
                    ResultedArray.Clear();
            }

            return ResultedArray;
        }//SearchQuery2

        /// <summary>
        /// Runs the same steps as Ordinary_Search_New without Age and Karaba, and with SearchName
        /// alone for the name; the surviving IDs are then read as full records with RetrieveRawy.
        /// </summary>
        private static ArrayList Ordinary_Search(Rawy InputData)
        {
            ArrayList AReturn = new ArrayList();//نأتي به في النهاية

          ArrayList Store = new ArrayList();
            Rawy InputRawy = new Rawy();
            string[] Temp, TempNasab;

           
            int i = 0;
            int id = 0;

            bAnding = true;

            char[] Sep = { ',', '،' };
            
            

            Index.Clear();
            TempID.Clear();


            string Name = InputData.Name;
            string Nasab = InputData.Nasab;
            string Wasf = InputData.Wasf;
            string Konia = InputData.Konia;
            string Lakab = InputData.Lakab;
            string San3a = InputData.San3a;
            int RotbaNo = InputData.RotbaNo;
            string Tabaka = InputData.Tabaka;
            string BaladWafa = InputData.BaladWafa;
            string Mazhab = InputData.Mazhab;
            string BaladEkama = InputData.BaladEkama;
            string YearOfDeath = InputData.YearOfDeath;
            string WasfRotba = InputData.WasfRotba;
            string Mawaally = InputData.Mawaally;

            if (Name != null && Name != "" && bAnding)
            {
                Name = Name.Trim();
                TempNasab = Name.Split(Sep);
                for (i=0;i<TempNasab.Length;i++)
                {
                    TempNasab[i] = CleanString(TempNasab[i].Trim());
                    if (TempNasab[i].Trim() != "")
                    {
                        Temp = TempNasab[i].Split(new char[] { ' ' });
                        SearchName(Temp);
                    }
                }
                if (Is_Array_Empty)
                    goto label;
            }

            ///////////////////////////////////////////////////////////////////////////////////
            if (Nasab != null && Nasab != "" && bAnding)
            {
                i = 0;
                TempNasab= Nasab.Split(Sep);
                while (i < TempNasab.Length && TempNasab[i].Trim() != "")
                {
                    TempNasab[i] = CleanString(TempNasab[i].Trim());
                    SearchNasab(TempNasab[i].Trim());
                    i++;
                }
                if (Is_Array_Empty)
                    goto label;

            }
            ///////////////////////////////////////////////////////////////////////////////////

            if (Konia != "" && Konia != null && bAnding)
            {
                i = 0;
                TempNasab = Konia.Split(Sep);
                while (i < TempNasab.Length && TempNasab[i].Trim() != "")
                    {
                        TempNasab[i] = CleanString(TempNasab[i].Trim()); 
                        SearchKoniah(TempNasab[i].Trim());
                        i++;
                    }
                if (Is_Array_Empty)
                    goto label;
            
            }

            
            if (Lakab != "" && Lakab != null && bAnding)
            {
                i = 0;
                TempNasab = Lakab.Split(Sep);
                while (i < TempNasab.Length && TempNasab[i].Trim() != "")
                {
                    TempNasab[i] = CleanString(TempNasab[i].Trim());
                    SearchLakab(TempNasab[i]);
                    i++;
                }
                if (Is_Array_Empty)
                    goto label;
            }


            if (Wasf != "" && Wasf != null && bAnding)
            {
                i = 0;
                TempNasab = Wasf.Split(Sep);
                while (i < TempNasab.Length && TempNasab[i].Trim() != "")
                {
                    TempNasab[i] = CleanString(TempNasab[i].Trim());
                    SearchWasf(TempNasab[i]);
                    i++;
                }
                if (Is_Array_Empty)
                    goto label;
            }

            
            if (San3a != "" && San3a != null && bAnding)
            {
                i = 0;
                TempNasab = San3a.Split(Sep);
                while (i < TempNasab.Length && TempNasab[i].Trim() != "")
                {
                    TempNasab[i] = CleanString(TempNasab[i].Trim());
                    SearchSan3a(TempNasab[i]);
                    i++;
                }
                if (Is_Array_Empty)
                    goto label;
            }


            if (RotbaNo > 0)
            {
                SearchRotbaNo(RotbaNo.ToString());
                if (Is_Array_Empty)
                    goto label;
            }

            if (Tabaka != "" && Tabaka != null)
            {
                SearchTabaka(Tabaka);
                if (Is_Array_Empty)
                    goto label;
            }

            if (BaladWafa != "" && BaladWafa != null)
            {
                BaladWafa = CleanString(BaladWafa.Trim());
                SearchBaladWafa(BaladWafa);
                if (Is_Array_Empty)
                    goto label;
            }


            if (BaladEkama != "" && BaladEkama != null)
            {
                BaladEkama = CleanString(BaladEkama.Trim());
                SearchBaladEkama(BaladEkama);
                if (Is_Array_Empty)
                    goto label;
            }


            if (Mazhab != "" && Mazhab != null)
            {
                Mazhab = CleanString(Mazhab.Trim());
                SearchMazhab(Mazhab);
                if (Is_Array_Empty)
                    goto label;
            }


            if (YearOfDeath != "" && YearOfDeath != null)
            {
                YearOfDeath = CleanString(YearOfDeath.Trim());
                SearchYearOfDeath(YearOfDeath);
                if (Is_Array_Empty)
                    goto label;
            }

            
            if (Mawaally != "" && Mawaally != null)
            {
                Mawaally = CleanString(Mawaally.Trim());
                // Mawaally is searched only when it has more than one word, e.g. "مولي بنو هاشم",
                // never as bare "مولي".
                if (Mawaally.IndexOf(' ') >= 0)
                    SearchMawaally(Mawaally);
            }

             // Same final check as in Ordinary_Search_New: the hits of the last lookup decide
             // whether TempID is kept.
             label:
            if (Index.Count == 0 || !bAnding)
                TempID.Clear();
            else
            {
                // TempID holds boxed ints, so the (int) cast unboxes; each ID costs one position
                // search and one decryption in RetrieveRawy.
                for (i = 0; i < TempID.Count; i++)
                {
                    InputRawy = new Rawy();
                    id = (int)TempID[i];
                    InputRawy = RetrieveRawy(id.ToString());
                    AReturn.Add(InputRawy);
                }
            }

            return AReturn;

        }//Ordinary Search

        #endregion

        /// <summary>
        /// Extract all information for the given raw text
        /// </summary>
        /// <param name="text">Raw text Ex. الليث بن سعد </param>
        /// <returns>Rawy standard data object, within fields if there is no data the field is "" </returns>
        public static Rawy Analyzing(string text)
        {
            // The static result fields are reset first because WriteInVars and ReturnOriginal
            // append to them and would otherwise carry over the previous text.
            cleanStr = "";
            tempStr = "";
            m_name = "";
            m_nasab = "";
            m_lakab = "";
            m_wasf = "";
            m_konia = "";
            m_san3a = "";
            m_shohra = "";
            m_badeel = "";
            m_mawaally = "";

            ind_name = "";
            ind_nasab = "";
            ind_lakab = "";
            ind_wasf = "";
            ind_konia = "";
            ind_san3a = "";
            ind_mawaally = "";

            string[] array1;
            string analyzedStr = "";
            char[] Sep = { ',', '،' };
            Rawy AReturn;



            NoOfWordsOriginal = 0;
            NoOfWordsAnalyzed = 0;
            AReturn = new Rawy();

            originalStr = text.Trim();//original string which should be written after the end
            // originalStr keeps the user's letter forms for display; text, its CleanString form,
            // is what gets split and looked up.
            originalStr = CleanOriginalStr(originalStr);

            text = CleanString(originalStr.Trim());

            cleanStr = text;
            // sTemp is copied now because the CleanString calls in the loop below overwrite it.
            tempStr = sTemp;

            // A marker word such as "هو" or "كنيته" (a #sN word of sTemp) becomes a separator in
            // the cleaned text, where one beside a comma or at either end disappears. originalStr
            // is cut the same way, so that the word positions of the two texts stay aligned.
            string[] OrgWords = originalStr.Split(' ');
            string[] MarkWords = sTemp.Split(' ');
            for (int i = 0; i < OrgWords.Length && i < MarkWords.Length; i++)
                if (MarkWords[i].StartsWith("#s")) OrgWords[i] = "،";
            originalStr = String.Join(" ", OrgWords);
            while (originalStr.IndexOf("، ،") >= 0)
                originalStr = originalStr.Replace("، ،", "،");
            originalStr = originalStr.Trim(new char[] { '،', ' ' });

            // FindStates fills cat with one state per comma fragment: the number of the #s tag
            // that opens the fragment, or 0. Example: "محمد #s1 ابو بكر" gives cat {0, 1}, so the
            // second fragment may be filed only as Konia or Mawaally.
            FindStates(tempStr); 

            if (text != "")
            {
                // The text is split at the same commas that FindStates counted, so array1[i] and
                // cat[i] describe the same fragment.
                array1 = text.Split(Sep);
                if (array1.Length > 0)
                {
                    int counter = 0;// العام المستخدم في الدوران أو اللوب
                    counter = 0;
                    int TotalNoWrds = 0;// عدد الكلمات في الجملة قبل الفحص
                    int TotalNowrdsAnalyzed = 0;// عدد الكلمات في الجملة بعد الفحص

                    
                    #region analyzing
                    // At the start of each fragment the committed ind_* lists are copied into the
                    // working *Index lists; FindCategory writes only to the working lists, so a
                    // first pass can be discarded by copying again.
                    for (; counter < array1.Length; counter++)
                    {
                        //حفظ اسم الاندكس الحالي 

                        nameIndex = ind_name;
                        nasabIndex = ind_nasab;
                        wasfIndex = ind_wasf;
                        san3aIndex = ind_san3a;
                        koniaIndex = ind_konia;
                        lakabIndex = ind_lakab;
                        mawaallyIndex = ind_mawaally;


                        // NotModaf true selects FindCategory's natural-state rules; the retry
                        // below runs with it set to false.
                        NotModaf = true; //الجملة حالتها الطبيعية غير مركبة
                        NoOfWordsAnalyzed = 0;
                        // The fragment is cleaned on its own so that the "ال" of its first word is
                        // also removed.
                        analyzedStr = CleanString(array1[counter].Trim());
                        iState = cat[counter];// حالة نوع الجملة سواء كان اسم أو نسب أو ...

                        // The words are counted before analysis; FindCategory adds the words it
                        // classifies to NoOfWordsAnalyzed for comparison.
                        TotalNoWrds = analyzedStr.Split(new char[] { ' ' }).Length;
                        NoOfWordsOriginal = TotalNoWrds;


                        FindCategory(analyzedStr.Split(new char[] { ' ' }));

                        TotalNowrdsAnalyzed = NoOfWordsAnalyzed;

                        // If some words stayed unclassified, the fragment is redone from the saved
                        // lists with NotModaf false, which tries ExtractRest and lookup type 9
                        // first. Example: a 3-word fragment of which only 2 words were classified
                        // is analysed again.
                        if (TotalNoWrds != TotalNowrdsAnalyzed) // الجملة مركبة بطريقة الإضافة
                        {
                            NotModaf = false;
                            nameIndex = ind_name;
                            nasabIndex = ind_nasab;
                            wasfIndex = ind_wasf;
                            san3aIndex = ind_san3a;
                            koniaIndex = ind_konia;
                            lakabIndex = ind_lakab;
                            mawaallyIndex = ind_mawaally;
                            FindCategory(analyzedStr.Split(new char[] { ' ' }));
                        }

                        // Whichever pass ran last is committed for the next fragment and for
                        // ReturnOriginal.
                        ind_name = nameIndex;
                        ind_nasab = nasabIndex;
                        ind_lakab = lakabIndex;
                        ind_konia = koniaIndex;
                        ind_san3a = san3aIndex;
                        ind_wasf = wasfIndex;
                        ind_mawaally = mawaallyIndex;

                    }//for
                    // ReturnOriginal turns the committed word positions into words of originalStr,
                    // building the m_* strings copied below.
                    ReturnOriginal();
                    AReturn.Badeel = m_badeel.Trim();
                    AReturn.Konia = m_konia.Trim();
                    AReturn.Lakab = m_lakab.Trim();
                    AReturn.Name = m_name.Trim();
                    AReturn.Nasab = m_nasab.Trim();
                    AReturn.San3a = m_san3a.Trim();
                    AReturn.Shohra = m_shohra.Trim();
                    AReturn.Wasf = m_wasf.Trim();
                    // Mawaally is set only when it has more than one word, so a bare "مولي" is
                    // dropped.
                    if (m_mawaally.Trim().IndexOf(' ') >= 0)
                        AReturn.Mawaally = m_mawaally.Trim();
                    #endregion
                }//if
            }//if
            return AReturn;
        }//Analysising

        /// <summary>
        /// Classifies the words of one fragment from the front: the first word picks a rule, the
        /// rule extracts a word run, a lookup in the R5 files returns the run's category codes,
        /// WriteInVars files the run's word positions, and the method then calls itself on the
        /// remaining words. startIndex is the number of words consumed; 0 ends the recursion.
        /// </summary>
        private static void FindCategory(string[] words)
        {
            string Internal_Res = "";
            string extractedWords = "";
            int startIndex = 0;
            string CompareResult = "";

            if (words.Length > 0)
            {
                // The leading "ال" is removed so the first word compares with the plain forms
                // tested below; SubStringToIndices removes it from cleanStr as well so the
                // positions still match.
                if (words[0].StartsWith("ال"))
                    words[0] = words[0].Substring(2);

                #region internal state
                // A run starting with "ابو" or "ام" is taken by ExtractName and looked up as type
                // 3 (F113.enc).
                if (words[0] == "ابو" || words[0] == "ام" || words[0] == "أبو" || words[0] == "أم")//internal state /// حالة داخلية البداية كنية... ولا يمكن تطبيقها على شئ سواها
                {
                    extractedWords = ExtractName(words, ref startIndex);
                    Internal_Res = AnalysisCompareTernary(extractedWords, 3);
                }
                else if (words[0] == "بن" || 
                    words[0] == "ابن"|| 
                    words[0] == "أبنة"||
                    words[0] == "إبنة"||
                    words[0] == "إبن" || 
                    words[0] == "أبن" ||
                    words[0] == "ابنه" ||
                    words[0] == "بنت"  || 
                    words[0] == "اخو" || 
                    words[0] == "اخت" ||
                    words[0]=="أخت" ||
                    words[0]=="أخو"
                    
                    )//internal state
                {
                    // A run starting with "بن", "بنت", "اخو", "اخت" or their variants is taken by
                    // ExtractName and looked up as type 4 (F112.enc).
                    extractedWords = ExtractName(words, ref startIndex);
                    Internal_Res = AnalysisCompareTernary(extractedWords, 4);
                }
                else if (words[0] == "مولي" || words[0] == "مولاه" ||
                    words[0] == "مولاة" || words[0]=="مولى")//internal state
                {
                    // A run starting with a mawla word is looked up as type 10 (F114.enc); each
                    // following word that starts with "ال" is then added while its form without
                    // "ال", looked up as type 1 (F117.enc), has a 3 among its codes.
                    extractedWords = ExtractName(words, ref startIndex).Trim();
                    Internal_Res = AnalysisCompareTernary(extractedWords, 10);
                    int i = startIndex;
                    string TA = "";
                    string TA2 = "";
                    while (i < words.Length && words[i].StartsWith("ال"))
                    {
                        TA = words[i].Substring(2);
                        TA2 = AnalysisCompareTernary(TA, 1);
                        if (TA2.IndexOf("3") >= 0)
                        {
                            extractedWords = extractedWords + ' ' + words[i];
                            i++;
                        }
                        else
                            break;
                    }
                    // startIndex moves past the added words so the recursion skips them too.
                    startIndex = i;
                }//internal state

                #endregion internal state

                #region حالة داخلية

                else if (words[0].Trim().EndsWith("ي") || words[0].Trim().EndsWith("يه"))
                    if (words.Length >1)
                    if ( words[1] == "بن" || 
                        words[1] == "إبن"||
                        words[1] == "أبن"||
                        words[1] == "ابنه" ||
                        words[1] == "إبنة" ||
                        words[1] == "إبنه" ||
                        words[1] == "بنت" ||
                        words[1] == "اخو" || words[1] == "أخو" ||
                        words[1] == "أخت" ||words[1] == "اخت")
                    {
                        // A word ending in "ي" or "يه" followed by a linking word starts a name
                        // chain that is looked up as type 1 (F117.enc).
                        extractedWords = ExtractName(words, ref startIndex);
                        Internal_Res = AnalysisCompareTernary(extractedWords, 1);
                    }
                    else
                    {
                        // Followed by another kind of word, it is looked up alone, one word is
                        // consumed, and iState becomes 0 for the rest of the fragment.
                        extractedWords = words[0];
                        Internal_Res = AnalysisCompareTernary(extractedWords, 1);
                        startIndex = 1;
                        iState = 0;
                    }
                    else
                    {
                       // As the fragment's only word it is also looked up alone, but iState keeps
                       // its value.
                       extractedWords= words[0] ;
                       Internal_Res = AnalysisCompareTernary(extractedWords, 1);
                       startIndex = 1;
                    }

                #endregion ...

                #region الحالة الطبيعية
                else if (NotModaf) //natural state
                {
                    // Natural state with iState 0: if the second word starts with "ال" and the
                    // first is not "عبد" or "عبيد", ExtractRest takes the run and it is looked up
                    // as type 9 (F115.enc), e.g. ["سعد","الانصاري"] gives "سعد الانصاري";
                    // otherwise ExtractName takes a name chain, looked up as type 8 (F116.enc).
                    if (iState == 0) //not important .. it is a string and can be exploited as mustakhras,shohra,baldeel
                        if (words.Length > 1 && words[1].StartsWith("ال") && words[0] != "عبد" && words[0] != "عبيد" )//الحد الأول للاسم والنسب وما بعدها بسسب احتوائه كلمة ال
                        {
                            extractedWords = ExtractRest(words, ref startIndex);
                            Internal_Res = AnalysisCompareTernary(extractedWords, 9);
                        }
                        else // الاسم
                        {
                            extractedWords = ExtractName(words, ref startIndex); 
                            Internal_Res = AnalysisCompareTernary(extractedWords, 8);
                        }
                    else if (iState == 6) //الحد الأول للاسم وهذا الوضع في حال تجميعة
                    {
                        // A fragment tagged #s6 is read as a name chain and looked up as type 8.
                        extractedWords = ExtractName(words, ref startIndex);
                        Internal_Res = AnalysisCompareTernary(extractedWords, 8);
                    }
                    // With no category found, the same run is tried as type 9 and one word is
                    // consumed. When iState is neither 0 nor 6, nothing was extracted, the lookup
                    // of "" returns null, nothing is filed and one word is skipped; the word count
                    // then falls short and Analyzing redoes the fragment in the branch below.
                    if (Internal_Res == "") //في حالة فشل الحالتان السابقتان ولم يتم التقسيم سيتم انطباق قاعدة اسم كامل من كلمة واحدة
                    {
                        Internal_Res = AnalysisCompareTernary(extractedWords, 9);
                        startIndex = 1;
                    }
                }//natural state
                #endregion  natural state

                #region نسبة
                else if (!NotModaf)
                {
                    // In the retry pass a #s6 fragment is still read as a name chain; other states
                    // try ExtractRest as type 9 first.
                    if (iState == 6) //الحد الأول للاسم وهذا الوضع في حال تجميعة
                    {
                        extractedWords = ExtractName(words, ref startIndex);
                        Internal_Res = AnalysisCompareTernary(extractedWords, 8);
                    }
                    else // الاسم
                    {
                        extractedWords = ExtractRest(words, ref startIndex);
                        Internal_Res = AnalysisCompareTernary(extractedWords, 9);

                        if (Internal_Res == "") //في حالة فشل الحالتان السابقتان ولم يتم التقسيم سيتم انطباق قاعدة اسم كامل من كلمة واحدة
                        {
                            Internal_Res = AnalysisCompareTernary(extractedWords, 9);
                            startIndex = 1;
                        }
                    }
                    // When type 9 finds nothing, the words are tried as a name chain of type 8.
                    if (Internal_Res == "")
                    {
                        extractedWords = ExtractName(words, ref startIndex);
                        Internal_Res = AnalysisCompareTernary(extractedWords, 8);
                    }
                }//modaf state
#endregion  modaf state


                #region write result
                // Only a lookup hit is recorded: the run is mapped to word positions in cleanStr,
                // filed under each of its codes, and its consumed words count as analysed.
                if (Internal_Res != null && Internal_Res != "")
                {
                    CompareResult = SubStringToIndices(extractedWords.Trim());
                    WriteInVars(CompareResult.Trim(), Internal_Res);
                    NoOfWordsAnalyzed += startIndex;
                }//Write in vars
                #endregion

                #region recursion
                // The consumed words are dropped and the rest classified by the recursive call;
                // ArrangeArray also stops at an empty word, which ends the recursion early.
                if (startIndex > 0)
                {
                    words = ArrangeArray(words, startIndex);
                    FindCategory(words);
                }//recurrsion
                #endregion

            }//if
        }//find category

        /// <summary>
        /// This function is used to extract the natural state words as much as it can
        /// Actually LARGEST POSSIBLE NAME
        /// </summary>
        /// <param name="words"> Array of words that have to be analyzed </param>
        /// <param name="k"> how much words have been taken out from the array </param>
        /// <returns></returns>
        private static string ExtractName(string[] words, ref int k)
        {
            string extractedWord = "";
            int i = 0;
            // WordSplitted true means the next word may join the run; it starts true, so the first
            // word is taken whatever it is.
            bool WordSplitted = true;
            bool LoopState = true;
            bool Mawlena = false;
            k = 0;

            // Trace ["محمد","بن","علي","الهاشمي"]: "محمد" is taken and clears WordSplitted, "بن"
            // is a linking word and sets it again, "علي" is taken and clears it, and "الهاشمي"
            // ends the loop; the result is "محمد بن علي" with k = 3.
            for (; i < words.Length && LoopState != false; i++)
            {
                if (words[i] == "بن" || words[i] == "ابنه" || words[i] == "بنت" || words[i] == "اخو" || words[i] == "اخت" || words[i] == "جد"
                    || words[i] == "جده" || words[i] == "ست" || words[i] == "بنو" || words[i]=="خال" || words[i]=="خاله" || words[i]=="والد"
                    || words[i]=="والده")
                {
                    WordSplitted = true;
                    extractedWord = extractedWord + words[i] + ' ';
                    k++;
                }
                else
                {
                    // A leading "مولي" or "مولاه" is taken and sets Mawlena, which lets a
                    // following "ابو" or "ام", or a linked word, continue the chain.
                    if (i == 0)
                        if (words[i] == "مولي" || words[i] == "مولاه")
                        {
                            Mawlena = true;
                            WordSplitted = true;
                            extractedWord = extractedWord + words[i] + ' ';
                            k++;
                            continue; //هنا في حالة مولى نبدأ من الكلمة التالية عند ايجاد بن أو غيرة
                        }
                    // A later "ابو" or "ام" stays in the chain only after a linking word or right
                    // after another "ابو"; in the second case it joins and the word after it
                    // decides whether the walk goes on.
                    if (words[i] == "ابو" || words[i] == "ام")
                    {
                        if (i == 0 || Mawlena)
                        {
                            WordSplitted = true;
                            extractedWord = extractedWord + words[i] + ' ';
                            Mawlena = false;
                            k++;
                        }
                        else if (i > 0)
                        {
                            if (words[i - 1] == "بن" || words[i - 1] == "ابنه" || words[i - 1] == "بنت" ||
                                words[i - 1] == "اخو" || words[i - 1] == "اخت" || words[i - 1] == "جد" || words[i - 1] == "بنو" ||
                                words[i - 1] == "جده" || words[i - 1] == "خال" || words[i - 1] == "خاله" || words[i - 1] == "والد" || words[i - 1] == "والده")
                            {
                                WordSplitted = true;
                                extractedWord = extractedWord + words[i] + ' ';
                                k++;
                            }
                            else if (words[i - 1] == "ابو")
                            {
                                WordSplitted = false;
                                if (words.Length == i + 1)
                                    LoopState = false;
                                else if (words[i + 1] == "بن" || words[i + 1] == "ابنه" || words[i + 1] == "بنت" ||
                                    words[i + 1] == "اخو" || words[i + 1] == "اخت" || words[i + 1] == "جد" || words[i + 1] == "جده" || words[i + 1] == "ست"
                                    || words[i + 1] == "بنو")
                                    WordSplitted = true;
                                else
                                    LoopState = false;
                                extractedWord = extractedWord + words[i] + ' ';
                                k++;
                            }
                            else
                            {
                                LoopState = false;
                                WordSplitted = false;
                            }
                        }
                    }
                    else if (words[i] == "ذو" || words[i] == "اخو" || words[i] == "اخت" || words[i] == "عبد" ||
                        words[i] == "عبيد" || words[i] == "عائذ" || words[i] == "امراه"
                        || words[i] == "امه" || words[i]=="عم" || words[i]=="عيذ")
                        if (i == 0 || WordSplitted || words[i - 1] == "بن" || words[i - 1] == "ابنه" || words[i - 1] == "بنت" ||
                        words[i - 1] == "اخو" || words[i - 1] == "بنو")
                        {
                            // "عبيد" and "عائذ" let the next word join only if it is "الله"; "ذو",
                            // "عبد" and the other words of this group always let it join.
                            if (words[i] == "عبيد" || words[i] == "عائذ" || words[i] == "رسول")
                            {
                                if (i + 1 < words.Length)
                                    if (words[i + 1] == "الله")
                                        WordSplitted = true;
                                    else
                                        WordSplitted = false;
                            }
                            else
                                WordSplitted = true;
                            extractedWord = extractedWord + words[i] + ' ';
                            k++;
                        }
                        else
                            LoopState = false;
                    else
                        if (WordSplitted)
                        {
                            // A plain word joins only if the previous word allowed it, and it lets
                            // the next word join only in the "ست" and mawla cases when a linking
                            // word follows.
                            WordSplitted = false;
                            if (i > 0 && words[i - 1] == "ست" && i + 1 < words.Length || Mawlena)
                                if (i + 1 < words.Length)
                                {
                                    if (words[i + 1] == "بن" || words[i + 1] == "بنو" || words[i + 1] == "ابنه" || words[i + 1] == "بنت" ||
                                        words[i + 1] == "اخو" || words[i + 1] == "اخت" || words[i + 1] == "جد" || words[i + 1] == "جده" || words[i + 1] == "ست")
                                        WordSplitted = true;
                                    else
                                        if (Mawlena && words[i] == "ال" && i + 1 <words.Length )
                                                WordSplitted = true;
                                    Mawlena = false;
                                }
                            extractedWord = extractedWord + words[i] + ' ';//احتواء بعد الابو
                            k++;
                            string cm =' '+ extractedWord.Trim()+' ';
                            // After "ابو بكر", a following "الصديق" or "صديق" may join, so
                            // ["ابو","بكر","الصديق"] gives all three words with k = 3.
                            if (cm.EndsWith(" ابو بكر ") && i + 1 < words.Length)
                                if ( words[i+1]=="الصديق" ||  words[i+1]=="صديق")
                                    WordSplitted = true;
                        }
                        else
                            LoopState = false;
                }
            }
            extractedWord = extractedWord.Trim();
            // A chain that ends in a linking word drops it from the text, but k still counts it:
            // ["محمد","بن"] gives "محمد" with k = 2.
            if (extractedWord.EndsWith(" بن") || extractedWord.EndsWith(" ابنه") ||
                extractedWord.EndsWith(" بنو") || extractedWord.EndsWith(" بنت") ||
                 extractedWord.EndsWith(" اخو") || extractedWord.EndsWith(" اخت") ||
                extractedWord.EndsWith(" جد") || extractedWord.EndsWith(" جده") ||
                extractedWord.EndsWith(" ست")
                    )
                extractedWord = extractedWord.Substring(0, extractedWord.LastIndexOf(' '));

            return extractedWord.Trim();
        }//extractName

        /// <summary>
        /// هذه الدالة تقوم باستخراج كلمتين متتاليتين من أول الجملة
        /// واستخراج أول كلمتين متتاليتين تبدأان بحالة تعريف
        /// حيث أنها تقوم بالتوقف عند أول كلمتين تتبعهاما علامة التعريف
        /// </summary>
        /// <param name="words"></param>
        /// <param name="k"></param>
        /// <returns></returns>
        private static string ExtractRest(string[] words, ref int k)
        {
            string extractedWords = "";
            int i = 0;
            bool First_Time = true;
            bool LoopState = true;
            k = 0;
            // Takes words until one of them ends the run: a word starting with "ال", a word
            // followed by neither an "ال" word nor "بن" or "بنت", or the last word; the word that
            // ends the run is included. Title words such as "ذو", "صاحب" or "امام" at the start,
            // and "ابو", "ام", "بن" or "سيف" anywhere, are taken without ending the run. Example:
            // ["سعد","الانصاري","المدني"] gives "سعد الانصاري" with k = 2.
            for (; i < words.Length && LoopState != false; i++)
            {
                if (i == 0 && (words[i] == "ذات" || words[i] == "ذو" || words[i] == "سيد" || words[i] == "صاحب" || words[i] == "عامل" || words[i] == "قاضي"
                    || words[i] == "كاتب" || words[i] == "مؤذن" || words[i] == "مولي"||words[i]=="مولاه"
                    || words[i] == "امام" || words[i] == "امير" || words[i] == "حاجب" || words[i] == "خادم")
                    ||
                    (words[i] == "مسجد" || words[i] == "ام" || words[i]=="بن" || words[i] == "ابو" || words[i] == "بنو" || words[i]=="سيف"))
                {
                    First_Time = true;
                    extractedWords = extractedWords + words[i] + ' ';
                    k++;
                }
                else
                    if (First_Time)
                    {
                        if ( ! words[i].StartsWith("ال") && i +1 < words.Length )
                            if (words [i+1].StartsWith ("ال") || words[i+1]=="بن" || words[i+1]=="بنت")
                                First_Time = true;
                            else
                                LoopState = false; 
                        else if (words[i] == "ال")
                            First_Time = true;
                        else
                            LoopState = false;
                        extractedWords = extractedWords + words[i] + ' ';
                        // The run "سيف الله" also takes "المسلول", counted in k, so the three
                        // words stay together.
                        if (extractedWords.StartsWith("سيف الله") && i + 1 < words.Length && words[i+1] == "المسلول")
                        {
                            extractedWords = extractedWords + words[i+1] + ' ';
                            k++;
                        }
                        k++;
                    }
                    else
                        LoopState = false;

            }//for
            extractedWords = extractedWords.Trim();
            // A trailing linking word is dropped from the text as in ExtractName, while k still
            // counts it.
            if (extractedWords.EndsWith(" بن") || extractedWords.EndsWith(" ابنه") ||
                extractedWords.EndsWith(" بنو") || extractedWords.EndsWith(" بنت") ||
                extractedWords.EndsWith(" اخو") || extractedWords.EndsWith(" اخت") ||
                extractedWords.EndsWith(" جد") || extractedWords.EndsWith(" جده") ||
                extractedWords.EndsWith(" ست")
                    )
                extractedWords = extractedWords.Substring(0, extractedWords.LastIndexOf(' '));

            return extractedWords.Trim();

        }//extract Rest

        /// <summary>
        /// Files a run's word positions (text, e.g. "4 5") under each code in category, a
        /// comma-separated list from the lookup file. Codes 1 to 5 go to the Konia, Lakab, Nasab,
        /// San3a and Wasf lists, 6 to 8 to the name list and 9 to the Mawaally list. A code is
        /// accepted when iState is 0 or that code's own state (6 for the name codes); code 9 is
        /// accepted in any state.
        /// </summary>
        private static void WriteInVars(string text, string category)
        {
            string[] comCat;
            char[] Sep = { ',', '،' };
            int i;
            // With both 1 and 7 present, 7 turns into 0, which the switch ignores, so the run is
            // not filed as a name.
            if (category.IndexOf("1") >= 0 && category.IndexOf("7") >= 0)
                category = category.Replace("7", "0");//حدث تعارض بين حالة مو نرقم 1 وحالة مولاه رقم 7
            comCat = category.Trim().Split(Sep);//split the index numbers in the array according to the separator
            for (i = 0; i < comCat.Length; i++)
            {
                switch (comCat[i])
                {
                    // A run whose text already appears inside the list is not added again;
                    // otherwise it is appended after ',', e.g. "0 1" plus "4 5" gives "0 1,4 5".
                    case "1":
                        if (iState == 0 || iState == 1)
                            if (koniaIndex == "")
                                koniaIndex = text;
                            else if (koniaIndex.IndexOf(text.Trim()) < 0)
                                koniaIndex = koniaIndex + ',' + text;
                        break;
                    case "2":
                        if (iState == 0 || iState == 2)
                            if (lakabIndex == "")
                                lakabIndex = text;
                            else if (lakabIndex.IndexOf(text.Trim()) < 0)
                                lakabIndex = lakabIndex + ',' + text;
                        break;
                    case "3":
                        if (iState == 0 || iState == 3)
                            if (nasabIndex == "")
                                nasabIndex = text;
                            else if (nasabIndex.IndexOf(text.Trim()) < 0)
                                nasabIndex = nasabIndex + ',' + text;
                        break;
                    case "4":
                        if (iState == 0 || iState == 4)
                            if (san3aIndex == "")
                                san3aIndex = text;
                            else if (san3aIndex.IndexOf(text.Trim()) < 0)
                                san3aIndex = san3aIndex + ',' + text;
                        break;
                    case "5":
                        if (iState == 0 || iState == 5)
                            if (wasfIndex == "")
                                wasfIndex = text;
                            else if (wasfIndex.IndexOf(text.Trim()) < 0)
                                wasfIndex = wasfIndex + ',' + text;
                        break;
                    case "6"://في حالة مو
                    case "7"://في حالة مولاه
                    case "8":
                        if (iState == 0 || iState == 6)
                            if (nameIndex == "")
                                nameIndex = text;
                            else if (nameIndex.IndexOf(text.Trim()) < 0)
                                nameIndex = nameIndex + ',' + text;
                        break;
                    case "9":
                        if (mawaallyIndex == "")
                            mawaallyIndex = text;
                        else if (mawaallyIndex.IndexOf(text.Trim()) < 0)
                            mawaallyIndex = mawaallyIndex + ',' + text;
                        break;
                    default:
                        break;
                }
            }
        }//writeinvar

        /// <summary>
        /// Builds the display fields m_* from the committed position lists: each comma group of
        /// positions becomes the words at those positions in originalStr, and groups are joined
        /// with "، ". Positions past the end of originalStr are skipped. Example: ind_konia "4 5"
        /// with originalStr "محمد بن علي ، أبو بكر" gives "أبو بكر", keeping the hamza that the
        /// cleaned text lost.
        /// </summary>
        private static void ReturnOriginal()
        {
            char[] Sep = { ',', '،' };
            string[] TempOrg = originalStr.Split(new char[] { ' ' });//original input without any changes
            string[] Temp;
            int i = 0;
            int indOrg = 0;
            int indIndx = 0;
            
            string cc;
            bool namesEqual = false;

            // Underscores joined words in CleanOriginalStr, such as "رسول_الله", to keep positions
            // aligned; they are turned back into blanks for display.
            if (originalStr.IndexOf('_') > -1)
                for (i = 0; i < TempOrg.Length; i++)
                    TempOrg[i] = TempOrg[i].Replace('_', ' ');
                
            namesEqual = false;


            if (ind_name != "")
            {
                Temp = ind_name.Split(Sep);//Temp for the index and split it with comma

                // When a Konia exists, name groups whose positions also appear in the Konia list
                // are left out so the same words are not shown twice, unless every name group
                // appears there, in which case all are kept. Example: ind_name "0 1,4 5" with
                // ind_konia "4 5" shows only words 0 and 1 as the name.
                if (ind_konia != "")
                {
                    cc = ind_konia.Trim(); // cc for the value 
                     indIndx = 0;
                    for (; indIndx < Temp.Length; indIndx++)
                    {
                        namesEqual = false;
                        string Temp2 = Temp[indIndx].Trim();
                        if (cc.IndexOf(Temp2) < 0 )
                        {
                            namesEqual = true;
                            break;
                        }
                    }//for
                    if (namesEqual) 
                    {
                        indIndx = 0;
                        for (; indIndx < Temp.Length; indIndx++)
                        {
                            string Temp2 = Temp[indIndx].Trim();
                            if (cc.IndexOf(Temp2) >= 0 && Temp.Length > 1) {
                                continue;
                            
                            }
                            if (m_name != null && m_name.Trim() != "")
                                m_name = m_name + "، ";
                            foreach (string s in Temp[indIndx].Split(new char[] { ' ' }))
                            {
                                // A position is a word index in originalStr; int.Parse throws if a
                                // group holds anything but numbers.
                                indOrg = int.Parse(s.Trim());
                                if (indOrg < TempOrg.Length)
                                    m_name = m_name + TempOrg[indOrg].Replace ('_',' ') +' ';
                               
                            }
                         
                        }
                    }//indIndx
                    else 
                    {
                        indIndx = 0;
                        for (; indIndx < Temp.Length; indIndx++)
                        {
                            if (indIndx > 0)
                                m_name = m_name + "، ";
                            foreach (string s in Temp[indIndx].Split(new char[] { ' ' }))
                            {
                                indOrg = int.Parse(s.Trim());
                                if (indOrg < TempOrg.Length)
                                    m_name = m_name + TempOrg[indOrg] + ' ';

                            }

                        }
                    }
                }//konia  != ""
                else{
                    indIndx = 0;
                        for (; indIndx < Temp.Length; indIndx++)
                        {
                            if (indIndx > 0)
                                m_name = m_name + "، ";
                            foreach (string s in Temp[indIndx].Split(new char[] { ' ' }))
                            {
                                indOrg = int.Parse(s.Trim());
                                if (indOrg < TempOrg.Length)
                                    m_name = m_name + TempOrg[indOrg] + ' ';

                            }

                        }
                }
            }//name

            if (ind_nasab != "")
            {
                Temp = ind_nasab.Split(Sep);//Temp for the index and split it with comma

                indIndx = 0;
                for (; indIndx < Temp.Length; indIndx++)
                {
                    if (indIndx > 0)
                        m_nasab = m_nasab + "، ";
                    foreach (string s in Temp[indIndx].Split(new char[] { ' ' }))
                    {
                        indOrg = int.Parse(s.Trim());
                        if (indOrg < TempOrg.Length)
                            m_nasab = m_nasab + TempOrg[indOrg] +' ';
                    }

                }
            }
            if (ind_konia != "")
            {
                Temp = ind_konia.Split(Sep);//Temp for the index and split it with comma
               
                indIndx = 0;
                for (; indIndx < Temp.Length; indIndx++)
                {
                    if (indIndx > 0)
                        m_konia = m_konia + "، ";
                    foreach (string s in Temp[indIndx].Split(new char[] { ' ' }))
                    {
                        indOrg = int.Parse(s.Trim());
                        if (indOrg < TempOrg.Length)
                            m_konia = m_konia + TempOrg[indOrg]+' ';
                    }

                }
            }
            if (ind_lakab != "")
            {
                Temp = ind_lakab.Split(Sep);//Temp for the index and split it with comma
                indIndx = 0;
                for (; indIndx < Temp.Length; indIndx++)
                {
                    if (indIndx > 0)
                        m_lakab = m_lakab + "، ";
                    foreach (string s in Temp[indIndx].Split(new char[] { ' ' }))
                    {
                        indOrg = int.Parse(s.Trim());
                        if (indOrg < TempOrg.Length)
                            m_lakab = m_lakab + TempOrg[indOrg]+' ';
                    }

                }
            }

            if (ind_san3a != "")
            {
                Temp = ind_san3a.Split(Sep);//Temp for the index and split it with comma
               
                
                indIndx = 0;
                for (; indIndx < Temp.Length; indIndx++)
                {
                    if (indIndx > 0)
                        m_san3a = m_san3a + "، ";
                    foreach (string s in Temp[indIndx].Split(new char[] { ' ' }))
                    {
                        indOrg = int.Parse(s.Trim());
                        if (indOrg < TempOrg.Length)
                            m_san3a = m_san3a + TempOrg[indOrg]+' ';
                    }

                }
            }

            if (ind_wasf != "")
            {
                Temp = ind_wasf.Split(Sep);//Temp for the index and split it with comma
                indIndx = 0;
                for (; indIndx < Temp.Length; indIndx++)
                {
                    if (indIndx > 0)
                        m_wasf = m_wasf + "، ";
                    foreach (string s in Temp[indIndx].Split(new char[] { ' ' }))
                    {
                        indOrg = int.Parse(s.Trim());
                        if (indOrg < TempOrg.Length)
                            m_wasf = m_wasf + TempOrg[indOrg]+' ';
                    }

                }
            }

            if (ind_mawaally != "")
            {
                Temp = ind_mawaally.Split(Sep);//Temp for the index and split it with comma
                indIndx = 0;
                for (; indIndx < Temp.Length; indIndx++)
                {
                    if (indIndx > 0)
                        m_mawaally = m_mawaally + "، ";
                    foreach (string s in Temp[indIndx].Split(new char[] { ' ' }))
                    {
                        indOrg = int.Parse(s.Trim());
                        if (indOrg < TempOrg.Length)
                            m_mawaally = m_mawaally + TempOrg[indOrg] + ' ';
                    }

                }
            }


        }//ReturnOriginal

        /// <summary>
        /// Returns the word positions in cleanStr of the first place where subStr occurs as whole
        /// words, e.g. "ابو بكر" in "محمد بن علي ، ابو بكر" gives "4 5 ", the comma counting as a
        /// word; "" when subStr is not there. ReturnOriginal reads these positions from
        /// originalStr.
        /// </summary>
        private static string SubStringToIndices(string subStr)
        {
            string result = "";
            // FindCategory strips "ال" from a run's first word, so the same "ال" is removed inside
            // cleanStr to let the run match; the word count does not change, so positions stay
            // aligned with originalStr.
            cleanStr = cleanStr.Replace("ال" + subStr, subStr);
            string[] Temp = cleanStr.Split(new char[] { ' ' });
            string[] Temp2 = subStr.Split(new char[] { ' ' });

            // A character search first rules out an absent subStr; the word loop below finds the
            // actual position.
            int indOfSplitted = cleanStr.IndexOf(subStr);

            int tempVal = 0;
            int tempVal2 = 0;
            int tempVal3 = 0;
            bool Found = false;

            if (indOfSplitted >= 0)
            {
                tempVal = 0;
                for (; tempVal < Temp.Length; tempVal++)
                {
                    if (Temp2[tempVal2] == Temp[tempVal])
                        if (tempVal + Temp2.Length <= Temp.Length)
                        {
                            // A candidate start is accepted only if every following word of subStr
                            // matches in order, and only if the run fits inside cleanStr.
                            indOfSplitted = tempVal;
                            tempVal3 = 0;
                            for (; tempVal3 < Temp2.Length; tempVal3++)
                            {
                                if (Temp2[tempVal3] == Temp[tempVal + tempVal3])
                                    Found = true;
                                else
                                {
                                    Found = false;
                                    break;
                                }
                            }
                            if (Found)
                            {
                                tempVal2 = 0;
                                for (; tempVal2 < Temp2.Length; tempVal2++)
                                {
                                    result = result + indOfSplitted.ToString() + ' ';
                                    indOfSplitted = indOfSplitted + 1;
                                }
                                break;
                            }
                        }//if
                }//for

            }

            return result;
        }//SubsToIndices

        /// <summary>
        /// Looks a word run up in one of the R5 files (type 1 F117, 3 F113, 4 F112, 8 F116, 9 F115,
        /// 10 F114) and returns the second column of the first row whose key begins with the run as
        /// whole words: the category codes for WriteInVars. Returns "" when nothing matches and
        /// null for an empty run.
        /// </summary>
        private static string AnalysisCompareTernary(string str, int fileType)
        {
            StreamReader reader1 = null;
            int csvLineCount = 0;
            int result = -1;
            string csvRow2 = "";
            string csvFileN = "";
           

            Line_Width = 0;

            File_Path = "";
            string[] csvRow_array;
            string path = Current_Directory + "\\ProjectFiles\\Files\\S1\\R5\\";
            switch (fileType)
            {
                case 1:
                    csvFileN = "F117.enc"; break;
                case 3:
                    csvFileN = "F113.enc"; break;
                case 4:
                    csvFileN = "F112.enc"; break;
                case 8:
                    csvFileN = "F116.enc"; break;
                case 9:
                    csvFileN = "F115.enc"; break;
                case 10:
                    csvFileN = "F114.enc"; break;
            }

            if (str == "")
                return null;

            File_Path = path + csvFileN;

            try
            {
                reader1 = new StreamReader(File_Path, System.Text.Encoding.Default);
                string[] csvRow_array2 = reader1.ReadLine().Trim().Split(new char[] { '\t' });
                csvLineCount = int.Parse(csvRow_array2[0].Trim());
                Line_Width = int.Parse(csvRow_array2[1].Trim());

                reader1.Close();
            }
            finally
            {
                reader1.Close();
            }

            str = str.Trim() + ' ';
            // The search sets and uses the static File_Path and Line_Width taken from this file's
            // header just above.
            result = Ternary_Search(1, csvLineCount, str);

            if (result >= 0)
            {
                try
                {
                    reader1 = new StreamReader(File_Path, System.Text.Encoding.Default);

                    reader1.BaseStream.Position = result * Line_Width;
                    csvRow2 = reader1.ReadLine().Trim();//posFile
                    csvRow_array = csvRow2.Split(new char[] { '\t' });
                    csvRow2 = csvRow_array[1].Trim();//indFile
                    reader1.Close();
                }
                finally
                {
                    reader1.Close();
                }
            }
            return csvRow2;
        }//AnalysisCompareTernary

        /// <summary>
        /// Builds cat with one state per fragment of the tagged text: fragments are the pieces
        /// between '#', ',' and '،', and a fragment that starts with "sN", the rest of a #sN tag,
        /// gets state N, others 0. Example: "محمد #s1 ابو بكر" becomes " محمد#s1 ابو بكر ", whose
        /// fragments " محمد" and "s1 ابو بكر " give cat {0, 1}.
        /// </summary>
        private static void FindStates(string str)
        {
            str = ' ' + str.Trim() + ' ';
            // A marker next to a comma or at either end makes one fragment of the cleaned text,
            // as it does here once the blanks around the separators go.
            str = System.Text.RegularExpressions.Regex.Replace(str, @"\s*([#,،])\s*", "$1");
            int indexStr = -1;
            char[] Sep = { '#',',','،' };
            string[] StateArray = str.Split(Sep, StringSplitOptions.RemoveEmptyEntries);
            cat = new int[StateArray.Length];
            int markHere = 0;
            for(int i = 0;i<StateArray.Length ;i++)
            {
                markHere = 0;
                // The Latin "s" can come only from a tag, since RemoveTashkeel has dropped Latin
                // letters from the text before the tags were added.
                indexStr = StateArray[i].IndexOf("s");//كان استعمال ي وذلك لتحديد النص الشاذ الذي يستعمل في عمل فروق على المعطيات
                if ( indexStr >= 0)
                {
                string[] tempArray = StateArray[i].Split(new char[] { ' ' });
                    // The digits after "s" in the fragment's first word are the state: "s1" gives
                    // 1.
                    markHere = int.Parse(tempArray[0].Substring(indexStr+1).Trim());
                }
                cat[i]=markHere;
            }//for
        }//FindStates

        /// <summary>
        /// Same union-then-intersect logic over Repeated_Tokens as Advanced_Search_New; the
        /// surviving IDs are returned as records read with RetrieveRawy.
        /// </summary>
        private static ArrayList Advanced_Search(Rawy ModifiedData)
        {
            ArrayList AReturn = new ArrayList();
            int id = 0;
            string[] Pairs;
            string Token_Value = "";//خسمر التكرار
            string Column_Code = "";
            Rawy InputRawy;
            ArrayList ResultedIDs= new ArrayList();
            ArrayList DiffResults = new ArrayList();
            bool First_Time = true;

            for (int i = 0; i < Repeated_Tokens.Count; i++)
            {
                string check = Repeated_Tokens[i].ToString();
                Pairs = check.Split(new char[] { '#' });
                Token_Value = Pairs[0];
                Column_Code = Pairs[1];
                // Each token has its own union, which is then intersected with the others.
                ResultedIDs = new ArrayList();

                for (int j = 0; j < Column_Code.Length; j++)
                {
                    InputRawy = new Rawy();
                    switch (Column_Code[j])
                    {
                        case '1':
                            InputRawy.Konia = Token_Value;break;
                        case '2':
                            InputRawy.Lakab = Token_Value;break;
                        case '3':InputRawy.Nasab = Token_Value;break;
                        case '4':InputRawy.San3a = Token_Value;break;
                        case '5': InputRawy.Wasf = Token_Value; break;
                        case '6': InputRawy.Name = Token_Value; break;
                        case '7': InputRawy.Mawaally = Token_Value; break;
                    }
                      SearchV2(InputRawy);
                      
                      // A copy, because Oring2Arrays may hand back TempID itself, which the next
                      // SearchV2 clears.
                      ResultedIDs = new ArrayList(Oring2Arrays(TempID, ResultedIDs));
                }
                    
                if (First_Time)
                {
                    DiffResults = ResultedIDs;
                    First_Time = false;
                }
                else
                    DiffResults = Anding2Arrays(DiffResults, ResultedIDs);
            }
            // The single-field values in ModifiedData narrow the token result only if at least one
            // of them was present.
            if (SearchV2(ModifiedData))
            {
                DiffResults = Anding2Arrays(DiffResults, TempID);
                if (Index.Count == 0 || !bAnding)
                    DiffResults.Clear();
            }
            for (int i = 0; i < DiffResults.Count; i++)
            {
                InputRawy = new Rawy();
                id = (int)DiffResults[i];
                InputRawy = RetrieveRawy(id.ToString());
                AReturn.Add(InputRawy);
            }
            
            return AReturn;
        }//SearchQuery2

        /// <summary>
        /// Runs the Ordinary_Search field steps on InputData, leaving the result in TempID and the
        /// last step's hits in Index, and returns whether InputData had any field to search. It
        /// does not empty TempID at the end, so its callers apply the Index and bAnding check
        /// themselves.
        /// </summary>
        private static bool SearchV2(Rawy InputData)
        {
            ArrayList Store = new ArrayList();
            Rawy InputRawy = new Rawy();
            string[] Temp, TempNasab;


            int i = 0;

            bAnding = true;

            char[] Sep = { ',', '،' };



            Index.Clear();
            TempID.Clear();


            string Name = InputData.Name;
            string Nasab = InputData.Nasab;
            string Wasf = InputData.Wasf;
            string Konia = InputData.Konia;
            string Lakab = InputData.Lakab;
            string San3a = InputData.San3a;
            int RotbaNo = InputData.RotbaNo;
            string Tabaka = InputData.Tabaka;
            string BaladWafa = InputData.BaladWafa;
            string Mazhab = InputData.Mazhab;
            string BaladEkama = InputData.BaladEkama;
            string YearOfDeath = InputData.YearOfDeath;
            string WasfRotba = InputData.WasfRotba;
            string Mawaally = InputData.Mawaally;
            // NotHeader becomes true as soon as one field is present, even if its lookup then
            // finds nothing.
            bool NotHeader = false;

            if (Name != null && Name != "" && bAnding)
            {
                NotHeader = true;
                Name = Name.Trim();
                TempNasab = Name.Split(Sep);
                for (i = 0; i < TempNasab.Length; i++)
                {
                    TempNasab[i] = CleanString(TempNasab[i].Trim());
                    if (TempNasab[i].Trim() != "")
                    {
                        Temp = TempNasab[i].Split(new char[] { ' ' });
                        SearchName(Temp);
                    }
                }
                if (Is_Array_Empty)
                    goto label;
            }

            ///////////////////////////////////////////////////////////////////////////////////
            if (Nasab != null && Nasab != "" && bAnding)
            {
                NotHeader = true;
                i = 0;
                TempNasab = Nasab.Split(Sep);
                while (i < TempNasab.Length && TempNasab[i].Trim() != "")
                {
                    TempNasab[i] = CleanString(TempNasab[i].Trim());
                    SearchNasab(TempNasab[i].Trim());
                    i++;
                }
                if (Is_Array_Empty)
                    goto label;

            }
            ///////////////////////////////////////////////////////////////////////////////////

            if (Konia != "" && Konia != null && bAnding)
            {
                NotHeader = true;
                i = 0;
                TempNasab = Konia.Split(Sep);
                while (i < TempNasab.Length && TempNasab[i].Trim() != "")
                {
                    TempNasab[i] = CleanString(TempNasab[i].Trim());
                    SearchKoniah(TempNasab[i].Trim());
                    i++;
                }
                if (Is_Array_Empty)
                    goto label;

            }


            if (Lakab != "" && Lakab != null && bAnding)
            {
                NotHeader = true;
                i = 0;
                TempNasab = Lakab.Split(Sep);
                while (i < TempNasab.Length && TempNasab[i].Trim() != "")
                {
                    TempNasab[i] = CleanString(TempNasab[i].Trim());
                    SearchLakab(TempNasab[i]);
                    i++;
                }
                if (Is_Array_Empty)
                    goto label;
            }


            if (Wasf != "" && Wasf != null && bAnding)
            {
                NotHeader = true;
                i = 0;
                TempNasab = Wasf.Split(Sep);
                while (i < TempNasab.Length && TempNasab[i].Trim() != "")
                {
                    TempNasab[i] = CleanString(TempNasab[i].Trim());
                    SearchWasf(TempNasab[i]);
                    i++;
                }
                if (Is_Array_Empty)
                    goto label;
            }


            if (San3a != "" && San3a != null && bAnding)
            {
                NotHeader = true;
                i = 0;
                TempNasab = San3a.Split(Sep);
                while (i < TempNasab.Length && TempNasab[i].Trim() != "")
                {
                    TempNasab[i] = CleanString(TempNasab[i].Trim());
                    SearchSan3a(TempNasab[i]);
                    i++;
                }
                if (Is_Array_Empty)
                    goto label;
            }


            if (RotbaNo > 0)
            {
                NotHeader = true;
                SearchRotbaNo(RotbaNo.ToString());
                if (Is_Array_Empty)
                    goto label;
            }

            if (Tabaka != "" && Tabaka != null)
            {
                NotHeader = true;
                SearchTabaka(Tabaka);
                if (Is_Array_Empty)
                    goto label;
            }

            if (BaladWafa != "" && BaladWafa != null)
            {
                NotHeader = true;
                BaladWafa = CleanString(BaladWafa.Trim());
                SearchBaladWafa(BaladWafa);
                if (Is_Array_Empty)
                    goto label;
            }


            if (BaladEkama != "" && BaladEkama != null)
            {
                NotHeader = true;
                BaladEkama = CleanString(BaladEkama.Trim());
                SearchBaladEkama(BaladEkama);
                if (Is_Array_Empty)
                    goto label;
            }


            if (Mazhab != "" && Mazhab != null)
            {
                NotHeader = true;
                Mazhab = CleanString(Mazhab.Trim());
                SearchMazhab(Mazhab);
                if (Is_Array_Empty)
                    goto label;
            }


            if (YearOfDeath != "" && YearOfDeath != null)
            {
                NotHeader = true;
                YearOfDeath = CleanString(YearOfDeath.Trim());
                SearchYearOfDeath(YearOfDeath);
                if (Is_Array_Empty)
                    goto label;
            }

            if (Mawaally != "" && Mawaally != null)
            {
                NotHeader = true;
                Mawaally = CleanString(Mawaally.Trim());
                if (Mawaally.IndexOf(' ') >= 0)
                    SearchMawaally(Mawaally);
            }

        label:
            return NotHeader;

        }//SearchV2

        /// <summary>
        /// Splits Konia, Lakab, Nasab, San3a, Wasf, Name and Mawaally at commas and records, for
        /// each distinct trimmed value, the codes of the fields it came from (1 Konia to 7
        /// Mawaally). A value from one field goes back into that field of the returned Rawy, joined
        /// with '،'; a value that occurs more than once goes to Repeated_Tokens as "value#codes".
        /// Other fields such as RotbaNo or Tabaka are not copied into ModifiedData.
        /// </summary>
        private static Rawy Get_Repeated_Tokens(Rawy InputData)
        {
            Rawy ModifiedData = new Rawy();
            string[] Temp;
            ArrayList Tokens = new ArrayList();
            ArrayList Columns = new ArrayList();
            char[] Sep = { ',', '،' };
            string Column_Number = "";
            int Token_Match_Result = -1;
            bool Match_Found = false;


            // Example: Konia "ابو بكر" and Name "ابو بكر، عبد الله" give Repeated_Tokens {"ابو
            // بكر#16"} and a ModifiedData whose Name is "عبد الله". A value repeated within one
            // field, such as Lakab "x، x", gets a code like "22".
            if (InputData.Konia != null && InputData.Konia.Trim() != "")
            {
                Temp = InputData.Konia.Split(Sep);
                Column_Number = "1";
                for (int i = 0; i < Temp.Length; i++)
                {
                    // Tokens are stored and looked up trimmed.
                    if ((Token_Match_Result = Tokens.IndexOf(Temp[i].Trim())) >= 0)
                    {
                        Columns[Token_Match_Result] = (string)Columns[Token_Match_Result] + Column_Number;
                        // A value repeated inside Konia itself sets Match_Found, and then
                        // InputData is returned as it is with no tokens recorded, so Search takes
                        // the ordinary path.
                        Match_Found = true;
                    }
                    else
                    {
                        Tokens.Add(Temp[i].Trim());
                        Columns.Add(Column_Number);
                    }
                }
            }

            if (InputData.Lakab != null && InputData.Lakab.Trim() != "")
            {
                Temp = InputData.Lakab.Split(Sep);
                Column_Number = "2";
                for (int i = 0; i < Temp.Length; i++)
                    if ((Token_Match_Result = Tokens.IndexOf(Temp[i].Trim())) >= 0)
                        Columns[Token_Match_Result] = (string)Columns[Token_Match_Result] + Column_Number;
                    else
                    {
                        Tokens.Add(Temp[i].Trim());
                        Columns.Add(Column_Number);
                    }
            }

            if (InputData.Nasab != null && InputData.Nasab.Trim() != "")
            {
                Temp = InputData.Nasab.Split(Sep);
                Column_Number = "3";
                for (int i = 0; i < Temp.Length; i++)
                    if ((Token_Match_Result = Tokens.IndexOf(Temp[i].Trim())) >= 0)
                        Columns[Token_Match_Result] = (string)Columns[Token_Match_Result] + Column_Number;
                    else
                    {
                        Tokens.Add(Temp[i].Trim());
                        Columns.Add(Column_Number);
                    }
            }

            if (InputData.San3a != null && InputData.San3a.Trim() != "")
            {
                Temp = InputData.San3a.Split(Sep);
                Column_Number = "4";
                for (int i = 0; i < Temp.Length; i++)
                    if ((Token_Match_Result = Tokens.IndexOf(Temp[i].Trim())) >= 0)
                        Columns[Token_Match_Result] = (string)Columns[Token_Match_Result] + Column_Number;
                    else
                    {
                        Tokens.Add(Temp[i].Trim());
                        Columns.Add(Column_Number);
                    }
            }

            if (InputData.Wasf != null && InputData.Wasf.Trim() != "")
            {
                Temp = InputData.Wasf.Split(Sep);
                Column_Number = "5";
                for (int i = 0; i < Temp.Length; i++)
                    if ((Token_Match_Result = Tokens.IndexOf(Temp[i].Trim())) >= 0)
                        Columns[Token_Match_Result] = (string)Columns[Token_Match_Result] + Column_Number;
                    else
                    {
                        Tokens.Add(Temp[i].Trim());
                        Columns.Add(Column_Number);
                    }
            }

            if (InputData.Name != null && InputData.Name.Trim() != "")
            {
                Temp = InputData.Name.Split(Sep);
                Column_Number = "6";
                for (int i = 0; i < Temp.Length; i++)
                    if ((Token_Match_Result = Tokens.IndexOf(Temp[i].Trim())) >= 0)
                        Columns[Token_Match_Result] = (string)Columns[Token_Match_Result] + Column_Number;
                    else
                    {
                        Tokens.Add(Temp[i].Trim());
                        Columns.Add(Column_Number);
                    }
            }

            if (InputData.Mawaally != null && InputData.Mawaally.Trim() != "")
            {
                Temp = InputData.Mawaally.Split(Sep);
                Column_Number = "7";
                for (int i = 0; i < Temp.Length; i++)
                    if ((Token_Match_Result = Tokens.IndexOf(Temp[i].Trim())) >= 0)
                        Columns[Token_Match_Result] = (string)Columns[Token_Match_Result] + Column_Number;
                    else
                    {
                        Tokens.Add(Temp[i].Trim());
                        Columns.Add(Column_Number);
                    }
            }

            if (Match_Found)
                return InputData;

            // Values whose code string has one digit return to their field; longer code strings
            // mark values used in several fields.
            for (int i = 0; i < Tokens.Count; i++)
            {
                Column_Number = (string)Columns[i];
                if (Column_Number.Length == 1)
                    switch (Column_Number)
                    {
                        case "1":
                            if (ModifiedData.Konia == null)
                                ModifiedData.Konia = (string)Tokens[i];
                            else
                                ModifiedData.Konia = ModifiedData.Konia + '،' + (string)Tokens[i];
                            break;
                        case "2":
                            if (ModifiedData.Lakab == null)
                                ModifiedData.Lakab = (string)Tokens[i];
                            else
                                ModifiedData.Lakab = ModifiedData.Lakab + '،' + (string)Tokens[i];
                            break;
                        case "3":
                            if (ModifiedData.Nasab == null)
                                ModifiedData.Nasab = (string)Tokens[i];
                            else
                                ModifiedData.Nasab = ModifiedData.Nasab + '،' + (string)Tokens[i];
                            break;
                        case "4":
                            if (ModifiedData.San3a == null)
                                ModifiedData.San3a = (string)Tokens[i];
                            else
                                ModifiedData.San3a = ModifiedData.San3a + '،' + (string)Tokens[i];
                            break;
                        case "5":
                            if (ModifiedData.Wasf == null)
                                ModifiedData.Wasf = (string)Tokens[i];
                            else
                                ModifiedData.Wasf = ModifiedData.Wasf + '،' + (string)Tokens[i];
                            break;
                        case "6":
                            if (ModifiedData.Name == null)
                                ModifiedData.Name = (string)Tokens[i];
                            else
                                ModifiedData.Name = ModifiedData.Name + '،' + (string)Tokens[i];
                            break;
                        case "7":
                            if (ModifiedData.Mawaally == null)
                                ModifiedData.Mawaally = (string)Tokens[i];
                            else
                                ModifiedData.Mawaally = ModifiedData.Mawaally + '،' + (string)Tokens[i];
                            break;
                    }
                else
                    Repeated_Tokens.Add((string)Tokens[i] + '#' + (string)Columns[i]);
            }
            return ModifiedData;
        }//

        /// <summary>
        /// True when the running result TempID is empty: either no step has produced IDs yet or an
        /// intersection has failed.
        /// </summary>
        private static bool Is_Array_Empty
        {
            get
            {
                if (TempID.Count == 0)
                    return true;
                else
                    return false;
            }
            set { }
        }

        #region Extract Sahaby Name
        /// <summary>
        /// Returns the name up to, but not including, its third "بن": "a بن b بن c بن d" gives "a
        /// بن b بن c"; a name with fewer than three gives the whole name.
        /// </summary>
        public static string Extract_SubPart_From_Rawy_Name(string Full_Name)
        {
            string SubPart = "";
            int bnCount = 0;

            foreach (string s in Full_Name.Split(new char[] { ' ' }))
            {
                if (s == "بن")
                    bnCount++;
                if (bnCount >= 3)
                    break;
                SubPart = SubPart + s + ' ';
            }
            return SubPart.Trim(new char[] { ' ' });
        }
        #endregion

        /// <summary>
        /// Returns the name from column 3 of the record, cut before its third "بن". The ID "1131"
        /// returns a fixed label without any lookup; a missing ID, or an error while decrypting or
        /// splitting, gives "".
        /// </summary>
        public static string Get_Sahaby_Data(string id)
        {
            string[] csvRow_array;
            string Rawy_Name = "";
            string Full_Path = Current_Directory + "\\ProjectFiles\\Files\\S1\\R3\\";
            string File_Name = "";
            int Line_Pos = 0;
            string csvRow_Decrypted = "";
            if (id == "1131")
                return "اسم مبهم";
            Line_Pos = GetPosition(id, 1);
            File_Name = "F105.ENC";
            if (Line_Pos >= 0)
            {
                try
                {
                    csvRow_Decrypted = Decrypt_At_Postion(Full_Path + File_Name, Line_Pos);
                    csvRow_array = csvRow_Decrypted.Split(new char[] { '\t' });
                    Rawy_Name = Extract_SubPart_From_Rawy_Name(csvRow_array[3]);
                }
                catch { }

            }
            return Rawy_Name;
        }

        /// <summary>
        /// Returns the decrypted tab-separated record line for id, following the F100.enc
        /// replacement once when the ID has no position. Returns "" when neither ID is found; a
        /// decryption failure returns the "Error: ..." text from Decrypt_At_Postion.
        /// </summary>
        public static string Get_Rawy_Record(string id)
        {
            string Full_Path = Current_Directory + "\\ProjectFiles\\Files\\S1\\R3\\";
            string File_Name = "";
            int Line_Pos = 0;
            string csvRow_Decrypted = "";
            Line_Pos = GetPosition(id, 1);
            if (Line_Pos < 0)
            {
                id = GetNumberInReplacedIDs(id);
                if (id == "")
                    return "";
                Line_Pos = GetPosition(id, 1);//هنا الرقم الجديد فشل في إيجاد 
                                              //إموقع له لأنه تم حذفه و استعمال رقم جديد 
                                              //بدلا عنه

            }
            File_Name = "F105.ENC";
            if (Line_Pos >= 0)
            {
                try
                {
                    csvRow_Decrypted = Decrypt_At_Postion(Full_Path + File_Name, Line_Pos);
                }
                catch { }
            }
            return csvRow_Decrypted;
        }//

        /// <summary>
        /// Writes each line encrypted and records "id&lt;TAB&gt;byte offset" for it. The offset
        /// grows by the Base64 length plus the newline that WriteLine adds. Base64 is ASCII, so
        /// characters equal bytes.
        /// </summary>
        public static string read_file_line_by_line_then_encrypt(
        string In_File_Path,string Encrypted_File_path, string Position_File_path)
        {

            try
            {
                StreamReader reader = new StreamReader(
                    In_File_Path, System.Text.Encoding.Default);

                StreamWriter writer = new StreamWriter(
                    Encrypted_File_path, false, System.Text.Encoding.Default);

                StreamWriter writer_p = new StreamWriter(
                    Position_File_path, false, System.Text.Encoding.Default);

                int Its_position = 0;
                while (reader.Peek() != -1)
                {
                    string data = reader.ReadLine();
                    string data_enc = Encrypt(data, "PASSWORD_PLACEHOLDER");
                    // The record's first tab column becomes the key of its position row; rows are
                    // written in input order.
                    string New_ID = (data.Split(new char[] { '\t' })[0]);

                    writer.WriteLine(data_enc);
                    writer_p.WriteLine(New_ID + '\t' + Its_position);

                    Its_position = Its_position + data_enc.Length + Environment.NewLine.Length;
                    
                }
                reader.Close();
                writer.Close();
                writer_p.Close();

            }
            catch (Exception ex)
            {
                return "Error: " + ex.Message;
            }
            return "Done!";
        }//


        /// <summary>
        /// Seeks to the byte offset of one Base64 record line, reads that line and decrypts it.
        /// Line_Poition is a byte offset, not a line number, as written by
        /// read_file_line_by_line_then_encrypt. Failures come back as text starting with "Error: "
        /// rather than as an exception, which RetrieveRawy tests for.
        /// </summary>
        public static string Decrypt_At_Postion(string Encrypted_File, int Line_Poition)
        {
            try
            {
                StreamReader reader = new StreamReader(
                    Encrypted_File, System.Text.Encoding.Default);

                // Setting the position before the first read is enough, because the new reader has
                // no buffered data yet.
                reader.BaseStream.Position = Line_Poition;

                string data = reader.ReadLine();
                reader.Close();
                string dataDecrypted = Decrypt(data, "PASSWORD_PLACEHOLDER");

                return dataDecrypted;
            }
            catch (Exception ex)
            {
                return "Error: " + ex.Message;
            }

        }//

        #region xNumbers Encryption functions
        /// <summary>
        /// The function encrypt the data given in 
        /// the xNumbers format 
        /// </summary>
        private static string Encrypt(string clearText,string Password)
        {
            // The 32-byte key and the 16-byte IV come from one PasswordDeriveBytes instance in
            // that order; Decrypt draws them in the same order to get the same pair.
            PasswordDeriveBytes pdb = new PasswordDeriveBytes(Password,
                new byte[] {0x00, 0x00, 0x00, 0x00, 
			0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00});

            // Text is encoded as UTF-16 (Encoding.Unicode) before encryption and the ciphertext is
            // returned as Base64, so the result is ASCII and fits on one line of the record file.
            return Convert.ToBase64String(Encrypt(
                System.Text.Encoding.Unicode.GetBytes(clearText),
                pdb.GetBytes(32), pdb.GetBytes(16)));
        }//

        private static byte[] Encrypt(byte[] clearData,byte[] Key, byte[] IV)
        {
            MemoryStream ms = new MemoryStream();
            // Rijndael.Create uses CBC mode and PKCS7 padding by default, so the output is the
            // input rounded up to the next 16-byte block: 10 UTF-16 characters (20 bytes) give 32
            // bytes, which Base64 turns into 44 characters.
            Rijndael alg = Rijndael.Create();
            alg.Key = Key;
            alg.IV = IV;
            CryptoStream cs = new CryptoStream(ms,
                alg.CreateEncryptor(), CryptoStreamMode.Write);

            cs.Write(clearData, 0, clearData.Length);
            // Closing the CryptoStream writes the final padded block, so the MemoryStream is read
            // only after Close.
            cs.Close();
            return ms.ToArray();
        }//





        private static byte[] Decrypt(byte[] cipherData,byte[] Key, byte[] IV)
        {
            // Decryption writes the ciphertext through a decryptor into a MemoryStream; Close
            // strips the padding and throws CryptographicException when the padding is invalid.
            MemoryStream ms = new MemoryStream();
            Rijndael alg = Rijndael.Create();

            alg.Key = Key;
            alg.IV = IV;

            CryptoStream cs = new CryptoStream(ms,
                alg.CreateDecryptor(), CryptoStreamMode.Write);

            cs.Write(cipherData, 0, cipherData.Length);
            cs.Close();
            return ms.ToArray();
        }//



        /// <summary>
        /// The function decrypt a string from xNumbers 
        /// format to clear Unicode data
        /// </summary>
        private static string Decrypt(string cipherText, string Password)
        {

            // Text that is not valid Base64 throws FormatException here, which Decrypt_At_Postion
            // turns into an "Error: " string.
            byte[] cipherBytes = Convert.FromBase64String(cipherText);


            PasswordDeriveBytes pdb = new PasswordDeriveBytes(Password,
                new byte[] {0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 
			0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00});

            // The decrypted bytes are read back as UTF-16, matching the encoding Encrypt used.
            return System.Text.Encoding.Unicode.GetString(
                Decrypt(cipherBytes, pdb.GetBytes(32), pdb.GetBytes(16)));

        }//


        #endregion xNume..

        #region My Encryption functions

        /// <summary>
        /// Replaces each ASCII digit with another digit from a fixed table, passes other characters
        /// through unchanged and trims the result.
        /// </summary>
        private static string EncryptNumbers(string Data)
        {

            char[] Array = Data.ToCharArray();
            string CharToString;
            char StoredChar;

            System.Text.StringBuilder sb = new StringBuilder();

            for (int i = 0; i < Array.Length; i++)
            {
                CharToString = Array[i].ToString();

                #region Replacing
                if (CharToString == "1")
                    StoredChar = (Char)57;
                else if (CharToString == "2")
                    StoredChar = (Char)51;
                else if (CharToString == "3")
                    StoredChar = (Char)55;
                else if (CharToString == "4")
                    StoredChar = (Char)49;
                else if (CharToString == "5")
                    StoredChar = (Char)56;
                else if (CharToString == "6")
                    StoredChar = (Char)52;
                else if (CharToString == "7")
                    StoredChar = (Char)50;
                else if (CharToString == "8")
                    StoredChar = (Char)48;
                else if (CharToString == "9")
                    StoredChar = (Char)54;
                else if (CharToString == "0")
                    StoredChar = (Char)53;
                else
                    StoredChar = Array[i];
                #endregion
                sb.Append(StoredChar);
            }//for

            return sb.ToString().Trim();
        }//

        /// <summary>
        /// Replaces each ASCII digit through a second fixed table, passes other characters through
        /// unchanged and trims the result.
        /// </summary>
        private static string DecryptNumbers(string Data)
        {

            char[] Array = Data.ToCharArray();
            string CharToString;
            char StoredChar;

            System.Text.StringBuilder sb = new StringBuilder();

            for (int i = 0; i < Array.Length; i++)
            {
                CharToString = Array[i].ToString();

                #region Replacing
                if (CharToString == "9")
                    StoredChar = (Char)49;
                else if (CharToString == "3")
                    StoredChar = (Char)50;
                else if (CharToString == "7")
                    StoredChar = (Char)51;
                else if (CharToString == "1")
                    StoredChar = (Char)52;
                else if (CharToString == "8")
                    StoredChar = (Char)53;
                else if (CharToString == "4")
                    StoredChar = (Char)54;
                else if (CharToString == "2")
                    StoredChar = (Char)55;
                else if (CharToString == "0")
                    StoredChar = (Char)56;
                else if (CharToString == "6")
                    StoredChar = (Char)57;
                else if (CharToString == "5")
                    StoredChar = (Char)48;
                else
                    StoredChar = Array[i];
                #endregion
                sb.Append(StoredChar);
            }//for

            return sb.ToString().Trim();
        }//

        /// <summary>
        /// Substitutes characters through table: a character with code n is replaced by the
        /// character whose code is the value stored under the decimal text of n, and characters
        /// without an entry are kept. The result is trimmed, so blanks at the ends are lost unless
        /// the table maps them.
        /// </summary>
        private static string EncryptData(string Data)
        {

            char[] Array = Data.ToCharArray();
            string CharToString;
            int CharAsciiValue;
            char StoredChar;

            System.Text.StringBuilder sb = new StringBuilder();

            for (int i = 0; i < Array.Length; i++)
            {
                CharAsciiValue = Array[i];
                CharToString = CharAsciiValue.ToString();

                // A Hashtable enumerates Keys and Values in matching order, so position i of
                // array1 and position i of array2 form one entry; both arrays are rebuilt for each
                // character.
                string[] array1 = new string[table.Keys.Count];
                table.Keys.CopyTo(array1, 0);
                string[] array2 = new string[table.Values.Count];
                table.Values.CopyTo(array2, 0);

                int index = System.Array.IndexOf(array1, CharToString);

                if (index == -1)
                    StoredChar = Array[i];
                else
                    StoredChar = (char)int.Parse (array2[index]);

                sb.Append(StoredChar);
            }//for

            return sb.ToString().Trim();
        }//

        /// <summary>
        /// Reverses the substitution through table2, which Temp fills with the same pairs as table,
        /// key and value swapped.
        /// </summary>
        private static string DecryptData(string Data)
        {

            char[] Array = Data.ToCharArray();
            string CharToString;
            int CharAsciiValue;
            char StoredChar;

            System.Text.StringBuilder sb = new StringBuilder();

            for (int i = 0; i < Array.Length; i++)
            {
                CharAsciiValue = Array[i];
                CharToString = CharAsciiValue.ToString();

                string[] array1 = new string[table2.Keys.Count];
                table2.Keys.CopyTo(array1, 0);
                string[] array2 = new string[table2.Values.Count];
                table2.Values.CopyTo(array2, 0);

                int index = System.Array.IndexOf(array1, CharToString);

                if (index == -1)
                    StoredChar = Array[i];
                else
                    StoredChar = (char)int.Parse(array2[index]);

                sb.Append(StoredChar);
            }//for

            return sb.ToString().Trim();
        }//
        #endregion My encry...

        /// <summary>
        /// Fills the substitution tables from Dic4.enc, decrypted by CryptoManager into the static
        /// reader: each line is tab-separated, column 0 maps to column 2 in table and column 2 back
        /// to column 0 in table2. A line with fewer than three columns makes the index throw, and a
        /// repeated value in column 0 or column 2 makes Hashtable.Add throw ArgumentException.
        /// </summary>
        private static void Temp()
        {
            CryptoManager C;
            C = new CryptoManager();
            C.getKeysFromPassword("PASSWORD_PLACEHOLDER");
            // reader is the static field that the lookup methods reassign, so it holds the
            // dictionary text only until the first lookup opens a file.
            C.DecryptData_to_TEXT(Current_Directory + "\\ProjectFiles\\Files\\Dic4.enc",ref reader);

            table = new Hashtable();
            table2 = new Hashtable();

            while (reader.Peek() != -1)
            {
                string data = reader.ReadLine();
                string[] array1 = data.Split(new char[] { '\t' });
                table.Add(array1[0], array1[2]);
                table2.Add(array1[2], array1[0]);

            }
        }//


        //******************************  GLOBAL VARIABLES ******************************//

        #region GLOBAL VARIABLES

        #region Common Variables
        public  static string Current_Directory =  Directory.GetCurrentDirectory();
        /// <summary>
        /// IDs found by the most recent single lookup; each lookup clears it, and the label checks
        /// read an empty Index as "the last step found nothing".
        /// </summary>
        private static ArrayList Index = new ArrayList();//مصفوفة مؤقتة تعمل في مقارنة النتائج


        /// <summary>
        /// The running result: starts empty, meaning no constraint, grows through OringIDs for the
        /// name and shrinks through AndingIDs for each later field.
        /// </summary>
        private static ArrayList TempID = new ArrayList();// متغير لحفظ النتايج في ظل قيود

        /// <summary>
        /// Entries "value#codes" for values found in several fields, written by Get_Repeated_Tokens
        /// and read by the advanced searches.
        /// </summary>
        private static ArrayList Repeated_Tokens = new ArrayList();
        /// <summary>
        /// Cache of the F015_PH.enc rows as ObjectData in file order, loaded once by
        /// SearchYearOfDeath and scanned by CompareYear.
        /// </summary>
        private static ArrayList YearRange = new ArrayList();

        /// <summary>
        /// One state per comma fragment of the text being analysed, set by FindStates.
        /// </summary>
        private static int[] cat;
        private static StreamReader reader;
        /// <summary>
        /// State of the fragment being analysed (0 for none, 1 to 6 from a #s tag), read by
        /// FindCategory and WriteInVars; FindCategory may reset it to 0 in the middle of a
        /// fragment.
        /// </summary>
        private static int iState = 0;
        /// <summary>
        /// The m_* strings hold the display text of each field, built by ReturnOriginal from
        /// originalStr and trimmed into the result by Analyzing.
        /// </summary>
        private static string m_name = "";
        private static string m_nasab = "";
        private static string m_shohra = "";
        private static string m_badeel;
        private static string m_lakab = "";
        private static string m_wasf = "";
        private static string m_konia = "";
        private static string m_san3a = "";
        private static string m_mawaally = "";
        private static Hashtable table;
        private static Hashtable table2;
        private static bool bYear = false;
        /// <summary>
        /// Committed word-position lists of the whole text, one per field: groups such as "4 5"
        /// joined with ','.
        /// </summary>
        private static string ind_name = "";
        private static string ind_nasab = "";
        private static string ind_mawaally = "";
        private static string ind_lakab = "";
        private static string ind_wasf = "";
        private static string ind_konia = "";
        private static string ind_san3a = "";
        /// <summary>
        /// Working copies of the ind_* lists for the fragment being analysed; WriteInVars appends
        /// to them, and Analyzing commits them or starts over from the ind_* lists.
        /// </summary>
        private static string nameIndex = "";
        private static string nasabIndex = "";
        private static string mawaallyIndex = "";
        private static string lakabIndex = "";
        private static string wasfIndex = "";
        private static string koniaIndex = "";
        private static string san3aIndex = "";
        /// <summary>
        /// Must split into the same words as cleanStr, since positions found in one are read from
        /// the other.
        /// </summary>
        private static string originalStr = "";//النص الأصلي قبل أي تنسيق
        /// <summary>
        /// Cleaned text of the whole input; SubStringToIndices finds run positions in it and may
        /// strip an "ال" from it without changing its word count.
        /// </summary>
        private static string cleanStr = "";
        /// <summary>
        /// Copy of the tagged sTemp text that FindStates reads.
        /// </summary>
        private static string tempStr = "";
        /// <summary>
        /// Tagged (#sN) form of the text written by each CleanString call.
        /// </summary>
        private static string sTemp = "";
        /// <summary>
        /// Cleared by AndingIDs on an empty intersection, always together with TempID, and reset to
        /// true at the start of each search.
        /// </summary>
        private static bool bAnding = true;
        /// <summary>
        /// Word counts of the current fragment before and after FindCategory; a difference makes
        /// Analyzing redo the fragment.
        /// </summary>
        private static int NoOfWordsOriginal = 0;
        private static int NoOfWordsAnalyzed = 0;
        /// <summary>
        /// The fixed-width file read by Ternary_Search and Get_Position; each lookup sets it,
        /// together with Line_Width, before searching.
        /// </summary>
        private static string File_Path = "";
        /// <summary>
        /// Byte length of one row, newline included, from the header of File_Path; row n starts at
        /// byte n * Line_Width.
        /// </summary>
        private static int Line_Width = 0;
        /// <summary>
        /// Chooses between FindCategory's natural-state rules (true) and its retry rules (false).
        /// </summary>
        private static bool NotModaf = true;
        /// <summary>
        /// Used only with CompareOptions.Ordinal, which compares code units, so the culture does
        /// not change the result.
        /// </summary>
        private static System.Globalization.CultureInfo arCulture =
            new System.Globalization.CultureInfo("ar");
        /// <summary>
        /// Upper bound for IDs accepted by RetrieveByID; a larger number gives an empty record
        /// without any file lookup.
        /// </summary>
        private static int MaxRawyID = 1000000;

        #endregion


        #endregion GOBAL VARIABLES...
    }//Rawy
}
