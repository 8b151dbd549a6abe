/*
 * Grades hand-written chains through Sanad's static state and checks the exact verdict text and
 * degree for the sample narrators. xUnit builds a new instance for each test, so the constructor
 * resets the paths and both flags before every test; one test turns bRemoveMosanef on. Grade sets
 * HadithID because the concealment notes change with the hadith graded. GradeInBook also sets
 * CurrentBNo and calls the variant used for chains inside the two books.
 */
using System.Collections;
using System.IO;
using LANNOVIA;
using Xunit;

// Chain grading and its helpers on the shipped sample chains.
public class SanadTests
{
    public SanadTests()
    {
        Sanad.HadithTextsPath = Path.Combine(Directory.GetCurrentDirectory(), "Files", "Hadith Texts");
        Sanad.HadithIndexPath = Path.Combine(Directory.GetCurrentDirectory(), "Files", "Hadith Index");
        Sanad.bRemoveMosanef = false;
        Sanad.bDBMode = false;
    }

    /// <summary>
    /// Returns the verdict and the degree joined by " | ", so one assertion checks both. The degree
    /// comes back through the ref argument.
    /// </summary>
    static string Grade(string hadithId, string chain)
    {
        int degree = 0;
        Sanad.HadithID = hadithId;
        string verdict = Sanad.Hokm3alSanad(chain, ref degree);
        return verdict + " | " + degree;
    }

    static string GradeInBook(string book, string chain)
    {
        int degree = 0;
        Sanad.CurrentBNo = book;
        // HadithID is built from the book, so "146" gives "146_1".
        Sanad.HadithID = book + "_1";
        string verdict = Sanad.Hokm3alSanad_Bokhary_Moslem(chain, ref degree);
        return verdict + " | " + degree;
    }

    [Fact]
    public void AReliableChainMeetsBothConditionsOnceTheCompilerIsRemoved()
    {
        // Without removal, a chain led by 6817 loses the closing clause. With bRemoveMosanef on
        // and BookNo "146", the same chain grades like ",4,6,1,".
        Assert.Equal("إسناده متصل ، رجاله ثقات ، على شرط الشيخين | 0", Grade("146_9", ",4,6,1,"));
        Assert.Equal("إسناده متصل ، رجاله ثقات | 0", Grade("146_9", ",6817,4,6,1,"));
        Sanad.bRemoveMosanef = true;
        Sanad.BookNo = "146";
        Assert.Equal("إسناده متصل ، رجاله ثقات ، على شرط الشيخين | 0", Grade("146_9", ",6817,4,6,1,"));
    }

    [Fact]
    public void HasanChainsNameTheirTruthfulNarrator()
    {
        // At degree 1 the verdict names the one narrator below the top rank. The second chain adds
        // notes for narrators used only in suspended or joint form.
        Assert.Equal("إسناده حسن رجاله ثقات عدا عبد الله بن يوسف وهو صدوق ، على شرط البـخاري ، رجاله رجال مسلم | 1", Grade("146_9", ",16,6,1,"));
        Assert.Equal("إسناد حسن ، رجاله رجال البخاري عدا محمد بن عمرو بن علقمة روى له البخاري تعليقًا ، ورجاله رجال مسلم عدا عبد الله بن يوسف ومحمد بن عمرو بن علقمة روى لهما مسلم مقرونًا بغيرهما | 1", Grade("146_9", ",16,7,1,"));
    }

    [Fact]
    public void WeakerRanksGradeDownToFabricated()
    {
        // The degree rises from 2 to 5 as the added narrator's rank falls, and each verdict names
        // him. Only the degree-2 verdict goes on after the name, so its start and end are checked
        // separately.
        Assert.StartsWith("إسناد ضعيف فيه عبد الله بن لهيعة وهو صدوق خلط بعد احتراق كتبه ، ", Grade("146_9", ",11,6,1,"));
        Assert.EndsWith(" | 2", Grade("146_9", ",11,6,1,"));
        Assert.Equal("إسناد شديد الضعف فيه أبان بن جعفر وهو متروك | 3", Grade("146_9", ",12,6,1,"));
        Assert.Equal("إسناد فيه محمد بن عمر الواقدي وهو متهم بالكذب | 4", Grade("146_9", ",13,6,1,"));
        Assert.Equal("إسناد فيه دينار أبو مكيس وهو كذاب | 5", Grade("146_9", ",14,6,1,"));
    }

    [Fact]
    public void AnUnknownNarratorWeakensTheChainButAnUnknownCompanionDoesNot()
    {
        // Narrator 15 is unnamed and drops the chain to degree 2. Id 3 is a companion, as
        // Rawy.IsSahaby shows, and leaves the degree at 0.
        Assert.Equal("إسناده ضعيف لجهالة رجل من أهل الكوفة ، وباقي رجاله ثقات | 2", Grade("146_9", ",15,6,1,"));
        Assert.Equal("إسناده متصل ، رجاله ثقات ، وجهالة الصحابي لاتضر | 0", Grade("146_9", ",4,6,3,"));
    }

    [Fact]
    public void ConcealersAreJudgedByTheirWordsInTheText()
    {
        // Each chain is graded under its own HadithID, since whether a concealer stated hearing is
        // read from that hadith's text. One concealer who did not state it gives degree 1.
        Assert.Equal("إسناده يحسن إذا توبع لأن في الإسناد قتادة بن دعامة مدلس ولم يصرح بالسماع من شيخه ، وسفيان بن عيينة مدلس وصرح بالسماع عن شيخه فانتفت شبهة تدليسه في هذا الإسناد ، والإسناد باقي رجاله ثقات ، على شرط الشيخين | 1", Grade("146_1", ",5,17,2,"));
        Assert.StartsWith("إسناده يحسن إذا توبع لأن في الإسناد سفيان بن عيينة متهم بالتدليس ، وعاصم بن أبي النجود مدلس ولم يصرح بالسماع من شيخه ، ", Grade("146_2", ",8,5,2,"));
        Assert.StartsWith("إسناده يحسن إذا توبع لأن في الإسناد عاصم بن أبي النجود مدلس ولم يصرح بالسماع من شيخه ، والإسناد باقي رجاله ثقات ، ", Grade("146_3", ",4,8,2,"));
    }

    [Fact]
    public void TheConcealmentNoteStaysWhenTheWorstRankHoldsSeveralNames()
    {
        // Here more than one narrator holds the weakest rank, and the concealment note must still
        // open the verdict.
        Assert.StartsWith("إسناده يحسن إذا توبع لأن في الإسناد عاصم بن أبي النجود مدلس ولم يصرح بالسماع من شيخه ، والإسناد رجاله رجال البخاري عدا ", Grade("146_3", ",16,7,8,2,"));
    }

    [Fact]
    public void MenOfMuslimWithJointAndSuspendedNotes()
    {
        // Narrators 9 and 10 are men of Muslim but not of Bukhari, as the IsBokhary and IsMoslem
        // checks below show, so the verdict ends with their joint and suspended notes.
        Assert.EndsWith("رجاله رجال مسلم عدا شهر بن حوشب روى له مسلم مقرونًا بغيره وعبد الرحمن بن زياد روى له مسلم تعليقًا | 2", Grade("146_9", ",9,10,2,"));
    }

    [Fact]
    public void EachGapMarkerAlone()
    {
        // Ids 30000, 30001 and 30002 are markers, not narrators. Each one alone gives degree 2 and
        // its own phrase, and the first also names the narrators on either side of it, 4 and 1.
        Assert.Equal("إسناد ضعيف لأن به موضع انقطاع بين مالك بن أنس وعمر بن الخطاب ، وباقي رجاله ثقات | 2", Grade("146_9", ",4,30000,1,"));
        Assert.Equal("إسناد ضعيف لأن به موضع تعليق ، وباقي رجاله ثقات | 2", Grade("146_9", ",4,30001,1,"));
        Assert.Equal("إسناد ضعيف لأن به موضع إرسال ، وباقي رجاله ثقات | 2", Grade("146_9", ",4,6,30002,"));
    }

    [Fact]
    public void AnUnnamedNarratorAloneIsAMursalLink()
    {
        // The unnamed id 1131 in mid-chain gives the same verdict as marker 30002.
        Assert.Equal("إسناد ضعيف لأن به موضع إرسال ، وباقي رجاله ثقات | 2", Grade("146_9", ",4,1131,1,"));
    }

    [Fact]
    public void TwoGapsTogetherMakeTheChainVeryWeak()
    {
        // Two gaps raise the degree to 3 and change the verdict's opening. Marker 30002 next to
        // 1131 counts as two gaps but is named once, and an unnamed narrator plus a marker also
        // gives 3.
        Assert.Equal("إسناد معضل لأن به موضع انقطاع وموضع تعليق ، وباقي رجاله ثقات | 3", Grade("146_9", ",4,30000,30001,1,"));
        Assert.Equal("إسناد معضل لأن به موضع إرسال ، وباقي رجاله ثقات | 3", Grade("146_9", ",4,30002,1131,1,"));
        Assert.Equal("إسناد ضعيف لجهالة رجل من أهل الكوفة ولأن به موضع إرسال | 3", Grade("146_9", ",15,30002,"));
    }

    [Fact]
    public void AMissingNarratorIsLoggedAndGivesNoVerdict()
    {
        // An unknown id stops grading with an empty verdict and degree -1. The log's last line
        // then holds the hadith id, the chain without its outer commas and the missing id.
        Assert.Equal(" | -1", Grade("146_8", ",4,999,1,"));
        string[] log = File.ReadAllLines("ErrorInHokm.txt");
        Assert.Equal("146_8\t4,999,1\t999", log[log.Length - 1]);
    }

    [Fact]
    public void GradingInsideTheTwoBooks()
    {
        // Inside the two books, a weak narrator gets a note that the book's author chose from his
        // reports, and the degree is lower: 1 for id 14 here against 5 in Grade.
        Assert.StartsWith("إسناد فيه عبد الله بن لهيعة وهو صدوق خلط بعد احتراق كتبه وقد انتقى البخاري من حديثه ما صح عنده ، ", GradeInBook("146", ",6817,11,6,1,"));
        Assert.Equal("إسناد فيه دينار أبو مكيس وهو كذاب وقد انتقى البخاري من حديثه ما صح عنده | 1", GradeInBook("146", ",6817,14,6,1,"));
        // A companion of unknown identity alone gives only the closing clause and degree -1.
        Assert.Equal("و جهالة الصحابي لاتضر | -1", GradeInBook("158", ",7457,3,"));
        // These verdicts lack the weak or very-weak opening used by Grade, and each degree is one
        // lower.
        Assert.Equal("إسناد به موضع انقطاع بين مالك بن أنس وعمر بن الخطاب ، وباقي رجاله ثقات | 2", GradeInBook("158", ",7457,4,30000,1,"));
        Assert.Equal("إسناد لجهالة رجل من أهل الكوفة ، وبه موضع إرسال | 2", GradeInBook("158", ",7457,15,30002,"));
    }

    [Fact]
    public void ConcealmentInsideTheTwoBooks()
    {
        // Inside the book, the concealer who did not state hearing is excused, so the chain stays
        // at degree 0.
        Assert.Equal("إسناده متصل ، رجاله ثقات ، وفي الإسناد قتادة بن دعامة مدلس ولم يصرح بالسماع من شيخه ولكن البخاري انتقى من حديثه ما صح عنه سماعه من شيخه ، وسفيان بن عيينة مدلس وصرح بالسماع عن شيخه فانتفت شبهة تدليسه في هذا الإسناد ، على شرط الشيخين | 0", GradeInBook("146", ",6817,5,17,2,"));
    }

    [Fact]
    public void ConcealmentInMuslimsBookNamesMuslim()
    {
        // For book 158 the excuse names Muslim instead of Bukhari.
        Assert.Contains("عاصم بن أبي النجود مدلس ولم يصرح بالسماع من شيخه ولكن مسلم انتقى من حديثه", GradeInBook("158", ",7457,8,10,2,"));
    }

    [Fact]
    public void MenOfBukhariAndMuslim()
    {
        Assert.True(Sanad.IsBokhary(new[] { "4", "6", "1" }));
        Assert.False(Sanad.IsBokhary(new[] { "9", "10", "2" }));
        Assert.True(Sanad.IsMoslem(new[] { "9", "10", "2" }));
    }

    [Fact]
    public void WeakestRankOfAChain()
    {
        // Returns the largest rank number present, 8 for id 11, while 4 and 6 are rank 2. An
        // unknown id gives -1.
        Assert.Equal(8, Sanad.GetMinRawyRotbaInSanad(new[] { "4", "11", "6" }));
        Assert.Equal(-1, Sanad.GetMinRawyRotbaInSanad(new[] { "4", "999" }));
    }

    [Fact]
    public void CompilerNarratorsAndSharedChains()
    {
        // The compiler of book 158 is narrator 7457, and an unknown book gives an empty string.
        Assert.Equal("7457", Sanad.GetMosanef("158"));
        Assert.Equal("", Sanad.GetMosanef("999"));
        // Chain "2" lists the compiler first, as in the ",6817,..." chains graded above.
        Assert.Equal(new[] { "6817", "5", "17", "2" }, Sanad.GetRowah("2"));
        // The chains containing narrators 4 and 6 are "1" and "5", and Get_Sanad_A7adith maps them
        // in order to their hadith ids.
        string[] chains = Sanad.Get_Asanyeed_Of_Given_Rowah(new[] { "4", "6" });
        Assert.Equal(new[] { "1", "5" }, chains);
        Assert.Equal(new object[] { "146_1", "158_2" }, Sanad.Get_Sanad_A7adith(chains).ToArray());
    }

    [Fact]
    public void HadithTextFromTheIndexedBooks()
    {
        // The indexed text uses markup different from Hadith.GetHadithText, and a hadith missing
        // from the index gives an empty string.
        Assert.Equal("$2 حدثنا L8 عاصم /25عن /25 L5 سفيان قال الدين النصيحة *", Sanad.Get_HadithText("146_2"));
        Assert.Equal("", Sanad.Get_HadithText("146_9"));
    }

    [Fact]
    public void Decompress4ReadsAListAtItsByteAndBit()
    {
        Sanad s = new Sanad();
        // Takes the file plus a byte and a bit position as strings, and returns the decoded list
        // as comma-joined numbers.
        Assert.Equal("146,158", s.Decompress4(Path.Combine("Files", "Words_C.ofk"), "0", "0"));
        Assert.Equal("1,15,2", s.Decompress4(Path.Combine("Files", "Words_C.ofk"), "3", "4"));
    }
}
