/*
 * Pins down UWILookup behaviour with xUnit: both text forms of UWILookupResult, the values
 * AppSetting returns, the shape of Helper.GetDeviceID, what IsNumeric and IsEmail accept, and
 * Helper.SendText posting through TwilioStandIn. TwoWells builds a new result on each call, so a
 * test may change its copy freely.
 */
using System;
using Stubs;
using UWILookup;
using Xunit;

namespace UWILookup.Tests
{
    public class UWILookupTests
    {
        private static UWILookupResult TwoWells()
        {
            UWILookupResult result = new UWILookupResult();
            UWILookupResultItem first = new UWILookupResultItem { UWI = "05-123-45678", Name = "Smith 1", DepthRange = "100-2500" };
            first.Curves.Add("GR");
            first.Curves.Add("RHOB");
            result.Data.Add(first);
            result.Data.Add(new UWILookupResultItem { UWI = "05-123-99999" });
            return result;
        }

        [Fact]
        public void GetResultTextGivesUWIsOnly()
        {
            string nl = Environment.NewLine;

            // Each UWI is followed by Environment.NewLine, the last one included, so two wells
            // give two line ends.
            Assert.Equal("05-123-45678" + nl + "05-123-99999" + nl, TwoWells().GetResultText(true));
        }

        [Fact]
        public void GetResultTextGivesABlockAWell()
        {
            string nl = Environment.NewLine;
            UWILookupResult result = TwoWells();
            // The second well has no Name or DepthRange, so dropping it keeps the expected text to
            // the fully set first well.
            result.Data.RemoveAt(1);

            // "UWI:" has no space after the colon while the other labels do, "Curves: " stands on
            // its own line, each curve is tab-indented, and each block ends with an empty line.
            string expected = "UWI:05-123-45678" + nl + "Name: Smith 1" + nl + "Depth Range: 100-2500" + nl
                + "Curves: " + nl + "\tGR" + nl + "\tRHOB" + nl + nl;
            Assert.Equal(expected, result.GetResultText(false));
            // An empty result gives an empty string, not a blank line.
            Assert.Equal("", new UWILookupResult().GetResultText(false));
        }

        [Fact]
        public void AppSettingReadsTheConfigFile()
        {
            Assert.Equal("localhost", AppSetting.SMTP);
            Assert.Equal(25, AppSetting.Port);
            Assert.Equal("user@localhost", AppSetting.SMTPUser);
            Assert.Equal("", AppSetting.SMTPPwd);
            Assert.False(AppSetting.EnableSsl);
            Assert.Equal("from@localhost", AppSetting.FromEmail);
            // Two comma-separated numbers; SendTextSendsOneMessageToEachReceiver expects one
            // message to each, in this order.
            Assert.Equal("+15555550101,+15555550102", AppSetting.ContactUsTextReceiver);
            Assert.Equal("contact@localhost", AppSetting.ContactUsEmailReceiver);
        }

        [Fact]
        public void GetDeviceIDIsMachineNameDashProcessorId()
        {
            string id = Helper.GetDeviceID();

            Assert.StartsWith(Environment.MachineName + "-", id);
            // Everything after the machine name and dash must be one or more uppercase hex digits.
            Assert.Matches("^[0-9A-F]+$", id.Substring(Environment.MachineName.Length + 1));
        }

        [Fact]
        public void IsNumericTakesWhatDecimalParses()
        {
            Assert.True(Helper.IsNumeric("12.5"));
            // Surrounding spaces and a leading sign are accepted, and null gives false rather than
            // an exception.
            Assert.True(Helper.IsNumeric(" -3 "));
            Assert.False(Helper.IsNumeric("abc"));
            Assert.False(Helper.IsNumeric(""));
            Assert.False(Helper.IsNumeric(null));
        }

        [Fact]
        public void IsEmailTakesWhatMailAddressParses()
        {
            Assert.True(Helper.IsEmail("a@b.com"));
            // A display name with the address in angle brackets also counts as an e-mail.
            Assert.True(Helper.IsEmail("Ann <ann@example.org>"));
            Assert.False(Helper.IsEmail("abc"));
            Assert.False(Helper.IsEmail(""));
            Assert.False(Helper.IsEmail(null));
        }

        [Fact]
        public void SendTextSendsOneMessageToEachReceiver()
        {
            // Use installs a new TwilioStandIn each time, so Messages holds only this test's
            // sends.
            TwilioStandIn standIn = TwilioStandIn.Use();

            string sids = Helper.SendText("", "Well list ready");

            Assert.Equal(2, standIn.Messages.Count);
            // SendText returns the message sids joined by commas, in send order.
            Assert.Equal(standIn.Messages[0]["sid"] + "," + standIn.Messages[1]["sid"], sids);
            string[] receivers = { "+15555550101", "+15555550102" };
            for (int i = 0; i < receivers.Length; i++)
            {
                Assert.Equal(receivers[i], standIn.Messages[i]["to"]);
                // The sender number is not among the values AppSettingReadsTheConfigFile checks.
                Assert.Equal("+15555550100", standIn.Messages[i]["from"]);
                Assert.Equal("Well list ready", standIn.Messages[i]["body"]);
            }
        }
    }
}
