/*
 * Defines the lookup result model, the configuration accessors and a well record. UWILookupResult
 * holds a reply, a message and a list of items, and GetResultText renders those items as plain
 * text. AppSetting reads its values from the application's appSettings section, and
 * Helper.SendText uses the Twilio and receiver settings.
 */
using System;
using System.Collections.Generic;
using System.Configuration;

namespace UWILookup
{

    public class UWILookupResultItem
    {

        /// <summary>
        /// Curves starts empty so GetResultText can enumerate it when no curves are added.
        /// </summary>
        public UWILookupResultItem()
        {
            this.Curves = new List<string>();

        }


        public string UWI { get; set; }
        public string Name { get; set; }
        public string DepthRange { get; set; }
        public string County { get; set; }
        public string CurvePrice { get; set; }
        public string ProductID { get; set; }
        
        public List<string> Curves { get; set; }

    }

    public class UWILookupResult 
    {
        /// <summary>
        /// Data starts empty, so GetResultText returns an empty string until items are added.
        /// </summary>
        public UWILookupResult()
        {
            this.Data = new List<UWILookupResultItem>();
        }

        public string Reply { get; set; }
        public string Message { get; set; }
        public List<UWILookupResultItem> Data { get; set; }

        /// <summary>
        /// With isUWIOnly true, items U1 and U2 give "U1", newline, "U2", newline. Otherwise each
        /// item becomes a block with its UWI, Name, Depth Range and tab-indented curves, and
        /// County, CurvePrice and ProductID are left out.
        /// </summary>
        public string GetResultText(bool isUWIOnly)
        {

            string txt = string.Empty;

            foreach (UWILookupResultItem ri in this.Data)
            {
                if (isUWIOnly == true)
                {
                    txt = txt + ri.UWI + Environment.NewLine;
                }
                else
                {
                    string detail = "UWI:" + ri.UWI + Environment.NewLine +
                        "Name: " + ri.Name + Environment.NewLine +
                        "Depth Range: " + ri.DepthRange;

                    // The Curves heading is written even when the list is empty.
                    detail = detail + Environment.NewLine + "Curves: ";
                    foreach (string s in ri.Curves)
                    {
                        detail = detail + Environment.NewLine + "\t" + s;
                    }

                    // The two newlines leave a blank line after every block, the last one
                    // included.
                    txt = txt + detail + Environment.NewLine + Environment.NewLine;

                }

                
            }


            return txt;

        }


    }

    /// <summary>
    /// Each property reads AppSettings on every access, so nothing is cached, and a missing string
    /// key gives null.
    /// </summary>
    public class AppSetting
    {
        public static string SMTP { get { return ConfigurationManager.AppSettings["SMTP"]; } }

        /// <summary>
        /// A missing key converts to 0, and non-numeric text throws FormatException.
        /// </summary>
        public static Int32 Port { get { return Convert.ToInt32(ConfigurationManager.AppSettings["Port"]); } }

        public static string SMTPUser { get { return ConfigurationManager.AppSettings["SMTPUser"]; } }

        public static string SMTPPwd { get { return ConfigurationManager.AppSettings["SMTPPwd"]; } }
        /// <summary>
        /// A missing key converts to false, and text other than "true" or "false" throws
        /// FormatException.
        /// </summary>
        public static bool EnableSsl { get { return Convert.ToBoolean(ConfigurationManager.AppSettings["EnableSsl"]); } }
        public static string FromEmail { get { return ConfigurationManager.AppSettings["FromEmail"]; } }
        /// <summary>
        /// Holds a comma-separated list of numbers that SendText splits and texts one by one.
        /// </summary>
        public static string ContactUsTextReceiver { get { return ConfigurationManager.AppSettings["ContactUsTextReceiver"]; } }
        public static string ContactUsEmailReceiver { get { return ConfigurationManager.AppSettings["ContactUsEmailReceiver"]; } }
        public static string TwilioAccountSid { get { return ConfigurationManager.AppSettings["TwilioAccountSid"]; } }
        public static string TwilioAuthToken { get { return ConfigurationManager.AppSettings["TwilioAuthToken"]; } }

    }

    /// <summary>
    /// Holds the same four fields as UWILookupResultItem, but Curves has no initializer and is null
    /// until it is set.
    /// </summary>
    public class WellData
    {
        public string UWI { get; set; }
        public string Name { get; set; }
        public string DepthRange { get; set; }

        public List<string> Curves { get; set; }

    }
}
