/*
 * Checks how Module1.monitor paints the form for each kind of reply, and runs the program against
 * a Python board stub. Monitor sets SorI before handing over a reply, and it returns the single
 * form from MyProject.Forms. Every test therefore sees the same Form1, and earlier replies carry
 * over. Colors turns a bit string into the expected LawnGreen or Red colours.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using kta323tester.My;
using Xunit;

namespace kta323tester.Tests
{
	public class Form1Tests
	{
		private static Form1 Monitor(byte sorI, string reply)
		{
			Module1.SorI = sorI;
			Module1.monitor(reply);
			return MyProject.Forms.Form1;
		}

		private static Color[] Relays(Form1 form)
		{
			return new Control[] { form.Button1, form.Button2, form.Button3, form.Button4, form.Button5, form.Button6, form.Button7, form.Button8, form.Button9, form.Button10 }.Select(c => c.BackColor).ToArray();
		}

		private static Color[] Colors(string bits)
		{
			return bits.Select(bit => bit == '1' ? Color.LawnGreen : Color.Red).ToArray();
		}

		[Fact]
		public void RelayWordLightsButtons()
		{
			// 5 is binary 101, so relays 1 and 3 light. With 255 all eight relays are on and All
			// On lights, and with 0 only All Off lights.
			Assert.Equal(Colors("1010000000"), Relays(Monitor(0, "#00 5\r")));
			Assert.Equal(Color.Black, MyProject.Forms.Form1.Button1.ForeColor);
			Assert.Equal(Color.White, MyProject.Forms.Form1.Button2.ForeColor);
			Assert.Equal(Colors("1111111110"), Relays(Monitor(0, "#00 255\r")));
			Assert.Equal(Colors("0000000001"), Relays(Monitor(0, "#00 0\r")));
		}

		[Fact]
		public void InputBitsLightPanels()
		{
			// 10 is binary 1010, so inputs 2 and 4 light.
			Form1 form = Monitor(1, "#00 10\r");
			Assert.Equal(Colors("0101"), new[] { form.Panel1, form.Panel2, form.Panel3, form.Panel4 }.Select(p => p.BackColor));
		}

		[Fact]
		public void AnalogueValuesShowUnlessReplyHasNoSpace()
		{
			Form1 form = Monitor(2, "#00 100 512 1023\r");
			Assert.Equal(new[] { "100", "512", "1023" }, new[] { form.Label4.Text, form.Label5.Text, form.Label6.Text });
			Assert.Equal(new[] { 100, 512, 1023 }, new[] { form.ProgressBar1.Value, form.ProgressBar2.Value, form.ProgressBar3.Value });
			// A reply with no space leaves the earlier 100 on screen.
			Monitor(2, "#00\r");
			Assert.Equal("100", form.Label4.Text);
		}

		[Fact]
		public void TalksToTheBoard()
		{
			string board = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs/board.py");
			Process process = Process.Start(new ProcessStartInfo("python3", board + " 5 100 512 1023") { UseShellExecute = false, RedirectStandardOutput = true });
			Form1 form = MyProject.Forms.Form1;
			try
			{
				form.Show();
				// The first line the stub prints is used as the port name.
				form.ComboBox1.Text = process.StandardOutput.ReadLine();
				form.Button11.PerformClick();
				form.Button3.PerformClick();
				Wait(() => Relays(form).SequenceEqual(Colors("0010000000")) && form.Panel3.BackColor == Color.LawnGreen && form.Label6.Text == "1023");
				// Panels 1 and 3 light, matching the 5 given to the stub.
				Assert.Equal(Colors("1010"), new[] { form.Panel1, form.Panel2, form.Panel3, form.Panel4 }.Select(p => p.BackColor));
				Assert.Equal(new[] { "100", "512", "1023" }, new[] { form.Label4.Text, form.Label5.Text, form.Label6.Text });
				form.Button10.PerformClick();
				Wait(() => Relays(form).SequenceEqual(Colors("0000000001")));
			}
			finally
			{
				form.Timer1.Stop();
				form.SerialPort1.Close();
				process.Kill();
			}
		}

		private static void Wait(Func<bool> condition)
		{
			Stopwatch watch = Stopwatch.StartNew();
			// DoEvents lets Timer1 ticks run on this thread. After 10 s the final assert reports
			// the failure.
			while (!condition() && watch.ElapsedMilliseconds < 10000)
			{
				Application.DoEvents();
			}
			Assert.True(condition());
		}
	}
}
