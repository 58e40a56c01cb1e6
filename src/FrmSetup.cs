/*
 * Reads and writes device registers described by a workbook. Each sheet whose name contains '1'
 * becomes a tab holding a grid: row 0 is a header, and each later row gives an address (column 1),
 * a data type (2), a start bit and width (3, 4), a multiplier (5), a block marker (9) and the
 * value (10). Upload runs btn_Upload_Click, ReadData, readData, then read or readBit; rows are
 * split into blocks, GetData fetches each block's registers into clsFENMEFEN.C, and the bytes are
 * decoded into column 10. Download runs btn_Download_Click, which checks every value, then
 * WriteData, which packs each row into clsFENMEFEN.B and sends it with SetData. GetData,
 * GetDataBit and SetData take their address, size and bytes from the one shared clsFENMEFEN, so
 * Address or Addressb and a byteNumber assignment must come right before each call.
 */
using FarPoint.Win;
using FarPoint.Win.Spread;
using BaseData;
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using IPAddressControlLib;
using Language;
using System.Linq;
using System.Drawing;

namespace FENMEFEN
{
    /// <summary>
    /// Row 0 of every grid is the header, so every loop over grid rows starts at index 1. A tab and
    /// its grid are tied together only by the sheet index at the end of their names.
    /// </summary>
    public class FrmSetup : Form
    {
        /// <summary>
        /// Shown by WriteData after the last grid row, but only when no read or write failed.
        /// </summary>
        private string sDownloadCompleted;
        /// <summary>
        /// Shown by read and readBit when they process the last row of the grid.
        /// </summary>
        private string sUploadCompleted;
        /// <summary>
        /// Header text for column 10. ExcelFuzhi writes it into row 0 of each grid it builds.
        /// </summary>
        private string Value;
        /// <summary>
        /// Message shown when a FormatException is caught while downloading.
        /// </summary>
        private string TheInputStringWasIncorrectlyFormatted;
        private string cg;
        /// <summary>
        /// Text shown in place of sDownloadCompleted when any row's read or write failed.
        /// </summary>
        private string sb;
        /// <summary>
        /// Grid row indexes where upload blocks start, refilled by ReadData on each upload. The
        /// loop counters named k in other methods are locals and do not touch it.
        /// </summary>
        List<int> k = new List<int>();
        /// <summary>
        /// The one instance that GetData, GetDataBit and SetData read AddressStart, byteNumber, B
        /// and C from. Each caller overwrites those members just before its call, so moving an
        /// assignment past a call sends the previous row's address or size.
        /// </summary>
        private ClsFENMEFEN clsFENMEFEN = new ClsFENMEFEN();
        /// <summary>
        /// Reopened from GlobalClass.strLanguage on each ModifyLanguage call, so a changed language
        /// takes effect on the next activation.
        /// </summary>
        Ini ini;      
        /// <summary>
        /// Holds the number of sheets; the button handlers scan tab indexes 0 to SheetCount - 1.
        /// </summary>
        int SheetCount;
        /// <summary>
        /// The file the tabs were last built from.
        /// </summary>
        string ExcelFile;
        /// <summary>
        /// Tab names are "tp_" plus the sheet index, which the button handlers match against the
        /// grid names "dataGridView_" plus the same index.
        /// </summary>
        private TabControl tb;
        private Button btn_Download;
        private Button btn_Upload;
        /// <summary>
        /// Loads the workbook in ExcelFuzhi and is hidden afterwards; the grids hold their own copy
        /// of the cells.
        /// </summary>
        private FpSpread fpSpread1;
        private SheetView fpSpread1_Sheet1;
        private Button btn_DLT645;
        private Button btn_YDT1363;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Labels are loaded as soon as the controls exist; FrmSetup_Activated loads them again on
        /// every activation.
        /// </summary>
        public FrmSetup()
        {
            InitializeComponent();
            ModifyLanguage();
        }

        private void FrmSetup_Load( object sender,  EventArgs e )
        {
            // Load runs after InitializeComponent, so the size 9 font and the enabled maximize box
            // replace the designer's settings.
            this.Font = new Font( this.Font.FontFamily, 9, this.Font.Style );
            this.MaximizeBox = true;
            CheckForIllegalCrossThreadCalls = false;
        }

        /// <summary>
        /// Reads every label and message text from the language file. Texts are assigned one after
        /// another, so if a read throws, the texts assigned before it keep their new values, the
        /// rest keep their old ones, and the full exception text is shown.
        /// </summary>
        private void ModifyLanguage()
        {
            try
            {
                ini = new Ini( GlobalClass.strLanguage);

                btn_DLT645.Text = ini.ReadValue( "Setup", "DLT645");
                btn_YDT1363.Text = ini.ReadValue( "Setup" ,"YDT1363");

                btn_Upload.Text = ini.ReadValue( "Setup", "Upload" );
                btn_Download.Text = ini.ReadValue( "Setup", "Download" );
                sDownloadCompleted = ini.ReadValue( "Setup", "DownloadCompleted");
                sUploadCompleted = ini.ReadValue( "Setup", "UploadCompleted" );
                Value = ini.ReadValue( "Main", " Values");
                cg = ini.ReadValue( "Setup", " success");
                sb = ini.ReadValue( "Setup", " fail");
                TheInputStringWasIncorrectlyFormatted = ini.ReadValue("Setup", "TheInputStringWasIncorrectlyFormatted");

            }
            catch ( Exception ex )
            {
                MessageBox.Show( ex.ToString() );
            }
        }
        /// <summary>
        /// Builds no request itself: it finds the grid on the selected tab and hands it to
        /// ReadData. Any exception thrown during the upload, including ones from read or readData
        /// that are not caught there, ends up in the catch below.
        /// </summary>
        private void btn_Upload_Click( object sender,  EventArgs e )
        {
            try
            {
                // With no tabs, SelectedTab is null and reading Name throws; the catch below shows
                // that exception.
                string tp = tb.SelectedTab.Name;
          
                // Tab positions skip sheets that got no tab, so the sheet index is recovered from
                // the tab's name rather than from SelectedIndex.
                for ( int i = 0; i < SheetCount; i++ )
                {
                    if ( tp == "tp_" + i )
                    {
                        string str = "dataGridView" + "_" + i;
                        // Searches all nested controls by name; the grid sits inside its TabPage,
                        // so the recursive search is needed. No match makes the [0] index throw.
                        var dataGridv = this.Controls.Find(str, true)[0];
                        DataGridView dataGridViews = (DataGridView)dataGridv;
                        ReadData(dataGridViews);
                        break;
                    }
                }
            }
            catch ( Exception ex )
            {
                MessageBox.Show( ex.ToString() );
            }
        }

        /// <summary>
        /// First parses column 10 of every data row as the row's type and discards the results, so
        /// an entry that is not a number throws FormatException and nothing is written. Decimal to
        /// integer casts throw OverflowException when out of range, for example "300" for a uint8
        /// row or "-1" for uint16; that exception is shown in full by the last catch. WriteData
        /// runs only once every row passes.
        /// </summary>
        private void btn_Download_Click( object sender,  EventArgs e )
        {
            try
            {
                string tp = tb.SelectedTab.Name;

                for ( int i = 0; i < SheetCount; i++ )
                {
                    if ( tp == "tp_" + i )
                    {
                        string str = "dataGridView" + "_" + i;
                        var dataGridv = this.Controls.Find(str, true)[0];
                        DataGridView dataGridViews = (DataGridView)dataGridv;

                        int count1 = dataGridViews.RowCount;
                        for (int j= 1; j < count1; j++)
                        {
                            // Column 2 must hold a value on every data row; a null cell throws
                            // NullReferenceException, shown in full below.
                            string datatype = dataGridViews.Rows[j].Cells[2].Value.ToString();

                            // Types other than those listed, such as reserved rows, are not
                            // checked here.
                            switch (Databits(datatype))
                            {
                                case "bit":
                                case "uint8":
                                    Byte a8;
                                    // A fraction is truncated toward zero by the cast, so "1.7"
                                    // passes the check for a uint8 row.
                                    a8 = (byte)(decimal.Parse(dataGridViews.Rows[j].Cells[10].Value.ToString()));
                                    break;

                                case "uint16":
                                    ushort a16;
                                    a16 = (ushort)(decimal.Parse(dataGridViews.Rows[j].Cells[10].Value.ToString()));
                                    break;
                                case "int16":
                                    short ab16;
                                    ab16 = (short)(decimal.Parse(dataGridViews.Rows[j].Cells[10].Value.ToString()));
                                    break;

                                case "uint32":
                                        uint a32;
                                    a32 = (uint)(decimal.Parse(dataGridViews.Rows[j].Cells[10].Value.ToString()));
                                    break;
                                case "float32":
                                        float af32;
                                    // A decimal always fits a float, so float32 rows are checked
                                    // for format only.
                                    af32=(float)(decimal.Parse(dataGridViews.Rows[j].Cells[10].Value.ToString()));
                                    break;
                            }
                        }
                          WriteData(dataGridViews);
                        break;
                    }
                }
            }
            catch ( FormatException )
            {
                MessageBox.Show( TheInputStringWasIncorrectlyFormatted );
            }
            catch ( Exception ex )
            {
                MessageBox.Show( ex.ToString() );
            }
        }

        /// <summary>
        /// Writes each data row of the grid to the device, one SetData call per row or per pair of
        /// uint8 rows. A failed read or write sets bSuccess to false but the remaining rows are
        /// still written. Only FormatException is caught here; other exceptions reach the catch in
        /// btn_Download_Click.
        /// </summary>
        private void WriteData( DataGridView dataGridView )
        {
            try
            {
                string strMsg;
                int count = dataGridView.RowCount;
                strMsg = "";
                bool bSuccess = true;

                // When the file path contains "-2M" or "-4M", one register value is sent to
                // address "800" before any row. Its outcome does not affect bSuccess or the
                // message shown.
                if (GlobalClass.FilePath.Contains("-2M") || GlobalClass.FilePath.Contains("-4M"))
                {
                    ushort[] sendData = { 1111 };
                    if (SharingFunction.GETorSET(GlobalClass.strIP, GlobalClass.iPort, GlobalClass.strPortName, GlobalClass.iBaudRate, GlobalClass.iDatabits, GlobalClass.strParity, GlobalClass.strStopbits, GlobalClass.iWritetimeout, GlobalClass.iReadtimeout, GlobalClass.strAddress, "16", "800", ref sendData, ref strMsg))
                    {
                    }
                }
                for ( int i = 1; i < count; i++ )
                {
                    string datatype = dataGridView.Rows[i].Cells[2].Value.ToString();

                    // Normalized so that, for example, "UInt 16" in the sheet matches the "uint16"
                    // case.
                    datatype=Databits(datatype);

                    // Either one register address, or a range "first-last" for rows that span two
                    // registers.
                    string address = dataGridView.Rows[ i ].Cells[ 1 ].Value.ToString();

                    string str = "";
                    // An empty or missing column 5 leaves str empty, so the multiplier stays 1.
                    if ( dataGridView.Rows[ i ].Cells[ 5 ].Value == null || dataGridView.Rows[ i ].Cells[ 5 ].Value == "" )
                    {
                    }
                    else
                        str = dataGridView.Rows[ i ].Cells[ 5 ].Value.ToString();

                    float multi = 1;
                    string f1 = "f0";
                    if ( str is object )
                    {
                        // "--" also counts as no multiplier. Text that is not a number makes
                        // float.Parse throw FormatException; the catch at the end stops the loop
                        // there, so earlier rows have already been written and no completion
                        // message appears.
                        if ( str is object && str != "" && str != "--" )
                        {
                            multi = float.Parse( str );
                        }

                        if ( multi.ToString().Contains( '.' ) )
                        {
                            int count2 = multi.ToString().Split( '.' )[ 1 ].Length;
                            f1 = "f" + count2;
                        }
                    }
                    // Every row starts from a zeroed buffer; the bit and uint8 cases then
                    // overwrite it with the register's current contents.
                    for ( int j = 0; j < 4; j++ )
                        clsFENMEFEN.B[ j ] = 0;

                    switch(datatype)
                    {
                        case "bit":
                            // Column 3 is the field's highest bit and column 4 its width in bits;
                            // both must be integers or int.Parse throws FormatException.
                            int start = int.Parse( dataGridView.Rows[ i ].Cells[ 3 ].Value.ToString() );
                            int end = int.Parse( dataGridView.Rows[ i ].Cells[ 4 ].Value.ToString() );
                            string bitResults = "";
                            string bitValue = "";
                            string frontAddress = "";
                            string tailAddress = "";
                            // For a range address only the first register is used as the start of
                            // the request.
                            Address(address);
                         
                            // The register is read back from the device first, so the bits outside
                            // the field keep their current values when it is written. If that read
                            // fails, the row is not written.
                            if ( address.Contains( '-' ) )
                            {
                                // Four bytes means two registers are read and written for this
                                // field.
                                clsFENMEFEN.byteNumber = 4;
                                if ( !GetDataBit( GlobalClass.strIP,
                                               GlobalClass.iPort,
                                               GlobalClass.strPortName,
                                               GlobalClass.iBaudRate,
                                               GlobalClass.iDatabits,
                                               GlobalClass.strParity,
                                               GlobalClass.strStopbits,
                                               GlobalClass.iWritetimeout,
                                               GlobalClass.iReadtimeout,
                                               GlobalClass.strAddress,
                                               clsFENMEFEN,
                                               ref strMsg ) )
                                {
                                    bSuccess = false;
                                    break;
                                }
                                // B[0] and B[1] become the low 16 characters here; B[2] and B[3]
                                // are put in front of them two steps below, giving B[2], B[3],
                                // B[0], B[1].
                                for ( int k = 0; k < 2; k++ )
                                {
                                    bitResults += Convert.ToString( clsFENMEFEN.B[ k ], 2 ).PadLeft( 8, '0' );
                                }
                                string highWord = "";
                                for ( int k = 0; k < 2; k++ )
                                {
                                    highWord += Convert.ToString( clsFENMEFEN.B[ k + 2 ], 2 ).PadLeft( 8, '0' );
                                }
                                bitResults = highWord + bitResults;
                                bitValue = dataGridView.Rows[ i ].Cells[ 10 ].Value.ToString();
                                // The field value is written in binary and left padded to the
                                // field width, for example 5 with width 4 gives "0101".
                                bitValue = Convert.ToString( int.Parse( bitValue ), 2 ).PadLeft( end, '0' );
                                // The characters above the field: with start 20 this is the first
                                // 11 characters, bits 31 to 21.
                                frontAddress = bitResults.Substring(0, Math.Abs(start - 31));
                                // The characters below the field. With start 20 and width 4 it
                                // begins at index 15 and is 31 - 11 - 4 + 1 = 17 long, so 11 + 4 +
                                // 17 = 32.
                                tailAddress = bitResults.Substring((Math.Abs(start - 31)) + end, 31 - (Math.Abs(start - 31)) - end + 1);
                            }
                            else
                            {
                                // A single address holds one register, read as two bytes.
                                clsFENMEFEN.byteNumber = 2;
                                if ( !GetDataBit( GlobalClass.strIP,
                                               GlobalClass.iPort,
                                               GlobalClass.strPortName,
                                               GlobalClass.iBaudRate,
                                               GlobalClass.iDatabits,
                                               GlobalClass.strParity,
                                               GlobalClass.strStopbits,
                                               GlobalClass.iWritetimeout,
                                               GlobalClass.iReadtimeout,
                                               GlobalClass.strAddress,
                                               clsFENMEFEN,
                                               ref strMsg ) )
                                {
                                    bSuccess = false;
                                    break;
                                }
                                for ( int k = 0; k < 2; k++ )
                                {
                                    bitResults += Convert.ToString( clsFENMEFEN.B[ k ], 2 ).PadLeft( 8, '0' );
                                }
                                bitValue = dataGridView.Rows[ i ].Cells[ 10 ].Value.ToString();
                                bitValue = Convert.ToString( int.Parse( bitValue ), 2 ).PadLeft( end, '0' );
                                // In 16-bit mode B[0] is the first eight characters, so bit 15 is
                                // index 0. Example: start 7 keeps characters 0 to 7 in front.
                                frontAddress = bitResults.Substring( 0, Math.Abs(start - 15 ));
                                // With start 7 and width 3 the field is characters 8 to 10, and
                                // the tail starts at 11 with length 15 - 8 - 3 + 1 = 5, keeping
                                // the total at 16.
                                tailAddress = bitResults.Substring((Math.Abs(start - 15)) + end, 15 - (Math.Abs(start - 15)) - end + 1);
                            }

                            // The register with only the field replaced; every other bit is as
                            // read from the device.
                            bitResults = frontAddress + bitValue + tailAddress;

                            if ( address.Contains( '-' ) )
                            {
                                // Bytes are cut back in the order the string was built, so B[2]
                                // takes its first eight characters and B[0] the third eight.
                                for ( int k = 0; k < 4; k++ )
                                {
                                    clsFENMEFEN.B[ ( k + 2 ) % 4 ] = Convert.ToByte( bitResults.Substring( k * 8, 8 ), 2 );
                                }
                            }
                            else
                            {
                                // Reverses the order used to build the string: the first eight
                                // characters go back to B[0], the next eight to B[1].
                                for ( int k = 0; k < 2; k++ )
                                {
                                    clsFENMEFEN.B[ k ] = Convert.ToByte( bitResults.Substring( k * 8, 8 ), 2 );
                                }
                            }

                            // byteNumber is still 4 or 2 from the read above, so exactly the bytes
                            // that were read are written back to the same start address.
                            if ( !SetData( GlobalClass.strIP,
                                        GlobalClass.iPort,
                                        GlobalClass.strPortName,
                                        GlobalClass.iBaudRate,
                                        GlobalClass.iDatabits,
                                        GlobalClass.strParity,
                                        GlobalClass.strStopbits,
                                        GlobalClass.iWritetimeout,
                                        GlobalClass.iReadtimeout,
                                        GlobalClass.strAddress,
                                        clsFENMEFEN,
                                        ref strMsg ) )
                            {
                                bSuccess = false;
                            }

                            break;
                        // A register can hold two uint8 rows: start bit 15 is the byte in B[0] and
                        // start bit 7 the byte in B[1].
                        case "uint8":
                            clsFENMEFEN.byteNumber = 2;
                            // Addressb handles single addresses only; a range in decimal mode
                            // makes int.Parse throw FormatException, caught at the end of this
                            // method.
                            Addressb(address);

                            // The current register is read first, so the byte not set below is
                            // written back unchanged. If that read fails, the row is not written.
                            if ( !GetDataBit( GlobalClass.strIP,
                                           GlobalClass.iPort,
                                           GlobalClass.strPortName,
                                           GlobalClass.iBaudRate,
                                           GlobalClass.iDatabits,
                                           GlobalClass.strParity,
                                           GlobalClass.strStopbits,
                                           GlobalClass.iWritetimeout,
                                           GlobalClass.iReadtimeout,
                                           GlobalClass.strAddress,
                                           clsFENMEFEN,
                                           ref strMsg ) )
                            {
                                bSuccess = false;
                                break;
                            }

                            string startbit = dataGridView.Rows[ i ].Cells[ 3 ].Value.ToString();
                            // A start-15 row is joined with the next row when that row's raw type
                            // text is exactly "uint8", its raw address text equals this one, and
                            // its start bit is "7"; then both bytes go out in one write.
                            if ( startbit == "15" )
                            {
                                if ( i + 1 < count && dataGridView.Rows[ i + 1 ].Cells[ 2 ].Value.ToString() == "uint8" && dataGridView.Rows[ i + 1 ].Cells[ 1 ].Value.ToString() == address && dataGridView.Rows[ i + 1 ].Cells[ 3 ].Value.ToString() == "7" )
                                {
                                    // The entered value is divided by the multiplier before the
                                    // cast, for example 120 with multiplier 2 gives 60.
                                    clsFENMEFEN.B[ 0 ] = (byte)( float.Parse( dataGridView.Rows[ i ].Cells[ 10 ].Value.ToString() ) / multi);

                                    // The second row has its own multiplier; Convert.ToString
                                    // returns an empty string for a null cell, which leaves multi
                                    // at 1.
                                    str = Convert.ToString( dataGridView.Rows[ i +1 ].Cells[ 5 ].Value );
                                    multi = 1;
                                    if ( str is object )
                                    {
                                        if ( str is object && str != "" && str != "--" )
                                        {
                                            multi = float.Parse( str );
                                        }

                                        if ( multi.ToString().Contains( '.' ) )
                                        {
                                            int count2 = multi.ToString().Split( '.' )[ 1 ].Length;
                                            f1 = "f" + count2;
                                        }
                                    }
                                    clsFENMEFEN.B[ 1 ] = (byte)( float.Parse( dataGridView.Rows[ i + 1 ].Cells[ 10 ].Value.ToString() ) / multi);
                                    // Skips the second row of the pair. Because i grows before the
                                    // completion check, a pair that ends on the last row still
                                    // shows the message.
                                    i++;
                                }
                                else
                                {
                                    // A start-15 row without a partner changes only B[0]; B[1]
                                    // keeps the byte just read.
                                    clsFENMEFEN.B[ 0 ] = (byte)( float.Parse( dataGridView.Rows[ i ].Cells[ 10 ].Value.ToString() ) / multi);
                                }
                            }
                            else
                            {
                                // Any start bit other than "15" writes B[1] and leaves B[0] as
                                // read.
                                clsFENMEFEN.B[ 1 ] = (byte)( float.Parse( dataGridView.Rows[ i ].Cells[ 10 ].Value.ToString() ) / multi);
                            }

                            if ( !SetData( GlobalClass.strIP,
                                        GlobalClass.iPort,
                                        GlobalClass.strPortName,
                                        GlobalClass.iBaudRate,
                                        GlobalClass.iDatabits,
                                        GlobalClass.strParity,
                                        GlobalClass.strStopbits,
                                        GlobalClass.iWritetimeout,
                                        GlobalClass.iReadtimeout,
                                        GlobalClass.strAddress,
                                        clsFENMEFEN,
                                        ref strMsg ) )
                            {
                                bSuccess = false;
                            }
                            break;
                        case "int16":
                            clsFENMEFEN.byteNumber = 2;
                            Addressb(address);
                            // The quotient is truncated to an int, for example 250 with multiplier
                            // 10 gives 25; the first two bytes from FENMEFEN.InttoByte are sent.
                            int value1616 = (int)(float.Parse(dataGridView.Rows[i].Cells[10].Value.ToString()) / multi);

                            for (int k = 0; k < 2; k++)
                            {
                                clsFENMEFEN.B[k] = FENMEFEN.InttoByte(value1616)[k];
                            }

                            if (!SetData( GlobalClass.strIP,
                                       GlobalClass.iPort,
                                       GlobalClass.strPortName,
                                       GlobalClass.iBaudRate,
                                       GlobalClass.iDatabits,
                                       GlobalClass.strParity,
                                       GlobalClass.strStopbits,
                                       GlobalClass.iWritetimeout,
                                       GlobalClass.iReadtimeout,
                                       GlobalClass.strAddress,
                                       clsFENMEFEN,
                                       ref strMsg ) )
                            {
                                bSuccess = false;
                            }
                            break;
                        case "uint16":
                            clsFENMEFEN.byteNumber = 2;

                            Addressb(address);

                            // Uses the same int conversion and the same two bytes as int16.
                            int value16 = (int)( float.Parse(dataGridView.Rows[i].Cells[10].Value.ToString()) / multi);

                            for ( int k = 0; k < 2; k++ )
                            {
                                clsFENMEFEN.B[ k ] = FENMEFEN.InttoByte( value16 )[ k ];
                            }

                            if ( !SetData(GlobalClass.strIP,
                                         GlobalClass.iPort,
                                         GlobalClass.strPortName,
                                         GlobalClass.iBaudRate,
                                         GlobalClass.iDatabits,
                                         GlobalClass.strParity,
                                         GlobalClass.strStopbits,
                                         GlobalClass.iWritetimeout,
                                         GlobalClass.iReadtimeout,
                                         GlobalClass.strAddress,
                                         clsFENMEFEN,
                                         ref strMsg ) )
                            {
                                bSuccess = false;
                            }
                            break;
                        case "uint32":
                            // Four bytes cover the range's two registers, starting from the first
                            // one that Address sets below.
                            clsFENMEFEN.byteNumber = 4;

                            Address(address);
                            // Converted through long, so the full unsigned 32-bit range fits
                            // before FENMEFEN.LongtoByte splits it into four bytes.
                            long value32 = (long)(float.Parse(dataGridView.Rows[i].Cells[10].Value.ToString()) / multi);

                            for ( int k = 0; k < 4; k++ )
                            {
                                clsFENMEFEN.B[ k ] = FENMEFEN.LongtoByte( value32 )[ k ];
                            }

                            if ( !SetData(GlobalClass.strIP,
                                       GlobalClass.iPort,
                                       GlobalClass.strPortName,
                                       GlobalClass.iBaudRate,
                                       GlobalClass.iDatabits,
                                       GlobalClass.strParity,
                                       GlobalClass.strStopbits,
                                       GlobalClass.iWritetimeout,
                                       GlobalClass.iReadtimeout,
                                       GlobalClass.strAddress,
                                       clsFENMEFEN,
                                       ref strMsg ) )
                            {
                                bSuccess = false;
                            }
                            break;
                        case "float32":

                            clsFENMEFEN.byteNumber = 4;

                            Address(address);
                            // float32 values are divided by the multiplier, as read() multiplies
                            // them by it.
                            float valuef32 = float.Parse(dataGridView.Rows[i].Cells[10].Value.ToString()) / multi;
                            for ( int k = 0; k < 4; k++ )
                            {
                                clsFENMEFEN.B[ k ] = FENMEFEN.FloattoByte( valuef32 )[ k ];
                            }

                            if ( !SetData(GlobalClass.strIP,
                                      GlobalClass.iPort,
                                      GlobalClass.strPortName,
                                      GlobalClass.iBaudRate,
                                      GlobalClass.iDatabits,
                                      GlobalClass.strParity,
                                      GlobalClass.strStopbits,
                                      GlobalClass.iWritetimeout,
                                      GlobalClass.iReadtimeout,
                                      GlobalClass.strAddress,
                                      clsFENMEFEN,
                                      ref strMsg ) )
                            {
                                bSuccess = false;
                            }
                            break;
                    }
                    // The completion message appears only when the last grid row is reached. With
                    // a header-only grid it never appears. A failed read or write of any row shows
                    // the fail text instead.
                    if ( i == ( count - 1 ) )
                    {
                        // bSuccess covers every row, so one failure anywhere shows the fail text.
                        MessageBox.Show( bSuccess ? sDownloadCompleted : sb );
                    }
                }
            }
            catch ( FormatException )
            {
                // Rows before the one that failed to parse have already been written.
                MessageBox.Show( TheInputStringWasIncorrectlyFormatted );
            }
        }

        /// <summary>
        /// Splits the grid into blocks and reads each block with readData. A row starts a block
        /// when its column 9 contains any digit anywhere, for example "A1". With markers at rows 1,
        /// 8 and 15 of a 20-row grid, the blocks are rows 1 to 7, 8 to 14 and 15 to 19. With zero
        /// or one marker the whole grid is one block from row 1. With two or more, rows above the
        /// first marker belong to no block and are not read.
        /// </summary>
        private void ReadData( DataGridView dataGridView )
        {
            k.Clear();
            int count = dataGridView.RowCount;

            for(int i=1;i<count;i++)
            {
                string dataGridViewname = dataGridView.Name;
                string tabControlName = tb.SelectedTab.Name;
                string s = tabControlName.Split('_')[1];
                string s1 = dataGridViewname.Split('_')[1];
                // Compares the index in the grid's name with the selected tab's; a mismatch stops
                // collecting markers.
                if ( s != s1 )
                {
                    break;
                }
                string str = "";
                if (dataGridView.Rows[i].Cells[9].Value == null || dataGridView.Rows[i].Cells[9].Value == "")
                {
                }
                else
                    str = dataGridView.Rows[i].Cells[9].Value.ToString();

                if ( Regex.IsMatch(str, "[0-9]+"))
                {
                    k.Add(i);
                }
            }
            int a = k.Count;
            if(a==0||a==1)
            {
                

                    // Ends are exclusive: passing count makes the last grid row the block's last
                    // row.
                    readData(1, count, dataGridView);
            }
            else
            {
                    for ( int i = 0; i < a - 1;i++)
                    {
                        readData(k[ i ], k[i+1] , dataGridView);
                    }
                    readData(k[a-1], count, dataGridView);
            }
        }

        /// <summary>
        /// Reads the rows from s up to but not including e. The register count runs from the first
        /// row's address to the last row's address, or to the upper end of its range. Example in
        /// hex: first "0100", last "0110-0111" gives 0x111 - 0x100 + 1 = 18 registers, so 36 bytes.
        /// Blocks up to 360 registers are fetched in requests of at most 120 registers, and C then
        /// holds them in address order for read.
        /// </summary>
        void readData(int s,int e,DataGridView dataGridView)
        {
            string address= dataGridView.Rows[ s ].Cells[ 1 ].Value.ToString();
            string addressS= dataGridView.Rows[ e -1 ].Cells[ 1 ].Value.ToString();
            if ( addressS.Contains( '-' ) )
            {
                if (GlobalClass.AddressSystem == "十进制" || GlobalClass.AddressSystem == "Decimalism")
                {
                    // Decimal addresses are turned into four hex digits, for example "100" becomes
                    // "0064", so every later step works in hex.
                    addressS = ((int.Parse(addressS.Split('-')[1]))).ToString("X4");
                }
                else
                {
                    addressS = (addressS.Split('-')[1]);
                }
            }
            else
            {
                if (GlobalClass.AddressSystem == "十进制" || GlobalClass.AddressSystem == "Decimalism")
                {
                    addressS = ((int.Parse(addressS))).ToString("X4");
                }
            }

            // Sets AddressStart from the block's first row, the start of the first request.
            Address( address );

            int count = Convert.ToInt16(addressS, 16) - Convert.ToInt16(clsFENMEFEN.AddressStart, 16) + 1;
            string strMsg="";
            string datatype = dataGridView.Rows[ s].Cells[ 2 ].Value.ToString();
            datatype = Databits(datatype);
            // C is emptied once per block; each GetData below appends to it.
            clsFENMEFEN.C.Clear();

            if ( count <= 120 )
            {
                // Two bytes per register, for example 18 registers ask for 36 bytes.
                clsFENMEFEN.byteNumber = count * 2;
              
                // The block's type is taken from its first row only; if that row is a bit row the
                // whole block is read row by row by readBit.
                if (datatype=="bit")
                {
                    readBit(s,e, dataGridView);
                    return;
                }

                // Whether or not GetData succeeds, it appends byteNumber bytes to C, so read
                // always finds the expected amount of data; a failed request decodes as zeros.
                if ( GetData( GlobalClass.strIP,
                               GlobalClass.iPort,
                               GlobalClass.strPortName,
                               GlobalClass.iBaudRate,
                               GlobalClass.iDatabits,
                               GlobalClass.strParity,
                               GlobalClass.strStopbits,
                               GlobalClass.iWritetimeout,
                               GlobalClass.iReadtimeout,
                               GlobalClass.strAddress,
                               clsFENMEFEN,
                               ref strMsg ) )
                {
                }
                read(s, e, dataGridView);


                return;
            }
            // Example: 150 registers from 0x0100 are read as 120 from 0100, then 30 from 0178.
            if ( count > 120 && count <= 240 )
            {
                if ( datatype == "bit" )
                {
                    readBit( s, e, dataGridView );
                    return;
                }

                clsFENMEFEN.byteNumber = 240;
                if ( GetData( GlobalClass.strIP,
                               GlobalClass.iPort,
                               GlobalClass.strPortName,
                               GlobalClass.iBaudRate,
                               GlobalClass.iDatabits,
                               GlobalClass.strParity,
                               GlobalClass.strStopbits,
                               GlobalClass.iWritetimeout,
                               GlobalClass.iReadtimeout,
                               GlobalClass.strAddress,
                               clsFENMEFEN,
                               ref strMsg ) )
                {
                }

                clsFENMEFEN.byteNumber = (count - 120) * 2;
                // Moves the start forward by the 120 registers just read, written back as four hex
                // digits.
                clsFENMEFEN.AddressStart = (Convert.ToInt16(clsFENMEFEN.AddressStart, 16) + 120).ToString("X4");
                if ( GetData( GlobalClass.strIP,
                               GlobalClass.iPort,
                               GlobalClass.strPortName,
                               GlobalClass.iBaudRate,
                               GlobalClass.iDatabits,
                               GlobalClass.strParity,
                               GlobalClass.strStopbits,
                               GlobalClass.iWritetimeout,
                               GlobalClass.iReadtimeout,
                               GlobalClass.strAddress,
                               clsFENMEFEN,
                               ref strMsg ) )
                {
                }
                read(s, e, dataGridView);
                return;
            }

            // A block of more than 360 registers matches no branch, so nothing is read and no
            // message appears.
            if ( count > 240 && count <= 360 )
            {
                if ( datatype == "bit" )
                {
                    readBit( s, e, dataGridView );
                    return;
                }

                clsFENMEFEN.byteNumber = 240;
                if ( GetData( GlobalClass.strIP,
                               GlobalClass.iPort,
                               GlobalClass.strPortName,
                               GlobalClass.iBaudRate,
                               GlobalClass.iDatabits,
                               GlobalClass.strParity,
                               GlobalClass.strStopbits,
                               GlobalClass.iWritetimeout,
                               GlobalClass.iReadtimeout,
                               GlobalClass.strAddress,
                               clsFENMEFEN,
                               ref strMsg ) )
                {
                }

                clsFENMEFEN.byteNumber = 240;
                clsFENMEFEN.AddressStart = (Convert.ToInt16(clsFENMEFEN.AddressStart, 16) + 120).ToString("X4");
                if ( GetData( GlobalClass.strIP,
                               GlobalClass.iPort,
                               GlobalClass.strPortName,
                               GlobalClass.iBaudRate,
                               GlobalClass.iDatabits,
                               GlobalClass.strParity,
                               GlobalClass.strStopbits,
                               GlobalClass.iWritetimeout,
                               GlobalClass.iReadtimeout,
                               GlobalClass.strAddress,
                               clsFENMEFEN,
                               ref strMsg ) )
                {
                }

                clsFENMEFEN.byteNumber = (count - 240) * 2;
                clsFENMEFEN.AddressStart = (Convert.ToInt16(clsFENMEFEN.AddressStart, 16) + 120).ToString("X4");
                if ( GetData( GlobalClass.strIP,
                               GlobalClass.iPort,
                               GlobalClass.strPortName,
                               GlobalClass.iBaudRate,
                               GlobalClass.iDatabits,
                               GlobalClass.strParity,
                               GlobalClass.strStopbits,
                               GlobalClass.iWritetimeout,
                               GlobalClass.iReadtimeout,
                               GlobalClass.strAddress,
                               clsFENMEFEN,
                               ref strMsg ) )
                {
                }

                read( s, e, dataGridView );
            }
        }

        /// <summary>
        /// Reads each bit row from s to e with its own request and writes the field's value into
        /// column 10. Rows of other types in the block are skipped. A failed request zeroes B, so
        /// the field shows 0.
        /// </summary>
        private void readBit(int s,int e,DataGridView dataGridView )
        {
            string strMsg = "";
            int count = dataGridView.RowCount;
       
           for(int i=s;i<e;i++)
            {
                try
                {
                    string dataGridViewname = dataGridView.Name;
                    string tabControlName = tb.SelectedTab.Name;
                    string s1 = tabControlName.Split('_')[1];
                    string s2 = dataGridViewname.Split('_')[1];
                    // Stops the block if the grid is not the one on the selected tab.
                    if ( s1 != s2 )
                    {
                        return;
                    }
                    // Clears the four bytes so a short read cannot leave data from the previous
                    // row in the unused ones.
                    for ( int j = 0; j < 4; j++ )
                        clsFENMEFEN.B[ j ] = 0;

                    string address = dataGridView.Rows[ i ].Cells[ 1 ].Value.ToString();

                    string datatype = dataGridView.Rows[ i ].Cells[ 2 ].Value.ToString();
                    datatype = Databits(datatype);

                    string str = Convert.ToString( dataGridView.Rows[ i ].Cells[ 5 ].Value );

                    float multi = 1;
                    string f1 = "f0";
                    // The multiplier is parsed here as in read, but the bit case below does not
                    // use it.
                    if ( str is object && Regex.IsMatch( str, "[0-9]+" ) )
                    {
                        if ( str.Contains( '.' ) )
                        {
                            str = Regex.Replace( str, @"[^\d.\d]+", "" );
                        }
                        else
                        {
                            str = Regex.Replace( str, @"[^0-9]+", "" );
                        }

                        if ( str is object && str != "" && str != "--" )
                        {
                            multi = float.Parse( str );
                        }

                        if ( multi.ToString().Contains( '.' ) )
                        {
                            int count2 = multi.ToString().Split( '.' )[ 1 ].Length;
                            f1 = "f" + count2;
                        }
                    }


                    switch ( datatype )
                    {
                        case "bit":
                            // Column 3 is the field's highest bit and column 4 its width.
                            int start = int.Parse( dataGridView.Rows[ i ].Cells[ 3 ].Value.ToString() );
                            int end = int.Parse( dataGridView.Rows[ i ].Cells[ 4 ].Value.ToString() );
                            string bitResults = "";
                            Address(address);
                          
                            if ( address.Contains( '-' ) )
                            {
                                // A range address reads two registers, 32 bits.
                                clsFENMEFEN.byteNumber = 4;
                                if ( GetDataBit( GlobalClass.strIP,
                                               GlobalClass.iPort,
                                               GlobalClass.strPortName,
                                               GlobalClass.iBaudRate,
                                               GlobalClass.iDatabits,
                                               GlobalClass.strParity,
                                               GlobalClass.strStopbits,
                                               GlobalClass.iWritetimeout,
                                               GlobalClass.iReadtimeout,
                                               GlobalClass.strAddress,
                                               clsFENMEFEN,
                                               ref strMsg ) )
                                {
                                }
                                for ( int k = 0; k < 4; k++ )
                                {
                                    bitResults += Convert.ToString( clsFENMEFEN.B[ ( k + 2 ) % 4 ], 2 ).PadLeft( 8, '0' );
                                }
                                // Bit 31 is the first character of B[2], B[3], B[0] and B[1]
                                // joined, as the download and the measuring screen lay them out.
                                // The field starts at index 31 - start and is end bits wide.
                                bitResults = bitResults.Substring(Math.Abs(start - 31), end);
                            }
                            else
                            {
                                clsFENMEFEN.byteNumber = 2;
                                if ( GetDataBit( GlobalClass.strIP,
                                               GlobalClass.iPort,
                                               GlobalClass.strPortName,
                                               GlobalClass.iBaudRate,
                                               GlobalClass.iDatabits,
                                               GlobalClass.strParity,
                                               GlobalClass.strStopbits,
                                               GlobalClass.iWritetimeout,
                                               GlobalClass.iReadtimeout,
                                               GlobalClass.strAddress,
                                               clsFENMEFEN,
                                               ref strMsg ) )
                                {
                                }
                                for ( int k = 0; k < 2; k++ )
                                {
                                    bitResults += Convert.ToString( clsFENMEFEN.B[ k ], 2 ).PadLeft( 8, '0' );
                                }
                                // Example: B[0] = 0x12, B[1] = 0x34 give "0001001000110100"; start
                                // 11, width 4 takes characters 4 to 7, "0010", so column 10 shows
                                // 2.
                                bitResults = bitResults.Substring(Math.Abs(start - 15), end);
                            }

                            // The field is shown as a decimal number without any multiplier.
                            dataGridView.Rows[ i ].Cells[ 10 ].Value = Convert.ToInt32(bitResults, 2).ToString();
                            break;
                   
                    }
                  
                }
                catch ( ArgumentOutOfRangeException )
                {
                    return;
                }
                // The message only appears for the block that ends at the last grid row.
                if ( i == ( count - 1 ) )
                {
                    MessageBox.Show( sUploadCompleted );
                }
            }
        }

        /// <summary>
        /// Decodes the bytes that readData placed in clsFENMEFEN.C for rows s to e - 1, writing the
        /// scaled value of each row into column 10.
        /// </summary>
        private void read(int s, int e, DataGridView dataGridView)
        {
            // offset counts bytes into the block's data. It moves forward by each row's
            // type size, not by the address column. Rows in a block must therefore be in register
            // order, and every gap must be covered by a reserved row. An odd value means a uint8
            // row has used one byte of a register; 16- and 32-bit values then start at offset +
            // 1.
            int offset = 0;
            int count = dataGridView.RowCount;

            // A copy of C as an array, indexed by offset below.
            int datacount = clsFENMEFEN.C.Count;
            Byte[] myByte = new Byte[datacount];
            for ( int i = 0; i < datacount; i++ )
            {
                myByte[ i ] = clsFENMEFEN.C[ i ];
            }
            for ( int i = s; i < e; i++ )
            {
                try
                {
                    string dataGridViewname = dataGridView.Name;
                    string tabControlName = tb.SelectedTab.Name;
                    string s1 = tabControlName.Split('_')[1];
                    string s2 = dataGridViewname.Split('_')[1];
                    if ( s1 != s2 )
                    {
                        return;
                    }

                    string datatype = dataGridView.Rows[ i ].Cells[ 2 ].Value.ToString();
                    datatype = Databits(datatype);

                    string str="";
                    if (dataGridView.Rows[i].Cells[5].Value == null || dataGridView.Rows[i].Cells[5].Value == "")
                    {
                    }
                    else
                        str=dataGridView.Rows[i].Cells[5].Value.ToString();

                    //获取系数
                    float multi = 1;
                    string f1 = "f0";
                    // Text without any digit leaves the multiplier at 1.
                    if ( str is object && Regex.IsMatch( str, "[0-9]+" ) )
                    {
                        // Text with a point keeps only digits and points, for example "x0.01"
                        // becomes "0.01"; otherwise only digits remain, so "x10" becomes "10". A
                        // minus sign is removed in both cases.
                        if ( str.Contains( '.' ) )
                        {
                            str= Regex.Replace(str, @"[^\d.\d]+", "");
                        }
                        else
                        {
                            str = Regex.Replace( str, @"[^0-9]+", "");
                        }

                        if ( str is object && str != "" && str != "--" )
                        {
                            multi = float.Parse(str);
                        }

                        // f1 gets as many decimals as the multiplier shows, for example 0.01 gives
                        // "f2".
                        if ( multi.ToString().Contains( '.' ) )
                        {
                            int count2 =multi.ToString().Split( '.' )[ 1 ].Length;
                            f1 = "f" + count2;
                        }
                    }

                    switch(datatype)
                    {
                        // Reserved rows are not shown; they only move offset past the registers
                        // they cover.
                        case "保留":
                        case "reserved":
                            string address = dataGridView.Rows[ i ].Cells[ 1 ].Value.ToString();
                            string address1 = "1";
                            string address2 = "1";

                            if (address.Contains('-'))
                            {
                                if (GlobalClass.AddressSystem == "十进制" || GlobalClass.AddressSystem == "Decimalism")
                                {
                                    address1 = (int.Parse(address.Split('-')[0])).ToString("X4");
                                    address2 = (int.Parse(address.Split('-')[1])).ToString("X4");
                                }
                                else
                                {
                                    address1 = (address.Split('-')[0]);
                                    address2 = (address.Split('-')[1]);
                                }
                               

                                // A range skips two bytes per register plus one more when offset
                                // is mid-register. Example: offset 3 and range 0010-0011 give 3 +
                                // 4 + 1 = 8.
                                if ( offset % 2 == 0 )
                                {
                                    offset = offset + (Convert.ToInt16(address2, 16) - Convert.ToInt16(address1, 16) + 1) * 2;
                                }
                                else if ( offset % 2 == 1 )
                                {
                                    offset = offset + (Convert.ToInt16(address2, 16) - Convert.ToInt16(address1, 16) + 1) * 2 + 1;
                                }
                            }
                            else
                            {
                                // A single reserved register skips two bytes, or one byte when a
                                // uint8 row already used its first byte.
                                if ( offset % 2 == 0 )
                                {
                                    offset = offset + 2 ;
                                }
                                else if ( offset % 2 == 1 )
                                {
                                    offset = offset + 1;
                                }
                            }
                            break;

                        // At an even offset a start-15 row takes myByte[offset] and a start-7 row
                        // takes myByte[offset + 1]; at an odd offset it is the other way round.
                        // Example: a start-15 row and then a start-7 row at offset 0 read bytes 0
                        // and 1 and leave offset at 2. A start bit other than "15" or "7" reads
                        // nothing, shows 0 and leaves offset unchanged.
                        case "uint8":
                            string startbit = dataGridView.Rows[ i ].Cells[ 3 ].Value.ToString();
                            byte value8 = 0;
                            if ( startbit == "15" )
                            {
                                if ( offset % 2 == 0 )
                                {
                                    value8 = myByte[ offset ];
                                    offset++;
                                }
                                else
                                {
                                    value8 = myByte[ offset + 1 ];
                                    offset++;
                                }
                            }
                            else
                            {
                                if ( startbit == "7" )
                                {
                                    if ( offset % 2 == 0 )
                                    {
                                        value8 = myByte[ offset + 1 ];
                                        offset++;
                                    }
                                    else
                                    {
                                        value8 = myByte[ offset ];
                                        offset++;
                                    }
                                }
                            }
                            if ( multi.ToString().Contains( '.' ) )
                            {
                              // With a multiplier that shows a point, the product is formatted,
                              // for example 123 with 0.1 gives "12.3".
                              dataGridView.Rows[ i ].Cells[ 10 ].Value = (value8 * multi).ToString(f1);
                            }
                            else
                            {
                              // Otherwise the float product itself is stored in the cell.
                              dataGridView.Rows[ i ].Cells[ 10 ].Value = (value8 * multi);
                            }

                            break;
                    case "int16":
                            int p1 = 0;
                            // At an odd offset the value starts one byte later, at the next
                            // register. Example: offset 1 reads from byte 2 and leaves offset at
                            // 3, so the next value also reads one byte past offset.
                            if ( offset % 2 == 0 )
                            {
                                p1 = offset;
                                offset=offset+2;
                            }
                            else
                            {
                                p1 =offset+1;
                                offset=offset+2;
                            }

                            if (multi.ToString().Contains('.'))
                            {
                                dataGridView.Rows[ i ].Cells[ 10 ].Value = (BaseData.BaseData.ByteToInt16(myByte, p1) * multi).ToString(f1);
                            }
                            else
                            {
                                dataGridView.Rows[ i ].Cells[ 10 ].Value = (BaseData.BaseData.ByteToInt16(myByte, p1) * multi);
                            }
                            break;
                        case "uint16":
                            int p2 = 0;
                            if ( offset % 2 == 0 )
                            {
                                p2 = offset;
                               offset=offset+2;
                            }
                            else
                            {
                                p2 =offset+1;
                               offset=offset+2;
                            }

                            if (multi.ToString().Contains('.'))
                            {
                                dataGridView.Rows[ i ].Cells[ 10 ].Value = (BaseData.BaseData.ByteToUInt16(myByte, p2) * multi).ToString(f1);
                            }
                            else
                            {
                                dataGridView.Rows[ i ].Cells[ 10 ].Value = (BaseData.BaseData.ByteToUInt16(myByte, p2) * multi);
                            }
                            break;
                        case "uint32":
                            int p3 = 0;
                            if ( offset % 2 == 0 )
                            {
                                p3 = offset;
                                offset=offset+4;
                            }
                            else
                            {
                                p3 = offset + 1;
                                offset = offset + 4;
                            }

                            if (multi.ToString().Contains('.'))
                            {
                                // The cast to uint makes a value with its top bit set show as a
                                // large positive number, for example -1 becomes 4294967295.
                                dataGridView.Rows[ i ].Cells[ 10 ].Value = ((uint)BaseData.BaseData.ByteToInt32(myByte, p3) * multi).ToString(f1);
                            }
                            else
                            {
                                dataGridView.Rows[ i ].Cells[ 10 ].Value = ((uint)BaseData.BaseData.ByteToInt32(myByte, p3) * multi);
                            }
                            break;
                        case "float32":
                            int p4 = 0;
                            if ( offset % 2 == 0 )
                            {
                                p4 = offset;
                                offset=offset+4;
                            }
                            else
                            {
                                p4 = offset + 1;
                              offset=offset+4;
                            }

                          // float32 values are multiplied without the f1 formatting used by the
                          // other types.
                          dataGridView.Rows[ i ].Cells[ 10 ].Value = ((BaseData.BaseData.ByteToFloatInverse(myByte, p4) )* multi);
                            break;
                    }
                }
                catch ( ArgumentOutOfRangeException )
                {
                    return;
                }
                if ( i == ( count - 1 ) )
                {
                    MessageBox.Show( sUploadCompleted );
                }
            }
        }

        /// <summary>
        /// Reads byteNumber bytes from AddressStart, passing "03" to SharingFunction.GETorSET, and
        /// appends them to C. On failure it appends the same number of zeros, so every call grows C
        /// by exactly byteNumber. Exceptions from the call are rethrown to the caller.
        /// </summary>
        private static bool GetData(string strIP, int iPort, string portName, int baudRate, int databits, string parity, string stopBits, int iWriteTimeOut, int iReadTimeOut, string strDeviceAddress, ClsFENMEFEN clsFENMEFEN, ref string strMsg)
        {
            byte[] buffer = new byte[ clsFENMEFEN.byteNumber ];
            try
            {
                if ( SharingFunction.GETorSET( strIP,
                                             iPort,
                                             portName,
                                             baudRate,
                                             databits,
                                             parity,
                                             stopBits,
                                             iWriteTimeOut,
                                             iReadTimeOut,
                                             strDeviceAddress,
                                             "03",
                                             clsFENMEFEN.AddressStart,
                                             ref buffer,
                                             ref strMsg ) )
                {
                    for ( int i = 0; i < clsFENMEFEN.byteNumber; i++ )
                    {
                        clsFENMEFEN.C.Add( buffer[ i ] );
                    }
                    return true;
                }
                else
                {
                    for ( int i = 0; i < clsFENMEFEN.byteNumber; i++ )
                    {
                        clsFENMEFEN.C.Add( 0 );
                    }
                    return false;
                }
            }
            catch ( Exception ex )
            {
                throw ex;
            }
        }

        /// <summary>
        /// Reads byteNumber bytes from AddressStart, passing "03", into B starting at index 0
        /// instead of appending to C. On failure those B entries are set to zero. The callers in
        /// this form set byteNumber to 2 or 4 first.
        /// </summary>
        private static bool GetDataBit( string strIP,int iPort,string portName,int baudRate,int databits,string parity,string stopBits,int iWriteTimeOut,int iReadTimeOut,string strDeviceAddress,ClsFENMEFEN clsFENMEFEN,ref string strMsg )
        {
            byte[] buffer = new byte[ clsFENMEFEN.byteNumber ];
            try
            {
                if ( SharingFunction.GETorSET( strIP,
                                             iPort,
                                             portName,
                                             baudRate,
                                             databits,
                                             parity,
                                             stopBits,
                                             iWriteTimeOut,
                                             iReadTimeOut,
                                             strDeviceAddress,
                                             "03",
                                             clsFENMEFEN.AddressStart,
                                             ref buffer,
                                             ref strMsg ) )
                {
                    for ( int i = 0; i < clsFENMEFEN.byteNumber; i++ )
                    {
                      clsFENMEFEN.B[ i ] = buffer[ i ];
                    }
                    return true;
                }
                else
                {
                    for ( int i = 0; i < clsFENMEFEN.byteNumber; i++ )
                    {
                        clsFENMEFEN.B[ i ] = 0;
                    }
                    return false;
                }
            }
            catch ( Exception ex )
            {
                throw ex;
            }
        }

        /// <summary>
        /// Sends the first byteNumber bytes of B to AddressStart, passing "16", and returns
        /// GETorSET's result.
        /// </summary>
        private static bool SetData( string strIP,  int iPort,  string portName,int baudRate,int databits,string parity,string stopBits,int iWriteTimeOut,int iReadTimeOut,string strDeviceAddress,ClsFENMEFEN clsFENMEFEN,ref string strMsg)
        {
            byte[] buffer = new byte[ clsFENMEFEN.byteNumber ];
            try
            {
                for ( int i = 0; i < clsFENMEFEN.byteNumber; i++ )
                {
                    buffer[ i ] = clsFENMEFEN.B[ i ];
                }

                if ( SharingFunction.GETorSET( strIP,
                                              iPort,
                                              portName,
                                              baudRate,
                                              databits,
                                              parity,
                                              stopBits,
                                              iWriteTimeOut,
                                              iReadTimeOut,
                                              strDeviceAddress,
                                              "16",
                                              clsFENMEFEN.AddressStart,
                                              ref buffer,
                                              ref strMsg ) )
                {
                    return true;
                }
                return false;
            }
            catch ( Exception ex )
            {
                throw ex;
            }
        }

        /// <summary>
        /// Removes spaces and lowercases the type, for example "Float 32" becomes "float32". Text
        /// without Latin letters, such as "保留", is returned unchanged apart from the spaces.
        /// </summary>
        private string Databits(string databits)
        {
            if (databits.Contains(' '))
            {
                databits = databits.Replace(" ", "");
            }
            databits = databits.ToLower();
            return databits;
        }

        /// <summary>
        /// Sets AddressStart from a single address. In decimal mode the number is written as four
        /// hex digits, for example "256" becomes "0100"; otherwise the text is used as it is.
        /// </summary>
        private void Addressb(string address)
        {
            if (GlobalClass.AddressSystem == "十进制" || GlobalClass.AddressSystem == "Decimalism")
            {
                clsFENMEFEN.AddressStart = (int.Parse(address)).ToString("X4");
            }
            else
            {
                clsFENMEFEN.AddressStart = address;
            }
        }

        /// <summary>
        /// Like Addressb, but a range "first-last" uses only its first part, for example "20-21" in
        /// decimal mode gives "0014".
        /// </summary>
        private void Address(string address)
        {
            if (address.Contains('-'))
            {
                if (GlobalClass.AddressSystem == "十进制" || GlobalClass.AddressSystem == "Decimalism")
                {
                    clsFENMEFEN.AddressStart = (int.Parse(address.Split('-')[0])).ToString("X4");
                }
                else
                {
                    clsFENMEFEN.AddressStart = (address.Split('-')[0]);
                }
            }
            else
            {
                if (GlobalClass.AddressSystem == "十进制" || GlobalClass.AddressSystem == "Decimalism")
                {
                    clsFENMEFEN.AddressStart = (int.Parse(address)).ToString("X4");
                }
                else
                {
                    clsFENMEFEN.AddressStart = address;
                }
            }
        }
        /// <summary>
        /// Rebuilds every tab from the workbook at GlobalClass.FilePath. OpenExcel runs before the
        /// try, so its exceptions are not handled here. Disposing a TabPage removes it from tb,
        /// which is what ends the while loop.
        /// </summary>
        private void ExcelFuzhi()
        {
            fpSpread1.OpenExcel( GlobalClass.FilePath );
            fpSpread1.Visible = false;
            while ( tb.TabPages.Count > 0 ) tb.TabPages[ 0 ].Dispose();
            try
            {
                // Counts every sheet; indexes of sheets without a '1' in the name get no tab, so
                // tab names can skip numbers.
                SheetCount = fpSpread1.Sheets.Count;
                tb.Visible = true;
                for ( int i = 0; i < SheetCount; i++ )
                {
                    // The name gets a '$' appended before the '1' test and the split that gives
                    // the tab text.
                    string Sheetname = fpSpread1.Sheets[ i ].SheetName + '$';

                    // Only sheets whose name contains the character '1' get a tab.
                    if ( Sheetname.Contains( '1' ) )
                    {
                        TabPage TP1 = new TabPage();
                        TP1.Name = "tp_" + i;
                        DataGridView dataGridView = new DataGridView();

                        dataGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
                        dataGridView.Name = "dataGridView" + "_" + i;


                        tb.Controls.Add( TP1 );
                        TP1.Controls.Add( dataGridView );

                        TP1.Location = new System.Drawing.Point(4, 22);
                        TP1.Padding = new System.Windows.Forms.Padding(3);
                        TP1.Size = new System.Drawing.Size(841, 514);
                        TP1.TabIndex = 0;
                        TP1.UseVisualStyleBackColor = true;

                        // The tab text is everything before the first '1', for example "Battery1"
                        // gives "Battery", and "1abc" gives an empty text.
                        TP1.Text = Sheetname.Split( '1' )[ 0 ];
                       
                        dataGridView.Location = new System.Drawing.Point(15, 15);
                        dataGridView.RowTemplate.Height = 23;
                        dataGridView.Size = new System.Drawing.Size(800, 460);
                        dataGridView.TabIndex = 0;

                        dataGridView.Visible = true;
                        dataGridView.AllowUserToAddRows = false;
                        dataGridView.RowHeadersVisible = false;
                        dataGridView.ColumnHeadersVisible = false;
                        dataGridView.AllowUserToResizeColumns = false;
                        dataGridView.AllowUserToResizeRows = false;
                       
                        // Columns 0 to 9 come from the sheet; column 10 holds the values read or
                        // entered.
                        dataGridView.ColumnCount = 11;
                        

                        // The grid ends at the first row with an empty column 1: the header plus j
                        // data rows. A sheet without such a row keeps all its rows.
                        dataGridView.RowCount = fpSpread1.Sheets[ i ].RowCount;
                        for ( int j = 0; j < fpSpread1.Sheets[ i ].RowCount - 1; j++ )
                        {
                            if ( fpSpread1.Sheets[ i ].Cells[ ( j + 1 ), 1 ].Text == null || fpSpread1.Sheets[ i ].Cells[ ( j + 1 ), 1 ].Text == "" )
                            {
                                dataGridView.RowCount = j + 1;
                                break;
                            }
                        }
                        
                        // The header row uses the sheet's cell texts, while the data rows below
                        // copy cell values.
                        for ( int j = 0; j < 10; j++ )
                            dataGridView.Rows[ 0 ].Cells[ j ].Value = fpSpread1.Sheets[ i ].Cells[ 0, j ].Text;
                        dataGridView.Rows[ 0 ].Cells[ 10 ].Value = Value;
                        for ( int j = 0; j < dataGridView.RowCount - 1; j++ )
                        {
                            for ( int k = 0; k < 10; k++ )
                                dataGridView.Rows[ j + 1 ].Cells[ k ].Value = fpSpread1.Sheets[ i ].Cells[ j + 1, k ].Value;
                        }

                        dataGridView.Columns[ 0 ].Width = 150;

                        for ( int j = 0; j < 10; j++ )
                        {
                            dataGridView.Columns[ j ].ReadOnly = true;
                        }
                        // Only the value column can be edited.
                        dataGridView.Columns[ 10 ].ReadOnly = false;

                        int rowcount = dataGridView.RowCount;
                        // Grids under 20 rows shrink to 23 pixels per row plus 3.
                        if ( rowcount < 20 )
                        {
                            dataGridView.Size = new Size( 800, rowcount * 23 + 3 );
                        }

                        // Hides start bit, width, multiplier and marker; the code still reads them
                        // from the hidden cells.
                        dataGridView.Columns[ 3 ].Visible = false;
                        dataGridView.Columns[ 4 ].Visible = false;
                        dataGridView.Columns[ 5 ].Visible = false;
                        dataGridView.Columns[ 9 ].Visible = false;

                    }

                }
            }
            catch ( Exception ex)
            {
                // Only the message is shown, and tabs built before the failure stay in place.
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// This runs on every activation, not only the first. The labels are reread, and the grids
        /// are rebuilt only when another file was chosen, so values shown or typed in column 10
        /// stay.
        /// </summary>
        private void FrmSetup_Activated( object sender,  EventArgs e )
        {
            ModifyLanguage();
            if ( GlobalClass.FilePath != ExcelFile )
                ExcelFuzhi();
            // Assigned after the rebuild, so if OpenExcel throws, ExcelFile keeps its old value
            // and the rebuild is tried again on the next activation.
            ExcelFile = GlobalClass.FilePath;
            // The DLT645 and YDT1363 buttons are shown only when the file path contains "1P+".
            if (GlobalClass.FilePath.Contains("1P+"))
            {
                btn_DLT645.Visible = true;
                btn_YDT1363.Visible = true;
            }
            else
            {
                btn_DLT645.Visible = false;
                btn_YDT1363.Visible = false;
            }
        }

        /// <summary>
        /// Calls FENMEFEN.DLT645 with the connection settings and a 12-byte buffer that nothing
        /// here reads afterwards. The success and fail texts are fixed English strings, not taken
        /// from the language file.
        /// </summary>
        private void btn_DLT645_Click(object sender, EventArgs e)
        {
            string strMsg = "";
            byte[] addressbyte = new byte[12];

            if (FENMEFEN.DLT645( GlobalClass.strIP,
                                 GlobalClass.iPort,
                                 GlobalClass.strPortName,
                                 GlobalClass.iBaudRate,
                                 GlobalClass.iDatabits,
                                 GlobalClass.strParity,
                                 GlobalClass.strStopbits,
                                 GlobalClass.iWritetimeout,
                                 GlobalClass.iReadtimeout,
                                 GlobalClass.strAddress, ref addressbyte , ref strMsg))
                MessageBox.Show("success");
            else
                MessageBox.Show("fail");
        }
        
        /// <summary>
        /// Like btn_DLT645_Click, but calls FENMEFEN.YDT1363, which takes no buffer.
        /// </summary>
        private void btn_YDT1363_Click(object sender, EventArgs e)
        {
            string strMsg = "";

            if (FENMEFEN.YDT1363( GlobalClass.strIP,
                                 GlobalClass.iPort,
                                 GlobalClass.strPortName,
                                 GlobalClass.iBaudRate,
                                 GlobalClass.iDatabits,
                                 GlobalClass.strParity,
                                 GlobalClass.strStopbits,
                                 GlobalClass.iWritetimeout,
                                 GlobalClass.iReadtimeout,
                                 GlobalClass.strAddress,ref strMsg))
                MessageBox.Show("success");
            else
                MessageBox.Show("fail");
        }

        protected override void Dispose( bool disposing )
        {
            if ( disposing && components != null )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// tb starts hidden and ExcelFuzhi makes it visible. The button texts set here are replaced
        /// by ModifyLanguage, and MaximizeBox is turned back on in FrmSetup_Load.
        /// </summary>
        private void InitializeComponent()
        {
            this.tb = new System.Windows.Forms.TabControl();
            this.btn_Download = new System.Windows.Forms.Button();
            this.btn_Upload = new System.Windows.Forms.Button();
            this.fpSpread1 = new FarPoint.Win.Spread.FpSpread();
            this.fpSpread1_Sheet1 = new FarPoint.Win.Spread.SheetView();
            this.btn_DLT645 = new System.Windows.Forms.Button();
            this.btn_YDT1363 = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.fpSpread1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fpSpread1_Sheet1)).BeginInit();
            this.SuspendLayout();
            // 
            // tb
            // 
            this.tb.Location = new System.Drawing.Point(39, 56);
            this.tb.Name = "tb";
            this.tb.SelectedIndex = 0;
            this.tb.Size = new System.Drawing.Size(859, 507);
            this.tb.TabIndex = 79;
            this.tb.Visible = false;
            // 
            // btn_Download
            // 
            this.btn_Download.Location = new System.Drawing.Point(766, 577);
            this.btn_Download.Name = "btn_Download";
            this.btn_Download.Size = new System.Drawing.Size(120, 40);
            this.btn_Download.TabIndex = 81;
            this.btn_Download.Text = "下载";
            this.btn_Download.UseVisualStyleBackColor = true;
            this.btn_Download.Click += new System.EventHandler(this.btn_Download_Click);
            // 
            // btn_Upload
            // 
            this.btn_Upload.Location = new System.Drawing.Point(597, 577);
            this.btn_Upload.Name = "btn_Upload";
            this.btn_Upload.Size = new System.Drawing.Size(120, 40);
            this.btn_Upload.TabIndex = 80;
            this.btn_Upload.Text = "上传";
            this.btn_Upload.UseVisualStyleBackColor = true;
            this.btn_Upload.Click += new System.EventHandler(this.btn_Upload_Click);
            // 
            // fpSpread1
            // 
            this.fpSpread1.AccessibleDescription = "";
            this.fpSpread1.Location = new System.Drawing.Point(63, -1);
            this.fpSpread1.Name = "fpSpread1";
            this.fpSpread1.Sheets.AddRange(new FarPoint.Win.Spread.SheetView[] {
            this.fpSpread1_Sheet1});
            this.fpSpread1.Size = new System.Drawing.Size(126, 51);
            this.fpSpread1.TabIndex = 83;
            // 
            // fpSpread1_Sheet1
            // 
            this.fpSpread1_Sheet1.Reset();
            this.fpSpread1_Sheet1.SheetName = "Sheet1";
            // 
            // btn_DLT645
            // 
            this.btn_DLT645.Location = new System.Drawing.Point(39, 577);
            this.btn_DLT645.Name = "btn_DLT645";
            this.btn_DLT645.Size = new System.Drawing.Size(180, 40);
            this.btn_DLT645.TabIndex = 84;
            this.btn_DLT645.Text = "DLT645切换为modbus";
            this.btn_DLT645.UseVisualStyleBackColor = true;
            this.btn_DLT645.Click += new System.EventHandler(this.btn_DLT645_Click);
            // 
            // btn_YDT1363
            // 
            this.btn_YDT1363.Location = new System.Drawing.Point(291, 577);
            this.btn_YDT1363.Name = "btn_YDT1363";
            this.btn_YDT1363.Size = new System.Drawing.Size(170, 40);
            this.btn_YDT1363.TabIndex = 85;
            this.btn_YDT1363.Text = "YDT1363切换为modbus";
            this.btn_YDT1363.UseVisualStyleBackColor = true;
            this.btn_YDT1363.Click += new System.EventHandler(this.btn_YDT1363_Click);
            // 
            // FrmSetup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(937, 653);
            this.Controls.Add(this.btn_YDT1363);
            this.Controls.Add(this.btn_DLT645);
            this.Controls.Add(this.fpSpread1);
            this.Controls.Add(this.btn_Download);
            this.Controls.Add(this.btn_Upload);
            this.Controls.Add(this.tb);
            this.MaximizeBox = false;
            this.Name = "FrmSetup";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Activated += new System.EventHandler(this.FrmSetup_Activated);
            this.Load += new System.EventHandler(this.FrmSetup_Load);
            ((System.ComponentModel.ISupportInitialize)(this.fpSpread1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fpSpread1_Sheet1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
