// Stand-in for the SAP system (SAP Web AS with the ZMCT_PM_WEBSERVICE functions) that Babel works
// against: an HTTP server on 127.0.0.1 that answers the plain-text RFC requests Babel posts to
// <addressBase>/mct/<LANG> and does the work of each function on its own data, seeded from a
// small data file.
//   mono SapWas.exe <port> [seed file]      (seed file: SapWasData.txt beside SapWas.exe)
using System;
using System.IO;
using System.Net;
using System.Reflection;
using System.Text;
using Vallalor.Utils.Logger;

namespace Vallalor.Babel.SapWas.StandIn
{
    /// <summary>
    /// The start of the stand-in: loads the seed data and answers requests until it is stopped.
    /// </summary>
    static class Program
    {
        private const string seedFile = "SapWasData.txt";
        private const string logFile = "SapWas.log";

        static int Main(string[] args)
        {
            int port;
            if (args.Length < 1 || !int.TryParse(args[0], out port))
            {
                Console.Error.WriteLine("usage: mono SapWas.exe <port> [seed file]");
                return 1;
            }
            string directory = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            LogManager.CreateLogger(Path.Combine(directory, logFile), Mode.Debug, 1024 * 1024, 2);
            ILogger log = LogManager.GetLogger();

            Handlers handlers = new Handlers(SeedData.Load(args.Length > 1 ? args[1] : Path.Combine(directory, seedFile)));
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            log.InfoFormat("SapWas stand-in listening on port {0}", port);
            Console.WriteLine("SapWas stand-in listening on http://127.0.0.1:{0}/", port);

            // Requests are answered one at a time on this thread, unlike SAP Web AS, which handles
            // them in parallel work processes, so a slow answer here holds up every request behind
            // it.
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                try
                {
                    Answer(context, handlers, log);
                }
                catch (Exception ex)
                {
                    log.Error("answering " + context.Request.Url, ex);
                }
            }
        }

        /// <summary>
        /// Answers a request, always with HTTP 200 (any other status opens the app's retry dialog):
        /// a POST is a function call (to /sap/bc/soap/rfc/ the SOAP call of the e-signature),
        /// anything else (the updater's GET) has an empty answer, i.e. no update.
        /// </summary>
        private static void Answer(HttpListenerContext context, Handlers handlers, ILogger log)
        {
            string answer = string.Empty;
            bool soap = context.Request.Url.AbsolutePath.StartsWith("/sap/bc/soap/rfc/");
            if (context.Request.HttpMethod.Equals("POST"))
            {
                string request;
                using (StreamReader reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                    request = reader.ReadToEnd();
                log.Debug("request " + context.Request.Url.AbsolutePath + ":\n" + request.Replace('\r', '\n'));

                try
                {
                    if (soap)
                        answer = handlers.AnswerSoap(request);
                    else
                    {
                        RfcCall call = RfcCodec.Decode(request);
                        handlers.Dispatch(call);
                        answer = RfcCodec.Encode(call);
                    }
                }
                catch (Exception ex)
                {
                    log.Error("request not understood", ex);
                    RfcCall error = new RfcCall(string.Empty, null);
                    error.Error("ZMCT_MESSAGE", "999", "Stand-in error: {0}", ex.Message);
                    answer = RfcCodec.Encode(error);
                }
                log.Debug("answer:\n" + answer.Replace('\r', '\n'));
            }
            else
                log.InfoFormat("{0} {1}: empty answer", context.Request.HttpMethod, context.Request.Url);

            byte[] bytes = new UTF8Encoding(false).GetBytes(answer);
            context.Response.StatusCode = 200;
            context.Response.ContentType = soap ? "text/xml; charset=utf-8" : "text/plain; charset=utf-8";
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.OutputStream.Close();
        }
    }
}
