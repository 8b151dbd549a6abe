/*
 * Finds narrator records and their linked data in indexed flat files under the run folder, and
 * normalizes Arabic name text for those lookups. A record is found in two steps: GetPosition
 * ternary-searches the fixed-width F108.POS key file for a byte offset, then Decrypt_At_Postion
 * reads and decrypts the one F108.ENC line at that offset, and RetrieveRawy splits it on tabs into
 * a Scientest. The search entry points clean each comma-separated name part and look it up in
 * sorted key files that map keys to Int32 ids. Name matches are united into the static TempID, and
 * the RotbaNo, Tabaka and YearOfDeath lookups are then intersected into it. All of this runs
 * through shared static fields such as Index, TempID, File_Path, Line_Width and reader, so a key
 * file's header must be loaded into File_Path and Line_Width before Ternary_Search runs, and one
 * search must finish before the next one starts.
 */
using System;
using System.Text;
using Microsoft.Win32;
using System.IO;
using System.Data;
using System.Collections;
using System.Security.Cryptography;
using Iesi.Collections;//For Set Operations
namespace LANNOVIA
{
    public class Scientest
    {
        /// <summary>
        /// Set by RetrieveRawy from column 25 when the record line is long enough, or by
        /// RetrieveRawy_Original through the F102.enc lookup; RetrieveByID(string) sets it to "0"
        /// for id 0.
        /// </summary>
        public string New_ID;
        /// <summary>
        /// Filled from F110.enc by Get_Tahzeeb_ID after the record line is parsed; it is the empty
        /// string when that file has no line for the id.
        /// </summary>
        public string Tahzeeb_ID;
        /// <summary>
        /// Column 0 of the decrypted record line. It stays null when the id is not indexed or
        /// decryption fails, and RetrieveByID tests for null to decide whether to retry with the
        /// replacement id.
        /// </summary>
        public string ID;
        public string Gender;
        public string Name;
        public string Shohra;
        public string Badeel;
        public string Konia;
        public string Lakab;
        public string San3a;
        public string Wasf;
        public string Mazhab;
        public string Nasab;
        /// <summary>
        /// Parsed from column 11, and 0 when that column is not an integer. In a query, a value
        /// above 0 adds a rank filter through SearchRotbaNo, so 0 means no filter.
        /// </summary>
        public int RotbaNo;
        public string WasfRotba;
        /// <summary>
        /// Column 13, kept as text. IsSahaby compares it with "1"; in a query, a non-empty value is
        /// looked up through SearchTabaka.
        /// </summary>
        public string Tabaka;
        /// <summary>
        /// Ekhtelaat and Tadleese are true only when columns 14 and 15 hold exactly "1"; any other
        /// text, including an empty column, gives false.
        /// </summary>
        public bool Ekhtelaat;
        public bool Tadleese;
        public string YearOfBirth;
        /// <summary>
        /// In a query this is either one year or a range "a-b"; SearchYearOfDeath picks the
        /// single-year index or the range index by the number of '-' separated parts.
        /// </summary>
        public string YearOfDeath;
        public string Age;
        public string BaladEkama;
        public string BaladWafa;
        public string Mawaally;
        /// <summary>
        /// Parallel to Karaba_Relative: entry i of each list comes from the same '#'-separated
        /// entry in F103.enc, split at '$'. Get_Karaba replaces both lists with new ones on every
        /// retrieval that reaches it, so after that they are empty lists, not null.
        /// </summary>
        public ArrayList Karaba_Relation;
        public ArrayList Karaba_Relative;
        public string Karaba;
        /// <summary>
        /// Bokhary and Moslem are true only when columns 23 and 24 are exactly "1"; the raw column
        /// text is kept as well, in Bokhary_Rotba and Moslem_Rotba.
        /// </summary>
        public bool Bokhary;
        public bool Moslem;
        public string Bokhary_Rotba;
        public string Moslem_Rotba;
        /// <summary>
        /// Column 26, kept as text; SearchMarweyaat searches the count index separately, by number.
        /// </summary>
        public string Marweyaat_Count;
        public Hashtable Gar7AndTa3dyl;
        /// <summary>
        /// Filled by FindStates with one number per piece of its input: the digits after an "s"
        /// marker, or 0 for a piece without one.
        /// </summary>
        private static int[] cat;
        // Run folder, in which this dll if.
        public static string Current_Directory = Directory.GetCurrentDirectory();

        /// <summary>
        /// Ids found by the most recent single lookup, such as one name part, one rank, one Tabaka
        /// or one year. Each Compare method clears it first and then merges it into TempID, so
        /// after a search its count tells whether the last lookup found anything.
        /// </summary>
        private static ArrayList Index = new ArrayList();
        /// <summary>
        /// Running result of a search: name matches are united into it and the other criteria are
        /// intersected into it. Ordinary_Search_New returns this very list, so a caller that keeps
        /// it sees it change on the next search.
        /// </summary>
        private static ArrayList TempID = new ArrayList();
        /// <summary>
        /// Entries of the form "part#categories" for name parts that occur more than once, built by
        /// Get_Repeated_Tokens; a part A given twice is stored as "A#66".
        /// </summary>
        private static ArrayList Repeated_Tokens = new ArrayList();
        /// <summary>
        /// ObjectData entries read from F105_PH.enc in file order. CompareYear takes each entry's
        /// physicalLoc as a start offset and the next entry's as the end, so the last entry serves
        /// only as an end.
        /// </summary>
        private static ArrayList YearRange = new ArrayList();

        // used to know what is the token: brand، nickname..
        // will be filled with any kind of statement of the word
        // konia:1, name:6
        private static int iState = 0;

        // Read from the Indices
        private static string m_name = "";
        /// <summary>
        /// m_name, m_nasab and the others below receive the original, diacritized words that
        /// ReturnOriginal picks through the ind_* position lists. ReturnOriginal only appends to
        /// them; it does not reset them.
        /// </summary>
        private static string m_nasab = "";
        private static string m_shohra = "";
        private static string m_lakab = "";
        private static string m_wasf = "";
        private static string m_konia = "";
        private static string m_san3a = "";
        private static string m_mawaally = "";

        /// <summary>
        /// Set once YearRange has been loaded from F105_PH.enc, so that file is read only on the
        /// first range query of a run.
        /// </summary>
        private static bool bYear = false;

        /// <summary>
        /// Each ind_* string holds comma-separated groups of space-separated word positions into
        /// originalStr, for example "0 1,4", which ReturnOriginal turns back into words.
        /// </summary>
        private static string ind_name = "";
        private static string ind_nasab = "";
        private static string ind_mawaally = "";
        private static string ind_lakab = "";
        private static string ind_wasf = "";
        private static string ind_konia = "";
        private static string ind_san3a = "";

        // Vars used to write the observed indices       
        private static string nameIndex = "";
        /// <summary>
        /// nameIndex, nasabIndex and the others here are filled by WriteInVars: text is appended
        /// with ',' between entries, and text already present as a substring is not added again.
        /// </summary>
        private static string nasabIndex = "";
        private static string mawaallyIndex = "";
        private static string lakabIndex = "";
        private static string wasfIndex = "";
        private static string koniaIndex = "";
        private static string san3aIndex = "";
        // Original and clean strings
        private static string originalStr = "";
        /// <summary>
        /// originalStr keeps the text before normalization and cleanStr the normalized text.
        /// SubStringToIndices finds word positions in cleanStr and ReturnOriginal reads the words
        /// at those positions from originalStr, so the positions line up only while both texts keep
        /// the same word order and count.
        /// </summary>
        private static string cleanStr = "";
        // Temp used string for caching purposes
        private static string tempStr = "";
        /// <summary>
        /// CleanString stores here its text with the #s0 to #s6 markers still in place, before they
        /// are turned into commas.
        /// </summary>
        private static string sTemp = "";


        // In case we send null value
        private static bool bAnding = true;

        // Helps finding the situation within the array
        private static int NoOfWordsOriginal = 0;
        private static int NoOfWordsAnalyzed = 0;

       
        // Helps while reading a file
        private static string File_Path = "";
        /// <summary>
        /// File_Path and Line_Width describe the key file that Ternary_Search and Get_Position
        /// read: its path, and the fixed byte length of each line, so line n starts at byte n *
        /// Line_Width. GetPosition, CompareYear and the Compare methods set both from the file's
        /// first line, which holds the line count and the width separated by a tab, before they
        /// search.
        /// </summary>
        private static int Line_Width = 0;
        private static bool NotModaf = true;

        /// <summary>
        /// Shared by Temp, CompareYear, CompareStringTernary and CompareInvertedTernary; each of
        /// them assigns a new reader here before use.
        /// </summary>
        private static StreamReader reader = null;

        //culture info
        private static System.Globalization.CultureInfo arCulture =
            new System.Globalization.CultureInfo("ar");

        // Max Rawy ID
        private static int MaxRawyID = 1000000;

        private static string m_badeel;
           


        ///FILES CREATED AFTER REMOVING SOME CHAPTERS FROM THE MAIN PROGRAM
        private static Hashtable table;
        /// <summary>
        /// table maps the decimal code of a character to the code of its replacement, and table2
        /// maps back. Temp fills both from the same lines, column 0 and column 2, so a code
        /// repeated in either column makes Hashtable.Add throw.
        /// </summary>
        private static Hashtable table2;

        /// <summary>
        /// Loads table and table2 through Temp the first time a Scientest is built, and again
        /// whenever table is still empty; later constructions skip the load.
        /// </summary>
        public Scientest()
        {
            if (table == null || table.Count <= 0)
                Temp();
        }

        public static string[] GetShiokh(string RawyID)
        {
            // Stays null when the id is not found, so callers can tell "not found" (null) from
            // "found but empty", which comes back as an array holding one empty string.
            string[] strs = null;
            //read
            string File_Path = Current_Directory + "\\Files\\Helper Files\\Shiokh.txt";
            Search search = new Search();
            search.Init(File_Path);
            string result = search.Get_Data(RawyID);

            if (result != null)
            {
                // A line "12\t4,9" yields ["4", "9"]; the key column itself is dropped. The
                // matched line must contain a tab, since the second column is read without a
                // check.
                string final = result.Split('\t')[1];
                strs = final.Split(',');
            }
            return strs;
        }
        /// <summary>
        /// Same lookup as GetShiokh, on Talameeze.txt; GetRawyAHadith below does the same on
        /// RawyA7adeeth.txt.
        /// </summary>
        public static string[] GetTalameez(string RawyID)
        {
            string[] strs = null;
            //read
            string File_Path = Current_Directory + "\\Files\\Helper Files\\Talameeze.txt";
            Search search = new Search();
            search.Init(File_Path);
            string result = search.Get_Data(RawyID);

            if (result != null)
            {
                string final = result.Split('\t')[1];
                strs = final.Split(',');
            }
            return strs;
        }
        public static string[] GetRawyAHadith(string RawyID)
        {
            string[] strs = null;
            // read
            string File_Path = Current_Directory + "\\Files\\Helper Files\\RawyA7adeeth.txt";
            Search search = new Search();
            search.Init(File_Path);
            string result = search.Get_Data(RawyID);

            if (result != null)
            {
                string final = result.Split('\t')[1];
                strs = final.Split(',');
            }
            return strs;
        }

        /// <summary>
        /// True only when the retrieved record's Tabaka is exactly "1". An id that is not found
        /// yields a Scientest whose Tabaka is null, and so false.
        /// </summary>
        public static bool IsSahaby(string RawyID)
        {
            // RetrieveByID(string) returns null for an id with no digits.
            Scientest Rawy = RetrieveByID(RawyID);
            //if Tabaka == 1
            if (Rawy != null && Rawy.Tabaka == "1")
                return true;
            else
                return false;
        }

        /// <summary>
        /// Returns the whole second tab column of the matching Rawy_Asanyeed.txt line, unsplit, or
        /// null when there is no such line.
        /// </summary>
        public static string Get_Rawy_Asanyeed(string Rawy_ID)
        {
            string Asanyeed = null;
            string File_Path = Current_Directory + "\\Files\\Helper Files\\Rawy_Asanyeed.txt";
            Search search = new Search();
            //Read
            search.Init(File_Path);
            string result = search.Get_Data(Rawy_ID);

            if (result != null)
            {
                Asanyeed = result.Split('\t')[1];
            }
            return Asanyeed;
        }

        /// <summary>
        /// Reads the id's entry from F104.enc through Get_Data_Encrypted and returns its second
        /// column split at '#'. Unlike the helper-file lookups above, it returns an empty list, not
        /// null, when the id is missing.
        /// </summary>
        public static ArrayList Gar7_And_3adalah(string Rawy_ID)
        {
            /// Read
            string[] arr = null;
            ArrayList final = new ArrayList();
            string File_Path = Current_Directory + "\\ProjectFiles\\Files\\S1\\R3\\F104.enc";
            Search search = new Search();
            search.Init(File_Path);
            string result = search.Get_Data_Encrypted(Rawy_ID);

            if (result != null)
            {
                // Empty pieces are kept, so "a##b" gives three entries with an empty one in the
                // middle.
                arr = result.Split('\t')[1].Split('#');
                for (int i = 0; i < arr.Length; i++)
                    final.Add(arr[i]);
            }

            return final;
        }




        /// <summary>
        /// Clean: removes tashkeel and the salutation, and joins رسول الله into one token
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        private static string CleanOriginalStr(string text)
        {
            char[] delimiters = { ',', '،', ' ' };
            // Only resets originalStr; the cleaned text is returned, not stored in it.
            originalStr = "";
            string temp = "";
            if (text != "")
            {
                // Padding with spaces lets " و " match a standalone و at either end, so it is
                // removed only as a separate word, never from inside a word. String.Replace does
                // not reuse the space it consumed, so of two such words in a row only the first
                // goes.
                text = ' ' + text.Trim() + ' ';
                text = text.Replace(" و ", " ");
                text = text.Replace('-', ' ');
                

                // Mark the alef carrying tanween
                char[] cToken = text.ToCharArray();
                // The i > 0 test keeps cToken[i - 1] in range.
                for (int i = 0; i < cToken.Length; i++)
                {
                    // 1611 is the Arabic fathatan mark and 1575 the bare alef. The alef before the
                    // mark becomes '$', which RemoveTashkeel deletes, while the mark itself is
                    // dropped as a diacritic, so both characters leave the text.
                    if (i > 0 && cToken[i] == 1611 && cToken[i - 1] == 1575)
                        cToken[i - 1] = '$';
                }
                temp = RemoveTashkeel(new String(cToken));

                // The salutation is matched only in this exact, diacritic-free form, which is why
                // the replacement runs after RemoveTashkeel.
                temp = temp.Replace("صلي الله عليه وسلم", "");
                //cleaning
                temp = temp.Replace("  ", " ");
                //cleaning

                temp = temp.Replace("رسول الله", "رسول_الله");                

                temp = temp.Trim(delimiters);
            }
            return temp;
        }

        /// <summary>
        /// Normalizes one comma-free name part for index lookup: letter variants are unified,
        /// diacritics removed, a leading article dropped, connector words brought to one form,
        /// marker phrases turned into commas and the article after connectors removed. Every word
        /// replacement relies on the text being padded with a space on each side, so only whole
        /// words match.
        /// </summary>
        private static string CleanString(string text)
        {
            char[] delimiters = { ',', '،', ' ' };
            sTemp = "";
            string temp = "";
            if (text != "")
            {
                text = text.Trim();
                // Alef maqsura becomes ya, the hamza and madda alefs become bare alef, and ta
                // marbuta becomes ha, so spelling variants compare equal with the index keys.
                text = text.Replace("ى", "ي");
                text = text.Replace("أ", "ا");
                text = text.Replace("إ", "ا");
                text = text.Replace("آ", "ا");
                text = text.Replace("ة", "ه");
                temp = RemoveTashkeel(text);

                // Only the first word can lose a leading "ال", and the test is on the first two
                // characters, so any first word starting with those two letters is shortened: "الX
                // Y" becomes "X Y".
                if (temp.StartsWith("ال"))
                    temp = temp.Substring(2);

                // Re-padding after the trim is what lets the space-bounded replacements below
                // match the first and the last word.
                temp = ' ' + temp.Trim() + ' ';

                //For Verification
                temp = temp.Replace(" ابن ", " بن ");
                // String.Replace does not reuse the space it consumed, so in " ابي ابي " only the
                // first word changes; the same holds for every space-bounded replacement in this
                // method.
                temp = temp.Replace(" بني ", " بنو ");
                temp = temp.Replace(" ابنه ", " بنت ");
                temp = temp.Replace(" ابي ", " ابو ");
                temp = temp.Replace(" ابا ", " ابو ");

                temp = temp.Replace(" ذا ", " ذو ");
                temp = temp.Replace(" ذي ", " ذو ");

                temp = temp.Replace(" اخي ", " اخو ");
                temp = temp.Replace(" اخا ", " اخو ");


                // Each phrase that introduces a part of the name becomes a "#sN" marker whose
                // number is the category code WriteInVars uses (1 konia, 2 lakab, 3 nasab, 4
                // san3a, 5 Wasf, 6 name, with 0 for the general forms).
                temp = temp.Replace(" وهو ", " #s0 ");
                temp = temp.Replace(" واسمه ", " #s6 ");
                temp = temp.Replace(" وكنيته ", " #s1 ");
                temp = temp.Replace(" ونسبه ", " #s3 ");
                temp = temp.Replace(" ويعني ", " #s0 ");
                temp = temp.Replace(" وصنعته ", " #s4 ");
                temp = temp.Replace(" وشهرته ", " #s6 ");
                temp = temp.Replace(" ولقبه ", " #s2 "); 
                temp = temp.Replace(" ووصفه ", " #s5 ");



                // The same phrases with their other suffix, then the forms without a leading و;
                // each replacement is bounded by spaces, so no group can match inside a word of
                // another.
                temp = temp.Replace(" وهي ", " #s0 ");
                temp = temp.Replace(" واسمها ", " #s6 ");
                temp = temp.Replace(" وكنيتها ", " #s1 ");
                temp = temp.Replace(" ونسبها ", " #s3 ");
                temp = temp.Replace(" وصنعتها ", " #s4 ");
                temp = temp.Replace(" وشهرتها ", " #s6 ");
                temp = temp.Replace(" ولقبها ", " #s2 ");
                temp = temp.Replace(" ووصفها ", " #s5 ");
                temp = temp.Replace(" هو ", " #s0 ");
                temp = temp.Replace(" هي ", " #s0 ");
                temp = temp.Replace(" اسمه ", " #s6 ");
                temp = temp.Replace(" اسمها ", " #s6 ");
                temp = temp.Replace(" كنيته ", " #s1 ");
                temp = temp.Replace(" كنيتها ", " #s1 ");
                temp = temp.Replace(" نسبه ", " #s3 ");
                temp = temp.Replace(" نسبها ", " #s3 ");
                temp = temp.Replace(" يعني ", " #s0 ");
                temp = temp.Replace(" صنعته ", " #s4 ");
                temp = temp.Replace(" صنعتها ", " #s4 ");
                temp = temp.Replace(" لقبه ", " #s2 "); 
                temp = temp.Replace(" لقبها ", " #s2 ");
                temp = temp.Replace(" شهرته ", " #s6 ");
                temp = temp.Replace(" شهرتها ", " #s6 ");
                temp = temp.Replace(" وصفه ", " #s5 ");
                temp = temp.Replace(" وصفها ", " #s5 ");
                temp = temp.Replace(" صفته ", " #s5 ");

                //Now Clean the state markers, parts of identify the Rawy
                sTemp =temp.Trim();
                // After the marked copy is kept in sTemp, every marker becomes a comma, so each
                // introduced part ends up as its own comma-separated segment.
                temp = temp.Replace(" #s0 ", " , ");
                temp = temp.Replace(" #s1 ", " , ");
                temp = temp.Replace(" #s2 ", " , ");
                temp = temp.Replace(" #s3 ", " , ");
                temp = temp.Replace(" #s4 ", " , ");
                temp = temp.Replace(" #s5 ", " , ");
                temp = temp.Replace(" #s6 ", " , ");

                //For Verification
                temp = temp.Replace(" رسول الله ", " النبي ");
                temp = temp.Replace(" رسول_الله ", " النبي ");
                temp = temp.Replace(" صلي الله عليه و سلم ", " ");
                // A doubled article after these two words is reduced first, so the test below sees
                // the article standing alone.
                temp = temp.Replace(" مولي ال ال", " مولي ال ");
                temp = temp.Replace(" مولاه ال ال", " مولاه ال ");

                // When the article stands as a separate word after مولي or مولاه it is kept;
                // otherwise the article is removed from the word that follows, so " مولي الX"
                // becomes " مولي X".
                if (temp.IndexOf(" مولي ال ") >= 0 || temp.IndexOf(" مولاه ال ") >= 0)
                {
                }
                else
                {
                    temp = temp.Replace(" مولي الرسول", " مولي النبي ");
                    temp = temp.Replace(" مولي ال", " مولي ");
                    temp = temp.Replace(" مولاه ال", " مولاه ");
                }

                //Next is correcting the typing mistakes
                temp = temp.Replace(" المقريء ", " المقرئ ");
                temp = temp.Replace(" القاريء ", " القارئ ");
                temp = temp.Replace(" المقابري ", " المقبري ");
                temp = temp.Replace(" الحجبي ", " الحاجب ");
                temp = temp.Replace(" البائع ", " البياع ");
                temp = temp.Replace(" الاسكاف ", " الاسكافي ");

                // The article is stripped from the word after each connector, and the search
                // strings are not bounded by a space at their end, so " بن الX" becomes " بن X"
                // for any word X.
                temp = temp.Replace(" ام ال", " ام ");
                temp = temp.Replace(" ابو ال", " ابو ");
                temp = temp.Replace(" بن ال", " بن ");
                temp = temp.Replace(" بنت ال", " بنت ");
                temp = temp.Replace(" ابنه ال", " ابنه ");
                temp = temp.Replace(" اخو ال", " اخو ");
                temp = temp.Replace(" اخت ال", " اخت ");
                temp = temp.Replace(" بنو ال", " بنو ");
                temp = temp.Replace(" جد ال", " جد ");
                temp = temp.Replace(" والد ال", " والد ");
                temp = temp.Replace(" والده ال", " والده ");


                // All commas become the Arabic comma, the spaces around them are squeezed out,
                // doubled commas are merged, and every comma is then spaced as " ، ": "a , ,b"
                // ends as "a ، b".
                temp = temp.Replace(",", "،");
                // there are redundancies we need to reduce them
                temp = temp.Replace(" ، ", "،");
                temp = temp.Replace(" ،", "،");
                temp = temp.Replace("، ", "،");
                temp = temp.Replace("،،", "،");

                temp = temp.Replace("،", " ، ");

                // A loop, unlike the single Replace passes above, so any run of spaces ends as
                // one.
                while (temp.IndexOf("  ") >= 0)
                    temp = temp.Replace("  ", " ");

                // Trimming commas and spaces from both ends removes a comma that was first or
                // last; a part that held only markers can end as the empty string, which callers
                // skip.
                temp = temp.Trim(delimiters);
            }

            return temp;
        }

        /// <summary>
        /// Keeps ASCII digits only; Arabic-Indic digits and all other characters are dropped, so
        /// "R-0042" gives "0042", and text without an ASCII digit gives "".
        /// </summary>
        public static string Remove_Any_Characters_Except_Numbers(string text)
        {
            string final ="";
            StringBuilder chars = new StringBuilder();
            int len = text.Length;
            for (int i = 0; i < len; i++)
            {
                char singlechar = text[i];
                if (singlechar >= '0' && singlechar <= '9')
                {
                    chars.Append(singlechar);
                }
            }//for
            final = chars.ToString();
            return final;
        }



        /// <summary>
        /// Removes diacritics, tatweel, quotes and every character outside a small allowed set,
        /// then puts commas and hyphens into one spaced form. Other methods rely on two side
        /// effects: any '$' vanishes, which is how CleanOriginalStr deletes marked alefs, and '_'
        /// survives.
        /// </summary>
        public static string RemoveTashkeel(string text)
        {
            char[] delimiters = { ',', '،', ' '};
            string result = "";
            StringBuilder Sb = new StringBuilder();

            // Double quotes are first turned into '$' and all '$' are then removed, so both kinds
            // of character disappear here.
            text = text.Replace('"', '$');
            text = text.Replace("$", "");
            text = text.Replace(",", "،");
            text = text.Replace("\t", " ");

            if (text.StartsWith(" "))
                text = text.Substring(1);

            int len = text.Length;
            for (int i = 0; i < len; i++)
            {
                // Code points 1611 to 1618 (U+064B to U+0652) are the Arabic tanween, short-vowel,
                // shadda and sukun marks, skipped before any other test.
                char singlechar = text[i];
                //هو تشكيل: “ ُ, “, ً, “ ّ, “ ٌ, “ َ, ” ِ, “ 
                if ((singlechar >= 1611) && (singlechar <= 1618))
                    continue;

                // Tatweel ('ـ', code 1600) lies inside the letter range kept below, so this switch
                // is what removes it.
                switch (singlechar)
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
                }// keep Arabic letters, digits, spaces and separators
                // Kept: Arabic letters from hamza to ya (1569 to 1610), ASCII digits, space, the
                // Arabic comma, hyphen and underscore. Latin letters and other punctuation are
                // dropped; ASCII commas were already mapped to the Arabic comma above.
                if ((singlechar >= 1569 && singlechar <= 1610) || (singlechar >= '0' && singlechar <= '9') ||
                    singlechar == ' ' || singlechar == '،' || singlechar == '-' || singlechar == '_')
                {
                    Sb.Append(singlechar);
                }
            }//for
            result = Sb.ToString();

            // priliminary next step is cleaning commas and split the string with commas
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

            // Commas and spaces are trimmed from both ends, but '-' is not in the set, so "a-"
            // ends as "a -".
            result = result.Trim(delimiters);


            return result;
        }//RemoveTashkeel



        /// <summary>
        /// Same steps as RemoveTashkeel, but the filter keeps only Arabic letters and spaces.
        /// Digits, commas, hyphens and underscores are dropped, so for letters a and b the text
        /// "a،1-b" ends as "ab".
        /// </summary>
        public static string Remove_Any_Characters_Except_Arabic_Characters(string text)
        {
            char[] delimiters = { ',', '،', ' ' };
            string result = "";
            StringBuilder Sb = new StringBuilder();

            text = text.Replace('"', '$');
            text = text.Replace("$", "");
            text = text.Replace(",", "،");
            text = text.Replace("\t", " ");

            if (text.StartsWith(" "))
                text = text.Substring(1);

            int len = text.Length;
            for (int i = 0; i < len; i++)
            {
                char singlechar = text[i];
                //هو تشكيل: “ ُ, “, ً, “ ّ, “ ٌ, “ َ, ” ِ, “ 
                if ((singlechar >= 1611) && (singlechar <= 1618))
                    continue;

                switch (singlechar)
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
                }// keep Arabic letters and spaces
                if ((singlechar >= 1569 && singlechar <= 1610) || (singlechar == ' '))
                {
                    Sb.Append(singlechar);
                }
            }//for
            result = Sb.ToString();

            // priliminary next step is cleaning commas and split the string with commas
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

            result = result.Trim(delimiters);


            return result;
        }//Remove_Any_Characters_Except_Arabic_Characters



        /// <summary>
        /// Intersects ComingID with TempID by sorting one list and binary-searching it for each
        /// item of the other, with the same handling of empty lists as AndingIDs; BinarySearch
        /// needs the searched list sorted, which is why the Sort comes first.
        /// </summary>
        private static void AndingIDs_OLD(ArrayList ComingID)
        {
            if (ComingID.Count > 0 && TempID.Count > 0)
            {
                ArrayList commonIDs = new ArrayList();
                int i = 0;
                if (TempID.Count < commonIDs.Count)
                {
                    ComingID.Sort();
                    for (i = 0; i < TempID.Count; i++)
                        if (ComingID.BinarySearch(TempID[i]) >= 0)
                            commonIDs.Add(TempID[i]);
                }
                else
                {
                    TempID.Sort();
                    for (i = 0; i < ComingID.Count; i++)
                        if (TempID.BinarySearch(ComingID[i]) >= 0)
                            commonIDs.Add(ComingID[i]);
                }

                if (commonIDs.Count == 0)
                {
                    bAnding = false;
                    TempID.Clear();
                }
                else
                {
                    TempID.Clear();
                    TempID.AddRange(commonIDs);
                }
            }
            else if (TempID.Count == 0)
                TempID.AddRange(ComingID);
            else if (ComingID.Count == 0)
            {
                bAnding = false;
                TempID.Clear();
            }
        }//AndingIDs
        /// <summary>
        /// Unites ComingID into TempID by binary-searching a sorted list for the other's items and
        /// appending what is missing. When TempID is the smaller list, the additions go into
        /// ComingID, which is then copied into TempID, so the caller's list is modified.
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
                }
            }
            else if (TempID.Count == 0)
            {

                TempID.Clear();
                TempID.AddRange(ComingID);
            }
        }//OringIDs
        
        /// <summary>
        /// Intersects TempID with ComingID. An empty TempID counts as no filter yet and is seeded
        /// with ComingID; an empty ComingID or an empty intersection clears TempID and sets bAnding
        /// to false, after which the searches return nothing. TempID {3, 5, 8} with ComingID {5, 8,
        /// 9} leaves {5, 8}.
        /// </summary>
        private static void AndingIDs(ArrayList ComingID)
        {
            if (ComingID.Count > 0 && TempID.Count > 0)
            {
                Iesi.Collections.Set set1 = new Iesi.Collections.HashedSet(TempID);
                Iesi.Collections.Set set2 = new Iesi.Collections.HashedSet(ComingID);
                // Iesi.Collections overloads & and | as intersection and union and returns a new
                // set; the order of TempID afterwards follows that set's enumeration, not the
                // input order.
                set1 = set1 & set2;
                TempID.Clear();
                if (set1.Count == 0)
                    bAnding = false;
                else
                {
                    foreach (Object o in set1)
                        TempID.Add(o);                    
                }
            }
            else if (TempID.Count == 0)
                TempID.AddRange(ComingID);
            else if (ComingID.Count == 0)
            {
                bAnding = false;
                TempID.Clear();
            }
        }//AndingIDs

        /// <summary>
        /// Unites ComingID into TempID, and copies ComingID when TempID is empty. An empty ComingID
        /// with a non-empty TempID leaves TempID and bAnding as they were.
        /// </summary>
        private static void OringIDs(ArrayList ComingID)
        {
            if (ComingID.Count > 0 && TempID.Count > 0)
            {
                Iesi.Collections.Set set1 = new Iesi.Collections.HashedSet(TempID);
                Iesi.Collections.Set set2 = new Iesi.Collections.HashedSet(ComingID);
                set1 = set1 | set2;
                TempID.Clear();

                if (set1.Count > 0)
                {
                    foreach (Object o in set1)
                        if (TempID.IndexOf(o) > -1)
                        {
                        }
                        else
                            TempID.Add(o);

                }
            }
            else if (TempID.Count == 0)
            {

                TempID.Clear();
                TempID.AddRange(ComingID);
            }
        }//OringIDs

        /// <summary>
        /// Returns the union of the two lists as a new list, except that when one side is empty the
        /// other list itself is returned, not a copy; when both are empty a new empty list comes
        /// back.
        /// </summary>
        private static ArrayList Oring2Arrays(ArrayList Array1, ArrayList Array2)
        {
            ArrayList retArray = new ArrayList();

            if (Array1.Count > 0 && Array2.Count > 0)
            {
                Iesi.Collections.Set set1 = new Iesi.Collections.HashedSet(Array1);
                Iesi.Collections.Set set2 = new Iesi.Collections.HashedSet(Array2);
                set1 = set1 | set2;

                if (set1.Count > 0)
                {
                    foreach (Object o in set1)
                        if (retArray.IndexOf(o) > -1)
                        {
                        }
                        else
                            retArray.Add(o);

                }
            }
            else
            {
                if (Array1.Count > 0)
                    return Array1;
                else if (Array2.Count > 0)
                    return Array2;
            }
            return retArray;
        }//OringIDs

        /// <summary>
        /// Returns a new list of the ids common to both; if either side is empty the result is
        /// empty, unlike AndingIDs, which treats an empty running list as no filter.
        /// </summary>
        private static ArrayList Anding2Arrays(ArrayList Array1, ArrayList Array2)
        {
            ArrayList retArray = new ArrayList();

            if (Array1.Count > 0 && Array2.Count > 0)
            {
                Iesi.Collections.Set set1 = new Iesi.Collections.HashedSet(Array1);
                Iesi.Collections.Set set2 = new Iesi.Collections.HashedSet(Array2);
                set1 = set1 & set2;
                if (set1.Count > 0)
                {
                    foreach (Object o in set1)
                        retArray.Add(o);
                }

            }
            return retArray;
        }//AndingIDs











        /// <summary>
        /// Joins the words from lastIndex up to the first empty string, then splits them again on
        /// spaces: ["a", "b", "", "c"] with lastIndex 0 gives ["a", "b"]. A start past the end, or
        /// an empty first word, gives an empty array.
        /// </summary>
        private static string[] ArrangeArray(string[] strArray, int lastIndex)
        {
            string[] tempArray = new string[0];
            string strTemp = "";
            for (int i = lastIndex; i < strArray.Length; i++)
            {
                if (strArray[i] != "")
                    strTemp = strTemp + strArray[i] + ' ';
                else
                {
                    break;
                }
            }

            if (strTemp.Trim() != "")
                tempArray = strTemp.Trim().Split(' ');

            return tempArray;
        }

        /// <summary>
        /// Looks the id up in F100.enc in R3, the file RetrieveByID consults when a record is not
        /// found directly, and returns its second column; it returns "" when there is no line, the
        /// column is empty, or the lookup throws.
        /// </summary>
        public static string GetNumberInReplacedIDs(string OldID)
        {
            try
            {
                string File_Path = Current_Directory + "\\ProjectFiles\\Files\\S1\\R3\\F100.enc";

                Search search = new Search();
                search.Init(File_Path);

                string result = search.Get_Data(OldID);
                if (result != null)
                {
                    string final = result.Trim().Split('\t')[1];
                    if (final.Length != 0)
                        return final;
                }
            }
            catch (System.Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            return "";
        }

        
        /// Added later on for some indexing studies
        public static Scientest RetrieveByID(int id)
        {
            Scientest tempScientest = new Scientest();
            if ((id > 0) && id <= MaxRawyID)
            {
                tempScientest = RetrieveRawy(id.ToString());
                if (tempScientest == null || tempScientest.ID == null)
                {
                    string File_Path = Current_Directory + "\\ProjectFiles\\Files\\S1\\R3\\F100.enc";
                    Search search = new Search();
                    search.Init(File_Path);

                    string result = search.Get_Data(id.ToString());

                    if (result != null)
                    {
                        string final = result.Trim().Split('\t')[1];
                        if (final.Length != 0)
                            tempScientest = RetrieveRawy(final);
                    }
                }
            }
            return tempScientest;
        }//RetrieveByID
        
        /// <summary>
        /// try to retrieve the Rawy based on his New_ID or Old_ID convert a person in new ID into his relevant in old ID 
        /// then return him
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static Scientest RetrieveByID(string id)
        {
            // Kept when anything below throws, for example int.Parse overflowing on more than ten
            // digits, so such input returns a blank Scientest rather than null.
            Scientest tempScientest = new Scientest();
            try
            {
                id = Remove_Any_Characters_Except_Numbers(id);
                if (id == "")
                    return null;

                // Parsing and printing back drops leading zeros, so "0042" is looked up as "42".
                int di = int.Parse(id);
                id = di.ToString();

                if ((di > 0) && di <= MaxRawyID)
                {                   

                    tempScientest = RetrieveRawy(id.ToString());

                    if (tempScientest == null || tempScientest.ID == null)
                    {


                        string File_Path = Current_Directory + "\\ProjectFiles\\Files\\S1\\R3\\F100.enc";
                        Search search = new Search();
                        search.Init(File_Path);

                        string result = search.Get_Data(id);
                        if (result != null)
                        {
                            string final = result.Trim().Split('\t')[1];
                            if (final.Length != 0)
                                tempScientest = RetrieveRawy(final);
                        }
                    }
                }//if
                else if (di == 0)
                {
                    // Id 0 gets a placeholder with empty names and ID "0" instead of a file
                    // lookup; ids above MaxRawyID match neither branch and come back blank.
                    tempScientest.Name = "";
                    tempScientest.Shohra = "";
                    tempScientest.ID = "0";
                    tempScientest.New_ID = "0";
                    tempScientest.RotbaNo = 0;
                }
            }
            catch (System.Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            return tempScientest;
        }//RetrieveByID

        /// <summary>
        /// Looks the value up as a key in F110.enc, the same file Get_Tahzeeb_ID reads, takes the
        /// second column as the narrator id and retrieves it with RetrieveByID(string); returns
        /// null when no line matches.
        /// </summary>
        public static Scientest RetrieveBy_TahzeebID(string Tahzeeb_ID)
        {
            string File_Path = Current_Directory + "\\ProjectFiles\\Files\\S1\\R4\\F110.enc";
            Search search = new Search();
            search.Init(File_Path);

            string result = search.Get_Data(Tahzeeb_ID);
            if (result != null)
            {
                string Rawy_ID = result.Split('\t')[1];
                return RetrieveByID(Rawy_ID);
            }
            return null;
        }

        /// <summary>
        /// Parses the same F108.ENC line as RetrieveRawy, but reads each column from 12 on inside
        /// its own nested try, so the first missing column ends the reading. Column 22 is skipped,
        /// and New_ID comes from F102.enc through Get_New_ID rather than from column 25.
        /// </summary>
        private static Scientest RetrieveRawy_Original(string id)
        {
            Scientest scientest = new Scientest();
            string[] strArray;
            string Dec_Path = Current_Directory + "\\ProjectFiles\\Files\\S1\\R3\\";
            string fileName = "";

            int pos = 0;
            string ret = "";
            // GetPosition gives the byte offset of this narrator's encrypted line in F108.ENC, or
            // -1 when the id is not indexed.
            pos = GetPosition(id, 1);
            fileName = "F108.ENC";

            if (pos >= 0)
            {
                try
                {
                    ret = Decrypt_At_Postion(Dec_Path + fileName, pos);
                    strArray = ret.Split('\t');// store the line in strArray T.A.B!
                    int len = strArray.Length;

                    scientest.ID = strArray[0];
                    scientest.Gender = strArray[1];
                    scientest.Name = strArray[2];
                    scientest.Shohra = strArray[3];
                    scientest.Badeel = strArray[4];
                    scientest.Konia = strArray[5];
                    scientest.Lakab = strArray[6];
                    scientest.San3a = strArray[7];
                    scientest.Wasf = strArray[8];
                    scientest.Mazhab = strArray[9];
                    scientest.Nasab = strArray[10];
                    try
                    {
                        scientest.RotbaNo = int.Parse(strArray[11]);
                    }
                    catch
                    {
                        scientest.RotbaNo = 0;
                    }
                    try
                    {

                        scientest.WasfRotba = strArray[12];
                        try
                        {

                            scientest.Tabaka = strArray[13];
                            try
                            {

                                if (strArray[14] == "1")
                                    scientest.Ekhtelaat = true;
                                else
                                    scientest.Ekhtelaat = false;
                                try
                                {

                                    if (strArray[15] == "1")
                                        scientest.Tadleese = true;
                                    else
                                        scientest.Tadleese = false;
                                    try
                                    {
                                        scientest.YearOfBirth = strArray[16];
                                        try
                                        {
                                            scientest.YearOfDeath = strArray[17];
                                            try
                                            {
                                                scientest.Age = strArray[18];
                                                try
                                                {
                                                    scientest.BaladEkama = strArray[19];
                                                    try
                                                    {
                                                        scientest.BaladWafa = strArray[20];
                                                        try
                                                        {
                                                            scientest.Mawaally = strArray[21];
                                                            try
                                                            {
                                                                // 22 الاجتماع
                                                                scientest.Bokhary_Rotba = strArray[23];
                                                                if (strArray[23] == "1")
                                                                    scientest.Bokhary = true;
                                                                else
                                                                    scientest.Bokhary = false;
                                                                try
                                                                {
                                                                    scientest.Moslem_Rotba = strArray[24];
                                                                    if (strArray[24] == "1")
                                                                        scientest.Moslem = true;
                                                                    else
                                                                        scientest.Moslem = false;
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

                    // Reached only when columns 0 to 10 exist, since a missing one among them
                    // jumps to the outer catch and skips these lookups.
                    scientest.Tahzeeb_ID = Get_Tahzeeb_ID(id);
                    scientest.New_ID = Get_New_ID(id);
                    Get_Karaba(id.ToString(), ref scientest.Karaba_Relation, ref scientest.Karaba_Relative);


                }
                catch (System.Exception ex)
                {
                    Console.WriteLine(ex.Message);
                }
            }
            return scientest;
        }//RetrieveRawy

        /// <summary>
        /// Loads a narrator from the encrypted F108.ENC line found through F108.POS. Columns 0 to
        /// 11 must exist, or the IndexOutOfRange exception is caught and the object keeps only the
        /// fields set before it. Columns from 12 on are optional and are read only when present.
        /// </summary>
        private static Scientest RetrieveRawy(string id)
        {
            Scientest scientest = new Scientest();
            string[] strArray;
            string Dec_Path = Current_Directory + "\\ProjectFiles\\Files\\S1\\R3\\";
            string fileName = "";

            int pos = 0;
            string ret = "";

            // The id is reduced to ASCII digits, so "R42" and "42" find the same record; an id
            // with no digit returns null before any file is opened.
            id = Remove_Any_Characters_Except_Numbers(id);

            if (id == "")
                return null;

            // fileType 1 selects F108.POS, and GetPosition leaves File_Path and Line_Width
            // pointing at that key file.
            pos = GetPosition(id, 1);
            fileName = "F108.ENC";

            if (pos >= 0)
            {
                try
                {
                    // A failed decryption returns an "Error: " string, not an exception; the scholar
                    // is then left without an ID, as one not found.
                    ret = Decrypt_At_Postion(Dec_Path + fileName, pos);
                    if (ret.StartsWith("Error: "))
                        return scientest;
                    // Column layout: 0 ID, 1 Gender, 2 Name, 3 Shohra, 4 Badeel, 5 Konia, 6 Lakab,
                    // 7 San3a, 8 Wasf, 9 Mazhab, 10 Nasab, 11 RotbaNo; optional columns follow
                    // below.
                    strArray = ret.Split('\t');// store the line in strArray T.A.B!
                    int len = strArray.Length;

                    scientest.ID = strArray[0];
                    scientest.Gender = strArray[1];
                    scientest.Name = strArray[2];
                    scientest.Shohra = strArray[3];
                    scientest.Badeel = strArray[4];
                    scientest.Konia = strArray[5];
                    scientest.Lakab = strArray[6];
                    scientest.San3a = strArray[7];
                    scientest.Wasf = strArray[8];
                    scientest.Mazhab = strArray[9];
                    scientest.Nasab = strArray[10];

                    try
                    {
                        // A non-numeric or empty column becomes 0, the same value an unset query
                        // RotbaNo has.
                        scientest.RotbaNo = int.Parse(strArray[11]);
                    }
                    catch
                    {
                        scientest.RotbaNo = 0;
                    }

                    // Each optional column is read only when the line is long enough, so a short
                    // line leaves the later fields null or false instead of stopping at an
                    // exception.
                    if (len > 12)
                        scientest.WasfRotba = strArray[12];
                    if (len > 13)
                        scientest.Tabaka = strArray[13];
                    if (len > 14)
                        if (strArray[14] == "1")
                            scientest.Ekhtelaat = true;
                        else
                            scientest.Ekhtelaat = false;
                    if (len > 15)
                        if (strArray[15] == "1")
                            scientest.Tadleese = true;
                        else
                            scientest.Tadleese = false;
                    if (len > 16)
                        scientest.YearOfBirth = strArray[16];
                    if (len > 17)
                        scientest.YearOfDeath = strArray[17];
                    if (len > 18)
                        scientest.Age = strArray[18];
                    if (len > 19)
                        scientest.BaladEkama = strArray[19];
                    if (len > 20)
                        scientest.BaladWafa = strArray[20];
                    if (len > 21)
                        scientest.Mawaally = strArray[21];
                    // 22 الاجتماع
                    if (len > 22)
                        scientest.Karaba = strArray[22];
                    if (len > 23)
                    {
                        // The raw text is kept alongside the flag, so a value other than "1" is
                        // still visible in Bokhary_Rotba.
                        scientest.Bokhary_Rotba = strArray[23];
                        if (strArray[23] == "1")
                            scientest.Bokhary = true;
                        else
                            scientest.Bokhary = false;
                    }
                    if (len > 24)
                    {
                        scientest.Moslem_Rotba = strArray[24];
                        if (strArray[24] == "1")
                            scientest.Moslem = true;
                        else
                            scientest.Moslem = false;
                    }
                    if (len > 25)
                        scientest.New_ID = strArray[25];
                    if (len > 26)
                        scientest.Marweyaat_Count = strArray[26];

                    // Tahzeeb_ID and the Karaba lists come from separate lookup files keyed by the
                    // digits-only id, after the main line has been parsed.
                    scientest.Tahzeeb_ID = Get_Tahzeeb_ID(id);
                    Get_Karaba(id.ToString(), ref scientest.Karaba_Relation, ref scientest.Karaba_Relative);


                }
                catch (System.Exception ex)
                {
                    Console.WriteLine(ex.Message);
                }
            }
            return scientest;
        }//RetrieveRawy

        /// <summary>
        /// Returns the second column of the id's line in F110.enc in R4, or "" when there is none.
        /// Get_New_ID and Get_Rawy_ID below follow the same pattern on F102.enc and F101.enc.
        /// </summary>
        public static string Get_Tahzeeb_ID(string Rawy_ID)
        {
            string File_Path = Current_Directory + "\\ProjectFiles\\Files\\S1\\R4\\F110.enc";

            Search search = new Search();
            search.Init(File_Path);

            string result = search.Get_Data(Rawy_ID);
            if (result != null)
            {
                return result.Split('\t')[1];
            }
            return "";
        }//Get_Tahzeeb_ID

        public static string Get_New_ID(string Rawy_ID)
        {
            string File_Path = Current_Directory + "\\ProjectFiles\\Files\\S1\\R3\\F102.enc";
            Search search = new Search();
            search.Init(File_Path);

            string result = search.Get_Data(Rawy_ID);
            if (result != null)
            {
                return result.Split('\t')[1];
            }
            return "";
        }//Get_New_ID

        /// <summary>
        /// Reads F101.enc with the given value as key; the result is "" when there is no line for
        /// it.
        /// </summary>
        public static string Get_Rawy_ID(string New_ID)
        {
            string File_Path = Current_Directory + "\\ProjectFiles\\Files\\S1\\R3\\F101.enc";
            Search search = new Search();
            search.Init(File_Path);

            string result = search.Get_Data(New_ID);
            if (result != null)
            {
                return result.Split('\t')[1];
            }
            return "";
        }//Get_Rawy_ID

        /// <summary>
        /// Reads the id's entry from F103.enc with Get_Data_Encrypted; its second column holds
        /// '#'-separated entries of the form "relation$relative". Both ref lists are replaced with
        /// new lists before the lookup, so a missing entry leaves them empty. "a$1#b$2" gives
        /// Relations [a, b] and Relatives [1, 2].
        /// </summary>
        private static void Get_Karaba(string Rawy_ID, ref ArrayList Relations, ref ArrayList Relatives)
        {
            string[] Keraba = null;
            Relations = new ArrayList();
            Relatives = new ArrayList();
            string File_Path = Current_Directory + "\\ProjectFiles\\Files\\S1\\R3\\F103.enc";
            Search search = new Search();
            search.Init(File_Path);

            string result = search.Get_Data_Encrypted(Rawy_ID);
            if (result != null)
            {
                Keraba = result.Split('\t')[1].Split('#');
                for (int i = 0; i < Keraba.Length; i++)
                {
                    // Blank entries, such as the one after a trailing '#', are skipped; every
                    // other entry needs a '$' for the [1] read.
                    Keraba[i] = Keraba[i].Trim();
                    if (Keraba[i] != "")
                    {
                        Relations.Add(Keraba[i].Split('$')[0]);
                        Relatives.Add(Keraba[i].Split('$')[1]);
                    }

                }
            }
        }//get_Keraba

        // GetPosition gets the position of the Rawy in the file by his ID

        private static int GetPosition(string sID, int fileType)
        {

            // pos stays -1 unless a key line is found and its second column parsed.
            int pos = -1, x = -1, width = 0;
            string fileName = "";

            string Dec_Path = Current_Directory + "\\ProjectFiles\\Files\\S1\\R3\\";

            // Both file types name the same F108.POS key file.
            switch (fileType)
            {
                case 1:
                    fileName = "F108.POS";
                    break;
                case 2:
                    fileName = "F108.POS";
                    break;
            }
            /////
            File_Path = Dec_Path + fileName;
            // The assignment above sets the static File_Path, not a local, so it stays in place
            // for Ternary_Search and Get_Position, which read it.
            StreamReader reader = null;
            try { 
            // The first line holds the number of key lines and the fixed byte width of every line,
            // separated by a tab.
            reader = new StreamReader(File_Path, Encoding.Default);
            string[] data = reader.ReadLine().Trim().Split('\t');
            width = int.Parse(data[0].Trim());
            Line_Width = int.Parse(data[1].Trim());
            }
            finally {reader.Close();}

            //Authenticate the id
            sID = sID.Trim() + ' ';
            // The trailing space added to sID makes the prefix test in Ternary_Search match whole
            // keys: "12 " does not match the line for "123".
            x = Ternary_Search(1, width, sID);

            if (x > -1)
            {
                StreamReader Binreader = null;
                try
                {
                    // A new reader is positioned before its first read, so no buffered data gets
                    // in the way; line x starts at byte x * Line_Width.
                    Binreader = new StreamReader(File_Path, Encoding.Default);
                    Binreader.BaseStream.Position = x * Line_Width;
                    string[] data = Binreader.ReadLine().Trim().Split('\t');

                    // The second column is the byte offset of the record's line in F108.ENC, which
                    // Decrypt_At_Postion seeks to.
                    pos = int.Parse(data[1]);
                    //also close bufer
                    Binreader.BaseStream.Close();
                    Binreader.Close();
                }
                catch (System.Exception ex)
                {
                    Console.WriteLine(ex.Message);
                }
                finally
                {
                    Binreader.Close();
                }
            }
            else
                pos = -1;// It must be an error, and exit.
            return pos;
        }//GetPosition

        

        
        /// <summary>
        /// Looks the rank up in the F102 inverted index (file type 6) and intersects the ids found
        /// into TempID; a blank value only clears Index.
        /// </summary>
        private static void SearchRotbaNo(string sRotba)
        {
            string strTemp = "";
            Index.Clear();

            strTemp = sRotba.Trim();
            if (strTemp != "")
                CompareInvertedTernary(strTemp, 6);
        }



        /// <summary>
        /// Same as SearchRotbaNo, using the F101 inverted index (file type 7).
        /// </summary>
        private static void SearchTabaka(string sTabaka)
        {
            string strTemp = "";
            Index.Clear();

            strTemp = sTabaka.Trim();
            if (strTemp != "")
                CompareInvertedTernary(strTemp, 7);
        }//SearchTabaka

        /// <summary>
        /// Handles a single year and a range alike. For a range it first loads YearRange from
        /// F105_PH.enc, once per run, and both cases then go to CompareYear with the number of '-'
        /// separated parts. After CleanString a range reads "a - b", so the parts keep spaces,
        /// which CompareYear trims.
        /// </summary>
        private static void SearchYearOfDeath(string sYearOfDeath)
        {
            string[] temp = sYearOfDeath.Split('-');// since may incldue a period
            string[] arr;
            string str = "";
            StreamReader Tempreader;
            //For Full Filling the Year intervals Array
            if (temp.Length > 1)
            {
                string FileNamePH = Current_Directory + "\\ProjectFiles\\Files\\S1\\R6\\F105_PH.enc";
                if (!bYear)
                {
                    bYear = true;

                    //First Prepare Indices for the Year of Death
                    str = "";
                    Tempreader = null;
                    try
                    {
                        Tempreader = new StreamReader(FileNamePH, Encoding.Default);
                        ObjectData Temp = new ObjectData();
                        while (Tempreader.Peek() != -1)
                        {
                            Temp = new ObjectData();
                            str = Tempreader.ReadLine().Trim();
                            arr = str.Split('\t');
                            // Only lines with exactly two tab columns are used. A first column
                            // that is not a pair still gets an entry with "$" bounds; it does not
                            // match a query but supplies its offset as the end of the previous
                            // range.
                            if (arr.Length == 2)
                            {
                                string[] fram = arr[0].Split('-');
                                if (fram.Length == 2)
                                {
                                    Temp.First = fram[0];
                                    Temp.Second = fram[1];
                                    Temp.physicalLoc = arr[1];
                                    YearRange.Add(Temp);
                                }
                                else
                                {
                                    Temp.First = "$";
                                    Temp.Second = "$";
                                    Temp.physicalLoc = arr[1].Trim();
                                    YearRange.Add(Temp);
                                }
                            }
                        }
                        Tempreader.Close();
                    }
                    finally
                    {
                        Tempreader.Close();
                    }
                }//if(!bYear)
            }//if
            //Secondly
            CompareYear(sYearOfDeath, temp.Length);


        }//SearchYearOfDeath
        /// <summary>
        /// Fills Index with the ids stored for a year or year range and intersects them into
        /// TempID. Length 1 uses F104 and a ternary search for the year; otherwise each YearRange
        /// entry whose bounds equal the two query parts, in either order, contributes the Int32 ids
        /// between its offset and the next entry's offset in F105_I.enc.
        /// </summary>
        private static void CompareYear(string str, int Length)
        {
            string strPH = "", strI = "";
            string Dic_Path = Current_Directory + "\\ProjectFiles\\Files\\S1\\R6\\";
            string str2 = str;
            int width = 0;
            int pos = -1, Ystart = -1, Yend = 0, Ycount = 0;

            if (str == "")
                return;
            Index.Clear();
            if (Length == 1)
            {
                strPH = "F104_PH.enc";
                strI = "F104_I.enc";
                //First get the y position from the ........_PH file
                File_Path = Dic_Path + strPH;
                StreamReader Tempreader = null;
                try
                {
                    Tempreader = new StreamReader(File_Path, Encoding.Default);
                    string[] data = Tempreader.ReadLine().Trim().Split('\t');
                    width = int.Parse(data[0].Trim());
                    Line_Width = int.Parse(data[1].Trim());


                    Tempreader.Close();
                }
                finally {Tempreader.Close();}

                //Authenticate the id
                str = str.Trim() + ' ';
                pos = Ternary_Search(1, width, str);




                //Next get the Ystart and Yend from the F104_PH.enc file
                //reposition at the pos in the F104_PH.enc file
                if (pos >= 0)
                {
                    try
                    {
                        reader = new StreamReader(Dic_Path + strPH, Encoding.Default);
                        reader.BaseStream.Position = pos * Line_Width;
                        string[] data = reader.ReadLine().Trim().Split('\t');
                        // The next line's offset marks where this key's ids end in F104_I.enc;
                        // each id is a 4-byte Int32, so offsets 400 and 412 give (412 - 400) / 4 =
                        // 3 ids.
                        string[] data2 = reader.ReadLine().Trim().Split('\t');

                        // A "$" key or a line without two columns leaves Ystart at -1, and no ids
                        // are read.
                        if (data[0].Trim() != "$" && data.Length == 2)
                        {
                            Ystart = int.Parse(data[1]);
                            Yend = int.Parse(data2[1]);
                            Ycount = (Yend - Ystart) / 4;
                        }
                        //also close bufer
                        reader.Close();
                    }
                    finally
                    {
                        reader.Close();
                    }
                    if (Ystart >= 0)
                    {
                        BinaryReader binr = null;
                        try
                        {
                            binr = new BinaryReader(new FileStream(Dic_Path + strI, FileMode.Open), Encoding.Default);
                            binr.BaseStream.Position = Ystart;

                            // BinaryReader.ReadInt32 reads little-endian values, the layout
                            // BinaryWriter produces.
                            for (int j = 0; j < Ycount; j++)
                                Index.Add(binr.ReadInt32());
                            binr.Close();
                        }
                        finally
                        {
                            binr.Close();
                        }
                    }
                }
            }
            else
            {
                strPH = "F105_PH.enc";
                strI = "F105_I.enc";

                ObjectData obj2 = new ObjectData();
                ObjectData obj = new ObjectData();

                // Stops one entry short of the end, because each entry needs the next one's offset
                // as its end.
                for (int i = 0; i < YearRange.Count - 1; i++)
                {
                    Ystart = -1;
                    Yend = 0;
                    Ycount = 0;

                    obj = (ObjectData)YearRange[i];
                    string[] arr = str2.Split('-'); //Considering Length is ==2

                    obj2 = (ObjectData)YearRange[i + 1];
                    // Both bounds are compared after trimming and in either order, so a query
                    // "300-200" matches an entry stored as 200-300.
                    if
                        (
                         ((arr[0].Trim(' ').Trim(' ') == obj.First.Trim(' ').Trim(' ')) && (arr[1].Trim(' ').Trim(' ') == obj.Second.Trim(' ').Trim(' ')))
                         ||
                         ((arr[1].Trim(' ').Trim(' ') == obj.First.Trim(' ').Trim(' ')) && (arr[0].Trim(' ').Trim(' ') == obj.Second.Trim(' ').Trim(' ')))
                        )
                        // then write the count according to the records

                    {
                        Ystart = int.Parse(obj.physicalLoc);
                        Yend = int.Parse(obj2.physicalLoc);
                        Ycount = (Yend - Ystart) / 4;
                    }

                    if (Ystart >= 0)
                    {
                        BinaryReader binr = null;
                        try
                        {
                            binr = new BinaryReader(new FileStream(Dic_Path + strI, FileMode.Open), Encoding.Default);
                            binr.BaseStream.Position = Ystart;

                            for (int j = 0; j < Ycount; j++)
                                Index.Add(binr.ReadInt32());
                            binr.Close();
                        }
                        finally
                        {
                            binr.Close();
                        }
                    }

                }//for
            }//else
            //Thirdly
            Index.Sort();
            // An empty Index leaves TempID untouched; the calling search then sees Index.Count 0
            // at its end and clears the result.
            if (Index.Count > 0)
                AndingIDs(Index);
        }//CompareYear


        /// <summary>
        /// Returns ids by Marweyaat count from F103_PH.enc and F103_I.enc: Mar_State 1 takes every
        /// key at least MarweyaatCnt, 2 every key at most MarweyaatCnt, any other value the exact
        /// key. Each matching value reads "offset_count", naming that many Int32 ids from that byte
        /// offset in the _I file; "120_3" reads three ids from byte 120. Ids are not deduplicated,
        /// and lines whose key is not an integer are skipped.
        /// </summary>
        public static ArrayList SearchMarweyaat(int MarweyaatCnt, int Mar_State)
        {
            string strPH = Current_Directory + "\\ProjectFiles\\Files\\S1\\R6\\F103_PH.enc";
            string strI = Current_Directory + "\\ProjectFiles\\Files\\S1\\R6\\F103_I.enc";
            string[] pairs;
            string str = "";

            ArrayList validPositions = new ArrayList();

            //First get the y position from the ........_PH file
            StreamReader Tempreader = null;
            try
            {
                Tempreader = new StreamReader(strPH, Encoding.Default);
                // The range states read the whole file line by line, so key order does not matter
                // to them; the exact state uses Search instead.
                if (Mar_State == 1)
                    while (Tempreader.Peek() != -1)
                    {

                        str = Tempreader.ReadLine().Trim();
                        pairs = str.Split('\t');
                        if (pairs.Length == 2)
                        {
                            int key = 0;
                            try
                            {
                                key = int.Parse(pairs[0].Trim());
                                if (key >= MarweyaatCnt)
                                    validPositions.Add(pairs[1].Trim());
                            }
                            catch
                            { }
                        }
                    }
                else if (Mar_State == 2)
                    while (Tempreader.Peek() != -1)
                    {

                        str = Tempreader.ReadLine().Trim();
                        pairs = str.Split('\t');
                        if (pairs.Length == 2)
                        {
                            int key = 0;
                            try
                            {
                                key = int.Parse(pairs[0].Trim());
                                if (key <= MarweyaatCnt)
                                    validPositions.Add(pairs[1].Trim());
                            }
                            catch
                            { }
                        }
                    }
                else
                {
                    string str_Mar = MarweyaatCnt.ToString();

                    Search searcher = new Search();
                    searcher.Init(strPH);

                    string result = searcher.Get_Data(str_Mar);
                    if (result != null && result != "")
                        validPositions.Add(result.Split('\t')[1].Trim());
                }
                Tempreader.Close();
            }
            finally
            {
                Tempreader.Close();
            }


            //Then Do the following after creating the  validPositions Array

            //reposition at the pos in the F103_I.enc file
            ArrayList validIDs = new ArrayList();
            int Count = 0, pos = -1;

            for (int x = 0; x < validPositions.Count; x++)
            {
                string[] subpairs = validPositions[x].ToString().Split('_');

                pos = int.Parse(subpairs[0]);
                Count = int.Parse(subpairs[1]);

                if (pos >= 0)
                {
                    BinaryReader binr = null;
                    try
                    {
                        // The _I file is opened again for each position pair.
                        binr = new BinaryReader(new FileStream(strI, FileMode.Open), Encoding.Default);
                        binr.BaseStream.Position = pos;

                        for (int j = 0; j < Count; j++)
                            validIDs.Add(binr.ReadInt32());
                        binr.Close();
                    }
                    finally
                    {
                        binr.Close();
                    }
                }
            }
            return validIDs;
        }

        /// <summary>
        /// Same token walk as SearchName, but the built name is matched by CompareStringSequential,
        /// which scans all of F100.enc in R6 and accepts any key containing the text anywhere, not
        /// only keys that start with it.
        /// </summary>
        private static int SearchName2008(string[] array1)
        {
            int status = 0, i = 0;
            bool bContinue = true;
            string temp = "";
            bool bValid = false;
            string iName = array1[0];

            for (; i < array1.Length && bContinue != false; i++)
            {
                if (array1[i] == "بن" || array1[i] == "ابنه" || array1[i] == "بنت" || array1[i] == "عبد" || array1[i] == "عبيد" || array1[i] == "مولي" || array1[i] == "مولاه" || array1[i] == "عائذ" || array1[i] == "اخو" || array1[i] == "اخت"
                    || (i == 0 && (array1[i] == "ابو" || array1[i] == "ام" || array1[i] == "والد" || array1[i] == "والده" || array1[i] == "جد" || array1[i] == "جده" || array1[i] == "خال" || array1[i] == "خاله")))
                {
                    temp += array1[i] + ' ';
                    if (array1[i] == "عبيد" || array1[i] == "عائذ")
                        if (i + 1 < array1.Length)
                        {
                            if (array1[i + 1] == "الله")
                                bValid = true;
                            else
                                bValid = false;
                        }
                        else { }
                    else
                        bValid = true;
                    status++;
                }
                else
                {
                    //Handle the (ابو و ام) and مولي if at the 2nd postion not the 1st
                    if (array1[i] == "ابو" || array1[i] == "ام")
                        if (i > 0)
                        {
                            if (array1[i - 1] == "بن" || array1[i - 1] == "ابنه" || array1[i - 1] == "بنت" || array1[i - 1] == "مولي" || array1[i - 1] == "مولاه")
                            {
                                temp += array1[i] + ' ';
                                bValid = true;
                            }
                            continue;
                        }

                    if (i == 0 || bValid)
                    {
                        temp += array1[i] + ' ';
                        bValid = false;
                        status++;
                    }
                    else if (array1[i] == "")
                        bContinue = false;
                    else
                        bContinue = false;
                }//else
            }//for
            temp = " " + temp.Trim();
            //Then we should signify that he is not having extra appending as (بن و بنت و ابنه و ذو و جد و جده و ست)
            if (temp.EndsWith(" بن") || temp.EndsWith(" ابنه") || temp.EndsWith(" بنو") || temp.EndsWith(" بنت") || temp.EndsWith(" اخو") || temp.EndsWith(" اخت") || temp.EndsWith(" جد") || temp.EndsWith(" جده") || temp.EndsWith(" ست") || temp.EndsWith(" ذو") || temp.EndsWith(" ذات"))
                temp = temp.Substring(0, temp.LastIndexOf(' '));
            temp = temp.Trim();
            if (temp == "ابيه")
                temp = "";
            if (temp != "")
            {
                CompareStringSequential(temp, 1);  //1st component
                if (Index.Count == 0)//Means failed, either it is exist or not
                    if (TempID.Count > 0)
                        Index.AddRange(TempID);
            }
            if (Index.Count == 0)
                status = 0;
            return status;
        }
        /// <summary>
        /// Builds from the tokens of one cleaned name part the longest leading chain the rules
        /// allow, looks it up by prefix in F100.enc in R6 and unites the ids into TempID. The first
        /// token is always taken; a connector word is taken and lets the next word in; any other
        /// word after a plain word ends the chain. For [A, بن, B, بن, C, D] the chain is "A بن B بن
        /// C", since D follows C with no connector.
        /// </summary>
        private static int SearchName(string[] array1)
        {
            int status = 0, i = 0;
            bool bContinue = true;
            string temp = "";
            bool bValid = false;
            string iName = array1[0];

            for (; i < array1.Length && bContinue != false; i++)
            {
                if (array1[i] == "بن" || array1[i] == "ابنه" || array1[i] == "بنت" || array1[i] == "عبد" || array1[i] == "عبيد" || array1[i] == "مولي" || array1[i] == "مولاه" || array1[i] == "عائذ" || array1[i] == "اخو" || array1[i] == "اخت"
                    || (i == 0 && (array1[i] == "ابو" || array1[i] == "ام" || array1[i] == "والد" || array1[i] == "والده" || array1[i] == "جد" || array1[i] == "جده" || array1[i] == "خال" || array1[i] == "خاله")))
                {
                    temp += array1[i] + ' ';
                    // عبيد and عائذ let the next word in only when it is الله; as the last token
                    // they leave bValid as it was.
                    if (array1[i] == "عبيد" || array1[i] == "عائذ")
                        if (i + 1 < array1.Length)
                        {
                            if (array1[i + 1] == "الله")
                                bValid = true;
                            else
                                bValid = false;
                        }
                        else { }
                    else
                        bValid = true;
                    status++;
                }
                else
                {
                    //Handle the (ابو و ام) and مولي if at the 2nd postion not the 1st
                    if (array1[i] == "ابو" || array1[i] == "ام")
                        if (i > 0)
                        {
                            // After بن, ابنه, بنت, مولي or مولاه, ابو or ام is added and opens the
                            // next word; anywhere else past the first token it is skipped without
                            // ending the chain, and bValid keeps its value.
                            if (array1[i - 1] == "بن" || array1[i - 1] == "ابنه" || array1[i - 1] == "بنت" || array1[i - 1] == "مولي" || array1[i - 1] == "مولاه")
                            {
                                temp += array1[i] + ' ';
                                bValid = true;
                            }
                            continue;
                        }

                    if (i == 0 || bValid)
                    {
                        temp += array1[i] + ' ';
                        bValid = false;
                        status++;
                    }
                    else if (array1[i] == "")
                        bContinue = false;
                    else
                        bContinue = false;
                }//else
            }//for
            // The leading space lets the EndsWith tests match a connector only as a whole last
            // word; one trailing connector is cut, so "A بن" becomes "A".
            temp = " " + temp.Trim();
            //Then we should signify that he is not having extra appending as (بن و بنت و ابنه و ذو و جد و جده و ست)
            if (temp.EndsWith(" بن") || temp.EndsWith(" ابنه") || temp.EndsWith(" بنو") || temp.EndsWith(" بنت") || temp.EndsWith(" اخو") || temp.EndsWith(" اخت") || temp.EndsWith(" جد") || temp.EndsWith(" جده") || temp.EndsWith(" ست") || temp.EndsWith(" ذو") || temp.EndsWith(" ذات"))
                temp = temp.Substring(0, temp.LastIndexOf(' '));
            temp = temp.Trim();
            // A part made only of ابيه is not looked up.
            if (temp == "ابيه")
                temp = "";
            if (temp != "")
            {
                CompareStringTernary(temp, 1);  //1st component
                // When this part's lookup found nothing but earlier parts did, Index is refilled
                // from TempID, so the caller's final Index.Count test does not discard those
                // earlier matches.
                if (Index.Count == 0)//Means failed, either it is exist or not
                    if (TempID.Count > 0)
                        Index.AddRange(TempID);
            }
            // status counts the tokens taken, and is set to 0 when Index is empty.
            if (Index.Count == 0)
                status = 0;
            return status;
        }

        /// <summary>
        /// Looks the whole cleaned part up as given, without the token rules. The trailing space
        /// added in CompareStringTernary still lets it match longer keys that begin with the full
        /// part as whole words, so "A بن B" also finds "A بن B بن C".
        /// </summary>
        private static int SearchName_Exact(string[] array1)
        {
            int status = 0;
            string temp = string.Join(" ", array1);

            if (temp == "ابيه")
                temp = "";
            if (temp != "")
            {
                CompareStringTernary(temp, 1);  //1st component
                if (Index.Count == 0)//Means failed, either it is exist or not
                    if (TempID.Count > 0)
                        Index.AddRange(TempID);
            }
            if (Index.Count == 0)
                status = 0;
            return status;
        }
        
        /// <summary>
        /// Same search as Ternary_Search for a key file stored through EncryptData: each key is
        /// read by Get_Position_Encryption and compared with an encrypted space appended, so
        /// Searched_Token must already be encrypted the same way.
        /// </summary>
        private static int Ternary_Search_Encryption(int Start, int End, string Searched_Token)
        {
            string mid_data = "";
            //Assert loop Invariant
            //There are (is) some Rawys before the Start position which satisfy the searched Rawy
            //There are (is) some Rawys after the End position which satisfy the searched Rawy

            int One_Third = 0;
            int Midpoint1 = 0, Midpoint2 = 0;

            while (Start < End)
            {
                One_Third = (End - Start) / 3;

                //1st Comparision
                Midpoint1 = Start + One_Third;
                mid_data = Get_Position_Encryption(Midpoint1).Trim() + EncryptData(" ");

                if (string.CompareOrdinal(Searched_Token, mid_data) <= 0) //Loop
                    End = Midpoint1;
                else
                {
                    // 2nd Comraysion
                    Midpoint2 = Midpoint1 + One_Third;
                    mid_data = Get_Position_Encryption(Midpoint2).Trim() + EncryptData(" ");

                    if (string.CompareOrdinal(Searched_Token, mid_data) <= 0)
                    {
                        Start = Midpoint1 + 1;
                        End = Midpoint2;
                    }
                    else
                        Start = Midpoint2 + 1;
                }
            }//while


            if (Start == End)
                mid_data = Get_Position_Encryption(Start).Trim() + EncryptData(" ");

            if (mid_data.StartsWith(Searched_Token))
                //Have to return the Index in the index table: not the Integer Position
                return Start;
            else
                return -1;
        }//Ternary_Search_Encryption

        /// <summary>
        /// Reads the line at the given position of File_Path and returns the text before the first
        /// occurrence of the encrypted tab character, or null on any exception.
        /// </summary>
        private static string Get_Position_Encryption(int position)
        {
            StreamReader reader = null;
            try
            {
                reader = new StreamReader(File_Path, Encoding.Default);
                reader.BaseStream.Position = position * Line_Width;

                string [] arr = reader.ReadLine().Split(EncryptData("\t")[0]);
                return arr[0];
            }
            catch (System.Exception ex)
            {
                Console.WriteLine(ex.Message);
                return null;
            }
            finally
            {
                reader.Close();
            }
        }



        /// <summary>
        /// Linear counterpart of CompareStringTernary: reads every line after the header of
        /// F100.enc in R6 and keeps the second-column id of each line whose key contains str at any
        /// position, then unites Index into TempID. Its cost grows with the size of the whole file.
        /// </summary>
        private static void CompareStringSequential(string str, int fileType)
        {


            string str1 = "";
            string Dic_Path = Current_Directory + "\\ProjectFiles\\Files\\S1\\R6\\";
            int width = 0;
            Line_Width = 0;
            File_Path = "";

            switch (fileType)
            {
                case 1:
                    {
                        str1 = "F100.enc"; //for counting Y only
                        break;
                    }
            }
            if (str == "")
                return;
            Index.Clear();
            File_Path = Dic_Path + str1;
            StreamReader Tempreader = null;
            try
            {
                Tempreader = new StreamReader(File_Path, Encoding.Default);
                string[] data = Tempreader.ReadLine().Trim().Split('\t');
                width = int.Parse(data[0].Trim());
                Line_Width = int.Parse(data[1].Trim());
                while (Tempreader.Peek() != -1)
                {
                    string[] Data = Tempreader.ReadLine().Split('\t');
                    // Index.Contains keeps each id once; it is a linear scan, so many matches slow
                    // this loop.
                    if (Data[0].IndexOf(str) != -1 && !Index.Contains(int.Parse(Data[1])))
                        Index.Add(int.Parse(Data[1]));
                }
                Tempreader.Close();
            }
            finally
            {
                Tempreader.Close();
            }
            //Thirdly
            //Merging the Rawys
            if (Index.Count > 0)/// we need this condition to prevent Ored data to be Empty
                OringIDs(Index);
        }//CompareStringSequential

        /// <summary>
        /// Finds the first key of F100.enc in R6 that starts with str plus a space, then walks
        /// forward through the following lines while they keep that prefix, collecting their
        /// second-column ids into Index, which is then united into TempID.
        /// </summary>
        private static void CompareStringTernary(string str, int fileType)
        {


            int x = -1;
            string str1 = "";
            string Dic_Path = Current_Directory + "\\ProjectFiles\\Files\\S1\\R6\\";
            int width = 0;
            int pos = -1;
            Line_Width = 0;
            File_Path = "";

            switch (fileType)
            {
                case 1:
                    {
                        str1 = "F100.enc"; //for counting Y only
                        break;
                    }
            }
            if (str == "")
                return;
            Index.Clear();
            //First get the total count from the ........_PH file
            File_Path = Dic_Path + str1;
            StreamReader Tempreader = null;
            try
            {
                Tempreader = new StreamReader(File_Path, Encoding.Default);
                string[] data = Tempreader.ReadLine().Trim().Split('\t');
                width = int.Parse(data[0].Trim());
                Line_Width = int.Parse(data[1].Trim());


                Tempreader.Close();
            }
            finally
            {
                Tempreader.Close();
            }
            //Second Read the strshow
            str = str.Trim() + ' ';
            // Ternary_Search returns the lowest matching line, so the walk below sees every match;
            // this holds only while the key file is sorted in ordinal order.
            pos = Ternary_Search(1, width, str);
            if (pos >= 0)
            {

                try
                {
                    reader = new StreamReader(File_Path, Encoding.Default);

                    reader.BaseStream.Position = pos * Line_Width;
                    string[] data = reader.ReadLine().Trim().Split('\t');
                    str = str.Trim() + ' ';
                    str1 = data[0].Trim() + ' ';
                    // Ordinal IndexOf gives 0 only when the key starts with str; the first line
                    // that does not ends the walk.
                    x = arCulture.CompareInfo.IndexOf(str1, str, System.Globalization.CompareOptions.Ordinal);
                    while (x == 0)
                    {
                        if (!Index.Contains(int.Parse(data[1])))
                            Index.Add(int.Parse(data[1]));
                        // At the end of the file the walk stops even if the last line matched.
                        if (reader.Peek() != -1)
                        {
                            data = reader.ReadLine().Trim().Split('\t');
                            str1 = data[0].Trim() + ' ';
                            x = arCulture.CompareInfo.IndexOf(str1, str, System.Globalization.CompareOptions.Ordinal);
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
            }
            //Thirdly
            //Merging the Rawys
            if (Index.Count > 0)/// we need this condition to prevent Ored data to be Empty
                OringIDs(Index);
        }//CompareStringTernary

        private static int Ternary_Search(int Start, int End, string Searched_Token)
        {
            string mid_data = "";
            //Assert loop Invariant
            //There are (is) some Rawys before the Start position which satisfy the searched Rawy
            //There are (is) some Rawys after the End position which satisfy the searched Rawy

            int One_Third = 0;
            int Midpoint1 = 0, Midpoint2 = 0;

            while (Start < End)
            {
                One_Third = (End - Start) / 3;

                //1st Comparision
                Midpoint1 = Start + One_Third;
                mid_data = Get_Position(Midpoint1).Trim() + ' ';

                // A token less than or equal to the middle key keeps that line in the range, since
                // it may be the lowest match.
                if (string.CompareOrdinal(Searched_Token, mid_data) <= 0) //Loop
                    End = Midpoint1;
                else
                {
                    // 2nd Comraysion
                    Midpoint2 = Midpoint1 + One_Third;
                    mid_data = Get_Position(Midpoint2).Trim() + ' ';

                    if (string.CompareOrdinal(Searched_Token, mid_data) <= 0)
                    {
                        Start = Midpoint1 + 1;
                        End = Midpoint2;
                    }
                    else
                        Start = Midpoint2 + 1;
                }
            }//while


            // The loop leaves Start equal to End, and that line is read again because mid_data may
            // hold another line. With no key lines End is 0, the loop is skipped, mid_data stays
            // empty and -1 results.
            if (Start == End)
                mid_data = Get_Position(Start).Trim() + ' ';

            // StartsWith on the space-ended strings is a whole-word prefix test: token "ab "
            // matches key "ab c " but not "abc ".
            if (mid_data.StartsWith(Searched_Token))
                //Have to return the Index in the index table: not the Integer Position
                return Start;
            else
                return -1;
        }//Ternary_Search

        /// <summary>
        /// Returns the first tab column of the given line of File_Path, reading from byte position
        /// * Line_Width; null if anything throws.
        /// </summary>
        private static string Get_Position(int position)
        {
            // A local reader, hiding the static field of the same name.
            StreamReader reader = null;
            try
            {
                reader = new StreamReader(File_Path, Encoding.Default);
                reader.BaseStream.Position = position * Line_Width;

                string[] arr = reader.ReadLine().Split('\t');
                return arr[0];
            }
            catch (System.Exception ex)
            {
                Console.WriteLine(ex.Message);
                return null;
            }
            finally
            {
                reader.Close();
            }
        }



        // For inverted family ، مولي، والد&1997#1234#567#123&،جده&699#345&، والدة ، اسماء
        private static void CompareInvertedTernary(string str, int fileType)
        {
            // Looks str up in an inverted index: the _PH file's key line holds the start offset of
            // its ids in the _I file, and the next line's offset marks their end. Type 6 is rank
            // (F102), 7 Tabaka (F101) and 11 the F104 pair also used for single years. The ids are
            // intersected into TempID, not united.
            int Rawycount = 0;
            int pos = -1;
            int YSte = -1, YEnd = 0, YCount = 0;
            Line_Width = 0;
            File_Path = "";
            string fileName1 = "", fileName2 = "";
            string Dic_Path = Current_Directory + "\\ProjectFiles\\Files\\S1\\R6\\";

            switch (fileType)
            {
                case 6:
                    {
                        fileName1 = "F102_PH.enc";
                        fileName2 = "F102_I.enc";
                        break;
                    }
                case 7:
                    {

                        fileName1 = "F101_PH.enc";
                        fileName2 = "F101_I.enc";
                        break;
                    }
                case 11:
                    {
                        fileName1 = "F104_PH.enc";
                        fileName2 = "F104_I.enc";
                        break;
                    }
            }
            if (str == "")
                return;

            Index.Clear();



            //First get the y position from the ........_PH file
            File_Path = Dic_Path + fileName1;
            StreamReader Tempreader = null;

            try
            {
                Tempreader = new StreamReader(File_Path, Encoding.Default);
                string[] data = Tempreader.ReadLine().Trim().Split('\t');
                Rawycount = int.Parse(data[0].Trim());
                Line_Width = int.Parse(data[1].Trim());

                Tempreader.Close();

            }
            finally
            {
                Tempreader.Close();
            }

            //Second: call ternary function
            str = str.Trim() + ' ';
            pos = Ternary_Search(1, Rawycount, str);
            if (pos >= 0)
            {
                int width = 0;
                try
                {
                    reader = new StreamReader(Dic_Path + fileName1, Encoding.Default);
                    reader.BaseStream.Position = pos * Line_Width;
                    string[] data = reader.ReadLine().Trim().Split('\t');
                    string[] data2 = reader.ReadLine().Trim().Split('\t');
                    if (data[0].Trim() != "$" && data.Length == 2)
                    {
                        YSte = int.Parse(data[1]);
                        YEnd = int.Parse(data2[1]);
                        // Offsets 1000 and 1020 on consecutive lines give (1020 - 1000) / 4 = 5
                        // ids.
                        YCount = (YEnd - YSte) / 4;
                    }
                    //also close bufer
                    reader.Close();
                }
                finally
                {
                    reader.Close();
                }
                if (YSte >= 0)
                {

                    BinaryReader binr = null;
                    try
                    {
                        binr = new BinaryReader(new FileStream(Dic_Path + fileName2, FileMode.Open), Encoding.Default);
                        binr.BaseStream.Position = YSte;

                        for (int j = 0; j < YCount; j++)
                        {
                            width = binr.ReadInt32();
                            // Ids already in Index are skipped, so Index holds each id once.
                            if (!Index.Contains(width))
                                Index.Add(width);
                        }
                        binr.Close();
                    }
                    finally
                    {
                        binr.Close();
                    }
                }
            }
            //Thirdly
            //Merging the Rawys
            if (Index.Count > 0)/// we need this condition to prevent Ored data to be Empty
                AndingIDs(Index);
        }//CompareInvertedTernary

        //The main method 
        public static ArrayList Search(Scientest InputData)
        {
            // Repeated_Tokens is static and Get_Repeated_Tokens only appends to it, so it is
            // cleared before each query.
            Repeated_Tokens.Clear();
            Scientest ModifiedData = Get_Repeated_Tokens(InputData);

            ArrayList Rawys;
            // Without repeated name parts the plain search runs; otherwise the repeated-token
            // search runs on the query rebuilt from the parts given once.
            if (Repeated_Tokens.Count == 0)
                Rawys = Ordinary_Search(InputData);
            else
                Rawys = Advanced_Search(ModifiedData);
            // When nothing matched, the name alone is searched with no other criteria, and that
            // result is used only if it holds exactly one narrator.
            if (Rawys.Count == 0)
                if (InputData.Name != null && InputData.Name.Trim().Length > 0)
                {
                    Scientest TempScientest = new Scientest();
                    TempScientest.Name = InputData.Name;
                    ArrayList NameOnly = Ordinary_Search(TempScientest);
                    if (NameOnly.Count == 1)
                        return NameOnly;
                }
            return Rawys;
        }//Search
        /// <summary>
        /// Returns ids, not narrator objects. Ordinary search runs first; the repeated-token search
        /// runs when there are repeated tokens and nothing was found, then the name-only
        /// fallback is tried.
        /// </summary>
        public static ArrayList Search_New(Scientest InputData)
        {
            Repeated_Tokens.Clear();
            Scientest ModifiedData = Get_Repeated_Tokens(InputData);
            // A copy: the name-only fallback refills TempID, which Ordinary_Search_New returns.
            ArrayList Rawys = new ArrayList(Ordinary_Search_New(InputData));

            // Unlike Search, the repeated-token search is tried only after the ordinary search
            // found nothing.
            if (Repeated_Tokens.Count > 0 && Rawys.Count == 0)
                Rawys = Advanced_Search_New(ModifiedData);
            if (Rawys.Count == 0)
                if (InputData.Name != null && InputData.Name.Trim().Length > 0)
                {
                    Scientest TempScientest = new Scientest();
                    TempScientest.Name = InputData.Name;
                    ArrayList NameOnly = Ordinary_Search_New(TempScientest);
                    // As in Search, only a single name-only match replaces the empty result.
                    if (NameOnly.Count == 1)
                        return NameOnly;
                }
            return Rawys;
        }//Search_New
        /// <summary>
        /// Same order of steps as Search_New, with two differences: the name-only fallback uses the
        /// substring matching of Ordinary_Search_New2008, and its result is returned whenever it
        /// holds at least one id.
        /// </summary>
        public static ArrayList Search_New_4_2008(Scientest InputData)
        {
            Repeated_Tokens.Clear();
            Scientest ModifiedData = Get_Repeated_Tokens(InputData);
            // Here Rawys is TempID itself, not a copy; the fallback below clears and refills that
            // same list.
            ArrayList Rawys = Ordinary_Search_New(InputData);

            if (Repeated_Tokens.Count > 0 && Rawys.Count == 0)
                Rawys = Advanced_Search_New(ModifiedData);
            if (Rawys.Count == 0)
                if (InputData.Name != null && InputData.Name.Trim().Length > 0)
                {
                    Scientest TempScientest = new Scientest();
                    TempScientest.Name = InputData.Name;
                    ArrayList NameOnly = Ordinary_Search_New2008(TempScientest);
                    if (NameOnly.Count >= 1)
                        return NameOnly;
                }
            return Rawys;
        }//Search_New

        /// <summary>
        /// Runs the filters over the static lists and returns TempID. Every name part is first
        /// matched whole; if that leaves Index empty, all parts are matched again through the token
        /// rules of SearchName. Name matches are united, then RotbaNo, Tabaka and YearOfDeath, when
        /// set, are intersected in, and the chain stops as soon as TempID is empty.
        /// </summary>
        private static ArrayList Ordinary_Search_New(Scientest InputData)
        {
            ArrayList TempArray = new ArrayList();
            ArrayList retArray = new ArrayList();
            Scientest TempScientest = new Scientest();
            string[] array1, separatedText;
            char[] delimiters = { ',', '،' };



            //Searches the input data and adds them into retArray
            int i = 0;
            bool bGoOn = true;
            // bAnding starts true for each query; an intersection that empties the result sets it
            // false, and the final test then clears TempID.
            bAnding = true;

            Index.Clear();
            TempID.Clear();

            string name = InputData.Name;
            int Rawy_Type = InputData.RotbaNo;
            string Tabaka_Type = InputData.Tabaka;

            string YearOfDeath = InputData.YearOfDeath;

            //Difference between ""  and null
            if (name != null && name != "" && bAnding)
            {
                name = name.Trim();
                // Name parts are separated by ASCII or Arabic commas, and each is cleaned by
                // CleanString before lookup.
                separatedText = name.Split(delimiters);
                for (i = 0; i < separatedText.Length; i++)
                {
                    separatedText[i] = CleanString(separatedText[i].Trim());
                    if (separatedText[i].Trim() != "")
                    {
                        array1 = separatedText[i].Split(' '); //Does not slow obviously
                        SearchName_Exact(array1);
                    }//if
                }//for
                // Index reflects only the last part searched, and SearchName_Exact refills it from
                // TempID when that part found nothing, so it is empty only when no part matched.
                if (Index.Count == 0)
                {
                    for (i = 0; i < separatedText.Length; i++)
                    {
                        separatedText[i] = CleanString(separatedText[i].Trim());
                        if (separatedText[i].Trim() != "")
                        {
                            array1 = separatedText[i].Split(' '); //Does not slow obviously
                            SearchName(array1);
                        }//if
                    }//for
                }
                // Is_Array_Empty reads TempID; once it is empty no later filter runs.
                if (Is_Array_Empty)
                    bGoOn = false;
            }// if (name != "" && bAnding)

            // isn't ""      or false
            if (bGoOn && Rawy_Type > 0)
            {
                //Set the casting to string trying to adopt the change done by ClearnText method
                SearchRotbaNo(Rawy_Type.ToString());

                if (Is_Array_Empty)
                    bGoOn = false;
            }
            if (bGoOn && Tabaka_Type != "" && Tabaka_Type != null)
            {
                SearchTabaka(Tabaka_Type);
                if (Is_Array_Empty)
                    bGoOn = false;
            }

            if (bGoOn && YearOfDeath != "" && YearOfDeath != null)
            {
                YearOfDeath = CleanString(YearOfDeath.Trim());
                SearchYearOfDeath(YearOfDeath);
            }
            // Index holds the ids of the last lookup that ran, so an empty last lookup or a failed
            // intersection empties the whole result.
            if (Index.Count == 0 || !bAnding)
                TempID.Clear();

            return TempID;
        }//Search

        /// <summary>
        /// Identical to Ordinary_Search_New except that the second name pass uses SearchName2008,
        /// which accepts keys containing the built name anywhere.
        /// </summary>
        private static ArrayList Ordinary_Search_New2008(Scientest InputData)
        {
            ArrayList TempArray = new ArrayList();
            ArrayList retArray = new ArrayList();
            Scientest TempScientest = new Scientest();
            string[] array1, separatedText;
            char[] delimiters = { ',', '،' };



            //Searches the input data and adds them into retArray
            int i = 0;
            bool bGoOn = true;
            bAnding = true;

            Index.Clear();
            TempID.Clear();

            string name = InputData.Name;
            int Rawy_Type = InputData.RotbaNo;
            string Tabaka_Type = InputData.Tabaka;

            string YearOfDeath = InputData.YearOfDeath;

            //Difference between ""  and null
            if (name != null && name != "" && bAnding)
            {
                name = name.Trim();
                separatedText = name.Split(delimiters);
                for (i = 0; i < separatedText.Length; i++)
                {
                    separatedText[i] = CleanString(separatedText[i].Trim());
                    if (separatedText[i].Trim() != "")
                    {
                        array1 = separatedText[i].Split(' '); //Does not slow obviously
                        SearchName_Exact(array1);
                    }//if
                }//for
                if (Index.Count == 0)
                {
                    for (i = 0; i < separatedText.Length; i++)
                    {
                        separatedText[i] = CleanString(separatedText[i].Trim());
                        if (separatedText[i].Trim() != "")
                        {
                            array1 = separatedText[i].Split(' '); //Does not slow obviously
                            SearchName2008(array1);
                        }//if
                    }//for
                }
                if (Is_Array_Empty)
                    bGoOn = false;
            }// if (name != "" && bAnding)

            // isn't ""      or false
            if (bGoOn && Rawy_Type > 0)
            {
                //Set the casting to string trying to adopt the change done by ClearnText method
                SearchRotbaNo(Rawy_Type.ToString());

                if (Is_Array_Empty)
                    bGoOn = false;
            }
            if (bGoOn && Tabaka_Type != "" && Tabaka_Type != null)
            {
                SearchTabaka(Tabaka_Type);
                if (Is_Array_Empty)
                    bGoOn = false;
            }

            if (bGoOn && YearOfDeath != "" && YearOfDeath != null)
            {
                YearOfDeath = CleanString(YearOfDeath.Trim());
                SearchYearOfDeath(YearOfDeath);
            }
            if (Index.Count == 0 || !bAnding)
                TempID.Clear();

            return TempID;
        }//Search

        /// <summary>
        /// Handles names whose parts repeat: for each repeated part it searches the part once per
        /// category character, unites the results across categories, and intersects those unions
        /// across parts. The query made of the other parts then runs through SearchV2 and, if it
        /// had any criterion, is intersected in. The category strings Get_Repeated_Tokens builds
        /// hold only '6', so each of these searches is by Name.
        /// </summary>
        private static ArrayList Advanced_Search_New(Scientest ModifiedData)
        {
            ArrayList ReturnedRawy = new ArrayList();
            string[] strArray;
            string ReplacedStr = "";
            string Categories = "";
            Scientest scientest;
            ArrayList temp = new ArrayList();
            ArrayList Rawys1 = new ArrayList();
            ArrayList Rawys2 = new ArrayList();

            bool bHead = true;
            for (int i = 0; i < Repeated_Tokens.Count; i++)
            {

                // A token "A#66" splits into the text A and the category string "66", giving two
                // passes of the loop below for the same text.
                strArray = Repeated_Tokens[i].ToString().Split('#');
                ReplacedStr = strArray[0];
                Categories = strArray[1];

                // Each token has its own union, which is then intersected with the others.
                Rawys2.Clear();
                int j = 0;

                for (j = 0; j < Categories.Length; j++)
                {
                    scientest = new Scientest();
                    switch (Categories[j])
                    {
                        case '1':
                            scientest.Konia = ReplacedStr;
                            break;
                        case '2':
                            scientest.Lakab = ReplacedStr;
                            break;
                        case '3':
                            scientest.Nasab = ReplacedStr;
                            break;
                        case '4':
                            scientest.San3a = ReplacedStr;
                            break;
                        case '5':
                            scientest.Wasf = ReplacedStr;
                            break;
                        case '6':
                            scientest.Name = ReplacedStr;
                            break;
                        case '7':
                            scientest.Mawaally = ReplacedStr;
                            break;
                    }

                    // SearchV2 clears and refills TempID, so the union with Rawys2 has to be taken
                    // right after, before the next pass.
                    SearchV2(scientest);

                    // Oring2Arrays returns TempID itself when Rawys2 is empty, and a new list
                    // otherwise.
                    temp = Oring2Arrays(TempID, Rawys2);

                    Rawys2.Clear();
                    Rawys2.AddRange(temp);
                }//for searching for repleaced tokens
                // The first part's union starts the result; each later part's union is intersected
                // with it.
                if (bHead)
                {
                    Rawys1 = temp;
                    bHead = false;
                }
                else
                    Rawys1 = Anding2Arrays(Rawys1, temp);
            }//for searching for all groups containing the replaced tokens

            // SearchV2 returns false when the remaining query has no name, rank, Tabaka or year,
            // and the result of the repeated parts then stands alone.
            if (SearchV2(ModifiedData))
            {
                Rawys1 = Anding2Arrays(Rawys1, TempID);

                if (Index.Count == 0 || !bAnding)
                    Rawys1.Clear();
            }
            return Rawys1;
        }



        /// <summary>
        /// Same filter chain as Ordinary_Search_New with a single name pass through SearchName, but
        /// each id left in TempID is turned into a full record with RetrieveRawy, and those
        /// Scientest objects are returned.
        /// </summary>
        private static ArrayList Ordinary_Search(Scientest InputData)
        {
            ArrayList TempArray = new ArrayList();
            ArrayList retArray = new ArrayList();
            Scientest TempScientest = new Scientest();
            string[] array1, separatedText;
            char[] delimiters = { ',', '،' };



            //Searches the input data and adds them into retArray
            int i = 0;
            int value = 0;
            bool bGoOn = true;
            bAnding = true;

            Index.Clear();
            TempID.Clear();

            string name = InputData.Name;
            int Rawy_Type = InputData.RotbaNo;
            string Tabaka_Type = InputData.Tabaka;

            string YearOfDeath = InputData.YearOfDeath;

            //Difference between ""  and null
            if (name != null && name != "" && bAnding)
            {
                name = name.Trim();
                separatedText = name.Split(delimiters);
                for (i = 0; i < separatedText.Length; i++)
                {
                    separatedText[i] = CleanString(separatedText[i].Trim());
                    if (separatedText[i].Trim() != "")
                    {
                        array1 = separatedText[i].Split(' '); //Does not slow obviously
                        SearchName(array1);
                    }//if
                }//for
                if (Is_Array_Empty)
                    bGoOn = false;
            }// if (name != "" && bAnding)

            // isn't ""      or false
            if (bGoOn && Rawy_Type > 0)
            {
                //Set the casting to string trying to adopt the change done by ClearnText method
                SearchRotbaNo(Rawy_Type.ToString());

                if (Is_Array_Empty)
                    bGoOn = false;
            }
            if (bGoOn && Tabaka_Type != "" && Tabaka_Type != null)
            {
                SearchTabaka(Tabaka_Type);
                if (Is_Array_Empty)
                    bGoOn = false;
            }

            if (bGoOn && YearOfDeath != "" && YearOfDeath != null)
            {
                YearOfDeath = CleanString(YearOfDeath.Trim());
                SearchYearOfDeath(YearOfDeath);
            }
            if (Index.Count == 0 || !bAnding)
                TempID.Clear();
            else
                for (i = 0; i < TempID.Count; i++)
                {
                    TempScientest = new Scientest();
                    // TempID holds boxed ints, read by ReadInt32 or parsed from key files, so the
                    // cast is to int.
                    value = (int)TempID[i];
                    TempScientest = RetrieveRawy(value.ToString());
                    retArray.Add(TempScientest);
                }
            return retArray;
        }//Search
        // like S0 in SL, just in case of recognition bad shohra or nutaja from previous steps
        private static string ExtractName(string[] words, ref int k)
        {
            // Takes from the start of words the part that forms a name chain and sets k to the
            // number of words appended. Connector words are always taken and open the next word;
            // مولي or مولاه as first word opens the next one; ابو and ام are accepted first, after
            // مولي, after a connector, or after another ابو, which continues only when a connector
            // follows. k also counts a trailing connector that the final trim then drops.
            string str = "";
            int i = 0;
            bool bValid = true;
            bool Continue = true;
            bool bModaf = false;
            k = 0;
            for (; i < words.Length && Continue != false; i++)
            {
                //Here based on the previous thing if there is helping words or not
                
                if (words[i] == "بن" || words[i] == "ابنه" || words[i] == "بنت" || words[i] == "اخو" || words[i] == "اخت" || words[i] == "جد" || words[i] == "جده" || words[i] == "ست" || words[i] == "بنو" || words[i] == "خال" || words[i] == "خاله"
                || words[i] == "والد" || words[i] == "والده")
                {
                    bValid = true;
                    str = str + words[i] + ' ';
                    k++;
                }
                else
                {
                    if (i == 0)
                        if (words[i] == "مولي" || words[i] == "مولاه")
                        {
                            bModaf = true; bValid = true; str = str + words[i] + ' '; k++;
                            continue;
                        }
                    // since we can't say ابو الله or ام الله

                    if (words[i] == "ابو" || words[i] == "ام")
                    {
                        if (i == 0 || bModaf)
                        {
                            bValid = true; str = str + words[i] + ' '; bModaf = false;
                            k++;
                        }
                        else if (i > 0)
                            // check if before we have بن و بنت و ابنة
                            if (words[i - 1] == "بن" || words[i - 1] == "ابنه" || words[i - 1] == "بنت" || words[i - 1] == "اخو" || words[i - 1] == "اخت" || words[i - 1] == "جد" || words[i - 1] == "جده" || words[i - 1] == "بنو" || words[i - 1] == "خال" || words[i - 1] == "خاله"
                            || words[i - 1] == "والد" || words[i - 1] == "والده")
                            {
                                bValid = true; str = str + words[i] + ' '; k++;
                            }
                            else if (words[i - 1] == "ابو")
                            {
                                bValid = false;
                                if (words.Length == i + 1)
                                    Continue = false;
                                else if (words[i + 1] == "بن" || words[i + 1] == "ابنه" || words[i + 1] == "بنت" || words[i + 1] == "اخو" || words[i + 1] == "اخت" || words[i + 1] == "جد" || words[i + 1] == "جده" || words[i + 1] == "ست" || words[i + 1] == "بنو")
                                    bValid = true;
                                else
                                    Continue = false;
                                str = str + words[i] + ' ';
                                k++;
                            }
                            else
                            {
                                Continue = false; bValid = false;
                            }
                    }
                    else
                    {
                        // ذو, عبد and the other words in this list are taken at the start, after a
                        // taken word that opened the next one, or right after بن, ابنه, بنت, اخو
                        // or بنو; otherwise the chain ends.
                        if (words[i] == "ذو" || words[i] == "اخو" || words[i] == "اخت" || words[i] == "عبد" || words[i] == "عبيد" || words[i] == "عائذ" || words[i] == "امراه" || words[i] == "امه" || words[i] == "عم" || words[i] == "عيذ")
                            if (i == 0 || bValid || words[i - 1] == "بن" || words[i - 1] == "ابنه" || words[i - 1] == "بنت" || words[i - 1] == "اخو" || words[i - 1] == "بنو")
                            {
                                if (words[i] == "عبيد" || words[i] == "عائذ" || words[i] == "رسول")
                                    if (i + 1 < words.Length)
                                        if (words[i + 1] == "الله")
                                            bValid = true;
                                        else
                                            bValid = false;
                                    else { }
                                else
                                    bValid = true;
                                str = str + words[i] + ' ';
                                k++;
                            }
                            else
                                Continue = false;
                        else
                            if (bValid)
                            {
                                // A plain word is taken only when the previous word opened it, and
                                // it closes the chain unless the tests below open the next word
                                // again.
                                bValid = false;
                                // بن و بنت و ابنه و ذو و جد و جده و ست
                                if (i > words.Length && words[i - 1] == "ست" && (i + 1 < words.Length) || bModaf)
                                    if (i + 1 < words.Length)
                                    {
                                        if (words[i + 1] == "بن" || words[i + 1] == "بنو" || words[i + 1] == "ابنه" || words[i + 1] == "بنت" || words[i + 1] == "اخو" || words[i + 1] == "اخت" || words[i + 1] == "جد" || words[i + 1] == "جده" || words[i + 1] == "ست")
                                            bValid = true;
                                        else if (bModaf && words[i] == "ال" && i + 1 < words.Length)
                                            bValid = true;
                                        bModaf = false;
                                    }

                                str = str + words[i] + ' ';
                                k++;
                                string Temp = ' ' + str.Trim() + ' ';
                                /// If he is the most known : أبو بكر الصديق
                                if (Temp.EndsWith(" ابو بكر ") && i + 1 > words.Length)
                                    if (words[i + 1] == "الصديق" || words[i + 1] == "صديق")
                                        bValid = true;
                            }
                            else
                                Continue = false;
                    }
                }//else
            }//for

            //Then we should signify that he is not having extra appending as (بن و بنت و ابنه و ذو و جد و جده و ست)
            str = str.Trim();
            // Only one trailing connector is removed: "A بن B بن" becomes "A بن B".
            if (str.EndsWith(" بن") || str.EndsWith(" ابنه") || str.EndsWith(" بنو") || str.EndsWith(" بنت") || str.EndsWith(" اخو") || str.EndsWith(" اخت")
                || str.EndsWith(" جد") || str.EndsWith(" جده") || str.EndsWith(" ست"))
                str = str.Substring(0, str.LastIndexOf(' '));
            return str.Trim();
        }//ExtractName


        /// <summary>
        /// Takes the leading descriptive words of a text: a set of title words is accepted as the
        /// first word; مسجد, ام, بن, ابو, بنو and سيف are always taken and open the next word. A
        /// word opened that way continues the chain only when the word after it carries the article
        /// or is بن or بنت; a word that itself starts with the article is taken and ends the chain.
        /// k counts the words appended.
        /// </summary>
        private static string ExtractRest(string[] words, ref int k)
        {
            string str = "";
            int i = 0;
            bool bValid = true;
            bool Continue = true;
            k = 0;
            for (; i < words.Length && Continue != false; i++)
            {
                // For some special words
                if (i == 0)
                {
                    if (words[i] == "ذات" || words[i] == "ذو" || words[i] == "سيد" || words[i] == "صاحب" || words[i] == "عامل" || words[i] == "قاضي" || words[i] == "كاتب" || words[i] == "مؤذن" || words[i] == "مولي" || words[i] == "مولاه"
                          || words[i] == "امام" || words[i] == "امير" || words[i] == "حاجب" || words[i] == "خادم")
                    {
                        bValid = true;
                        str = str + words[i] + ' ';
                        k++;
                        continue;
                    }
                }
                if (words[i] == "مسجد" || words[i] == "ام" || words[i] == "بن" || words[i] == "ابو" || words[i] == "بنو"
                || words[i] == "سيف")
                {
                    bValid = true;
                    str = str + words[i] + ' ';
                    k++;
                }
                else
                {
                    // sure word
                    // taken as it is, including sentence ending punctuations.
                    if (bValid)
                    {
                        if (!words[i].StartsWith("ال") && i + 1 < words.Length)
                        {
                            if (words[i + 1].StartsWith("ال") || words[i + 1] == "بن" || words[i + 1] == "بنت")
                                bValid = true;
                            else
                                Continue = false;
                        }
                        else if (words[i] == "ال")
                            bValid = true;
                        else
                            Continue = false;
                        str = str + words[i] + ' ';
                        // When the text so far starts with سيف الله and the next word is المسلول,
                        // that word is appended at once, without raising k.
                        if (str.StartsWith("سيف الله") && words[i + 1] == "المسلول")
                            str += words[i + 1] + ' ';
                        k++;
                    }//if=end state sure token
                    else
                        /// rest pieces - no need to take
                        Continue = false;
                }
            }//for

            //Then we should signify that he is not having extra appending as (بن و بنت و ابنه و ذو و جد و جده و ست)
            str = str.Trim();
            if (str.EndsWith(" بن") || str.EndsWith(" ابنه") || str.EndsWith(" بنو") || str.EndsWith(" بنت") || str.EndsWith(" اخو") || str.EndsWith(" اخت")
                || str.EndsWith(" جد") || str.EndsWith(" جده") || str.EndsWith(" ست"))
                str = str.Substring(0, str.LastIndexOf(' '));
            return str.Trim();
        }//ExtractRest







        //Recognizes the current to be checked portion of the Entered Data, in order to know exactly what it means
        private static void WriteInVars(string text, string category)
        {
            // Adds text to the collected string of each category code in the comma-separated list,
            // so "1,6" adds it to koniaIndex and nameIndex. A code is written only when iState is
            // 0 or equals it, except 9, which is written regardless; codes 6, 7 and 8 all go to
            // nameIndex.
            string[] strArr;
            char[] delimiters = { ',', '،' };
            // A list holding both 1 and 7 has its 7 turned into 0, which matches no case, so "1,7"
            // writes only to koniaIndex.
            if (category.IndexOf("1") >= 0 && category.IndexOf("7") >= 0) // To filter a case proposed by SW
                category = category.Replace("7", "0");
            strArr = category.Trim().Split(delimiters);
            for (int i = 0; i < strArr.Length; i++)
            {
                switch (strArr[i])
                {
                    case "1": //konia
                        {
                            // The duplicate test is a substring test on the trimmed text, so a
                            // text contained in an earlier, longer entry is skipped too; entries
                            // are joined with ','.
                            if (iState == 0 || iState == 1)
                                if (koniaIndex == "")
                                    koniaIndex = text;
                                else
                                    if (koniaIndex.IndexOf(text.Trim()) < 0)
                                    koniaIndex = koniaIndex + ',' + text;
                            break;
                        }
                    case "2": //lakab
                        {
                            if (iState == 0 || iState == 2)
                                if (lakabIndex == "")
                                    lakabIndex = text;
                                else
                                    if (lakabIndex.IndexOf(text.Trim()) < 0)
                                    lakabIndex = lakabIndex + ',' + text;
                            break;
                        }
                    case "3": //nasab
                        {
                            if (iState == 0 || iState == 3)
                                if (nasabIndex == "")
                                    nasabIndex = text;
                                else
                                    if (nasabIndex.IndexOf(text.Trim()) < 0)
                                    nasabIndex = nasabIndex + ',' + text;
                            break;
                        }
                    case "4": //san3a
                        {
                            if (iState == 0 || iState == 4)
                                if (san3aIndex == "")
                                    san3aIndex = text;
                                else
                                    if (san3aIndex.IndexOf(text.Trim()) < 0)
                                    san3aIndex = san3aIndex + ',' + text;
                            break;
                        }
                    case "5": //Wasf
                        {
                            if (iState == 0 || iState == 5)
                                if (wasfIndex == "")
                                    wasfIndex = text;
                                else
                                    if (wasfIndex.IndexOf(text.Trim()) < 0)
                                    wasfIndex = wasfIndex + ',' + text;
                            break;
                        }
                    case "6":
                    case "7":
                    case "8": //Name
                        {
                            if (iState == 0 || iState == 6)
                                if (nameIndex == "")
                                    nameIndex = text;
                                else
                                    if (nameIndex.IndexOf(text.Trim()) < 0)
                                    nameIndex = nameIndex + ',' + text;
                            break;
                        }
                    case "9": //Mawaally
                        {
                            if (mawaallyIndex == "")
                                mawaallyIndex = text;
                            else
                                if (mawaallyIndex.IndexOf(text.Trim()) < 0)
                                mawaallyIndex = mawaallyIndex + ',' + text;
                            break;
                        }
                }//switch
            }//for
            return;
        }//WriteInVars



        //Replaced with their original tokens, diacritical ones.
        private static void ReturnOriginal()
        {
            // Rebuilds each m_* field from originalStr. Every ind_* string is a comma-separated
            // list of groups of space-separated word positions, and the words at those positions
            // are appended, groups separated by "، ". For originalStr "w0 w1 w2 w3" and ind_nasab
            // "2 3", m_nasab gets "w2 w3 ". Positions at or past the word count are skipped; a
            // non-numeric position makes int.Parse throw.
            char[] delimiters = { ',', '،' };
            string[] array1 = originalStr.Split(' ');
            int temp = 0;
            int index = 0;
            // Words joined with '_' in CleanOriginalStr get their space back here, while each
            // still counts as one position.
            if (originalStr.IndexOf('_') > -1)
            {
                for (int i = 0; i < array1.Length; i++)
                    array1[i] = array1[i].Replace('_', ' ');
            }
            bool bRemove = false;
            if (ind_name != "")
            {
                string[] names = ind_name.Split(delimiters);
                // When a konia is present too, the name groups are checked against it with a
                // substring test on each trimmed group.
                if (ind_konia != "")
                {
                    string kunea = ind_konia.Trim();
                    index = 0;
                    for (; index < names.Length; index++)
                    {
                        bRemove = false;
                        string kunia = names[index].Trim();
                        if (kunea.IndexOf(kunia) < 0)
                        {
                            bRemove = true;
                            break;
                        }
                    }
                    // If some name group is not inside the konia text, the name groups that are
                    // inside it are left out of m_name, unless there is only one group; otherwise
                    // every name group is kept.
                    if (bRemove)
                    {
                        index = 0;
                        for (; index < names.Length; index++)
                        {
                            string kunia2 = names[index].Trim();
                            if (kunea.IndexOf(kunia2) >= 0 && names.Length > 1)
                            {
                                continue;
                            }
                            // The separator goes before a group whenever m_name already has text,
                            // so text left from an earlier call gets one too.
                            if (m_name != null && m_name.Trim() != "")
                                m_name += "، ";
                            string[] indices = names[index].Split(' ');
                            for (int j = 0; j < indices.Length; j++)
                            {
                                temp = int.Parse(indices[j].Trim());
                                if (temp < array1.Length)
                                    m_name += array1[temp].Replace('_', ' ') + ' ';
                            }
                        }
                    }
                    else
                    {
                        index = 0;
                        for (; index < names.Length; index++)
                        {
                            if (index > 0)
                                m_name += "، ";
                            string[] indices = names[index].Split(' ');
                            for (int j = 0; j < indices.Length; j++)
                            {
                                temp = int.Parse(indices[j].Trim());
                                if (temp < array1.Length)
                                    m_name += array1[temp] + ' ';
                            }
                        }
                    }
                }
                else
                {
                    index = 0;
                    for (; index < names.Length; index++)
                    {
                        if (index > 0)
                            m_name += "، ";
                        string[] indices = names[index].Split(' ');
                        for (int j = 0; j < indices.Length; j++)
                        {
                            temp = int.Parse(indices[j].Trim());
                            if (temp < array1.Length)
                                m_name += array1[temp] + ' ';

                        }
                    }
                }
            }
            // The other categories are rebuilt the same way, without the konia check.
            if (ind_nasab != "")
            {
                string[] nasab = ind_nasab.Split(delimiters);
                index = 0;
                for (; index < nasab.Length; index++)
                {
                    if (index > 0)
                        m_nasab += "، ";
                    string[] indices = nasab[index].Split(' ');
                    for (int j = 0; j < indices.Length; j++)
                    {
                        temp = int.Parse(indices[j].Trim());
                        if (temp < array1.Length)
                            m_nasab += array1[temp] + ' ';
                    }
                }
            }
            if (ind_konia != "")
            {
                string[] konia = ind_konia.Split(delimiters);
                index = 0;
                for (; index < konia.Length; index++)
                {
                    if (index > 0)
                        m_konia += "، ";
                    string[] indices = konia[index].Split(' ');
                    for (int j = 0; j < indices.Length; j++)
                    {
                        temp = int.Parse(indices[j].Trim());
                        if (temp < array1.Length)
                            m_konia += array1[temp] + ' ';
                    }
                }
            }
            if (ind_lakab != "")
            {
                string[] lakab = ind_lakab.Split(delimiters);
                index = 0;
                for (; index < lakab.Length; index++)
                {
                    if (index > 0)
                        m_lakab += "، ";
                    string[] indices = lakab[index].Split(' ');
                    for (int j = 0; j < indices.Length; j++)
                    {
                        temp = int.Parse(indices[j].Trim());
                        if (temp < array1.Length)
                            m_lakab += array1[temp] + ' ';
                    }
                }
            }
            if (ind_san3a != "")
            {
                string[] san3a = ind_san3a.Split(delimiters);
                index = 0;
                for (; index < san3a.Length; index++)
                {
                    if (index > 0)
                        m_san3a += "، ";
                    string[] indices = san3a[index].Split(' ');
                    for (int j = 0; j < indices.Length; j++)
                    {
                        temp = int.Parse(indices[j].Trim());
                        if (temp < array1.Length)
                            m_san3a += array1[temp] + ' ';
                    }
                }
            }
            if (ind_wasf != "")
            {
                string[] wasf = ind_wasf.Split(delimiters);
                index = 0;
                for (; index < wasf.Length; index++)
                {
                    if (index > 0)
                        m_wasf += "، ";
                    string[] indices = wasf[index].Split(' ');
                    for (int j = 0; j < indices.Length; j++)
                    {
                        temp = int.Parse(indices[j].Trim());
                        if (temp < array1.Length)
                            m_wasf += array1[temp] + ' ';
                    }
                }
            }
            if (ind_mawaally != "")
            {
                string[] mawaally = ind_mawaally.Split(delimiters);
                index = 0;
                for (; index < mawaally.Length; index++)
                {
                    if (index > 0)
                        m_mawaally += "، ";
                    string[] indices = mawaally[index].Split(' ');
                    for (int j = 0; j < indices.Length; j++)
                    {
                        temp = int.Parse(indices[j].Trim());
                        if (temp < array1.Length)
                            m_mawaally += array1[temp] + ' ';
                    }
                }
            }
        }//ReturnOriginal
        /// <summary>
        /// Returns the word positions of subStr in cleanStr as a space-ended string, for cleanStr
        /// "x y z" and subStr "y z" the string "1 2 ", the format the ind_* strings use; "" means
        /// no match. Before searching, an "ال" joined to the front of subStr is removed from
        /// cleanStr itself, and that change to the static field stays.
        /// </summary>
        private static string SubStringToIndices(string subStr)
        {
            string str = "";

            cleanStr = cleanStr.Replace("ال" + subStr, subStr);

            string[] arr = cleanStr.Split(' ');
            string[] sArr = subStr.Split(' ');
            int k = cleanStr.IndexOf(subStr);
            int j = 0, i = 0;
            bool bOK = false;
            if (k >= 0)
            {
                for (j = 0; j < arr.Length; j++)
                {
                    // The j + sArr.Length bound keeps arr[j + i] inside the array for the whole
                    // comparison.
                    if (sArr[i] == arr[j] && j + sArr.Length <= arr.Length)
                    {
                        k = j;
                        for (i = 0; i < sArr.Length; i++)
                            if (sArr[i] == arr[j + i])
                                bOK = true;
                            else
                            {
                                bOK = false;
                                break;
                            }
                        if (bOK)
                        {
                            for (i = 0; i < sArr.Length; i++)
                            {
                                str = str + k + ' ';
                                k++;
                            }
                            break;
                        }
                    }
                }
            }
            return str;
        }
        /// <summary>
        /// Splits str at '#' and both commas and stores in cat one number per piece: the digits
        /// after the first "s" of the piece, read from its first word, or 0 for a piece with no
        /// "s". " #s1 x" gives the pieces " " and "s1 x ", so cat is [0, 1]. A piece whose "s" is
        /// not followed by digits in its first word makes int.Parse throw.
        /// </summary>
        private static void FindStates(string str)
        {
            str = ' ' + str.Trim() + ' ';
            int startIndex = -1;
            int thisStat;
            char[] delimiters = { '#', ',', '،' };
            string[] strArr = str.Split(delimiters);
            cat = new int[strArr.Length];
            for (int i = 0; i < strArr.Length; i++)
            {
                thisStat = 0;
                startIndex = strArr[i].IndexOf("s");
                if (startIndex >= 0)
                {
                    string[] temp = strArr[i].Split(' ');

                    thisStat = int.Parse(temp[0].Substring(startIndex + 1).Trim());

                }
                cat[i] = thisStat;
            }
        }//FindStates

        /// <summary>
        /// Same per-part union and cross-part intersection as Advanced_Search_New, with each
        /// category's union built straight from TempID into temp; the final ids are turned into
        /// records with RetrieveRawy.
        /// </summary>
        private static ArrayList Advanced_Search(Scientest ModifiedData)
        {
            ArrayList ReturnedRawy = new ArrayList();
            int id = 0;
            string[] strArray;
            string ReplacedStr = "";
            string Categories = "";
            Scientest scientest;
            ArrayList temp = new ArrayList();
            ArrayList Rawys1 = new ArrayList();

            bool bHead = true;
            for (int i = 0; i < Repeated_Tokens.Count; i++)
            {

                strArray = Repeated_Tokens[i].ToString().Split('#');
                ReplacedStr = strArray[0];
                Categories = strArray[1];

                // Each token has its own union, which is then intersected with the others.
                temp = new ArrayList();
                int j = 0;

                for (j = 0; j < Categories.Length; j++)
                {
                    scientest = new Scientest();
                    switch (Categories[j])
                    {
                        case '1':
                            scientest.Konia = ReplacedStr;
                            break;
                        case '2':
                            scientest.Lakab = ReplacedStr;
                            break;
                        case '3':
                            scientest.Nasab = ReplacedStr;
                            break;
                        case '4':
                            scientest.San3a = ReplacedStr;
                            break;
                        case '5':
                            scientest.Wasf = ReplacedStr;
                            break;
                        case '6':
                            scientest.Name = ReplacedStr;
                            break;
                        case '7':
                            scientest.Mawaally = ReplacedStr;
                            break;
                    }

                    SearchV2(scientest);

                    temp = Oring2Arrays(TempID, temp);
                }//for searching for repleaced tokens
                if (bHead)
                {
                    Rawys1 = temp;
                    bHead = false;
                }
                else
                    Rawys1 = Anding2Arrays(Rawys1, temp);
            }//for searching for all groups containing the replaced tokens

            if (SearchV2(ModifiedData))
            {
                Rawys1 = Anding2Arrays(Rawys1, TempID);
                //Follow the same structure in Search

                if (Index.Count == 0 || !bAnding)
                    Rawys1.Clear();
            }
            for (int i = 0; i < Rawys1.Count; i++)
            {
                scientest = new Scientest();
                id = (int)Rawys1[i];
                scientest = RetrieveRawy(id.ToString());
                ReturnedRawy.Add(scientest);
            }
            return ReturnedRawy;
        }//Advanced_Search
        /// <summary>
        /// Runs one query over the static lists like Ordinary_Search, filtering only on Name,
        /// RotbaNo, Tabaka and YearOfDeath; the other fields are read into locals but not searched.
        /// Returns true if at least one of these criteria was applied, whether or not anything
        /// matched, and leaves the ids in TempID.
        /// </summary>
        private static bool SearchV2(Scientest InputData)
        {
            ArrayList TempArray = new ArrayList();
            ArrayList retArray = new ArrayList();
            Scientest TempScientest = new Scientest();
            string[] array1, separatedText;
            char[] delimiters = { ',', '،' };


            //Searches the input data and adds them into retArray
            int i = 0;
            bool bGoOn = true;
            bAnding = true;

            Index.Clear();
            TempID.Clear();

            string name = InputData.Name;
            string nasab = InputData.Nasab;
            string wasf = InputData.Wasf;
            string konia = InputData.Konia;
            string lakab = InputData.Lakab;
            string san3a = InputData.San3a;
            int Rawy_Type = InputData.RotbaNo;
            string Tabaka_Type = InputData.Tabaka;
            string BaladWafa = InputData.BaladWafa;
            string Mazhab = InputData.Mazhab;
            string BaladEkama = InputData.BaladEkama;

            string YearOfDeath = InputData.YearOfDeath;
            string Wasf = InputData.WasfRotba;
            string mawaally = InputData.Mawaally;

            bool bRet = false;
            //Difference between ""  and null
            if (name != null && name != "" && bAnding)
            {
                bRet = true;
                name = name.Trim();
                separatedText = name.Split(delimiters);
                for (i = 0; i < separatedText.Length; i++)
                {
                    separatedText[i] = CleanString(separatedText[i].Trim());
                    if (separatedText[i].Trim() != "")
                    {
                        array1 = separatedText[i].Split(' '); //Does not slow obviously
                        SearchName(array1);
                    }//if
                }//for
                if (Is_Array_Empty)
                    bGoOn = false;
            }// if (name != "" && bAnding)

            // isn't ""      or false
            if (bGoOn && Rawy_Type > 0)
            {
                bRet = true;
                //Set the casting to string trying to adopt the change done by ClearnText method
                SearchRotbaNo(Rawy_Type.ToString());

                if (Is_Array_Empty)
                    bGoOn = false;
            }
            if (bGoOn && Tabaka_Type != "" && Tabaka_Type != null)
            {
                bRet = true;
                SearchTabaka(Tabaka_Type);
                if (Is_Array_Empty)
                    bGoOn = false;
            }

            if (bGoOn && YearOfDeath != "" && YearOfDeath != null)
            {
                bRet = true;
                YearOfDeath = CleanString(YearOfDeath.Trim());
                SearchYearOfDeath(YearOfDeath);
            }
            return bRet;
        }//SearchV2
        /// <summary>
        /// Splits the query name at commas and appends a "6" for each occurrence of every distinct
        /// trimmed part. Parts seen once are joined with '،' into the Name of the returned query;
        /// parts seen more than once go to Repeated_Tokens as "part#66". For "A، B، A" the result's
        /// Name is "B" and Repeated_Tokens holds "A#66". Only Name is set in the returned query.
        /// </summary>
        private static Scientest Get_Repeated_Tokens(Scientest InputData)
        {
            Scientest retScientest = new Scientest();
            string[] Temp;
            ArrayList DataArray = new ArrayList();
            ArrayList KategoryArray = new ArrayList();
            char[] delimiters = { ',', '،' };
            string Kategory = "";
            int PartIndex = -1;
            bool bFound = false;


            if (InputData.Name != null && InputData.Name.Trim() != "")
            {
                Temp = InputData.Name.Split(delimiters);
                Kategory = "6"; //بموجب نموذج التكشيف
                for (int i = 0; i < Temp.Length; i++)
                {
                    // Parts are stored and looked up trimmed.
                    if ((PartIndex = DataArray.IndexOf(Temp[i].Trim())) >= 0)
                        KategoryArray[PartIndex] += Kategory;
                    else
                    {
                        DataArray.Add(Temp[i].Trim());
                        KategoryArray.Add(Kategory);
                    }
                }
            }//if(Name)
            if (bFound)
                return InputData;
            //Begin processing the repeated tokens
            else
                for (int i = 0; i < DataArray.Count; i++)
                {
                    Kategory = KategoryArray[i].ToString();
                    if (Kategory.Length == 1)
                    {
                        switch (Kategory)
                        {
                            case "6":
                                {
                                    if (retScientest.Name == null)
                                        retScientest.Name = (string)DataArray[i];
                                    else
                                        retScientest.Name = retScientest.Name + '،' + (string)DataArray[i];
                                    break;
                                }
                        }
                    }//if(Kategory.Length()==1)
                    else
                        Repeated_Tokens.Add(DataArray[i] + "#" + KategoryArray[i]);
                }
            return retScientest;
        }//Get_Repeated_Tokens

        /// <summary>
        /// True when TempID is empty; the setter does nothing.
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




        //أداة لإستخلاص الجزء الأول من الترجمة التي تحوي الاسم فقط أي حتى بن الثانية
        public static string Extract_SubPart_From_Rawy_Name(string Full_Name)
        {
            // Keeps the words before the third بن: "A بن B بن C بن D" gives "A بن B بن C". Words
            // are split on single spaces, so a double space yields an empty word that is kept.
            string str = "";
            int k = 0;
            string fullName = Full_Name;

            string[] arr = fullName.Split(' ');
            for (int i = 0; i < arr.Length; i++)
            {
                if (arr[i] == "بن")
                    k++;
                if (k >= 3)
                    break;
                str = str + arr[i] + ' ';
            }
            return str.Trim(' ');
        }

        /// <summary>
        /// Returns the shortened column 3 of the record line, which RetrieveRawy stores as Shohra,
        /// or "" when the id is not indexed or the line is too short. Id "1131" is answered with a
        /// fixed text, without a lookup.
        /// </summary>
        public static string Get_Sahaby_Data(string id)
        {
            string[] strArray;
            string final = "";
            string Dec_Path = Current_Directory + "\\ProjectFiles\\Files\\S1\\R3\\";
            string fileName = "";

            int pos = 0;
            string ret = "";

            if (id == "1131")
                return "اسم مبهم";

            // The id is used as given, without the digit filter RetrieveRawy applies.
            pos = GetPosition(id, 1);
            fileName = "F108.ENC";

            if (pos >= 0)
            {
                try
                {
                    ret = Decrypt_At_Postion(Dec_Path + fileName, pos);
                    strArray = ret.Split('\t');// store the line in strArray T.A.B!
                    /// Extracting the rawy data, extracting the name ONLY, without further part
                    final = Extract_SubPart_From_Rawy_Name(strArray[3]);

                }
                catch { }
            }

            return final;
        }//Get_Sahaby_Data

        /// <summary>
        /// Returns the whole decrypted record line, tab-separated as RetrieveRawy expects it, or ""
        /// when neither the id nor its replacement is indexed; a failed decryption comes back as
        /// the "Error: " text from Decrypt_At_Postion.
        /// </summary>
        public static string Get_Rawy_Record(string id)
        {
            string Dec_Path = Current_Directory + "\\ProjectFiles\\Files\\S1\\R3\\";
            string fileName = "";

            int pos = 0;
            string ret = "";
            pos = GetPosition(id, 1);

            // The retry follows a replaced id to the one that took its place.
            if (pos < 0)
            {
                id = GetNumberInReplacedIDs(id);
                if (id == "")
                    return "";
                pos = GetPosition(id, 1);
            }

            fileName = "F108.ENC";
            if (pos >= 0)
            {
                try
                {
                    ret = Decrypt_At_Postion(Dec_Path + fileName, pos);
                }
                catch { }
            }

            return ret;
        }//Get_Rawy_Record
        // new method used to create the new F_i enc, and the relevant F_ph.enc
        public static string read_file_line_by_line_then_encrypt(string In_File_Path, string Encrypted_File_path, string Position_File_path)
        {
            // Builds a record file and its position list from a plain text file: each input line
            // is encrypted with Encrypt and written as one line, and the position file gets the
            // line's first tab column and the byte offset where its encrypted line starts. Returns
            // "Done!", or the "Error: " text of the first exception.
            try
            {
                //create encrypted fiile
                StreamReader reader = new StreamReader(In_File_Path, Encoding.Default);
                StreamWriter binWriter = new StreamWriter(Encrypted_File_path, false, Encoding.Default);
                StreamWriter PHbinWriter = new StreamWriter(Position_File_path, false, Encoding.Default);


                int counter = 0;

                string strSource, strEncrypted, str;
                string[] strArr;
                while (reader.Peek() != -1)
                {
                    strSource = reader.ReadLine();
                    strEncrypted = Encrypt(strSource, "PLACEHOLDER_PASSWORD");  //local encryption for all Text

                    str = strSource;
                    strArr = str.Split('\t');//broke the strArr line

                    binWriter.WriteLine(strEncrypted);
                    // The key is the first tab column of the plain line. If the first encrypted
                    // line has 88 characters and NewLine is "\r\n", the second line's offset is
                    // 90.
                    PHbinWriter.WriteLine(strArr[0] + '\t' + counter);

                    // The offset moves by line length plus the newline WriteLine adds; base64
                    // is ASCII, so chars equal bytes under Encoding.Default.
                    counter = counter + strEncrypted.Length + Environment.NewLine.Length;

                }
                reader.Close();
                binWriter.Close();
                PHbinWriter.Close();
            }
            catch (System.Exception ex)
            {
                return ("Error: " + ex.Message);
            }
            return "Done!";
        }//read_file_line_by_line_then_encrypt

        /// <summary>
        /// Opens the file, seeks to the byte offset before any read, reads one line and decrypts
        /// it. Any exception, such as a bad offset, invalid base64 or a padding error, is returned
        /// as "Error: " plus its message instead of being thrown.
        /// </summary>
        public static string Decrypt_At_Postion(string Encrypted_File, int Line_Poition)
        {

            try
            {
                StreamReader reader = new StreamReader(Encrypted_File, Encoding.Default);
                // The position must be set before the first ReadLine: the reader buffers, and a
                // position changed after reading would not be seen.
                reader.BaseStream.Position = Line_Poition;


                string retStr = reader.ReadLine();
                reader.Close();

                string decryptedStr = Decrypt(retStr, "PLACEHOLDER_PASSWORD");
                return decryptedStr;
            }
            catch (System.Exception ex)
            {
                return ("Error: " + ex.Message);
            }
        }//Decrypt_At_Postion
        /// <summary>
        /// Encrypts UTF-16 text with Rijndael and returns it as base64. Key and IV come from
        /// PasswordDeriveBytes with a fixed salt: the first 32 derived bytes form the key and the
        /// next 16 the IV, and Decrypt must request them in the same order to get the same values.
        /// </summary>
        private static string Encrypt(string clearText, string Password)
        {
            PasswordDeriveBytes pdb = new PasswordDeriveBytes(Password,
                new byte[] {0x00, 0x01, 0x02, 0x03, 0x04, 0x05,
 0x06, 0x07, 0x08, 0x09, 0x0a, 0x0b, 0x0c});
            string test = Convert.ToBase64String(Encrypt(Encoding.Unicode.GetBytes(clearText), pdb.GetBytes(32), pdb.GetBytes(16)));
            return test;
        }
        private static byte[] Encrypt(byte[] clearData, byte[] Key, byte[] IV)
        {
            MemoryStream ms = new MemoryStream();
            // Rijndael.Create uses CBC mode with PKCS7 padding by default, so the output length is
            // a multiple of 16 bytes.
            Rijndael alg = Rijndael.Create();
            alg.Key = Key;
            alg.IV = IV;
            CryptoStream cs = new CryptoStream(ms,
            alg.CreateEncryptor(), CryptoStreamMode.Write);
            cs.Write(clearData, 0, clearData.Length);
            // Closing the CryptoStream writes the final padded block into ms; reading ms before
            // that would miss it.
            cs.Close();
            return ms.ToArray();
        }
        //Decrypt a block of bytes
        private static byte[] Decrypt(byte[] cipherData, byte[] Key, byte[] IV)
        {
            MemoryStream ms = new MemoryStream();
            Rijndael alg = Rijndael.Create();
            alg.Key = Key;
            alg.IV = IV;
            CryptoStream cs = new CryptoStream(ms,
            alg.CreateDecryptor(), CryptoStreamMode.Write);
            // A wrong key or damaged data surfaces as a CryptographicException when the padding is
            // checked at Close.
            cs.Write(cipherData, 0, cipherData.Length);
            cs.Close();
            return ms.ToArray();
        }
        //Decrypt a text line
        private static string Decrypt(string cipherText, string Password)
        {
            // Text that is not valid base64 throws FormatException here, before any key is
            // derived.
            byte[] cipherBytes = Convert.FromBase64String(cipherText);

            PasswordDeriveBytes pdb = new PasswordDeriveBytes(Password,
                new byte[] {0x00, 0x01, 0x02, 0x03, 0x04, 0x05,
 0x06, 0x07, 0x08, 0x09, 0x0a, 0x0b, 0x0c});

            // The bytes are read back as UTF-16, matching Encoding.Unicode in Encrypt.
            string test = Encoding.Unicode.GetString(
                Decrypt(cipherBytes,
                pdb.GetBytes(32), pdb.GetBytes(16)));
            return test;
        }
        #region private methods

        /// <summary>
        /// Replaces each ASCII digit with another through a fixed one-to-one map and leaves other
        /// characters as they are; DecryptNumbers applies the inverse map, so "12" becomes "93" and
        /// back. The final Trim also drops whitespace at either end.
        /// </summary>
        private static string EncryptNumbers(string Data)
        {
            char[] charArr;
            StringBuilder eString = new StringBuilder();
            string tempString;
            char tempChar;

            charArr = Data.ToCharArray();
            for (int i = 0; i < charArr.Length; i++)
            {
                tempString = charArr[i].ToString();

                switch (tempString)
                {
                    case "1":
                        tempChar = '9';
                        break;
                    case "2":
                        tempChar = '3';
                        break;
                    case "3":
                        tempChar = '7';
                        break;
                    case "4":
                        tempChar = '1';
                        break;
                    case "5":
                        tempChar = '8';
                        break;
                    case "6":
                        tempChar = '4';
                        break;
                    case "7":
                        tempChar = '2';
                        break;
                    case "8":
                        tempChar = '0';
                        break;
                    case "9":
                        tempChar = '6';
                        break;
                    case "0":
                        tempChar = '5';
                        break;
                    default:
                        tempChar = tempString.ToCharArray()[0];
                        break;
                }//switch
                eString.Append(tempChar);
            }//for
            return eString.ToString().Trim();

        }//EncryptNumbers
        /// <summary>
        /// Inverse of EncryptNumbers, digit by digit; non-digits pass through unchanged.
        /// </summary>
        private static string DecryptNumbers(string Data)
        {
            char[] charArr;
            StringBuilder eString = new StringBuilder();
            string tempString;
            char tempChar;

            charArr = Data.ToCharArray();
            for (int i = 0; i < charArr.Length; i++)
            {
                tempString = charArr[i].ToString();

                switch (tempString)
                {
                    case "9":
                        tempChar = '1';
                        break;
                    case "3":
                        tempChar = '2';
                        break;
                    case "7":
                        tempChar = '3';
                        break;
                    case "1":
                        tempChar = '4';
                        break;
                    case "8":
                        tempChar = '5';
                        break;
                    case "4":
                        tempChar = '6';
                        break;
                    case "2":
                        tempChar = '7';
                        break;
                    case "0":
                        tempChar = '8';
                        break;
                    case "6":
                        tempChar = '9';
                        break;
                    case "5":
                        tempChar = '0';
                        break;
                    default:
                        tempChar = tempString.ToCharArray()[0];
                        break;
                }//switch
                eString.Append(tempChar);
            }//for
            return eString.ToString().Trim();
        }//DecryptNumbers
        /// <summary>
        /// Maps each character through table: the character's decimal code, as a string, is the
        /// key, and the value parsed as an int is the code of the replacement character; characters
        /// without a key pass through unchanged. The result is trimmed, so whitespace at either end
        /// is dropped.
        /// </summary>
        private static string EncryptData(string Data)
        {
            char[] charArr = Data.ToCharArray();
            StringBuilder eString = new StringBuilder();
            for (int i = 0; i < charArr.Length; i++)
            {
                int charCode = charArr[i];
                string tempString = charCode.ToString();
                // Keys and values are copied out for every character. Hashtable enumerates Keys
                // and Values in matching order, so the index found among the keys points at the
                // matching value.
                string[] keys = new string[table.Keys.Count];
                string[] values = new string[table.Values.Count];
                table.Keys.CopyTo(keys, 0);
                table.Values.CopyTo(values, 0);
                int index = Array.IndexOf(keys, tempString);
                char tempChar = '@';
                if (index == -1)
                    tempChar = charArr[i];
                else
                    tempChar = (char)int.Parse(values[index]);

                eString.Append(tempChar);
            }//for
            return eString.ToString().Trim();

        }//EncryptData
        /// <summary>
        /// Same character mapping as EncryptData, through table2, which holds the pairs of table
        /// reversed.
        /// </summary>
        private static string DecryptData(string Data)
        {
            char[] charArr = Data.ToCharArray();
            StringBuilder eString = new StringBuilder();
            for (int i = 0; i < charArr.Length; i++)
            {
                int charCode = charArr[i];
                string tempString = charCode.ToString();
                string[] keys = new string[table2.Keys.Count];
                string[] values = new string[table2.Values.Count];
                table2.Keys.CopyTo(keys, 0);
                table2.Values.CopyTo(values, 0);
                int index = Array.IndexOf(keys, tempString);
                char tempChar = '@';
                if (index == -1)
                    tempChar = charArr[i];
                else
                    tempChar = (char)int.Parse(values[index]);

                eString.Append(tempChar);
            }//for
            return eString.ToString().Trim();
        }//DecryptData
        #endregion private methods 

        /// <summary>
        /// Loads table and table2 from Dic4.enc: after CryptoManager is given the password and the
        /// file, the static reader is read to the end, and each tab-separated line maps column 0 to
        /// column 2 in table and column 2 to column 0 in table2. A duplicate in either column makes
        /// Hashtable.Add throw, which reaches the caller of the constructor.
        /// </summary>
        private static void Temp()
        {
            CryptoManager Man = new CryptoManager();
            Man.getKeysFromPassword("PASSWORD_PLACEHOLDER");
            Man.DecryptData_to_TEXT(Current_Directory + "\\ProjectFiles\\Files\\Dic4.enc", ref reader);
            table = new Hashtable();
            table2 = new Hashtable();
            string str;
            string[] strArr;
            while (reader.Peek() != -1)
            {
                str = reader.ReadLine();
                strArr = str.Split('\t');
                table.Add(strArr[0], strArr[2]);
                table2.Add(strArr[2], strArr[0]);
            }
        }//Temp
    }
}
