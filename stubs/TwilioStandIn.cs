// A stand-in for Twilio's REST API, which no machine here reaches. It plays the Messages
// resource: each message sent is kept in Messages and answered as queued.
using System;
using System.Collections.Generic;
using System.Net;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Twilio;
using Twilio.Clients;
using Twilio.Http;
using UWILookup;

namespace Stubs
{
    public class TwilioStandIn : HttpClient
    {
        public TwilioStandIn()
        {
            this.Messages = new List<Dictionary<string, string>>();
        }

        /// <summary>
        /// The messages sent, each with its sid, to, from, body and status.
        /// </summary>
        public List<Dictionary<string, string>> Messages { get; private set; }

        /// <summary>
        /// Sets Twilio's client, with the account that Helper.SendText uses, to send through a new stand-in.
        /// </summary>
        public static TwilioStandIn Use()
        {
            TwilioStandIn standIn = new TwilioStandIn();
            TwilioClient.Init(AppSetting.TwilioAccountSid, AppSetting.TwilioAuthToken);
            TwilioClient.SetRestClient(new TwilioRestClient(AppSetting.TwilioAccountSid, AppSetting.TwilioAuthToken, httpClient: standIn));
            return standIn;
        }

        public override Response MakeRequest(Request request)
        {
            Dictionary<string, string> message = new Dictionary<string, string>();
            foreach (KeyValuePair<string, string> param in request.PostParams)
            {
                message[param.Key.ToLowerInvariant()] = param.Value;
            }
            if (!message.ContainsKey("to"))
            {
                var error = new { code = 21604, message = "A 'To' phone number is required.", status = 400 };
                return new Response(HttpStatusCode.BadRequest, JsonConvert.SerializeObject(error), null);
            }
            message["sid"] = "SM" + Guid.NewGuid().ToString("N");
            message["status"] = "queued";
            this.Messages.Add(message);
            return new Response(HttpStatusCode.Created, JsonConvert.SerializeObject(message), null);
        }

        public override Task<Response> MakeRequestAsync(Request request)
        {
            return Task.FromResult(this.MakeRequest(request));
        }
    }
}
