using System;
using System.Collections;
using System.IO;
using System.Text;

namespace LANNOVIA
{
	/// <summary>
	/// This class is used to serach the data in the Files having data only for specific ID s
	/// </summary>
	public class Search
	{
			
		/// <summary>
		/// Physcial Position of the Data ALso used while saving into the disk.
		/// </summary>
		public string Physical_Position = "";
		/// <summary>
		/// FileName of the File Cross Reference File
		/// </summary>
		private string CROSS_REFERENCE_FILE_PATH;
		/// <summary>
		/// FileName of the Original File
		/// </summary>
		private string Original_File_Path;
		/// <summary>
		/// Holds the width of the line of Cross Reference File
		/// </summary>
		private int Line_Width = 0;
		/// <summary>
		/// Holds the number of Lines of the Cross Reference File
		/// </summary>
		private int Number_of_Lines = 0;
		/// <summary>
		/// Used in binary Search Start
		/// </summary>
		private int Start = 0;
		/// <summary>
		/// Used in binary Search End
		/// </summary>
		private int End = 0;
		/// <summary>
		/// First Hadeath Number of the original file
		/// </summary>
		public int First_Hadeath_Number = 0;
		/// <summary>
		/// Last Hadeath Number of the original file
		/// </summary>		
		public int Last_Hadeaht_Number = 0;
		/// <summary>
		/// True if the original File is only one column file Otherwise False
		/// </summary>
		public bool One_Column = false;
		/// <summary>
		/// True if the original File is Hadeath File Otherwise False
		/// </summary>
		public bool Hadeath_Search = false;
		/// <summary>
		/// This flags tell us is the search is possible or not
		/// </summary>
		private bool Flag = false;
		
		/// <summary>
		/// True iff File Samasy Hadeath File
		/// </summary>
		public bool Tahzeeb = false;
		
		/// <summary>
		/// Constructor
		/// </summary>
		public Search(){
			One_Column = false;
			Hadeath_Search = false;
			Tahzeeb = false;			
		}		

		/// <summary>
		/// Init the fields of the class
		/// </summary>
		public bool Init(string Original_File_Path){
			// Builds the index file beside the source first; this returns early when an index file
			// already exists, and gives "" when the build fails.
			CROSS_REFERENCE_FILE_PATH = Generate_Cross_Reference_File(Original_File_Path);
			if(CROSS_REFERENCE_FILE_PATH == "" || this.Original_File_Path == "")
			{
				Flag = false;
				return false;
			}
			this.Original_File_Path = Original_File_Path.Trim();
			// Index names mirror the source: "x.enc" gives "x_CF.enc", anything else gives
			// "x_CF.txt" with ".txt" removed.
			if(Original_File_Path.EndsWith(".enc"))
				CROSS_REFERENCE_FILE_PATH = this.Original_File_Path.Replace(".enc", "").Trim() + "_CF.enc";
			else
				CROSS_REFERENCE_FILE_PATH = this.Original_File_Path.Replace(".txt", "").Trim() + "_CF.txt";

			Line_Width = 0;
			Number_of_Lines = 0;
			// Line_Width becomes the longest index line plus 2, so every padded line is treated as
			// a fixed-size record for seeking.
			Get_Line_Width_And_Number_Of_Lines(ref Line_Width, ref Number_of_Lines);
			// In hadeath mode the index file begins with an extra "first\tlast" number line ahead
			// of the sorted entries.
			if(Hadeath_Search)
				Start = 2;
			else
				Start = 1;
			End = Number_of_Lines;
			// Line_Width stays 0 when the index file cannot be read.
			Flag = Line_Width > 0;
			return Flag;
		}

		/// <summary>
		/// Search the data for required id
		/// </summary>
		/// <param name="Searched_Token">The Token for which to find the data</param>
		public string Get_Data(string Searched_Token){
			if(Flag)
			{
				// Bounds are reset on every call because Ternary_Search narrows Start and End in
				// place. Only the hadeath index has a header line before record 1.
				Start = Hadeath_Search ? 1 : 0;
				End = Number_of_Lines;
				int Position_of_CF = Ternary_Search(Searched_Token.Trim());
				if(Position_of_CF >= 0)
				{
					Physical_Position = "";
					Get_Position(Position_of_CF, ref Physical_Position);
					StreamReader srO = new StreamReader(Original_File_Path, System.Text.Encoding.Default);
					// The index stores the byte offset of the line in the file.
					srO.BaseStream.Position = int.Parse(Physical_Position.Trim());
					string Retrunable_Line = srO.ReadLine().Trim();
					srO.Close();
					// Different tokens can share a hash code, so outside hadeath and Tahzeeb mode
					// the first tab-separated field must equal the token exactly.
					if(!Hadeath_Search && !Tahzeeb){
						string Temp_Storage_String = Retrunable_Line.Split('\t')[0];
						if(Temp_Storage_String != Searched_Token.Trim())return null;
					}
					return Retrunable_Line;
				}
			}
			return null;
		}

		/// <summary>
		/// Search the data for required id
		/// </summary>
		/// <param name="Searched_Token">The Token for which to find the data</param>
		public string Get_Data_Encrypted(string Searched_Token){
			if(Flag)
			{
				Start = Hadeath_Search ? 1 : 0;
				End = Number_of_Lines;
				int Position_of_CF = Ternary_Search(Searched_Token.Trim());
				if(Position_of_CF >= 0)
				{
					Physical_Position = "";
					Get_Position(Position_of_CF, ref Physical_Position);
					// Same lookup as Get_Data, but the line at the stored offset is read through
					// Rawy.Decrypt_At_Postion.
					string Retrunable_Line = Rawy.Decrypt_At_Postion(Original_File_Path, int.Parse(Physical_Position));
					if(!Hadeath_Search){
						string Temp_Storage_String = Retrunable_Line.Split('\t')[0];
						if(Temp_Storage_String != Searched_Token.Trim())return null;
					}
					return Retrunable_Line;
				}
			}
			return null;
		}

		
		/// <summary>
		/// Generates the cross reference files
		/// </summary>
		/// <param name="IN_PATH">Is the Orginal file Physical path</param>
		private string Generate_Cross_Reference_File(string IN_PATH)
		{
			
			string Pre_Out_Path = "";
			if(IN_PATH.EndsWith(".enc"))
				Pre_Out_Path = IN_PATH.Replace(".enc", "") + "_PRE_CF.enc";
			else
				Pre_Out_Path = IN_PATH.Replace(".txt", "") + "_PRE_CF.txt";
			// An existing index is never rebuilt, so edits to the source are not picked up until
			// its _CF file is deleted.
			if(File.Exists(IN_PATH.Replace(".txt", "").Trim() + "_CF.txt") || File.Exists(IN_PATH.Replace(".enc", "").Trim() + "_CF.enc"))
				return "Path Already Exist";
			try
			{
				StreamReader Reader = new StreamReader(IN_PATH, Encoding.Default);
				StreamWriter Writer = new StreamWriter(Pre_Out_Path, false, Encoding.Default);
				string Full_String = Reader.ReadToEnd();
				CF_Object CF_Linker;
				ArrayList Unsrted_Cf = new ArrayList();
				if(!One_Column)
				{
					if(!Hadeath_Search && !Tahzeeb)
					{
						// Each line's key is its first tab-separated field; lines with an empty
						// key are skipped.
						string[] Lines = Full_String.Split('\n');
						int Line_Offset = 0;
						string[] Line_at_Index;
				
						// Line_Offset is the byte offset of the current line, so each key is taken
						// at the start of its own line.
						for(int Index = 0; Index  <  Lines.Length; Line_Offset += Encoding.Default.GetByteCount(Lines[Index]) + 1, Index++)
						{
							Line_at_Index = Lines[Index].Split('\t');
							if(Line_at_Index[0] == "")
								continue;
							CF_Linker = new CF_Object();
							// Keys are stored only as Stable_Hash values, which do not change from
							// run to run.
							CF_Linker.ID = Stable_Hash(Line_at_Index[0]);
							CF_Linker.TEXT = Line_Offset.ToString();
							Unsrted_Cf.Add(CF_Linker);
						}
					}
					else if(Tahzeeb)//Tahzeeb == true
					{
						// Entries are separated by '@', and each entry's number sits inside the
						// first "[...]" of that entry.
						string[] Lines = Full_String.Split('@');
						int Counter= 0;
						for(int Index = 0; Index  <  Lines.Length; Index++)
						{
							string Line_at_Index = Lines[Index];
							int First_Line = Line_at_Index.IndexOf("[");
							if(First_Line == -1)
								continue;
							int Last_Bracket = Line_at_Index.IndexOf("]",First_Line);
							if(Last_Bracket == -1)
								continue;
							int Number;
							try{
								Number = int.Parse(Line_at_Index.Substring(First_Line+1,Last_Bracket-First_Line-1).Trim());
								Counter++;
								if(Counter == 1)
									First_Hadeath_Number = Number;
							}catch{
								// Any number that does not parse abandons the whole build, and no
								// index file is written.
								Reader.Close();
								Writer.Close();
								return "";
							}
							// The stored offset is that of the first "@[n]" in the whole text.
							int index_of = Full_String.IndexOf("@[" + Number.ToString() +"]");
							CF_Linker = new CF_Object();
							CF_Linker.ID = Stable_Hash(Number.ToString());
							CF_Linker.TEXT = Byte_Offset(Full_String, index_of).ToString();
							Unsrted_Cf.Add(CF_Linker);							
						}
						// This assumes numbering is consecutive from the first entry, e.g. first
						// 101 with 50 entries gives last 150.
						Last_Hadeaht_Number = First_Hadeath_Number+Counter-1;
					}
					else{
						// Entries are separated by '*', and the number runs from '$' up to the
						// next space.
						string[] Lines = Full_String.Split('*');
						int Counter= 0;
						for(int Index = 0; Index  <  Lines.Length; Index++)
						{
							string Line_at_Index = Lines[Index];
							int First_Line = Line_at_Index.IndexOf("$");
							if(First_Line == -1)
								continue;
							int Number;
							try{
								Number = int.Parse(Line_at_Index.Substring(First_Line+1, Line_at_Index.IndexOf(" ", First_Line)-First_Line).Trim());
								Counter++;
								if(Counter == 1)
									First_Hadeath_Number = Number;
							}catch{
								Reader.Close();
								Writer.Close();
								return "";
							}
							First_Line = Full_String.IndexOf("$" + Number.ToString());
							CF_Linker = new CF_Object();
							CF_Linker.ID = Stable_Hash(Number.ToString());
							CF_Linker.TEXT = Byte_Offset(Full_String, First_Line).ToString();
							Unsrted_Cf.Add(CF_Linker);							
						}
						Last_Hadeaht_Number = First_Hadeath_Number+Counter-1;
					}
				}
				else{
					// In one-column mode the whole trimmed line is the key.
					string[] Lines = Full_String.Split('\n');
					int old_index_of = 0, index_of = 0;
					for(int Index = 0; Index  <  Lines.Length; Index++)
					{
						string Line_at_Index = Lines[Index];
						if(Line_at_Index == "")
							continue;
						index_of = Full_String.IndexOf(Line_at_Index, old_index_of);
						old_index_of = index_of + 1;						
						CF_Linker = new CF_Object();
						CF_Linker.ID = Stable_Hash(Line_at_Index.Trim());
						CF_Linker.TEXT = Byte_Offset(Full_String, index_of).ToString();
						Unsrted_Cf.Add(CF_Linker);							
					}
				}		
				Reader.Close();
				if(Hadeath_Search)
					Writer.WriteLine(First_Hadeath_Number + "\t" + Last_Hadeaht_Number);
				CF_Linker = new CF_Object();
				// Entries are sorted by ascending hash code, which the search relies on; CF_Object
				// serves only as the comparer here.
				Unsrted_Cf.Sort(CF_Linker);
				for(int Index = 0; Index  <  Unsrted_Cf.Count; Index++)
				{
					CF_Linker = (CF_Object)Unsrted_Cf[Index];
					Writer.WriteLine(CF_Linker.ID + "\t" + CF_Linker.TEXT);
				}
				Writer.Close();

				// The first pass finds the widest line; the second pass pads every line to that
				// width so line n starts at n * Line_Width.
				Reader = new StreamReader(Pre_Out_Path, Encoding.Default);
				int Max_Line_Width = -1;
				while(Reader.Peek() != -1)
				{
					int Length_of_Text = Reader.ReadLine().Length;
					if(Length_of_Text > Max_Line_Width)Max_Line_Width = Length_of_Text;
				}
				Reader.Close();
				string Pre_FILE_NAME = Pre_Out_Path;
				Reader = new StreamReader(Pre_Out_Path, Encoding.Default);
				if(Pre_Out_Path.EndsWith(".enc"))
					Pre_Out_Path = Pre_Out_Path.Replace("_PRE_CF.enc", "") + "_CF.enc";
				else
					Pre_Out_Path = Pre_Out_Path.Replace("_PRE_CF.txt", "") + "_CF.txt";
				// The index holds only ASCII, written with no byte order mark ahead of record 0.
				Writer = new StreamWriter(Pre_Out_Path, false, Encoding.ASCII);
				while(Reader.Peek() != -1)
					Writer.WriteLine(Reader.ReadLine().PadRight(Max_Line_Width));
				Reader.Close();
				Writer.Close();
				// Only the padded _CF file is kept; the unpadded _PRE_CF file is removed.
				File.Delete(Pre_FILE_NAME);
				
				return Pre_Out_Path;
			}catch{
				// Any I/O or parse failure is reported as an empty path.
				return "";}
		}

		/// <summary>
		/// Does Ternary Serach On the the cross Referece File
		/// </summary>
		/// <param name="Searched_String">The Part of which to search</param>
		private int Ternary_Search(string Searched_String)
		{
			string dummy = "";
			int Searched_HashCode = Stable_Hash(Searched_String);
			int Gap = 0, Midpoint1 = 0, Midpoint2 = 0, Value = 0;
			
			// This narrows to the lowest record whose hash is at least the searched hash, cutting
			// the range into thirds each pass.
			while (Start < End)
			{
				Gap = (End - Start) / 3;
				Midpoint1 = Start + Gap;
				Value = Get_Position(Midpoint1, ref dummy);
				if (Searched_HashCode <= Value)
					End = Midpoint1;
				else
				{
					Midpoint2 = Midpoint1 + Gap;
					Value = Get_Position(Midpoint2, ref dummy);
					if (Searched_HashCode <= Value)
					{
						Start = Midpoint1 + 1;
						End = Midpoint2;
					}
					else
						Start = Midpoint2 + 1;
				}
			}
			// The match is confirmed only by an equal hash, and the result is the record index or
			// -1.
			if (Start == End) 
				Value = Get_Position(Start, ref dummy);
			if (Searched_HashCode == Value)
				return Start;
			else
				return -1;
		}

		/// <summary>
		/// Given the position of the cross refere file returns the position of the original file and the coressponding hashkey
		/// </summary>
		/// <param name="position">The Position of the </param>
		/// <param name="OutPut">The original file position</param>
		public int Get_Position(int position, ref string OutPut){
			// Record n is read by seeking to n * Line_Width; any failure returns -1, which can be
			// mistaken for a real hash of -1.
			try{
				StreamReader srCr = new StreamReader(CROSS_REFERENCE_FILE_PATH, Encoding.Default);
				srCr.BaseStream.Position = position * Line_Width;
				string Line_at_pos_temp = srCr.ReadLine();
				srCr.Close();
				string[] Line_at_pos = Line_at_pos_temp.Split('\t');
				OutPut = Line_at_pos[1];
				return int.Parse(Line_at_pos[0]);
			}catch{return -1;}
		}

	
		/// <summary>
		/// Hash of an index key that is the same in every run and on every runtime
		/// </summary>
		private static int Stable_Hash(string Key)
		{
			int Hash = 0;
			foreach(char c in Key)
				Hash = unchecked(Hash * 31 + c);
			return Hash;
		}

		/// <summary>
		/// Byte offset in the file of the character at Char_Offset of its text
		/// </summary>
		private static int Byte_Offset(string Text, int Char_Offset)
		{
			if(Encoding.Default.IsSingleByte || Char_Offset < 0)
				return Char_Offset;
			return Encoding.Default.GetByteCount(Text.Substring(0, Char_Offset));
		}

		/// <summary>
		/// Get the width of the lines of Cross Reference File
		/// </summary>
		private void Get_Line_Width_And_Number_Of_Lines(ref int Line_Width, ref int Number_of_Lines){
			try{
				StreamReader srCr = new StreamReader(CROSS_REFERENCE_FILE_PATH, Encoding.Default);
				while(srCr.Peek() != -1)
				{
					int Length_of_Text = srCr.ReadLine().Length;
					Number_of_Lines++;
					if(Length_of_Text > Line_Width)Line_Width = Length_of_Text;
				}
				// The extra bytes cover the newline that WriteLine ends each padded line with.
				this.Line_Width = Line_Width + Environment.NewLine.Length;
				srCr.Close();
			}catch{}
		}

		/// <summary>
		/// Utility for Cross Reference File Generator 
		/// </summary>
		public class CF_Object : IComparer{
			/// <summary>
			/// Filed for storing Reference ID
			/// </summary>
			public int ID = 0;
			/// <summary>
			/// Filed for storing Text
			/// </summary>
			public string TEXT = "";

			/// <summary>
			/// Compares two Cross Refernece File Objects
			/// </summary>
			/// <param name="x">CF object</param>
			/// <param name="y">CF object</param>
			public int Compare(object x, object y)
			{
				CF_Object _x = (CF_Object)x;
				CF_Object _y = (CF_Object)y;
				// Orders entries by ID ascending; equal IDs compare as 0, so their relative order
				// after sorting is not fixed.
				return (_x.ID < _y.ID)?-1:(_x.ID == _y.ID)?0:1;
			}
		}
	}
}
