/*
 * Checks the static text helpers of Hadith, Rawy, Morphy and ObjectData on inline strings, so no
 * database is touched. The inputs pin down the mark syntax: a narrator sits between paired /94,
 * /26 or /93 marks with an optional L and id before the closing mark, and a text span sits between
 * /27 marks or opens with /20. GetRowahInHadith fills three caller-owned ArrayLists besides its
 * result, so they are created empty first.
 */
using System.Collections;
using LANNOVIA;
using Xunit;

// The text jobs that need no data files.
public class TextTests
{
    [Fact]
    public void GetMatnReadsEachMarkForm()
    {
        // Four forms are covered: a span inside paired /27 marks, a /20 opening closed by /27, a
        // /20 running to the end, and unmarked input returned whole.
        Assert.Equal("إنما الأعمال بالنيات", Hadith.GetMatn("حدثنا /94الحميديL10/94 /27إنما الأعمال بالنيات/27 قال"));
        Assert.Equal("مثله", Hadith.GetMatn("حدثنا /94مالكL6/94 /20مثله/27 *"));
        Assert.Equal("بنحوه", Hadith.GetMatn("حدثنا /94مالكL6/94 /20بنحوه"));
        Assert.Equal("حدثنا مالك", Hadith.GetMatn("حدثنا مالك"));
    }

    [Fact]
    public void HadithCleanersDropCodesAndDiacritics()
    {
        // RemoveTarmyz drops the $1 prefix, the marks and the L id, and turns a bare comma into a
        // spaced Arabic comma; a trailing number is removed too.
        Assert.Equal("حدثنا الحميدي ، قال", Hadith.RemoveTarmyz("$1 حدثنا /94الحميديL10/94, قال"));
        Assert.Equal("قال تعالى اقرأ ، باسم ربك", Hadith.RemoveTarmyz("قال تعالى /4 اقرأ سورة العلق آية 1/4 , باسم ربك"));
        Assert.Equal("اقرأ سورة العلق آية", Hadith.RemoveTarmyz("اقرأ سورة العلق آية 1"));
        // RemoveTarmyzFromAiah keeps only the first word here, and in the next case strips digits
        // but leaves $, the brackets and the period.
        Assert.Equal("اقرأ", Hadith.RemoveTarmyzFromAiah("اقرأ سورة العلق آية 1"));
        Assert.Equal("$ [قال] الحميدي.", Hadith.RemoveTarmyzFromAiah("$1 [قال] /94الحميديL10/94."));
        Assert.Equal("قال\nالحميدي", Hadith.RemoveTarmyzForLesan("قـال\n/94الحميديL10/94"));
        Assert.Equal("إنما الأعمال", Hadith.RemoveTashkeel("إِنَّمَا /27الأعمال/27"));
        Assert.Equal("قال", Morphy.RemoveTashkel(" قَـال "));
        Assert.Equal("قال", ObjectData.RemoveTashkel(" قَـال "));
    }

    [Fact]
    public void RawyCleanersKeepTheirCharacterClasses()
    {
        // Unlike the Hadith version, this also drops quotes and puts spaces around commas and
        // hyphens.
        Assert.Equal("محمد ، بن - 12", Rawy.RemoveTashkeel("\"مُحَمَّد\",بن-12"));
        Assert.Equal("123", Rawy.Remove_Any_Characters_Except_Numbers("R12a3"));
        Assert.Equal("", Rawy.Remove_Any_Characters_Except_Numbers("مالك"));
        Assert.Equal("محمد بن", Rawy.Remove_Any_Characters_Except_Arabic_Characters("مُحَمَّد 12 بن"));
        Assert.Equal("عبد الله بن عمر بن الخطاب", Rawy.Extract_SubPart_From_Rawy_Name("عبد الله بن عمر بن الخطاب بن نفيل"));
    }

    [Fact]
    public void GetRowahInHadithListsEachMarkedNarrator()
    {
        string text = "حدثنا /94الحميديL10/94 قال /26سفيانL20/26 عن /93يحيى بن سعيد/93 قال";
        // Marks are listed in order of appearance, one entry per opening and closing pair.
        Assert.Equal(new[] { "/94", "/26", "/93" }, Hadith.Check_OddTarmeez(text));
        ArrayList ids = new ArrayList(), positions = new ArrayList(), p93 = new ArrayList();
        ArrayList names = Hadith.GetRowahInHadith(text, ids, positions, p93);
        Assert.Equal(new object[] { "الحميدي", "سفيان", "يحيى بن سعيد" }, names.ToArray());
        // An id is the digits after L; the /93 narrator has no L, so its id is "0", and the fourth
        // list receives 2, that narrator's place in the returned list.
        Assert.Equal(new object[] { "10", "20", "0" }, ids.ToArray());
        Assert.Equal(new object[] { 5, 17, 26 }, positions.ToArray());
        Assert.Equal(new object[] { 2 }, p93.ToArray());
    }

    [Fact]
    public void GetRowahInHadithFindsAMarkRightAfterAClosingMark()
    {
        ArrayList ids = new ArrayList();
        ArrayList names = Hadith.GetRowahInHadith("/94نافعL5/94/94مالكL6/94", ids, new ArrayList(), new ArrayList());
        Assert.Equal(new object[] { "نافع", "مالك" }, names.ToArray());
        Assert.Equal(new object[] { "5", "6" }, ids.ToArray());
    }

    [Fact]
    public void CheckOddTarmeezDropsAnUnpairedMark()
    {
        Assert.Equal(new[] { "/26", "/93" }, Hadith.Check_OddTarmeez("/94نافع /26مالكL6/26"));
    }
}
