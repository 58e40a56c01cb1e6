/*
 * Holds the application's shared settings and connection objects as static fields, so every form
 * and helper reads and writes the same values. ReadConfig copies the serial-port settings, the
 * device address and the language from the appSettings section of the application configuration
 * into these fields, and callers pass them on to the Modbus helpers. The two static link objects,
 * one for serial RTU and one for TCP/IP, are created once when the class is first used and are
 * shared by all callers.
 */
using System;
using System.Windows.Forms;
using BaseData;
using System.IO.Ports;
using FarPoint.Win.Spread;
using FarPoint.Win.Spread.CellType;
using System.Configuration;


namespace FENMEFEN
{
   public class GlobalClass
   {
      public static string strPortName;
      public static int iBaudRate;
      public static string strParity;
      public static string strStopbits;
      public static int iDatabits;
      public static int iWritetimeout;
      public static int iReadtimeout;
      public static string strIP;
      public static int iPort = 0;
      public static string strAddress;
      public static string AddressSystem;
      /// <summary>
      /// Returns true only after all nine keys have been read; any failure is rethrown, so it never
      /// returns false. A missing key makes AppSettings return null and ToString throw, and a
      /// non-numeric BaudRate, DataBits or timeout makes int.Parse throw. strIP and iPort are not
      /// set here.
      /// </summary>
      public static bool ReadConfig()       //read Config
      {
         try
         {
            strPortName = ConfigurationManager.AppSettings["PortName"].ToString();
            iBaudRate = int.Parse(ConfigurationManager.AppSettings["BaudRate"].ToString());
            iDatabits = int.Parse(ConfigurationManager.AppSettings["DataBits"].ToString());
            strParity = ConfigurationManager.AppSettings["Parity"].ToString();
            strStopbits = ConfigurationManager.AppSettings["StopBits"].ToString();
            iWritetimeout = int.Parse(ConfigurationManager.AppSettings["WriteTimeOut"].ToString());
            iReadtimeout = int.Parse(ConfigurationManager.AppSettings["ReadTimeOut"].ToString());
            strAddress = ConfigurationManager.AppSettings["strAddress"].ToString();
            strLanguage = ConfigurationManager.AppSettings["Language"].ToString();
            return true;
         }
         catch (Exception ex)
         {
            throw ex;
         }
      }

    public static int FormType;

       public static bool PassWord = false;    //password veryfy:true=success,false=fail. default:false
      public static Modbus mdbs = new Modbus();       //modbus object
      public static ModbusTCPIP mdbsTcpIP = new ModbusTCPIP();       //modbus object
      public static string FilePath = "";
      public static string sFilePath = "";
      public static bool Time = false;
      /// <summary>
      /// Field initialisers run when the class is first touched, so "Language" is read here before
      /// ReadConfig is ever called; ReadConfig then reads it again.
      /// </summary>
      public static string strLanguage = ConfigurationManager.AppSettings["Language"].ToString();      //now language
      public static string strLanguage_Former = "en-US";                     //primitive language
      public static bool blWriteLog = false;
      public static Clsbool clsbool = new Clsbool();
      public static bool blRTU = true;          //当前为TCPIP协议还是RTU协议
   }

}
