/*
 * Loads a workbook into one tab per sheet, each holding a read-only 11-column grid, then keeps
 * reading the registers listed on the selected tab from a device and writes decoded values into
 * column 10. ExcelFuzhi builds the tabs. The polling thread runs dataGridViewFuZhi, which calls
 * ReadData to split the grid into blocks. readData fetches each block's registers into
 * clsFENMEFEN, and read or readBit decodes them row by row. clsFENMEFEN, the k list and SheetCount
 * are shared between the UI thread and the polling thread. A BackgroundWorker separately tests the
 * serial link and blinks the heartbeat label, and both loops run only while
 * GlobalClass.clsbool.led is true.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.Text.RegularExpressions;
using Language;
using BaseData;
namespace FENMEFEN
{
    public partial class FrmMeasuring : Form
    {
        /// <summary>
        /// Header text for column 10 of every grid, read from the language file.
        /// </summary>
        private string Value;
        /// <summary>
        /// Shared request state: AddressStart (four hex digits), byteNumber, the byte list C filled
        /// by block reads and the byte buffer B filled by bit reads.
        /// </summary>
        private ClsFENMEFEN clsFENMEFEN = new ClsFENMEFEN();
        private Ini ini;
        /// <summary>
        /// Polling thread; Activated starts a new one only when this one is null or has ended.
        /// </summary>
        private Thread th;
        /// <summary>
        /// Number of sheets in the workbook, counting skipped ones, so dataGridViewFuZhi can match
        /// any tab suffix i against it.
        /// </summary>
        private int SheetCount;
        /// <summary>
        /// Grid rows that start a block, rebuilt on every ReadData call.
        /// </summary>
        private List<int> k = new List<int>();
        public FrmMeasuring()
        {
            InitializeComponent();
            // Reads Value before the first activation, because ExcelFuzhi writes it into the
            // header row.
            ModifyLanguage();
        }
        private void FrmMeasuring_Load(object sender, EventArgs e)
        {
            
            Font = new Font(Font.FontFamily, 9F, Font.Style);
            MaximizeBox = true;
            // Turns off the WinForms cross-thread check, because the polling thread and the worker
            // set grid cells and the label directly rather than through Invoke.
            CheckForIllegalCrossThreadCalls = false;
        }

        /// <summary>
        /// Any error while opening or reading the language file is shown in a message box, and
        /// Value keeps its previous content.
        /// </summary>
        private void ModifyLanguage()
        {
            try
            {
                this.ini = new Ini(GlobalClass.strLanguage);
                this.Value = ini.ReadValue("Main", " Values");
            }
            catch (Exception e)
            {
                MessageBox.Show(e.ToString());
            }
        }

        private void ExcelFuzhi()
        {
            // The spread control is used only as a reader for GlobalClass.FilePath; the grids are
            // filled from its sheets and the control stays hidden.
            fpSpread1.OpenExcel(GlobalClass.FilePath);
            fpSpread1.Visible = false;

            try
            {
                while (tb.TabPages.Count > 0) tb.TabPages[0].Dispose();
                tb.Visible = true;
                // Disposing a tab page removes it from TabPages, which is what ends the clearing
                // loop above.
                SheetCount = fpSpread1.Sheets.Count;
                for (int i = 0; i < SheetCount; i++)
                {
                    // The '$' is appended and later split off again. Any sheet whose name contains
                    // the digit 1 gets no tab, but the loop index i is still used in the names, so
                    // tp_i and dataGridView_i always refer to sheet i.
                    string SheetName = fpSpread1.Sheets[i].SheetName + "$";
                    if (!SheetName.Contains('1'))
                    {
                        TabPage tp = new TabPage();
                        tp.Name = "tp_" + i.ToString();
                        DataGridView dataGridView = new DataGridView();
                        dataGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
                        dataGridView.Name = "dataGridView_" + i.ToString();
                        tb.Controls.Add(tp);
                        tp.Controls.Add(dataGridView);
                        tp.Location = new System.Drawing.Point(4, 22);
                        tp.Padding = new Padding(3);
                        tp.Size = new System.Drawing.Size(851, 514);
                        tp.TabIndex = 0;
                        tp.UseVisualStyleBackColor = true;
                        tp.Text = SheetName.Split('$')[0];
                        dataGridView.Location = new System.Drawing.Point(17, 25);
                        dataGridView.RowTemplate.Height = 23;
                        dataGridView.Size = new System.Drawing.Size(800, 460);
                        dataGridView.TabIndex = 0;
                        dataGridView.Visible = true;
                        
                        // Columns 0 to 9 mirror the sheet columns, and column 10 receives the
                        // value read from the device.
                        dataGridView.ColumnCount = 11;
                        // The data length is taken from the first row whose column 1 is blank.
                        // RowCount still counts the new-record row here, so m + 2 keeps the header
                        // and sheet rows 1 to m once that row is dropped below. A sheet without a
                        // blank row keeps all its rows.
                        dataGridView.RowCount = fpSpread1.Sheets[i].RowCount + 1;
                        // Row 0 is the header, so the scan starts at sheet row 1 and stops at the
                        // first row whose address column is blank.
                        for (int m = 0; m < fpSpread1.Sheets[i].RowCount - 1; m++)
                        {
                            if (fpSpread1.Sheets[i].Cells[m + 1, 1].Text == null || fpSpread1.Sheets[i].Cells[m + 1, 1].Text == "")
                            {
                                dataGridView.RowCount = m + 2;
                                break;
                            }
                        }
                        // The header row copies the sheet's display text, while data rows below
                        // copy cell values, so numbers keep their type.
                        for (int y = 0; y < 10; y++) dataGridView.Rows[0].Cells[y].Value = fpSpread1.Sheets[i].Cells[0, y].Text;
                        dataGridView.Rows[0].Cells[10].Value = Value;
                        for (int r = 0; r < dataGridView.RowCount - 1; r++)
                        {
                            for(int t = 0; t < 10; t++) dataGridView.Rows[r + 1].Cells[t].Value = fpSpread1.Sheets[i].Cells[r + 1, t].Value;
                        }
                        // Switching this off removes the new-record row that the RowCount
                        // arithmetic above allowed for.
                        dataGridView.AllowUserToAddRows = false;
                        dataGridView.RowHeadersVisible = false;
                        dataGridView.ColumnHeadersVisible = false;
                        dataGridView.ReadOnly = true;
                        dataGridView.AllowUserToResizeColumns = false;
                        dataGridView.AllowUserToResizeRows = false;
                        dataGridView.Columns[0].Width = 150;
                        int rowcount = dataGridView.RowCount;
                       
                        // Grids under 20 rows shrink to 23 pixels per row plus 3; for example, 10
                        // rows give a height of 233. Longer grids keep the 460-pixel height and
                        // scroll.
                        if(rowcount<20)
                            dataGridView.Size = new System.Drawing.Size(800, rowcount * 23 +3 );
                        // Columns 3, 4, 5 and 9 hold the bit start, the bit count or uint8 byte
                        // selector, the scale factor and the block marker used by the reading
                        // code. These columns stay hidden together with 7 and 8.
                        dataGridView.Columns[3].Visible = false;
                        dataGridView.Columns[4].Visible = false;
                        dataGridView.Columns[5].Visible = false;
                        dataGridView.Columns[7].Visible = false;
                        dataGridView.Columns[8].Visible = false;
                        dataGridView.Columns[9].Visible = false;
                    }
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.ToString());
            }

        }
        /// <summary>
        /// Marks every row whose column 9 contains a digit as a block start. Each marked row's
        /// block runs to just before the next marked row, and the last block runs to the end of the
        /// grid. With no mark or a single mark, one block covers rows 1 to the end. For example,
        /// marks at rows 1, 6 and 11 in a 15-row grid give blocks [1,6), [6,11) and [11,15).
        /// </summary>
        private void ReadData(DataGridView dataGridView)
        {
            k.Clear();
            int rows = dataGridView.RowCount;
            for (int i = 1; i < rows; i++)
            {
                string strGridName = dataGridView.Name;
                string strSelectTableName = tb.SelectedTab.Name;
                // Tab names tp_i and grid names dataGridView_i share the suffix i. A mismatch
                // means the user switched tabs while this grid was being read, so the scan stops.
                if (strSelectTableName.Split('_')[1] != strGridName.Split('_')[1])
                {
                    break;
                }
                string strMarker = "";
                if (dataGridView.Rows[i].Cells[9].Value == null || dataGridView.Rows[i].Cells[9].Value == "")
                {
                }
                else strMarker = dataGridView.Rows[i].Cells[9].Value.ToString();
                if (Regex.IsMatch(strMarker, "[0-9]+"))
                {
                    k.Add(i);
                }
            }
            // The mark list is taken as it stands when the scan ends, so an interrupted scan reads
            // only the blocks found so far.
            int count = k.Count;
            if (count == 0 || count == 1)
            {
                readData(1, rows, dataGridView);
            }
            else
            {
                for (int i = 0; i < count - 1; i++)
                {
                    readData(k[i], k[i + 1], dataGridView);
                }
                readData(k[count - 1], rows, dataGridView);
            }
        }

        /// <summary>
        /// Reads rows s (inclusive) to e (exclusive) as one block: it fetches the block's registers
        /// into clsFENMEFEN.C in requests of at most 120 registers, then calls read to decode them.
        /// Bit blocks go to readBit instead.
        /// </summary>
        private void readData(int s, int e, DataGridView dataGridView)
        {
            // Address() stores the block's first address in clsFENMEFEN.AddressStart. The end address
            // is the second half of an "a-b" range on the block's last row.
            string address = dataGridView.Rows[s].Cells[1].Value.ToString();
            string addressend = dataGridView.Rows[e - 1].Cells[1].Value.ToString();
            if (addressend.Contains('-'))
            {
                // Decimal addresses are converted to four hex digits so both ends are compared in
                // hex; for example, a last row of "100-101" gives "0065".
                if (GlobalClass.AddressSystem == "十进制" || GlobalClass.AddressSystem == "Decimalism")
                {
                    addressend = int.Parse(addressend.Split('-')[1]).ToString("X4");
                }
                else
                {
                    addressend = addressend.Split('-')[1];
                }
            }
            else
            {
                if (GlobalClass.AddressSystem == "十进制" || GlobalClass.AddressSystem == "Decimalism")
                {
                    addressend = int.Parse(addressend).ToString("X4");
                }
            }
            
            Address(address);
            string databits = dataGridView.Rows[s].Cells[2].Value.ToString();
            databits = Databits(databits);
            // Register count of the block. For example, a start of 0x0064 and an end of 0x0065
            // give len 2 and a request of 4 bytes.
            int len = Convert.ToInt16(addressend, 16) - Convert.ToInt16(clsFENMEFEN.AddressStart, 16) + 1;
            string strMsg = "";
            if (len <= 120)
            {
                // Bit blocks skip the bulk read, because readBit issues a separate request for
                // each row.
                if (databits == "bit")
                {
                    readBit(s, e, dataGridView);
                }
                else
                {
                    clsFENMEFEN.C.Clear();
                    clsFENMEFEN.byteNumber = len * 2;
                    // The result is ignored. On failure GetCom_Set appends byteNumber zeros, so C
                    // keeps the expected length and read decodes zeros.
                    if (GetCom_Set(GlobalClass.strIP, GlobalClass.iPort, GlobalClass.strPortName,
                        GlobalClass.iBaudRate, GlobalClass.iDatabits, GlobalClass.strParity,
                        GlobalClass.strStopbits, GlobalClass.iWritetimeout, GlobalClass.iReadtimeout,
                        GlobalClass.strAddress, clsFENMEFEN, ref strMsg))
                    {
                    }
                    read(s, e, dataGridView);
                }
            }
            else if (len > 120 && len <= 240)
            {
                if (databits == "bit")
                {
                    readBit(s, e, dataGridView);
                }
                else
                {
                    clsFENMEFEN.C.Clear();
                    clsFENMEFEN.byteNumber = 240;
                    if (GetCom_Set(GlobalClass.strIP, GlobalClass.iPort, GlobalClass.strPortName,
                        GlobalClass.iBaudRate, GlobalClass.iDatabits, GlobalClass.strParity,
                        GlobalClass.strStopbits, GlobalClass.iWritetimeout, GlobalClass.iReadtimeout,
                        GlobalClass.strAddress, clsFENMEFEN, ref strMsg))
                    {
                    }
                    clsFENMEFEN.byteNumber = (len - 120) * 2;
                    // The advanced start is re-rendered as four hex digits, the same form that
                    // Address produces.
                    clsFENMEFEN.AddressStart = (Convert.ToInt16(clsFENMEFEN.AddressStart, 16) + 120).ToString("X4");

                    if (GetCom_Set(GlobalClass.strIP, GlobalClass.iPort, GlobalClass.strPortName,
                        GlobalClass.iBaudRate, GlobalClass.iDatabits, GlobalClass.strParity,
                        GlobalClass.strStopbits, GlobalClass.iWritetimeout, GlobalClass.iReadtimeout,
                        GlobalClass.strAddress, clsFENMEFEN, ref strMsg))
                    {
                    }
                    read(s, e, dataGridView);
                }
            }
            else if (len > 240 && len <= 360)
            {
                if (databits == "bit")
                {
                    readBit(s, e, dataGridView);
                }
                else
                {
                    clsFENMEFEN.C.Clear();
                    clsFENMEFEN.byteNumber = 240;
                    if (GetCom_Set(GlobalClass.strIP, GlobalClass.iPort, GlobalClass.strPortName,
                        GlobalClass.iBaudRate, GlobalClass.iDatabits, GlobalClass.strParity,
                        GlobalClass.strStopbits, GlobalClass.iWritetimeout, GlobalClass.iReadtimeout,
                        GlobalClass.strAddress, clsFENMEFEN, ref strMsg))
                    {
                    }
                    clsFENMEFEN.byteNumber = 240;
                    clsFENMEFEN.AddressStart = (Convert.ToInt16(clsFENMEFEN.AddressStart, 16) + 120).ToString("X4");
                    if (GetCom_Set(GlobalClass.strIP, GlobalClass.iPort, GlobalClass.strPortName,
                        GlobalClass.iBaudRate, GlobalClass.iDatabits, GlobalClass.strParity,
                        GlobalClass.strStopbits, GlobalClass.iWritetimeout, GlobalClass.iReadtimeout,
                        GlobalClass.strAddress, clsFENMEFEN, ref strMsg))
                    {
                    }
                    clsFENMEFEN.byteNumber = (len - 240) * 2;
                    clsFENMEFEN.AddressStart = (Convert.ToInt16(clsFENMEFEN.AddressStart, 16) + 120).ToString("X4");
                    if (GetCom_Set(GlobalClass.strIP, GlobalClass.iPort, GlobalClass.strPortName,
                        GlobalClass.iBaudRate, GlobalClass.iDatabits, GlobalClass.strParity,
                        GlobalClass.strStopbits, GlobalClass.iWritetimeout, GlobalClass.iReadtimeout,
                        GlobalClass.strAddress, clsFENMEFEN, ref strMsg))
                    {
                    }
                    read(s, e, dataGridView);
                }
            }
        }

        /// <summary>
        /// For each row from s to e it sets AddressStart from the row, reads one or two registers
        /// into clsFENMEFEN.B, and writes a bit field taken from them into column 10.
        /// </summary>
        private void readBit(int s, int e, DataGridView dataGridView)
        {
            string strMsg = "";
            for (int i = s; i < e; i++)
            {
                try
                {
                    string strGridName = dataGridView.Name;
                    string strSelectTableName = tb.SelectedTab.Name;
                    if (strSelectTableName.Split('_')[1] != strGridName.Split('_')[1])
                    {
                        return;
                    }
                    // Each row starts from four zero bytes, so the high word of a one-register
                    // read is zero rather than left over from an earlier row.
                    for (int j = 0; j < 4; j++)
                    {
                        clsFENMEFEN.B[j] = 0;
                    }
                    string address = dataGridView.Rows[i].Cells[1].Value.ToString();
                    Address(address);
                    string databits = dataGridView.Rows[i].Cells[2].Value.ToString();
                    databits = Databits(databits);
                    string Cf = "";
                    if (dataGridView.Rows[i].Cells[5].Value == null || dataGridView.Rows[i].Cells[5].Value == "")
                    {
                    }
                    else Cf = dataGridView.Rows[i].Cells[5].Value.ToString();
                    float My = 1f;
                    string Format = "f0";
                    if (Cf != null && Regex.IsMatch(Cf, "[0-9]+"))
                    {
                        if (Cf.Contains('.'))
                        {
                            Cf = Regex.Replace(Cf, @"[^\d.\d]+", "");

                        }
                        else
                        {
                            Cf = Regex.Replace(Cf, @"[^0-9]+", "");
                        }
                        if (Cf != null && !Cf.Equals(""))
                        {
                            if (Cf != "--")
                            {
                                My = float.Parse(Cf);
                            }
                        }
                        if (My.ToString().Contains('.'))
                        {
                            int number_of_decimal_digits = My.ToString().Split('.')[1].Length;
                            Format = "f" + number_of_decimal_digits.ToString();
                        }
                    }
                    switch (databits)
                    {
                        case "bit":
                            // Column 3 is the number of the highest bit of the field, counting
                            // from 0, and column 4 is the field width in bits.
                            int start = int.Parse(dataGridView.Rows[i].Cells[3].Value.ToString());
                            int stop = int.Parse(dataGridView.Rows[i].Cells[4].Value.ToString());
                            string bitResults = "";
                            // A range address means two registers, read as 4 bytes and treated as
                            // a 32-bit value.
                            if(address.Contains('-'))
                            {
                                clsFENMEFEN.byteNumber = 4;
                                if (GetDataBit(GlobalClass.strIP, GlobalClass.iPort, GlobalClass.strPortName,
                                GlobalClass.iBaudRate, GlobalClass.iDatabits, GlobalClass.strParity,
                                GlobalClass.strStopbits, GlobalClass.iWritetimeout, GlobalClass.iReadtimeout,
                                GlobalClass.strAddress, clsFENMEFEN, ref strMsg))
                                {
                                }
                                // B[0] and B[1] give the low word, most significant bit first.
                                // B[2] and B[3] are put in front as the high word, so character 0
                                // of the string is bit 31.
                                for (int x = 0; x < 2; x++)
                                {
                                    bitResults += Convert.ToString(clsFENMEFEN.B[x], 2).PadLeft(8, '0');
                                }
                                string highWord = "";
                                for (int y = 0; y < 2; y++)
                                {
                                    highWord += Convert.ToString(clsFENMEFEN.B[y + 2], 2).PadLeft(8, '0');
                                }
                                bitResults = highWord + bitResults;
                                // Bit n sits at index 31-n. For example, start 7 and width 4 take
                                // the 4 characters from index 24, which are bits 7 to 4.
                                bitResults = bitResults.Substring(Math.Abs(start - 31), stop);
                            }
                            else
                            {
                                clsFENMEFEN.byteNumber =2;
                                if (GetDataBit(GlobalClass.strIP, GlobalClass.iPort, GlobalClass.strPortName,
                                GlobalClass.iBaudRate, GlobalClass.iDatabits, GlobalClass.strParity,
                                GlobalClass.strStopbits, GlobalClass.iWritetimeout, GlobalClass.iReadtimeout,
                                GlobalClass.strAddress, clsFENMEFEN, ref strMsg))
                                {
                                }
                                for (int x = 0; x < 2; x++)
                                {
                                    bitResults += Convert.ToString(clsFENMEFEN.B[x], 2).PadLeft(8, '0');
                                }
                                // A single register gives 16 characters, so bit n sits at index
                                // 15-n; for example, start 15 and width 1 take bit 15 alone.
                                bitResults = bitResults.Substring(Math.Abs(start - 15), stop);
                            }
                            

                            
                            // The bit string is parsed as a binary number; for example, "1010" is
                            // written as 10.
                            dataGridView.Rows[i].Cells[10].Value = Convert.ToInt32(bitResults, 2).ToString();
                            break;
                        default:
                            break;
                    }

                }
                catch (ArgumentOutOfRangeException)
                {
                    // A field that runs past the string, or a row index out of range, ends the
                    // whole pass over this block, not just the current row.
                    return;
                }

            }
        }

        /// <summary>
        /// Decodes clsFENMEFEN.C into column 10 row by row, using a running byte offset k. This
        /// local k hides the field of the same name. Registers are two bytes, and an odd k means a
        /// uint8 row has used one byte of the current register.
        /// </summary>
        private void read(int s, int e, DataGridView dataGridView)
        {
            int k = 0;
            string strSelectTableName = "";
            float value = 0;
            string databits = "";

            // A snapshot of C, so the decode works on a fixed array of the bytes just read.
            int count = clsFENMEFEN.C.Count;
            byte[] c = new byte[count];
            for (int bs = 0; bs < count; bs++)
            {
                c[bs] = clsFENMEFEN.C[bs];
            }
            for (int i = s; i < e; i++)
            {
                try
                {
                    string strGridName = dataGridView.Name;
                    strSelectTableName = tb.SelectedTab.Name;
                    if (strSelectTableName.Split('_')[1] != strGridName.Split('_')[1])
                    {
                        return;
                    }
                    
                    databits = dataGridView.Rows[i].Cells[2].Value.ToString();
                    databits = Databits(databits);
                    // Column 5 is a scale factor. Only its digits, and its dots when it has one,
                    // are kept; for example, "x10" gives 10 and "0.01" gives My 0.01.
                    string Cf = "";
                    if (dataGridView.Rows[i].Cells[5].Value == null || dataGridView.Rows[i].Cells[5].Value == "")
                    {
                    }
                    else Cf = dataGridView.Rows[i].Cells[5].Value.ToString();
                    float My = 1f;
                    int number_of_decimal_digits;
                    string Format = "f0";
                    if (Cf != null && Regex.IsMatch(Cf, "[0-9]+"))
                    {
                        if (Cf.Contains('.'))
                        {
                            Cf = Regex.Replace(Cf, @"[^\d.\d]+", "");

                        }
                        else
                        {
                            Cf = Regex.Replace(Cf, @"[^0-9]+", "");
                        }
                        if (Cf != null && !Cf.Equals(""))
                        {
                            if (Cf != "--")
                            {
                                My = float.Parse(Cf);
                            }
                        }
                        // The number of decimals in My's text sets the output format; for example,
                        // 0.01 gives "f2".
                        if (My.ToString().Contains('.'))
                        {
                            number_of_decimal_digits = My.ToString().Split('.')[1].Length;
                            Format = "f" + number_of_decimal_digits.ToString();
                        }
                    }
                    switch (databits)
                    {                       
                        // Reserved rows write nothing and only advance k. A range covers
                        // end-start+1 registers at 2 bytes each, plus one byte if k was odd; for
                        // example, "10-12" at k 4 moves k to 10. A single reserved register adds 2
                        // at even k, or 1 at odd k to finish the half-used register.
                        case "保留":
                        case "reserved":
                            string address = dataGridView.Rows[i].Cells[1].Value.ToString();
                            string addressstart = "1";
                            string addressend = "1";
                            if (address.Contains('-'))
                            {
                                if (GlobalClass.AddressSystem == "十进制" || GlobalClass.AddressSystem == "Decimalism")
                                {
                                    addressstart = int.Parse(address.Split('-')[0]).ToString("X4");
                                    addressend = int.Parse(address.Split('-')[1]).ToString("X4");
                                }
                                else
                                {
                                    addressstart = address.Split('-')[0];
                                    addressend = address.Split('-')[1];
                                }
                                
                                if (k % 2 == 0)
                                {
                                    k += (Convert.ToInt16(addressend, 16) - Convert.ToInt16(addressstart, 16) + 1) * 2;
                                }
                                else if (k % 2 == 1)
                                {
                                    k += (Convert.ToInt16(addressend, 16) - Convert.ToInt16(addressstart, 16) + 1) * 2 + 1;
                                }
                            }
                            else
                            {
                                if (k % 2 == 0)
                                {
                                    k += 2;
                                }
                                else if (k % 2 == 1)
                                {
                                    k += 1;
                                }
                            }
                            
                            break;
                        case "uint8":
                            string data1 = dataGridView.Rows[i].Cells[3].Value.ToString();
                            byte byte8 = 0;
                            
                            // Column 3 selects the byte. At even k, "15" takes c[k] and "7" takes
                            // c[k+1]; at odd k, the two are swapped. Either choice advances k by
                            // one. Any other value writes 0 and leaves k unchanged.
                            if (data1 == "15")
                            {
                                if (k % 2 == 0)
                                {
                                    byte8 = c[k];
                                    k++;
                                }
                                else
                                {
                                    byte8 = c[k + 1];
                                    k++;
                                }
                            }
                            else if (data1 == "7")
                            {
                                if (k % 2 == 0)
                                {
                                    byte8 = c[k + 1];
                                    k++;
                                }
                                else
                                {
                                    byte8 = c[k];
                                    k++;
                                }
                            }
                            // A fractional scale stores a string rounded to the scale's decimals;
                            // for example, 123 at 0.1 gives "12.3". A whole-number scale stores
                            // the float product.
                            if (My.ToString().Contains('.'))
                            {
                                dataGridView.Rows[i].Cells[10].Value = (byte8 * My).ToString(Format);
                            }
                            else
                            {
                                dataGridView.Rows[i].Cells[10].Value = byte8 * My;
                            }
                            break;
                        case "int16":
                            int int1 = 0;

                            // At odd k the half-used byte is skipped. k still moves by 2 in both
                            // branches, so its parity is kept and later rows get the same one-byte
                            // shift.
                            if (k % 2 == 0)
                            {
                                int1 = k;
                                k += 2;
                            }
                            else
                            {
                                int1 = k + 1;
                                k += 2;
                            }                            
                            if (My.ToString().Contains('.'))
                            {
                                dataGridView.Rows[i].Cells[10].Value = (BaseData.BaseData.ByteToInt16(c, int1) * My).ToString(Format);
                            }
                            else
                            {
                                dataGridView.Rows[i].Cells[10].Value = BaseData.BaseData.ByteToInt16(c, int1) * My;
                            }
                           
                            break;
                        case "uint16":
                            int uint1 = 0;

                            if (k % 2 == 0)
                            {
                                uint1 = k;
                                k += 2;
                            }
                            else
                            {
                                uint1 = k + 1;
                                k += 2;
                            }
                            if (My.ToString().Contains('.'))
                            {
                                dataGridView.Rows[i].Cells[10].Value = (BaseData.BaseData.ByteToUInt16(c, uint1) * My).ToString(Format);
                            }
                            else
                            {
                                dataGridView.Rows[i].Cells[10].Value = BaseData.BaseData.ByteToUInt16(c, uint1) * My;
                            }
                            break;
                        case "uint32":
                            int uint2 = 0;

                            if (k % 2 == 0)
                            {
                                uint2 = k;
                                k += 4;
                            }
                            else
                            {
                                uint2 = k + 1;
                                k += 4;
                            }
                            if (My.ToString().Contains('.'))
                            {
                                // The 32-bit result is cast to uint, so values with the top bit
                                // set show as large positive numbers.
                                dataGridView.Rows[i].Cells[10].Value = ((uint)BaseData.BaseData.ByteToInt32(c, uint2) * My).ToString(Format);
                            }
                            else
                            {
                                dataGridView.Rows[i].Cells[10].Value = (uint)BaseData.BaseData.ByteToInt32(c, uint2) * My;
                            }
                            break;
                        case "float32":
                            int float1 = 0;

                            if (k % 2 == 0)
                            {
                                float1 = k;
                                k += 4;
                            }
                            else
                            {
                                float1 = k + 1;
                                k += 4;
                            }
                            // The float is only stored in value here; it is written to column 10
                            // after the switch.
                            value = BaseData.BaseData.ByteToFloatInverse(c, float1) * My;
                            
                            break;
                        default:
                            break;
                    }
                }
                catch (ArgumentOutOfRangeException)
                {
                    return;
                }
                // On tabs whose name contains '0' (tp_0, tp_10 and so on), float32 values are
                // rounded by the length of their decimal text. Other tabs get the raw float.
                if (strSelectTableName.Contains('0') && databits == "float32")
                {
                    string s1 = ((decimal)value).ToString();
                    // Five or more characters with a dot: the dot's index is the number of integer
                    // characters, sign included. An index of 3 or more gives one decimal, 2 gives
                    // two and 1 gives three; for example, 12.3456 becomes "12.35".
                    if(s1.Length>=5 && s1.Contains('.'))
                    {
                        int index = s1.IndexOf('.');
                        if (index > 3)
                        {
                            dataGridView.Rows[i].Cells[10].Value = value.ToString("f1");
                        }
                        else 
                        {
                            switch (index)
                            {
                                case 3:
                                    dataGridView.Rows[i].Cells[10].Value = value.ToString("f1");
                                    break;
                                case 2:
                                    dataGridView.Rows[i].Cells[10].Value = value.ToString("f2");
                                    break;
                                case 1:
                                    dataGridView.Rows[i].Cells[10].Value = value.ToString("f3");
                                    break;
                                default:
                                    break;
                            }
                        }                 
                    }
                    else if(!s1.Contains('.') && s1.Length>3)
                    {
                        // A whole number of four or more characters is written unchanged, for
                        // example "12345".
                        dataGridView.Rows[i].Cells[10].Value = s1;
                    }
                    else 
                    {
                        // Short texts are padded to a fixed width. With a dot, a length of 4 gives
                        // one decimal and 3 gives two, as in "2.5" becoming "2.50". Without a dot,
                        // "123" becomes "123.0", "12" becomes "12.00" and "7" becomes "7.000".
                        // Other lengths leave the cell's earlier value.
                        int sLen = s1.Length;
                        if (s1.Contains('.'))
                        {
                            switch (sLen)
                            {
                                case 4:
                                    dataGridView.Rows[i].Cells[10].Value = value.ToString("f1");
                                    break;
                                case 3:
                                    dataGridView.Rows[i].Cells[10].Value = value.ToString("f2");
                                    break;
                                default:
                                    break;
                            }
                        }
                        else 
                        {
                            switch (sLen)
                            {
                                case 3:
                                    dataGridView.Rows[i].Cells[10].Value = value.ToString("f1");
                                    break;
                                case 2:
                                    dataGridView.Rows[i].Cells[10].Value = value.ToString("f2");
                                    break;
                                case 1:
                                    dataGridView.Rows[i].Cells[10].Value = value.ToString("f3");
                                    break;
                                default:
                                    break;
                            }
                        }
                        
                    }
                }
                else if (databits == "float32")
                {
                    dataGridView.Rows[i].Cells[10].Value = value;
                }
                
                
            }

        }

        /// <summary>
        /// Normalises a type name by removing spaces and lowering case; for example, "UINT 16"
        /// becomes "uint16", which is the form the switch cases expect.
        /// </summary>
        private string Databits(string databits)
        {
            if(databits.Contains(' '))
            {
                databits = databits.Replace(" ", "");
            }
            databits = databits.ToLower();
            return databits;
        }

        /// <summary>
        /// Sets AddressStart from a single address, converting decimal to four hex digits.
        /// </summary>
        private void Addressb(string address)
        {
            if (GlobalClass.AddressSystem == "十进制" || GlobalClass.AddressSystem == "Decimalism")
            {
                clsFENMEFEN.AddressStart = int.Parse(address).ToString("X4");
            }
            else
            {
                clsFENMEFEN.AddressStart = address;
            }
        }
        /// <summary>
        /// A range "a-b" uses only a. Decimal addresses become four hex digits; for example,
        /// "256-259" gives "0100". Hex addresses are passed through as written.
        /// </summary>
        private void Address(string address)
        {
            if (address.Contains('-'))
            {
                if (GlobalClass.AddressSystem == "十进制" || GlobalClass.AddressSystem == "Decimalism")
                {
                    clsFENMEFEN.AddressStart = int.Parse(address.Split('-')[0]).ToString("X4");
                }
                else { clsFENMEFEN.AddressStart = address.Split('-')[0]; }
            }
            else
            {
                if (GlobalClass.AddressSystem == "十进制" || GlobalClass.AddressSystem == "Decimalism")
                {
                    clsFENMEFEN.AddressStart = int.Parse(address).ToString("X4");
                }
                else
                {
                    clsFENMEFEN.AddressStart = address;
                }
            }
        }
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // Each pass opens the port, tests the device at GlobalClass.strAddress, colours
                // the label green or red and closes the port again. It then toggles the label's
                // visibility, so the dot blinks at a 400 ms period.
                while (GlobalClass.clsbool.led == true)
                {
                    // Locks the shared device object, so any code that locks the same object
                    // cannot use it while the port is open here.
                    lock (GlobalClass.mdbs)
                    {
                        if (GlobalClass.mdbs.Open(GlobalClass.strPortName, GlobalClass.iBaudRate, GlobalClass.iDatabits,
                            GlobalClass.strParity, GlobalClass.strStopbits, GlobalClass.iWritetimeout,
                            GlobalClass.iReadtimeout))  
                        {
                            if (GlobalClass.mdbs.TestConnection(byte.Parse(GlobalClass.strAddress.ToString())))
                            {
                                lbl_Heartbeat.ForeColor = Color.Lime;
                            }
                            else
                            {
                                lbl_Heartbeat.ForeColor = Color.Red;
                            }
                            GlobalClass.mdbs.Close();
                        }
                    }
                    lbl_Heartbeat.Visible = !lbl_Heartbeat.Visible;
                    Thread.Sleep(200);
                }
            }
            catch (ArgumentNullException ex)
            {
                Ex(ex);
                // Clearing led also ends the polling thread's loop.
                GlobalClass.clsbool.led = false;
            }
            finally
            {
                // The port is closed on every exit path, including any exception other than
                // ArgumentNullException, which propagates to the worker.
                GlobalClass.mdbs.Close();
            }
        }

        /// <summary>
        /// Only ArgumentNullException is shown; other exceptions passed in are ignored.
        /// </summary>
        private void Ex(Exception ex)
        {
            if (ex is ArgumentNullException)
            {
                MessageBox.Show(ex.ToString());

            }
        }

        /// <summary>
        /// An activation rebuilds the tabs from the file and, when a port name is set, starts the
        /// polling thread before starting the heartbeat worker. While the polling thread still
        /// runs, its tabs are kept and no second thread or worker is started.
        /// </summary>
        private void FrmMeasuring_Activated(object sender, EventArgs e)
        {
            // Value is refreshed before the tabs are rebuilt, so the column 10 header follows the
            // current language file.
            ModifyLanguage();
            bool polling = th != null && th.IsAlive;
            if (!polling) ExcelFuzhi();
            if (GlobalClass.strPortName != null && !polling)
            {

                th = new Thread(new ThreadStart(dataGridViewFuZhi));
                th.IsBackground = true;
                th.Start();
            }
            // RunWorkerAsync throws on a busy worker, so the worker is started only when it is
            // idle.
            if (!backgroundWorker1.IsBusy) backgroundWorker1.RunWorkerAsync();
        }
        /// <summary>
        /// Sends a function "03" request for byteNumber bytes from AddressStart and appends the
        /// reply bytes to C. The caller clears C first and calls this function again for the later
        /// parts of the same block. On failure it appends zeros, so C still grows by byteNumber
        /// bytes.
        /// </summary>
        private static bool GetCom_Set(string strIP, int iPort, string portName, int baudRate, int databits, string parity, string stopBits, int iWriteTimeOut, int iReadTimeOut, string strDeviceAddress, ClsFENMEFEN clsFENMEFEN, ref string strMsg)
        {
            byte[] buffer = new byte[clsFENMEFEN.byteNumber];//定义缓存器数组
            try
            {
                if (SharingFunction.GETorSET(strIP, iPort, portName, baudRate, databits, parity, stopBits, iWriteTimeOut, iReadTimeOut, strDeviceAddress, "03", clsFENMEFEN.AddressStart, ref buffer, ref strMsg))
                {
                    for (int i = 0; i < clsFENMEFEN.byteNumber; i++)
                    {
                        clsFENMEFEN.C.Add(buffer[i]);
                    }                   
                    return true;
                }
                else
                {
                    for (int i = 0; i < clsFENMEFEN.byteNumber; i++)
                    {
                        clsFENMEFEN.C.Add(0);
                    }                                    
                    return false;
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        /// <summary>
        /// Same request as GetCom_Set, but it overwrites the first byteNumber entries of B instead
        /// of appending, so B must hold at least byteNumber bytes (4 for a register pair).
        /// </summary>
        private static bool GetDataBit(string strIP, int iPort, string portName, int baudRate, int databits, string parity, string stopBits, int iWriteTimeOut, int iReadTimeOut, string strDeviceAddress, ClsFENMEFEN clsFENMEFEN, ref string strMsg)
        {
            byte[] buffer = new byte[clsFENMEFEN.byteNumber];//定义缓存器数组
            try
            {
                if (SharingFunction.GETorSET(strIP, iPort, portName, baudRate, databits, parity, stopBits, iWriteTimeOut, iReadTimeOut, strDeviceAddress, "03", clsFENMEFEN.AddressStart, ref buffer, ref strMsg))
                {
                    for (int i = 0; i < clsFENMEFEN.byteNumber; i++)
                    {
                        clsFENMEFEN.B[i] = buffer[i];
                    }
                    return true;
                }
                else 
                {
                    for (int i = 0; i < clsFENMEFEN.byteNumber; i++)
                    {
                        clsFENMEFEN.B[i] = 0;
                    }
                    return false;
                }
                
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Keeps reading the grid on the selected tab while led is true, finding it through the
        /// shared index suffix. When no tab matches, the loop simply goes round again.
        /// </summary>
        private void dataGridViewFuZhi()
        {
            try
            {
                while (GlobalClass.clsbool.led)
                {
                    string strSelect = tb.SelectedTab.Name;
                    for (int i = 0; i < SheetCount; i++)
                    {
                        if (strSelect == "tp_" + i.ToString())
                        { 
                            string DataGridViewName = "dataGridView_" + i.ToString();
                            // The search includes children, because each grid sits inside a tab
                            // page inside tb rather than directly on the form.
                            Control control = Controls.Find(DataGridViewName, true)[0];
                            DataGridView dataGridView = (DataGridView)control;
                            ReadData(dataGridView);
                            break;
                        }
                    }
                }
            }
            catch (IndexOutOfRangeException)
            {
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }
    }
}
