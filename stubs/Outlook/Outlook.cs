// Stand-in for the Outlook object model (Microsoft.Office.Interop.Outlook; Outlook is a host
// program that cannot be had here). It holds only the members the program calls. Its stores,
// folders and contacts come from the XML file named by the environment variable
// FUZZYDUPES_OUTLOOK_FILE, and the file is written back when a contact is deleted:
//   <Outlook>
//     <Folder Name="Personal Folders" EntryID="S1" StoreID="S1">          (a store)
//       <Folder Name="Contacts" EntryID="F1" DefaultItemType="olContactItem">
//         <ContactItem EntryID="C1" FirstName="Anna" Gender="olFemale" Birthday="1970-05-01" ... />
//         <DistListItem EntryID="D1" />                                    (any other item)
//         <Folder ...> (subfolders)
// The attributes of a ContactItem are named after its properties; a folder's StoreID is that of
// its store; a date that is not given is 4501-01-01 (Outlook's "none").
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Xml.Linq;

namespace Microsoft.Office.Interop.Outlook
{
	public enum OlItemType
	{
		olMailItem = 0,
		olContactItem = 2
	}

	public enum OlGender
	{
		olUnspecified = 0,
		olFemale = 1,
		olMale = 2
	}

	public interface Module
	{
	}

	public class Application
	{
		internal string FileName;
		internal XDocument Doc;

		public Application()
		{
			FileName = Environment.GetEnvironmentVariable("FUZZYDUPES_OUTLOOK_FILE");
			if (string.IsNullOrEmpty(FileName)) throw new InvalidOperationException("FUZZYDUPES_OUTLOOK_FILE names no Outlook file.");
			Doc = XDocument.Load(FileName);
		}

		public NameSpace GetNamespace(string Type)
		{
			return new NameSpace(this);
		}

		public void Quit()
		{
		}

		internal void Save()
		{
			Doc.Save(FileName);
		}
	}

	public class NameSpace
	{
		private Application App;

		internal NameSpace(Application App)
		{
			this.App = App;
		}

		public Folders Folders
		{
			get { return new Folders(App, App.Doc.Root); }
		}

		public void Logon(object Profile, object Password, object ShowDialog, object NewSession)
		{
		}

		public void Logoff()
		{
		}

		/// <summary>
		/// The item with this EntryID in the store with this StoreID; throws when there is none.
		/// </summary>
		public object GetItemFromID(string EntryIDItem, object EntryIDStore)
		{
			foreach (XElement Store in App.Doc.Root.Elements("Folder"))
			{
				if (EntryIDStore != null && (string)Store.Attribute("StoreID") != EntryIDStore.ToString()) continue;
				XElement E = Store.Descendants().FirstOrDefault(X => X.Name != "Folder" && (string)X.Attribute("EntryID") == EntryIDItem);
				if (E != null) return Items.NewItem(App, E);
			}
			throw new ArgumentException("The operation failed. An object could not be found: " + EntryIDItem);
		}
	}

	/// <summary>
	/// The subfolders of a folder (or the stores), counted from 1.
	/// </summary>
	public class Folders
	{
		private Application App;
		private List<XElement> List;

		internal Folders(Application App, XElement Parent)
		{
			this.App = App;
			List = Parent.Elements("Folder").ToList();
		}

		public int Count
		{
			get { return List.Count; }
		}

		public MAPIFolder this[object Index]
		{
			get { return new MAPIFolder(App, List[Convert.ToInt32(Index) - 1]); }
		}
	}

	public class MAPIFolder
	{
		private Application App;
		private XElement E;

		internal MAPIFolder(Application App, XElement E)
		{
			this.App = App;
			this.E = E;
		}

		public string Name
		{
			get { return (string)E.Attribute("Name") ?? ""; }
		}

		public string EntryID
		{
			get { return (string)E.Attribute("EntryID") ?? ""; }
		}

		public string StoreID
		{
			get { return (string)E.AncestorsAndSelf("Folder").Last().Attribute("StoreID") ?? ""; }
		}

		public OlItemType DefaultItemType
		{
			get { return E.Attribute("DefaultItemType") == null ? OlItemType.olMailItem : (OlItemType)Enum.Parse(typeof(OlItemType), E.Attribute("DefaultItemType").Value); }
		}

		public Folders Folders
		{
			get { return new Folders(App, E); }
		}

		public Items Items
		{
			get { return new Items(App, E); }
		}
	}

	/// <summary>
	/// The items of a folder, contacts and others, walked with GetFirst/GetNext.
	/// </summary>
	public class Items
	{
		private Application App;
		private List<XElement> List;
		private int Position;

		internal Items(Application App, XElement Folder)
		{
			this.App = App;
			List = Folder.Elements().Where(X => X.Name != "Folder").ToList();
		}

		internal static object NewItem(Application App, XElement E)
		{
			if (E.Name == "ContactItem") return new ContactItem(App, E);
			return new DistListItem();
		}

		public int Count
		{
			get { return List.Count; }
		}

		public object GetFirst()
		{
			Position = 0;
			return GetNext();
		}

		public object GetNext()
		{
			if (Position >= List.Count) return null;
			return NewItem(App, List[Position++]);
		}
	}

	public class DistListItem
	{
	}

	public class ContactItem
	{
		private Application App;
		private XElement E;

		internal ContactItem(Application App, XElement E)
		{
			this.App = App;
			this.E = E;
		}

		private string Get([CallerMemberName] string Name = null)
		{
			return (string)E.Attribute(Name) ?? "";
		}

		private DateTime GetDate([CallerMemberName] string Name = null)
		{
			if (E.Attribute(Name) == null) return new DateTime(4501, 1, 1);
			return DateTime.Parse(E.Attribute(Name).Value, CultureInfo.InvariantCulture);
		}

		public void Delete()
		{
			E.Remove();
			App.Save();
		}

		public OlGender Gender
		{
			get { return E.Attribute("Gender") == null ? OlGender.olUnspecified : (OlGender)Enum.Parse(typeof(OlGender), E.Attribute("Gender").Value); }
		}

		public DateTime Birthday { get { return GetDate(); } }
		public DateTime Anniversary { get { return GetDate(); } }
		public DateTime CreationTime { get { return GetDate(); } }
		public DateTime LastModificationTime { get { return GetDate(); } }

		public string EntryID { get { return Get(); } }
		public string Email1DisplayName { get { return Get(); } }
		public string Email1Address { get { return Get(); } }
		public string Title { get { return Get(); } }
		public string FirstName { get { return Get(); } }
		public string MiddleName { get { return Get(); } }
		public string LastName { get { return Get(); } }
		public string NickName { get { return Get(); } }
		public string Suffix { get { return Get(); } }
		public string CompanyName { get { return Get(); } }
		public string HomeAddressCountry { get { return Get(); } }
		public string HomeAddressState { get { return Get(); } }
		public string HomeAddressPostalCode { get { return Get(); } }
		public string HomeAddressCity { get { return Get(); } }
		public string HomeAddressStreet { get { return Get(); } }
		public string HomeTelephoneNumber { get { return Get(); } }
		public string HomeFaxNumber { get { return Get(); } }
		public string MobileTelephoneNumber { get { return Get(); } }
		public string PersonalHomePage { get { return Get(); } }
		public string JobTitle { get { return Get(); } }
		public string Department { get { return Get(); } }
		public string OfficeLocation { get { return Get(); } }
		public string BusinessAddressCountry { get { return Get(); } }
		public string BusinessAddressState { get { return Get(); } }
		public string BusinessAddressPostalCode { get { return Get(); } }
		public string BusinessAddressCity { get { return Get(); } }
		public string BusinessAddressStreet { get { return Get(); } }
		public string BusinessTelephoneNumber { get { return Get(); } }
		public string BusinessFaxNumber { get { return Get(); } }
		public string PagerNumber { get { return Get(); } }
		public string BusinessHomePage { get { return Get(); } }
		public string User1 { get { return Get(); } }
		public string User2 { get { return Get(); } }
		public string User3 { get { return Get(); } }
		public string User4 { get { return Get(); } }
		public string Categories { get { return Get(); } }
	}
}
