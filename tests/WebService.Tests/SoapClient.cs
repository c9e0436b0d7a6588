using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Web.Services.Protocols;
using System.Xml;
using System.Xml.Linq;

namespace WebService.Tests
{
    /// <summary>A minimal SOAP 1.1 caller. Call returns the &lt;methodResponse&gt; element: &lt;methodResult&gt; and the
    /// out parameters are its children, in <see cref="Ns"/>. A SOAP fault throws SoapException.</summary>
    public sealed class SoapClient
    {
        public static readonly XNamespace Ns = "Valraria.WebService.Data";
        static readonly XNamespace Env = "http://schemas.xmlsoap.org/soap/envelope/";
        readonly string url;

        public SoapClient(string url) { this.url = url; }

        /// <summary>The &lt;methodResult&gt; of a response Call returned.</summary>
        public static string Result(XElement response) => (string)response.Elements().First(e => e.Name.LocalName.EndsWith("Result"));

        /// <summary>Values are written as LINQ to XML writes them (XElements nest); a null argument is left out.</summary>
        public XElement Call(string method, params (string name, object value)[] args)
        {
            var envelope = new XElement(Env + "Envelope", new XAttribute(XNamespace.Xmlns + "soap", Env),
                new XElement(Env + "Body", new XElement(Ns + method,
                    args.Where(a => a.value != null).Select(a => new XElement(Ns + a.name, a.value)))));
            byte[] body = Encoding.UTF8.GetBytes(envelope.ToString(SaveOptions.DisableFormatting));
            var req = (HttpWebRequest)WebRequest.Create(url);
            req.Method = "POST"; req.ContentType = "text/xml; charset=utf-8";
            req.Headers["SOAPAction"] = "\"" + Ns.NamespaceName + "/" + method + "\"";
            using (Stream s = req.GetRequestStream()) s.Write(body, 0, body.Length);
            XElement reply;
            try { using (WebResponse resp = req.GetResponse()) reply = Body(resp); }
            catch (WebException e) when (e.Response != null) { reply = Body(e.Response); }
            XElement fault = reply.Element(Env + "Fault");
            if (fault != null)
                throw new SoapException((string)fault.Element("faultstring"), new XmlQualifiedName((string)fault.Element("faultcode")));
            return reply.Element(Ns + method + "Response");
        }

        static XElement Body(WebResponse resp)
        {
            using (Stream s = resp.GetResponseStream()) return XDocument.Load(s).Root.Element(Env + "Body");
        }
    }
}
