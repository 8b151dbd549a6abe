/*
 * Asserts exact results of Hadith's static lookups on the sample data under the working directory,
 * including the null or empty answers for ids the data lacks, such as "146_9" and cluster "9". The
 * Chains helper flattens the nested id lists that GetTakhreegOrShowahd returns into text, so one
 * assertion checks the whole ordering. SearchTests writes its own temporary text files, so its
 * expectations depend only on the strings in each test and on the three mode flags set before
 * Init.
 */
using System.Collections;
using System.Collections.Specialized;
using System.IO;
using System.Text;
using LANNOVIA;
using Xunit;

// Hadith texts and their links on the shipped sample data (the working directory is the build output).
public class HadithTests
{
    /// <summary>
    /// Renders each StringCollection as "(a,b,c)" in list order, so ids L6817,L4,L6,L1 give
    /// "(L6817,L4,L6,L1)". This checks both the order of the chains and the order of ids within
    /// each chain.
    /// </summary>
    static string Chains(ArrayList sanads)
    {
        StringBuilder sb = new StringBuilder();
        foreach (StringCollection sc in sanads)
        {
            string[] ids = new string[sc.Count];
            sc.CopyTo(ids, 0);
            sb.Append("(" + string.Join(",", ids) + ")");
        }
        return sb.ToString();
    }

    [Fact]
    public void GetHadithTextFindsEachRecordOfABook()
    {
        // Record ids are the book and the number joined by an underscore. "146_9" has no record in
        // the sample, so null is expected rather than an exception.
        Assert.Equal("$1 حدثنا /94مالكL4/94 عن /94نافعL6/94 عن /94عمر بن الخطابL1/94 قال /27إنما الأعمال بالنيات/27", Hadith.GetHadithText("146_1"));
        Assert.StartsWith("$3 حدثنا /94أبان بن جعفرL12/94", Hadith.GetHadithText("158_3"));
        Assert.Null(Hadith.GetHadithText("146_9"));
    }

    [Fact]
    public void GetSanadTextIsTheTextBeforeTheMatn()
    {
        Hadith h = new Hadith();
        h.Hadith_Text = Hadith.GetHadithText("146_2");
        // The expected sanad text keeps its trailing space. The plain text set below gives an
        // empty string, not null.
        Assert.Equal("$2 حدثنا /94محمد بن عمرL16/94 عن /94محمد بن عمروL7/94 عن /94عمرL1/94 ", h.GetSanadText());
        Assert.Equal("مثله", Hadith.GetMatn(h.Hadith_Text));
        h.Hadith_Text = "حدثنا مالك";
        Assert.Equal("", h.GetSanadText());
    }

    [Fact]
    public void ChainsCompanionsAndKindOfAHadith()
    {
        Assert.Equal(new[] { "1", "2" }, Hadith.GetSanads("146_1"));
        Assert.Null(Hadith.GetSanads("146_9"));
        Assert.Equal(new[] { "1", "2" }, Hadith.GetSahaby("146_1"));
        string type = "x", sona = "x";
        // Both ref values start as "x", so the assertions prove they are overwritten. For "146_2",
        // sona is set to null.
        Hadith.Get_Hadith_Sona_Type("146_1", ref type, ref sona);
        Assert.Equal("قولية", type);
        Assert.Equal("مرفوع", sona);
        Hadith.Get_Hadith_Sona_Type("146_2", ref type, ref sona);
        Assert.Null(sona);
    }

    [Fact]
    public void ClusterRepetitionsAndTaraf()
    {
        Assert.Equal("1", Hadith.GetHadithCluster("158_2"));
        Assert.Null(Hadith.GetHadithCluster("146_9"));
        // Members of cluster "1" come back in id order across both books.
        Assert.Equal(new[] { "146_1", "146_2", "158_1", "158_2" }, Hadith.GetClusterAhadith("1"));
        Assert.Equal(new[] { "146_3", "158_3" }, Hadith.GetMokarrarat("2"));
        Assert.Null(Hadith.GetClusterAhadith("9"));
        Assert.Equal("الدين النصيحة", Hadith.Get_Hadith_Taraf("146_3"));
    }

    [Fact]
    public void GroupingKeepsTheFirstHadithOfEachCluster()
    {
        // Mixes two clusters with "146_9", which has no cluster. 146_2 and 158_1 share cluster "1"
        // and 146_3 and 158_3 share cluster "2", so only 146_2 and 146_3 should survive.
        string[] ids = { "146_2", "146_3", "158_1", "146_9", "158_3" };
        ArrayList all = new ArrayList();
        foreach (string id in ids)
        {
            Hadith h = new Hadith();
            h.HadithID = id;
            all.Add(h);
        }
        // With false, Hadith_Bab stays null. With true, each kept entry gets Hadith_Bab, and
        // Hadith_Taraf is filled only where one exists, so it is null for 146_2.
        ArrayList plain = Hadith.Get_Hadith_Of_Each_Cluster(all, false);
        Assert.Equal(2, plain.Count);
        Assert.Null(((Hadith)plain[0]).Hadith_Bab);
        ArrayList grouped = Hadith.Get_Hadith_Of_Each_Cluster(all, true);
        Hadith first = (Hadith)grouped[0], second = (Hadith)grouped[1];
        Assert.Equal("146_2", first.HadithID);
        Assert.Equal("2", first.Hadith_Bab);
        Assert.Null(first.Hadith_Taraf);
        Assert.Equal("146_3", second.HadithID);
        Assert.Equal("2", second.Hadith_Bab);
        Assert.Equal("الدين النصيحة", second.Hadith_Taraf);
    }

    [Fact]
    public void TakhreegPutsTheHadithsOwnChainsFirst()
    {
        ArrayList books = new ArrayList();
        // Mode 0 lists the hadith's own chains first. It also appends one book name per chain to
        // the passed list, so books and sanads line up by index.
        ArrayList sanads = Hadith.GetTakhreegOrShowahd("146_1", 0, false, books);
        Assert.Equal("(L6817,L4,L6,L1)(L6817,L5,L17,L2)(L6817,L16,L7,L1)(L7457,L8,L10,L2)(L7457,L4,L6,L1)", Chains(sanads));
        Assert.Equal(new object[] { "صحيح البخاري", "صحيح البخاري", "صحيح البخاري", "صحيح مسلم", "صحيح مسلم" }, books.ToArray());
        // An unknown id gives an empty list, not null, and leaves books untouched, so its count is
        // still 5.
        Assert.Empty(Hadith.GetTakhreegOrShowahd("146_9", 0, false, books));
        Assert.Equal(5, books.Count);
    }

    [Fact]
    public void ShowahdFollowEachChainOfTheSameCompanionWithItsBook()
    {
        ArrayList books = new ArrayList();
        // Mode 1 groups chains by their last id: the L1 chains come first, then the L2 chains,
        // with book order kept inside each group. Mode 2 gives null.
        ArrayList sanads = Hadith.GetTakhreegOrShowahd("146_1", 1, false, books);
        Assert.Equal("(L6817,L4,L6,L1)(L6817,L16,L7,L1)(L7457,L4,L6,L1)(L6817,L5,L17,L2)(L7457,L8,L10,L2)", Chains(sanads));
        Assert.Equal(new object[] { "صحيح البخاري", "صحيح البخاري", "صحيح مسلم", "صحيح البخاري", "صحيح مسلم" }, books.ToArray());
        Assert.Null(Hadith.GetTakhreegOrShowahd("146_1", 2, false, books));
    }

    [Fact]
    public void TakhreegInOnlyTheSameBook()
    {
        ArrayList books = new ArrayList();
        // With the same-book flag set, only the chains that start with book 158's leading id 7457
        // remain.
        ArrayList sanads = Hadith.GetTakhreegOrShowahd("158_1", 0, true, books);
        Assert.Equal("(L7457,L8,L10,L2)(L7457,L4,L6,L1)", Chains(sanads));
        Assert.Equal(new object[] { "صحيح مسلم", "صحيح مسلم" }, books.ToArray());
    }

    [Fact]
    public void GetBookData()
    {
        Assert.Equal(new[] { "158", "صحيح مسلم" }, Hadith.Get_Book_Data("158"));
        // "15" is a prefix of "158" yet gives null, so the book id must match whole.
        Assert.Null(Hadith.Get_Book_Data("15"));
    }

    [Fact]
    public void ReturnBlockCompletesTheLineAndStopsAtTheEnd()
    {
        string path = Path.GetTempFileName();
        File.WriteAllText(path, "حدثنا مالك\nعن نافع", Encoding.Default);
        // The first call expects the four requested characters, then a newline, then the rest of
        // that line.
        Assert.Equal("حدثن\nا مالك", Hadith.Return_Block(0, 4, path));
        // Position 14 is where "نافع" starts when each character counts as one: the first line and
        // its newline take 11, and "عن " takes 3. Asking for 30 runs past the end, so the result
        // stops there.
        Assert.Equal("نافع\n", Hadith.Return_Block(14, 30, path));
    }

    [Fact]
    public void LoadImportantWordsSkipsTheHeader()
    {
        // Loading with 2 gives exactly two words after the header, and the values stay strings
        // with leading zeros, such as "01".
        Hadith.LoadImportantWords(2);
        Assert.Equal(2, Hadith.MostRepeatedWord.Count);
        Assert.Equal("01", Hadith.MostRepeatedWord["حدثنا"]);
    }
}

// Search's index on files it builds itself.
public class SearchTests
{
    /// <summary>
    /// Writes the text to a fresh temp file in Encoding.Default and sets all three mode flags
    /// before Init, so the index is built in the chosen mode.
    /// </summary>
    static Search Open(string text, bool hadeath, bool tahzeeb, bool oneColumn)
    {
        string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".txt");
        File.WriteAllText(path, text, Encoding.Default);
        Search s = new Search();
        s.Hadeath_Search = hadeath;
        s.Tahzeeb = tahzeeb;
        s.One_Column = oneColumn;
        s.Init(path);
        return s;
    }

    [Fact]
    public void EveryKeyIsFoundAtTheStartOfItsOwnLine()
    {
        // The keys are unsorted and vary in length, "10" and "1" share a prefix, and the first
        // line has "5" in its second column. A hit must therefore be the key at the start of a
        // line, not a prefix or a later column.
        Search s = Open("10\t5\tfirst\n5\tsecond\n7\tthird\n21\tx\n1\ty\n", false, false, false);
        Assert.Equal("5\tsecond", s.Get_Data("5"));
        Assert.Equal("1\ty", s.Get_Data("1"));
        foreach (string key in new[] { "10", "7", "21" })
            Assert.StartsWith(key + "\t", s.Get_Data(key));
        Assert.Null(s.Get_Data("3"));
        // Init returns false for a file inside a directory that does not exist.
        Assert.False(new Search().Init(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName(), "x.txt")));
    }

    [Fact]
    public void HadeathTahzeebAndOneColumnModes()
    {
        // In hadith mode the key is the number after "*$", and the returned line drops the leading
        // "*". The first and last numbers in the file are recorded.
        Search h = Open("*$7 حدثنا مالك\n*$8 عن نافع\n", true, false, false);
        Assert.Equal("$8 عن نافع", h.Get_Data("8"));
        Assert.Equal(7, h.First_Hadeath_Number);
        Assert.Equal(8, h.Last_Hadeaht_Number);
        // In Tahzeeb mode the key is read from "@[n]" and the line keeps that marker. In
        // one-column mode the whole line is the key.
        Search t = Open("@[3] مالك بن أنس\n@[4] نافع\n", false, true, false);
        Assert.Equal("@[4] نافع", t.Get_Data("4"));
        Assert.Null(t.Get_Data("5"));
        Assert.Equal(3, t.First_Hadeath_Number);
        Search o = Open("مالك\nنافع\n", false, false, true);
        Assert.Equal("نافع", o.Get_Data("نافع"));
    }
}
