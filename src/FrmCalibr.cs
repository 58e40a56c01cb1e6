/*
 * A WinForms page for calibrating a meter and setting its clock. It also clears energy, demand and
 * event records on the meter. Each step is one button, and every device call takes the connection
 * settings (IP and port, or serial port settings) from GlobalClass plus a device address.
 * Calibration buttons are grouped by kind and share a click handler per group, which picks the
 * step from the clicked button's Name. The enter/exit button switches all four calibration groups
 * on or off together. The clock section moves time between the text box, the PC clock and the
 * device as a "yyyy-MM-dd HH:mm:ss" string.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BaseData;
using Language;
namespace FENMEFEN
{
	/// <summary>
	/// Holds no calibration state of its own: the only mode flag is the BackColor of
	/// btn_EnterOrExit, and the device is expected to track which steps have run.
	/// </summary>
	public class FrmCalibr : System.Windows.Forms.Form
	{
		/// <summary>
		/// Assigned only in SetMultiLanguage; the time, read and clear handlers read their failure
		/// messages from it.
		/// </summary>
		private Ini ini;
		private GroupBox gb_InputSingleCalibration;
		private Button btn_ACSave;

		private System.ComponentModel.IContainer components = null;
		private Button btn_UIZero;
		private Button btn_Phasic;
		private Button btn_UIFull;
		private Button btn_EnterOrExit;
		private GroupBox gb_AC;
		private Button btn_Xw;
		private Button btn_Pw;
		private Button btn_Save;
		private Button btn_fu;
		private Button btn_Py;
		private Button btn_UI;
		private GroupBox gb_DC;
		private Button btn_DCsave;
		private Button btn_Zero;
		private Button btn_DCp;
		private Button btn_DCdeviator;
		private GroupBox gb_DCModule;
		private Button btn_MDCSave;
		private Button btn_MZero;
		private Button btn_MDCdeviator;
		private Button btn_DCui;
		private Button btn_MDCui;

		/// <summary>
		/// Read once when the form is created, so a later change to GlobalClass.strAddress does not
		/// reach the calibration calls, while btn_Read_Click and btn_Engeryclear_Click read
		/// GlobalClass.strAddress each time.
		/// </summary>
		private String Address = GlobalClass.strAddress.ToString();

		private Button btn_TimeCal;
		private TextBox textBox1;
		private Label label1;
		private Button btn_Read;
		private Button btn_GetNowtime;
		private Button btn_Engeryclear;

		public FrmCalibr()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Forces a 9-point font, keeping the inherited family and style, before the localized
		/// texts are applied.
		/// </summary>
		private void FrmCalibr_Load(object sender, EventArgs e)
		{
			this.MaximizeBox = true;

			this.Font = new Font(this.Font.FontFamily, 9, this.Font.Style);

			SetMultiLanguage();
		}
		/// <summary>
		/// Localizes only the clock and clear controls; the calibration buttons keep their designer
		/// texts.
		/// </summary>
		private void SetMultiLanguage()
		{
			try
			{
				#region   
				// GlobalClass.strLanguage selects the language file; any failure here or in a
				// lookup is only logged, and the designer texts stay.
				ini = new Language.Ini(GlobalClass.strLanguage);

				//校时部分
				this.label1.Text = ini.ReadValue("Calibration", "Time");
				this.btn_Read.Text = ini.ReadValue("Setup", "Upload");
				this.btn_TimeCal.Text = ini.ReadValue("Calibration", "TimeCalibration");
				this.btn_GetNowtime.Text = ini.ReadValue("Calibration", "GetTheCurrentTime");
				this.btn_Engeryclear.Text=ini.ReadValue("Calibration", "Clear");

				#endregion
			}
			catch (Exception error)
			{
				BaseData.BaseData.WriteLog(GlobalClass.blWriteLog, "FrmCalibr:SetMultiLanguage():" + error.ToString());
			}
		}

		/// <summary>
		/// Shared by every button in gb_AC (btn_fu, btn_UI, btn_Py, btn_Pw, btn_Xw, btn_Save); the
		/// numbered button texts give the order the steps are meant to be run in.
		/// </summary>
		private void btn_fu_Click(object sender, EventArgs e)
		{
			Button btn = (Button)sender;
			String msg = "";
			// Dispatches on the control's Name, so renaming a button in the designer silently
			// sends it to the default branch, which does nothing.
			switch (btn.Name)
			{
				case ("btn_fu"):
					// The step runs only if the operator answers OK to the prompt that the source
					// is connected; Cancel skips the device call entirely.
					if (DialogResult.OK == MessageBox.Show("确认源已接入?", "", MessageBoxButtons.OKCancel, MessageBoxIcon.Question))
					{
						// A false return shows a failure box; success is silent, so the operator
						// moves to the next step without a confirmation.
						if (false == FENMEFEN.SetfuCalibration(GlobalClass.strIP,
						   GlobalClass.iPort,
						   GlobalClass.strPortName,
						   GlobalClass.iBaudRate,
						   GlobalClass.iDatabits,
						   GlobalClass.strParity,
						   GlobalClass.strStopbits,
						   GlobalClass.iWritetimeout,
						   GlobalClass.iReadtimeout, Address, ref msg))
						{
							MessageBox.Show("复位系数校准失败");
						}

					}
					break;
				case ("btn_UI"):
					if (DialogResult.OK == MessageBox.Show("确认源已接入?", "", MessageBoxButtons.OKCancel, MessageBoxIcon.Question))
					{
						if (false == FENMEFEN.SetUICalibration(GlobalClass.strIP,
						   GlobalClass.iPort,
						   GlobalClass.strPortName,
						   GlobalClass.iBaudRate,
						   GlobalClass.iDatabits,
						   GlobalClass.strParity,
						   GlobalClass.strStopbits,
						   GlobalClass.iWritetimeout,
						   GlobalClass.iReadtimeout, Address, ref msg))
						{
							MessageBox.Show("电压电流校准失败");
						}

					}
					break;
				case ("btn_Py"):
					if (DialogResult.OK == MessageBox.Show("确认源已接入?", "", MessageBoxButtons.OKCancel, MessageBoxIcon.Question))
					{
						if (false == FENMEFEN.SetPyCalibration(GlobalClass.strIP,
						   GlobalClass.iPort,
						   GlobalClass.strPortName,
						   GlobalClass.iBaudRate,
						   GlobalClass.iDatabits,
						   GlobalClass.strParity,
						   GlobalClass.strStopbits,
						   GlobalClass.iWritetimeout,
						   GlobalClass.iReadtimeout, Address, ref msg))
						{
							MessageBox.Show("有功校准失败");
						}

					}
					break;
				case ("btn_Pw"):
					if (DialogResult.OK == MessageBox.Show("确认源已接入?", "", MessageBoxButtons.OKCancel, MessageBoxIcon.Question))
					{
						if (false == FENMEFEN.SetPwCalibration(GlobalClass.strIP,
						   GlobalClass.iPort,
						   GlobalClass.strPortName,
						   GlobalClass.iBaudRate,
						   GlobalClass.iDatabits,
						   GlobalClass.strParity,
						   GlobalClass.strStopbits,
						   GlobalClass.iWritetimeout,
						   GlobalClass.iReadtimeout, Address, ref msg))
						{
							MessageBox.Show("无功校准失败");
						}

					}
					break;
				case ("btn_Xw"):
					if (DialogResult.OK == MessageBox.Show("确认源已接入?", "", MessageBoxButtons.OKCancel, MessageBoxIcon.Question))
					{
						if (false == FENMEFEN.SetXwCalibration(GlobalClass.strIP,
						   GlobalClass.iPort,
						   GlobalClass.strPortName,
						   GlobalClass.iBaudRate,
						   GlobalClass.iDatabits,
						   GlobalClass.strParity,
						   GlobalClass.strStopbits,
						   GlobalClass.iWritetimeout,
						   GlobalClass.iReadtimeout, Address, ref msg))
						{
							MessageBox.Show("相位0.5L校准失败");
						}

					}
					break;
				// Saving needs no confirmation prompt and, unlike the steps, reports both success
				// and failure.
				case ("btn_Save"):
					if (FENMEFEN.SetSaveCalibration(GlobalClass.strIP,
						   GlobalClass.iPort,
						   GlobalClass.strPortName,
						   GlobalClass.iBaudRate,
						   GlobalClass.iDatabits,
						   GlobalClass.strParity,
						   GlobalClass.strStopbits,
						   GlobalClass.iWritetimeout,
						   GlobalClass.iReadtimeout, Address, ref msg))
					{
						MessageBox.Show("保存成功");
					}
					else
					{
						MessageBox.Show("保存失败");
					}
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// Toggles calibration mode, using the button's BackColor as the only record of which mode
		/// the form is in.
		/// </summary>
		private void btn_EnterOrExit_Click(object sender, EventArgs e)
		{
			try
			{
				String msg = "";
				// Transparent (the designer value) means not in calibration, so the first click
				// tries to enter.
				if (btn_EnterOrExit.BackColor == Color.Transparent)
				{
					if (FENMEFEN.SetEnterCalibration(GlobalClass.strIP,
					   GlobalClass.iPort,
					   GlobalClass.strPortName,
					   GlobalClass.iBaudRate,
					   GlobalClass.iDatabits,
					   GlobalClass.strParity,
					   GlobalClass.strStopbits,
					   GlobalClass.iWritetimeout,
					   GlobalClass.iReadtimeout, Address, ref msg))
					{
						// The text, colour and group states change only after the device accepts
						// the command, so a failed call leaves the form in its previous mode.
						btn_EnterOrExit.Text = "退出校准";
						btn_EnterOrExit.BackColor = Color.WhiteSmoke;
						// This sets only Enabled; the four groups keep the Visible value the
						// designer gave them.
						gb_AC.Enabled = true;
						gb_InputSingleCalibration.Enabled = true;
						gb_DC.Enabled = true;
						gb_DCModule.Enabled = true;
					}
					else
					{
						MessageBox.Show("进入校准失败");
					}
				}
				else
				{
					if (FENMEFEN.SetExitCalibration(GlobalClass.strIP,
					   GlobalClass.iPort,
					   GlobalClass.strPortName,
					   GlobalClass.iBaudRate,
					   GlobalClass.iDatabits,
					   GlobalClass.strParity,
					   GlobalClass.strStopbits,
					   GlobalClass.iWritetimeout,
					   GlobalClass.iReadtimeout, Address, ref msg))
					{
						btn_EnterOrExit.Text = "进入校准";
						btn_EnterOrExit.BackColor = Color.Transparent;
						gb_AC.Enabled = false;
						gb_InputSingleCalibration.Enabled = false;
						gb_DC.Enabled = false;
						gb_DCModule.Enabled = false;
					}
					else
					{
						MessageBox.Show("退出校准失败");
					}

				}
			}
			catch (Exception error)
			{
				// Any exception from the device layer is both shown to the operator and logged.
				MessageBox.Show(error.ToString());
				BaseData.BaseData.WriteLog(BaseData.GlobalClass.blWriteLog, "FrmCalibr:btn_EnterOrExit_Click(object sender, EventArgs e):" + error.ToString());
			}
		}

		/// <summary>
		/// Shared by the buttons of gb_InputSingleCalibration: zero, 100V/1A, 380V/5A and save.
		/// </summary>
		private void btn_UIZero_Click(object sender, EventArgs e)
		{
			Button btn = (Button)sender;
			String msg = "";
			switch (btn.Name)
			{
				case ("btn_UIZero"):
					if (DialogResult.OK == MessageBox.Show("确认源已接入?", "", MessageBoxButtons.OKCancel, MessageBoxIcon.Question))
					{
						if (false == FENMEFEN.SetUIZeroCalibration(GlobalClass.strIP,
						   GlobalClass.iPort,
						   GlobalClass.strPortName,
						   GlobalClass.iBaudRate,
						   GlobalClass.iDatabits,
						   GlobalClass.strParity,
						   GlobalClass.strStopbits,
						   GlobalClass.iWritetimeout,
						   GlobalClass.iReadtimeout, Address, ref msg))
						{
							MessageBox.Show("电压电流校零失败");
						}

					}
					break;
				case ("btn_UIFull"):
					if (DialogResult.OK == MessageBox.Show("确认源已接入?", "", MessageBoxButtons.OKCancel, MessageBoxIcon.Question))
					{
						if (false == FENMEFEN.SetUIFullCalibration(GlobalClass.strIP,
						   GlobalClass.iPort,
						   GlobalClass.strPortName,
						   GlobalClass.iBaudRate,
						   GlobalClass.iDatabits,
						   GlobalClass.strParity,
						   GlobalClass.strStopbits,
						   GlobalClass.iWritetimeout,
						   GlobalClass.iReadtimeout, Address, ref msg))
						{
							MessageBox.Show("电压电流校满失败");
						}

					}
					break;
				case ("btn_Phasic"):
					if (DialogResult.OK == MessageBox.Show("确认源已接入?", "", MessageBoxButtons.OKCancel, MessageBoxIcon.Question))
					{
						if (false == FENMEFEN.SetPhasicCalibration(GlobalClass.strIP,
						   GlobalClass.iPort,
						   GlobalClass.strPortName,
						   GlobalClass.iBaudRate,
						   GlobalClass.iDatabits,
						   GlobalClass.strParity,
						   GlobalClass.strStopbits,
						   GlobalClass.iWritetimeout,
						   GlobalClass.iReadtimeout, Address, ref msg))
						{
							MessageBox.Show("相位校准失败");
						}

					}
					break;
				// This group saves with SetSaveCalibration1, not the SetSaveCalibration used by
				// the AC group.
				case ("btn_ACSave"):
					if (FENMEFEN.SetSaveCalibration1(GlobalClass.strIP,
						   GlobalClass.iPort,
						   GlobalClass.strPortName,
						   GlobalClass.iBaudRate,
						   GlobalClass.iDatabits,
						   GlobalClass.strParity,
						   GlobalClass.strStopbits,
						   GlobalClass.iWritetimeout,
						   GlobalClass.iReadtimeout, Address, ref msg))
					{
						MessageBox.Show("保存成功");
					}
					else
					{
						MessageBox.Show("保存失败");
					}
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// Shared by the buttons of gb_DC: clear, DC offset, voltage/current, power and save.
		/// </summary>
		private void btn_Zero_Click(object sender, EventArgs e)
		{
			Button btn = (Button)sender;
			String msg = "";
			switch (btn.Name)
			{
				case ("btn_Zero"):
					if (DialogResult.OK == MessageBox.Show("确认源已接入?", "", MessageBoxButtons.OKCancel, MessageBoxIcon.Question))
					{
						if (false == FENMEFEN.SetDCZeroCalibration(GlobalClass.strIP,
						   GlobalClass.iPort,
						   GlobalClass.strPortName,
						   GlobalClass.iBaudRate,
						   GlobalClass.iDatabits,
						   GlobalClass.strParity,
						   GlobalClass.strStopbits,
						   GlobalClass.iWritetimeout,
						   GlobalClass.iReadtimeout, Address, ref msg))
						{
							MessageBox.Show("清零失败");
						}

					}
					break;
				case ("btn_DCdeviator"):
					if (DialogResult.OK == MessageBox.Show("确认源已接入?", "", MessageBoxButtons.OKCancel, MessageBoxIcon.Question))
					{
						if (false == FENMEFEN.SetDCdeviatorCalibration(GlobalClass.strIP,
						   GlobalClass.iPort,
						   GlobalClass.strPortName,
						   GlobalClass.iBaudRate,
						   GlobalClass.iDatabits,
						   GlobalClass.strParity,
						   GlobalClass.strStopbits,
						   GlobalClass.iWritetimeout,
						   GlobalClass.iReadtimeout, Address, ref msg))
						{
							MessageBox.Show("直流偏量校准失败");
						}

					}
					break;
				case ("btn_DCui"):
					if (DialogResult.OK == MessageBox.Show("确认源已接入?", "", MessageBoxButtons.OKCancel, MessageBoxIcon.Question))
					{
						if (false == FENMEFEN.SetDCuiCalibration(GlobalClass.strIP,
						   GlobalClass.iPort,
						   GlobalClass.strPortName,
						   GlobalClass.iBaudRate,
						   GlobalClass.iDatabits,
						   GlobalClass.strParity,
						   GlobalClass.strStopbits,
						   GlobalClass.iWritetimeout,
						   GlobalClass.iReadtimeout, Address, ref msg))
						{
							MessageBox.Show("电压电流校准失败");
						}

					}
					break;
				case ("btn_DCp"):
					if (DialogResult.OK == MessageBox.Show("确认源已接入?", "", MessageBoxButtons.OKCancel, MessageBoxIcon.Question))
					{
						if (false == FENMEFEN.SetDCpCalibration(GlobalClass.strIP,
						   GlobalClass.iPort,
						   GlobalClass.strPortName,
						   GlobalClass.iBaudRate,
						   GlobalClass.iDatabits,
						   GlobalClass.strParity,
						   GlobalClass.strStopbits,
						   GlobalClass.iWritetimeout,
						   GlobalClass.iReadtimeout, Address, ref msg))
						{
							MessageBox.Show("功率校准失败");
						}

					}
					break;
				case ("btn_DCsave"):
					// The DC group saves through SetDCSaveCalibration1.
					if (FENMEFEN.SetDCSaveCalibration1(GlobalClass.strIP,
						   GlobalClass.iPort,
						   GlobalClass.strPortName,
						   GlobalClass.iBaudRate,
						   GlobalClass.iDatabits,
						   GlobalClass.strParity,
						   GlobalClass.strStopbits,
						   GlobalClass.iWritetimeout,
						   GlobalClass.iReadtimeout, Address, ref msg))
					{
						MessageBox.Show("保存成功");
					}
					else
					{
						MessageBox.Show("保存失败");
					}
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// Shared by the buttons of gb_DCModule, which uses the module variants (SetMDC...) of the
		/// DC steps.
		/// </summary>
		private void btn_MZero_Click(object sender, EventArgs e)
		{
			Button btn = (Button)sender;
			String msg = "";
			switch (btn.Name)
			{
				case ("btn_MZero"):
					if (DialogResult.OK == MessageBox.Show("确认源已接入?", "", MessageBoxButtons.OKCancel, MessageBoxIcon.Question))
					{
						if (false == FENMEFEN.SetMDCZeroCalibration(GlobalClass.strIP,
						   GlobalClass.iPort,
						   GlobalClass.strPortName,
						   GlobalClass.iBaudRate,
						   GlobalClass.iDatabits,
						   GlobalClass.strParity,
						   GlobalClass.strStopbits,
						   GlobalClass.iWritetimeout,
						   GlobalClass.iReadtimeout, Address, ref msg))
						{
							MessageBox.Show("清零失败");
						}

					}
					break;
				case ("btn_MDCdeviator"):
					if (DialogResult.OK == MessageBox.Show("确认源已接入?", "", MessageBoxButtons.OKCancel, MessageBoxIcon.Question))
					{
						if (false == FENMEFEN.SetMDCdeviatorCalibration(GlobalClass.strIP,
						   GlobalClass.iPort,
						   GlobalClass.strPortName,
						   GlobalClass.iBaudRate,
						   GlobalClass.iDatabits,
						   GlobalClass.strParity,
						   GlobalClass.strStopbits,
						   GlobalClass.iWritetimeout,
						   GlobalClass.iReadtimeout, Address, ref msg))
						{
							MessageBox.Show("直流偏量校准失败");
						}

					}
					break;
				case ("btn_MDCui"):
					if (DialogResult.OK == MessageBox.Show("确认源已接入?", "", MessageBoxButtons.OKCancel, MessageBoxIcon.Question))
					{
						if (false == FENMEFEN.SetMDCuiCalibration(GlobalClass.strIP,
						   GlobalClass.iPort,
						   GlobalClass.strPortName,
						   GlobalClass.iBaudRate,
						   GlobalClass.iDatabits,
						   GlobalClass.strParity,
						   GlobalClass.strStopbits,
						   GlobalClass.iWritetimeout,
						   GlobalClass.iReadtimeout, Address, ref msg))
						{
							MessageBox.Show("电压电流校准失败");
						}

					}
					break;
				case ("btn_MDCSave"):
					if (FENMEFEN.SetMDCSaveCalibration(GlobalClass.strIP,
						   GlobalClass.iPort,
						   GlobalClass.strPortName,
						   GlobalClass.iBaudRate,
						   GlobalClass.iDatabits,
						   GlobalClass.strParity,
						   GlobalClass.strStopbits,
						   GlobalClass.iWritetimeout,
						   GlobalClass.iReadtimeout, Address, ref msg))
					{
						MessageBox.Show("保存成功");
					}
					else
					{
						MessageBox.Show("保存失败");
					}
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// Sends the time typed in textBox1 to the device, which must be in the "yyyy-MM-dd
		/// HH:mm:ss" form produced by btn_Read_Click or btn_GetNowtime_Click.
		/// </summary>
		private void btn_TimeCal_Click(object sender, EventArgs e)
		{
			try
            {
				// Only bytes 0 to 10 are filled; bytes 11 and 12 stay zero.
				Byte[] frame = new Byte[13];
				DateTime datetime = System.DateTime.Now;
				// Bytes 0 to 3 are fixed header values passed unchanged to SetTimeCalibration.
				frame[0] = 0x00;
				frame[1] = 0x0E;
				frame[2] = 0xA5;
				frame[3] = 0x02;
				// The year keeps only its last two digits: "2024" becomes "24", so frame[4] is 24.
				frame[4] = (Byte)(UInt16.Parse(textBox1.Text.Split('-')[0].Substring(2)));
				frame[5] =(Byte)(UInt16.Parse(textBox1.Text.Split('-')[1]));
				// The date part is split again on the space to separate it from the time. For
				// "2024-03-05 08:07:09", frame[6] is 5.
				frame[6] = (Byte)(UInt16.Parse(textBox1.Text.Split('-')[2].Split(' ')[0]));
				// Hour, minute and second come from the text after the space, split on ':'; for
				// "2024-03-05 08:07:09" frames 7 to 9 are 8, 7 and 9.
				frame[7] = (Byte)(UInt16.Parse(textBox1.Text.Split('-')[2].Split(' ')[1].Split(':')[0]));
				frame[8] = (Byte)(UInt16.Parse(textBox1.Text.Split('-')[2].Split(' ')[1].Split(':')[1]));
				frame[9] = (Byte)(UInt16.Parse(textBox1.Text.Split('-')[2].Split(' ')[1].Split(':')[2]));
				// The weekday comes from the PC clock, not from the typed date, with Sunday as 0
				// and Saturday as 6.
				frame[10] = (Byte)datetime.DayOfWeek;
				String msg = "";
				// Success is silent; a missing part or non-numeric field throws inside the parsing
				// above and is shown by the catch below.
				if (FENMEFEN.SetTimeCalibration(GlobalClass.strIP,
						   GlobalClass.iPort,
						   GlobalClass.strPortName,
						   GlobalClass.iBaudRate,
						   GlobalClass.iDatabits,
						   GlobalClass.strParity,
						   GlobalClass.strStopbits,
						   GlobalClass.iWritetimeout,
						   GlobalClass.iReadtimeout, frame, ref msg))
				{
				}
				else
				{
					MessageBox.Show(ini.ReadValue("Calibration", "TimeCalibrationFailed"));
				}
			}
            catch (Exception error)
            {
				MessageBox.Show(error.ToString());
			}
		}

		/// <summary>
		/// Reads the device clock into textBox1 in the same format btn_TimeCal_Click parses, so
		/// reading and then sending round-trips.
		/// </summary>
		private void btn_Read_Click(object sender, EventArgs e)
        {
			String msg = "";
			byte[] pucParameterValue = new byte[8];
			// Reads eight bytes with function "03" at "6B4" from the device at
			// GlobalClass.strAddress.
			if (SharingFunction.GETorSET(GlobalClass.strIP, GlobalClass.iPort, GlobalClass.strPortName, GlobalClass.iBaudRate, GlobalClass.iDatabits, GlobalClass.strParity, GlobalClass.strStopbits, GlobalClass.iWritetimeout, GlobalClass.iReadtimeout, GlobalClass.strAddress, "03", "6B4", ref pucParameterValue, ref msg))
			{
				// The format "2000" writes a literal 2 followed by three zero-padded digits, so a
				// year byte of 24 becomes "2024" and 5 becomes "2005"; the other fields are padded
				// to two digits, and only bytes 0 to 5 are shown.
				textBox1.Text = pucParameterValue[0].ToString("2000") + "-" + pucParameterValue[1].ToString().PadLeft(2, '0') + "-" + pucParameterValue[2].ToString().PadLeft(2, '0') + " " + pucParameterValue[3].ToString().PadLeft(2, '0') + ":" + pucParameterValue[4].ToString().PadLeft(2, '0') + ":" + pucParameterValue[5].ToString().PadLeft(2, '0');
			}
			else
            {
				MessageBox.Show(ini.ReadValue("Calibration", "UploadFailed"));
            }
			
		}

		/// <summary>
		/// Fills textBox1 from the PC clock so it can then be sent with btn_TimeCal_Click.
		/// </summary>
		private void btn_GetNowtime_Click(object sender, EventArgs e)
        {
			DateTime datetime = System.DateTime.Now;
			// The year is written in full, four digits; btn_TimeCal_Click later keeps only its
			// last two.
			textBox1.Text = datetime.Year + "-" + datetime.Month.ToString().PadLeft(2, '0') + "-" + datetime.Day.ToString().PadLeft(2, '0') + " " + datetime.Hour.ToString().PadLeft(2, '0') + ":" + datetime.Minute.ToString().PadLeft(2, '0') + ":" + datetime.Second.ToString().PadLeft(2, '0');
		}

		/// <summary>
		/// Sends a fixed command frame through the same SetTimeCalibration call the clock uses,
		/// with no confirmation prompt.
		/// </summary>
		private void btn_Engeryclear_Click(object sender, EventArgs e)
        {
			try
			{
				// Only bytes 0 to 3 and 8 are set; the rest stay zero.
				Byte[] frame = new Byte[12];
				// The address must parse as an integer; otherwise the FormatException is caught
				// and shown.
				frame[0]=(Byte)int.Parse(GlobalClass.strAddress);
				frame[1] = 14;
				frame[2] = 167;
				frame[3] = 120;
				frame[8] = 33;
				String msg = "";
				// As with the clock, success shows nothing and only a false return gets a message.
				if (FENMEFEN.SetTimeCalibration(GlobalClass.strIP,
						   GlobalClass.iPort,
						   GlobalClass.strPortName,
						   GlobalClass.iBaudRate,
						   GlobalClass.iDatabits,
						   GlobalClass.strParity,
						   GlobalClass.strStopbits,
						   GlobalClass.iWritetimeout,
						   GlobalClass.iReadtimeout, frame, ref msg))
				{
				}
				else
				{
					MessageBox.Show(ini.ReadValue("Calibration", "Clearsb"));
				}
			}
			catch (Exception error)
			{
				MessageBox.Show(error.ToString());
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Designer components are released only on an explicit Dispose, not from the finalizer
			// path.
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
        {
            this.gb_InputSingleCalibration = new System.Windows.Forms.GroupBox();
            this.btn_ACSave = new System.Windows.Forms.Button();
            this.btn_UIZero = new System.Windows.Forms.Button();
            this.btn_Phasic = new System.Windows.Forms.Button();
            this.btn_UIFull = new System.Windows.Forms.Button();
            this.btn_EnterOrExit = new System.Windows.Forms.Button();
            this.gb_AC = new System.Windows.Forms.GroupBox();
            this.btn_Xw = new System.Windows.Forms.Button();
            this.btn_Pw = new System.Windows.Forms.Button();
            this.btn_Save = new System.Windows.Forms.Button();
            this.btn_fu = new System.Windows.Forms.Button();
            this.btn_Py = new System.Windows.Forms.Button();
            this.btn_UI = new System.Windows.Forms.Button();
            this.gb_DC = new System.Windows.Forms.GroupBox();
            this.btn_DCui = new System.Windows.Forms.Button();
            this.btn_DCsave = new System.Windows.Forms.Button();
            this.btn_Zero = new System.Windows.Forms.Button();
            this.btn_DCp = new System.Windows.Forms.Button();
            this.btn_DCdeviator = new System.Windows.Forms.Button();
            this.gb_DCModule = new System.Windows.Forms.GroupBox();
            this.btn_MDCui = new System.Windows.Forms.Button();
            this.btn_MDCSave = new System.Windows.Forms.Button();
            this.btn_MZero = new System.Windows.Forms.Button();
            this.btn_MDCdeviator = new System.Windows.Forms.Button();
            this.btn_TimeCal = new System.Windows.Forms.Button();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btn_Read = new System.Windows.Forms.Button();
            this.btn_GetNowtime = new System.Windows.Forms.Button();
            this.btn_Engeryclear = new System.Windows.Forms.Button();
            this.gb_InputSingleCalibration.SuspendLayout();
            this.gb_AC.SuspendLayout();
            this.gb_DC.SuspendLayout();
            this.gb_DCModule.SuspendLayout();
            this.SuspendLayout();
            // 
            // gb_InputSingleCalibration
            // 
            this.gb_InputSingleCalibration.Controls.Add(this.btn_ACSave);
            this.gb_InputSingleCalibration.Controls.Add(this.btn_UIZero);
            this.gb_InputSingleCalibration.Controls.Add(this.btn_Phasic);
            this.gb_InputSingleCalibration.Controls.Add(this.btn_UIFull);
            this.gb_InputSingleCalibration.Enabled = false;
            this.gb_InputSingleCalibration.Location = new System.Drawing.Point(336, 111);
            this.gb_InputSingleCalibration.Name = "gb_InputSingleCalibration";
            this.gb_InputSingleCalibration.Size = new System.Drawing.Size(259, 215);
            this.gb_InputSingleCalibration.TabIndex = 3;
            this.gb_InputSingleCalibration.TabStop = false;
            this.gb_InputSingleCalibration.Text = "输入信号校准（数显表）";
            this.gb_InputSingleCalibration.Visible = false;
            // 
            // btn_ACSave
            // 
            this.btn_ACSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btn_ACSave.Font = new System.Drawing.Font("Calibri", 9F);
            this.btn_ACSave.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btn_ACSave.Location = new System.Drawing.Point(25, 164);
            this.btn_ACSave.Name = "btn_ACSave";
            this.btn_ACSave.Size = new System.Drawing.Size(214, 42);
            this.btn_ACSave.TabIndex = 7;
            this.btn_ACSave.Text = "保存";
            this.btn_ACSave.UseVisualStyleBackColor = true;
            this.btn_ACSave.Click += new System.EventHandler(this.btn_UIZero_Click);
            // 
            // btn_UIZero
            // 
            this.btn_UIZero.Location = new System.Drawing.Point(24, 20);
            this.btn_UIZero.Name = "btn_UIZero";
            this.btn_UIZero.Size = new System.Drawing.Size(214, 42);
            this.btn_UIZero.TabIndex = 6;
            this.btn_UIZero.Text = "1.校零点(必须要校)";
            this.btn_UIZero.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btn_UIZero.UseVisualStyleBackColor = true;
            this.btn_UIZero.Click += new System.EventHandler(this.btn_UIZero_Click);
            // 
            // btn_Phasic
            // 
            this.btn_Phasic.Location = new System.Drawing.Point(25, 116);
            this.btn_Phasic.Name = "btn_Phasic";
            this.btn_Phasic.Size = new System.Drawing.Size(214, 42);
            this.btn_Phasic.TabIndex = 5;
            this.btn_Phasic.Text = "3. 380V/5A";
            this.btn_Phasic.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btn_Phasic.UseVisualStyleBackColor = true;
            this.btn_Phasic.Click += new System.EventHandler(this.btn_UIZero_Click);
            // 
            // btn_UIFull
            // 
            this.btn_UIFull.Location = new System.Drawing.Point(25, 68);
            this.btn_UIFull.Name = "btn_UIFull";
            this.btn_UIFull.Size = new System.Drawing.Size(214, 42);
            this.btn_UIFull.TabIndex = 0;
            this.btn_UIFull.Text = "2. 100V/1A";
            this.btn_UIFull.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btn_UIFull.UseVisualStyleBackColor = true;
            this.btn_UIFull.Click += new System.EventHandler(this.btn_UIZero_Click);
            // 
            // btn_EnterOrExit
            // 
            this.btn_EnterOrExit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btn_EnterOrExit.BackColor = System.Drawing.Color.Transparent;
            this.btn_EnterOrExit.Font = new System.Drawing.Font("Calibri", 9F);
            this.btn_EnterOrExit.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btn_EnterOrExit.Location = new System.Drawing.Point(361, 589);
            this.btn_EnterOrExit.Name = "btn_EnterOrExit";
            this.btn_EnterOrExit.Size = new System.Drawing.Size(214, 41);
            this.btn_EnterOrExit.TabIndex = 90;
            this.btn_EnterOrExit.Text = "进入校准";
            this.btn_EnterOrExit.UseVisualStyleBackColor = false;
            this.btn_EnterOrExit.Visible = false;
            this.btn_EnterOrExit.Click += new System.EventHandler(this.btn_EnterOrExit_Click);
            // 
            // gb_AC
            // 
            this.gb_AC.Controls.Add(this.btn_Xw);
            this.gb_AC.Controls.Add(this.btn_Pw);
            this.gb_AC.Controls.Add(this.btn_Save);
            this.gb_AC.Controls.Add(this.btn_fu);
            this.gb_AC.Controls.Add(this.btn_Py);
            this.gb_AC.Controls.Add(this.btn_UI);
            this.gb_AC.Enabled = false;
            this.gb_AC.Location = new System.Drawing.Point(26, 111);
            this.gb_AC.Name = "gb_AC";
            this.gb_AC.Size = new System.Drawing.Size(274, 458);
            this.gb_AC.TabIndex = 91;
            this.gb_AC.TabStop = false;
            this.gb_AC.Text = "交流校准（多功能表）";
            this.gb_AC.Visible = false;
            // 
            // btn_Xw
            // 
            this.btn_Xw.Location = new System.Drawing.Point(26, 328);
            this.btn_Xw.Name = "btn_Xw";
            this.btn_Xw.Size = new System.Drawing.Size(214, 42);
            this.btn_Xw.TabIndex = 9;
            this.btn_Xw.Text = "5. 校准相位0.5L（380V/5A 60°）";
            this.btn_Xw.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btn_Xw.UseVisualStyleBackColor = true;
            this.btn_Xw.Click += new System.EventHandler(this.btn_fu_Click);
            // 
            // btn_Pw
            // 
            this.btn_Pw.Location = new System.Drawing.Point(26, 251);
            this.btn_Pw.Name = "btn_Pw";
            this.btn_Pw.Size = new System.Drawing.Size(214, 42);
            this.btn_Pw.TabIndex = 8;
            this.btn_Pw.Text = "4. 校准无功（380V/5A  90°）";
            this.btn_Pw.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btn_Pw.UseVisualStyleBackColor = true;
            this.btn_Pw.Click += new System.EventHandler(this.btn_fu_Click);
            // 
            // btn_Save
            // 
            this.btn_Save.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btn_Save.Font = new System.Drawing.Font("Calibri", 9F);
            this.btn_Save.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btn_Save.Location = new System.Drawing.Point(26, 400);
            this.btn_Save.Name = "btn_Save";
            this.btn_Save.Size = new System.Drawing.Size(214, 42);
            this.btn_Save.TabIndex = 7;
            this.btn_Save.Text = "保存";
            this.btn_Save.UseVisualStyleBackColor = true;
            this.btn_Save.Click += new System.EventHandler(this.btn_fu_Click);
            // 
            // btn_fu
            // 
            this.btn_fu.Location = new System.Drawing.Point(26, 36);
            this.btn_fu.Name = "btn_fu";
            this.btn_fu.Size = new System.Drawing.Size(214, 42);
            this.btn_fu.TabIndex = 6;
            this.btn_fu.Text = "1.复位校准系数";
            this.btn_fu.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btn_fu.UseVisualStyleBackColor = true;
            this.btn_fu.Click += new System.EventHandler(this.btn_fu_Click);
            // 
            // btn_Py
            // 
            this.btn_Py.Location = new System.Drawing.Point(26, 173);
            this.btn_Py.Name = "btn_Py";
            this.btn_Py.Size = new System.Drawing.Size(214, 42);
            this.btn_Py.TabIndex = 5;
            this.btn_Py.Text = "3. 校准有功（380V/5A  0°）";
            this.btn_Py.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btn_Py.UseVisualStyleBackColor = true;
            this.btn_Py.Click += new System.EventHandler(this.btn_fu_Click);
            // 
            // btn_UI
            // 
            this.btn_UI.Location = new System.Drawing.Point(26, 102);
            this.btn_UI.Name = "btn_UI";
            this.btn_UI.Size = new System.Drawing.Size(214, 42);
            this.btn_UI.TabIndex = 0;
            this.btn_UI.Text = "2. 校准电压电流（380V/5A  0°）";
            this.btn_UI.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btn_UI.UseVisualStyleBackColor = true;
            this.btn_UI.Click += new System.EventHandler(this.btn_fu_Click);
            // 
            // gb_DC
            // 
            this.gb_DC.Controls.Add(this.btn_DCui);
            this.gb_DC.Controls.Add(this.btn_DCsave);
            this.gb_DC.Controls.Add(this.btn_Zero);
            this.gb_DC.Controls.Add(this.btn_DCp);
            this.gb_DC.Controls.Add(this.btn_DCdeviator);
            this.gb_DC.Enabled = false;
            this.gb_DC.Location = new System.Drawing.Point(651, 111);
            this.gb_DC.Name = "gb_DC";
            this.gb_DC.Size = new System.Drawing.Size(259, 398);
            this.gb_DC.TabIndex = 92;
            this.gb_DC.TabStop = false;
            this.gb_DC.Text = "直流校准";
            this.gb_DC.Visible = false;
            // 
            // btn_DCui
            // 
            this.btn_DCui.Location = new System.Drawing.Point(24, 173);
            this.btn_DCui.Name = "btn_DCui";
            this.btn_DCui.Size = new System.Drawing.Size(214, 42);
            this.btn_DCui.TabIndex = 8;
            this.btn_DCui.Text = "3. 校准电压电流";
            this.btn_DCui.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btn_DCui.UseVisualStyleBackColor = true;
            this.btn_DCui.Click += new System.EventHandler(this.btn_Zero_Click);
            // 
            // btn_DCsave
            // 
            this.btn_DCsave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btn_DCsave.Font = new System.Drawing.Font("Calibri", 9F);
            this.btn_DCsave.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btn_DCsave.Location = new System.Drawing.Point(24, 328);
            this.btn_DCsave.Name = "btn_DCsave";
            this.btn_DCsave.Size = new System.Drawing.Size(214, 42);
            this.btn_DCsave.TabIndex = 7;
            this.btn_DCsave.Text = "保存";
            this.btn_DCsave.UseVisualStyleBackColor = true;
            this.btn_DCsave.Click += new System.EventHandler(this.btn_Zero_Click);
            // 
            // btn_Zero
            // 
            this.btn_Zero.Location = new System.Drawing.Point(24, 36);
            this.btn_Zero.Name = "btn_Zero";
            this.btn_Zero.Size = new System.Drawing.Size(214, 42);
            this.btn_Zero.TabIndex = 6;
            this.btn_Zero.Text = "1.清零";
            this.btn_Zero.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btn_Zero.UseVisualStyleBackColor = true;
            this.btn_Zero.Click += new System.EventHandler(this.btn_Zero_Click);
            // 
            // btn_DCp
            // 
            this.btn_DCp.Location = new System.Drawing.Point(24, 251);
            this.btn_DCp.Name = "btn_DCp";
            this.btn_DCp.Size = new System.Drawing.Size(214, 42);
            this.btn_DCp.TabIndex = 5;
            this.btn_DCp.Text = "4. 校准功率";
            this.btn_DCp.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btn_DCp.UseVisualStyleBackColor = true;
            this.btn_DCp.Click += new System.EventHandler(this.btn_Zero_Click);
            // 
            // btn_DCdeviator
            // 
            this.btn_DCdeviator.Location = new System.Drawing.Point(24, 102);
            this.btn_DCdeviator.Name = "btn_DCdeviator";
            this.btn_DCdeviator.Size = new System.Drawing.Size(214, 42);
            this.btn_DCdeviator.TabIndex = 0;
            this.btn_DCdeviator.Text = "2.校准直流偏量";
            this.btn_DCdeviator.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btn_DCdeviator.UseVisualStyleBackColor = true;
            this.btn_DCdeviator.Click += new System.EventHandler(this.btn_Zero_Click);
            // 
            // gb_DCModule
            // 
            this.gb_DCModule.Controls.Add(this.btn_MDCui);
            this.gb_DCModule.Controls.Add(this.btn_MDCSave);
            this.gb_DCModule.Controls.Add(this.btn_MZero);
            this.gb_DCModule.Controls.Add(this.btn_MDCdeviator);
            this.gb_DCModule.Enabled = false;
            this.gb_DCModule.Location = new System.Drawing.Point(336, 332);
            this.gb_DCModule.Name = "gb_DCModule";
            this.gb_DCModule.Size = new System.Drawing.Size(259, 221);
            this.gb_DCModule.TabIndex = 93;
            this.gb_DCModule.TabStop = false;
            this.gb_DCModule.Text = "直流校准（模块）";
            this.gb_DCModule.Visible = false;
            // 
            // btn_MDCui
            // 
            this.btn_MDCui.Location = new System.Drawing.Point(24, 116);
            this.btn_MDCui.Name = "btn_MDCui";
            this.btn_MDCui.Size = new System.Drawing.Size(214, 42);
            this.btn_MDCui.TabIndex = 8;
            this.btn_MDCui.Text = "3. 校准电压电流";
            this.btn_MDCui.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btn_MDCui.UseVisualStyleBackColor = true;
            this.btn_MDCui.Click += new System.EventHandler(this.btn_MZero_Click);
            // 
            // btn_MDCSave
            // 
            this.btn_MDCSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btn_MDCSave.Font = new System.Drawing.Font("Calibri", 9F);
            this.btn_MDCSave.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btn_MDCSave.Location = new System.Drawing.Point(24, 164);
            this.btn_MDCSave.Name = "btn_MDCSave";
            this.btn_MDCSave.Size = new System.Drawing.Size(214, 42);
            this.btn_MDCSave.TabIndex = 7;
            this.btn_MDCSave.Text = "保存";
            this.btn_MDCSave.UseVisualStyleBackColor = true;
            this.btn_MDCSave.Click += new System.EventHandler(this.btn_MZero_Click);
            // 
            // btn_MZero
            // 
            this.btn_MZero.Location = new System.Drawing.Point(25, 20);
            this.btn_MZero.Name = "btn_MZero";
            this.btn_MZero.Size = new System.Drawing.Size(214, 42);
            this.btn_MZero.TabIndex = 6;
            this.btn_MZero.Text = "1.清零";
            this.btn_MZero.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btn_MZero.UseVisualStyleBackColor = true;
            this.btn_MZero.Click += new System.EventHandler(this.btn_MZero_Click);
            // 
            // btn_MDCdeviator
            // 
            this.btn_MDCdeviator.Location = new System.Drawing.Point(24, 68);
            this.btn_MDCdeviator.Name = "btn_MDCdeviator";
            this.btn_MDCdeviator.Size = new System.Drawing.Size(214, 42);
            this.btn_MDCdeviator.TabIndex = 0;
            this.btn_MDCdeviator.Text = "2.校准直流偏量";
            this.btn_MDCdeviator.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btn_MDCdeviator.UseVisualStyleBackColor = true;
            this.btn_MDCdeviator.Click += new System.EventHandler(this.btn_MZero_Click);
            // 
            // btn_TimeCal
            // 
            this.btn_TimeCal.Location = new System.Drawing.Point(261, 43);
            this.btn_TimeCal.Name = "btn_TimeCal";
            this.btn_TimeCal.Size = new System.Drawing.Size(124, 32);
            this.btn_TimeCal.TabIndex = 94;
            this.btn_TimeCal.Text = "时间校准";
            this.btn_TimeCal.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btn_TimeCal.UseVisualStyleBackColor = true;
            this.btn_TimeCal.Click += new System.EventHandler(this.btn_TimeCal_Click);
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(87, 43);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(158, 21);
            this.textBox1.TabIndex = 95;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(38, 46);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(29, 12);
            this.label1.TabIndex = 96;
            this.label1.Text = "时间";
            // 
            // btn_Read
            // 
            this.btn_Read.Location = new System.Drawing.Point(40, 73);
            this.btn_Read.Name = "btn_Read";
            this.btn_Read.Size = new System.Drawing.Size(57, 32);
            this.btn_Read.TabIndex = 97;
            this.btn_Read.Text = "上传";
            this.btn_Read.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btn_Read.UseVisualStyleBackColor = true;
            this.btn_Read.Click += new System.EventHandler(this.btn_Read_Click);
            // 
            // btn_GetNowtime
            // 
            this.btn_GetNowtime.Location = new System.Drawing.Point(103, 73);
            this.btn_GetNowtime.Name = "btn_GetNowtime";
            this.btn_GetNowtime.Size = new System.Drawing.Size(142, 32);
            this.btn_GetNowtime.TabIndex = 98;
            this.btn_GetNowtime.Text = "获取当前时间";
            this.btn_GetNowtime.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btn_GetNowtime.UseVisualStyleBackColor = true;
            this.btn_GetNowtime.Click += new System.EventHandler(this.btn_GetNowtime_Click);
            // 
            // btn_Engeryclear
            // 
            this.btn_Engeryclear.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btn_Engeryclear.BackColor = System.Drawing.Color.Transparent;
            this.btn_Engeryclear.Font = new System.Drawing.Font("Calibri", 9F);
            this.btn_Engeryclear.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btn_Engeryclear.Location = new System.Drawing.Point(415, 43);
            this.btn_Engeryclear.Name = "btn_Engeryclear";
            this.btn_Engeryclear.Size = new System.Drawing.Size(207, 32);
            this.btn_Engeryclear.TabIndex = 99;
            this.btn_Engeryclear.Text = "电能，需量，事件清零";
            this.btn_Engeryclear.UseVisualStyleBackColor = false;
            this.btn_Engeryclear.Click += new System.EventHandler(this.btn_Engeryclear_Click);
            // 
            // FrmCalibr
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(937, 653);
            this.Controls.Add(this.btn_Engeryclear);
            this.Controls.Add(this.btn_GetNowtime);
            this.Controls.Add(this.btn_Read);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.btn_TimeCal);
            this.Controls.Add(this.gb_DCModule);
            this.Controls.Add(this.gb_DC);
            this.Controls.Add(this.gb_AC);
            this.Controls.Add(this.btn_EnterOrExit);
            this.Controls.Add(this.gb_InputSingleCalibration);
            this.Name = "FrmCalibr";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.FrmCalibr_Load);
            this.gb_InputSingleCalibration.ResumeLayout(false);
            this.gb_AC.ResumeLayout(false);
            this.gb_DC.ResumeLayout(false);
            this.gb_DCModule.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
		#endregion
	}
}
