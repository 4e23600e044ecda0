/*
 * Drives a board over a serial port with short text commands, one request at a time. Connect opens
 * the chosen port and starts a 100 ms timer. Each tick either writes one line or reads one reply,
 * switching on the shared flag Module1.txNext, so a new request goes out only after the last reply
 * was read. Relay buttons only store a pending command, which the next send turn prefers over the
 * rotating status queries chosen by Module1.SorI. Every reply line goes to Module1.monitor.
 */
using Microsoft.VisualBasic;
using System;
using System.Drawing;
using System.IO.Ports;
using System.Windows.Forms;

namespace kta323tester
{
	public class Form1 : Form
	{
		internal Button Button1 = new Button(), Button2 = new Button(), Button3 = new Button(), Button4 = new Button();
		internal Button Button5 = new Button(), Button6 = new Button(), Button7 = new Button(), Button8 = new Button();
		internal Button Button9 = new Button(), Button10 = new Button(), Button11 = new Button();
		internal Panel Panel1 = new Panel(), Panel2 = new Panel(), Panel3 = new Panel(), Panel4 = new Panel();
		internal ProgressBar ProgressBar1 = new ProgressBar(), ProgressBar2 = new ProgressBar(), ProgressBar3 = new ProgressBar();
		internal Label Label1 = new Label(), Label2 = new Label(), Label3 = new Label();
		internal Label Label4 = new Label(), Label5 = new Label(), Label6 = new Label();
		internal ComboBox ComboBox1 = new ComboBox();
		internal SerialPort SerialPort1 = new SerialPort();
		internal Timer Timer1 = new Timer();
		// A relay command waiting for the next free turn, or null.
		private string command;

		public Form1()
		{
			Text = "kta323tester";
			ClientSize = new Size(335, 270);
			ComboBox1.SetBounds(10, 10, 235, 25);
			ComboBox1.Items.AddRange(SerialPort.GetPortNames());
			Button11.Text = "Connect";
			Button11.SetBounds(250, 10, 75, 25);
			Button11.Click += Button11_Click;
			Controls.AddRange(new Control[] { ComboBox1, Button11 });
			Button[] buttons = { Button1, Button2, Button3, Button4, Button5, Button6, Button7, Button8, Button9, Button10 };
			for (int i = 0; i < buttons.Length; i++)
			{
				// Indexes 0 to 7 are relays 1 to 8. Indexes 8 and 9 become All On and All Off with
				// Tag 0, so they send relay number 0.
				buttons[i].Text = i < 8 ? "Relay " + (i + 1) : i == 8 ? "All On" : "All Off";
				buttons[i].Tag = i < 8 ? i + 1 : 0;
				// Four buttons per row: i = 5 gives x = 10 + 1*80 = 90 and y = 45 + 1*30 = 75.
				buttons[i].SetBounds(10 + i % 4 * 80, 45 + i / 4 * 30, 75, 25);
				buttons[i].Click += Relay_Click;
				Controls.Add(buttons[i]);
			}
			Panel[] panels = { Panel1, Panel2, Panel3, Panel4 };
			for (int i = 0; i < panels.Length; i++)
			{
				panels[i].BorderStyle = BorderStyle.FixedSingle;
				panels[i].SetBounds(10 + i * 80, 140, 75, 25);
				Controls.Add(panels[i]);
			}
			ProgressBar[] bars = { ProgressBar1, ProgressBar2, ProgressBar3 };
			Label[] captions = { Label1, Label2, Label3 };
			Label[] values = { Label4, Label5, Label6 };
			for (int i = 0; i < bars.Length; i++)
			{
				captions[i].Text = "AN" + (i + 1);
				captions[i].SetBounds(10, 180 + i * 30, 40, 25);
				bars[i].Maximum = 1023;
				bars[i].SetBounds(55, 180 + i * 30, 200, 25);
				values[i].SetBounds(265, 180 + i * 30, 60, 25);
				Controls.AddRange(new Control[] { captions[i], bars[i], values[i] });
			}
			Timer1.Interval = 100;
			Timer1.Tick += Timer1_Tick;
		}

		private void Button11_Click(object sender, EventArgs e)
		{
			try
			{
				SerialPort1.PortName = ComboBox1.Text;
				SerialPort1.Open();
				// Lets the first tick send a query instead of waiting for a reply that was never
				// requested.
				Module1.txNext = true;
				Timer1.Start();
			}
			catch (Exception ex)
			{
				Interaction.MsgBox(ex.Message);
			}
		}

		private void Relay_Click(object sender, EventArgs e)
		{
			Button button = (Button)sender;
			// && binds before ||, so All On always sends ON and All Off always sends OF. A relay
			// button toggles, sending OF when it is already LawnGreen.
			bool on = button == Button9 || button != Button10 && button.BackColor != Color.LawnGreen;
			command = (on ? "@00 ON " : "@00 OF ") + button.Tag;
		}

		private void Timer1_Tick(object sender, EventArgs e)
		{
			if (Module1.txNext)
			{
				Module1.txNext = false;
				if (command == null)
				{
					// Steps 0, 1, 2, 0 so the queries rotate through RS, IS and AI, and SorI stays
					// set for monitor to read the reply with.
					Module1.SorI = (byte)((Module1.SorI + 1) % 3);
					SerialPort1.Write(new string[] { "@00 RS 0", "@00 IS 0", "@00 AI 0" }[Module1.SorI] + "\r");
				}
				else
				{
					SerialPort1.Write(command + "\r");
					// Cleared once sent, so the next free turn goes back to polling. A second
					// click before sending replaces the first.
					command = null;
				}
			}
			else if (SerialPort1.BytesToRead > 0)
			{
				Module1.monitor(SerialPort1.ReadLine());
				Module1.txNext = true;
			}
		}
	}
}
