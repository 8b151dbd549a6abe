using System;
using System.Windows.Forms;




namespace LANNOVIA
{
	public class ObjectData
	{
		public string   word;
		public string   loc;
		public string   physicalLoc = "";
		public string   original;
		public string	First = "";		// only used for AlphaTree sorting
		public string	Second = "";	// only used for AlphaTree sorting

		public string   Relative;
		public string   Clean_Relation;
		public string	Original_Relation;
      
		public int Compare(object x, object y)
		{
			// Both arguments must be ObjectData, otherwise the cast throws InvalidCastException.
			ObjectData d1 = (ObjectData) x;
			ObjectData d2 = (ObjectData) y;
		
			// Ordinal order compares raw char codes, so results ignore culture; null words sort
			// before any string.
			return String.CompareOrdinal(d1.word, d2.word);
		}
		
		public ObjectData()
		{}

		public static string RemoveTashkel(string text) {
			System.Text.StringBuilder buf = new System.Text.StringBuilder();

			int len = text.Length;
			for( int i = 0; i < len; ++i ) {
				char c = text[i];

				// U+0640 is the Arabic tatweel, a stretching mark only, and U+064B to U+0652 are the
				// diacritics; dropping them lets stretched, vowelled and plain spellings match.
				if (c == '\u0640' || (c >= '\u064B' && c <= '\u0652')) continue;

				buf.Append(c);
			}

			return buf.ToString().Trim();		
		}
	}
	
}
