/*
 * Decodes a space-separated reply string and paints the matching controls on the main form.
 * monitor drops the text up to the first space and splits the rest into up to three numeric
 * fields. The shared static SorI decides how they are read. Relay and input replies use the first
 * field as a bit mask, while analogue replies show all three fields as labels and progress bars.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Drawing;
using System.Windows.Forms;
using kta323tester.My;

namespace kta323tester
{
	[StandardModule]
	internal sealed class Module1
	{
		public static bool txNext;
		public static byte SorI;

		public static void monitor(string rxstr)
		{
			string first;
			string second;
			string third;
			// A reply with no space leaves every field empty, and the method returns before
			// touching the form.
			bool hasData = Strings.InStr(rxstr, " ", CompareMethod.Binary) != 0;
			if (hasData)
			{
				first = AfterFirstSpace(rxstr);
			}
			else
			{
				first = "";
			}
			if (Strings.InStr(first, " ", CompareMethod.Binary) != 0)
			{
				second = AfterFirstSpace(first);
				// Left keeps the space, so "X 5 10 20" gives first "5 " and second "10 20"; Val
				// ignores the trailing space.
				first = Strings.Left(first, Strings.InStr(first, " ", CompareMethod.Binary));
			}
			else
			{
				second = "";
			}
			if (Strings.InStr(second, " ", CompareMethod.Binary) != 0)
			{
				third = AfterFirstSpace(second) + " ";
				second = Strings.Left(second, Strings.InStr(second, " ", CompareMethod.Binary));
			}
			else
			{
				third = "";
			}
			if (!hasData)
			{
				return;
			}
			Form1 form = MyProject.Forms.Form1;
			// SorI selects how the reply is read: 0 for the eight relays, 1 for the four inputs,
			// 2 for the three analogue values.
			switch (SorI)
			{
				case 0:
				{
					// Example: a value of 5 is binary 101, so Button1 and Button3 turn green and
					// the other six turn red.
					int value = checked((int)Math.Round(Conversion.Val(first)));
					Control[] buttons = new Control[]
					{
						form.Button1, form.Button2, form.Button3, form.Button4,
						form.Button5, form.Button6, form.Button7, form.Button8
					};
					int mask = 1;
					for (int bit = 0; bit < buttons.Length; bit++)
					{
						ShowState(buttons[bit], (value & mask) == mask);
						mask = checked(mask * 2);
					}
					// 255 means all eight relays are on.
					ShowState(form.Button9, value == 255);
					// Button10 lights only when every relay bit is clear.
					ShowState(form.Button10, value == 0);
					break;
				}
				case 1:
				{
					int value = checked((int)Math.Round(Conversion.Val(first)));
					Control[] panels = new Control[]
					{
						form.Panel1, form.Panel2, form.Panel3, form.Panel4
					};
					int mask = 1;
					for (int bit = 0; bit < panels.Length; bit++)
					{
						// Only the low four bits are tested; any higher bits are ignored.
						panels[bit].BackColor = (value & mask) == mask ? Color.LawnGreen : Color.Red;
						mask = checked(mask * 2);
					}
					break;
				}
				case 2:
					form.Label4.Text = Conversions.ToString(Conversion.Val(first));
					form.Label5.Text = Conversions.ToString(Conversion.Val(second));
					form.Label6.Text = Conversions.ToString(Conversion.Val(third));
					// ProgressBar.Value throws if the rounded value lies outside the bar's Minimum
					// to Maximum range.
					form.ProgressBar1.Value = checked((int)Math.Round(Conversion.Val(first)));
					form.ProgressBar2.Value = checked((int)Math.Round(Conversion.Val(second)));
					form.ProgressBar3.Value = checked((int)Math.Round(Conversion.Val(third)));
					break;
			}
		}

		private static string AfterFirstSpace(string text)
		{
			// With no space, InStr returns 0 and the whole string comes back unchanged.
			return Strings.Right(text, checked(Strings.Len(text) - Strings.InStr(text, " ", CompareMethod.Binary)));
		}

		/// <summary>
		/// Green with black text marks on; red with white text marks off.
		/// </summary>
		private static void ShowState(Control control, bool isOn)
		{
			if (isOn)
			{
				control.BackColor = Color.LawnGreen;
				control.ForeColor = Color.Black;
			}
			else
			{
				control.BackColor = Color.Red;
				control.ForeColor = Color.White;
			}
		}
	}
}
