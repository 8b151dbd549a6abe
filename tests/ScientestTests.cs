/*
 * Runs Scientest through the same checks as the narrator tests, on scholar ids in the 9000s, so
 * each lookup, id map, search and encryption round-trip can be compared with its Rawy counterpart.
 * The three text normalisers are static and read no data files.
 */
using System.Collections;
using System.IO;
using System.Text;
using LANNOVIA;
using Xunit;

// Scholar records and searches on the shipped scholar sample.
public class ScientestTests
{
    static string Ids(ArrayList list)
    {
        string[] ids = new string[list.Count];
        for (int i = 0; i < list.Count; i++)
            ids[i] = list[i] is Scientest ? ((Scientest)list[i]).ID : list[i].ToString();
        return string.Join(",", ids);
    }

    [Fact]
    public void RetrieveByIdReadsTheScholarsOwnRecords()
    {
        Scientest s = Scientest.RetrieveByID(9001);
        Assert.Equal("أحمد بن علي بن محمد بن حجر", s.Name);
        Assert.Equal("852", s.YearOfDeath);
        Assert.Equal("5901", s.Tahzeeb_ID);
        Assert.Equal(new object[] { "علي بن محمد بن حجر" }, s.Karaba_Relative.ToArray());
        // Leading zeros and the replaced id 9050 both resolve to 9002. An unknown int id gives a
        // record with a null ID rather than null.
        Assert.Equal("9002", Scientest.RetrieveByID("09002").ID);
        Assert.Equal("9002", Scientest.RetrieveByID("9050").ID);
        Assert.Equal("9001", Scientest.RetrieveBy_TahzeebID("5901").ID);
        Assert.Null(Scientest.RetrieveByID(9999).ID);
        Assert.False(Scientest.IsSahaby("9004"));
        Assert.False(Scientest.IsSahaby("abc"));
    }

    [Fact]
    public void IdMappings()
    {
        Assert.Equal("5901", Scientest.Get_Tahzeeb_ID("9001"));
        // Here the new id is "1" prefixed to the old one, 9001 to 19001, unlike Rawy's 4 to 104.
        Assert.Equal("19001", Scientest.Get_New_ID("9001"));
        Assert.Equal("9001", Scientest.Get_Rawy_ID("19001"));
        Assert.Equal("9002", Scientest.GetNumberInReplacedIDs("9050"));
    }

    [Fact]
    public void RawRecordFollowsAReplacedIdAndShortName()
    {
        Assert.StartsWith("9002\tذكر\tمحمد بن أحمد بن عثمان الذهبي\tالذهبي\t", Scientest.Get_Rawy_Record("9050"));
        Assert.Equal("", Scientest.Get_Rawy_Record("9999"));
        Assert.Equal("ابن كثير", Scientest.Get_Sahaby_Data("9003"));
        // In this example the final "بن حجر" is dropped from the five-part name.
        Assert.Equal("أحمد بن علي بن محمد", Scientest.Extract_SubPart_From_Rawy_Name("أحمد بن علي بن محمد بن حجر"));
    }

    [Fact]
    public void TeachersStudentsHadithsChainsAndJarh()
    {
        Assert.Equal(new[] { "9002" }, Scientest.GetShiokh("9003"));
        Assert.Equal(new[] { "9003" }, Scientest.GetTalameez("9002"));
        Assert.Equal(new[] { "146_1" }, Scientest.GetRawyAHadith("9004"));
        Assert.Equal("1", Scientest.Get_Rawy_Asanyeed("9004"));
        Assert.Equal(new object[] { "حافظ", "مؤرخ الإسلام" }, Scientest.Gar7_And_3adalah("9002").ToArray());
    }

    [Fact]
    public void SearchByNameGivesEachScholarOnce()
    {
        Scientest q = new Scientest();
        q.Name = "محمد بن أحمد";
        // Both searches return the same two scholars once each, with 9005 before 9002.
        Assert.Equal("9005,9002", Ids(Scientest.Search(q)));
        Assert.Equal("9005,9002", Ids(Scientest.Search_New(q)));
    }

    [Fact]
    public void SearchByRankTabakaAndDeathYear()
    {
        Scientest q = new Scientest();
        q.RotbaNo = 3;
        q.Tabaka = "18";
        Assert.Equal("9003", Ids(Scientest.Search(q)));
        q = new Scientest();
        q.YearOfDeath = "852";
        Assert.Equal("9001", Ids(Scientest.Search_New(q)));
        q.YearOfDeath = "701-800";
        // The range "701-800" is matched against death years and returns three scholars in id
        // order.
        Assert.Equal("9002,9003,9005", Ids(Scientest.Search_New(q)));
    }

    [Fact]
    public void Search2008FallsBackToAnyNameContainingTheWord()
    {
        Scientest q = new Scientest();
        q.Name = "حجر";
        // Search_New finds nobody for the single word, while Search_New_4_2008 falls back to any
        // name containing it.
        Assert.Empty(Scientest.Search_New(q));
        Assert.Equal("9001", Ids(Scientest.Search_New_4_2008(q)));
    }

    [Fact]
    public void Search2008GivesAScholarWithTwoMatchingKeysOnce()
    {
        Scientest q = new Scientest();
        q.Name = "عثمان";
        // A scholar matching the word through two keys still appears once.
        Assert.Equal("9002", Ids(Scientest.Search_New_4_2008(q)));
    }

    [Fact]
    public void ARepeatedNameTakesTheAdvancedPathInBothSearches()
    {
        Scientest q = new Scientest();
        // A doubled short name still gives both scholars. Adding the longer name narrows the
        // result to 9002, and adding RotbaNo 3 with "الذهبي" empties both searches.
        q.Name = "محمد بن أحمد،محمد بن أحمد";
        Assert.Equal("9005,9002", Ids(Scientest.Search(q)));
        q.Name = "محمد بن أحمد،محمد بن أحمد،محمد بن أحمد بن عثمان،محمد بن أحمد بن عثمان";
        Assert.Equal("9002", Ids(Scientest.Search(q)));
        q.Name = "محمد بن أحمد،محمد بن أحمد،الذهبي";
        q.RotbaNo = 3;
        Assert.Empty(Scientest.Search(q));
        Assert.Empty(Scientest.Search_New(q));
    }

    [Fact]
    public void SearchMarweyaatInEachState()
    {
        // The expected strings are not in id order, so they also check each mode's own result
        // order.
        Assert.Equal("9002,9003,9001", Ids(Scientest.SearchMarweyaat(80, 1)));
        Assert.Equal("9005,9004", Ids(Scientest.SearchMarweyaat(50, 2)));
        Assert.Equal("9002,9003", Ids(Scientest.SearchMarweyaat(80, 3)));
    }

    [Fact]
    public void EncryptedLinesAreReadBackAtTheirPositions()
    {
        string plain = Path.GetTempFileName(), enc = Path.GetTempFileName(), pos = Path.GetTempFileName();
        File.WriteAllText(plain, "7\tالذهبي\n8\tابن كثير\n9\tالنووي\n", Encoding.Default);
        Assert.Equal("Done!", Scientest.read_file_line_by_line_then_encrypt(plain, enc, pos));
        string[] last = File.ReadAllLines(pos)[2].Split('\t');
        // The third position line's offset must decrypt back to the third plain line, as in the
        // narrator version.
        Assert.Equal("9\tالنووي", Scientest.Decrypt_At_Postion(enc, int.Parse(last[1])));
    }

    [Fact]
    public void Normalisers()
    {
        // Strips diacritics and the leading spaces, turns the comma into a spaced Arabic comma,
        // spaces out the hyphen, and keeps digits.
        Assert.Equal("محمد بن علي ، أبو - الحسن 12", Scientest.RemoveTashkeel("  مُحَمَّدٌ بنُ عليٍّ,أبو-الحسن 12"));
        // Keeps Arabic letters only, so the comma, digits and hyphen between the two names
        // collapse into one space.
        Assert.Equal("محمد علي", Scientest.Remove_Any_Characters_Except_Arabic_Characters("مُحَمَّدٌ, 12-عليّ"));
        // Keeps digits only, including the leading zero, so "R-0125 " gives "0125".
        Assert.Equal("0125", Scientest.Remove_Any_Characters_Except_Numbers("R-0125 "));
    }
}
