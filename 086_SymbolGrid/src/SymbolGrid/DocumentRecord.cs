using System;

namespace SymbolGrid
{
	/// <summary>
	/// Plain mutable record: every property has a public getter and setter, with no validation, so
	/// null strings and default dates or zero numbers are stored as given.
	/// </summary>
	internal sealed class DocumentRecord
	{
		private string text1;

		private string text6;

		private string text7;

		private string text8;

		private string text9;

		private DateTime date1;

		private string text12;

		private string text13;

		private double value3;

		private double value4;

		private string text15;

		private double value5;

		private double value6;

		private double value7;

		private double value8;

		private string text21;

		private double value9;

		private string text23;

		private int number;

		private string text27;

		private double value11;

		private DateTime date4;

		private string text31;

		private string text32;

		private string text34;

		private string text35;

		private double value13;

		private string text36;

		private string text37;

		private DateTime date5;

		private string text39;

		private string text44;

		private string text48;

		/// <summary>
		/// Created inline so it is never null before the constructor runs; the details-backed
		/// properties (Text2, Text3, Value1, Date2 and the rest) read and write this object, not
		/// fields of the record.
		/// </summary>
		private SymbolSelectionDialog.RecordDetails details = new SymbolSelectionDialog.RecordDetails();

		public string Text1
		{
			get { return this.text1; }
			set { this.text1 = value; }
		}

		/// <summary>
		/// Properties backed by details share its storage, so two records only stay independent
		/// while each keeps its own details instance.
		/// </summary>
		public string Text2
		{
			get { return this.details.Text1; }
			set { this.details.Text1 = value; }
		}

		public string Text3
		{
			get { return this.details.Text2; }
			set { this.details.Text2 = value; }
		}

		public string Text4
		{
			get { return this.details.Text3; }
			set { this.details.Text3 = value; }
		}

		public string Text5
		{
			get { return this.details.Text4; }
			set { this.details.Text4 = value; }
		}

		public string Text6
		{
			get { return this.text6; }
			set { this.text6 = value; }
		}

		public string Text7
		{
			get { return this.text7; }
			set { this.text7 = value; }
		}

		public string Text8
		{
			get { return this.text8; }
			set { this.text8 = value; }
		}

		public string Text9
		{
			get { return this.text9; }
			set { this.text9 = value; }
		}

		public string Text10
		{
			get { return this.details.Text5; }
			set { this.details.Text5 = value; }
		}

		public DateTime Date1
		{
			get { return this.date1; }
			set { this.date1 = value; }
		}

		public string Text11
		{
			get { return this.details.Text6; }
			set { this.details.Text6 = value; }
		}

		/// <summary>
		/// Value1 and Value2 are not constructor parameters; like Text5, Text9, Text10, Text11,
		/// Text13, Text14, Text15, Text17, Text19 to Text23, Date1, Date2 and Value2 to Value9,
		/// they keep their default until set, zero for numbers, null for strings and
		/// DateTime.MinValue for dates.
		/// </summary>
		public double Value1
		{
			get { return this.details.Number1; }
			set { this.details.Number1 = value; }
		}

		public string Text12
		{
			get { return this.text12; }
			set { this.text12 = value; }
		}

		public double Value2
		{
			get { return this.details.Number2; }
			set { this.details.Number2 = value; }
		}

		public string Text13
		{
			get { return this.text13; }
			set { this.text13 = value; }
		}

		public string Text14
		{
			get { return this.details.Text7; }
			set { this.details.Text7 = value; }
		}

		public double Value3
		{
			get { return this.value3; }
			set { this.value3 = value; }
		}

		public double Value4
		{
			get { return this.value4; }
			set { this.value4 = value; }
		}

		public string Text15
		{
			get { return this.text15; }
			set { this.text15 = value; }
		}

		public DateTime Date2
		{
			get { return this.details.Date1; }
			set { this.details.Date1 = value; }
		}

		public double Value5
		{
			get { return this.value5; }
			set { this.value5 = value; }
		}

		public double Value6
		{
			get { return this.value6; }
			set { this.value6 = value; }
		}

		public string Text16
		{
			get { return this.details.Text8; }
			set { this.details.Text8 = value; }
		}

		public string Text17
		{
			get { return this.details.Text9; }
			set { this.details.Text9 = value; }
		}

		public string Text18
		{
			get { return this.details.Text10; }
			set { this.details.Text10 = value; }
		}

		public double Value7
		{
			get { return this.value7; }
			set { this.value7 = value; }
		}

		public double Value8
		{
			get { return this.value8; }
			set { this.value8 = value; }
		}

		public string Text19
		{
			get { return this.details.Text11; }
			set { this.details.Text11 = value; }
		}

		public string Text20
		{
			get { return this.details.Text12; }
			set { this.details.Text12 = value; }
		}

		public string Text21
		{
			get { return this.text21; }
			set { this.text21 = value; }
		}

		public string Text22
		{
			get { return this.details.Text13; }
			set { this.details.Text13 = value; }
		}

		public double Value9
		{
			get { return this.value9; }
			set { this.value9 = value; }
		}

		public string Text23
		{
			get { return this.text23; }
			set { this.text23 = value; }
		}

		public string Text24
		{
			get { return this.details.Text14; }
			set { this.details.Text14 = value; }
		}

		public int Number
		{
			get { return this.number; }
			set { this.number = value; }
		}

		public string Text25
		{
			get { return this.details.Text15; }
			set { this.details.Text15 = value; }
		}

		public string Text26
		{
			get { return this.details.Text16; }
			set { this.details.Text16 = value; }
		}

		public double Value10
		{
			get { return this.details.Number3; }
			set { this.details.Number3 = value; }
		}

		public string Text27
		{
			get { return this.text27; }
			set { this.text27 = value; }
		}

		public double Value11
		{
			get { return this.value11; }
			set { this.value11 = value; }
		}

		public string Text28
		{
			get { return this.details.Text17; }
			set { this.details.Text17 = value; }
		}

		public string Text29
		{
			get { return this.details.Text18; }
			set { this.details.Text18 = value; }
		}

		public DateTime Date3
		{
			get { return this.details.Date2; }
			set { this.details.Date2 = value; }
		}

		public string Text30
		{
			get { return this.details.Text19; }
			set { this.details.Text19 = value; }
		}

		public DateTime Date4
		{
			get { return this.date4; }
			set { this.date4 = value; }
		}

		public string Text31
		{
			get { return this.text31; }
			set { this.text31 = value; }
		}

		public string Text32
		{
			get { return this.text32; }
			set { this.text32 = value; }
		}

		public string Text33
		{
			get { return this.details.Text20; }
			set { this.details.Text20 = value; }
		}

		public string Text34
		{
			get { return this.text34; }
			set { this.text34 = value; }
		}

		public string Text35
		{
			get { return this.text35; }
			set { this.text35 = value; }
		}

		public double Value12
		{
			get { return this.details.Number4; }
			set { this.details.Number4 = value; }
		}

		public double Value13
		{
			get { return this.value13; }
			set { this.value13 = value; }
		}

		public string Text36
		{
			get { return this.text36; }
			set { this.text36 = value; }
		}

		public string Text37
		{
			get { return this.text37; }
			set { this.text37 = value; }
		}

		public string Text38
		{
			get { return this.details.Text21; }
			set { this.details.Text21 = value; }
		}

		public DateTime Date5
		{
			get { return this.date5; }
			set { this.date5 = value; }
		}

		public string Text39
		{
			get { return this.text39; }
			set { this.text39 = value; }
		}

		public string Text40
		{
			get { return this.details.Text22; }
			set { this.details.Text22 = value; }
		}

		public string Text41
		{
			get { return this.details.Text23; }
			set { this.details.Text23 = value; }
		}

		public string Text42
		{
			get { return this.details.Text24; }
			set { this.details.Text24 = value; }
		}

		public string Text43
		{
			get { return this.details.Text25; }
			set { this.details.Text25 = value; }
		}

		public string Text44
		{
			get { return this.text44; }
			set { this.text44 = value; }
		}

		public string Text45
		{
			get { return this.details.Text26; }
			set { this.details.Text26 = value; }
		}

		public string Text46
		{
			get { return this.details.Text27; }
			set { this.details.Text27 = value; }
		}

		public string Text47
		{
			get { return this.details.Text28; }
			set { this.details.Text28 = value; }
		}

		public string Text48
		{
			get { return this.text48; }
			set { this.text48 = value; }
		}

		/// <summary>
		/// Fills forty-three of the values; the parameter order does not follow the property
		/// numbering, so callers must match arguments by position and not by name order. For
		/// example, the second argument is text3, the twenty-third is text2 and the thirty-second
		/// is text4.
		/// </summary>
		public DocumentRecord(string text1, string text3, string text24, string text6, string text7, string text8, int number, string text25, string text26, double value10, string text27, double value11, string text28, string text29, DateTime date3, string text30, DateTime date4, string text31, string text16, string text32, string text33, string text34, string text2, string text35, double value12, string text12, double value13, string text36, string text37, string text18, string text38, string text4, DateTime date5, string text39, string text40, string text41, string text42, string text43, string text44, string text45, string text46, string text47, string text48)
		{
			// Assignments go through the properties, so values meant for details land in the
			// details instance created by the field initializer, which has already run by this
			// point.
			this.Text1 = text1;
			// Text3, Text24, Text25, Text26, Value10, Text28, Text29, Date3, Text30, Text16,
			// Text33, Text2, Value12, Text18, Text38, Text4 and Text40 to Text47 are stored in
			// details; the remaining assignments fill the record's own fields.
			this.Text3 = text3;
			this.Text24 = text24;
			this.Text6 = text6;
			this.Text7 = text7;
			this.Text8 = text8;
			this.Number = number;
			this.Text25 = text25;
			this.Text26 = text26;
			this.Value10 = value10;
			this.Text27 = text27;
			this.Value11 = value11;
			this.Text28 = text28;
			this.Text29 = text29;
			// Date3 goes to details while Date4 and Date5 are kept in the record itself, so moving
			// one of them changes which object holds the value.
			this.Date3 = date3;
			this.Text30 = text30;
			this.Date4 = date4;
			this.Text31 = text31;
			this.Text16 = text16;
			this.Text32 = text32;
			this.Text33 = text33;
			this.Text34 = text34;
			this.Text2 = text2;
			this.Text35 = text35;
			this.Value12 = value12;
			this.Text12 = text12;
			this.Value13 = value13;
			this.Text36 = text36;
			this.Text37 = text37;
			this.Text18 = text18;
			this.Text38 = text38;
			this.Text4 = text4;
			this.Date5 = date5;
			this.Text39 = text39;
			this.Text40 = text40;
			this.Text41 = text41;
			this.Text42 = text42;
			this.Text43 = text43;
			this.Text44 = text44;
			this.Text45 = text45;
			this.Text46 = text46;
			this.Text47 = text47;
			this.Text48 = text48;
		}
	}
}
