/*
 * Shows the first step of the update dialog, where the user picks the serial COM port, and reports
 * the choice through the static TForm1.ComPort field. When the form is shown, the Shown handler
 * resets ComPort to 0, picks a device picture from TForm1.HerstellerID and TForm1.DeviceID, and
 * fills the port list. The list holds either COM1 to COM13 without checking, when the first
 * command-line argument is "nocheck", or only the ports that ComPortAvailable can open. Continue
 * turns the selected name into a port number and closes the form, while Cancel ends the whole
 * application.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace FlashUpdate
{
	public class TForm2 : System.Windows.Forms.Form
	{
		public GroupBox GroupBox2;
		public Label Label2;
		public Label Label1;
		public Label Label3;
		public PictureBox Image1;
		public ComboBox ComboBox1;
		public Button Button5;
		public Button Button1;
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Used only to test whether a port can be opened; it is added to the components container
		/// in InitializeComponent.
		/// </summary>
		private System.IO.Ports.SerialPort serialPort1;
		private System.Windows.Forms.ToolTip toolTip1;
		public TForm2()
		{
			InitializeComponent();
		}
		/// <summary>
		/// Returns true when the named port can be opened, then closes it again so the port stays
		/// free for later use. Any exception from Open, such as a port that does not exist or is
		/// held by another program, gives false.
		/// </summary>
		public bool ComPortAvailable(string Port)
		{
			serialPort1.PortName = Port;
			try {
				serialPort1.Open();
			} catch {
				return false;
			}
			serialPort1.Close();
			return true;
		}
		/// <summary>
		/// Sets TForm1.ComPort to the number in the selected name, so "COM7" gives 7. A name that
		/// matches none of COM1 to COM13 leaves the 0 set in the Shown handler.
		/// </summary>
		public void Button5Click(object Sender, System.EventArgs e)
		{
			// With an empty list SelectedIndex is -1 and there is nothing to read, so the step closes
			// with ComPort still 0, meaning no port was chosen.
			if (ComboBox1.SelectedIndex < 0) {
				Close();
				return;
			}
			// COM1 is compared by string value; the other names are compared as object references.
			if (ComboBox1.Items[ComboBox1.SelectedIndex].ToString() == "COM1") {
				TForm1.ComPort = 1;
			}
			// These reference comparisons match because the list items come from the same string
			// literals in this class, and C# interns identical literals, so both sides are the
			// same string object.
			if (ComboBox1.Items[ComboBox1.SelectedIndex] == (object)"COM2") {
				TForm1.ComPort = 2;
			}
			if (ComboBox1.Items[ComboBox1.SelectedIndex] == (object)"COM3") {
				TForm1.ComPort = 3;
			}
			if (ComboBox1.Items[ComboBox1.SelectedIndex] == (object)"COM4") {
				TForm1.ComPort = 4;
			}
			if (ComboBox1.Items[ComboBox1.SelectedIndex] == (object)"COM5") {
				TForm1.ComPort = 5;
			}
			if (ComboBox1.Items[ComboBox1.SelectedIndex] == (object)"COM6") {
				TForm1.ComPort = 6;
			}
			if (ComboBox1.Items[ComboBox1.SelectedIndex] == (object)"COM7") {
				TForm1.ComPort = 7;
			}
			if (ComboBox1.Items[ComboBox1.SelectedIndex] == (object)"COM8") {
				TForm1.ComPort = 8;
			}
			if (ComboBox1.Items[ComboBox1.SelectedIndex] == (object)"COM9") {
				TForm1.ComPort = 9;
			}
			if (ComboBox1.Items[ComboBox1.SelectedIndex] == (object)"COM10") {
				TForm1.ComPort = 10;
			}
			if (ComboBox1.Items[ComboBox1.SelectedIndex] == (object)"COM11") {
				TForm1.ComPort = 11;
			}
			if (ComboBox1.Items[ComboBox1.SelectedIndex] == (object)"COM12") {
				TForm1.ComPort = 12;
			}
			if (ComboBox1.Items[ComboBox1.SelectedIndex] == (object)"COM13") {
				TForm1.ComPort = 13;
			}
			Close();
		}
		public void FormShow(object Sender)
		{
		}
		/// <summary>
		/// Application.Exit ends the whole program, not only this form, so no later step runs after
		/// Cancel.
		/// </summary>
		public void Button1Click(object Sender, System.EventArgs e)
		{
			Application.Exit();
		}
		/// <summary>
		/// Runs each time the form is first shown, so the port choice, picture and list are rebuilt
		/// from the current TForm1 values rather than kept from the designer.
		/// </summary>
		private void TForm2_Shown(object sender, System.EventArgs e)
		{
			// Resetting first means closing the form without a valid selection reports 0, meaning
			// no port.
			TForm1.ComPort = 0;
			// Selects by manufacturer ID, then by device ID; any pair not listed falls back to the
			// generic Leak_Detector picture. For example, HerstellerID 1 with DeviceID 30 shows
			// the LDS2010 image, and HerstellerID 4 shows the fallback.
			switch (TForm1.HerstellerID) {
				case 1:
					switch (TForm1.DeviceID) {
						case 1:
							Image1.Image = new Bitmap(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("fupdate3.UL1000_lila.png"));
							break;
						case 2:
							Image1.Image = new Bitmap(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("fupdate3.UL5000_lila.png"));
							break;
						case 3:
							Image1.Image = new Bitmap(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("fupdate3.UL1000_lila.png"));
							break;
						case 4:
							Image1.Image = new Bitmap(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("fupdate3.Modul1000_lila.png"));
							break;
						case 6:
							Image1.Image = new Bitmap(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("fupdate3.UL3xxx_lila.png"));
							break;
						case 10:
							Image1.Image = new Bitmap(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("fupdate3.Ectotec_lila.png"));
							break;
						case 11:
							Image1.Image = new Bitmap(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("fupdate3.Protec_lila.png"));
							break;
						case 20:
							Image1.Image = new Bitmap(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("fupdate3.LDS2010_lila.png"));
							break;
						case 30:
							Image1.Image = new Bitmap(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("fupdate3.LDS2010_lila.png"));
							break;
						case 31:
							Image1.Image = new Bitmap(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("fupdate3.LDS2010_lila.png"));
							break;
						case 40:
							Image1.Image = new Bitmap(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("fupdate3.T_Guard_lila.png"));
							break;
						case 45:
							Image1.Image = new Bitmap(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("fupdate3.LDS3000.png"));
							break;
						case 50:
							Image1.Image = new Bitmap(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("fupdate3.HLD6000_lila.png"));
							break;
						default:
							Image1.Image = new Bitmap(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("fupdate3.Leak_Detector.png"));
							break;
					}
					break;
				case 2:
					switch (TForm1.DeviceID) {
						case 1:
						case 2:
						case 3:
						case 4:
							Image1.Image = new Bitmap(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("fupdate3.Phoenix_lila.png"));
							break;
						default:
							Image1.Image = new Bitmap(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("fupdate3.Leak_Detector.png"));
							break;
					}
					break;
				case 7:
					switch (TForm1.DeviceID) {
						case 1:
						case 2:
						case 3:
						case 4:
							Image1.Image = new Bitmap(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("fupdate3.ELD500.png"));
							break;
						default:
							Image1.Image = new Bitmap(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("fupdate3.Leak_Detector.png"));
							break;
					}
					break;
				case 3:
					switch (TForm1.DeviceID) {
						case 1:
						case 2:
						case 3:
						case 4:
							Image1.Image = new Bitmap(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("fupdate3.HLT5xx_lila.png"));
							break;
						case 20:
							Image1.Image = new Bitmap(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("fupdate3.PVWise.png"));
							// Only for HerstellerID 3 with DeviceID 20 is the cable note replaced,
							// reversing the designer text that asks for a straight-through cable.
							Label1.Text = "Please use a null-modem cable (cross-over cable) to connect your PC with the RADIO TRANSMITTER port of the MINITest. Do NOT use a standard RS232 cable (straight-through connection)!";
							break;
						default:
							Image1.Image = new Bitmap(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("fupdate3.Leak_Detector.png"));
							break;
					}
					break;
				case 5:
					switch (TForm1.DeviceID) {
						case 1:
							Image1.Image = new Bitmap(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("fupdate3.TitanTest_lila.png"));
							break;
						default:
							Image1.Image = new Bitmap(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("fupdate3.Leak_Detector.png"));
							break;
					}
					break;
				case 6:
					switch (TForm1.DeviceID) {
						case 1:
							Image1.Image = new Bitmap(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("fupdate3.ZQJ3000_lila.png"));
							break;
						default:
							Image1.Image = new Bitmap(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("fupdate3.Leak_Detector.png"));
							break;
					}
					break;
				default:
					Image1.Image = new Bitmap(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("fupdate3.Leak_Detector.png"));
					break;
			}
			// Clearing prevents the port names from being added twice when the form is shown
			// again.
			ComboBox1.Items.Clear();
			string[] Args = Environment.GetCommandLineArgs();
			// Args[0] is the program path, so Args[1] is the first user argument, compared without
			// regard to case. Any other first argument leaves the list empty with no message, and
			// Continue then closes with ComPort 0.
			if (Args.Length >= 2) {
				if (Args[1].ToLower() == "nocheck") {
					ComboBox1.Items.Add("COM1");
					ComboBox1.Items.Add("COM2");
					ComboBox1.Items.Add("COM3");
					ComboBox1.Items.Add("COM4");
					ComboBox1.Items.Add("COM5");
					ComboBox1.Items.Add("COM6");
					ComboBox1.Items.Add("COM7");
					ComboBox1.Items.Add("COM8");
					ComboBox1.Items.Add("COM9");
					ComboBox1.Items.Add("COM10");
					ComboBox1.Items.Add("COM11");
					ComboBox1.Items.Add("COM12");
					ComboBox1.Items.Add("COM13");
					// Preselecting the first entry lets Continue proceed without the user touching
					// the list.
					ComboBox1.SelectedIndex = 0;
				}
			} else {
				// Each probe briefly opens and closes the port, so a port that another application
				// holds is left out.
				if (ComPortAvailable("COM1")) {
					ComboBox1.Items.Add("COM1");
				}
				if (ComPortAvailable("COM2")) {
					ComboBox1.Items.Add("COM2");
				}
				if (ComPortAvailable("COM3")) {
					ComboBox1.Items.Add("COM3");
				}
				if (ComPortAvailable("COM4")) {
					ComboBox1.Items.Add("COM4");
				}
				if (ComPortAvailable("COM5")) {
					ComboBox1.Items.Add("COM5");
				}
				if (ComPortAvailable("COM6")) {
					ComboBox1.Items.Add("COM6");
				}
				if (ComPortAvailable("COM7")) {
					ComboBox1.Items.Add("COM7");
				}
				if (ComPortAvailable("COM8")) {
					ComboBox1.Items.Add("COM8");
				}
				if (ComPortAvailable("COM9")) {
					ComboBox1.Items.Add("COM9");
				}
				if (ComPortAvailable("COM10")) {
					ComboBox1.Items.Add("COM10");
				}
				if (ComPortAvailable("COM11")) {
					ComboBox1.Items.Add("COM11");
				}
				if (ComPortAvailable("COM12")) {
					ComboBox1.Items.Add("COM12");
				}
				if (ComPortAvailable("COM13")) {
					ComboBox1.Items.Add("COM13");
				}
				// When no port can be opened, the user is told and the application exits instead
				// of showing an empty list.
				if (ComboBox1.Items.Count > 0) {
					ComboBox1.SelectedIndex = 0;
				} else {
					MessageBox.Show("No serial COM port available!!\rYour serial port may be locked by another application!", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
					Application.Exit();
				}
			}
		}
		/// <summary>
		/// Creates the controls and places the picker, labels and picture inside GroupBox2. It
		/// wires Continue, Cancel and the Shown handler, and sets Label1's default straight-through
		/// cable note. Image1 has a left padding of 200, which places the device picture set in the
		/// Shown handler to the right of the computer background image.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TForm2));
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.GroupBox2 = new System.Windows.Forms.GroupBox();
			this.ComboBox1 = new System.Windows.Forms.ComboBox();
			this.Label2 = new System.Windows.Forms.Label();
			this.Label1 = new System.Windows.Forms.Label();
			this.Label3 = new System.Windows.Forms.Label();
			this.Image1 = new System.Windows.Forms.PictureBox();
			this.Button5 = new System.Windows.Forms.Button();
			this.Button1 = new System.Windows.Forms.Button();
			this.serialPort1 = new System.IO.Ports.SerialPort(this.components);
			this.GroupBox2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.Image1)).BeginInit();
			this.SuspendLayout();
			// 
			// GroupBox2
			// 
			this.GroupBox2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.GroupBox2.Controls.Add(this.ComboBox1);
			this.GroupBox2.Controls.Add(this.Label2);
			this.GroupBox2.Controls.Add(this.Label1);
			this.GroupBox2.Controls.Add(this.Label3);
			this.GroupBox2.Controls.Add(this.Image1);
			this.GroupBox2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.GroupBox2.Location = new System.Drawing.Point(7, 8);
			this.GroupBox2.Name = "GroupBox2";
			this.GroupBox2.Size = new System.Drawing.Size(442, 289);
			this.GroupBox2.TabIndex = 0;
			this.GroupBox2.TabStop = false;
			this.GroupBox2.Text = "Step 1:";
			// 
			// ComboBox1
			// 
			this.ComboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ComboBox1.ItemHeight = 15;
			this.ComboBox1.Location = new System.Drawing.Point(328, 48);
			this.ComboBox1.Name = "ComboBox1";
			this.ComboBox1.Size = new System.Drawing.Size(97, 23);
			this.ComboBox1.TabIndex = 0;
			// 
			// Label2
			// 
			this.Label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.Label2.Location = new System.Drawing.Point(8, 24);
			this.Label2.Name = "Label2";
			this.Label2.Size = new System.Drawing.Size(425, 33);
			this.Label2.TabIndex = 0;
			this.Label2.Text = "Connect the leak detector with a serial  COM port (RS232) of your PC and select " +
                "the port number:";
			this.Label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// Label1
			// 
			this.Label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.Label1.Location = new System.Drawing.Point(8, 232);
			this.Label1.Name = "Label1";
			this.Label1.Size = new System.Drawing.Size(401, 49);
			this.Label1.TabIndex = 1;
			this.Label1.Text = "Please use a standard RS232 cable (straight-through connection). Do NOT use a null" +
                "-modem cable, also called cross-over cable!";
			this.Label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// Label3
			// 
			this.Label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.Label3.Location = new System.Drawing.Point(8, 216);
			this.Label3.Name = "Label3";
			this.Label3.Size = new System.Drawing.Size(201, 17);
			this.Label3.TabIndex = 2;
			this.Label3.Text = "Note:";
			this.Label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// Image1
			// 
			this.Image1.BackgroundImage = global::fupdate3.Properties.Resources.Computer_256_neu2;
			this.Image1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.Image1.Location = new System.Drawing.Point(52, 90);
			this.Image1.Name = "Image1";
			this.Image1.Padding = new System.Windows.Forms.Padding(200, 0, 0, 0);
			this.Image1.Size = new System.Drawing.Size(373, 113);
			this.Image1.TabIndex = 3;
			this.Image1.TabStop = false;
			// 
			// Button5
			// 
			this.Button5.BackColor = System.Drawing.SystemColors.ButtonFace;
			this.Button5.Location = new System.Drawing.Point(456, 264);
			this.Button5.Name = "Button5";
			this.Button5.Size = new System.Drawing.Size(81, 33);
			this.Button5.TabIndex = 1;
			this.Button5.Text = "Continue";
			this.Button5.UseVisualStyleBackColor = true;
			this.Button5.Click += new System.EventHandler(this.Button5Click);
			// 
			// Button1
			// 
			this.Button1.BackColor = System.Drawing.SystemColors.ButtonFace;
			this.Button1.Location = new System.Drawing.Point(456, 223);
			this.Button1.Name = "Button1";
			this.Button1.Size = new System.Drawing.Size(81, 33);
			this.Button1.TabIndex = 2;
			this.Button1.Text = "Cancel";
			this.Button1.UseVisualStyleBackColor = true;
			this.Button1.Click += new System.EventHandler(this.Button1Click);
			// 
			// TForm2
			// 
			this.AutoScroll = true;
			this.BackColor = System.Drawing.SystemColors.ButtonFace;
			this.ClientSize = new System.Drawing.Size(544, 306);
			this.Controls.Add(this.GroupBox2);
			this.Controls.Add(this.Button5);
			this.Controls.Add(this.Button1);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Location = new System.Drawing.Point(377, 272);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "TForm2";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "FlashUpdate";
			this.TransparencyKey = System.Drawing.Color.Fuchsia;
			this.Shown += new System.EventHandler(this.TForm2_Shown);
			this.GroupBox2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.Image1)).EndInit();
			this.ResumeLayout(false);

		}
	}
}
