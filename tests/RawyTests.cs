/*
 * Asserts Rawy's static record lookups, id maps and searches against the shipped narrator sample
 * with exact ids and field values, and round-trips the line encryption through temporary files.
 * The attribute below disables parallel runs for every test class in this assembly, not only this
 * one. The Ids helper renders results as comma-joined ids in list order, so each assertion checks
 * both membership and order.
 */
using System.Collections;
using System.IO;
using System.Text;
using LANNOVIA;
using Xunit;

// The library keeps its search state in statics, so no two tests may run at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Narrator records and searches on the shipped narrator sample.
public class RawyTests
{
    static string Ids(ArrayList list)
    {
        string[] ids = new string[list.Count];
        for (int i = 0; i < list.Count; i++)
            ids[i] = list[i] is Rawy ? ((Rawy)list[i]).ID : list[i].ToString();
        return string.Join(",", ids);
    }

    [Fact]
    public void RetrieveByIdFillsTheRecord()
    {
        // The int overload fills every field. The two kinship lists are asserted pairwise, so
        // relation i goes with relative i.
        Rawy r = Rawy.RetrieveByID(1);
        Assert.Equal("عمر بن الخطاب بن نفيل بن عبد العزى", r.Name);
        Assert.Equal("أبو حفص", r.Konia);
        Assert.Equal(1, r.RotbaNo);
        Assert.True(r.Bokhary);
        Assert.Equal("5001", r.Tahzeeb_ID);
        Assert.Equal(new object[] { "ابن", "أخ" }, r.Karaba_Relation.ToArray());
        Assert.Equal(new object[] { "عبد الله بن عمر", "زيد بن الخطاب" }, r.Karaba_Relative.ToArray());
    }

    [Fact]
    public void RetrieveByIdReadsStringOldAndTahzeebIds()
    {
        // "0005" shows that leading zeros are ignored. "50" and 60 are replaced ids that resolve
        // to current records, and RetrieveBy_TahzeebID maps from the other id scheme.
        Assert.Equal("5", Rawy.RetrieveByID("0005").ID);
        Assert.Equal("4", Rawy.RetrieveByID("50").ID);
        Assert.Equal("2", Rawy.RetrieveByID(60).ID);
        Assert.Equal("4", Rawy.RetrieveBy_TahzeebID("5004").ID);
        Assert.Null(Rawy.RetrieveBy_TahzeebID("5999"));
        // The overloads fail differently: a non-numeric string or an unknown Tahzeeb id gives
        // null, while an unknown int gives a record whose ID is null.
        Assert.Null(Rawy.RetrieveByID("abc"));
        Assert.Null(Rawy.RetrieveByID(999).ID);
    }

    [Fact]
    public void IdMappings()
    {
        Assert.Equal("5004", Rawy.Get_Tahzeeb_ID("4"));
        Assert.Equal("104", Rawy.Get_New_ID("4"));
        Assert.Equal("4", Rawy.Get_Rawy_ID("104"));
        // GetNumberInReplacedIDs gives the current id for a replaced one and an empty string for
        // an id that is already current, such as "4".
        Assert.Equal("4", Rawy.GetNumberInReplacedIDs("50"));
        Assert.Equal("", Rawy.GetNumberInReplacedIDs("4"));
    }

    [Fact]
    public void RawRecordAndShortName()
    {
        // The raw record is the tab-separated line that starts with the current id, reached here
        // through the replaced id "50". An unknown id gives an empty string.
        Assert.StartsWith("4\tذكر\tمالك بن أنس بن مالك بن أبي عامر\tمالك بن أنس\t", Rawy.Get_Rawy_Record("50"));
        Assert.Equal("", Rawy.Get_Rawy_Record("999"));
        Assert.Equal("أنس بن مالك", Rawy.Get_Sahaby_Data("2"));
        // Id 1131 is the same id SanadTests grades as an unnamed narrator.
        Assert.Equal("اسم مبهم", Rawy.Get_Sahaby_Data("1131"));
    }

    [Fact]
    public void IsSahabyReadsTheTabaka()
    {
        Assert.True(Rawy.IsSahaby("3"));
        Assert.False(Rawy.IsSahaby("4"));
        // A non-numeric id gives false instead of throwing.
        Assert.False(Rawy.IsSahaby("abc"));
    }

    [Fact]
    public void TeachersStudentsHadithsAndChains()
    {
        // The teacher and student lists mirror each other, since 6 is 4's teacher and 4 is 6's
        // student. Chain ids come back as one comma-joined string, and an unknown id gives null.
        Assert.Equal(new[] { "6" }, Rawy.GetShiokh("4"));
        Assert.Equal(new[] { "4" }, Rawy.GetTalameez("6"));
        Assert.Equal(new[] { "146_1", "158_2" }, Rawy.GetRawyAHadith("4"));
        Assert.Equal("1,5", Rawy.Get_Rawy_Asanyeed("4"));
        Assert.Null(Rawy.GetShiokh("999"));
    }

    [Fact]
    public void JarhAndTadilThroughTheEncryptedLookup()
    {
        Assert.Equal(new object[] { "إمام دار الهجرة", "رأس المتقنين" }, Rawy.Gar7_And_3adalah("4").ToArray());
        // Narrator 2 has no entries and gets an empty list, not null.
        Assert.Empty(Rawy.Gar7_And_3adalah("2"));
    }

    [Fact]
    public void AnalyzingSplitsADescriptionIntoFields()
    {
        // Three inputs cover three cases: a leading "هو" before the name, labeled parts separated
        // by the Arabic comma, and a name whose last word is taken as the Nasab while the labeled
        // part fills Wasf.
        Assert.Equal("عمر بن الخطاب", Rawy.Analyzing("هو عمر بن الخطاب").Name);
        Rawy r = Rawy.Analyzing("اسمه عمر، كنيته ابو حفص");
        Assert.Equal("عمر", r.Name);
        Assert.Equal("ابو حفص", r.Konia);
        r = Rawy.Analyzing("مالك بن أنس الأصبحي، وصفه فقيه");
        Assert.Equal("مالك بن أنس", r.Name);
        Assert.Equal("الأصبحي", r.Nasab);
        Assert.Equal("فقيه", r.Wasf);
    }

    [Fact]
    public void AnalyzerSearchesADescription()
    {
        Assert.Equal("17", Ids(Rawy.Analyzer("قتادة بن دعامة السدوسي")));
    }

    [Fact]
    public void SearchIntersectsSeveralFields()
    {
        Rawy q = new Rawy();
        q.Konia = "أبو عبد الله";
        q.BaladWafa = "المدينة";
        q.RotbaNo = 2;
        // Every filled field must match, so the result is the intersection of the per-field hits,
        // returned in ascending id order.
        Assert.Equal("4,6", Ids(Rawy.Search(q)));
        q = new Rawy();
        q.Nasab = "الأصبحي";
        q.Mazhab = "مالكي";
        q.Tabaka = "7";
        q.BaladEkama = "المدينة";
        q.Wasf = "فقيه";
        Assert.Equal("4", Ids(Rawy.Search(q)));
        q = new Rawy();
        q.Name = "عمر";
        q.Lakab = "الفاروق";
        Assert.Equal("1", Ids(Rawy.Search(q)));
        q = new Rawy();
        q.Mawaally = "مولى ابن عمر";
        Assert.Equal("6", Ids(Rawy.Search(q)));
    }

    [Fact]
    public void SearchByDeathYearOrRange()
    {
        Rawy q = new Rawy();
        q.YearOfDeath = "117";
        // A single year matches those who died in it. The range "201-300" gives four narrators,
        // and a range with no deaths gives an empty list.
        Assert.Equal("6,17", Ids(Rawy.Search(q)));
        q.YearOfDeath = "201-300";
        Assert.Equal("13,16,6817,7457", Ids(Rawy.Search(q)));
        q.YearOfDeath = "150-160";
        Assert.Empty(Rawy.Search(q));
    }

    [Fact]
    public void NameSearchGivesEachNarratorOnce()
    {
        Rawy q = new Rawy();
        // A long name that matches narrator 1 on several keys still yields that narrator only
        // once.
        q.Name = "عمر بن الخطاب بن نفيل";
        Assert.Equal("1", Ids(Rawy.Search(q)));
    }

    [Fact]
    public void SearchFallsBackToAUniqueName()
    {
        Rawy q = new Rawy();
        // Malik's Tabaka is "7" in the test above, so name and Tabaka "1" do not intersect. Search
        // then falls back to the name alone, which works for "مالك" with one match and fails for
        // "محمد".
        q.Name = "مالك";
        q.Tabaka = "1";
        Assert.Equal("4", Ids(Rawy.Search(q)));
        q.Name = "محمد";
        Assert.Empty(Rawy.Search(q));
    }

    [Fact]
    public void SearchNewRejectsANameOnlyFallbackWithSeveralHits()
    {
        Rawy q = new Rawy();
        // Search_New refuses that fallback when the name alone has several hits, and Scientest's
        // Search_New does the same.
        q.Name = "محمد";
        q.YearOfDeath = "179";
        Assert.Empty(Rawy.Search_New(q));
        Scientest s = new Scientest();
        s.Name = "محمد بن أحمد";
        s.RotbaNo = 3;
        Assert.Empty(Scientest.Search_New(s));
    }

    [Fact]
    public void ARepeatedTokenIsSearchedInEachOfItsFields()
    {
        Rawy q = new Rawy();
        // The name repeats the Konia and Lakab values, separated by " ، ". Both searches still
        // find the narrator, because each token is searched in the field it came from.
        q.Name = "الفاروق ، أبو حفص";
        q.Konia = "أبو حفص";
        q.Lakab = "الفاروق";
        Assert.Equal("1", Ids(Rawy.Search(q)));
        Assert.Equal("1", Ids(Rawy.Search_New(q)));
        q = new Rawy();
        q.Name = "أبو عبد الله ، الأصبحي";
        q.Konia = "أبو عبد الله";
        q.Nasab = "الأصبحي";
        Assert.Equal("4", Ids(Rawy.Search(q)));
        Assert.Equal("4", Ids(Rawy.Search_New(q)));
    }

    [Fact]
    public void SearchNewAlsoReadsAgeAndKinship()
    {
        Rawy q = new Rawy();
        // Search_New also matches on Age and on a Karaba phrase. The broad Mawaally word "مولى",
        // intersected with the Konia, leaves five narrators.
        q.Age = "63";
        Assert.Equal("1", Ids(Rawy.Search_New(q)));
        q = new Rawy();
        q.Karaba = "والد عبد الله بن عمر";
        Assert.Equal("1", Ids(Rawy.Search_New(q)));
        q = new Rawy();
        q.Konia = "أبو عبد الله";
        q.Mawaally = "مولى";
        Assert.Equal("4,6,7,13,6817", Ids(Rawy.Search_New(q)));
    }

    [Fact]
    public void SearchMarweyaatInEachState()
    {
        // The second argument selects the mode. Results keep the method's own order rather than id
        // order, and in mode 3, 537 yields two narrators while 538 yields none.
        Assert.Equal("4,5,2,7457,6817", Ids(Rawy.SearchMarweyaat(1000, 1)));
        Assert.Equal("3,15,14,12,13", Ids(Rawy.SearchMarweyaat(30, 2)));
        Assert.Equal("1,6", Ids(Rawy.SearchMarweyaat(537, 3)));
        Assert.Empty(Rawy.SearchMarweyaat(538, 3));
    }

    [Fact]
    public void EncryptedLinesAreReadBackAtTheirPositions()
    {
        string plain = Path.GetTempFileName(), enc = Path.GetTempFileName(), pos = Path.GetTempFileName();
        File.WriteAllText(plain, "7\tمالك\n8\tنافع بن عبد الله\n9\tعمر\n", Encoding.Default);
        // Encryption returns "Done!" and writes a position file whose lines pair each source id
        // with an offset. The third line's offset must decrypt back to the third plain line.
        Assert.Equal("Done!", Rawy.read_file_line_by_line_then_encrypt(plain, enc, pos));
        string[] last = File.ReadAllLines(pos)[2].Split('\t');
        Assert.Equal("9", last[0]);
        Assert.Equal("9\tعمر", Rawy.Decrypt_At_Postion(enc, int.Parse(last[1])));
    }
}
