// Stand-in for SLS.SmartSms.Samples.Logic.SmsWebService from the SLS carrier's client library (not served
// by any package registry): the calls SMSPanel.Service makes with an SLS account. Each one is an XMS
// request (XmsRequestEntity written by XmsRequestXmlHelper) sent through Sms.SmsSoapClient, whose endpoint
// the application configuration names, and its reply is read by XmsResponseXmlHelper; a refusal throws
// XmsResponseException. The action and element names are this stand-in's own: the carrier's
// specification is not part of this repository.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.Xml.Serialization;
using SLS.SmartSms.Samples.Logic.Sms;

namespace SLS.SmartSms.Samples.Logic
{
    public static class SmsWebService
    {
        /// <summary>
        /// Sends one text to the audiences in request.Recipients within the request's send window.
        /// </summary>
        public static BulkSendSmsModel BulkSend(int userId, string password, BulkSendSmsRequestModel request)
        {
            var body = new XElement("body",
                new XElement("message", request.Message),
                new XElement("originator", request.Originator),
                new XElement("recipients", (request.Recipients ?? new List<string>()).Select(r => new XElement("r", r))));
            if (request.SendDate != null)
            {
                body.Add(new XElement("senddate",
                    new XAttribute("startdate", request.SendDate.StartDate),
                    new XAttribute("expiredate", request.SendDate.ExpireDate),
                    new XAttribute("startallowtime", request.SendDate.StartAllowTime),
                    new XAttribute("endallowtime", request.SendDate.EndAllowTime)));
            }
            return Send<BulkSendSmsModel>(userId, password, "bulksend", body);
        }

        /// <summary>
        /// Sends messages[i] to mobiles[i] from the line originator (one text for all when messages
        /// holds one), and answers one entry per message the reply holds.
        /// </summary>
        public static List<SimpleSendSmsModel> SendSms(int userId, string password, string originator, IList<string> mobiles, IList<string> messages)
        {
            var body = new XElement("body",
                new XElement("originator", originator),
                new XElement("messages", mobiles.Select((mobile, i) => new XElement("r",
                    new XAttribute("mobile", mobile),
                    new XElement("message", messages.Count == 1 ? messages[0] : messages[i])))));
            var reply = Send<SimpleSendSmsList>(userId, password, "send", body);
            return reply.Items ?? new List<SimpleSendSmsModel>();
        }

        /// <summary>
        /// The carrier's status of each message id, as many entries as the reply holds.
        /// </summary>
        public static List<MessageStatus> GetMessagesStatus(int userId, string password, IEnumerable<long> messagesId)
        {
            var body = new XElement("body",
                new XElement("ids", messagesId.Select(id => new XElement("id", id))));
            var reply = Send<MessageStatusList>(userId, password, "messagestatus", body);
            return reply.Items ?? new List<MessageStatus>();
        }

        /// <summary>
        /// The children of region-tree node treeNodeId (0: the top of the tree).
        /// </summary>
        public static List<node> GetTreeNodes(int userId, string password, int treeNodeId)
        {
            var body = new XElement("body", new XElement("parentid", treeNodeId));
            var reply = Send<NodeList>(userId, password, "treenodes", body);
            return reply.Items ?? new List<node>();
        }

        /// <summary>
        /// How many numbers the carrier holds for the audience that batch describes.
        /// </summary>
        public static int GetTreeNodeCount(int userId, string password, BulksSendBatchModel batch)
        {
            var body = new XElement("body", new XElement("batch", batch.ToString()));
            return Send<NodeCount>(userId, password, "treenodecount", body).Count;
        }

        private static T Send<T>(int userId, string password, string action, XElement body)
        {
            var request = new XmsRequestEntity
            {
                UserId = userId,
                Password = password,
                Action = action,
                Body = body.ToString()
            };
            if (!request.IsValid())
                throw new ArgumentException("SLS account (user id and password) is not set", nameof(userId));

            var client = new SmsSoapClient();
            try
            {
                var reply = client.XmsRequest(XmsRequestXmlHelper.CreateRequest(request));
                client.Close();
                return XmsResponseXmlHelper.ParseData<T>(reply);
            }
            catch (Exception)
            {
                client.Abort();
                throw;
            }
        }

        [XmlRoot(ElementName = "body")]
        public class SimpleSendSmsList
        {
            [XmlElement("r")]
            public List<SimpleSendSmsModel> Items { get; set; }
        }

        [XmlRoot(ElementName = "body")]
        public class MessageStatusList
        {
            [XmlElement("r")]
            public List<MessageStatus> Items { get; set; }
        }

        [XmlRoot(ElementName = "body")]
        public class NodeList
        {
            [XmlElement("r")]
            public List<node> Items { get; set; }
        }

        [XmlRoot(ElementName = "body")]
        public class NodeCount
        {
            [XmlElement("count")]
            public int Count { get; set; }
        }
    }
}
