// Stand-in for a SharePoint site's Lists web service (<site>/_vti_bin/Lists.asmx, SOAP 1.1), which
// cannot be had on this machine. It answers GetListCollection, GetList and GetListItems (with
// rowLimit and paging) from the lists of an XML data file, and a SOAP fault for an unknown list.
//
//   mono SharePointServer.exe <port> <datafile>      listens on http://127.0.0.1:<port>/
//
// Data file: <Site> [<User Name=".." Password=".."/> ...] <List Title=".."> <Row ID="1" Field="value" .../> ... </List> </Site>
// A list's fields are the attributes of its rows. With User elements, requests need HTTP Basic
// authentication as one of them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Security;
using System.Text;
using System.Xml;

namespace SharePointServer
{
    internal static class Program
    {
        private const string SoapNS = "http://schemas.microsoft.com/sharepoint/soap/";
        private static XmlDocument Data = new XmlDocument();

        private static int Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.Error.WriteLine("Usage: SharePointServer <port> <datafile>");
                return 1;
            }
            Data.Load(args[1]);

            HttpListener Listener = new HttpListener();
            Listener.Prefixes.Add("http://127.0.0.1:" + int.Parse(args[0]) + "/");
            Listener.Start();
            Console.WriteLine("Listening on http://127.0.0.1:" + args[0] + "/");
            Console.Out.Flush();

            while (true)
            {
                HttpListenerContext Ctx = Listener.GetContext();
                try
                {
                    Handle(Ctx);
                }
                catch (Exception ex)
                {
                    Console.Error.WriteLine(ex);
                }
                finally
                {
                    Ctx.Response.Close();
                }
            }
        }

        private static void Handle(HttpListenerContext Ctx)
        {
            HttpListenerResponse Resp = Ctx.Response;
            if (!Authorized(Ctx.Request.Headers["Authorization"]))
            {
                Resp.StatusCode = 401;
                Resp.AddHeader("WWW-Authenticate", "Basic realm=\"SharePoint\"");
                return;
            }
            if (Ctx.Request.HttpMethod != "POST" || !Ctx.Request.Url.AbsolutePath.EndsWith("/_vti_bin/Lists.asmx", StringComparison.OrdinalIgnoreCase))
            {
                Resp.StatusCode = 404;
                return;
            }

            XmlDocument Req = new XmlDocument();
            Req.Load(Ctx.Request.InputStream);
            XmlElement Call = (XmlElement)Req.SelectSingleNode("/*[local-name()='Envelope']/*[local-name()='Body']/*");
            string Method = Call == null ? "" : Call.LocalName;
            Console.WriteLine(Method + " " + Param(Call, "listName"));

            string Result;
            XmlElement List = Method == "GetListCollection" ? null : FindList(Param(Call, "listName"));
            if (Method == "GetListCollection")
                Result = "<Lists>" + string.Concat(Lists().Select(L => ListElement(L, ""))) + "</Lists>";
            else if (List == null || (Method != "GetList" && Method != "GetListItems"))
            {
                Fault(Resp, Method == "GetList" || Method == "GetListItems"
                    ? "List does not exist. The page you selected contains a list that does not exist."
                    : "Unknown method " + Method);
                return;
            }
            else if (Method == "GetList")
                Result = ListElement(List, "<Fields><Field ID=\"{1d22ea11-1e32-424e-89ab-9fedbadb6ce1}\" Name=\"ID\" StaticName=\"ID\" DisplayName=\"ID\" Type=\"Counter\" ReadOnly=\"TRUE\"/>"
                    + string.Concat(Fields(List).Select(F => "<Field Name=\"" + Esc(F) + "\" StaticName=\"" + Esc(F) + "\" DisplayName=\"" + Esc(XmlConvert.DecodeName(F)) + "\" Type=\"Text\"/>"))
                    + "</Fields>");
            else
                Result = Items(List, Call);

            Resp.ContentType = "text/xml; charset=utf-8";
            Write(Resp, "<" + Method + "Response xmlns=\"" + SoapNS + "\"><" + Method + "Result>" + Result + "</" + Method + "Result></" + Method + "Response>");
        }

        /// <summary>
        /// GetListItems: the rows after the paging position (p_ID), at most rowLimit (default 100),
        /// with the viewFields' fields (all when none are given).
        /// </summary>
        private static string Items(XmlElement List, XmlElement Call)
        {
            int RowLimit;
            if (!int.TryParse(Param(Call, "rowLimit"), out RowLimit) || RowLimit <= 0)
                RowLimit = 100;
            List<string> View = Call.SelectNodes(".//*[local-name()='FieldRef']").Cast<XmlElement>().Select(F => F.GetAttribute("Name")).ToList();
            if (View.Count == 0)
                View = Fields(List);

            int After = 0;
            XmlElement Paging = (XmlElement)Call.SelectSingleNode(".//*[local-name()='Paging']");
            if (Paging != null)
                foreach (string P in Paging.GetAttribute("ListItemCollectionPositionNext").Split('&'))
                    if (P.StartsWith("p_ID="))
                        After = int.Parse(P.Substring(5));

            List<XmlElement> Rows = List.SelectNodes("Row").Cast<XmlElement>().Where(R => int.Parse(R.GetAttribute("ID")) > After).ToList();
            StringBuilder SB = new StringBuilder();
            int N = Math.Min(RowLimit, Rows.Count);
            for (int i = 0; i < N; i++)
            {
                SB.Append("<z:row ows_ID=\"" + Rows[i].GetAttribute("ID") + "\"");
                foreach (string F in View)
                    if (F != "ID" && Rows[i].HasAttribute(F))
                        SB.Append(" ows_" + F + "=\"" + Esc(Rows[i].GetAttribute(F)) + "\"");
                SB.Append(" />");
            }
            string Next = N < Rows.Count ? "Paged=TRUE&p_ID=" + Rows[N - 1].GetAttribute("ID") : "";
            return "<listitems xmlns:s=\"uuid:BDC6E3F0-6DA3-11d1-A2A3-00AA00C14882\" xmlns:dt=\"uuid:C2F41010-65B3-11d1-A29F-00AA00C14882\" xmlns:rs=\"urn:schemas-microsoft-com:rowset\" xmlns:z=\"#RowsetSchema\">"
                + "<rs:data ItemCount=\"" + N + "\"" + (Next == "" ? "" : " ListItemCollectionPositionNext=\"" + Esc(Next) + "\"") + ">"
                + SB + "</rs:data></listitems>";
        }

        private static IEnumerable<XmlElement> Lists()
        {
            return Data.DocumentElement.SelectNodes("List").Cast<XmlElement>();
        }

        /// <summary>
        /// A list by its title or its {guid} name, as SharePoint accepts both.
        /// </summary>
        private static XmlElement FindList(string Name)
        {
            return Lists().FirstOrDefault(L => string.Equals(L.GetAttribute("Title"), Name, StringComparison.OrdinalIgnoreCase)
                || string.Equals(ListID(L), Name, StringComparison.OrdinalIgnoreCase));
        }

        private static string ListID(XmlElement L)
        {
            // The list's ID comes from its place among the List elements, so moving lists in the
            // data file changes their IDs; SharePoint gives each list its own GUID, which does not
            // depend on the order of lists.
            return "{" + new Guid(Lists().ToList().IndexOf(L) + 1, 0, 0, new byte[8]) + "}";
        }

        private static List<string> Fields(XmlElement List)
        {
            return List.SelectNodes("Row/@*").Cast<XmlAttribute>().Select(A => A.Name).Where(A => A != "ID").Distinct().ToList();
        }

        private static string ListElement(XmlElement L, string Inner)
        {
            string ID = ListID(L);
            return "<List ID=\"" + ID + "\" Name=\"" + ID + "\" Title=\"" + Esc(L.GetAttribute("Title")) + "\" ItemCount=\""
                + L.SelectNodes("Row").Count + "\" Hidden=\"False\">" + Inner + "</List>";
        }

        private static string Param(XmlElement Call, string Name)
        {
            XmlNode N = Call == null ? null : Call.SelectSingleNode("*[local-name()='" + Name + "']");
            return N == null ? "" : N.InnerText;
        }

        private static bool Authorized(string Header)
        {
            XmlNodeList Users = Data.DocumentElement.SelectNodes("User");
            if (Users.Count == 0)
                return true;
            if (Header == null || !Header.StartsWith("Basic "))
                return false;
            string[] UP = Encoding.UTF8.GetString(Convert.FromBase64String(Header.Substring(6))).Split(new[] { ':' }, 2);
            return UP.Length == 2 && Users.Cast<XmlElement>().Any(U => U.GetAttribute("Name") == UP[0] && U.GetAttribute("Password") == UP[1]);
        }

        private static void Fault(HttpListenerResponse Resp, string Text)
        {
            Resp.StatusCode = 500;
            Resp.ContentType = "text/xml; charset=utf-8";
            Write(Resp, "<soap:Fault><faultcode>soap:Server</faultcode><faultstring>Exception of type 'Microsoft.SharePoint.SoapServer.SoapServerException' was thrown.</faultstring>"
                + "<detail><errorstring xmlns=\"" + SoapNS + "\">" + Esc(Text) + "</errorstring></detail></soap:Fault>");
        }

        private static void Write(HttpListenerResponse Resp, string Body)
        {
            byte[] B = Encoding.UTF8.GetBytes("<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body>"
                + Body + "</soap:Body></soap:Envelope>");
            Resp.ContentLength64 = B.Length;
            Resp.OutputStream.Write(B, 0, B.Length);
        }

        private static string Esc(string S)
        {
            return SecurityElement.Escape(S);
        }
    }
}
