/*
 * Provides static helpers that build a machine identifier from WMI processor data, check whether
 * strings parse as numbers or email addresses, and send one SMS through Twilio to each configured
 * receiver. SendText takes its credentials and receiver list from AppSetting and returns the SIDs
 * of the messages it created.
 */
using System;
using System.Net.NetworkInformation;
using System.Management;
using Twilio;
using Twilio.Rest.Api.V2010.Account;
using Twilio.Types;

namespace UWILookup
{
    public class Helper
    {
        /// <summary>
        /// The result is the machine name, a hyphen, then the processorID of the first
        /// win32_processor instance, or just "NAME-" when no instance is found.
        /// </summary>
        public static string GetDeviceID()
        {
            ManagementClass mc = new ManagementClass("win32_processor");
            ManagementObjectCollection moc = mc.GetInstances();

            String strProcessorId = String.Empty;
            // The break keeps only the first enumerated processor, so machines with several
            // processors still yield one ID.
            foreach (ManagementObject mo in moc)
            {
                strProcessorId = mo.Properties["processorID"].Value.ToString();
                break;
            }
            return Environment.MachineName + "-" + strProcessorId;
        }

        /// <summary>
        /// Accepts whatever Decimal.TryParse accepts under the current culture, such as "12.5" or "
        /// -3 ", and returns false for null or empty input.
        /// </summary>
        public static bool IsNumeric(string val)
        {
            bool returnValue = false;
            decimal data;

            returnValue = Decimal.TryParse(val, out data);

            return returnValue;
        }

        /// <summary>
        /// Returns false when the MailAddress constructor throws for any reason, null and empty
        /// input included.
        /// </summary>
        public static bool IsEmail(string val)
        {
            bool returnValue = true;
            try
            {
                var addr = new System.Net.Mail.MailAddress(val);
            }
            catch
            {
                returnValue = false;
            }

            return returnValue;
        }

        /// <summary>
        /// Sends msg to every entry of ContactUsTextReceiver and joins the resulting SIDs with
        /// commas, so two receivers give "SM1,SM2".
        /// </summary>
        public static string SendText(string phone, string msg)
        {
            string retValue = string.Empty;

            phone = phone.Trim();

            var accountSid = AppSetting.TwilioAccountSid;
            var authToken = AppSetting.TwilioAuthToken;

            // **Important** Security protocol must be set on each application
            System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;

            // Initialize the Twilio client
            TwilioClient.Init(accountSid, authToken);

            string strPhones = AppSetting.ContactUsTextReceiver;

            string[] arrPhones = strPhones.Split(',');



            for (int i = 0; i < arrPhones.Length; i++)
            {
                var to = new Twilio.Types.PhoneNumber(arrPhones[i]);
                var from = new PhoneNumber("+15555550100");

                    // An exception from any send ends the loop, leaving earlier messages sent but
                    // returning no SIDs.
                    var message = MessageResource.Create(
                    to,
                    from: from,
                    body: msg);

                // The first SID is stored as is, and each later SID is appended after a comma.
                retValue = (retValue == string.Empty) ? message.Sid : retValue + "," + message.Sid;

            }


            return retValue;

        }


    }
}
