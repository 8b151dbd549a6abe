/*
 * Exercises the static Utility database helpers on the shipped Jet database, then Sanad grading
 * and the MyButton image states. Utility keeps one static connection, conUtility, and Execute
 * hands out readers on it, so each test opens it first and ends with ReleaseResources. Sanad is
 * set up through static fields, and each grading helper switches bDBMode off after its call.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using LANNOVIA;
using Xunit;

// The shared connection and table helpers on the shipped database. The test host runs from the
// SDK's folder, so the connection is pointed at the database beside the tests, where a program
// would find it.
public class UtilityTests
{
    public static readonly string Database = Path.Combine(Directory.GetCurrentDirectory(), "Required Files", "Asaneed DB.mdb");

    public UtilityTests()
    {
        // xUnit builds a new instance for every test, so this runs before each one and resets the
        // shared connection string.
        Utility.conUtility.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0; Data Source=" + Database;
    }

    [Fact]
    public void TheDatabaseIsBesideTheProgram()
    {
        string exe = Application.ExecutablePath;
        // The expected path uses a hard-coded backslash before the folder name, matching what
        // GetingDirectory returns.
        Assert.Equal(exe.Substring(0, exe.LastIndexOf(Path.DirectorySeparatorChar)) + "\\Required Files\\", Utility.GetingDirectory("Required Files"));
    }

    [Fact]
    public void SharedConnectionOpensClosesAndIsReleased()
    {
        Utility.OpenCon();
        Assert.Equal(System.Data.ConnectionState.Open, Utility.conUtility.State);
        Utility.CloseCon();
        Assert.Equal(System.Data.ConnectionState.Closed, Utility.conUtility.State);
        Utility.OpenCon(Utility.conUtility);
        var reader = Utility.Execute("SELECT CA FROM CCC_Bokhary_Moslem_Only");
        // With no argument this closes the reader last handed out by Execute and the shared
        // connection; the list form below closes the reader and connection given in it.
        Utility.ReleaseResources();
        Assert.True(reader.IsClosed);
        Assert.Equal(System.Data.ConnectionState.Closed, Utility.conUtility.State);
        Utility.OpenCon();
        reader = Utility.Execute("SELECT CA FROM CCC_Bokhary_Moslem_Only");
        Utility.ReleaseResources(new ArrayList { reader, Utility.conUtility });
        Assert.True(reader.IsClosed);
        Assert.Equal(System.Data.ConnectionState.Closed, Utility.conUtility.State);
        Utility.OpenCon(Utility.conUtility);
        Utility.CloseCon(Utility.conUtility);
        Assert.Equal(System.Data.ConnectionState.Closed, Utility.conUtility.State);
    }

    [Fact]
    public void TablesAreCreatedClearedAndDropped()
    {
        Utility.CreateTable("Marks", "CREATE TABLE Marks (Word TEXT)");
        Utility.OpenCon();
        // The "n" form returns the number of affected rows, here one inserted row.
        Assert.Equal(1, Utility.Execute("INSERT INTO Marks VALUES ('عن')", "n"));
        Assert.True(Utility.Execute("SELECT Word FROM Marks").Read());
        Utility.ReleaseResources();
        // The rows are emptied but the table stays, so the SELECT below still runs and finds
        // nothing.
        Utility.ClearingTables("Marks");
        Utility.OpenCon();
        Assert.False(Utility.Execute("SELECT Word FROM Marks").Read());
        Utility.ReleaseResources();
        Utility.DropTables("Marks");
        // Dropping the table a second time must not throw, since that would fail the test; the "r"
        // query then throws because the table is gone.
        Utility.DropTables1("Marks");
        Utility.OpenCon();
        Assert.Equal("OleDbException", Record.Exception(() => Utility.Execute("SELECT Word FROM Marks", "r")).GetType().Name);
        Utility.ReleaseResources();
    }

    [Fact]
    public void ASelectsValuesAreReadByOrdinalAndByName()
    {
        Utility.OpenCon();
        var reader = Utility.Execute("SELECT CA, CD FROM CCC_Bokhary_Moslem_Only WHERE CA = '158_1'");
        Assert.True(reader.Read());
        Assert.Equal("158_1", reader[0]);
        // CD holds a chain as narrator ids wrapped in commas, the same form the grading tests pass
        // to Hokm3alSanad.
        Assert.Equal(",7457,8,10,2,", reader["CD"]);
        Utility.ReleaseResources();
    }

    [Fact]
    public void CreateTableRunsASelectAsAReader()
    {
        Utility.CreateTable("Chains146", "CREATE TABLE Chains146 AS SELECT CD FROM CCC_Bokhary_Moslem_Only WHERE CA LIKE '146_%'");
        Utility.OpenCon();
        // The UPDATE changes nothing and is used only for its count: four rows whose CA starts
        // with 146_ were copied.
        Assert.Equal(4, Utility.Execute("UPDATE Chains146 SET CD = CD", "n"));
        Utility.ReleaseResources();
        Utility.DropTables("Chains146");
    }

    [Fact]
    public void FormButtonsAreEnabledAndDisabled()
    {
        Form f = new Form();
        Button b1 = new Button(), b2 = new Button();
        f.Controls.Add(b1);
        f.Controls.Add(b2);
        Utility.DisableControl(f);
        Assert.False(b1.Enabled || b2.Enabled);
        Utility.EnableControl(f);
        Assert.True(b1.Enabled && b2.Enabled);
    }
}

// Grading with the full-chain lookup in the database.
public class DatabaseGradingTests
{
    public DatabaseGradingTests()
    {
        // Grade and GradeInBook switch bDBMode off, so a test that grades twice sets it back to
        // true between calls.
        Sanad.bDBMode = true;
        Sanad.bRemoveMosanef = false;
        Sanad.DBPath = UtilityTests.Database;
        Sanad.HadithID = "146_9";
    }

    static string Grade(string chain)
    {
        int degree = 0;
        string verdict = Sanad.Hokm3alSanad(chain, ref degree);
        Sanad.bDBMode = false;
        return verdict + " | " + degree;
    }

    static string GradeInBook(string book, string chain)
    {
        int degree = 0;
        // CurrentBNo picks the book; chains ending 5,17,2 grade differently under 158 and 146.
        Sanad.CurrentBNo = book;
        string verdict = Sanad.Hokm3alSanad_Bokhary_Moslem(chain, ref degree);
        Sanad.bDBMode = false;
        return verdict + " | " + degree;
    }

    [Fact]
    public void AStoredChainMeetsTheConditionsOfItsBooks()
    {
        Assert.Equal("إسناده متصل ، رجاله ثقات ، على شرط الشيخين | 0", Grade(",4,6,1,"));
        Sanad.bDBMode = true;
        Assert.Equal("إسناده متصل ، رجاله ثقات ، على شرط البـخاري ، رجاله رجال مسلم | 0", Grade(",5,17,2,"));
    }

    [Fact]
    public void AnUnstoredChainOnlyHasTheirMen()
    {
        Assert.Equal("إسناده متصل ، رجاله ثقات ، رجاله رجال الشيخين | 0", Grade(",4,17,2,"));
    }

    [Fact]
    public void InsideTheTwoBooks()
    {
        Assert.Equal("إسناده متصل ، رجاله ثقات ، على شرط البـخاري ، رجاله رجال مسلم | 0", GradeInBook("158", ",7457,5,17,2,"));
        Sanad.bDBMode = true;
        Assert.Equal("إسناده متصل ، رجاله ثقات | 0", GradeInBook("146", ",6817,5,17,2,"));
        Sanad.bDBMode = true;
        Assert.Equal("إسناده متصل ، رجاله ثقات ، رجاله رجال الشيخين | 0", GradeInBook("146", ",6817,4,17,2,"));
    }
}

// The image button.
public class MyButtonTests
{
    class Pressable : MyButton
    {
        /// <summary>
        /// Exposes the protected mouse handlers so the test can drive the state changes without a
        /// real mouse.
        /// </summary>
        public void Enter() { OnMouseEnter(EventArgs.Empty); }
        public void Press() { OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0)); }
        public void Release() { OnMouseUp(new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0)); }
        public void Leave() { OnMouseLeave(EventArgs.Empty); }
    }

    static Bitmap Solid(Color c)
    {
        // A 4x4 single-colour image lets one pixel read tell which image was drawn.
        Bitmap b = new Bitmap(4, 4);
        using (Graphics g = Graphics.FromImage(b)) g.Clear(c);
        return b;
    }

    [Fact]
    public void ImagesFollowTheMouseAndTheDownState()
    {
        Pressable b = new Pressable();
        b.Size = new Size(4, 4);
        b.Image2 = Solid(Color.Red);
        b.Image3 = Solid(Color.Green);
        b.Image4 = Solid(Color.Gray);
        b.Image5 = Solid(Color.Blue);
        b.Enter();
        Assert.Same(b.Image3, b.Image);
        b.Press();
        Assert.Same(b.Image2, b.Image);
        b.Release();
        // After release the button shows Image5 rather than the hover image; while Down is true,
        // leaving keeps Image2, and clearing Down returns to Image5.
        Assert.Same(b.Image5, b.Image);
        b.Down = true;
        b.Leave();
        Assert.Same(b.Image2, b.Image);
        b.Down = false;
        Assert.Same(b.Image5, b.Image);
        b.Enabled = false;
        Bitmap shot = new Bitmap(4, 4);
        b.DrawToBitmap(shot, new Rectangle(0, 0, 4, 4));
        // A disabled button paints Image4, so the centre pixel is gray.
        Assert.Equal(Color.Gray.ToArgb(), shot.GetPixel(2, 2).ToArgb());
    }
}
