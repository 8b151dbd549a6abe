/*
 * Sets Sanad's static data paths once, then for each id in the helper file's first tab column sets
 * HadithID and BookNo before grading that hadith's chains, printing one tab-separated line per
 * chain.
 */
using System;
using System.IO;
using LANNOVIA;

// Grades every chain of every sample hadith. Run it with the build output as working directory.
class Program
{
    static void Main()
    {
        Sanad.HadithTextsPath = Path.Combine(Directory.GetCurrentDirectory(), "Files", "Hadith Texts");
        Sanad.HadithIndexPath = Path.Combine(Directory.GetCurrentDirectory(), "Files", "Hadith Index");
        Sanad.bRemoveMosanef = true;
        foreach (string line in File.ReadAllLines(Path.Combine("Files", "Helper Files", "HadeethSanad.txt")))
        {
            string hadithId = line.Split('\t')[0];
            Sanad.HadithID = hadithId;
            // The book number is the part of the id before the underscore, so "146_1" gives "146".
            Sanad.BookNo = hadithId.Split('_')[0];
            foreach (string sanadId in Hadith.GetSanads(hadithId))
            {
                int degree = 0;
                // The chain goes in as comma-joined rowah ids with a comma at each end, for
                // example ",6817,4,6,1,".
                string verdict = Sanad.Hokm3alSanad("," + String.Join(",", Sanad.GetRowah(sanadId)) + ",", ref degree);
                Console.WriteLine(hadithId + "\t" + sanadId + "\t" + degree + "\t" + verdict);
            }
        }
    }
}
