/*
 * Exercises two generated RfcService clients against a local HttpListener that answers a single
 * POST with a fixed text and hands back the body it received. The plain-text client is checked
 * both ways: the request text it builds from the arguments, and how a canned answer fills the ref
 * tables, out values and return value. The SOAP client is checked for the XML it sends and for the
 * BAPIRET2 rows it reads from a SOAP envelope.
 */
using System;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Vallalor.Babel.SapWas;
using Xunit;

namespace Babel.Tests.Sap
{
    /// <summary>
    /// The plain-text protocol of SapHttpClientProtocol, driven through the application's RfcService
    /// against an HTTP answer made on the loopback interface.
    /// </summary>
    [Collection("Logger")]
    public class SapHttpClientProtocolTests
    {
        /// <summary>
        /// Answers one POST with the given text and hands back the body that was sent.
        /// </summary>
        private sealed class OneAnswerServer : IDisposable
        {
            /// <summary>
            /// Started in the constructor so the URL accepts requests before any client calls it.
            /// </summary>
            private readonly HttpListener listener = new HttpListener();
            /// <summary>
            /// Handles the one request on a pool thread; its result is the request body.
            /// </summary>
            private readonly Task<string> received;

            public OneAnswerServer(string answer)
                : this(answer, "text/plain; charset=utf-8")
            {
            }

            public OneAnswerServer(string answer, string contentType)
            {
                // Binding port 0 lets the system pick a free port; the probe is stopped at once so
                // the HttpListener can take the same port.
                TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                int port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();

                // The client gets a path below the prefix, and the listener answers whatever path
                // arrives under that port.
                Url = "http://127.0.0.1:" + port + "/mct/DE";
                listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
                listener.Start();
                received = Task.Run(() =>
                {
                    // GetContext waits for one request only; the listener serves nothing after it.
                    HttpListenerContext context = listener.GetContext();
                    string body;
                    using (StreamReader reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                    {
                        body = reader.ReadToEnd();
                    }
                    byte[] bytes = Encoding.UTF8.GetBytes(answer);
                    context.Response.StatusCode = 200;
                    context.Response.ContentType = contentType;
                    // The length is set from the UTF-8 bytes so the client reads the whole answer,
                    // including the non-ASCII separators.
                    context.Response.ContentLength64 = bytes.Length;
                    context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                    context.Response.Close();
                    return body;
                });
            }

            public string Url { get; private set; }

            public string Received
            {
                // Result blocks until the request has been answered, so it is read only after the
                // client call has returned.
                get { return received.Result; }
            }

            public void Dispose()
            {
                // Closing the listener frees the port.
                listener.Close();
            }
        }

        [Fact]
        public void RequestSendsParametersInSignatureOrderWithSortedFieldsAndLeavesOutEmptyStrings()
        {
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            // The expected text holds 2.5 with a dot; the invariant culture keeps the comparison
            // from depending on the machine's culture, and finally restores the thread's own.
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            try
            {
                using (OneAnswerServer server = new OneAnswerServer("^!!^Z_MCT_SOAP_GET_CSERVICE_QTY\r"))
                {
                    RfcService service = new RfcService();
                    service.Url = server.Url;
                    ZMCT_S_CONT_IDENTIFICATION[] containers = { new ZMCT_S_CONT_IDENTIFICATION { BARCODE = "BC1", CONTAINERID = "4711" } };
                    ZMCT_S_CSERVICE_ITEM_CONTAINER[] items = { new ZMCT_S_CSERVICE_ITEM_CONTAINER { CONT_MATNR = "M1", CONTAINERID = "4711" } };
                    ZMCT_S_MATNR_MASSPROD_QUAN[] quantities = { new ZMCT_S_MATNR_MASSPROD_QUAN { MATNR = "M2", QUANTITY = 2.5m, UNIT = "ST" } };
                    BAPIRET2[] messages = new BAPIRET2[0];

                    // The first argument is an empty string and does not appear in the sent text,
                    // while the empty messages table still sends its PT_RETURN header.
                    service.Z_MCT_SOAP_GET_CSERVICE_QTY(string.Empty, "SESS1", ref containers, ref items, ref quantities, ref messages);

                    // Each parameter goes as a ^^^^ line with its name, followed by one line per
                    // row whose fields each end in °.
                    Assert.Equal(
                        "^!!^Z_MCT_SOAP_GET_CSERVICE_QTY\r" +
                        "^^^^PI_SESSIONID\rSESS1°\r" +
                        "^^^^PT_CONTAINER\rBC1°4711°\r" +
                        "^^^^PT_CSERVICE_ITEM_CONTAINER\r°M1°4711°°°°°°°\r" +
                        "^^^^PT_MASSPROD_QUAN\r°M2°2.5°ST°\r" +
                        "^^^^PT_RETURN\r" +
                        "!^^!\r",
                        server.Received);
                }
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void ResponseFillsTablesReturnValueAndBapiret2AndEmptiesTheTableLeftOut()
        {
            // The answer carries no PT_DELIVERYITEM and no gross amount, and writes decimals with
            // a comma, as in 1,5 and 1037,39.
            string answer =
                "^!!^Z_MCT_SOAP_GET_PRICING\r" +
                "^^^^PT_DELIVERYITEM_MASSPROD\rB1°80000001°000010°1,5°2°FL°\r" +
                "^^^^PT_RETURN\r°ZMCT_MESSAGE°°°Preis fehlt°°°°°042°°1°BABEL°W°\r" +
                "^^^^PE_NETPR\r1037,39°\r" +
                "^^^^PE_CURRENCY\rEUR°\r";
            using (OneAnswerServer server = new OneAnswerServer(answer))
            {
                RfcService service = new RfcService();
                service.Url = server.Url;
                ZMCT_S_DELIVERY delivery = new ZMCT_S_DELIVERY { DELIVERY_NUMBER = "80000001" };
                ZMCT_S_DELIVERYITEM[] items = { new ZMCT_S_DELIVERYITEM { DELIVERY_NUMBER = "80000001", ITEM_NUMBER = "000010" } };
                ZMCT_S_DELIVERYITEM_CONTAINER[] containers = new ZMCT_S_DELIVERYITEM_CONTAINER[0];
                ZMCT_S_DELIVERYITEM_MASSPROD[] massProducts = new ZMCT_S_DELIVERYITEM_MASSPROD[0];
                BAPIRET2[] messages = new BAPIRET2[0];
                decimal gross;
                decimal net;
                decimal tax;

                string currency = service.Z_MCT_SOAP_GET_PRICING(delivery, "SESS1", ref items, ref containers, ref massProducts, ref messages, out gross, out net, out tax);

                Assert.Equal("EUR", currency);
                Assert.Equal(1037.39m, net);
                // A value left out of the answer comes back as zero, and a table left out comes
                // back empty.
                Assert.Equal(0m, gross);
                Assert.Empty(items);
                // 1,5 reaches QUANTITY_DELIVERED as 1.5 even though this test does not set the
                // thread's culture.
                Assert.Single(massProducts);
                Assert.Equal("000010", massProducts[0].ITEM_NUMBER);
                Assert.Equal(1.5m, massProducts[0].QUANTITY_DELIVERED);
                Assert.Equal(2m, massProducts[0].QUANTITY_PICKED);
                Assert.Equal("FL", massProducts[0].UNIT);
                Assert.Single(messages);
                Assert.Equal("ZMCT_MESSAGE", messages[0].ID);
                Assert.Equal("042", messages[0].NUMBER);
                Assert.Equal(1, messages[0].ROW);
                Assert.Equal("W", messages[0].TYPE);
            }
        }

        [Fact]
        public void ESignGoesAsSoapWithTheSignatureInBase64AndReadsItsBapiret2()
        {
            string answer =
                "<?xml version=\"1.0\" encoding=\"utf-8\"?>" +
                "<soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body>" +
                "<rfc:Z_MCT_SOAP_COMPLETE_ESIGN.Response xmlns:rfc=\"urn:sap-com:document:sap:rfc:functions\">" +
                "<PT_RETURN><item><ID>ZMCT_MESSAGE</ID><MESSAGE>Session does not exist</MESSAGE><NUMBER>069</NUMBER><TYPE>E</TYPE></item></PT_RETURN>" +
                "</rfc:Z_MCT_SOAP_COMPLETE_ESIGN.Response></soap:Body></soap:Envelope>";
            // Answered with text/xml, which the SOAP client reads as an envelope.
            using (OneAnswerServer server = new OneAnswerServer(answer, "text/xml; charset=utf-8"))
            {
                // The SOAP client from the SapWasOriginSOAP namespace, with its own BAPIRET2 type.
                Vallalor.Babel.SapWasOriginSOAP.RfcService service = new Vallalor.Babel.SapWasOriginSOAP.RfcService();
                service.Url = server.Url;
                Vallalor.Babel.SapWasOriginSOAP.BAPIRET2[] messages = new Vallalor.Babel.SapWasOriginSOAP.BAPIRET2[0];

                service.Z_MCT_SOAP_COMPLETE_ESIGN("80000001", "SESS1", new byte[] { 1, 2, 3 }, ref messages);

                Assert.Contains(">80000001</PI_DELIVERY>", server.Received);
                // AQID is the Base64 form of the bytes 1, 2, 3.
                Assert.Contains(">AQID</PI_SIGNATURE>", server.Received);
                Assert.Single(messages);
                Assert.Equal("069", messages[0].NUMBER);
                Assert.Equal("E", messages[0].TYPE);
            }
        }
    }
}
