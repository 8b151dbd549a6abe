/*
 * Grades a chain of narrator IDs as an Arabic sentence and returns a numeric degree through a ref
 * argument. Hokm3alSanad and Hokm3alSanad_Bokhary_Moslem may first drop a leading author ID.
 * Chains holding a marker ID go to EsnaadMonkate3 (or its two-collection twin). Other chains get
 * comma-separated codes in the shared static comment, first from a rank step (RegalohThekaat_*)
 * and then from a two-collection step (EsnaadSaheeh*), and a switch turns each code into a phrase.
 * The steps pass results only through static fields such as RotbaArray, min, RawyName,
 * TadleeseCmt, UnkownRawyCmt and the *_CMT notes, so one grading call must finish before the next
 * begins, and the order of the steps matters. The rest of the class reads tab-separated narrator
 * records, fixed-width sorted index files, a bit-packed digit stream and hadith texts by byte
 * position.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.IO;
using System.Data.OleDb;


namespace LANNOVIA {
    public partial class Sanad {
        public static int ID;
        public static int[] Rowas;
        public static string SanadType;
        /// <summary>
        /// Created and keyed by the constructor, which uses it once to decrypt the dictionary file
        /// into the shared tables.
        /// </summary>
        private CryptoManager file_Crm = null;
        /// <summary>
        /// Filled by the concealment checks through Get_HadithText and emptied when that load
        /// fails. EsnaadMonkate3 runs its concealment check only while this holds text.
        /// </summary>
        public static string HadithText = "";
        /// <summary>
        /// Key of the form 'book_number', which Get_HadithText splits on '_'. It is also the first
        /// column of every error line written by the lookups.
        /// </summary>
        public static string HadithID = "";
        /// <summary>
        /// Names chosen by the rank step for the phrase codes 9, 10, 16, 16A and 22. It is never
        /// cleared between chains, so a code whose slots are empty prints the name left by an
        /// earlier chain.
        /// </summary>
        public static string RawyName = "";


       

        /// <summary>
        /// Static initializers run once, when the class is first used, so changing the working
        /// directory later does not move ErrorFilePath.
        /// </summary>
        public static string Current_Directory = Directory.GetCurrentDirectory();
        private static string ErrorFilePath = Current_Directory + "\\ErrorInHokm.txt";
        /// <summary>
        /// Indexed by rank 0 to 12. Each slot holds the short names, with any field 12 note, of the
        /// chain's narrators at that rank, joined with ' ، و', or null when there are none. A '،'
        /// inside a slot therefore normally means two or more narrators share that rank, and that
        /// is what the IndexOf('،') &gt; 0 tests look for.
        /// </summary>
        public static string[] RotbaArray;
        /// <summary>
        /// Number of narrators at each rank, parallel to RotbaArray. Code 11 and the two-collection
        /// remark read it to choose singular, dual or plural wording.
        /// </summary>
        public static int[] ArrayNoOfRowahInRotba;
        public static ArrayList MosanefeenIDs = null;
        /// <summary>
        /// TadleeseArray, TadleeseRotba and ShiekhElModales are filled together by MinRotbaInSanad
        /// and stay index-aligned: the concealer's ID, his rank, and the chain entry that follows
        /// him.
        /// </summary>
        private static ArrayList TadleeseArray = new ArrayList();
        private static ArrayList TadleeseRotba = new ArrayList();
        private static ArrayList ShiekhElModales = new ArrayList();
        /// <summary>
        /// Rank-0 narrators in the last chain scanned. bUnkownSahaby is true when any of them has
        /// field 13 set to '1'.
        /// </summary>
        private static int UnknownCount = 0;
        private static bool bUnkownSahaby = false;
        /// <summary>
        /// Code list built by the rank and two-collection steps and read by the switches, for
        /// example '8,16,5,'. EsnaadMonkate3 declares its own local with the same name, so it does
        /// not touch this one.
        /// </summary>
        private static string comment = "";
        /// <summary>
        /// Set by the EsnaadSaheeh methods from IsBokhary and IsMoslem. They mean that every
        /// narrator has field 23 or 24 equal to 1, 2 or 3.
        /// </summary>
        public static bool bBokhary = false;
        public static bool bMoslem = false;
        /// <summary>
        /// Notes built by IsBokhary and IsMoslem on narrators marked 2 or 3. A note is empty when
        /// all are marked 1 or when the method returned false, and the EsnaadSaheeh methods branch
        /// on that emptiness.
        /// </summary>
        private static string Bokhary_CMT = "";
        private static string Moslem_CMT = "";
        /// <summary>
        /// Note on unknown narrators. MinRotbaInSanad sets it and the grading steps reshape it.
        /// Each entry point clears it first, because MinRotbaInSanad only sets it and never clears
        /// it.
        /// </summary>
        public static string UnkownRawyCmt = "";
        /// <summary>
        /// Set by Check_Tadleese_TEMP when a concealer narrates with one of its plain transmission
        /// words. RegalohThekaat_TEMP then takes its unknown-narrator branch, and the concealment
        /// note opens as a reason.
        /// </summary>
        public static bool bUnknown = false;
        /// <summary>
        /// Concealment sentence built by the Check_Tadleese methods. They append to it, so each
        /// grading entry point clears it before the checks run.
        /// </summary>
        public static string TadleeseCmt = "";
        /// <summary>
        /// Built by the constructor: table maps dictionary column 0 to column 2, and table2 maps
        /// column 2 back to column 0. Both stay null until a Sanad has been constructed, and
        /// EncryptData and DecryptData need them.
        /// </summary>
        private static Hashtable table = null;
        private static Hashtable table2 = null;
        private static StreamReader Readerencr = null;
        /// <summary>
        /// Folder of the Collected2 table, info and index files read by EsnaadInBokahryOrMoslem.
        /// </summary>
        public static string DataBasePath = @"F:\WorkingFolder(SearchEngine)\";
        /// <summary>
        /// Folders of the hadith texts and of their position indexes that Get_HadithText reads.
        /// </summary>
        public static string HadithTextsPath = "F:\\Working Folder\\to be syncronized";
        public static string HadithIndexPath = @"F:\Working Folder\Syncronized Folder";
		/// <summary>
		/// DBPath is the Access file opened by the _DB methods. BookNo is the key looked up in
		/// FILEPATH when bRemoveMosanef is set.
		/// </summary>
		public static string DBPath = "";
		public static string BookNo = "";
        /// <summary>
        /// True selects the database lookups in EsnaadSaheeh_DB*. False selects EsnaadSaheeh, which
        /// makes no lookup.
        /// </summary>
        public static bool bDBMode = false;
        /// <summary>
        /// Shared readers. EsnaadInBokahryOrMoslem opens them and CloseAllDataReaders closes them
        /// and sets them back to null.
        /// </summary>
        private static StreamReader InfoReader = null;
        private static BinaryReader Tablereader = null;
        private static BinaryReader MemoTablereader = null;
        /// <summary>
        /// Tab-separated file whose second column gives the author ID for a book number. Read by
        /// Hokm3alSanad and GetMosanef.
        /// </summary>
        public static string FILEPATH = Directory.GetCurrentDirectory() + "\\Files\\BookNo_MosanefID.txt";

        /// <summary>
        /// Decoder state shared by Decompress4 and DecompressOnLine2: how many code bits to read
        /// next, whether the next bit is a length selector, the code gathered so far, whether the
        /// start bit offset still applies, and the pending bits as '0'/'1' characters. Decompress4
        /// resets all of it, so one instance must decode only one stream at a time.
        /// </summary>
        private int LengthToRead = 0;
        private bool ReadLength = true;
        private string BuildedCode = "";
        private bool StillNotGettingFirstLength = true;
        private System.Text.StringBuilder ByteBufferBu = new System.Text.StringBuilder();
        private StringCollection Sentences = new StringCollection();
        /// <summary>
        /// Book number for the two-collection grading. '146' and '158' choose the author ID to
        /// strip, the collection named in the remarks, and which codes are held back.
        /// </summary>
        public static string CurrentBNo = "";
        /// <summary>
        /// Degree set by the phrase switches and the broken-chain graders and copied into the
        /// caller's SanadDegree. -1 means no code set one.
        /// </summary>
        public static int SanadRotba = -1;
        /// <summary>
        /// When true, Hokm3alSanad drops a leading author ID found through FILEPATH and BookNo.
        /// </summary>
        public static bool bRemoveMosanef = false;
        /// <summary>
        /// Weakest (largest) rank in the last chain scanned, or -1 after a missing record. The rank
        /// codes and the remaining-narrator sentences are chosen from it.
        /// </summary>
        public static int min = -1;

        /// <summary>
        /// Loads the substitution dictionary into the static tables. Every construction replaces
        /// both tables, so all instances share the last load.
        /// </summary>
        public Sanad() {
            file_Crm = new CryptoManager();
            file_Crm.getKeysFromPassword("PASSWORD_PLACEHOLDER");

            table = new Hashtable();
            table2 = new Hashtable();
            string Direc = Directory.GetCurrentDirectory();
            string FilePath = Direc + "\\Files\\Dic3.enc";

            // DecryptData_to_TEXT returns, through the ref argument, a reader over the decrypted
            // text. The loop below reads that reader to its end.
            file_Crm.DecryptData_to_TEXT(FilePath, ref Readerencr);
            {
                // Each line needs at least three tab fields. Hashtable.Add throws on a repeated
                // key, so a duplicate in column 0 or in column 2 stops the load. As a result, both
                // maps are one-to-one and DecryptData undoes EncryptData.
                for (string Line; Readerencr.Peek() != -1; ) {
                    Line = Readerencr.ReadLine();
                    string[] ss = Line.Split('\t');
                    table.Add(ss[0], ss[2]);
                    table2.Add(ss[2], ss[0]);
                }
            }
            Readerencr.Close();
        }

        /// <summary>
        /// Grades one chain. Sanad is expected to be wrapped in commas, like ',12,34,56,', so that
        /// each ID can be matched whole. Chains with a marker ID go to EsnaadMonkate3. Others get
        /// codes from RegalohThekaat_TEMP and then EsnaadSaheeh or EsnaadSaheeh_DB, and the switch
        /// maps the codes to phrases. SanadDegree receives SanadRotba.
        /// </summary>
        public static string Hokm3alSanad(string Sanad, ref int SanadDegree) {
            if (bRemoveMosanef) {
                Search s = new Search();
                s.Init(FILEPATH);
                // Any failure of the lookup, such as no line or no second field, is swallowed, and
                // the chain is graded unchanged.
                try {
                    string s1 = s.Get_Data(BookNo);
                    string MosanefID = s1.Split('\t')[1];
                    // Substring(MosanefID.Length + 1) keeps the comma after the ID. For example,
                    // ',6817,12,34,' with ID '6817' becomes ',12,34,'.
                    if (MosanefID != null && Sanad.StartsWith("," + MosanefID + ","))
                        Sanad = Sanad.Substring(MosanefID.Length + 1);
                } catch {
                }
            }
            // Trimming the outer commas before splitting avoids empty entries at the ends:
            // ',12,34,' gives ['12', '34'].
            string[] ss = Sanad.Trim(',').Split(',');
            string result = "";
            // The shared notes and the degree are reset here, because the later steps append to
            // them or set them only in some cases.
            UnkownRawyCmt = "";
            bUnknown = false;
            TadleeseCmt = "";
            SanadRotba = -1;
            min = -1;
            // Marker IDs 30000, 30001, 30002 and 1131 send the chain to the broken-chain grading.
            // The surrounding commas stop a longer ID such as 130000 from matching.
            if (Sanad.IndexOf(",30000,") >= 0 || Sanad.IndexOf(",30001,") >= 0 || Sanad.IndexOf(",30002,") >= 0 || Sanad.IndexOf(",1131,") >= 0) {
                result = EsnaadMonkate3(Sanad);
                SanadDegree = SanadRotba;
                return result;
            }
            comment = "";
            // The rank step runs first, so its codes and phrases lead the sentence, and the
            // two-collection codes follow. The rank step also fills RotbaArray and min, which the
            // switch reads again.
            RegalohThekaat_TEMP(ss);
            if (bDBMode) EsnaadSaheeh_DB(Sanad);
            else EsnaadSaheeh(Sanad);
            // comment always ends with a comma, as in '8,16,5,'. Trimming it keeps the split from
            // producing an empty last code.
            comment = comment.Trim(',');
            string[] Codes = comment.Split(',');
            // Each code appends its phrase in list order. Codes that set SanadRotba overwrite one
            // another, so the last such code in the list decides the degree, and codes 1 to 3, 5
            // to 7, 12, 16 and later name-only codes leave it untouched.
            for (int i = 0; i < Codes.Length; i++) {
                switch (Codes[i]) {
                    case "1":
                        result = result + "رجاله رجال الشيخين ";
                        break;
                    case "2":
                        result = result + "رجاله رجال البخاري";
                        break;
                    case "3":
                        result = result + "رجاله رجال مسلم";
                        break;
                    case "4":
                        result = result + "إسناده متصل ، ";
                        // Code 4 comes only paired with 7, for chains whose weakest rank is 1 to
                        // 3, and gives degree 0.
                        SanadRotba = 0;
                        break;
                    case "5":
                        result = result + "على شرط البـخاري ، ";
                        break;
                    case "6":
                        result = result + "على شرط مسلم ، ";
                        break;
                    case "7":
                        result = result + "رجاله ثقات ، ";
                        break;
                    case "8":
                        result = result + "إسناده حسن ";
                        // Codes 8, 8A, 8B and 13 give degree 1. 9, 14, 15 and 18 give 2. 10 and 28
                        // give 3. 21 and 29 give 4. 11 and 30 give 5.
                        SanadRotba = 1;
                        break;
                    case "8A":
                        result = result + "إسناده حسن في المتابعات والشواهد ";
                        SanadRotba = 1;
                        break;
                    case "8B":
                        result = result + "إسناده يحسن إذا توبع  ";
                        SanadRotba = 1;
                        break;
                    case "9":
                        // Names slots 8 and 9 together. When both are empty, RawyName keeps
                        // whatever an earlier step or chain left in it.
                        if (RotbaArray[8] != null && RotbaArray[8].Length > 0) {
                            RawyName = RotbaArray[8];
                            if (RotbaArray[9] != null && RotbaArray[9].Length > 0)
                                RawyName = RawyName + " ، و" + RotbaArray[9];
                        } else if (RotbaArray[9] != null && RotbaArray[9].Length > 0)
                            RawyName = RotbaArray[9];
                        result = result + "إسناد ضعيف فيه " + RawyName + " ، ";
                        SanadRotba = 2;
                        break;
                    case "10":
                        if (RotbaArray[10] != null && RotbaArray[10].Length > 0)
                            RawyName = RotbaArray[10];
                        result = result + "إسناد شديد الضعف فيه " + RawyName + " ، ";
                        SanadRotba = 3;
                        break;
                    case "11":
                        // Code 11 names the narrators at rank 12 and above. MinRotbaInSanad
                        // collects them in RotbaArray[12], the last slot.
                        result = result + "إسناد فيه " + RotbaArray[12] + " ، ";
                        // Degree 5 is the worst here. It matches min 12, where MinRotbaInSanad has
                        // pooled every rank above 11.
                        SanadRotba = 5;
                        break;
                    case "12":
                        result = result + "على شرط الشيخين ، ";
                        break;
                    case "13":
                        result = result + "إسناد حسن ، ";
                        SanadRotba = 1;
                        break;
                    case "14":
                        result = result + "إسناده ضعيف ويحسن إذا توبع ، ";
                        SanadRotba = 2;
                        break;
                    case "15":
                        result = result + "إسناده ضعيف ويحسن إذا توبع ، ";
                        SanadRotba = 2;
                        break;
                    case "16":
                        // RawyName was set by the rank step just before it appended this code,
                        // from the single names of slots 4 to 7.
                        result = result + "رجاله ثقات عدا " + RawyName + " ، ";
                        break;
                    case "16A":
                        result = result + "رجاله ثقات وصدوقيين عدا " + RawyName + " ، ";
                        break;
                    case "17":
                        // When another code follows, ' و' joins this unknown-narrator note to the
                        // next phrase.
                        result = result + UnkownRawyCmt + " ، ";
                        if (i + 1 < Codes.Length) result = result + " و";
                        break;
                    case "18":
                        result = result + "إسناده ضعيف ";
                        SanadRotba = 2;
                        break;
                    case "19":
                        // TrimEnd removes every trailing 'و', so the note's own leading 'و' is not
                        // doubled.
                        if (result.EndsWith("و") && TadleeseCmt.StartsWith("و"))
                            result = result.TrimEnd('و');
                        result = result + TadleeseCmt + " ، ";
                        // When codes remain, the next phrase is introduced as a new clause about
                        // the chain.
                        if (i + 1 < Codes.Length) result = result + "والإسناد ";
                        break;
                    case "20":
                        // Adds a conjunction only when the previous phrase closed with ' ، ' and
                        // the note has no leading 'و' of its own. The leading space of the note is
                        // then dropped so the 'و' attaches directly.
                        if (result.EndsWith(" ، ") && !TadleeseCmt.StartsWith("و")) {
                            result = result + "و";
                            TadleeseCmt = TadleeseCmt.TrimStart(' ');
                        }
                        result = result + TadleeseCmt + " ، ";
                        break;
                    case "21":
                        result = result + "إسناد فيه " + RotbaArray[11] + " ، ";
                        SanadRotba = 4;
                        break;
                    case "22":
                        result = result + "فيه " + RawyName + " ، ";
                        break;
                    case "23":
                        // TrimStart removes leading spaces from notes such as the fixed companion
                        // remark set by the rank step, which begins with a space.
                        result = result + " و" + UnkownRawyCmt.TrimStart();
                        break;
                    case "24":
                        result = result + "باقي رجاله ثقات ، ";
                        break;
                    case "25":
                        // When code 26 follows, the EsnaadSaheeh methods have already ended
                        // Bokhary_CMT with ' ، و', so the two notes read as one list.
                        result = result + "رجاله رجال البخاري عدا " + Bokhary_CMT;
                        break;
                    case "26":
                        result = result + "رجاله رجال مسلم عدا " + Moslem_CMT;
                        break;
                    case "27":
                        result = result + " باقي رجاله ثقات وصدوقيين ، ";
                        break;
                    case "28":
                        result = result + "إسناد شديد الضعف ";
                        SanadRotba = 3;
                        break;
                    case "29":
                        result = result + "إسناد موضوع ";
                        SanadRotba = 4;
                        break;
                    case "30":
                        result = result + "إسناد موضوع ";
                        SanadRotba = 5;
                        break;
                }
            }
            // Collapses runs of spaces. Replace works on non-overlapping pairs, so three spaces
            // become two on the first pass and one on the next. Searching on from p is enough,
            // because the text before the first pair found is never changed.
            int p = result.IndexOf("  ");
            while (p > -1) {
                result = result.Replace("  ", " ");
                p = result.IndexOf("  ", p);
            }
            // Removes the empty clause left when one phrase ends in ' ، ' and the next starts with
            // '،'. For example ' ، ، ' becomes ' ، '.
            result = result.Replace("، ،", "،");
            // Strips outer commas and spaces, so the sentence never starts or ends with the ' ، '
            // separator.
            result = result.Trim(new char[] { '،', ' ' });
            SanadDegree = SanadRotba;
            return result;
        }

        /// <summary>
        /// Two-collection variant of Hokm3alSanad. CurrentBNo '146' or '158' chooses the author ID
        /// to drop and the collection named in the remarks. Codes that grade weak narrators give
        /// degree 1 here, with a remark that the author selected from their narrations, instead of
        /// degrees 2 to 5.
        /// </summary>
        public static string Hokm3alSanad_Bokhary_Moslem(string Sanad, ref int SanadDegree) {
            string MosanefID;
            try {
                MosanefID = null;
                // Only these two book numbers strip a leading ID. Any other CurrentBNo leaves the
                // chain as given.
                if (CurrentBNo == "146") MosanefID = "6817";
                else if (CurrentBNo == "158") MosanefID = "7457";
                if (MosanefID != null && Sanad.StartsWith("," + MosanefID + ","))
                    Sanad = Sanad.Substring(MosanefID.Length + 1);
            } catch {
            }
            string[] ss = Sanad.Trim(',').Split(',');
            string result = "";
            UnkownRawyCmt = "";
            bUnknown = false;
            TadleeseCmt = "";
            SanadRotba = -1;
            // Only the three 30000-range markers route to the broken-chain grading here. A chain
            // holding 1131 but none of them goes through the code steps.
            if (Sanad.IndexOf(",30000,") >= 0 || Sanad.IndexOf(",30001,") >= 0 || Sanad.IndexOf(",30002,") >= 0) {
                result = EsnaadMonkate3_Bokhary_Moslem(Sanad);
                SanadDegree = SanadRotba;
                return result;
            }
            comment = "";
            RegalohThekaat_Bokhary_Moslem(ss);
            if (bDBMode) EsnaadSaheeh_DB_Bokhary_Moslem(Sanad);
            else EsnaadSaheeh(Sanad);
            comment = comment.Trim(',');
            string[] Codes = comment.Split(',');
            // Declared once per call, it adds up across codes 9, 10, 11 and 21. A later code in
            // the same list therefore counts the narrators of earlier ones too.
            int NoOfRowah = 0;
            for (int i = 0; i < Codes.Length; i++) {
                // There are no cases for 27 to 30, because RegalohThekaat_Bokhary_Moslem never
                // emits them.
                switch (Codes[i]) {
                    case "1":
                        result = result + "رجاله رجال الشيخين ";
                        break;
                    case "2":
                        result = result + "رجاله رجال البخاري";
                        break;
                    case "3":
                        result = result + "رجاله رجال مسلم";
                        break;
                    case "4":
                        result = result + "إسناده متصل ، ";
                        SanadRotba = 0;
                        break;
                    case "5":
                        result = result + "على شرط البـخاري ، ";
                        break;
                    case "6":
                        result = result + "على شرط مسلم ، ";
                        break;
                    case "7":
                        result = result + "رجاله ثقات ، ";
                        break;
                    case "8":
                        result = result + "إسناده حسن ";
                        SanadRotba = 1;
                        break;
                    case "8A":
                        result = result + "إسناده حسن في المتابعات والشواهد ";
                        SanadRotba = 1;
                        break;
                    case "8B":
                        result = result + "إسناده يحسن إذا توبع  ";
                        SanadRotba = 1;
                        break;
                    case "9":
                        if (RotbaArray[8] != null && RotbaArray[8].Length > 0) {
                            RawyName = RotbaArray[8];
                            NoOfRowah += ArrayNoOfRowahInRotba[8];
                            if (RotbaArray[9] != null && RotbaArray[9].Length > 0) {
                                RawyName = RawyName + " ، و" + RotbaArray[9];
                                NoOfRowah += ArrayNoOfRowahInRotba[9];
                            }
                        } else if (RotbaArray[9] != null && RotbaArray[9].Length > 0) {
                            RawyName = RotbaArray[9];
                            NoOfRowah += ArrayNoOfRowahInRotba[9];
                        }
                        result = result + "إسناد فيه " + RawyName;
                        // The remark's pronoun follows NoOfRowah: 1 gives singular, 2 dual, and
                        // more plural. A count of 0, or a CurrentBNo other than '146' or '158',
                        // adds no remark.
                        if (CurrentBNo == "146") {
                            if (NoOfRowah == 1) result = result + " وقد انتقى البخاري من حديثه ما صح عنده ، ";
                            else if (NoOfRowah == 2) result = result + " وقد انتقى البخاري من حديثهما ما صح عنده ، ";
                            else if (NoOfRowah > 2) result = result + " وقد انتقى البخاري من حديثهم ما صح عنده ، ";
                        } else if (CurrentBNo == "158") {
                            if (NoOfRowah == 1) result = result + " وقد انتقى مسلم من حديثه ما صح عنده ، ";
                            else if (NoOfRowah == 2) result = result + " وقد انتقى مسلم من حديثهما ما صح عنده ، ";
                            else if (NoOfRowah > 2) result = result + " وقد انتقى مسلم من حديثهم ما صح عنده ، ";
                        }
                        SanadRotba = 1;
                        break;
                    case "10":
                        if (RotbaArray[10] != null && RotbaArray[10].Length > 0) {
                            RawyName = RotbaArray[10];
                            NoOfRowah += ArrayNoOfRowahInRotba[10];
                        }
                        result = result + "إسناد فيه " + RawyName;
                        if (CurrentBNo == "146") {
                            if (NoOfRowah == 1) result = result + " وقد انتقى البخاري من حديثه ما صح عنده ، ";
                            else if (NoOfRowah == 2) result = result + " وقد انتقى البخاري من حديثهما ما صح عنده ، ";
                            else if (NoOfRowah > 2) result = result + " وقد انتقى البخاري من حديثهم ما صح عنده ، ";
                        } else if (CurrentBNo == "158") {
                            if (NoOfRowah == 1) result = result + " وقد انتقى مسلم من حديثه ما صح عنده ، ";
                            else if (NoOfRowah == 2) result = result + " وقد انتقى مسلم من حديثهما ما صح عنده ، ";
                            else if (NoOfRowah > 2) result = result + " وقد انتقى مسلم من حديثهم ما صح عنده ، ";
                        }
                        SanadRotba = 1;
                        break;
                    case "11":
                        // Slot 12 gathers every narrator at rank 12 or above, because
                        // MinRotbaInSanad caps ranks at 12.
                        NoOfRowah += ArrayNoOfRowahInRotba[12];
                        result = result + "إسناد فيه " + RotbaArray[12];
                        if (CurrentBNo == "146") {
                            if (NoOfRowah == 1) result = result + " وقد انتقى البخاري من حديثه ما صح عنده ، ";
                            else if (NoOfRowah == 2) result = result + " وقد انتقى البخاري من حديثهما ما صح عنده ، ";
                            else if (NoOfRowah > 2) result = result + " وقد انتقى البخاري من حديثهم ما صح عنده ، ";
                        } else if (CurrentBNo == "158") {
                            if (NoOfRowah == 1) result = result + " وقد انتقى مسلم من حديثه ما صح عنده ، ";
                            else if (NoOfRowah == 2) result = result + " وقد انتقى مسلم من حديثهما ما صح عنده ، ";
                            else if (NoOfRowah > 2) result = result + " وقد انتقى مسلم من حديثهم ما صح عنده ، ";
                        }
                        SanadRotba = 1;
                        break;
                    case "12":
                        result = result + "على شرط الشيخين ، ";
                        break;
                    case "13":
                        result = result + "إسناد حسن ، ";
                        SanadRotba = 1;
                        break;
                    case "14":
                        result = result + "إسناده يحسن إذا توبع ، ";
                        SanadRotba = 1;
                        break;
                    case "15":
                        result = result + "إسناده يحسن إذا توبع ، ";
                        SanadRotba = 1;
                        break;
                    case "16":
                        result = result + "رجاله ثقات عدا " + RawyName + " ، ";
                        break;
                    case "16A":
                        result = result + "رجاله ثقات وصدوقيين عدا " + RawyName + " ، ";
                        break;
                    case "17":
                        result = result + UnkownRawyCmt;
                        if (i + 1 < Codes.Length) result = result + " و";
                        break;
                    case "18":
                        result = result + "إسناد ";
                        SanadRotba = 2;
                        break;
                    case "19":
                        result = result + TadleeseCmt + " ، ";
                        if (i + 1 < Codes.Length) result = result + "والإسناد ";
                        result = result.Replace("لأن في الإسناد", "به");
                        break;
                    case "20":
                        // Same joining rule as code 20 in Hokm3alSanad, but the note keeps its
                        // leading space.
                        if (result.EndsWith(" ، ") && !TadleeseCmt.StartsWith("و")) result = result + "و";
                        result = result + TadleeseCmt + " ، ";
                        break;
                    case "21":
                        NoOfRowah += ArrayNoOfRowahInRotba[11];
                        result = result + "إسناد فيه " + RotbaArray[11];
                        if (CurrentBNo == "146") {
                            if (NoOfRowah == 1) result = result + " وقد انتقى البخاري من حديثه ما صح عنده ، ";
                            else if (NoOfRowah == 2) result = result + " وقد انتقى البخاري من حديثهما ما صح عنده ، ";
                            else if (NoOfRowah > 2) result = result + " وقد انتقى البخاري من حديثهم ما صح عنده ، ";
                        } else if (CurrentBNo == "158") {
                            if (NoOfRowah == 1) result = result + " وقد انتقى مسلم من حديثه ما صح عنده ، ";
                            else if (NoOfRowah == 2) result = result + " وقد انتقى مسلم من حديثهما ما صح عنده ، ";
                            else if (NoOfRowah > 2) result = result + " وقد انتقى مسلم من حديثهم ما صح عنده ، ";
                        }
                        SanadRotba = 1;
                        break;
                    case "22":
                        result = result + "فيه " + RawyName + " ، ";
                        break;
                    case "23":
                        result = result + " و" + UnkownRawyCmt;
                        break;
                    case "24":
                        result = result + "باقي رجاله ثقات ، ";
                        break;
                    case "25":
                        result = result + "رجاله رجال البخاري عدا " + Bokhary_CMT;
                        break;
                    case "26":
                        result = result + "رجاله رجال مسلم عدا " + Moslem_CMT;
                        break;
                }
            }
            int p = result.IndexOf("  ");
            while (p > -1) {
                result = result.Replace("  ", " ");
                p = result.IndexOf("  ", p);
            }
            result = result.Trim(new char[] { '،', ' ' });
            SanadDegree = SanadRotba;
            return result;
        }

        /// <summary>
        /// Turns the chain's ranks, unknown narrators and concealers into codes appended to
        /// comment. The first branch covers chains with an unknown narrator who is not a lone
        /// companion, or with bUnknown set by the concealment check. It leads with a weakness code,
        /// adds the unknown and concealment notes (17, 19), then names the narrators below full
        /// trust. The second branch grades by min alone, then appends the concealment (20) and
        /// unknown-companion (23) codes.
        /// </summary>
        private static void RegalohThekaat_TEMP(string[] RowahIDs) {
            // Fresh arrays for each chain, because MinRotbaInSanad only adds to slots and never
            // clears them.
            RotbaArray = new string[13];
            ArrayNoOfRowahInRotba = new int[13];
            min = MinRotbaInSanad(RowahIDs, ref RotbaArray, ref ArrayNoOfRowahInRotba);
            // Runs before the branch test, because a concealer who uses a plain transmission word
            // sets bUnknown and so moves the chain into the first branch.
            if (TadleeseArray.Count > 0) Check_Tadleese_TEMP();
            if ((UnknownCount > 1) || (UnknownCount == 1 && !bUnkownSahaby) || bUnknown) {
                // Several unknown narrators, or one who is not flagged as a companion, give 18
                // whatever min is.
                if ((UnknownCount > 1) || (UnknownCount == 1 && !bUnkownSahaby)) {
                    comment = comment + "18" + ',';
                } else if (bUnknown) {
                    // Only bUnknown holds here. min 6 or better gives 8B, 7 to 9 give 18, 10 gives
                    // 28, 11 gives 29, and 12 gives 30.
                    if (min <= 6)
                        comment = comment + "8B" + ',';
                    else if (min > 6 && min < 10) 
                        comment = comment + "18" + ',';
                    else if (min == 10) 
                        comment = comment + "28" + ',';
                    else if (min == 11) 
                        comment = comment + "29" + ',';
                    else if (min > 11) 
                        comment = comment + "30" + ',';
                }
                if (UnkownRawyCmt != "") comment = comment + "17,";
                if (TadleeseCmt.Trim().Length > 0) comment = comment + "19,"; // وفي الإسناد تدليس
                // Saved so the lone-concealer adjustment below can tell whether a name code was
                // appended after this point.
                string CommentBeforeNames = comment;
                // Ranks 1 to 3 need no names, so code 24 only says the remaining narrators are
                // trustworthy.
                if (min > 0 && min <= 3) {
                    comment = comment + "24" + ','; // وباقي رجاله ثقات
                } else if (min > 3 && min <= 5) {
                    // When slot 4 or 5 already holds several names (a '،' inside), no code is
                    // added. Otherwise the single names of slots 4 and 5 are joined into RawyName
                    // for code 16.
                    if ((RotbaArray[4] != null && RotbaArray[4].Length > 0 && RotbaArray[4].IndexOf('،') > 0) ||
                        (RotbaArray[5] != null && RotbaArray[5].Length > 0 && RotbaArray[5].IndexOf('،') > 0)) {
                    } else if ((RotbaArray[4] != null && RotbaArray[4].Length > 0) || (RotbaArray[5] != null && RotbaArray[5].Length > 0)) {
                        if (RotbaArray[4] != null && RotbaArray[4].Length > 0) {
                            RawyName = RotbaArray[4];
                            if (RotbaArray[5] != null && RotbaArray[5].Length > 0)
                                RawyName = RawyName + " ، و" + RotbaArray[5];
                        } else if (RotbaArray[5] != null && RotbaArray[5].Length > 0)
                            RawyName = RotbaArray[5];
                        comment = comment + "16" + ',';
                    }
                } else if (min >= 6 && min <= 7) {
                    if ((RotbaArray[6] != null && RotbaArray[6].Length > 0 && RotbaArray[6].IndexOf('،') > 0) ||
                        (RotbaArray[7] != null && RotbaArray[7].Length > 0 && RotbaArray[7].IndexOf('،') > 0)) {
                    } else if ((RotbaArray[6] != null && RotbaArray[6].Length > 0) || (RotbaArray[7] != null && RotbaArray[7].Length > 0)) {
                        if (RotbaArray[6] != null && RotbaArray[6].Length > 0) {
                            RawyName = RotbaArray[6];
                            if (RotbaArray[7] != null && RotbaArray[7].Length > 0)
                                RawyName = RawyName + " ، و" + RotbaArray[7];
                        } else if (RotbaArray[7] != null && RotbaArray[7].Length > 0)
                            RawyName = RotbaArray[7];
                        // 16A instead of 16 when ranks 4 or 5 are also present, so the wording
                        // covers both kinds of remaining narrators.
                        if ((RotbaArray[4] != null && RotbaArray[4].Length > 0) || (RotbaArray[5] != null && RotbaArray[5].Length > 0))
                            comment = comment + "16A" + ',';
                        else
                            comment = comment + "16" + ',';
                    }
                } else if (min == 8 || min == 9) {
                    if (RotbaArray[8] != null && RotbaArray[8].Length > 0) {
                        RawyName = RotbaArray[8];
                        if (RotbaArray[9] != null && RotbaArray[9].Length > 0)
                            RawyName = RawyName + " ، و" + RotbaArray[9];
                    } else if (RotbaArray[9] != null && RotbaArray[9].Length > 0)
                        RawyName = RotbaArray[9];
                    comment = comment + "22" + ',';
                } else if (min >= 10) {
                    // min is 10 to 12 here, so it indexes the weakest filled slot directly.
                    RawyName = RotbaArray[min];
                    comment = comment + "22" + ',';
                }
                // When the only concealer is also the only narrator at the worst rank, the "except
                // X"/"in it X" code just added, if any, is removed. The concealment note already
                // names that narrator, so the rest is re-described from the next worse rank
                // present: below 4 gives "24", and 4 gives "27".
                if (TadleeseArray.Count == 1) {
                    int j = (int)TadleeseRotba[0];
                    if (j == min && ArrayNoOfRowahInRotba[min] == 1 && comment != CommentBeforeNames) {
                        comment = comment.Trim(',');
                        // Drops the last code. For example, '18,17,19,22,' is trimmed to
                        // '18,17,19,22', cut after its last comma to '18,17,19,', and the
                        // replacement code is then appended.
                        comment = comment.Substring(0, comment.LastIndexOf(',') + 1);
                        int m = GetPreviousMinRotba();
                        // Ranks above 4 add no replacement. When no other narrator exists,
                        // GetPreviousMinRotba returns 0, which counts as below 4 and gives 24.
                        if (m < 4) 
                            comment = comment + "24" + ',';
                        else if (m == 4) 
                            comment = comment + "27" + ',';
                    }
                }
            } else {
                // Ranks 1 to 3 with no defect give connected (4) and trustworthy (7), so min 3
                // produces '4,7,'.
                if (min > 0 && min <= 3) {
                    comment = comment + "4,7" + ',';
                } else if (min > 3 && min <= 5) {
                    if ((RotbaArray[4] != null && RotbaArray[4].Length > 0 && RotbaArray[4].IndexOf('،') > 0) ||
                        (RotbaArray[5] != null && RotbaArray[5].Length > 0 && RotbaArray[5].IndexOf('،') > 0)) {
                        // Several narrators at ranks 4 or 5 get the nameless 13. A single one is
                        // named through '8,16'. For example, min 5 with only slot 5 filled by X
                        // sets RawyName to X.
                        comment = comment + "13" + ',';
                    } else if ((RotbaArray[4] != null && RotbaArray[4].Length > 0) || (RotbaArray[5] != null && RotbaArray[5].Length > 0)) {
                        if (RotbaArray[4] != null && RotbaArray[4].Length > 0) {
                            RawyName = RotbaArray[4];
                            if (RotbaArray[5] != null && RotbaArray[5].Length > 0)
                                RawyName = RawyName + " ، و" + RotbaArray[5];
                        } else if (RotbaArray[5] != null && RotbaArray[5].Length > 0)
                            RawyName = RotbaArray[5];
                        comment = comment + "8,16" + ',';
                    }
                } else if (min == 6) {
                    // 8A always comes first at min 6. 16 or 16A follows only when slot 6 holds a
                    // single name.
                    comment = comment + "8A,";
                    if (RotbaArray[6] != null && RotbaArray[6].Length > 0 && RotbaArray[6].IndexOf('،') > 0) {
                    } else if ((RotbaArray[6] != null && RotbaArray[6].Length > 0)) {
                        RawyName = RotbaArray[6];
                        if ((RotbaArray[4] != null && RotbaArray[4].Length > 0) || (RotbaArray[5] != null && RotbaArray[5].Length > 0))
                            comment = comment + "16A" + ',';
                        else
                            comment = comment + "16" + ',';
                    }
                } else if (min == 7) {
                    if (RotbaArray[7] != null && RotbaArray[7].Length > 0 && RotbaArray[7].IndexOf('،') > 0) {
                        // At min 7, several narrators at rank 7 give 14 alone. Otherwise the names
                        // of slots 6 and 7 go into RawyName for 15 followed by 16 or 16A.
                        comment = comment + "14" + ',';
                    } else if ((RotbaArray[6] != null && RotbaArray[6].Length > 0) || (RotbaArray[7] != null && RotbaArray[7].Length > 0)) {
                        if (RotbaArray[6] != null && RotbaArray[6].Length > 0) {
                            RawyName = RotbaArray[6];
                            if (RotbaArray[7] != null && RotbaArray[7].Length > 0)
                                RawyName = RawyName + " ، و" + RotbaArray[7];
                        } else if (RotbaArray[7] != null && RotbaArray[7].Length > 0)
                            RawyName = RotbaArray[7];
                        if ((RotbaArray[4] != null && RotbaArray[4].Length > 0) || (RotbaArray[5] != null && RotbaArray[5].Length > 0))
                            comment = comment + "15,16A" + ',';
                        else
                            comment = comment + "15,16" + ',';
                    }
                } else if (min >= 8 && min <= 9) {
                    // From rank 8 on, the codes carry no RawyName. The phrase switch reads slots 8
                    // and 9, 10, 11 or 12 itself.
                    comment = comment + "9" + ',';
                } else if (min == 10) {
                    comment = comment + "10" + ',';
                } else if (min == 11) {
                    comment = comment + "21" + ',';
                } else if (min >= 12) {
                    comment = comment + "11" + ',';
                }

                // A lone concealer at the weakest rank is already named through his slot. If his
                // slot has a ' وهو ' note and the concealment sentence contains 'وصرح', the
                // sentence is cut to start at 'وصرح', dropping the repeated name. ' مدلس ' is put
                // back in front unless the note already mentions concealment.
                if (TadleeseArray.Count == 1) {
                    int i = (int)TadleeseRotba[0];
                    if (i == min && ArrayNoOfRowahInRotba[min] == 1) {
                        int k = RotbaArray[min].IndexOf(" وهو ");
                        if (k > 0) {
                            string str1 = RotbaArray[min].Substring(k);
                            int l = TadleeseCmt.IndexOf("وصرح");
                            if (l > -1) {
                                TadleeseCmt = TadleeseCmt.Substring(l);
                                if (!(str1.IndexOf("دلس") > 0 || str1.IndexOf("تدليس") > 0))
                                    TadleeseCmt = " مدلس " + TadleeseCmt;
                            }
                        }
                    }
                }
                if (TadleeseCmt.Trim().Length > 0) comment = comment + "20,";
                // Only a lone unknown companion reaches this point. At min 7 or better, the
                // unknown note is replaced by a fixed remark. Otherwise the 'لجهالة' note from
                // MinRotbaInSanad is kept. Either way, code 23 prints it when it is non-empty.
                if (UnknownCount > 0) {
                    if (min <= 7 && bUnkownSahaby) UnkownRawyCmt = " جهالة الصحابي لاتضر ";
                    if (UnkownRawyCmt.Length > 0) comment = comment + "23,";
                }
            }
        }

        /// <summary>
        /// Same code mapping as RegalohThekaat_TEMP, with Check_Tadleese_Bokhary as the
        /// concealment step. An unknown-narrator chain here splits only at min 6: up to 6 gives
        /// 8B, anything weaker gives 18.
        /// </summary>
        private static void RegalohThekaat_Bokhary_Moslem(string[] RowahIDs) {
            RotbaArray = new string[13];
            ArrayNoOfRowahInRotba = new int[13];
            min = MinRotbaInSanad_Bokhary_Moslem(RowahIDs, ref RotbaArray, ref ArrayNoOfRowahInRotba);
            // Check_Tadleese_Bokhary never sets bUnknown, so here the concealment check cannot
            // move a chain into the first branch.
            if (TadleeseArray.Count > 0) Check_Tadleese_Bokhary();
            // bUnknown is false on this path unless set elsewhere, because
            // Hokm3alSanad_Bokhary_Moslem clears it before calling.
            if ((UnknownCount > 1) || (UnknownCount == 1 && !bUnkownSahaby) || bUnknown) {
                if ((UnknownCount > 1) || (UnknownCount == 1 && !bUnkownSahaby)) {
                    comment = comment + "18" + ',';
                } else if (bUnknown) {
                    if (min <= 6)
                        comment = comment + "8B" + ',';
                    else
                        comment = comment + "18" + ',';
                }
                if (UnkownRawyCmt != "") comment = comment + "17,";
                if (TadleeseCmt.Trim().Length > 0) comment = comment + "19,";
                // Same name selection as RegalohThekaat_TEMP, but without the lone-concealer
                // adjustment that follows it there.
                if (min > 0 && min <= 3) {
                    comment = comment + "24" + ',';
                } else if (min > 3 && min <= 5) {
                    if ((RotbaArray[4] != null && RotbaArray[4].Length > 0 && RotbaArray[4].IndexOf('،') > 0) ||
                        (RotbaArray[5] != null && RotbaArray[5].Length > 0 && RotbaArray[5].IndexOf('،') > 0)) {
                    } else if ((RotbaArray[4] != null && RotbaArray[4].Length > 0) || (RotbaArray[5] != null && RotbaArray[5].Length > 0)) {
                        if (RotbaArray[4] != null && RotbaArray[4].Length > 0) {
                            RawyName = RotbaArray[4];
                            if (RotbaArray[5] != null && RotbaArray[5].Length > 0)
                                RawyName = RawyName + " ، و" + RotbaArray[5];
                        } else if (RotbaArray[5] != null && RotbaArray[5].Length > 0)
                            RawyName = RotbaArray[5];
                        comment = comment + "16" + ',';
                    }
                } else if (min >= 6 && min <= 7) {
                    if ((RotbaArray[6] != null && RotbaArray[6].Length > 0 && RotbaArray[6].IndexOf('،') > 0) ||
                        (RotbaArray[7] != null && RotbaArray[7].Length > 0 && RotbaArray[7].IndexOf('،') > 0)) {
                    } else if ((RotbaArray[6] != null && RotbaArray[6].Length > 0) || (RotbaArray[7] != null && RotbaArray[7].Length > 0)) {
                        if (RotbaArray[6] != null && RotbaArray[6].Length > 0) {
                            RawyName = RotbaArray[6];
                            if (RotbaArray[7] != null && RotbaArray[7].Length > 0)
                                RawyName = RawyName + " ، و" + RotbaArray[7];
                        } else if (RotbaArray[7] != null && RotbaArray[7].Length > 0)
                            RawyName = RotbaArray[7];
                        if ((RotbaArray[4] != null && RotbaArray[4].Length > 0) || (RotbaArray[5] != null && RotbaArray[5].Length > 0))
                            comment = comment + "16A" + ',';
                        else
                            comment = comment + "16" + ',';
                    }
                } else if (min == 8 || min == 9) {
                    if (RotbaArray[8] != null && RotbaArray[8].Length > 0) {
                        RawyName = RotbaArray[8];
                        if (RotbaArray[9] != null && RotbaArray[9].Length > 0)
                            RawyName = RawyName + " ، و" + RotbaArray[9];
                    } else if (RotbaArray[9] != null && RotbaArray[9].Length > 0)
                        RawyName = RotbaArray[9];
                    comment = comment + "22" + ',';
                } else if (min >= 10) {
                    RawyName = RotbaArray[min];
                    comment = comment + "22" + ',';
                }
            } else {
                if (min > 0 && min <= 3) {
                    comment = comment + "4,7" + ',';
                } else if (min > 3 && min <= 5) {
                    if ((RotbaArray[4] != null && RotbaArray[4].Length > 0 && RotbaArray[4].IndexOf('،') > 0) ||
                        (RotbaArray[5] != null && RotbaArray[5].Length > 0 && RotbaArray[5].IndexOf('،') > 0)) {
                        comment = comment + "13" + ',';
                    } else if ((RotbaArray[4] != null && RotbaArray[4].Length > 0) || (RotbaArray[5] != null && RotbaArray[5].Length > 0)) {
                        if (RotbaArray[4] != null && RotbaArray[4].Length > 0) {
                            RawyName = RotbaArray[4];
                            if (RotbaArray[5] != null && RotbaArray[5].Length > 0)
                                RawyName = RawyName + " ، و" + RotbaArray[5];
                        } else if (RotbaArray[5] != null && RotbaArray[5].Length > 0)
                            RawyName = RotbaArray[5];
                        comment = comment + "8,16" + ',';
                    }
                } else if (min == 6) {
                    comment = comment + "8A,";
                    if (RotbaArray[6] != null && RotbaArray[6].Length > 0 && RotbaArray[6].IndexOf('،') > 0) {
                    } else if ((RotbaArray[6] != null && RotbaArray[6].Length > 0)) {
                        RawyName = RotbaArray[6];
                        if ((RotbaArray[4] != null && RotbaArray[4].Length > 0) || (RotbaArray[5] != null && RotbaArray[5].Length > 0))
                            comment = comment + "16A" + ',';
                        else
                            comment = comment + "16" + ',';
                    }
                } else if (min == 7) {
                    if (RotbaArray[7] != null && RotbaArray[7].Length > 0 && RotbaArray[7].IndexOf('،') > 0) {
                        comment = comment + "14" + ',';
                    } else if ((RotbaArray[6] != null && RotbaArray[6].Length > 0) || (RotbaArray[7] != null && RotbaArray[7].Length > 0)) {
                        if (RotbaArray[6] != null && RotbaArray[6].Length > 0) {
                            RawyName = RotbaArray[6];
                            if (RotbaArray[7] != null && RotbaArray[7].Length > 0)
                                RawyName = RawyName + " ، و" + RotbaArray[7];
                        } else if (RotbaArray[7] != null && RotbaArray[7].Length > 0)
                            RawyName = RotbaArray[7];
                        if ((RotbaArray[4] != null && RotbaArray[4].Length > 0) || (RotbaArray[5] != null && RotbaArray[5].Length > 0))
                            comment = comment + "15,16A" + ',';
                        else
                            comment = comment + "15,16" + ',';
                    }
                } else if (min >= 8 && min <= 9) {
                    comment = comment + "9" + ',';
                } else if (min == 10) {
                    comment = comment + "10" + ',';
                } else if (min == 11) {
                    comment = comment + "21" + ',';
                } else if (min >= 12) {
                    comment = comment + "11" + ',';
                }
                // TadleeseCmt is used as built. The lone-concealer trimming of the other variant
                // does not happen here.
                if (TadleeseCmt.Trim().Length > 0) comment = comment + "20,";
                if (UnknownCount > 0) {
                    if (min <= 7 && bUnkownSahaby) UnkownRawyCmt = " جهالة الصحابي لاتضر ";
                    if (UnkownRawyCmt.Length > 0) comment = comment + "23,";
                }
            }
        }

        /// <summary>
        /// Returns the nearest filled rank below min, scanning down from min - 1 and stopping
        /// before slot 0. Returns 0 when none is filled. For example, with min 8 and slots 3 and 5
        /// filled, it returns 5.
        /// </summary>
        private static int GetPreviousMinRotba() {
            int p = 0;
            for (int k = min - 1; k > 0; k--) {
                if (RotbaArray[k] != null && RotbaArray[k].Length > 0) {
                    p = k;
                    break;
                }
            }
            return p;
        }

        /// <summary>
        /// Adds the two-collection codes. IsBokhary and IsMoslem report membership and fill the
        /// notes. When a collection's note is empty, the database is asked whether this chain text
        /// occurs in that collection's rows. Both found give 12. One found gives 5 or 6, plus 3 or
        /// 2 if the narrators are also in the other collection. Otherwise the notes give 25 and 26,
        /// and without notes plain membership gives 1, 2 or 3.
        /// </summary>
        private static void EsnaadSaheeh_DB(string Sanad) {
            bBokhary = false;
            bMoslem = false;
            OleDbConnection cn = new OleDbConnection();
            cn.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Password=\"\";User ID=Admin;Data Source=" + DBPath + ";Mode=Share Deny None;Extended Properties=\"\";Jet OLEDB:System database=\"\";Jet OLEDB:Registry Path=\"\";Jet OLEDB:Database Password=\"\";Jet OLEDB:Engine Type=5;Jet OLEDB:Database Locking Mode=1;Jet OLEDB:Global Partial Bulk Ops=2;Jet OLEDB:Global Bulk Transactions=1;Jet OLEDB:New Database Password=\"\";Jet OLEDB:Create System Database=False;Jet OLEDB:Encrypt Database=False;Jet OLEDB:Don't Copy Locale on Compact=False;Jet OLEDB:Compact Without Replica Repair=False;Jet OLEDB:SFP=False";
            OleDbCommand cmd = new OleDbCommand();
            cmd.Connection = cn;
            cn.Open();
            string[] ss = Sanad.Trim(',').Split(',');
            OleDbDataReader dr2;
            string sq2, sSql;
            bBokhary = IsBokhary(ss);
            bMoslem = IsMoslem(ss);
            bool bBokharyShart = false;
            bool bMoslemShart = false;
            // The lookup is skipped when the note is non-empty, because then some narrator is
            // marked 2 or 3 for that collection.
            if (bBokhary && Bokhary_CMT.Length == 0) {
                // Any query error is swallowed and leaves the flag false, so the chain falls
                // through to the weaker codes.
                try {
                    sq2 = "SELECT CCC_Bokhary_Moslem_Only.CA, CCC_Bokhary_Moslem_Only.CD FROM CCC_Bokhary_Moslem_Only WHERE (((CCC_Bokhary_Moslem_Only.CA) Like '146_%') AND ((CCC_Bokhary_Moslem_Only.CD) Like ?))";
                    cmd.CommandText = sq2;
                    cmd.Parameters.Clear();
                    // The chain is passed as a parameter and wrapped in '%', so any CD value
                    // containing the comma-wrapped chain matches. The CA pattern '146_%' restricts
                    // the rows to that book's keys.
                    cmd.Parameters.AddWithValue("@CD", "%" + Sanad + "%");
                    dr2 = cmd.ExecuteReader();
                    // Only existence matters: the first row sets the flag and the loop stops.
                    while (dr2.Read()) {
                        bBokharyShart = true;
                        break;
                    }
                    dr2.Close();
                } catch { }
            }
            if (bMoslem && Moslem_CMT.Length == 0) {
                try {
                    sSql = "SELECT CCC_Bokhary_Moslem_Only.CA, CCC_Bokhary_Moslem_Only.CD FROM CCC_Bokhary_Moslem_Only WHERE (((CCC_Bokhary_Moslem_Only.CA) Like '158_%') AND ((CCC_Bokhary_Moslem_Only.CD) Like ?))";
                    cmd.CommandText = sSql;
                    cmd.Parameters.Clear();
                    cmd.Parameters.AddWithValue("@CD", "%" + Sanad + "%");
                    dr2 = cmd.ExecuteReader();
                    if (dr2.Read())
                        bMoslemShart = true;
                    dr2.Close();
                } catch { }
            }
            // A confirmed chain in both collections gives 12. One confirmed collection is reported
            // with the other's plain membership added.
            if (bBokharyShart || bMoslemShart) {
                if (bBokharyShart && bMoslemShart) {
                    comment = comment + "12" + ',';
                } else if (bBokharyShart) {
                    comment = comment + "5" + ',';
                    if (bMoslem)
                        comment = comment + "3" + ',';
                } else if (bMoslemShart) {
                    comment = comment + "6" + ',';
                    if (bBokhary)
                        comment = comment + "2" + ',';
                }
            } else if ((Bokhary_CMT.Length > 0) || (Moslem_CMT.Length > 0)) {
                if (Bokhary_CMT.Length > 0) {
                    comment = comment + "25" + ',';
                    if (Moslem_CMT.Length > 0) {
                        // Appends ' ، و' so that the phrases for 25 and 26 read as one list.
                        Bokhary_CMT = Bokhary_CMT + " ، و";
                        comment = comment + "26" + ',';
                    }
                } else if (Moslem_CMT.Length > 0) {
                    comment = comment + "26" + ',';
                }
            } else if (bMoslem || bBokhary) {
                if (bBokhary && bMoslem) comment = comment + "1" + ',';
                else if (bBokhary) comment = comment + "2" + ',';
                else if (bMoslem) comment = comment + "3" + ',';
            }
            cn.Close();
        }

        /// <summary>
        /// Same as EsnaadSaheeh_DB, except that the collection being graded (CurrentBNo '146' or
        /// '158') is not reported on its own. A code appears only for the other collection, or for
        /// both.
        /// </summary>
        private static void EsnaadSaheeh_DB_Bokhary_Moslem(string Sanad) {
            bBokhary = false;
            bMoslem = false;
            OleDbConnection cn = new OleDbConnection();
            cn.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Password=\"\";User ID=Admin;Data Source=" + DBPath + ";Mode=Share Deny None;Extended Properties=\"\";Jet OLEDB:System database=\"\";Jet OLEDB:Registry Path=\"\";Jet OLEDB:Database Password=\"\";Jet OLEDB:Engine Type=5;Jet OLEDB:Database Locking Mode=1;Jet OLEDB:Global Partial Bulk Ops=2;Jet OLEDB:Global Bulk Transactions=1;Jet OLEDB:New Database Password=\"\";Jet OLEDB:Create System Database=False;Jet OLEDB:Encrypt Database=False;Jet OLEDB:Don't Copy Locale on Compact=False;Jet OLEDB:Compact Without Replica Repair=False;Jet OLEDB:SFP=False";
            OleDbCommand cmd = new OleDbCommand();
            cmd.Connection = cn;
            cn.Open();
            string[] ss = Sanad.Trim(',').Split(',');
            bMoslem = IsMoslem(ss);
            bBokhary = IsBokhary(ss);
            OleDbDataReader dr2;
            string sq2, sSql;
            bool bBokharyShart = false;
            bool bMoslemShart = false;
            if (bBokhary && Bokhary_CMT.Length == 0) {
                try {
                    sq2 = "SELECT CCC_Bokhary_Moslem_Only.CA, CCC_Bokhary_Moslem_Only.CD FROM CCC_Bokhary_Moslem_Only WHERE (((CCC_Bokhary_Moslem_Only.CA) Like '146_%') AND ((CCC_Bokhary_Moslem_Only.CD) Like ?))";
                    cmd.CommandText = sq2;
                    cmd.Parameters.Clear();
                    cmd.Parameters.AddWithValue("@CD", "%" + Sanad + "%");
                    dr2 = cmd.ExecuteReader();
                    while (dr2.Read()) {
                        bBokharyShart = true;
                        break;
                    }
                    dr2.Close();
                } catch { }
            }
            if (bMoslem && Moslem_CMT.Length == 0) {
                try {
                    sSql = "SELECT CCC_Bokhary_Moslem_Only.CA, CCC_Bokhary_Moslem_Only.CD FROM CCC_Bokhary_Moslem_Only WHERE (((CCC_Bokhary_Moslem_Only.CA) Like '158_%') AND ((CCC_Bokhary_Moslem_Only.CD) Like ?))";
                    cmd.CommandText = sSql;
                    cmd.Parameters.Clear();
                    cmd.Parameters.AddWithValue("@CD", "%" + Sanad + "%");
                    dr2 = cmd.ExecuteReader();
                    if (dr2.Read())
                        bMoslemShart = true;
                    dr2.Close();
                } catch { }
            }
            // A confirmed chain in only the current book's own collection adds nothing, because
            // each one-collection branch excludes its own book number.
            if (bBokharyShart || bMoslemShart) {
                if (bBokharyShart && bMoslemShart) {
                    comment = comment + "12" + ',';
                } else if (bBokharyShart && CurrentBNo != "146") {
                    comment = comment + "5" + ',';
                    if (bMoslem)
                        comment = comment + "3" + ',';
                } else if (bMoslemShart && CurrentBNo != "158") {
                    comment = comment + "6" + ',';
                    if (bBokhary)
                        comment = comment + "2" + ',';
                }
            } else if ((Bokhary_CMT.Length > 0) || (Moslem_CMT.Length > 0)) {
                if (Bokhary_CMT.Length > 0) {
                    comment = comment + "25" + ',';
                    if (Moslem_CMT.Length > 0) {
                        Bokhary_CMT = Bokhary_CMT + " ، و";
                        comment = comment + "26" + ',';
                    }
                } else if (Moslem_CMT.Length > 0) {
                    comment = comment + "26" + ',';
                }
            } else if (bMoslem || bBokhary) {
                if (bBokhary && bMoslem) comment = comment + "1" + ',';
                else if (bBokhary && CurrentBNo != "146") comment = comment + "2" + ',';
                else if (bMoslem && CurrentBNo != "158") comment = comment + "3" + ',';
            }
            cn.Close();
        }

        /// <summary>
        /// File-mode version with no lookup. A collection's flag is set whenever every narrator is
        /// in it with an empty note, so such chains get 5, 6 or 12. The calls to
        /// CloseAllDataReaders only release the shared readers.
        /// </summary>
        private static void EsnaadSaheeh(string Sanad) {
            bBokhary = false;
            bMoslem = false;
            string[] ss = Sanad.Trim(',').Split(',');
            bBokhary = IsBokhary(ss);
            bMoslem = IsMoslem(ss);
            bool bBokharyShart = false;
            bool bMoslemShart = false;
            if (bBokhary && Bokhary_CMT.Length == 0) {
                CloseAllDataReaders();
                bBokharyShart = true;
            }
            if (bMoslem && Moslem_CMT.Length == 0) {
                CloseAllDataReaders();
                bMoslemShart = true;
            }
            if (bBokharyShart || bMoslemShart) {
                if (bBokharyShart && bMoslemShart) {
                    comment = comment + "12" + ',';
                } else if (bBokharyShart) {
                    comment = comment + "5" + ',';
                    if (bMoslem)
                        comment = comment + "3" + ',';
                } else if (bMoslemShart) {
                    comment = comment + "6" + ',';
                    if (bBokhary)
                        comment = comment + "2" + ',';
                }
            } else if ((Bokhary_CMT.Length > 0) || (Moslem_CMT.Length > 0)) {
                if (Bokhary_CMT.Length > 0) {
                    comment = comment + "25" + ',';
                    if (Moslem_CMT.Length > 0) {
                        Bokhary_CMT = Bokhary_CMT + " ، و";
                        comment = comment + "26" + ',';
                    }
                } else if (Moslem_CMT.Length > 0) {
                    comment = comment + "26" + ',';
                }
            } else if (bMoslem || bBokhary) {
                if (bBokhary && bMoslem) comment = comment + "1" + ',';
                else if (bBokhary) comment = comment + "2" + ',';
                else if (bMoslem) comment = comment + "3" + ',';
            }
        }

        /// <summary>
        /// Grades a chain that holds marker IDs. It records where each marker sits and counts them
        /// into GapCount (30000), SuspendedCount (30001) and MursalCount (30002 and 1131). It scans
        /// ranks with MinRotbaInSanad and picks the lead phrase and SanadRotba from the defect
        /// counts and min. The concealment note and a sentence on the remaining narrators follow,
        /// then the same cleanup as Hokm3alSanad.
        /// </summary>
        private static string EsnaadMonkate3(string Sanad) {
            string comment = "";
            string[] ss = Sanad.Trim(',').Split(',');
            // Each marker ID maps to a comma list of its positions in ss. For example, '1,4,'
            // means 30000 sits at indexes 1 and 4.
            Hashtable ht = new Hashtable();
            ht.Add("30000", "");
            ht.Add("30001", "");
            ht.Add("30002", "");
            ht.Add("1131", "");
            bool inConsecutive = false;
            int index = -1;
            UnkownRawyCmt = "";
            for (int i = 0; i < ss.Length; i++) {
                if (ss[i] == "30000" || ss[i] == "30001" || ss[i] == "30002" || ss[i] == "1131") {
                    // inConsecutive becomes true when a marker directly follows another marker.
                    // For ss = [12, 30000, 30002, 45], index becomes 1 at i = 1, and at i = 2
                    // index + 1 equals i. A marker at index 0 never counts.
                    if ((index + 1 == i) && (i > 0))
                        inConsecutive = true;
                    index = i;
                }
                if (ss[i] == "30000") {
                    ht["30000"] = ht["30000"] + i.ToString() + ',';
                } else if (ss[i] == "30001") {
                    ht["30001"] = ht["30001"] + i.ToString() + ',';
                } else if (ss[i] == "30002") {
                    ht["30002"] = ht["30002"] + i.ToString() + ',';
                } else if (ss[i] == "1131") {
                    ht["1131"] = ht["1131"] + i.ToString() + ',';
                }
            }
            RotbaArray = new string[13];
            ArrayNoOfRowahInRotba = new int[13];
            // Also fills UnknownCount and the concealment lists used below. It skips the markers,
            // so they do not affect min.
            min = MinRotbaInSanad(ss, ref RotbaArray, ref ArrayNoOfRowahInRotba);

            ht["30000"] = ht["30000"].ToString().Trim(',');
            ht["30001"] = ht["30001"].ToString().Trim(',');
            ht["30002"] = ht["30002"].ToString().Trim(',');
            ht["1131"] = ht["1131"].ToString().Trim(',');
            int GapCount = 0;
            int SuspendedCount = 0;
            int MursalCount = 0;
            // After trimming, '1,4' splits into two entries, so GapCount is 2.
            if (ht["30000"].ToString() != "") GapCount = ht["30000"].ToString().Split(',').Length;
            if (ht["30001"].ToString() != "") SuspendedCount = ht["30001"].ToString().Split(',').Length;
            if (ht["30002"].ToString() != "") MursalCount = ht["30002"].ToString().Split(',').Length;
            // 1131 is counted as a mursal link, together with the 30002 ones.
            if (ht["1131"].ToString() != "") MursalCount += ht["1131"].ToString().Split(',').Length;
            // UnkownRawyCmt now holds MinRotbaInSanad's note on the unknown narrators, if any.
            if (UnkownRawyCmt.Length > 0)
                UnkownRawyCmt = UnkownRawyCmt + " ولأن به ";
            else
                UnkownRawyCmt = "لأن به ";
            // Unknown narrators count as defects together with the gaps. For example, one gap plus
            // one unknown gives DefectCount 2 and takes the multiple-defect branch.
            int DefectCount = GapCount + SuspendedCount + MursalCount + UnknownCount;

            // Several gaps: adjacent markers override the wording, and min sets the rest.
            // SanadRotba is 3 below rank 11, 4 at rank 11 and 5 above it.
            if (GapCount > 1) {
                if (min < 10) {
                    if (inConsecutive)
                        comment = "إسناد معضل ";
                    else
                        comment = "إسناد ضعيف ";
                    SanadRotba = 3;
                } else if (min == 10) {
                    if (inConsecutive)
                        comment = "إسناد معضل ";
                    else
                        comment = "إسناد شديد الضعف ";
                    SanadRotba = 3;
                } else if (min == 11) {
                    if (inConsecutive)
                        comment = "إسناد معضل ";
                    else
                        comment = "إسناد موضوع ";
                    SanadRotba = 4;
                } else if (min > 11) {
                    if (inConsecutive)
                        comment = "إسناد معضل ";
                    else
                        comment = "إسناد موضوع ";
                    SanadRotba = 5;
                }
                comment = comment + UnkownRawyCmt + "سقط أكثر من راوي";
            } else if (DefectCount > 1) {
                if (min < 10) {
                    if (inConsecutive)
                        comment = "إسناد معضل ";
                    else
                        comment = "إسناد ضعيف ";
                    SanadRotba = 3;
                } else if (min == 10) {
                    if (inConsecutive)
                        comment = "إسناد معضل ";
                    else
                        comment = "إسناد شديد الضعف ";
                    SanadRotba = 3;
                } else if (min == 11) {
                    if (inConsecutive)
                        comment = "إسناد معضل ";
                    else
                        comment = "إسناد موضوع ";
                    SanadRotba = 4;
                } else if (min > 11) {
                    if (inConsecutive)
                        comment = "إسناد معضل ";
                    else
                        comment = "إسناد موضوع ";
                    SanadRotba = 5;
                }
                comment = comment + UnkownRawyCmt;
                if (GapCount > 0)
                    comment = comment + "موضع انقطاع و";
                if (SuspendedCount > 0)
                    comment = comment + "موضع تعليق و";
                if (MursalCount > 0)
                    comment = comment + "موضع إرسال ";
                if (comment.EndsWith(" ولأن به ")) {
                    int pos = comment.LastIndexOf(" ولأن به ");
                    comment = comment.Substring(0, pos);
                }
                // Trim('و') drops the trailing 'و' left after the last clause. For example, a gap
                // plus a suspension with no mursal link ends in 'موضع تعليق و', and the final 'و'
                // goes.
                comment = comment.Trim('و');
            } else if (GapCount == 1) {
                // ht['30000'] holds one position here. For example, '2' gives neighbours at
                // indexes 1 and 3.
                int BeforeGap = int.Parse(ht["30000"].ToString()) - 1;
                int AfterGap = int.Parse(ht["30000"].ToString()) + 1;
                string[] RawyFields1 = Rawy.Get_Rawy_Record(ss[BeforeGap]).Trim().Split('\t');
                if (RawyFields1.Length == 1) {
                    string ErrorLine = HadithID + "\t" + Sanad + "\t" + ss[BeforeGap];
                    WriteErrorInFile(ErrorLine);
                    comment = "";
                    return comment;
                }
                string correSpondingRawy1 = RawyFields1[3].Trim();

                string[] RawyFields2 = Rawy.Get_Rawy_Record(ss[AfterGap]).Trim().Split('\t');
                if (RawyFields2.Length == 1) {
                    string ErrorLine = HadithID + "\t" + Sanad + "\t" + ss[AfterGap];
                    WriteErrorInFile(ErrorLine);
                    comment = "";
                    return comment;
                }
                string correSpondingRawy2 = RawyFields2[3].Trim();
                // A single defect grades one step milder than several. Below rank 10 it gives
                // degree 2 instead of 3.
                if (min < 10) {
                    comment = "إسناد ضعيف ";
                    SanadRotba = 2;
                } else if (min == 10) {
                    comment = "إسناد شديد الضعف ";
                    SanadRotba = 3;
                } else if (min == 11) {
                    comment = "إسناد موضوع ";
                    SanadRotba = 4;
                } else if (min > 11) {
                    comment = "إسناد موضوع ";
                    SanadRotba = 5;
                }
                comment = comment + UnkownRawyCmt + "موضع انقطاع بين " + correSpondingRawy1 + " و" + correSpondingRawy2;
            } else if (SuspendedCount == 1) {
                if (min < 10) {
                    comment = "إسناد ضعيف ";
                    SanadRotba = 2;
                } else if (min == 10) {
                    comment = "إسناد شديد الضعف ";
                    SanadRotba = 3;
                } else if (min == 11) {
                    comment = "إسناد موضوع ";
                    SanadRotba = 4;
                } else if (min > 11) {
                    comment = "إسناد موضوع ";
                    SanadRotba = 5;
                }
                comment = comment + UnkownRawyCmt + "موضع تعليق";
            } else if (MursalCount == 1) {
                if (min < 10) {
                    comment = "إسناد ضعيف ";
                    SanadRotba = 2;
                } else if (min == 10) {
                    comment = "إسناد شديد الضعف ";
                    SanadRotba = 3;
                } else if (min == 11) {
                    comment = "إسناد موضوع ";
                    SanadRotba = 4;
                } else if (min > 11) {
                    comment = "إسناد موضوع ";
                    SanadRotba = 5;
                }
                comment = comment + UnkownRawyCmt + "موضع إرسال ";
            } else if (UnknownCount == 1) {
                if (UnkownRawyCmt.EndsWith(" ولأن به ")) {
                    int pos = UnkownRawyCmt.LastIndexOf(" ولأن به ");
                    UnkownRawyCmt = UnkownRawyCmt.Substring(0, pos);
                }
                if (min < 10) {
                    comment = "إسناد ضعيف ";
                    SanadRotba = 2;
                } else if (min == 10) {
                    comment = "إسناد شديد الضعف ";
                    SanadRotba = 3;
                } else if (min == 11) {
                    comment = "إسناد موضوع ";
                    SanadRotba = 4;
                } else if (min > 11) {
                    comment = "إسناد موضوع ";
                    SanadRotba = 5;
                }
                comment = comment + UnkownRawyCmt;
            }
            // The concealment check runs only while HadithText still holds text from an earlier
            // load. Check_Tadleese_TEMP then reloads it for HadithID.
            if (TadleeseArray.Count > 0 && HadithText.Length > 0) Check_Tadleese_TEMP();
            // The note is joined with ' ، ' and gets its own 'و' unless it already starts with
            // one.
            if (TadleeseCmt.Trim().Length > 0 && TadleeseCmt.StartsWith("و"))
                comment = comment + " ، " + TadleeseCmt;
            else if (TadleeseCmt.Trim().Length > 0)
                comment = comment + " ، و" + TadleeseCmt;
            // Sentence on the remaining narrators, chosen by min as in the rank step but written
            // out directly rather than through codes.
            if (min > 0 && min <= 3) {
                comment = comment + " ، وباقي رجاله ثقات ";
            } else if (min > 3 && min <= 5) {
                if ((RotbaArray[4] != null && RotbaArray[4].Length > 0 && RotbaArray[4].IndexOf('،') > 0) ||
                    (RotbaArray[5] != null && RotbaArray[5].Length > 0 && RotbaArray[5].IndexOf('،') > 0)) {
                } else if ((RotbaArray[4] != null && RotbaArray[4].Length > 0) || (RotbaArray[5] != null && RotbaArray[5].Length > 0)) {
                    if (RotbaArray[4] != null && RotbaArray[4].Length > 0)
                        RawyName = RotbaArray[4];
                    else
                        RawyName = RotbaArray[5];
                    comment = comment + " ، وباقي رجاله ثقات عدا " + RawyName + " ، ";
                }
            } else if (min >= 6 && min <= 7) {
                if ((RotbaArray[6] != null && RotbaArray[6].Length > 0 && RotbaArray[6].IndexOf('،') > 0) ||
                    (RotbaArray[7] != null && RotbaArray[7].Length > 0 && RotbaArray[7].IndexOf('،') > 0)) {
                } else if ((RotbaArray[6] != null && RotbaArray[6].Length > 0) || (RotbaArray[7] != null && RotbaArray[7].Length > 0)) {
                    if (RotbaArray[6] != null && RotbaArray[6].Length > 0)
                        RawyName = RotbaArray[6];
                    else
                        RawyName = RotbaArray[7];
                    if ((RotbaArray[4] != null && RotbaArray[4].Length > 0) ||
                        (RotbaArray[5] != null && RotbaArray[5].Length > 0))
                        comment = comment + " ، وباقي رجاله ثقات وصدوقيين عدا " + RawyName + " ، ";
                    else
                        comment = comment + " ، وباقي رجاله ثقات عدا " + RawyName + " ، ";
                }
            } else if (min >= 8 && min <= 9) {
                if (RotbaArray[8] != null && RotbaArray[8].Length > 0) {
                    RawyName = RotbaArray[8];
                    if (RotbaArray[9] != null && RotbaArray[9].Length > 0)
                        RawyName = RawyName + " ، و" + RotbaArray[9];
                } else if (RotbaArray[9] != null && RotbaArray[9].Length > 0)
                    RawyName = RotbaArray[9];
                comment = comment + " ، وفيه " + RawyName + " ، ";
            } else if (min >= 10 && min <= 11) {
                if (RotbaArray[10] != null && RotbaArray[10].Length > 0) {
                    RawyName = RotbaArray[10];
                    if (RotbaArray[11] != null && RotbaArray[11].Length > 0)
                        RawyName = RawyName + " ، و" + RotbaArray[11];
                } else
                    RawyName = RotbaArray[11];
                comment = comment + " ، وفيه " + RawyName + " ، ";
            } else if (min > 11) {
                if (RotbaArray[min] != null && RotbaArray[min].Length > 0) {
                    RawyName = RotbaArray[min];
                    comment = comment + " ، وفيه " + RawyName + " ، ";
                }
            }
            // Same space collapse and comma cleanup as at the end of Hokm3alSanad.
            int p = comment.IndexOf("  ");
            while (p > -1) {
                comment = comment.Replace("  ", " ");
                p = comment.IndexOf("  ", p);
            }
            comment = comment.Replace("، ،", "،");
            comment = comment.Trim(new char[] { '،', ' ' });
            return comment;
        }

        /// <summary>
        /// Two-collection variant of EsnaadMonkate3. Only the three 30000-range markers are
        /// counted, adjacency is not tracked, and every graded case sets SanadRotba to 2 whatever
        /// min is. The remaining-narrator sentence is built the same way.
        /// </summary>
        private static string EsnaadMonkate3_Bokhary_Moslem(string Sanad) {
            string comment = "";
            string[] ss = Sanad.Trim(',').Split(',');
            Hashtable ht = new Hashtable();
            ht.Add("30000", "");
            ht.Add("30001", "");
            ht.Add("30002", "");
            UnkownRawyCmt = "";
            for (int i = 0; i < ss.Length; i++) {
                if (ss[i] == "30000") {
                    ht["30000"] = ht["30000"] + i.ToString() + ',';
                } else if (ss[i] == "30001") {
                    ht["30001"] = ht["30001"] + i.ToString() + ',';
                } else if (ss[i] == "30002") {
                    ht["30002"] = ht["30002"] + i.ToString() + ',';
                }
            }
            RotbaArray = new string[13];
            ArrayNoOfRowahInRotba = new int[13];
            // This delegates to MinRotbaInSanad, which also skips 1131, so an ID of 1131 adds no
            // rank here either.
            min = MinRotbaInSanad_Bokhary_Moslem(ss, ref RotbaArray, ref ArrayNoOfRowahInRotba);

            ht["30000"] = ht["30000"].ToString().Trim(',');
            ht["30001"] = ht["30001"].ToString().Trim(',');
            ht["30002"] = ht["30002"].ToString().Trim(',');
            int GapCount = 0;
            int SuspendedCount = 0;
            int MursalCount = 0;
            if (ht["30000"].ToString() != "") GapCount = ht["30000"].ToString().Split(',').Length;
            if (ht["30001"].ToString() != "") SuspendedCount = ht["30001"].ToString().Split(',').Length;
            if (ht["30002"].ToString() != "") MursalCount = ht["30002"].ToString().Split(',').Length;
            // The joiner here is ' ، وبه ', or ' به ' when there is no unknown note. The
            // single-unknown branch cuts the ' وبه ' tail.
            if (UnkownRawyCmt.Length > 0)
                UnkownRawyCmt = UnkownRawyCmt + " ، وبه ";
            else
                UnkownRawyCmt = " به ";
            int DefectCount = GapCount + SuspendedCount + MursalCount + UnknownCount;

            // Several gaps are summed up as more than one narrator dropped, with no names.
            if (GapCount > 1) {
                comment = "إسناد " + UnkownRawyCmt + "سقط أكثر من راوي";
                SanadRotba = 2;
            } else if (DefectCount > 1) {
                comment = "إسناد " + UnkownRawyCmt;
                if (GapCount > 0)
                    comment = comment + "موضع انقطاع و";
                if (SuspendedCount > 0)
                    comment = comment + "موضع تعليق و";
                if (MursalCount > 0)
                    comment = comment + "موضع إرسال ";
                if (comment.EndsWith(" ، وبه ")) {
                    int pos = comment.LastIndexOf(" ، وبه ");
                    comment = comment.Substring(0, pos);
                }
                comment = comment.Trim('و');
                SanadRotba = 2;
            } else if (GapCount == 1) {
                // Same neighbour lookup and error handling as the single-gap case in
                // EsnaadMonkate3.
                int BeforeGap = int.Parse(ht["30000"].ToString()) - 1;
                int AfterGap = int.Parse(ht["30000"].ToString()) + 1;
                string[] RawyFields1 = Rawy.Get_Rawy_Record(ss[BeforeGap]).Trim().Split('\t');
                if (RawyFields1.Length == 1) {
                    string ErrorLine = HadithID + "\t" + Sanad + "\t" + ss[BeforeGap];
                    WriteErrorInFile(ErrorLine);
                    comment = "";
                    return comment;
                }
                string correSpondingRawy1 = RawyFields1[3].Trim();

                string[] RawyFields2 = Rawy.Get_Rawy_Record(ss[AfterGap]).Trim().Split('\t');
                if (RawyFields2.Length == 1) {
                    string ErrorLine = HadithID + "\t" + Sanad + "\t" + ss[AfterGap];
                    WriteErrorInFile(ErrorLine);
                    comment = "";
                    return comment;
                }
                string correSpondingRawy2 = RawyFields2[3].Trim();
                comment = "إسناد " + UnkownRawyCmt + "موضع انقطاع بين " + correSpondingRawy1 + " و" + correSpondingRawy2;
                SanadRotba = 2;
            } else if (SuspendedCount == 1) {
                comment = "إسناد " + UnkownRawyCmt + " موضع تعليق";
                SanadRotba = 2;
            } else if (MursalCount == 1) {
                comment = "إسناد " + UnkownRawyCmt + "موضع إرسال ";
                SanadRotba = 2;
            } else if (UnknownCount == 1) {
                if (UnkownRawyCmt.EndsWith(" وبه ")) {
                    int pos = UnkownRawyCmt.LastIndexOf(" وبه ");
                    UnkownRawyCmt = UnkownRawyCmt.Substring(0, pos);
                }
                comment = "إسناد " + UnkownRawyCmt;
                SanadRotba = 2;
            }
            // The remaining-narrator sentence follows the same min ranges and slot choices as
            // EsnaadMonkate3.
            if (min > 0 && min <= 3) {
                comment = comment + " ، وباقي رجاله ثقات ";
            } else if (min > 3 && min <= 5) {
                if ((RotbaArray[4] != null && RotbaArray[4].Length > 0 && RotbaArray[4].IndexOf('،') > 0) ||
                    (RotbaArray[5] != null && RotbaArray[5].Length > 0 && RotbaArray[5].IndexOf('،') > 0)) {
                } else if ((RotbaArray[4] != null && RotbaArray[4].Length > 0) || (RotbaArray[5] != null && RotbaArray[5].Length > 0)) {
                    if (RotbaArray[4] != null && RotbaArray[4].Length > 0)
                        RawyName = RotbaArray[4];
                    else
                        RawyName = RotbaArray[5];
                    comment = comment + " ، وباقي رجاله ثقات عدا " + RawyName + " ، ";
                }
            } else if (min >= 6 && min <= 7) {
                if ((RotbaArray[6] != null && RotbaArray[6].Length > 0 && RotbaArray[6].IndexOf('،') > 0) ||
                    (RotbaArray[7] != null && RotbaArray[7].Length > 0 && RotbaArray[7].IndexOf('،') > 0)) {
                } else if ((RotbaArray[6] != null && RotbaArray[6].Length > 0) || (RotbaArray[7] != null && RotbaArray[7].Length > 0)) {
                    if (RotbaArray[6] != null && RotbaArray[6].Length > 0)
                        RawyName = RotbaArray[6];
                    else
                        RawyName = RotbaArray[7];
                    if ((RotbaArray[4] != null && RotbaArray[4].Length > 0) ||
                        (RotbaArray[5] != null && RotbaArray[5].Length > 0))
                        comment = comment + " ، وباقي رجاله ثقات وصدوقيين عدا " + RawyName + " ، ";
                    else
                        comment = comment + " ، وباقي رجاله ثقات عدا " + RawyName + " ، ";
                }
            } else if (min >= 8 && min <= 9) {
                if (RotbaArray[8] != null && RotbaArray[8].Length > 0) {
                    RawyName = RotbaArray[8];
                    if (RotbaArray[9] != null && RotbaArray[9].Length > 0)
                        RawyName = RawyName + " ، و" + RotbaArray[9];
                } else if (RotbaArray[9] != null && RotbaArray[9].Length > 0)
                    RawyName = RotbaArray[9];
                comment = comment + " ، وفيه " + RawyName + " ، ";
            } else if (min >= 10 && min <= 11) {
                if (RotbaArray[10] != null && RotbaArray[10].Length > 0) {
                    RawyName = RotbaArray[10];
                    if (RotbaArray[11] != null && RotbaArray[11].Length > 0)
                        RawyName = RawyName + " ، و" + RotbaArray[11];
                } else
                    RawyName = RotbaArray[11];
                comment = comment + " ، وفيه " + RawyName + " ، ";
            } else if (min > 11) {
                if (RotbaArray[min] != null && RotbaArray[min].Length > 0) {
                    RawyName = RotbaArray[min];
                    comment = comment + " ، وفيه " + RawyName + " ، ";
                }
            }
            int p = comment.IndexOf("  ");
            while (p > -1) {
                comment = comment.Replace("  ", " ");
                p = comment.IndexOf("  ", p);
            }
            comment = comment.Replace("، ،", "،");
            comment = comment.Trim(new char[] { '،', ' ' });
            return comment;
        }

        /// <summary>
        /// True only when the one-column Search over filename returns exactly sSanad.
        /// </summary>
        private static bool Shart(string sSanad, string filename) {
            Search s1 = new Search();
            s1.One_Column = true;
            s1.Init(filename);
            string s = s1.Get_Data(sSanad);
            if (s == sSanad) return true;
            return false;
        }

        /// <summary>
        /// Reads field 23 of each narrator's record. A '1' narrator needs no note. '2' and '3'
        /// narrators are collected in two lists for Bokhary_CMT. Any other value returns false. A
        /// missing record is logged, clears comment and SanadType, and returns false. So true means
        /// every narrator has 1, 2 or 3.
        /// </summary>
        public static bool IsBokhary(string[] RowahIDs) {
            string[] SanadWords = new string[2];
            SanadWords[0] = "";
            SanadWords[1] = "";
            Bokhary_CMT = "";
            for (int i = 0; i < RowahIDs.Length; i++) {
                string RawyRecord = Rawy.Get_Rawy_Record(RowahIDs[i]).Trim();
                string[] RawyFields = RawyRecord.Split('\t');
                if (RawyFields.Length == 1) {
                    string ErrorString = HadithID + "\t" + String.Join(",", RowahIDs) + "\t" + RowahIDs[i];
                    WriteErrorInFile(ErrorString);
                    comment = "";
                    SanadType = null;
                    return false;
                }
                // Field 23 needs at least 24 tab fields in the record; a shorter record throws
                // here.
                if (RawyFields[23] == "1") {
                    continue;
                } else if (RawyFields[23] == "2") {
                    // Short names accumulate comma-separated, for example 'A,B,'.
                    SanadWords[0] += Extract_SubPart_From_Rawy_Name(RawyFields[3].Trim()) + ",";
                } else if (RawyFields[23] == "3") {
                    SanadWords[1] += Extract_SubPart_From_Rawy_Name(RawyFields[3].Trim()) + ",";
                } else
                    return false;
            }
            string TrimmedValue = SanadWords[0].Trim(new char[] { ',', ' ' });
            string[] TrimWords;
            // The pronoun follows the count. For example, 'A,B' becomes 'A وB' with the dual
            // phrase, and three or more names take the plural.
            if (TrimmedValue.Length > 0) {
                TrimWords = TrimmedValue.Split(',');
                if (TrimWords.Length == 1)
                    Bokhary_CMT = Bokhary_CMT + TrimWords[0] + " روى له البخاري مقرونًا بغيره";
                else if (TrimWords.Length == 2)
                    Bokhary_CMT = Bokhary_CMT + TrimmedValue.Replace(",", " و") + " روى لهما البخاري مقرونًا بغيرهما";
                else
                    Bokhary_CMT = Bokhary_CMT + TrimmedValue.Replace(",", " و") + " روى لهم البخاري مقرونًا بغيرهم";
            }
            TrimmedValue = SanadWords[1].Trim(new char[] { ',', ' ' });
            if (TrimmedValue.Length > 0) {
                TrimWords = TrimmedValue.Split(',');
                // A joining 'و' when both lists contribute to the note.
                if (Bokhary_CMT.Length > 0) Bokhary_CMT = Bokhary_CMT + " و";
                if (TrimWords.Length == 1)
                    Bokhary_CMT = Bokhary_CMT + TrimWords[0] + " روى له البخاري تعليقًا";
                else if (TrimWords.Length == 2)
                    Bokhary_CMT = Bokhary_CMT + TrimmedValue.Replace(",", " و") + " روى لهما البخاري تعليقًا";
                else
                    Bokhary_CMT = Bokhary_CMT + TrimmedValue.Replace(",", " و") + " روى لهم البخاري تعليقًا";
            }
            return true;
        }

        /// <summary>
        /// Same as IsBokhary, using field 24 for Muslim.
        /// </summary>
        public static bool IsMoslem(string[] RowahIDs) {
            string[] SanadWords = new string[2];
            SanadWords[0] = "";
            SanadWords[1] = "";
            Moslem_CMT = "";
            for (int i = 0; i < RowahIDs.Length; i++) {
                string RawyRecord = Rawy.Get_Rawy_Record(RowahIDs[i]).Trim();
                string[] RawyFields = RawyRecord.Split('\t');
                if (RawyFields.Length == 1) {
                    string ErrorString = HadithID + "\t" + String.Join(",", RowahIDs) + "\t" + RowahIDs[i];
                    WriteErrorInFile(ErrorString);
                    comment = "";
                    SanadType = null;
                    return false;
                }
                if (RawyFields[24] == "1") {
                    continue;
                } else if (RawyFields[24] == "2") {
                    SanadWords[0] += Extract_SubPart_From_Rawy_Name(RawyFields[3].Trim()) + ",";
                } else if (RawyFields[24] == "3") {
                    SanadWords[1] += Extract_SubPart_From_Rawy_Name(RawyFields[3].Trim()) + ",";
                } else
                    return false;
            }
            string TrimmedValue = SanadWords[0].Trim(new char[] { ',', ' ' });
            string[] TrimWords;
            if (TrimmedValue.Length > 0) {
                TrimWords = TrimmedValue.Split(',');
                if (TrimWords.Length == 1)
                    Moslem_CMT = Moslem_CMT + TrimWords[0] + " روى له مسلم مقرونًا بغيره";
                else if (TrimWords.Length == 2)
                    Moslem_CMT = Moslem_CMT + TrimmedValue.Replace(",", " و") + " روى لهما مسلم مقرونًا بغيرهما";
                else
                    Moslem_CMT = Moslem_CMT + TrimmedValue.Replace(",", " و") + " روى لهم مسلم مقرونًا بغيرهم";
            }
            TrimmedValue = SanadWords[1].Trim(new char[] { ',', ' ' });
            if (TrimmedValue.Length > 0) {
                TrimWords = TrimmedValue.Split(',');
                if (Moslem_CMT.Length > 0) Moslem_CMT = Moslem_CMT + " و";
                if (TrimWords.Length == 1)
                    Moslem_CMT = Moslem_CMT + TrimWords[0] + " روى له مسلم تعليقًا";
                else if (TrimWords.Length == 2)
                    Moslem_CMT = Moslem_CMT + TrimmedValue.Replace(",", " و") + " روى لهما مسلم تعليقًا";
                else
                    Moslem_CMT = Moslem_CMT + TrimmedValue.Replace(",", " و") + " روى لهم مسلم تعليقًا";
            }
            return true;
        }

        /// <summary>
        /// Builds TadleeseCmt for the concealers recorded by MinRotbaInSanad. For each one, it
        /// finds 'L' plus his ID in the hadith text, then 'L' plus the next chain ID after it. The
        /// word before that next narrator, between the two preceding '/25' markers, decides whether
        /// he stated hearing. The names are then written in one clause per group, with singular,
        /// dual or plural wording.
        /// </summary>
        public static void Check_Tadleese_TEMP() {
            int p1, p2, p3, p4;
            p1 = p2 = p3 = p4 = -1;
            string str = "", tmp;
            ArrayList NoTadlees = new ArrayList();
            ArrayList HasTadlees = new ArrayList();
            string NoTadl = "";
            string Tadl = "";
            string ShortName = "";
            try {
                // A failed load leaves HadithText empty and adds nothing to the note.
                HadithText = Get_HadithText(HadithID);
            } catch {
                HadithText = "";
                return;
            }
            if (HadithText.Length <= 0) return;
            for (int i = 0; i < TadleeseArray.Count; i++) {
                p2 = -1;
                p1 = HadithText.IndexOf("L" + TadleeseArray[i].ToString());
                // A concealer missing from the text stops the loop, so later concealers are not
                // checked either.
                if (p1 < 0) {
                    break;
                }
                string RawyRecord = Rawy.Get_Rawy_Record(TadleeseArray[i].ToString()).Trim();
                string[] RawyFields = RawyRecord.Split('\t');
                if (RawyFields.Length == 1) {
                    string ErrorString_3 = HadithID + "\tTadleese\t" + TadleeseArray[i].ToString();
                    WriteErrorInFile(ErrorString_3);
                    comment = "";
                    SanadType = null;
                    TadleeseCmt = "";
                    return;
                }
                tmp = ShiekhElModales[i].ToString();
                // The next entry is empty for a concealer at the end of the chain, and then p2
                // stays -1.
                if (tmp.Length > 0) p2 = HadithText.IndexOf("L" + tmp, p1 + 1);
                // Next narrator not found: the concealer is only described as accused of
                // concealment, with ' ، و' joining repeated entries.
                if (p2 < 0) {
                    if (TadleeseCmt.Trim().Length > 0) TadleeseCmt += " ، و";
                    TadleeseCmt = TadleeseCmt + Extract_SubPart_From_Rawy_Name(RawyFields[3]) + " متهم بالتدليس ";
                } else {

                    // p3 and p4 bracket the word before the next narrator. Without both markers,
                    // this concealer is skipped and adds nothing.
                    p3 = HadithText.LastIndexOf("/25", p2);
                    if (p3 == -1) {
                        continue;
                    }
                    p4 = HadithText.LastIndexOf("/25", p3);
                    if (p3 == -1 || p4 == -1) {
                        continue;
                    }
                    str = HadithText.Substring(p4, p3 - p4 - 1);
                    // Diacritics are removed and a leading 'و' is dropped, so 'وعن' compares as
                    // 'عن'.
                    str = Hadith.RemoveTashkeel(str);
                    if (str.StartsWith("و")) str = str.Substring(1);
                    // These three words count as not stating hearing. The name goes to NoTadlees
                    // and bUnknown is set. Any other word counts as stating hearing.
                    if (str == "أن" || str == "عن" || str == "ذكر") {
                        ShortName = Extract_SubPart_From_Rawy_Name(RawyFields[3]);
                        NoTadlees.Add(ShortName);
                        NoTadl = NoTadl + ShortName + "،";
                        bUnknown = true;
                    } else {
                        ShortName = Extract_SubPart_From_Rawy_Name(RawyFields[3]);
                        Tadl = Tadl + ShortName + "،";
                        HasTadlees.Add(ShortName);
                    }
                }
            }
            if (NoTadlees.Count > 0) {
                if (TadleeseCmt.Trim().Length > 0)
                    TadleeseCmt += " ، و";
                // Names joined by '،' become 'A وB', and the count chooses singular, dual or
                // plural wording.
                NoTadl = NoTadl.Trim(new char[] { '،' });
                NoTadl = NoTadl.Replace("،", " و");
                if (NoTadlees.Count == 1)
                    TadleeseCmt = TadleeseCmt + NoTadl + " مدلس ولم يصرح بالسماع من شيخه";
                else if (NoTadlees.Count == 2)
                    TadleeseCmt = TadleeseCmt + NoTadl + " مدلسان ولم يصرحا بالسماع من شيخيهما";
                else if (NoTadlees.Count > 2)
                    TadleeseCmt = TadleeseCmt + NoTadl + " مدلسون ولم يصرحوا بالسماع من شيوخهم";
            }
            if (HasTadlees.Count > 0) {
                if (TadleeseCmt.Trim().Length > 0 && HasTadlees.Count > 0)
                    TadleeseCmt += " ، و";
                Tadl = Tadl.Trim(new char[] { '،' });
                Tadl = Tadl.Replace("،", " و");
                if (HasTadlees.Count == 1)
                    TadleeseCmt = TadleeseCmt + Tadl + " مدلس وصرح بالسماع عن شيخه فانتفت شبهة تدليسه في هذا الإسناد";
                else if (HasTadlees.Count == 2)
                    TadleeseCmt = TadleeseCmt + Tadl + " مدلسان وصرحا بالسماع عن شيخيهما فانتفت شبهة تدليسهما في هذا الإسناد";
                else if (HasTadlees.Count > 2)
                    TadleeseCmt = TadleeseCmt + Tadl + " مدلسون وصرحوا بالسماع عن شيوخهم فانتفت شبهة تدليسهم في هذا الإسناد";
            }
            // Opens with 'لأن في الإسناد' when a concealer did not state hearing, so the note
            // reads as a reason. Otherwise it opens with 'وفي الإسناد'.
            if (TadleeseCmt.Trim().Length > 0)
                if (bUnknown)
                    TadleeseCmt = "لأن في الإسناد " + TadleeseCmt;
                else
                    TadleeseCmt = "وفي الإسناد " + TadleeseCmt;
        }

        /// <summary>
        /// Same search as Check_Tadleese_TEMP, but a concealer who did not state hearing leaves
        /// bUnknown alone. His clause also adds that the collection's author selected what he
        /// heard, so the grade stays mild.
        /// </summary>
        public static void Check_Tadleese_Bokhary() {
            int p1, p2, p3, p4;
            p1 = p2 = p3 = p4 = -1;
            string str = "", tmp;
            ArrayList NoTadlees = new ArrayList();
            ArrayList HasTadlees = new ArrayList();
            string NoTadl = "";
            string Tadl = "";
            string ShortName = "";
            try {
                HadithText = Get_HadithText(HadithID);
            } catch {
                HadithText = "";
                return;
            }
            if (HadithText.Length <= 0) return;
            for (int i = 0; i < TadleeseArray.Count; i++) {
                p2 = -1;
                p1 = HadithText.IndexOf("L" + TadleeseArray[i].ToString());
                if (p1 < 0) {
                    break;
                }
                string RawyRecord = Rawy.Get_Rawy_Record(TadleeseArray[i].ToString()).Trim();
                string[] RawyFields = RawyRecord.Split('\t');
                if (RawyFields.Length == 1) {
                    string ErrorString_3 = HadithID + "\tTadleese\t" + TadleeseArray[i].ToString();
                    WriteErrorInFile(ErrorString_3);
                    comment = "";
                    SanadType = null;
                    TadleeseCmt = "";
                    return;
                }
                tmp = ShiekhElModales[i].ToString();
                if (tmp.Length > 0) p2 = HadithText.IndexOf("L" + tmp, p1 + 1);
                if (p2 < 0) {
                    if (TadleeseCmt.Trim().Length > 0) TadleeseCmt += " ، و";
                    TadleeseCmt = TadleeseCmt + Extract_SubPart_From_Rawy_Name(RawyFields[3]) + " متهم بالتدليس ";
                } else {

                    p3 = HadithText.LastIndexOf("/25", p2);
                    if (p3 == -1) {
                        continue;
                    }
                    p4 = HadithText.LastIndexOf("/25", p3);
                    if (p3 == -1 || p4 == -1) {
                        continue;
                    }
                    str = HadithText.Substring(p4, p3 - p4 - 1);
                    str = Hadith.RemoveTashkeel(str);
                    if (str.StartsWith("و")) str = str.Substring(1);
                    if (str == "أن" || str == "عن" || str == "ذكر") {
                        ShortName = Extract_SubPart_From_Rawy_Name(RawyFields[3]);
                        NoTadlees.Add(ShortName);
                        NoTadl = NoTadl + ShortName + "،";
                    } else {
                        ShortName = Extract_SubPart_From_Rawy_Name(RawyFields[3]);
                        Tadl = Tadl + ShortName + "،";
                        HasTadlees.Add(ShortName);
                    }
                }
            }
            if (NoTadlees.Count > 0) {
                if (TadleeseCmt.Trim().Length > 0)
                    TadleeseCmt += " ، و";
                NoTadl = NoTadl.Trim(new char[] { '،' });
                NoTadl = NoTadl.Replace("،", " و");
                // مسلم for book '158', and البخاري for any other CurrentBNo.
                string Mosanef = CurrentBNo == "158" ? "مسلم" : "البخاري";
                if (NoTadlees.Count == 1)
                    TadleeseCmt = TadleeseCmt + NoTadl + " مدلس ولم يصرح بالسماع من شيخه ولكن " + Mosanef + " انتقى من حديثه ما صح عنه سماعه من شيخه";
                else if (NoTadlees.Count == 2)
                    TadleeseCmt = TadleeseCmt + NoTadl + " مدلسان ولم يصرحا بالسماع من شيخيهما ولكن " + Mosanef + " انتقى من حديثهما ما صح عنهما سماعه من شيخيهما";
                else if (NoTadlees.Count > 2)
                    TadleeseCmt = TadleeseCmt + NoTadl + " مدلسون ولم يصرحوا بالسماع من شيوخهم ولكن " + Mosanef + " انتقى من حديثهم ما صح عنهم سماعه من شيوخهم";
            }
            if (HasTadlees.Count > 0) {
                if (TadleeseCmt.Trim().Length > 0 && HasTadlees.Count > 0)
                    TadleeseCmt += " ، و";
                Tadl = Tadl.Trim(new char[] { '،' });
                Tadl = Tadl.Replace("،", " و");
                if (HasTadlees.Count == 1)
                    TadleeseCmt = TadleeseCmt + Tadl + " مدلس وصرح بالسماع عن شيخه فانتفت شبهة تدليسه في هذا الإسناد";
                else if (HasTadlees.Count == 2)
                    TadleeseCmt = TadleeseCmt + Tadl + " مدلسان وصرحا بالسماع عن شيخيهما فانتفت شبهة تدليسهما في هذا الإسناد";
                else if (HasTadlees.Count > 2)
                    TadleeseCmt = TadleeseCmt + Tadl + " مدلسون وصرحوا بالسماع عن شيوخهم فانتفت شبهة تدليسهم في هذا الإسناد";
            }
            if (TadleeseCmt.Trim().Length > 0)
                if (bUnknown)
                    TadleeseCmt = "لأن في الإسناد " + TadleeseCmt;
                else
                    TadleeseCmt = "وفي الإسناد " + TadleeseCmt;
        }

        /// <summary>
        /// Returns the second tab field of BookNo's line in FILEPATH, or '' when the lookup or the
        /// split throws.
        /// </summary>
        public static string GetMosanef(string BookNo) {
            string MosanefID = "";
            Search s = new Search();
            s.Init(FILEPATH);
            try {
                string s1 = s.Get_Data(BookNo);
                MosanefID = s1.Split('\t')[1];
                if (MosanefID == null) return "";
            } catch {
            }
            return MosanefID;
        }

        /// <summary>
        /// Reads SanadID's line from SanadRowah.txt and returns the comma-separated IDs in its
        /// second tab field. A line without a tab throws.
        /// </summary>
        public static string[] GetRowah(string SanadID) {
            Search sr_sanad_IDs_Files = new Search();
            sr_sanad_IDs_Files.Init(Directory.GetCurrentDirectory() + "\\Files\\Helper Files\\SanadRowah.txt");
            string RowahIDs = sr_sanad_IDs_Files.Get_Data(SanadID);
            string TmpStr = RowahIDs;
            string[] TmpStrArr = TmpStr.Split('\t');
            string RowahIDs1 = TmpStrArr[1];
            string[] RowahIDs2 = (RowahIDs1.Split(','));
            return RowahIDs2;

        }

        /// <summary>
        /// Shortens a full name at its fourth 'بن' or 'بنت', which is dropped together with
        /// everything after it. For example, 'A بن B بن C بن D بن E' gives 'A بن B بن C بن D'.
        /// Names with fewer come back whole, trimmed of outer spaces.
        /// </summary>
        private static string Extract_SubPart_From_Rawy_Name(string Full_Name) {
            string result = "";
            int bnCount = 0;
            string[] FullNameParsed = Full_Name.Split(' ');
            for (int i = 0; i < FullNameParsed.Length; i++) {
                if (FullNameParsed[i] == "بن" || FullNameParsed[i] == "بنت")
                    bnCount++;
                if (bnCount >= 4)
                    break;
                result = result + FullNameParsed[i] + ' ';
            }
            return result.Trim(' ');
        }


        /// <summary>
        /// Intersects the chain lists of the given narrators. The first narrator's comma list seeds
        /// the result. Each later non-null list keeps only those entries of the running result that
        /// it also contains, in the running result's order. A null list is skipped rather than
        /// emptying the result, but the first list must not be null.
        /// </summary>
        public static string[] Get_Asanyeed_Of_Given_Rowah(string[] rowah) {
            int i, j;
            string RowahAsanyeed;
            string rw = "";
            string t;
            string[] previous = null;
            string result1 = "";

            for (i = 0; i < rowah.Length; i++) {
                rw = rowah[i];
                RowahAsanyeed = Rawy.Get_Rawy_Asanyeed(rw);
                if (i == 0) {
                    previous = RowahAsanyeed.Split(',');
                } else if (RowahAsanyeed != null) {
                    // Commas on both sides make whole IDs match, so ',7,' is not found in ',17,'.
                    RowahAsanyeed = ',' + RowahAsanyeed + ',';
                    result1 = "";
                    for (j = 0; j < previous.Length; j++) {
                        t = ',' + previous[j] + ',';
                        if (RowahAsanyeed.IndexOf(t) >= 0)
                            result1 = result1 + previous[j] + ',';
                    }
                    // With '5,7,9' and then '7,9,11' the result is '7,9'. An empty intersection
                    // gives an array holding one empty string.
                    previous = result1.TrimEnd(',').Split(',');
                }
            }
            return previous;
        }

        /// <summary>
        /// Returns the union of the comma lists stored against each chain ID in SanadA7adeeth.txt,
        /// without repeats and in first-seen order, or null for null input. Blank entries are left
        /// out, and IDs for which Get_Data returns null are skipped.
        /// </summary>
        public static ArrayList Get_Sanad_A7adith(string[] Asanyeed) {
            if (Asanyeed != null) {
                Search asanyeeds_A7adith_Search = new Search();
                asanyeeds_A7adith_Search.Init(Directory.GetCurrentDirectory() + "\\Files\\Helper Files\\SanadA7adeeth.txt");
                ArrayList finalResult = new ArrayList();

                int AsanyeedCount = Asanyeed.Length;
                int i, j, k;
                string result = "";
                string[] A7adith;
                for (i = 0; i < AsanyeedCount; i++) {
                    result = asanyeeds_A7adith_Search.Get_Data(Asanyeed[i]);
                    // The second tab field holds the comma list, so a returned line without a tab
                    // throws.
                    if (result != null) {
                        A7adith = result.Split('\t')[1].Split(',');
                        k = A7adith.Length;
                        for (j = 0; j < k; j++)
                            if (A7adith[j].Trim() != "")
                                if (!finalResult.Contains(A7adith[j]))
                                    finalResult.Add(A7adith[j]);
                    }
                }
                return finalResult;
            } else
                return null;
        }

        /// <summary>
        /// Swaps each character through table. The character's UTF-16 code as a decimal string,
        /// like '65' for 'A', is looked up among the keys, and the matching value is parsed back
        /// into a character. Characters with no key pass through. Keys and Values of a Hashtable
        /// enumerate in the same order, so index p lines up in both copies.
        /// </summary>
        private static string EncryptData(string Data) {
            char[] chrsorg = Data.ToCharArray();
            System.Text.StringBuilder stb1 = new System.Text.StringBuilder();
            for (int j = 0; j < chrsorg.Length; j++) {
                int temp2 = chrsorg[j];
                string temp3 = temp2.ToString();
                string[] temp1 = new string[table.Keys.Count];
                table.Keys.CopyTo(temp1, 0);

                string[] temp4 = new string[table.Values.Count];
                table.Values.CopyTo(temp4, 0);

                int p = Array.IndexOf(temp1, temp3);
                char k = '@';
                if (p == -1)
                    k = chrsorg[j];
                else
                    k = (char)int.Parse(temp4[p]);
                stb1.Append(k);
            }
            return stb1.ToString();
        }

        /// <summary>
        /// Reverse of EncryptData through table2, whose keys are table's values. It restores the
        /// original characters because the constructor's Add calls keep both columns unique.
        /// </summary>
        private static string DecryptData(string Data) {
            char[] chrsorg = Data.ToCharArray();
            System.Text.StringBuilder stb1 = new System.Text.StringBuilder();
            for (int j = 0; j < chrsorg.Length; j++) {
                int temp2 = chrsorg[j];
                string temp3 = temp2.ToString();
                string[] temp1 = new string[table2.Keys.Count];
                table2.Keys.CopyTo(temp1, 0);

                string[] temp4 = new string[table2.Values.Count];
                table2.Values.CopyTo(temp4, 0);

                int p = Array.IndexOf(temp1, temp3);
                char k = '@';
                if (p == -1)
                    k = chrsorg[j];
                else
                    k = (char)int.Parse(temp4[p]);
                stb1.Append(k);
            }
            return stb1.ToString();
        }

        /// <summary>
        /// Replaces each digit by another digit through a fixed one-to-one map, leaves other
        /// characters unchanged and trims the result. DecryptNumbers applies the reverse map: '12'
        /// becomes '93' here, and '93' becomes '12' there.
        /// </summary>
        private static string EncryptNumbers(string Data) {
            char[] chrsorg = Data.ToCharArray();
            System.Text.StringBuilder stb1 = new System.Text.StringBuilder();
            for (int j = 0; j < chrsorg.Length; j++) {
                string temp3 = chrsorg[j].ToString();
                char k = '@';
                if (temp3 == "1")
                    k = '9';
                else if (temp3 == "2")
                    k = '3';
                else if (temp3 == "3")
                    k = '7';
                else if (temp3 == "4")
                    k = '1';
                else if (temp3 == "5")
                    k = '8';
                else if (temp3 == "6")
                    k = '4';
                else if (temp3 == "7")
                    k = '2';
                else if (temp3 == "8")
                    k = '0';
                else if (temp3 == "9")
                    k = '6';
                else if (temp3 == "0")
                    k = '5';
                else
                    k = temp3.ToCharArray()[0];
                stb1.Append(k);
            }
            return stb1.ToString().Trim();
        }

        /// <summary>
        /// Inverse of EncryptNumbers, digit for digit, so applying both in either order returns the
        /// original digits.
        /// </summary>
        private static string DecryptNumbers(string Data) {
            char[] chrsorg = Data.ToCharArray();
            System.Text.StringBuilder stb1 = new System.Text.StringBuilder();
            for (int j = 0; j < chrsorg.Length; j++) {
                string temp3 = chrsorg[j].ToString();
                char k = '@';
                if (temp3 == "9")
                    k = '1';
                else if (temp3 == "3")
                    k = '2';
                else if (temp3 == "7")
                    k = '3';
                else if (temp3 == "1")
                    k = '4';
                else if (temp3 == "8")
                    k = '5';
                else if (temp3 == "4")
                    k = '6';
                else if (temp3 == "2")
                    k = '7';
                else if (temp3 == "0")
                    k = '8';
                else if (temp3 == "6")
                    k = '9';
                else if (temp3 == "5")
                    k = '0';
                else
                    k = temp3.ToCharArray()[0];
                stb1.Append(k);
            }
            return stb1.ToString().Trim();
        }

        /// <summary>
        /// Searches a file of fixed-width lines, sorted by their first field in ordinal order, for
        /// a line whose first field equals Searched_Token. Returns its line number, or -1. Each
        /// round reads the line one third into the range. If the token sorts at or before it, the
        /// range becomes the first third. Otherwise the line two thirds in chooses between the
        /// middle and last thirds.
        /// </summary>
        private static int Ternary_Search(int Start, int End, string Searched_Token, string FilePath, int Line_Width) {
            string Token = "";
            int One_Third = 0;
            int Fsearch = 0, Esearch = 0;
            while (Start < End) {
                One_Third = (End - Start) / 3;
                Fsearch = Start + One_Third;
                Token = Get_Position(Fsearch, FilePath, Line_Width).Trim();
                if (string.CompareOrdinal(Searched_Token, Token) <= 0)
                    End = Fsearch;
                else {
                    Esearch = Fsearch + One_Third;
                    Token = Get_Position(Esearch, FilePath, Line_Width).Trim();
                    if (string.CompareOrdinal(Searched_Token, Token) <= 0) {
                        Start = Fsearch + 1;
                        End = Esearch;
                    } else
                        Start = Esearch + 1;
                }
            }
            // When the range has narrowed to one line, that line is read for the final comparison.
            if (Start == End)
                Token = Get_Position(Start, FilePath, Line_Width).Trim();
            if (Token == Searched_Token)
                return Start;
            return -1;
        }

        /// <summary>
        /// Reads the line that starts at byte position * Line_Width and returns its first tab
        /// field. Any read error gives ''. Lines are addressed by number, so every line, break
        /// included, must be exactly Line_Width bytes.
        /// </summary>
        private static string Get_Position(int position, string FilePath, int Line_Width) {
            StreamReader sr3 = new StreamReader(FilePath, System.Text.Encoding.Default);
            try {
                sr3.BaseStream.Position = position * Line_Width;
                string Line = sr3.ReadLine();
                string[] strsa;
                strsa = Line.Split('\t');
                sr3.Close();
                return strsa[0];
            } catch { } finally {
                sr3.Close();
            }
            return "";

        }

        private static string CompareStringTernary(string str, string FilePath) {
            int LineWidth = 0;
            int result = -1;
            StreamReader sr1 = new StreamReader(FilePath, System.Text.Encoding.Default);
            try {
                string line = sr1.ReadLine().Trim();
                string[] s = line.Split('\t');
                int QtyInFile = int.Parse(s[0].Trim());
                LineWidth = int.Parse(s[1].Trim());
                sr1.Close();
                result = Ternary_Search(1, QtyInFile, str.Trim(), FilePath, LineWidth);
                if (result >= 0) {
                    FileStream fs = new FileStream(FilePath, FileMode.Open);
                    try {
                        StreamReader sr2 = new StreamReader(fs, System.Text.Encoding.Default);
                        fs.Position = result * LineWidth;
                        string value = sr2.ReadLine().Trim();
                        string[] strss;
                        strss = value.Split('\t');
                        fs.Close();
                        sr2.Close();
                        return strss[1];
                    } catch { } finally {
                        fs.Close();
                    }
                }
            } catch { } finally {
                sr1.Close();
            }
            return "";
        }

        /// <summary>
        /// The index value's first character is the starting bit offset inside the first byte, and
        /// the rest is the byte offset into Indexpath2. Both go to Decompress4.
        /// </summary>
        private string GetWordIndices(string WordToSearch, string Indexpath1, string Indexpath2) {
            string FilePath1 = Indexpath1;
            string res = CompareStringTernary(WordToSearch, FilePath1);
            if (res == "") return "";
            string res1, res2;
            res1 = res.Substring(0, 1);
            res2 = res.Substring(1);
            return Decompress4(Indexpath2, res1, res2);
        }

        /// <summary>
        /// Decodes comma-separated digits from a bit-packed file, starting OffSet bytes in and
        /// skipping OffsetInTheByte bits of the first byte. Each byte becomes eight '0'/'1'
        /// characters for DecompressOnLine2, which emits one character per complete code. Decoding
        /// stops at the end code or at the end of the file, then drains leftover bits. Any error
        /// returns ''.
        /// </summary>
        public string Decompress4(string FileToSearch, string OffsetInTheByte, string OffSet) {
            LengthToRead = 0;
            ReadLength = true;
            BuildedCode = "";
            StillNotGettingFirstLength = true;
            ByteBufferBu = new System.Text.StringBuilder();
            BinaryReader BinReader = new BinaryReader(new FileStream(FileToSearch, FileMode.Open), System.Text.Encoding.Default);
            string ReadByte = "";
            try {
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                int counter = 0;
                byte theByte;
                string ret;
                BinReader.BaseStream.Position = long.Parse(OffSet);
                while (BinReader.PeekChar() != -1) {
                    theByte = BinReader.ReadByte();
                    ReadByte = ConvertToBinary(theByte);
                    // The bit offset applies only until the first selector bit has been read.
                    // After that, each byte is read from its first bit.
                    if (StillNotGettingFirstLength)
                        ret = DecompressOnLine2(ReadByte, OffsetInTheByte);
                    else
                        ret = DecompressOnLine2(ReadByte, "0");
                    if (ret == "End") {
                        BinReader.Close();
                        return sb.ToString();
                    } else if (ret != "")
                        sb.Append(ret);
                    counter++;
                }
                // Drains bits left after the last byte: three bits starting with '0', or more than
                // three bits, can still hold a code.
                while ((ByteBufferBu.Length == 3 && ByteBufferBu.ToString(0, 1) == "0") || ByteBufferBu.Length > 3) {
                    ret = DecompressOnLine2("", "0");
                    if (ret == "End") return sb.ToString();
                    sb.Append(ret);
                }
                BinReader.Close();
                return sb.ToString();
            } catch {
            } finally {
                BinReader.Close();
            }
            return "";
        }

        /// <summary>
        /// Reads a prefix code from the buffered bits. A selector bit says how many more bits
        /// follow: '0' means 2 and '1' means 3. Then 000, 001 and 011 give '0', '1' and ',', 010
        /// ends the stream, and the eight four-bit codes starting with 1 give the remaining digits.
        /// Returns '' while a code is incomplete.
        /// </summary>
        private string DecompressOnLine2(string ByteCode, string OffsetInTheByte) {
            ByteBufferBu.Append(ByteCode);
            if (ReadLength) {
                try {
                    // Too few bits to reach the offset: wait for the next byte, with the offset
                    // still applied on the next call.
                    BuildedCode = ByteBufferBu.ToString(int.Parse(OffsetInTheByte), 1);
                } catch {
                    StillNotGettingFirstLength = true;
                    return "";
                }
                if (BuildedCode == "0") LengthToRead = 2;
                else if (BuildedCode == "1") LengthToRead = 3;
                ReadLength = false;
                StillNotGettingFirstLength = false;
                // remove the first bit
                try {
                    // Drops the skipped bits together with the selector bit.
                    ByteBufferBu.Remove(0, int.Parse(OffsetInTheByte) + 1);
                } catch {
                    ByteBufferBu = new System.Text.StringBuilder();
                }
            }
            int LengthOfByteBuffer = ByteBufferBu.Length;
            // The selector is kept in BuildedCode, so a complete code is 3 or 4 characters long.
            if (LengthOfByteBuffer >= LengthToRead) {
                ReadLength = true;
                BuildedCode = BuildedCode + ByteBufferBu.ToString(0, LengthToRead);
                if (LengthToRead == LengthOfByteBuffer)
                    ByteBufferBu = new System.Text.StringBuilder();
                else
                    ByteBufferBu.Remove(0, LengthToRead);

                // For example, selector '1' followed by bits '001' builds '1001', which gives '2'.
                if (BuildedCode == "000") {
                    return "0";
                } else if (BuildedCode == "001") {
                    return "1";
                } else if (BuildedCode == "011") {
                    return ",";
                } else if (BuildedCode == "1000") {
                    return "7";
                } else if (BuildedCode == "1001") {
                    return "2";
                } else if (BuildedCode == "1010") {
                    return "9";
                } else if (BuildedCode == "1011") {
                    return "8";
                } else if (BuildedCode == "1100") {
                    return "6";
                } else if (BuildedCode == "1101") {
                    return "3";
                } else if (BuildedCode == "1110") {
                    return "4";
                } else if (BuildedCode == "1111") {
                    return "5";
                } else if (BuildedCode == "010") {
                    return "End";
                }
            }
            return "";
        }

        /// <summary>
        /// Writes a byte as eight '0'/'1' characters, most significant bit first. For example, 5
        /// gives '00000101' and 128 gives '10000000'. The early returns happen only once the
        /// remaining value reaches zero.
        /// </summary>
        private string ConvertToBinary(byte N) {
            int div = N;
            string Binary = "00000000";
            char[] Bits = Binary.ToCharArray(0, Binary.Length);
            if (div >= 128) {
                Bits[0] = '1';
                div -= 128;
                if (div == 0) {
                    Binary = new string(Bits);
                    return Binary;
                }
            }
            if (div >= 64) {
                Bits[1] = '1';
                div -= 64;
                if (div == 0) {
                    Binary = new string(Bits);
                    return Binary;
                }
            }
            if (div >= 32) {
                Bits[2] = '1';
                div -= 32;
                if (div == 0) {
                    Binary = new string(Bits);
                    return Binary;
                }
            }
            if (div >= 16) {
                Bits[3] = '1';
                div -= 16;
                if (div == 0) {
                    Binary = new string(Bits);
                    return Binary;
                }
            }
            if (div >= 8) {
                Bits[4] = '1';
                div -= 8;
                if (div == 0) {
                    Binary = new string(Bits);
                    return Binary;
                }
            }
            if (div >= 4) {
                Bits[5] = '1';
                div -= 4;
                if (div == 0) {
                    Binary = new string(Bits);
                    return Binary;
                }
            }
            if (div >= 2) {
                Bits[6] = '1';
                div -= 2;
                if (div == 0) {
                    Binary = new string(Bits);
                    return Binary;
                }
            }
            if (div >= 1) {
                Bits[7] = '1';
                div--;
                if (div == 0) {
                    Binary = new string(Bits);
                    return Binary;
                }
            }
            Binary = new string(Bits);
            return Binary;
        }

        /// <summary>
        /// Returns the comma-joined integers for a word, or 'NoResult'. With Substring false, the
        /// exact index line gives 'offset,count'. With Substring true, every key containing the
        /// word contributes its own 'offset,count', and the lists are joined. An empty substring
        /// result also gives 'NoResult', because ToString with length -1 throws.
        /// </summary>
        private static string GetIdecies(string OurWord, string indexFilePath, string CompressedFilePath, bool Substring) {
            int Count;
            if (!Substring) {
                string IndexValue = CompareStringTernary(OurWord, indexFilePath);
                if (IndexValue == "") return "NoResult";
                // For example, '1024,3' gives Offset '1024' and Count 3.
                Count = Convert.ToInt32(IndexValue.Substring(IndexValue.IndexOf(",") + 1), 10);
                string Offset = IndexValue.Substring(0, IndexValue.IndexOf(","));
                return GetWordAhaditInBook(CompressedFilePath, Offset, Count);
            } else {
                System.Text.StringBuilder strb = new System.Text.StringBuilder();
                StringCollection sss = CompareAPartOfStringOrdinary(indexFilePath, OurWord);
                for (int i = 0; i < sss.Count; i++) {
                    string IndexValue = sss[i];
                    Count = Convert.ToInt32(IndexValue.Substring(IndexValue.IndexOf(",") + 1), 10);
                    string Offset = IndexValue.Substring(0, IndexValue.IndexOf(","));
                    strb.Append(GetWordAhaditInBook(CompressedFilePath, Offset, Count) + ",");
                }
                try {
                    return strb.ToString(0, strb.Length - 1);
                } catch {
                    return "NoResult";
                }
            }
        }

        /// <summary>
        /// Scans the index in blocks and returns the value part of every line whose key contains
        /// Pattern. After the header, each block is BlockSize / LineWidth lines. Each block's
        /// characters are turned back into bytes and read again as lines. Any failure, such as a
        /// character above 255 in Convert.ToByte, clears the collection and returns it empty.
        /// </summary>
        private static StringCollection CompareAPartOfStringOrdinary(string FilePath, string Pattern) {
            int BlockSize = 8192 * 960;
            StringCollection SC = new StringCollection();
            int LineWidth = 0;
            StreamReader sr1 = new StreamReader(FilePath, System.Text.Encoding.Default);
            string line = sr1.ReadLine();
            string[] s = line.Split('\t');
            LineWidth = int.Parse(s[1]);
            // With a line width of 64, that is 7,864,320 / 64 = 122,880 lines per block.
            int Number_OfLines_ToRead = BlockSize / LineWidth;
            int i = 0;
            string value = "";
            int i2 = 0, counter = 0;
            while (sr1.Peek() != -1) {
                try {
                    char[] values = new char[LineWidth * Number_OfLines_ToRead];
                    i2 = sr1.ReadBlock(values, 0, LineWidth * Number_OfLines_ToRead);
                    byte[] bytes = new byte[i2];
                    for (int j = 0; j < i2; j++)
                        bytes[j] = Convert.ToByte(values[j]);
                    System.IO.MemoryStream stream = new System.IO.MemoryStream(bytes);
                    StreamReader srr = new StreamReader(stream, System.Text.Encoding.Default);
                    string Token = "";
                    string Match = "";
                    while (srr.Peek() != -1) {
                        value = srr.ReadLine();
                        // The key is everything before the first tab, and the stored match is
                        // everything after it, trimmed.
                        Token = value.Substring(0, value.IndexOf("\t"));
                        if (Token.IndexOf(Pattern) != -1) {
                            Match = value.Substring(value.IndexOf("\t") + 1).Trim();
                            SC.Add(Match);
                            counter++;
                        }
                        i++;
                    }
                    srr.Close();
                } catch {
                    SC.Clear();
                    sr1.Close();
                    return SC;
                }
            }
            sr1.Close();
            return SC;
        }

        /// <summary>
        /// Variant of CompareAPartOfStringOrdinary that splits each line into fields and branches
        /// on whether the third field is blank. A line with fewer than three fields throws, and the
        /// result comes back empty.
        /// </summary>
        private static StringCollection CompareAPartOfStringOrdinaryOLD(string FilePath, string Pattern) {
            int BlockSize = 8192 * 960;
            StringCollection SC = new StringCollection();
            int LineWidth = 0;
            StreamReader sr1 = new StreamReader(FilePath, System.Text.Encoding.Default);
            string line = sr1.ReadLine();
            string[] s = line.Split('\t');
            LineWidth = int.Parse(s[1]);
            int Number_OfLines_ToRead = BlockSize / LineWidth;
            int i = 0;
            string value = "";
            int i2 = 0, counter = 0;
            while (sr1.Peek() != -1) {
                try {
                    char[] values = new char[LineWidth * Number_OfLines_ToRead];
                    i2 = sr1.ReadBlock(values, 0, LineWidth * Number_OfLines_ToRead);
                    byte[] bytes = new byte[i2];
                    for (int j = 0; j < i2; j++)
                        bytes[j] = Convert.ToByte(values[j]);
                    System.IO.MemoryStream stream = new System.IO.MemoryStream(bytes);
                    StreamReader srr = new StreamReader(stream, System.Text.Encoding.Default);
                    string Token = "";
                    string Match = "";
                    string[] extract;
                    while (srr.Peek() != -1) {
                        value = srr.ReadLine();
                        extract = value.Split('\t');
                        if (extract[2].Trim() == "") {
                            if (extract[2].Trim() == Pattern) {
                                Match = value.Substring(value.IndexOf("\t") + 1).Trim();
                                SC.Add(Match);
                                counter++;
                            }
                        } else {
                            Token = value.Substring(0, value.IndexOf("\t"));
                            if (Token.IndexOf(Pattern) != -1) {
                                Match = value.Substring(value.IndexOf("\t") + 1).Trim();
                                SC.Add(Match);
                                counter++;
                            }
                        }
                        i++;
                    }
                    srr.Close();
                } catch {
                    SC.Clear();
                    return SC;
                }
 
            }
            sr1.Close();
            return SC;
        }

        /// <summary>
        /// Reads Count consecutive 32-bit integers starting at byte OffSet and returns them
        /// comma-joined. The buffer is sized at Count * 32 bytes, but only the first 4 * Count
        /// are consumed.
        /// </summary>
        private static string GetWordAhaditInBook(string CompressedFilePath, string OffSet, int Count) {
            BinaryReader pBinReader = new BinaryReader(new FileStream(CompressedFilePath,
                FileMode.Open), System.Text.Encoding.Default);
            System.Text.StringBuilder mStr = new System.Text.StringBuilder();
            pBinReader.BaseStream.Position = int.Parse(OffSet);
            byte[] Ahadith = pBinReader.ReadBytes(Count * 32);
            System.IO.MemoryStream ms = new System.IO.MemoryStream(Ahadith);
            pBinReader.Close();
            pBinReader = new BinaryReader(ms, System.Text.Encoding.Default);
            for (int i = 0; i < Count; i++)
                mStr.Append(pBinReader.ReadInt32().ToString() + ",");
            // Count of 0 makes Length - 1 negative, and ToString throws.
            return mStr.ToString(0, mStr.Length - 1);
        }

        /// <summary>
        /// Tells whether the chain appears in a record of book BookNo. Field widths come from the
        /// info file. The index gives the numbers of records whose key holds ',chain,'. These are
        /// sorted and read through a 100-record window that is reloaded whenever a number lies past
        /// it. Returns true as soon as a record's key, read as a length-prefixed string, starts
        /// with 'BookNo_'.
        /// </summary>
        private static bool EsnaadInBokahryOrMoslem(string Sanad, string BookNo) {
            Sanad = Sanad.Trim(',');
            BookNo = BookNo.Trim();
            string SanadNew = ',' + Sanad + ",";
            string BookPrefix = BookNo + "_";
            InfoReader = null;
            Tablereader = null;
            MemoTablereader = null;
            int BoundryLower = 1048576;
            string Tablepath = DataBasePath + "Collected2.tbl";
            int RecordWidth = 0;
            Tablereader = new BinaryReader(new FileStream(Tablepath, FileMode.Open), System.Text.Encoding.Default);
            SortedList offsets = new SortedList();
            InfoReader = new StreamReader(DataBasePath + "Collected2.inf", System.Text.Encoding.Default);
            int FieldStart = 0;
            while (InfoReader.Peek() != -1) {
                // Keys are field start offsets, each field followed by one separator byte. For
                // example, widths 5 and 7 give starts 0 and 6.
                offsets.Add(FieldStart, null);
                string FieldWidth = InfoReader.ReadLine();
                offsets[FieldStart] = int.Parse(FieldWidth);
                FieldStart += int.Parse(FieldWidth) + 1;
            }
            // The record width used is the width on the info file's last line plus 2.
            RecordWidth = (int)offsets.GetByIndex(offsets.Count - 1);
            RecordWidth += 2;
            InfoReader.Close();
            int WindowSize = BoundryLower / RecordWidth;
            string RecordKey = "";
            string indexFilePath = DataBasePath + "Collected2 2.txt_C.ofk";
            string CompressedFilePath = DataBasePath + "Collected2 2.txt_C.ind";
            // SanadNew is wrapped in commas, so a hit needs the whole chain with its IDs matched
            // whole.
            System.Text.StringBuilder Hits = new System.Text.StringBuilder(GetIdecies(SanadNew, CompressedFilePath, indexFilePath, true));
            string[] HitTexts = Hits.ToString().Split(',');
            int[] RecordNos = new int[HitTexts.Length];
            for (int i = 0; i < HitTexts.Length; i++) {
                try {
                    RecordNos[i] = int.Parse(HitTexts[i]);
                } catch {
                    // An empty hit text ends the check with false, after releasing the shared
                    // readers.
                    if (HitTexts[i] == "") {
                        CloseAllDataReaders();
                        return false;
                    }
                }
            }
            // Sorting lets the window only move forward through the table.
            Array.Sort(RecordNos);
            WindowSize = 100;
            int BoundryL = 0;
            int BoundryH = 0;
            Tablereader.BaseStream.Position = RecordNos[0] * RecordWidth;
            BoundryL = RecordNos[0];
            BoundryH = RecordNos[0] + WindowSize - 1;
            byte[] Window = Tablereader.ReadBytes(RecordWidth * WindowSize);
            MemoryStream ms = new MemoryStream(Window);
            MemoTablereader = new BinaryReader(ms, System.Text.Encoding.Default);
            for (int ii = 0; ii < RecordNos.Length; ii++) {
                // A record past the window reloads the window starting at that record. For
                // example, window 50 to 149 and record 170 give a new window 170 to 269.
                while (RecordNos[ii] > BoundryH) {
                    Tablereader.BaseStream.Position = RecordNos[ii] * RecordWidth;
                    BoundryL = RecordNos[ii];
                    BoundryH = RecordNos[ii] + WindowSize - 1;
                    Window = Tablereader.ReadBytes(RecordWidth * WindowSize);
                    ms = new MemoryStream(Window);
                    MemoTablereader = new BinaryReader(ms, System.Text.Encoding.Default);
                }
                // The position inside the window is the distance from its first record times
                // RecordWidth.
                MemoTablereader.BaseStream.Position = (RecordNos[ii] - BoundryL) * RecordWidth;
                // BinaryReader.ReadString reads a length prefix and then that many bytes, so each
                // record must begin with such a prefix.
                RecordKey = MemoTablereader.ReadString();
                if (RecordKey.StartsWith(BookPrefix)) {
                    CloseAllDataReaders();
                    return true;
                }
            }
            Tablereader.Close();
            MemoTablereader.Close();
            CloseAllDataReaders();
            return false;
        }

        /// <summary>
        /// Closes and nulls each shared reader that is set. Later calls find them null and do
        /// nothing more.
        /// </summary>
        private static void CloseAllDataReaders() {
            if (Tablereader != null) {
                Tablereader.Close();
                Tablereader = null;
            }
            if (MemoTablereader != null) {
                MemoTablereader.Close();
                MemoTablereader = null;
            }
            if (InfoReader != null) {
                InfoReader.Close();
                InfoReader = null;
            }
        }

        /// <summary>
        /// Reads a hadith by an ID like '12_345'. The part before '_' is padded to four digits,
        /// '0012', and matched against file paths: the first match in HadithIndexPath gives the
        /// index, and the last match in HadithTextsPath gives the text file. The part after '_' is
        /// looked up in the index for a byte position. The text runs from there up to a '*' and is
        /// returned only if it starts with '$345'.
        /// </summary>
        public static string Get_HadithText(string CurHadithIDForFile) {
            string path = HadithTextsPath;
            string path2 = HadithIndexPath;
            string path3 = "";
            string File2 = CurHadithIDForFile.Split('_')[0];
            File2 = File2.PadLeft(4, '0');
            string[] FilePaths1 = Directory.GetFiles(path2);
            for (int i = 0; i < FilePaths1.Length; i++)
                if (FilePaths1[i].IndexOf(File2) != -1) {
                    path3 = FilePaths1[i];
                    break;
                }
            if (path3 == "") return "";
            string bigFilePath = "";
            // This loop does not break, so when several paths contain the padded number, the last
            // one is used.
            string[] FilePaths2 = Directory.GetFiles(path);
            for (int i = 0; i < FilePaths2.Length; i++)
                if (FilePaths2[i].IndexOf(File2) != -1)
                    bigFilePath = FilePaths2[i];
            if (bigFilePath == "") return "";
            CurHadithIDForFile = CurHadithIDForFile.Split('_')[1];
            string result12;
            result12 = CompareStringTernary(CurHadithIDForFile, path3);
            if (result12 == "") return "";
            string Contents = Access_ByPos(result12.ToString(), bigFilePath).Trim();
            if (!(Contents.StartsWith("$" + CurHadithIDForFile)))
                return "";
            return (Contents);
        }

        /// <summary>
        /// Joins lines from byte position P, without line breaks, until the gathered text contains
        /// '*' or the file ends.
        /// </summary>
        private static string Access_ByPos(string P, string FilePath) {
            StreamReader sr = new StreamReader(FilePath, System.Text.Encoding.Default);
            sr.BaseStream.Position = int.Parse(P);
            string contents = "";
            while (sr.Peek() != -1) {
                contents = contents + sr.ReadLine();
                if (contents.IndexOf("*") != -1) {
                    break;
                }
            }
            sr.Close();
            return contents;
        }

        /// <summary>
        /// Returns the largest rank value in the chain, 0 for an empty array, or -1 after logging a
        /// missing record. Unlike MinRotbaInSanad, it neither skips marker IDs nor caps ranks.
        /// </summary>
        public static int GetMinRawyRotbaInSanad(string[] RowahIDs) {
            int max = 0;
            string RawyRecord = "";
            for (int i = 0; i < RowahIDs.Length; i++) {
                RawyRecord = Rawy.Get_Rawy_Record(RowahIDs[i]).Trim();
                if (RawyRecord.Trim() == "") {
                    string ErrorString = HadithID + "\t" + String.Join(",", RowahIDs) + "\t" + RowahIDs[i];
                    WriteErrorInFile(ErrorString);
                    return -1;
                }
                int RawyRotba = GetRawyRotba(RawyRecord.Split('\t'));
                if (RawyRotba > max) max = RawyRotba;
            }
            return max;
        }        

        /// <summary>
        /// Rank of a narrator record: field 11, where 20 and above count as 1 and unparsable
        /// values count as 0.
        /// </summary>
        private static int GetRawyRotba(string[] RawyFields) {
            int RawyRotba;
            try {
                RawyRotba = int.Parse(RawyFields[11].Trim());
                if (RawyRotba >= 20) RawyRotba = 1;
            } catch {
                RawyRotba = 0;
            }
            return RawyRotba;
        }

        /// <summary>
        /// Collects the chain's narrators by rank (capped at 12): their short names, with the
        /// field 12 note after " وهو ", go into RotbaArray and their count into
        /// ArrayNoOfRowahInRotba. It also fills the unknown (rank 0) and concealment statics.
        /// Marker IDs are skipped. Returns the weakest rank, or -1 when a record is missing.
        /// </summary>
        private static int MinRotbaInSanad(string[] RowahIDs, ref string[] RotbaArray, ref int[] ArrayNoOfRowahInRotba) {
            int max = 0;
            string UnknownNames = "";
            UnknownCount = 0;
            bUnkownSahaby = false;
            TadleeseArray.Clear();
            TadleeseRotba.Clear();
            ShiekhElModales.Clear();
            for (int i = 0; i < RowahIDs.Length; i++) {
                string id = RowahIDs[i].Trim();
                // Blank entries and the four marker IDs are not narrators and leave no trace in
                // the arrays.
                if (id == "" || id == "30000" || id == "30001" || id == "30002" || id == "1131") continue;
                string RawyRecord = Rawy.Get_Rawy_Record(id).Trim();
                if (RawyRecord == "") {
                    WriteErrorInFile(HadithID + "\t" + String.Join(",", RowahIDs) + "\t" + id);
                    return -1;
                }
                string[] RawyFields = RawyRecord.Split('\t');
                // Ranks above 12 share slot 12. For example, a record with rank 15 is counted
                // there.
                int RawyRotba = Math.Min(GetRawyRotba(RawyFields), 12);
                string ShortName = Extract_SubPart_From_Rawy_Name(RawyFields[3]);
                string Name = (RawyFields[12].Trim() != "") ? ShortName + " وهو " + RawyFields[12].Trim() : ShortName;
                // Second and later names at a rank are joined with ' ، و'. That '،' is what the
                // grading steps test for.
                RotbaArray[RawyRotba] = (RotbaArray[RawyRotba] == null) ? Name : RotbaArray[RawyRotba] + " ، و" + Name;
                ArrayNoOfRowahInRotba[RawyRotba]++;
                if (RawyRotba == 0) {
                    UnknownCount++;
                    UnknownNames = (UnknownNames == "") ? ShortName : UnknownNames + " و" + ShortName;
                    // A '1' in field 13 marks this unknown narrator as a companion. One such flag
                    // sets bUnkownSahaby for the whole chain.
                    if (RawyFields[13].Trim() == "1") bUnkownSahaby = true;
                }
                // A '1' in field 15 marks a concealer. His ID and rank go into the parallel lists
                // that the Check_Tadleese methods read.
                if (RawyFields[15].Trim() == "1") {
                    TadleeseArray.Add(id);
                    TadleeseRotba.Add(RawyRotba);
                    // Records the following chain entry as the one he narrates from. It may be a
                    // marker ID, and it is '' for the last entry.
                    ShiekhElModales.Add(i + 1 < RowahIDs.Length ? RowahIDs[i + 1].Trim() : "");
                }
                // max starts at 0, so a chain of only rank-0 narrators returns 0.
                if (RawyRotba > max) max = RawyRotba;
            }
            // UnkownRawyCmt is only ever set here, never cleared, so callers clear it before each
            // chain.
            if (UnknownCount > 0) UnkownRawyCmt = "لجهالة " + UnknownNames;
            return max;
        }

        /// <summary>
        /// The same collection for the chains of the two collections.
        /// </summary>
        private static int MinRotbaInSanad_Bokhary_Moslem(string[] RowahIDs, ref string[] RotbaArray, ref int[] ArrayNoOfRowahInRotba) {
            return MinRotbaInSanad(RowahIDs, ref RotbaArray, ref ArrayNoOfRowahInRotba);
        }

        /// <summary>
        /// Appends one line to ErrorInHokm.txt in the working directory captured when the class was
        /// first used, opening and closing the file on every call.
        /// </summary>
        private static void WriteErrorInFile(string Error) {
            StreamWriter sw1 = new StreamWriter(ErrorFilePath, true, System.Text.Encoding.Default);
            sw1.WriteLine(Error);
            sw1.Flush();
            sw1.Close();
        }
    }
}
