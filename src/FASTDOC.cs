/*
 * Reads hadith data and cleans hadith text. Lookups each bind a new Search to one tab-separated
 * helper file and split the record found for an ID. Static routines split a text into matn and
 * sanad by its marks, and strip marks, diacritics and non-Arabic characters. GetTakhreegOrShowahd
 * chains these lookups: hadith, then cluster, then cluster members, then their sanads, then
 * narrator lists from Sanad.GetRowah, filling the caller's ArrayList with one book name per
 * returned sanad. GetRowahInHadith walks paired marks and fills three caller lists in step with
 * its result. MyButton swaps between five images on mouse and enable events, and Morphy orders
 * entries by word.
 */
using System ;
using System.Collections;
using System.Collections.Generic ;
using System.Collections.Specialized ;
using System.Text ;
using System.IO ;
using System.Windows.Forms ;


namespace LANNOVIA
{
    /// <summary>
    /// Holds one hadith's record. Callers fill most fields, while Get_Hadith_Of_Each_Cluster writes
    /// Hadith_Cluster, Hadith_Bab and Hadith_Taraf. Only GetSanadText needs an instance, since it
    /// reads this object's Hadith_Text.
    /// </summary>
    public class Hadith
    {
        public string HadithID;
        public string BookID;
        public string BookName;
        public string Hadith_Text;
        public string Hadith_Type ;
        public string Sona_Type ;
        /// <summary>
        /// With takhreeg set, Get_Hadith_Of_Each_Cluster stores here, as a string, how many of its
        /// input hadiths share this hadith's cluster.
        /// </summary>
        public string Hadith_Bab;
        public string Hadith_Cluster;

        //This field is for Rowah hadith.
        public string Tabe3yID;
        public string[] Hadith_Sa7aby;

        //This fild is to save hadith Number in Cluster in qwy as Taraf. 
        public string Hadith_Taraf;

        //ID of Hadith in original book.
        public string Book_Hadith_ID;
        // Type of Book as Book of Seha or Book of Masanid.
        public int Book_Type ;
        // Number of SAhabys in One Hadith Cluster.
        public int  ClusterSahabyNo;

        /// <summary>
        /// Filled by LoadImportantWords from the first two tab fields of each line read; null until
        /// that method runs, and each call replaces it.
        /// </summary>
        public static Hashtable MostRepeatedWord ; 
        /// <summary>
        /// Captured once, when the class is first used. The lookup methods below call
        /// Directory.GetCurrentDirectory() afresh, so after the working directory changes the two
        /// can name different folders.
        /// </summary>
        public static string Current_Directory = Directory.GetCurrentDirectory();
        /// Takes full text of Hadith and Extract Hadith Matn
        public static string GetMatn(string Hadith_Text)
        {
            // Each mark is three characters long, so Start + 3 is the first character after it.
            // Example: in "x/27 abc /27y" the matn is " abc ", untrimmed. With a single /27, the
            // rest of the text is trimmed and used. If that rest is just "*", or there is no /27
            // at all, the text from /20 up to the next /27 (or to the end) is used instead. With
            // no /20 either, the whole text is returned.
            string Matn = "" ;
            int Start = Hadith_Text.IndexOf("/27");
            if (Start != -1)
            {
                 int End = Hadith_Text.IndexOf("/27", Start + 3);
                 if (End != -1)
                     Matn = Hadith_Text.Substring(Start + 3, End - Start - 3);
                 else
                 {
                     Matn = Hadith_Text.Substring(Start + 3).Trim();
                     // A lone "*" after the only /27 sends this case to the same /20 fallback used
                     // for a text with no /27.
                     if (Matn == "*")
                     {
                         // Maybe This Matn is taken from Another Hadith.
                         int Start2 = Hadith_Text.IndexOf("/20");
                         if (Start2 != -1)
                         {
                             int End2 = Hadith_Text.IndexOf("/27", Start2 + 3);
                             if (End2 != -1)
                                 Matn = Hadith_Text.Substring(Start2 + 3, End2 - (Start2 + 3));
                             else
                                 Matn = Hadith_Text.Substring(Start2 + 3);

                         }
                         else
                             Matn = Hadith_Text;
                     }
                 }
            }
            else
            {
                int Start2 = Hadith_Text.IndexOf("/20");
                if (Start2 != -1)
                {
                    int End2 = Hadith_Text.IndexOf("/27", Start2 + 3);
                    if (End2 != -1)
                        Matn = Hadith_Text.Substring(Start2 + 3, End2 - (Start2 + 3));
                    else
                        Matn = Hadith_Text.Substring(Start2 + 3);

                }
                else
                    Matn = Hadith_Text;
            }
            

            return Matn;
        }



        /// Returns Hadith Sanad Text: the text before the matn, found by the marks GetMatn uses.
        public string GetSanadText()
        {
            // Picks the same opening mark GetMatn reads from. That is /27 normally, and /20 when
            // there is no /27 or the only /27 is followed by just "*". Everything before that mark
            // is returned, or "" when neither mark exists. Hadith_Text must be set before this is
            // called.
            int Start = Hadith_Text.IndexOf("/27");
            if (Start == -1 || (Hadith_Text.IndexOf("/27", Start + 3) == -1 && Hadith_Text.Substring(Start + 3).Trim() == "*"))
                Start = Hadith_Text.IndexOf("/20");
            return (Start == -1) ? "" : Hadith_Text.Substring(0, Start);
        }

        /// <summary>
        /// Field 1 of the hadith's record in HadeethSanad.txt holds its sanads separated by commas.
        /// Null comes back when the hadith has no record, and GetTakhreegOrShowahd then skips that
        /// hadith.
        /// </summary>
        public static string[] GetSanads(string HadithID)
        {
            // Every lookup in this class follows the same steps: a new Search, Init with one
            // helper file, Get_Data with an ID, then a split on tabs with the wanted data from
            // field 1 on.
            Search S = new Search();

             S.Init(Directory.GetCurrentDirectory() + @"\Files\Helper Files\HadeethSanad.txt");
            string BlockData = S.Get_Data(HadithID);
            if (BlockData == null) return null;
            string[] Data = BlockData.Split('\t');
            string TempSanad = Data[1];
            string[] FinalSanads = TempSanad.Split(',');
            return FinalSanads;


        }


        /// <summary>
        /// Returns the comma-separated entries of the hadith's record in Hadeeth_Sa7aby.txt, or
        /// null when there is none.
        /// </summary>
        public static string[] GetSahaby(string HadithID)
        {
            Search S = new Search();

            S.Init(Directory.GetCurrentDirectory() + @"\Files\Helper Files\Hadeeth_Sa7aby.txt");
            string BlockData = S.Get_Data(HadithID);
            if (BlockData != null)
            {
                // Everything up to and including the first tab is dropped. In a record without a
                // tab, IndexOf gives -1, so the start index is 0 and the whole record is split on
                // commas.
                BlockData = BlockData.Substring(BlockData.IndexOf("\t") + 1);
                string[] Sahabys = BlockData.Split(',');
                return Sahabys;
            }
            else
                return null;


        }
        /// Returns Hadith Type.
        public static void Get_Hadith_Sona_Type(string Hadith_ID, ref string Hadith_Type, ref string  Sona_Type)
        {
            // Results come back through the ref parameters: Hadith_Type from field 1 and Sona_Type
            // from field 2. A record with only two fields makes the index throw, which sets
            // Sona_Type to null. With no record, both arguments keep the values the caller passed.
            Search S = new Search();

            S.Init(Directory.GetCurrentDirectory() + @"\Files\Helper Files\Hadith_Sona_Type.txt");
            string BlockData = S.Get_Data(Hadith_ID);
            if (BlockData != null)
            {
                string[] Data = BlockData.Split('\t');
                Hadith_Type = Data[1];
                try
                {
                    Sona_Type = Data[2];
                }
                catch
                {
                    Sona_Type = null;
                }
            }
        }
        



        /// <summary>
        /// Reads the same file and field as GetClusterAhadith, so for one cluster ID both return
        /// the same member list, or null when the cluster has no record.
        /// </summary>
        public static string []GetMokarrarat(string ClusterID )
        {
            Search S = new Search();

            S.Init(Directory.GetCurrentDirectory() + @"\Files\Helper Files\Cluster_Ahadith.txt");
            string BlockData = S.Get_Data(ClusterID);
            if (BlockData == null)
                return null;
            string[] Data = BlockData.Split('\t');
            string TempMokarrarat = Data[1];
            string[] Mokarrarat = TempMokarrarat.Split(',');
            return Mokarrarat;
        }

        /// Returns All Books Names which are impacted in this takhreeg
        /// the same position of Book of hadith in Hadith Sanads.
        public static ArrayList GetTakhreegOrShowahd(string HadithID, int choice , bool OnlyBook , ArrayList FinalBookNameArray)
        {
            // Builds narrator lists for the sanads of every hadith in HadithID's cluster. The
            // requested hadith's sanads are kept as important and the other members' new sanads as
            // non-important, each paired with its book name. choice sets their order, and every
            // narrator gets an "L" prefix. Book names are appended to FinalBookNameArray, one per
            // returned sanad in the same order, after anything the list already holds. A choice
            // other than 0 or 1 returns null and leaves that list unchanged.
            StringCollection TempColl = new StringCollection() ;
            ArrayList TempSanad = new ArrayList();
            ArrayList FinalSanad = new ArrayList();
            ArrayList ImportantBooksNames = new ArrayList();
            ArrayList NonImportantBooksNames = new ArrayList();

            // Take Hadith Cluster
            string HadithCluster = GetHadithCluster(HadithID);
            // Get all Hadiths in that Cluster. A hadith with no cluster, or whose cluster has no
            // record, stands alone.
            string[] Ahadith = HadithCluster == null ? null : GetClusterAhadith(HadithCluster);
            if (Ahadith == null)
                Ahadith = new string[] { HadithID };

            // OnlyBook keeps only the cluster members whose book prefix (the part before the first
            // '_') equals HadithID's. Example: for "12_345", members "12_7" and "12_345" stay and
            // "9_1" is dropped.
            if (OnlyBook)
            {
                string[] Temp = HadithID.Split('_');
                string BookID = Temp[0];
                for (int i = 0; i < Ahadith.Length; i++)
                {
                    string[] Temp2 = Ahadith[i].Split('_');
                    if (Temp2[0] == BookID)
                        TempColl.Add(Ahadith[i]);
                }
                Ahadith = new string[TempColl.Count];
                TempColl.CopyTo(Ahadith, 0);
            }
            // Get all Sanads of each Hadith
            string Hadith_ID = "";
            for (int i = 0; i < Ahadith.Length; i++)
            {
                Hadith_ID = Ahadith[i];

                string[] Sanads = Hadith.GetSanads(Hadith_ID);

                if (Sanads == null) // This Hadith is Mrfou2 and doesn't has sanad
                {
                    continue;
                }

                // Get Book name of that Hadith
                string Book_ID = Hadith_ID.Split('_')[0];
                // Field 1 of the book record is the book's name. It is added once per sanad, so
                // each name list stays the same length as its sanad list.
                string[] Data = Hadith.Get_Book_Data(Book_ID);
                string Name = Data[1]; // Get Book Name


                // The requested hadith's sanads are all kept, repeats included.
                if (Hadith_ID == HadithID)
                {
                    TempSanad.AddRange(Sanads);

                     for(int j = 0 ; j < Sanads.Length ; j++)
                       ImportantBooksNames.Add(Name);
                }
                else
                {
                   
                    //Put Hadiths that appears in Different Books
                    for (int j = 0 ; j < Sanads.Length ; j++)
                    {
                        // Both branches skip a sanad already in FinalSanad or TempSanad, so each
                        // other sanad string is kept once, under the book of its first holder.
                        // TempSanad holds the requested hadith's sanads only after the loop has
                        // reached that hadith. A sanad it shares with a member listed earlier is
                        // therefore still kept for that member.
                        if ( FinalSanad.Count != 0)
                        {
                                if (FinalSanad.Contains(Sanads[j]) || TempSanad.Contains(Sanads[j]))
                                    continue;
                        }
                        else if (TempSanad.Contains(Sanads[j]))
                                    continue;
                        
                        FinalSanad.Add(Sanads[j]);
                        NonImportantBooksNames.Add(Name);
                    }
                    
                }
            }
            // Get All Narrators In Each Sanad
            string[] Narrators ;
            int x = 0  ;
            string TempNarrators = "" ;
            ArrayList ImportantSanads = new ArrayList();
            ArrayList NonImportantSanads = new ArrayList();
      
            // Each sanad string becomes a StringCollection of narrators from Sanad.GetRowah.
            // ImportantSanads lines up index for index with ImportantBooksNames, and
            // NonImportantSanads with NonImportantBooksNames.
            for (int i = 0; i < TempSanad.Count ; i++)
            {
                    TempNarrators = TempSanad[i].ToString() ;
                    Narrators = Sanad.GetRowah(TempNarrators);        
      
                    StringCollection SC  = new StringCollection() ;
                    SC.AddRange(Narrators);
                    ImportantSanads.Add(SC);
             }


            for (int i = 0; i < FinalSanad.Count; i++)
            {
                   TempNarrators = FinalSanad[i].ToString() ;
       
                   Narrators = Sanad.GetRowah(TempNarrators);

                   StringCollection SC = new StringCollection();

                   SC.AddRange(Narrators);
                  
                   NonImportantSanads.Add(SC);
            }

            ArrayList FinalSanads = new ArrayList() ;
            
            if (choice == 0)
            {
                FinalSanads.AddRange(ImportantSanads);
                FinalSanads.AddRange(NonImportantSanads);

                FinalBookNameArray.AddRange(ImportantBooksNames);
                FinalBookNameArray.AddRange(NonImportantBooksNames);
                               
                // Each pass takes the first collection, builds an "L"-prefixed copy, removes the
                // original and appends the copy. After Count passes every entry has been replaced
                // once, in the original order. Example: a collection ["12","40"] becomes
                // ["L12","L40"].
                x = FinalSanads.Count ;
                while(x != 0)
                { 
                    StringCollection Sc =(StringCollection)FinalSanads[0] ;
                    StringCollection NewSc = new StringCollection() ;
                    
                    for(int j = 0 ;j<Sc.Count;j++)
                    {
                        string Temp = "L" + Sc[j] ;
                        NewSc.Add(Temp);
                    }
                    FinalSanads.RemoveAt(0);
                    FinalSanads.Add(NewSc) ;
                    x--;
                }

                return FinalSanads ;
            }
           

            else if (choice == 1)
            {
                // Groups sanads by last narrator. Each important sanad is followed by every
                // remaining non-important sanad that ends in the same narrator, and each one
                // placed is removed from the pool so it appears once. Non-important sanads
                // matching no important one are left out, along with their book names. An empty
                // narrator collection would throw at Sc[Sc.Count - 1].
                for (int i = 0; i < ImportantSanads.Count; i++)
                {
                    StringCollection Sc = (StringCollection)ImportantSanads[i];

                    FinalSanads.Add(Sc);
                    FinalBookNameArray.Add(ImportantBooksNames[i]);

                    string LastNarrator = Sc[Sc.Count - 1];
                   
                    for (int j = 0; j < NonImportantSanads.Count;)
                    {
                        StringCollection Sc2 =  (StringCollection)NonImportantSanads[j]; ;

                        string LastNar = Sc2[Sc2.Count - 1];
                        if (LastNar == LastNarrator)
                        {
                            FinalSanads.Add(Sc2);
                            FinalBookNameArray.Add(NonImportantBooksNames[j]);
                            // The index is not advanced after RemoveAt, because the next item
                            // shifts into slot j of both lists.
                            NonImportantSanads.RemoveAt(j);
                            NonImportantBooksNames.RemoveAt(j);

                        }
                        else
                            j++ ;                        
                    }
                }

                // The same in-place "L" prefixing as in choice 0, run after grouping, so the book
                // names already match the final order.
                x = FinalSanads.Count;
                while (x != 0)
                {
                    StringCollection Sc = (StringCollection)FinalSanads[0];
                    StringCollection NewSc = new StringCollection();

                    for (int j = 0; j < Sc.Count; j++)
                    {
                        string Temp = "L" + Sc[j];
                        NewSc.Add(Temp);
                    }
                    FinalSanads.RemoveAt(0);
                    FinalSanads.Add(NewSc);
                    x--;
                }

            


                return FinalSanads;
            }

            else
                return null ;
        }


        public static string Hokm3alMatn(string HadithID)
        {
            return null ;
        }


        /// Take Hadith Text and Remove Tarmyz From it.
        public static string RemoveTarmyz(string text)
        {
            // Replace white space to another
            text = text.Replace("/4 ", "&"); 



            // Cleans text in three stages. First it cuts surah references out of each "/4
            // "-separated piece, then keeps only Arabic letters, diacritics and a few punctuation
            // characters, then normalises spacing around the Arabic comma, hyphen and colon. Every
            // "/4 " becomes '&' before the split, so a '&' already in the text splits it too. The
            // surah cut runs only when the text had such a separator.
            string[] Temp1 = text.Split('&');

            // Check if there is onle one Ayah or More
            if(text.IndexOf("&") > -1)  
            {
            for (int i = 0; i < Temp1.Length; i++)
            {
                // A piece holding " سورة " followed later by " آية " loses everything from " سورة
                // " to its end. A piece holding only one of the two stays whole.
                int SurahFromIndex = Temp1[i].IndexOf(" سورة ");
                if (SurahFromIndex != -1)
                {
                    int Temp = Temp1[i].IndexOf(" آية ", SurahFromIndex);
                    if (Temp != -1)
                        Temp1[i] = Temp1[i].Remove(SurahFromIndex, Temp1[i].Length - SurahFromIndex);
                }
            }
            }

            // Recover merged Ahias
            text = "";
            // The join puts a space before every piece, so the rebuilt text starts with a space,
            // which the StartsWith check below removes.
            for (int i = 0; i < Temp1.Length; i++)
                text = text + " " + Temp1[i];
                


            if (text != null)
            {
                string FinalText = "";
                StringBuilder FinalAyahText = new StringBuilder();
                // Replace the comma after tarmyz
                text = text.Replace(",", "،");

                text = text.Replace("   ", " ");
                text = text.Replace("  ", " ");

                text = text.Replace("\t ", "\t");
                text = text.Replace(" \t", "\t");


                if (text.StartsWith(" ")) text = text.Substring(1);

                int LengthOfText = text.Length;
                for (int i = 0; i < LengthOfText; i++)
                {
                    // '$', the kashida and line breaks are dropped at once. Code points 1611 to
                    // 1618 (the Arabic diacritics U+064B to U+0652) and 1569 to 1610 (Arabic
                    // letters) are kept. Of all other characters, only space, tab, the two commas,
                    // hyphen, colon, the Arabic question mark and double quote survive. Digits,
                    // Latin letters and '/' are dropped, so a mark such as "/27" vanishes
                    // entirely.
                    char A = text[i];
                    switch (A)
                    {
                        case '$': // Take Taarf Code in Each AYah Taarf.
                            continue;
                        case 'ـ':
                            continue;
                        case '\n':
                            continue;
                        case '\r':
                            continue;
                            

                    }
                    if (A >= 1611 && A <= 1618)
                    {
                    }
                    else if (A >= 1569 && A <= 1610) // Arabic chars
                    {

                    }
                    else
                    {
                        switch (A)
                        {


                            case ' ':
                                break;
                            case '\t':
                                break;
                            case ',':
                                break;
                            case '،':
                                break;
                            case '-':
                                break;
                            case ':':
                                break;
                            case '؟':
                                break;
                            case '"':
                                break;
                            default:
                                continue; // Not Arabic chars 
                        }
                    }
                    FinalAyahText.Append(A);
                    
                }

                FinalText = FinalAyahText.ToString();

                // These replaces strip spaces from around each Arabic comma, hyphen and colon,
                // fold doubled ones, then pad each with one space on both sides. Example: "a ،b"
                // becomes "a،b" and then "a ، b", and "x--y" becomes "x - y". Trim then removes
                // padding left at the ends.
                FinalText = FinalText.Replace("   ", " ");

                FinalText = FinalText.Replace("  ", " ");
                FinalText = FinalText.Replace(" ، ", "،");
                FinalText = FinalText.Replace(" ،", "،");
                FinalText = FinalText.Replace("، ", "،");
                FinalText = FinalText.Replace("،،", "،");
                FinalText = FinalText.Replace("،", " ، ");
                FinalText = FinalText.Replace(" - ", "-");
                FinalText = FinalText.Replace(" -", "-");
                FinalText = FinalText.Replace("- ", "-");
                FinalText = FinalText.Replace("--", "-");
                FinalText = FinalText.Replace("-", " - ");
                FinalText = FinalText.Replace(" : ", ":"); 
                FinalText = FinalText.Replace(" :", ":");
                FinalText = FinalText.Replace(": ", ":");
                FinalText = FinalText.Replace("::", ":");
                FinalText = FinalText.Replace(":", " : ");
                FinalText = FinalText.Trim();
              

                
                return FinalText;
            }

            return "";
        }


        /// Take Hadith Text and Remove Tarmyz From it.
        public static string RemoveTarmyzFromAiah(string text)
        {
            // Replace white space to another
            text = text.Replace("/4 ", "&");



            // Works like RemoveTarmyz with two differences. The surah cut runs on every piece even
            // when the text had no "/4 ". The filter also keeps '$', '%', '.', '[' and ']', and
            // '$' is not removed early.
            string[] Temp1 = text.Split('&');


            for (int i = 0; i < Temp1.Length; i++)
            {
                int SurahFromIndex = Temp1[i].IndexOf(" سورة ");
                if (SurahFromIndex != -1)
                {
                    int Temp = Temp1[i].IndexOf(" آية ", SurahFromIndex);
                    if (Temp != -1)
                        Temp1[i] = Temp1[i].Remove(SurahFromIndex, Temp1[i].Length - SurahFromIndex);
                }
            }

            // Recover merged Ahias
            text = "";
            for (int i = 0; i < Temp1.Length; i++)
                text = text + " " + Temp1[i];



         

            if (text != null)
            {
                string FinalText = "";
                StringBuilder FinalAyahText = new StringBuilder();
                // Replace the comma after tarmyz
                text = text.Replace(",", "،");

                text = text.Replace("   ", " ");
                text = text.Replace("  ", " ");

                text = text.Replace("\t ", "\t");
                text = text.Replace(" \t", "\t");


                if (text.StartsWith(" ")) text = text.Substring(1);

                int LengthOfText = text.Length;
                for (int i = 0; i < LengthOfText; i++)
                {
                    char A = text[i];
                    switch (A)
                    {
                        case 'ـ':
                            continue;
                        case '\n':
                            continue;
                        case '\r':
                            continue;


                    }

                    if (A >= 1611 && A <= 1618)
                    {
                    }
                    else if (A >= 1569 && A <= 1610) // Arabic chars
                    {

                    }
                    else
                    {
                        switch (A)
                        {


                            case ' ':
                                break;
                            case '\t':
                                break;
                            case ',':
                                break;
                            case '،':
                                break;
                            case '-':
                                break;
                            case ':':
                                break;
                            case '؟':
                                break;
                            case '"':
                                break;
                            // These characters survive here but are dropped by RemoveTarmyz,
                            // RemoveTarmyzForLesan and RemoveTashkeel.
                            case '$':
                                break;
                            case '%':
                                break;
                            case '.':
                                break;
                            case '[':
                                break;
                            case ']':
                                break;
                            default:
                                continue; // Not Arabic chars 
                        }
                    }
                    FinalAyahText.Append(A);

                }

                FinalText = FinalAyahText.ToString();

                FinalText = FinalText.Replace("   ", " ");

                FinalText = FinalText.Replace("  ", " ");
                FinalText = FinalText.Replace(" ، ", "،");
                FinalText = FinalText.Replace(" ،", "،");
                FinalText = FinalText.Replace("، ", "،");
                FinalText = FinalText.Replace("،،", "،");
                FinalText = FinalText.Replace("،", " ، ");
                FinalText = FinalText.Replace(" - ", "-");
                FinalText = FinalText.Replace(" -", "-");
                FinalText = FinalText.Replace("- ", "-");
                FinalText = FinalText.Replace("--", "-");
                FinalText = FinalText.Replace("-", " - ");
                FinalText = FinalText.Replace(" : ", ":");
                FinalText = FinalText.Replace(" :", ":");
                FinalText = FinalText.Replace(": ", ":");
                FinalText = FinalText.Replace("::", ":");
                FinalText = FinalText.Replace(":", " : ");
                FinalText = FinalText.Trim();



                return FinalText;
            }

            return "";
        }

        /// <summary>
        /// Returns the text from byte offset Start_Of_Block_In_File, up to End - Start characters,
        /// then "\n", then the rest of the line where that read stopped. Each reader has
        /// BaseStream.Position set before it reads anything, so decoding starts at that offset. It
        /// is the number of characters actually read, fewer at the end of the file, and the second
        /// reader starts at Start + It. Example: Start 100, End 150, full read gives It = 50, so
        /// the tail is read from offset 150.
        /// </summary>
        public static string Return_Block(int Start_Of_Block_In_File, int End_Of_Block_In_File, string Path)
        {
            int It = 0;
            StreamReader R = new StreamReader(Path, Encoding.Default);
            R.BaseStream.Position = Start_Of_Block_In_File;

            char[] First = new char[End_Of_Block_In_File - Start_Of_Block_In_File];
            It = R.ReadBlock(First, 0, End_Of_Block_In_File - Start_Of_Block_In_File);
            R.Close();

            R = new StreamReader(Path, Encoding.Default);
            R.BaseStream.Position = It + Start_Of_Block_In_File;
            string Last = R.ReadLine();
            R.Close();


            StringBuilder F = new StringBuilder("");
            F.Insert(0, First, 0, It);
            return F.ToString() + "\n" + Last;
        }


      

        /// Get Cluster for Specific Hadith.
        public static string GetHadithCluster(string HadithID)
        {
            // Returns field 1 of the hadith's record in Hadith_Cluster.txt, or null when there is
            // none. A null cluster makes GetTakhreegOrShowahd treat the hadith alone and
            // Get_Hadith_Of_Each_Cluster skip it.
            Search S = new Search();

            S.Init(Directory.GetCurrentDirectory() + @"\Files\Helper Files\Hadith_Cluster.txt");
            string BlockData = S.Get_Data(HadithID);
            if (BlockData != null)
            {
                string[] Data = BlockData.Split('\t');
                string ClusterID = Data[1];
                return ClusterID;
            }
            else
                return null ;
        }

        /// Take All Hadiths Data and Classify them According to their Clusters,
        /// Return Hadiths in a ArrayList for books them pages ..........
        public static ArrayList Get_Hadith_Of_Each_Cluster(ArrayList All_Ahadith, bool takhreeg)
        {
            // Keeps the first hadith of each cluster, in the order clusters first appear, and
            // drops hadiths with no cluster. Three lists grow together, so one index addresses all
            // three: Ahadith holds cluster IDs, FinalArr each cluster's first hadith, and Temp a
            // count. Example: clusters A, B, A, none, A give FinalArr [first A, B] and counts [3,
            // 1].
            ArrayList Temp = new ArrayList();
            
         
         
            for (int i = 0; i < All_Ahadith.Count; i++)
            {
                // Hadith is a class, so setting Hadith_Cluster changes the caller's objects, and
                // the store back writes the same reference.
                Hadith H = (Hadith)All_Ahadith[i];
                H.Hadith_Cluster = GetHadithCluster(H.HadithID);
                All_Ahadith[i] = H;
            }

            ArrayList FinalArr = new ArrayList();
            StringCollection Ahadith = new StringCollection();


            for (int i = 0; i < All_Ahadith.Count; i++)
            {
                
                Hadith H = (Hadith)All_Ahadith[i];
  
                if (H.Hadith_Cluster == null)
                    continue;

                string Cluster = H.Hadith_Cluster.ToString();

                if (!Ahadith.Contains(Cluster))
                {
                    Ahadith.Add(Cluster);
                    FinalArr.Add(H);
                    Temp.Add(1);

                }
                else if (Ahadith.Contains(Cluster))
                {  
                    // Without takhreeg the counts stay at 1 and are never read.
                    if (takhreeg)
                    {
                        int Pos_Of_Cluster = Ahadith.IndexOf(Cluster);
                        Temp[Pos_Of_Cluster] = (int)Temp[Pos_Of_Cluster] + 1;
                    }

                } 

            }
            
            if (takhreeg)
            {
                // Each kept hadith gets its cluster's count in Hadith_Bab and its taraf from one
                // more file lookup.
                for (int i = 0; i < Temp.Count; i++)
                {
                    Hadith h = (Hadith)FinalArr[i];
                    h.Hadith_Bab = Temp[i].ToString();
                    h.Hadith_Taraf = Get_Hadith_Taraf(h.HadithID);
                }
            }

            return FinalArr;
        }


        /// Get Taraf for Specific Hadith.
        public static string Get_Hadith_Taraf(string Hadith_ID)
        {
            // Returns field 1 of the hadith's record in Hadeeth_Taraf.txt, or null when there is
            // none. Get_Hadith_Of_Each_Cluster stores that null in Hadith_Taraf.
            string Taraf = null;
            Search S = new Search();

            S.Init(Directory.GetCurrentDirectory() + @"\Files\Helper Files\Hadeeth_Taraf.txt");
            string BlockData = S.Get_Data(Hadith_ID);
            if (BlockData != null)
            {
                string[] Data = BlockData.Split('\t');
                Taraf = Data[1];
            }
            return Taraf;
        }




        /// Gets Cluster ID as Parameter and Return All Hadiths In that Cluster.
        public static string[] GetClusterAhadith(string ClusterID)
        {
            // Field 1 of the cluster's record is split on commas into hadith IDs. Null comes back
            // when the cluster has no record, and GetTakhreegOrShowahd then keeps the hadith on
            // its own.
            Search S = new Search();

            S.Init(Directory.GetCurrentDirectory() + @"\Files\Helper Files\Cluster_Ahadith.txt");
            string BlockData = S.Get_Data(ClusterID);
            if (BlockData == null)
                return null;
            string[] Data = BlockData.Split('\t');
            string StringAhadith = Data[1];
            string[] Ahadith = StringAhadith.Split(',');
            return Ahadith;
        }

        /// <summary>
        /// The ID has the form book_number. The book part is padded with zeros to four digits, so
        /// "12" becomes "0012". It is matched against the text before the first '-' of each file
        /// name in Files\Ahadith, skipping names that contain "CF". The first match in GetFiles
        /// order is used, and the number part is looked up there, with Hadeath_Search set before
        /// Init.
        /// </summary>
        public static string GetHadithText(string HadithID)
        {
            string DataFile = "";

            // Get book page whuch this hadith belongs to.
            string[] Parts = HadithID.Split('_');
            string BookID = Parts[0];
            BookID = BookID.PadLeft(4, '0');

            // get all pages of specefic book.
            string[] Pages = Directory.GetFiles(Directory.GetCurrentDirectory() + @"\Files\Ahadith");

            for (int i = 0; i < Pages.Length; i++)
            {
                string FileName = Path.GetFileName(Pages[i]);
                int From = FileName.IndexOf("-");
                string PageBookID = FileName.Substring(0, From);

                int Index = FileName.IndexOf("CF");

                if (PageBookID == BookID && Index == -1)
                {
                    DataFile = Pages[i];
                    break;
                }

            }

            string ID = Parts[1];


            Search Haded = new Search();

            Haded.Hadeath_Search = true;
            Haded.Init(DataFile);
            string HadithText = Haded.Get_Data(ID);
            


            return HadithText;
        }


        /// Remove Tashkeel From HadithText
        public static string RemoveTashkeel(string text)
        {
            // Runs the filter and spacing steps of RemoveTarmyz, without the surah cut, except
            // that code points 1611 to 1618 are dropped first instead of kept. Example: a letter
            // carrying a diacritic comes out as the bare letter.
            string FinalText = "";
            StringBuilder FinalAyahText = new StringBuilder();
            // Replace the comma after tarmyz
            text = text.Replace(",", "،");

            text = text.Replace("   ", " ");
            text = text.Replace("  ", " ");

            text = text.Replace("\t ", "\t");
            text = text.Replace(" \t", "\t");


            if (text.StartsWith(" ")) text = text.Substring(1);

            int LengthOfText = text.Length;
            for (int i = 0; i < LengthOfText; i++)
            {
                char A = text[i];

                if (A >= 1611 && A <= 1618)
                    continue;

                switch (A)
                {
                    case '$':
                        continue;
                    case 'ـ':
                        continue;
                    case '\n':
                        continue;
                    case '\r':
                        continue;


                }

                if (A >= 1569 && A <= 1610) // Arabic chars
                {
                }
                else
                {
                    switch (A)
                    {


                        case ' ':
                            break;
                        case '\t':
                            break;
                        case ',':
                            break;
                        case '،':
                            break;
                        case '-':
                            break;
                        case ':':
                            break;
                        case '؟':
                            break;
                        case '"':
                            break;
                        default:
                            continue; // Not Arabic chars 
                    }
                }
                

                FinalAyahText.Append(A);
            }

            FinalText = FinalAyahText.ToString();

            FinalText = FinalText.Replace("   ", " ");

            FinalText = FinalText.Replace("  ", " ");
            FinalText = FinalText.Replace(" ، ", "،");
            FinalText = FinalText.Replace(" ،", "،");
            FinalText = FinalText.Replace("، ", "،");
            FinalText = FinalText.Replace("،،", "،");
            FinalText = FinalText.Replace("،", " ، ");
            FinalText = FinalText.Replace(" - ", "-");
            FinalText = FinalText.Replace(" -", "-");
            FinalText = FinalText.Replace("- ", "-");
            FinalText = FinalText.Replace("--", "-");
            FinalText = FinalText.Replace("-", " - ");
            FinalText = FinalText.Replace(" : ", ":"); ;
            FinalText = FinalText.Replace(" :", ":");
            FinalText = FinalText.Replace(": ", ":");
            FinalText = FinalText.Replace("::", ":");
            FinalText = FinalText.Replace(":", " : ");
            FinalText = FinalText.Trim();
            return FinalText;
        }


        /// Returns Book Data
        public static string[] Get_Book_Data(string Book_ID)
        {
            // Returns every tab-separated field of the book record, or null when the book has
            // none. GetTakhreegOrShowahd reads the book name from index 1.
            Search S = new Search();

            S.Init(Directory.GetCurrentDirectory() + @"\Files\Helper Files\Books.txt");
            string BookData = S.Get_Data(Book_ID);

            if (BookData != null)
            {
                string[] BData = BookData.Split('\t');

                return BData;
            }
            else
                return null;
        }


        /// Returns All rowah's Names .
        public static ArrayList GetRowahInHadith (string Hadith_Text ,ArrayList RowahNumbers ,ArrayList RowahsIndexPositions,ArrayList PositionsOf93)
        {
            // Walks the text pair by pair through the marks returned by Check_OddTarmeez. The
            // nearest mark found opens a pair, and the next copy of the same mark closes it. Each
            // pair adds one name to the result and one entry each to RowahNumbers and
            // RowahsIndexPositions, so all three stay in step. PositionsOf93 gets the index of
            // each entry enclosed by "/93". The caller's lists are appended to, not cleared.
            ArrayList Narrators = new ArrayList();

            string[] Tarmeez = Check_OddTarmeez(Hadith_Text);
            

            int[] Index = new int[Tarmeez.Length];

            int Position = -1;
            int Length = Hadith_Text.Length - 1;

            while (Position < Length)
            {

                for (int j = 0; j < Tarmeez.Length; j++)
                    Index[j] = Hadith_Text.IndexOf(Tarmeez[j], Position + 1);

                // The smallest non-negative index wins, so the nearest mark is handled first. The
                // starting value only has to exceed any position in the text.
                int Min_Index = 100000000;
                int Min_Index_Place = 0;

                for (int j = 0; j < Tarmeez.Length; j++)
                {
                    if (Index[j] < Min_Index)
                    {
                        if (Index[j] == -1)
                            continue;
                        Min_Index = Index[j];
                        Min_Index_Place = j;
                    }
                }

                // When every IndexOf returns -1, the sum is exactly -Index.Length, which ends the
                // walk. With an empty mark list the sum is 0, which equals 0, so the loop ends at
                // once.
                int TempIndex = 0;
                for (int j = 0; j < Index.Length; j++)
                    TempIndex += Index[j];
                int TempIndex2 = -1 * Index.Length;
                if (TempIndex == TempIndex2) break;
                if (Length < Index[Min_Index_Place])
                    break;

                Position = Index[Min_Index_Place];


                int NextIndex = Hadith_Text.IndexOf(Tarmeez[Min_Index_Place], Position + 1);
                // An opening mark with no later copy is passed over by stepping three characters,
                // and the scan goes on from there.
                if (NextIndex == -1)
                    Position += 3;

                else
                {
                    int Len = NextIndex - Position;
                    // Temp is the text between the pair. Example: for a name followed by " L123",
                    // the number recorded is "123" and the name is the text before the 'L'. When
                    // there is no 'L', the number is "0" and all of Temp is the name.
                    string Temp = Hadith_Text.Substring(Position + 3, Len - 3);
                    // IndexDist is the length of the text before the opening mark once
                    // RemoveTarmyz has cleaned it and double spaces are folded. That is the
                    // narrator's starting position in the cleaned text.
                    string HadithHawalah = RemoveTarmyz(Hadith_Text.Substring(0, Position));
                    int Double_Space_Position = HadithHawalah.IndexOf("  ");
                    while (Double_Space_Position > -1)
                    {
                        HadithHawalah = HadithHawalah.Replace("  ", " ");
                        Double_Space_Position = HadithHawalah.IndexOf("  ", Double_Space_Position + 1);
                    }

                    int IndexDist = HadithHawalah.Length;
                    string NarratorName = "";

                    int L = Temp.IndexOf("L");
                    
                        if (L == -1)
                        {
                            RowahNumbers.Add("0");
                            RowahsIndexPositions.Add(IndexDist);
                            NarratorName = Temp;
                        }
                        else
                        {
                            string TempRowahNumber = Temp.Substring(L + 1).Trim();
                            // An 'L' with nothing after it records "0", the same as no 'L' at all.
                            if (TempRowahNumber == "" || TempRowahNumber.Length == 0)
                                RowahNumbers.Add("0");
                            else
                                RowahNumbers.Add(TempRowahNumber.Trim());
                            RowahsIndexPositions.Add(IndexDist);
                            NarratorName = Temp.Substring(0, L);
                        }

                        // The index counts entries already in RowahNumbers when the caller passed
                        // it in.
                        if (Tarmeez[Min_Index_Place] == "/93")
                            PositionsOf93.Add(RowahNumbers.Count - 1);
                   

                    // Scanning resumes after the closing mark (the next search starts at
                    // Position + 1), so an entry's closing mark is never taken as the next opening
                    // mark, and a mark right after it is still found.
                    Position = NextIndex + 2;
                    // The name goes through RemoveTarmyz, the same cleaning IndexDist was measured
                    // on, so marks and non-Arabic characters inside it are removed.
                    NarratorName = NarratorName.Trim();
                    NarratorName = RemoveTarmyz(NarratorName);
                    Narrators.Add(NarratorName);
                }
            }


            return Narrators;


        }


        /// Get Starting Tarmeez In each Hadith.
        public static string[] Check_OddTarmeez(string Hadith_Text)
        {
            // Returns those of "/94", "/26" and "/93" that occur an even number of times, in that
            // order, with zero counted as even. Example: a text with "/94" twice, "/26" once and
            // no "/93" gives ["/94", "/93"].
            ArrayList Temp = new ArrayList();

            string[] Orginal = new string[3] { "/94", "/26","/93" };

            for (int i = 0; i < Orginal.Length ; i++)
            {

                int index = -1;
                int Count = 0;
                while (index < Hadith_Text.Length  )
                {
              
                    index = Hadith_Text.IndexOf(Orginal[i], index + 1);
                    if (index != -1)
                        Count++;
                    else
                        break;
                }

                if (Count % 2 == 0)
                    Temp.Add(Orginal[i]);
            }

            string[] FinalArr = new string[Temp.Count];

            Temp.CopyTo(FinalArr);


            return FinalArr;
        }



          /// Take Hadith Text and Remove Tarmyz From it.
            public static string RemoveTarmyzForLesan(string text)
            {
                // Replace white space to another
                text = text.Replace("/4 ", "&"); 



                // Differs from RemoveTarmyz in four ways. The surah cut runs on every piece, the
                // kashida is dropped by its code point, '$' falls to the default case and is
                // dropped, and '\n' and '\r' are kept instead of removed.
                string[] Temp1 = text.Split('&');


                for (int i = 0; i < Temp1.Length; i++)
                {
                    int SurahFromIndex = Temp1[i].IndexOf(" سورة ");
                    if (SurahFromIndex != -1)
                    {
                        int Temp = Temp1[i].IndexOf(" آية ", SurahFromIndex);
                        if (Temp != -1)
                            Temp1[i] = Temp1[i].Remove(SurahFromIndex, Temp1[i].Length - SurahFromIndex);
                    }
                }

                // Recover merged Ahias
                text = "";
                for (int i = 0; i < Temp1.Length; i++)
                    text = text + " " + Temp1[i];



                if (text != null)
                {
                    string FinalText = "";
                    StringBuilder FinalAyahText = new StringBuilder();
                    // Replace the comma after tarmyz
                    text = text.Replace(",", "،");

                    text = text.Replace("   ", " ");
                    text = text.Replace("  ", " ");

                    text = text.Replace("\t ", "\t");
                    text = text.Replace(" \t", "\t");


                    if (text.StartsWith(" ")) text = text.Substring(1);

                    int LengthOfText = text.Length;
                    for (int i = 0; i < LengthOfText; i++)
                    {
                        char A = text[i];

                        // 1600 lies inside the 1569 to 1610 letter range checked below, so it has
                        // to be dropped before that check.
                        if (A == 1600)  // Char Kashida ------------
                            continue;

                        if (A >= 1611 && A <= 1618)
                        {
                        }
                        else if (A >= 1569 && A <= 1610) // Arabic chars
                        {

                        }
                        else
                        {
                            switch (A)
                            {


                                case ' ':
                                    break;
                                case '\t':
                                    break;
                                case ',':
                                    break;
                                case '،':
                                    break;
                                case '-':
                                    break;
                                case ':':
                                    break;
                                case '؟':
                                    break;
                                case '"':
                                    break;
                                case '\n':
                                    break;
                                case '\r':
                                    break;
                                default:
                                    continue; // Not Arabic chars 
                            }
                        }
                        FinalAyahText.Append(A);

                    }

                    FinalText = FinalAyahText.ToString();

                    FinalText = FinalText.Replace("   ", " ");

                    FinalText = FinalText.Replace("  ", " ");
                    FinalText = FinalText.Replace(" ، ", "،");
                    FinalText = FinalText.Replace(" ،", "،");
                    FinalText = FinalText.Replace("، ", "،");
                    FinalText = FinalText.Replace("،،", "،");
                    FinalText = FinalText.Replace("،", " ، ");
                    FinalText = FinalText.Replace(" - ", "-");
                    FinalText = FinalText.Replace(" -", "-");
                    FinalText = FinalText.Replace("- ", "-");
                    FinalText = FinalText.Replace("--", "-");
                    FinalText = FinalText.Replace("-", " - ");
                    FinalText = FinalText.Replace(" : ", ":");
                    FinalText = FinalText.Replace(" :", ":");
                    FinalText = FinalText.Replace(": ", ":");
                    FinalText = FinalText.Replace("::", ":");
                    FinalText = FinalText.Replace(":", " : ");
                    FinalText = FinalText.Trim();



                    return FinalText;
                }

                return "";
            }



            /// This Function Loads the WordsNumber of Words Which Repeated most in Hadith Texts. 

        public static void LoadImportantWords(int WordsNumber)
            {
                // Builds a fresh table on each call. The first line of the file is read and
                // discarded, then WordsNumber lines are split on tabs into key (field 0) and value
                // (field 1). Hashtable.Add throws on a key seen twice. If the file ends early,
                // ReadLine returns null and the Split throws.
                MostRepeatedWord = new Hashtable();

                // This path uses the Current_Directory captured at class start, not the live
                // working directory the lookup helpers use.
                StreamReader R = new StreamReader(Current_Directory + @"\ProjectFiles\IndexAndDic\DecompCodeFile_Fixed.txt", Encoding.Default);
                string Temp = R.ReadLine();
                for (int i = 0; i < WordsNumber; i++)
                {
                    Temp = R.ReadLine();
                    string[] Barts = Temp.Split('\t');
                    MostRepeatedWord.Add(Barts[0], Barts[1]);
                }
                R.Close();

            }




      
    }



    /// <summary>
    /// A button drawn entirely from images. Image5 is shown after mouse-up, on leave and on
    /// re-enabling, Image3 while hovered, Image2 while pressed or held down, and Image4 when
    /// disabled. Image1 keeps the image shown before hovering. While Down is true the mouse
    /// handlers return at once, so the held image stays and the base handlers, along with the
    /// events they raise, are skipped.
    /// </summary>
    public class MyButton : ButtonBase
    {
        ///***********************************************************************
        /// 	CONSTRUCTORS, DESTRUCTORS AND HELPERS
        ///***********************************************************************

        private int Image1Taken;

        public MyButton()
            : base()
        {

            // Starting at 0 lets the first enabled paint record the current Image into Image1.
            Image1Taken = 0;
            Image3 = null;
        }

        private bool bDown = false;

        public System.Drawing.Image Image1 = null;
        public System.Drawing.Image Image2 = null;
        public System.Drawing.Image Image3 = null;
        public System.Drawing.Image Image4 = null;
        public System.Drawing.Image Image5 = null;
       
        /// <summary>
        /// Each of the five images is disposed and cleared with the button.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (Image1 != null)
                {
                    Image1.Dispose();
                    Image1 = null;
                }
                if (Image2 != null)
                {
                    Image2.Dispose();
                    Image2 = null;
                }
                if (Image3 != null)
                {
                    Image3.Dispose();
                    Image3 = null;
                }
                if (Image4 != null)
                {
                    Image4.Dispose();
                    Image4 = null;
                }
                if (Image5 != null)
                {
                    Image5.Dispose();
                    Image5 = null;
                }
            }
            base.Dispose(disposing);
        }


        protected override void OnMouseEnter(EventArgs eventargs)
        {
            if (bDown) return;
            if (Enabled)
            {
                // The image shown before hovering is kept in Image1, and Image3 is shown while
                // hovering. Setting Image1Taken to 1 stops OnPaint from overwriting Image1.
                Image1Taken = 1;

                Image1 = Image;
                Image = Image3;


            }
            base.OnMouseEnter(eventargs);
        }

        protected override void OnMouseDown(System.Windows.Forms.MouseEventArgs mevent)
        {
            if (bDown) return;
            if (Enabled)
                Image = Image2;

            base.OnMouseDown(mevent);
        }

        protected override void OnMouseUp(System.Windows.Forms.MouseEventArgs mevent)
        {
            // This runs before the bDown check, so LostFocus is raised on every mouse-up, whether
            // the button is held down or not.
            InvokeLostFocus(this, null);
            if (bDown) return;
            if (Enabled)
                Image = Image5;

            base.OnMouseUp(mevent);
        }

        protected override void OnMouseLeave(EventArgs eventargs)
        {
            if (bDown) return;
            if (Enabled)
                Image = Image5;

            base.OnMouseLeave(eventargs);
        }


        /// <summary>
        /// When enabled, the base painting is skipped, so only Image stretched to the client area
        /// is drawn, or a black outline when Image is null, and no text. When disabled, Image4 is
        /// drawn stretched, or the base look when Image4 is null. The first enabled paint records
        /// Image into Image1 unless a hover already has.
        /// </summary>
        protected override void OnPaint(System.Windows.Forms.PaintEventArgs pevent)
        {
            if (!Enabled)
                if (Image4 == null)
                    base.OnPaint(pevent);
                else
                    pevent.Graphics.DrawImage(Image4, ClientRectangle);
            else
            {
                if (Image1Taken == 0)
                    Image1 = Image;
                Image1Taken = 1;

                if (Image != null)
                    pevent.Graphics.DrawImage(Image, ClientRectangle);
                else
                    pevent.Graphics.DrawRectangle(System.Drawing.Pens.Black, ClientRectangle);
            }

        }

        #region Proprietes
        public bool Down
        {
            get
            {
                return bDown;
            }
            // Both branches set Image and bDown before Refresh, which repaints at once. Setting
            // true shows Image2 and blocks the mouse handlers until set back to false, which shows
            // Image5.
            set
            {
                if (value)
                {
                    Image = Image2;
                    bDown = value;
                }
                else
                {
                    bDown = value;
                    Image = Image5;
                }
                Refresh();
            }
        }
        #endregion

        /// <summary>
        /// Re-enabling shows Image5 unless the button is held down.
        /// </summary>
        protected override void OnEnabledChanged(EventArgs e)
        {
            if (Enabled && !Down)
                Image = Image5;
            base.OnEnabledChanged(e);
        }
    }




    /// <summary>
    /// Orders entries by word, for example through ArrayList.Sort with a Morphy as the comparer.
    /// Both arguments must be Morphy objects, or the cast throws.
    /// </summary>
    public class Morphy:IComparer
    {

        #region IComparer Members

        public int Compare(object x, object y)
        {

            Morphy X = (Morphy)x ;
            Morphy Y = (Morphy)y ;

            // CompareOrdinal compares UTF-16 code units, so the order ignores culture, and a null
            // word sorts before any string.
            return string.CompareOrdinal(X.word, Y.word);
        }

        #endregion

        public string word;
        public string loc;
        public string original;
        public string Clean_Relation;
        public string Original_Relation;
        public string Relative;

        /// Remove Tashkel From HadithText
        public static string RemoveTashkel(string text)
        {

            // Unlike RemoveTashkeel, every other character is kept, Latin letters and digits
            // included, and only the ends are trimmed.
            StringBuilder FinalAyahText = new StringBuilder();
            int LengthOfText = text.Length;
            for (int i = 0; i < LengthOfText; i++)
            {
                char A = text[i];

                // Removes the kashida character (1600) and the diacritic marks (1611 to 1618).
                if (A == 1600 || (A >= 1611 && A <= 1618))
                    continue;

                FinalAyahText.Append(A);
            }

            return FinalAyahText.ToString().Trim();

            
        }


    }

}
