/*
 * Reads SharePoint lists through SOAP calls to the Lists web service and appends their items as
 * rows of the first table in DS. InitDataset must run first, because FillDataSet adds columns and
 * rows to DS.Tables[0]. FillDataSet asks GetList for the field definitions and builds a map from
 * internal names to columns plus a ViewFields fragment. It then pages through GetListItems,
 * following the paging token until it is empty, the limit is reached or Cancel sets the flag.
 * CallListService sends each envelope and turns SOAP faults into exceptions; GetLists uses it for
 * the visible list titles.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Net;
using System.Security;
using System.Text;
using System.Xml;

namespace VALSANO.UniversalDB
{
	/// <summary>
	/// Liest SharePoint-Listen über den Lists-Webservice (_vti_bin/Lists.asmx, SOAP) in ein DataSet
	/// </summary>
	public class clsSharePoint : ICancelable
	{
		public string SPServer = "";
		public string SPUser = "";
		public string SPPassword = "";
		/// <summary>
		/// When true, the process credentials are sent and SPUser/SPPassword are ignored.
		/// </summary>
		public bool bDefaultCredentials = true;
		public DataSet DS;

		/// <summary>
		/// Set by Cancel; checked before reading, after each row and before each further page.
		/// </summary>
		private bool bCancel;
		private const string SoapNS = "http://schemas.microsoft.com/sharepoint/soap/";
		private const int PageSize = 100;

		private ProgressChangeEventHandler ProgressChangeEvent;
		public event ProgressChangeEventHandler ProgressChange
		{
			add
			{
				ProgressChangeEvent += value;
			}
			remove
			{
				ProgressChangeEvent -= value;
			}
		}
		public delegate void ProgressChangeEventHandler(int PercentDone);

		/// <summary>
		/// Leere Tabelle mit den Spalten der SharePoint-Kontaktliste; weitere Felder einer Liste
		/// kommen beim Füllen dazu
		/// </summary>
		public void InitDataset()
		{
			// Replaces any earlier DataSet, so rows from earlier fills are dropped.
			DS = new DataSet();
			DataTable DT = DS.Tables.Add();
			DT.Columns.Add("ID", typeof(int));
			foreach (string C in new string[] { "DisplayName", "FirstName", "LastName", "Email", "Company", "WorkPhone", "HomePhone",
				"WorkAddress", "WorkCity", "WorkZip", "WorkState", "WorkCountry" })
			{
				DT.Columns.Add(C, typeof(string));
			}
		}

		/// <summary>
		/// Hängt die Einträge einer Liste an DS an (höchstens MaxRecords, 0 = alle). False bei einem
		/// Fehler, nach der Meldung; ein Abbruch gilt nicht als Fehler.
		/// </summary>
		public bool FillDataSet(string Folder, int MaxRecords)
		{
			// A cancel that came earlier makes this return true at once, the same result as
			// success.
			if (bCancel) return true;
			try
			{
				//Felder der Liste: sichtbare, änderbare und die ID
				XmlElement L = (XmlElement)CallListService("GetList", "<listName>" + SecurityElement.Escape(Folder) + "</listName>").FirstChild;
				Hashtable Columns = new Hashtable();
				Hashtable Types = new Hashtable();
				StringBuilder ViewFields = new StringBuilder();
				foreach (XmlElement F in L.GetElementsByTagName("Field"))
				{
					string Name = F.GetAttribute("Name");
					// Hidden, read-only, computed and attachment fields are skipped, except ID,
					// which is always kept.
					if (Name != "ID" && (IsTrue(F.GetAttribute("Hidden")) || IsTrue(F.GetAttribute("ReadOnly"))
						|| F.GetAttribute("Type") == "Computed" || F.GetAttribute("Type") == "Attachments")) continue;
					// A name seen twice keeps its first mapping; Hashtable.Add would throw on a
					// repeat.
					if (Columns.ContainsKey(Name)) continue;

					// Internal names encode special characters; e.g. "First_x0020_Name" decodes to
					// "First Name".
					string Col = XmlConvert.DecodeName(Name);
					if (Name == "Title") Col = "LastName";
					if (Name == "FullName") Col = "DisplayName";
					// Fields without a matching contact column become extra string columns.
					if (!DS.Tables[0].Columns.Contains(Col)) DS.Tables[0].Columns.Add(Col, typeof(string));
					Columns.Add(Name, Col);
					Types.Add(Name, F.GetAttribute("Type"));
					ViewFields.Append("<FieldRef Name=\"" + SecurityElement.Escape(Name) + "\" />");
				}

				// ItemCount is the base for the percentage and is capped by MaxRecords, so with
				// 1000 items and MaxRecords 50 the 50th row reaches 100%.
				int Total = Convert.ToInt32(L.GetAttribute("ItemCount"));
				if (MaxRecords > 0) Total = Math.Min(Total, MaxRecords);
				int Count = 0;
				int OldPercentDone = 0;
				string Position = "";
				RaiseProgressChange(0);

				//Seitenweise lesen
				do
				{
					int RowLimit = PageSize;
					// E.g. MaxRecords 250 gives pages of 100, 100 and 50 rows.
					if (MaxRecords > 0) RowLimit = Math.Min(PageSize, MaxRecords - Count);
					XmlNode R = CallListService("GetListItems", "<listName>" + SecurityElement.Escape(Folder) + "</listName>"
						+ "<viewFields><ViewFields>" + ViewFields + "</ViewFields></viewFields>"
						+ "<rowLimit>" + RowLimit + "</rowLimit>"
						+ "<queryOptions><QueryOptions><IncludeMandatoryColumns>FALSE</IncludeMandatoryColumns>"
						+ (Position == "" ? "" : "<Paging ListItemCollectionPositionNext=\"" + SecurityElement.Escape(Position) + "\" />")
						+ "</QueryOptions></queryOptions>");
					XmlElement Data = (XmlElement)R.SelectSingleNode(".//*[local-name()='data']");
					// GetAttribute returns "" when the attribute is absent, which is the case on
					// the last page, and that ends the loop.
					Position = Data.GetAttribute("ListItemCollectionPositionNext");

					foreach (XmlNode N in Data.ChildNodes)
					{
						if (N.LocalName != "row") continue;
						DataRow DR = DS.Tables[0].NewRow();
						foreach (XmlAttribute A in N.Attributes)
						{
							// Item values arrive as attributes named "ows_" plus the internal
							// field name.
							if (!A.Name.StartsWith("ows_")) continue;
							string Name = A.Name.Substring(4);
							if (!Columns.ContainsKey(Name)) continue;
							string V = A.Value;
							//Nachschlagefelder: "ID;#Text"
							if (((string)Types[Name] == "Lookup" || (string)Types[Name] == "User") && V.IndexOf(";#") >= 0)
								V = V.Substring(V.IndexOf(";#") + 2);
							DR[(string)Columns[Name]] = V;
						}
						DS.Tables[0].Rows.Add(DR);
						Count++;

						// E.g. Total 250 and Count 5 give 2. Max(Total, 1) avoids division by zero
						// for an empty list, and Min caps the value at 100 when more rows come
						// than ItemCount said.
						int PercentDone = Math.Min(Count * 100 / Math.Max(Total, 1), 100);
						if (PercentDone != OldPercentDone)
						{
							RaiseProgressChange(PercentDone);
							OldPercentDone = PercentDone;
						}
						// The break ends only the current page; the loop condition then stops
						// further paging.
						if (bCancel || (MaxRecords > 0 && Count >= MaxRecords)) break;
					}
				} while (Position != "" && !bCancel && !(MaxRecords > 0 && Count >= MaxRecords));
				RaiseProgressChange(100);
			}
			catch (System.Exception ex)
			{
				// The error is shown here and not rethrown; callers see only false.
				modGlobal.ErrMsgBox(ex.Message);
				return false;
			}
			return true;
		}

		/// <summary>
		/// Titel der Listen der Seite (für die Auswahl im Dialog)
		/// </summary>
		public ArrayList GetLists()
		{
			ArrayList R = new ArrayList();
			foreach (XmlElement L in CallListService("GetListCollection", "").SelectNodes(".//*[local-name()='List']"))
			{
				if (!IsTrue(L.GetAttribute("Hidden"))) R.Add(L.GetAttribute("Title"));
			}
			return R;
		}

		/// <summary>
		/// Ruft eine Methode des Lists-Webservice auf und gibt das Element &lt;Methode&gt;Result
		/// zurück; ein SOAP-Fehler wird mit seinem Text als Exception geworfen
		/// </summary>
		private XmlNode CallListService(string Method, string Params)
		{
			string URL = SPServer.Trim().TrimEnd('/');
			if (URL.IndexOf("://") < 0) URL = "http://" + URL;

			HttpWebRequest Req = (HttpWebRequest)WebRequest.Create(URL + "/_vti_bin/Lists.asmx");
			Req.Method = "POST";
			Req.ContentType = "text/xml; charset=utf-8";
			Req.Headers.Add("SOAPAction", "\"" + SoapNS + Method + "\"");
			if (bDefaultCredentials)
			{
				Req.Credentials = CredentialCache.DefaultCredentials;
			}
			else
			{
				//Benutzer ggf. als DOMAIN\Name
				int I = SPUser.IndexOf('\\');
				Req.Credentials = I < 0 ? new NetworkCredential(SPUser, SPPassword)
					: new NetworkCredential(SPUser.Substring(I + 1), SPPassword, SPUser.Substring(0, I));
			}

			// Params is inserted as raw XML, so callers escape values with SecurityElement.Escape.
			byte[] Body = Encoding.UTF8.GetBytes("<?xml version=\"1.0\" encoding=\"utf-8\"?>"
				+ "<soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body>"
				+ "<" + Method + " xmlns=\"" + SoapNS + "\">" + Params + "</" + Method + ">"
				+ "</soap:Body></soap:Envelope>");
			using (Stream S = Req.GetRequestStream())
			{
				S.Write(Body, 0, Body.Length);
			}

			XmlDocument Doc = new XmlDocument();
			try
			{
				using (WebResponse Resp = Req.GetResponse())
				using (Stream S = Resp.GetResponseStream())
				{
					Doc.Load(S);
				}
			}
			catch (WebException ex)
			{
				// Without a response, e.g. when the server cannot be reached, the original
				// exception propagates.
				if (ex.Response == null) throw;
				using (Stream S = ex.Response.GetResponseStream())
				{
					// If the error body is not XML, the original WebException is thrown.
					try { Doc.Load(S); } catch { throw ex; }
				}
				// The service's own message in errorstring is preferred; the generic SOAP
				// faultstring is the fallback.
				XmlNode E = Doc.SelectSingleNode("//*[local-name()='errorstring']") ?? Doc.SelectSingleNode("//*[local-name()='faultstring']");
				if (E == null) throw;
				throw new ApplicationException(E.InnerText);
			}
			return Doc.GetElementsByTagName(Method + "Result", SoapNS)[0];
		}

		private static bool IsTrue(string S)
		{
			// A missing attribute gives "", which counts as false.
			return S.Equals("TRUE", StringComparison.OrdinalIgnoreCase);
		}

		private void RaiseProgressChange(int PercentDone)
		{
			if (this.ProgressChangeEvent != null)
			{
				this.ProgressChangeEvent(PercentDone);
			}
		}

		/// <summary>
		/// Setzt nur das Flag; FillDataSet prüft es nach jedem Eintrag
		/// </summary>
		public bool Cancel()
		{
			// Only sets the flag; a request already running completes first.
			bCancel = true;
			return true;
		}
	}
}
