/*
 * Runs the UWILookup helpers once from the console: prints the device ID, tests each argument as a
 * number and an e-mail address, prints a two-well result in both text forms, echoes the mail and
 * text settings, then sends one text.
 */
using System;
using Stubs;
using UWILookup;

namespace Example
{
    public class Program
    {
        public static void Main(string[] args)
        {
            Console.WriteLine("Device ID: " + Helper.GetDeviceID());
            foreach (string arg in args)
            {
                Console.WriteLine("\"" + arg + "\": numeric " + Helper.IsNumeric(arg) + ", e-mail " + Helper.IsEmail(arg));
            }

            UWILookupResult result = new UWILookupResult();
            UWILookupResultItem well = new UWILookupResultItem { UWI = "05-123-45678", Name = "Smith 1", DepthRange = "100-2500" };
            well.Curves.Add("GR");
            well.Curves.Add("RHOB");
            result.Data.Add(well);
            result.Data.Add(new UWILookupResultItem { UWI = "05-123-99999", Name = "Jones 2" });
            Console.Write(result.GetResultText(true));
            // true gives only the UWIs, one per line; false gives a block per well with name,
            // depth range and tab-indented curves.
            Console.Write(result.GetResultText(false));

            Console.WriteLine("SMTP " + AppSetting.SMTP + ":" + AppSetting.Port + ", SSL " + AppSetting.EnableSsl + ", user " + AppSetting.SMTPUser);
            Console.WriteLine("From " + AppSetting.FromEmail + ", e-mail to " + AppSetting.ContactUsEmailReceiver + ", texts to " + AppSetting.ContactUsTextReceiver);

            // Must come before SendText, so Twilio's client posts to TwilioStandIn, which keeps
            // each message and returns its sid.
            TwilioStandIn.Use();
            Console.WriteLine("Text SIDs: " + Helper.SendText("", "Your well list is ready."));
        }
    }
}
