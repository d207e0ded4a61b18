/*
 * Wraps a native CWAB address-book reader behind a managed class with a cursor over entries.
 * OpenWab allocates an unmanaged CWAB block, opens the file through it and records the row count.
 * After that, SeekRow, bEOF, GetField and the delete and dialog calls all act on the current row
 * held by that native object. CloseWab closes and frees the block. The m_MapiInitialized flag is
 * the shared state most members check first, returning null, false or true, or doing nothing,
 * while no book is open.
 */
using System; 

namespace VALSANO.Wab
{
  public unsafe partial class Wab : IDisposable
  {    
    public delegate void ProgressChangeEventHandler(int PercentDone);
    /// <summary>
    /// Backing delegate behind the explicit ProgressChange accessors; GetDataSet tests it for null
    /// and invokes it directly.
    /// </summary>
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
    /// <summary>
    /// Static, so the flag is shared by every Wab instance: Cancel on any instance stops whichever
    /// GetDataSet loop is running, and each GetDataSet call clears it on entry.
    /// </summary>
    private static bool bCancel = false;
    /// <summary>
    /// Last percentage passed to ProgressChange, so GetDataSet raises the event only when the
    /// integer value moves.
    /// </summary>
    private int OldPercentDone;
    private CWAB* m_wab;
    /// <summary>
    /// Snapshot taken once in OpenWab; later deletes do not update it.
    /// </summary>
    private int m_RecordCount;
    private bool m_MapiInitialized;
    
    /// <summary>
    /// Cast to short and passed unchanged to the native Seek as its origin.
    /// </summary>
    public enum wabSeekOptions : short
    {
      Seek_From_End = 2,
      Seek_From_Current = 1,
      Seek_From_Beginning = 0
    }
    
    /// <summary>
    /// Compared with the integer read from PR_GENDER in GetDataSet to pick the caller's label.
    /// </summary>
    public enum wabGenders : short
    {
      wab_Gender_Male = 2,
      wab_Gender_Female = 1,
      wab_Gender_Unknown = 0
    }

    public enum wabDefaultAddress : short
    {
      wab_Default_Address_Business = 2,
      wab_Default_Address_Private = 1,
      wab_Default_Address_Unknown = 0
    }
    
    /// <summary>
    /// Each value is a full property tag, with the property ID in the high 16 bits and the property
    /// type in the low 16 bits, the same layout GetFieldEx builds.
    /// </summary>
    public enum wabFields : uint
    {
      wabf_Default_IM_Index = 0x80010003,       // PR_WAB_DEFAULT_IM_INDEX 
		  wabf_InstantMessaging = 0x8000101f,       // PR_IM_ADDRESS 
		  wabf_Other_Comment = 0x3004001f,
		  wabf_Send_Internet_Encoding = 0x3a710003, // PR_SEND_INTERNET_ENCODING 
		  wabf_Contact_Default_Address_Index = 0x3a550003, // PR_CONTACT_DEFAULT_ADDRESS_INDEX 
		  wabf_Contact_Address_Types = 0x3a54101f,  // PR_CONTACT_ADDRTYPES 
		  wabf_Contact_Email_Adresses = 0x3a56101f, // PR_CONTACT_EMAIL_ADDRESSES 
		  wabf_Address_Type = 0x3002001f,           // PR_ADDRTYPE 
		  wabf_Default_Address_Index = 0x80110003,  // PR_WAB_DEFAULT_ADDRESS_INDEX 
		  wabf_Personal_Children = 0x3a58101f,      // PR_CHILDRENS_NAMES 
		  wabf_Personal_Partner = 0x3a48001f,       // PR_SPOUSE_NAME 
  		wabf_Personal_Anniversary = 0x3a410040,   // PR_WEDDING_ANNIVERSARY 
		  wabf_Personal_Birhday = 0x3a420040,       // PR_BIRTHDAY 
		  wabf_Personal_Gender = 0x3a4d0002,        // PR_GENDER 
		  wabf_Business_Homepage = 0x3a51001f,      // PR_BUSINESS_HOME_PAGE 
		  wabf_Business_IP_Phone = 0x800a001f,      // PR_WAB_IPPHONE 
		  wabf_Business_Pager = 0x3a21001f,         // PR_PAGER_TELEPHONE_NUMBER 
		  wabf_Business_Fax = 0x3a24001f,           // PR_BUSINESS_FAX_NUMBER 
		  wabf_Business_Phone = 0x3a08001f,         // PR_OFFICE_TELEPHONE_NUMBER 
		  wabf_Business_Office = 0x3a19001f,        // PR_OFFICE_LOCATION 
		  wabf_Business_Department = 0x3a18001f,    // PR_DEPARTMENT_NAME 
		  wabf_Business_Title = 0x3a17001f,         // PR_TITLE 
		  wabf_Business_Country = 0x3a26001f,       // PR_BUSINESS_COUNTRY 
		  wabf_Business_PostalCode = 0x3a2a001f,    // PR_BUSINESS_POSTAL_CODE 
		  wabf_Business_State = 0x3a28001f,         // PR_BUSINESS_STATE_OR_PROVINCE 
		  wabf_Business_City = 0x3a27001f,          // PR_BUSINESS_CITY 
		  wabf_Business_Street = 0x3a29001f,        // PR_BUSINESS_ADDRESS_STREET
		  wabf_Business_Company = 0x3a16001f,       // PR_COMPANY_NAME 
		  wabf_Private_Homepage = 0x3a50001f,       // PR_PERSONAL_HOME_PAGE 
		  wabf_Private_Mobile = 0x3a1c001f,         // PR_CELLULAR_TELEPHONE_NUMBER 
		  wabf_Private_Fax = 0x3a25001f,            // PR_HOME_FAX_NUMBER 
		  wabf_Private_Phone = 0x3a09001f,          // PR_HOME_TELEPHONE_NUMBER 
		  wabf_Private_Country = 0x3a5a001f,        // PR_HOME_ADDRESS_COUNTRY 
		  wabf_Private_PostalCode = 0x3a5b001f,     // PR_HOME_ADDRESS_POSTAL_CODE 
		  wabf_Private_State = 0x3a5c001f,          // PR_HOME_ADDRESS_STATE_OR_PROVINCE 
		  wabf_Private_City = 0x3a59001f,           // PR_HOME_ADDRESS_CITY 
		  wabf_Private_Street = 0x3a5d001f,         // PR_HOME_ADDRESS_STREET 
		  wabf_Name_EMail = 0x3003001f,             // PR_EMAIL_ADDRESS 
		  wabf_Name_NickName = 0x3a4f001f,          // PR_NICKNAME 
		  wabf_Name_DisplayName = 0x3001001f,       // PR_DISPLAY_NAME 
		  wabf_Name_Title = 0x3a45001f,             // PR_DISPLAY_NAME_PREFIX 
		  wabf_Name_LastName = 0x3a11001f,          // PR_SURNAME 
		  wabf_Name_SecondName = 0x3a44001f,        // PR_MIDDLE_NAME 
		  wabf_Name_FirstName = 0x3a06001f          // PR_GIVEN_NAME 
    }                                                                              
    
    #region Wapper_Code
    #region C++_Link
    /// <summary>
    /// Turns DBNull or null into an empty string, so the Trim calls in GetDataSet never see null.
    /// </summary>
    private string GetSafeString(object obj)
    {
      if(obj == System.DBNull.Value)
        return String.Empty;

      if(obj == null)
        return String.Empty;

      return Convert.ToString(obj);
    }

    /// <summary>
    /// A null obj throws NullReferenceException inside the try and, like unparsable text such as
    /// "abc", yields DefaultValue; "2" yields 2.
    /// </summary>
    private int GetSafeInteger(object obj, int DefaultValue)
    {
      try
      {
        return int.Parse(obj.ToString());
      }
      catch(Exception)
      {
        return DefaultValue;
      }
    }

    /// <summary>
    /// Only the exact empty string becomes DBNull. TrimEnd with an empty char array strips trailing
    /// white space, so "  " comes back as "" rather than DBNull; GetDataSet trims before calling
    /// this.
    /// </summary>
    private System.Object ConvertNull(string S)
    {
      if(S == "")
        return System.DBNull.Value;
      else
      {
        return S.TrimEnd(new Char[0]);
      }
    }

   #endregion C++_Link

    public Wab()
    {
      m_wab = null;
      m_RecordCount = 0; 
      m_MapiInitialized = false;
    }
    
    /// <summary>
    /// Closes a book that is still open, then allocates an unmanaged block for CWAB and opens the
    /// file through it. If Open throws or returns null, the block is freed (and the error rethrown,
    /// or false returned). On success, m_wab holds whatever Open returned, and the record count is
    /// read once here.
    /// </summary>
    public bool OpenWab(System.String Filename)
    {      
      CWAB* WAB;
      CWAB* pWab; 

      // Frees the native block of any earlier book before a new one is allocated, so reopening
      // does not leak.
      CloseWab();
      pWab = (CWAB*)System.Runtime.InteropServices.Marshal.AllocHGlobal(sizeof(CWAB)).ToPointer();
      
      try
      {
        WAB = (pWab != null)? pWab->Open(Filename): null;
      }
      catch(Exception)
      {
        if(pWab != null)
          System.Runtime.InteropServices.Marshal.FreeHGlobal((IntPtr)pWab);

        // A bare throw keeps the native exception's original stack trace after the block is freed.
        throw;
      }
      if(WAB == null)
      {
        System.Runtime.InteropServices.Marshal.FreeHGlobal((IntPtr)pWab);
        return false;
      }
      m_wab = WAB;
      m_RecordCount = WAB->GetRecordCount();
      m_MapiInitialized = true;
      return true;      
    }
    
    public void CloseWab()
    {
      // Only frees when a book was opened successfully. m_wab keeps its old pointer afterwards, so
      // the guarded members rely on this flag rather than on m_wab.
      if(m_MapiInitialized)
      {
        CWAB* WAB = m_wab;
        if(WAB != null)
        {
          WAB->Close();
          System.Runtime.InteropServices.Marshal.FreeHGlobal((IntPtr)WAB);
        }
      }

      m_RecordCount = 0;
      m_MapiInitialized = false;
    }
    
    public int RecordCount
    {
      get
      {
        return m_RecordCount;
      }
    }
    
    public bool bEOF
    {
      get
      {
        // With no open book this reports end of data, so a read loop exits immediately.
        if(m_MapiInitialized == false)
          return true;

        return m_wab->bEOF;
      }    
    }
    
    public bool Canceled
    {
      get
      {
        return bCancel;
      }     
    }

    public object GetField(uint PropertyTag)
    {
      if(m_MapiInitialized == false)
        return null;

      return m_wab->GetProperty(PropertyTag);
    }

    public object GetField(wabFields PropertyTag)
    {
      if(m_MapiInitialized == false)
        return null;

      return m_wab->GetProperty((uint)PropertyTag);
    }
    
    public object GetFieldEx(int PropType, int PropID)
    {
      if(m_MapiInitialized == false)
        return null;

      // Builds the tag the same way the wabFields values are laid out; PropID 0x3001 with PropType
      // 0x001f gives 0x3001001f, the same tag as wabf_Name_DisplayName.
      return m_wab->GetProperty((uint)(PropID << 16 | PropType));
    }

    /// <summary>
    /// The current entry's id: the record number in its 4-byte PR_ENTRYID (0x0fff0102). 0 when no
    /// entry is current.
    /// </summary>
    public int EntryID()
    {
      byte[] ID = GetField(0x0fff0102) as byte[];
      if(ID == null)
        return 0;

      // Reads the first four bytes in the machine's byte order.
      return BitConverter.ToInt32(ID, 0);
    }
       
    public void ShowStandardDialog(int ParentHwnd)
    {     
      if(m_MapiInitialized)
        m_wab->ShowDialog(ParentHwnd);
    }

    public bool SeekRow(int Row, wabSeekOptions SeekOption)
    {
      if(m_MapiInitialized == false)
        return false;

      // Returns whatever the native Seek reports; false also when no book is open.
      return m_wab->Seek(Row, (short)SeekOption);
    }

    public bool DeleteEntry(int EntryID)
    {
      if(m_MapiInitialized == false)
        return false;

      // Moves the cursor to that entry first, so the deletion acts on it rather than on the row
      // the cursor held before.
      m_wab->SelectEntry((uint)EntryID);
      // The native call signals success with 0.
      return m_wab->DeleteCurrentEntry() == 0;
    }
    
    public bool DeleteEntry()
    {
      if(m_MapiInitialized == false)
        return false;

      return m_wab->DeleteCurrentEntry() == 0;
    }
    
    public void NewEntryDialog(int ParentHwnd)
    {
      if(m_MapiInitialized)
        m_wab->ShowNewEntryDialog(ParentHwnd);
    }

    public unsafe bool SetStringProperty(wabFields PropertyTag, string S)
    {
      char* pWideChar;
      bool Result;

      // Copies the string into an unmanaged UTF-16 buffer with a terminator. The buffer is freed
      // right after the native call returns, so the native side gets the pointer only for the
      // duration of that call.
      IntPtr Hglobal = System.Runtime.InteropServices.Marshal.StringToHGlobalUni(S);
      pWideChar = (char*)Hglobal.ToPointer();
      Result = m_wab->SetStringProperty((uint)PropertyTag, pWideChar);
      System.Runtime.InteropServices.Marshal.FreeHGlobal((IntPtr)pWideChar);
      return Result;
    }
    #endregion Wapper_Code
  }
}
