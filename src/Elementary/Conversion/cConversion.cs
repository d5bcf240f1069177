/*
 * Builds an HTML step-by-step working for converting between Kg/Kl and Gram/Ml, and returns it as
 * a table string. ConvertTO picks the unit pair from type_ and the direction from option. It
 * queues coloured text lines through cAddString.AddString and appends their rendered HTML. For the
 * Kg-to-gram direction it also lays out a column addition through cMatrix.GenerateDivisionRow,
 * with appendZero padding the gram addend so it lines up under the thousands figure.
 */
using System;
using System.Collections.Generic;

namespace Elementary.Conversion
{
	public class cConversion
	{


		/// <summary>
		/// Indexed in parallel with GMML by iType: 0 pairs Kg with Gram and 1 pairs Kl with Ml; any
		/// other iType throws IndexOutOfRangeException at the first lookup.
		/// </summary>
		public string[] KGKL = { "Kg", "Kl" };
		public string[] GMML = { "Gram", "Ml" };
		/// <summary>
		/// Overwritten by every ConvertTO call, so calls on one instance share it.
		/// </summary>
		public int iType;



		/// <summary>
		/// Left-pads to four characters, e.g. 35 becomes "0035"; values of four or more digits come
		/// back unpadded.
		/// </summary>
		string appendZero(int MLORMG)
		{
			string MyString = "";
			for (int i = 0; i < 4 - MLORMG.ToString().Length; i++)
			{
				MyString += "0";
			}

			MyString += MLORMG.ToString();
			return MyString;
		}

		/// <summary>
		/// Option 1 converts whole Kg/Kl plus extra Gram/Ml into Gram/Ml; any other option converts
		/// MassinGramML alone into Kg/Kl and ignores MassinKgKL.
		/// </summary>
		public string ConvertTO(int MassinKgKL, int MassinGramML, int option, int type_)
		{
			iType = type_;
			string OutputLine = "<table class=\"SolutionTable\">";
			//option 1 = Kg to gram
			if (option == 1)
			{

				MathAlgoLibrary.cAddString.AddString
					(
						"First Convert " + KGKL[iType] + " into " + GMML[iType],
						MathAlgoLibrary.EColorName.EOrange_, "", ""
					);
				MathAlgoLibrary.cAddString.AddString
					(
						"1 " + KGKL[iType] + "=1000 " + GMML[iType],
						MathAlgoLibrary.EColorName.EOrange_, "", ""
					);
				// Whole units times 1000, e.g. 2 Kg gives 2000.
				int number1 = MassinKgKL * 1000;

				MathAlgoLibrary.cAddString.AddString
				(
					MassinKgKL.ToString() + KGKL[iType] + "= " + MassinKgKL.ToString() + "* 1000 " + GMML[iType] + "=" + (MassinKgKL * 1000).ToString() + GMML[iType],
					MathAlgoLibrary.EColorName.EAqua_, "", ""
				);
				MathAlgoLibrary.cAddString.AddString
				(
					number1.ToString() + GMML[iType] + "+" + MassinGramML.ToString() + GMML[iType],
					MathAlgoLibrary.EColorName.Echartreuse, "", ""
				);
				// Renders the lines queued by the AddString calls above into the table.
				OutputLine += MathAlgoLibrary.cAddString.AddStringToFinalStringNoheading(1, "ValueNoWrap");
				OutputLine += "</table>";
				// The first division row stacks the addends, e.g. 2000Gram over +0350Gram.
				List<MathWebsiteCommon.MatriX.cMatrix.cDivisionRow> MyDivisionRow = new List<MathWebsiteCommon.MatriX.cMatrix.cDivisionRow>();
				MathWebsiteCommon.MatriX.cMatrix.cNumDeno MyNumDeno = new MathWebsiteCommon.MatriX.cMatrix.cNumDeno();
				MyNumDeno.BracketType.Add(MathWebsiteCommon.MatriX.cMatrix.BracketType_.eNone_);
				MyNumDeno.MyNValues.Add("&nbsp&nbsp" + number1.ToString() + GMML[iType]);
				MyNumDeno.MyDValues.Add("+" + appendZero(MassinGramML) + GMML[iType]);
				MyNumDeno.MyTAG.Add("DivisionDTD");
				MyNumDeno.MyFontColor.Add(MathAlgoLibrary.EColorName.Echartreuse);
				MyDivisionRow.Add(new MathWebsiteCommon.MatriX.cMatrix.cDivisionRow(MyNumDeno, 1.0f));
				OutputLine += MathWebsiteCommon.MatriX.cMatrix.GenerateDivisionRow(MyDivisionRow, "DivisionDTD", true, true, false);
				MyDivisionRow = new List<MathWebsiteCommon.MatriX.cMatrix.cDivisionRow>();
				MyNumDeno = new MathWebsiteCommon.MatriX.cMatrix.cNumDeno();
				MyNumDeno.BracketType.Add(MathWebsiteCommon.MatriX.cMatrix.BracketType_.eNone_);
				// The second row shows their sum, e.g. 2350Gram.
				MyNumDeno.MyNValues.Add("&nbsp&nbsp" + (number1 + MassinGramML).ToString() + GMML[iType]);
				MyNumDeno.MyDValues.Add("");
				MyNumDeno.MyTAG.Add("DivisionNTD");
				MyNumDeno.MyFontColor.Add(MathAlgoLibrary.EColorName.EAqua_);
				MyDivisionRow.Add(new MathWebsiteCommon.MatriX.cMatrix.cDivisionRow(MyNumDeno, 1.0f));
				OutputLine += MathWebsiteCommon.MatriX.cMatrix.GenerateDivisionRow(MyDivisionRow, "DivisionDTD", true, true, false);
			}
			else
			{
				MathAlgoLibrary.cAddString.AddString
					(
						"We know 1" + KGKL[iType] + "= 1000" + GMML[iType],
						MathAlgoLibrary.EColorName.EOrange_, "", ""
					);
				MathAlgoLibrary.cAddString.AddString
					(
						"Divide the " + GMML[iType] + " by 1000",
						MathAlgoLibrary.EColorName.EAqua_, "", ""
					);
				MathAlgoLibrary.cAddString.AddString
					(
						MassinGramML.ToString() + GMML[iType] + "=" + MassinGramML.ToString() + "÷ 1000 " + KGKL[iType],
						MathAlgoLibrary.EColorName.EAqua_, "", ""
					);
				OutputLine += MathAlgoLibrary.cAddString.AddStringToFinalStringNoheading(1, "ValueNoWrap");


				// Integer part of the result, e.g. (2350 - 350) / 1000 = 2.
				MathAlgoLibrary.cAddString.AddString
					(
						"=" + ((MassinGramML - MassinGramML % 1000) / 1000).ToString(),
						MathAlgoLibrary.EColorName.EChocolate_, "", ""
					);
				MathAlgoLibrary.cAddString.AddString
					(
						".",
						MathAlgoLibrary.EColorName.EYellow_, "", ""
					);
				// Below 1000 the fraction comes from the double quotient with its leading "0." cut
				// off, so 5 gives "0.005" and then "005", and 0 gives "0"; otherwise the remainder
				// is zero-padded to three digits, so 2350 gives "350".
				if (MassinGramML < 1000)
				{
					string MyString = (Convert.ToDouble(MassinGramML) / 1000.0).ToString();
					MathAlgoLibrary.cAddString.AddString
					(
					MyString.Length > 2 ? MyString.Substring(2, MyString.Length - 2) : "0",
					MathAlgoLibrary.EColorName.EOrange_, "", ""
				   );
				}
				else
				{
					MathAlgoLibrary.cAddString.AddString
						(
							(MassinGramML % 1000).ToString("000"),
							MathAlgoLibrary.EColorName.EOrange_, "", ""
						);
				}

				OutputLine += MathAlgoLibrary.cAddString.AddStringToFinalStringOneLine(1, "ValueNoWrap");
			}

			OutputLine += "</table>";
			return OutputLine;
		}
	}
}
