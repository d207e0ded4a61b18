/*
 * Exports the open book as a DataSet holding one DataTable with a fixed set of columns and one row
 * per entry. GetDataSet rewinds the native cursor and reads each entry's properties through
 * GetField into a new row, then advances with SeekRow. It stops on the shared cancel flag, on
 * MaxRecords, or when bEOF turns true. While it runs it raises ProgressChange with 0 first, each
 * changed integer percentage, and 100 last. OpenWab must have succeeded first; otherwise bEOF is
 * true and the table comes back empty.
 */
using System; 
using System.Data;

namespace VALSANO.Wab
{
  public unsafe partial class Wab
  {  
    public void Cancel()
    {
      // The loop checks the flag only at the top of each iteration, so the row in progress is
      // still finished and added.
      bCancel = true;
    }

    public DataSet GetDataSet(int MaxRecords, string GenderMale, string GenderFemale) 
    {      
      // Clears a cancel left over from an earlier run, which would otherwise end this loop before
      // its first row.
      bCancel = false;
      DataSet WabData = new DataSet();
      
      DataTable dt = new DataTable();
      dt.Columns.Add("EntryID", System.Type.GetType("System.Int32"));
      dt.Columns.Add("Email", System.Type.GetType("System.String"));
      dt.Columns.Add("DisplayName", System.Type.GetType("System.String"));  
      dt.Columns.Add("CompanyName", System.Type.GetType("System.String"));
      dt.Columns.Add("Gender", System.Type.GetType("System.String"));  
      dt.Columns.Add("Title", System.Type.GetType("System.String"));  
      dt.Columns.Add("FirstName", System.Type.GetType("System.String"));  
      dt.Columns.Add("SecondName", System.Type.GetType("System.String"));  
      dt.Columns.Add("LastName", System.Type.GetType("System.String")); 
      dt.Columns.Add("NickName", System.Type.GetType("System.String")); 
      dt.Columns.Add("PrivateStreet", System.Type.GetType("System.String"));  
      dt.Columns.Add("PrivateCity", System.Type.GetType("System.String"));  
      dt.Columns.Add("PrivateState", System.Type.GetType("System.String"));  
      dt.Columns.Add("PrivatePostalCode", System.Type.GetType("System.String"));  
      dt.Columns.Add("PrivateCountry", System.Type.GetType("System.String"));  
      dt.Columns.Add("PrivatePhone", System.Type.GetType("System.String"));  
      dt.Columns.Add("PrivateFax", System.Type.GetType("System.String")); 
      dt.Columns.Add("PrivateMobile", System.Type.GetType("System.String")); 
      dt.Columns.Add("PrivateHomepage", System.Type.GetType("System.String")); 
      dt.Columns.Add("BusinessStreet", System.Type.GetType("System.String"));  
      dt.Columns.Add("BusinessCity", System.Type.GetType("System.String"));  
      dt.Columns.Add("BusinessState", System.Type.GetType("System.String"));  
      dt.Columns.Add("BusinessPostalCode", System.Type.GetType("System.String"));  
      dt.Columns.Add("BusinessCountry", System.Type.GetType("System.String")); 
      dt.Columns.Add("BusinessTitle", System.Type.GetType("System.String"));  
      dt.Columns.Add("BusinessDepartment", System.Type.GetType("System.String")); 
      dt.Columns.Add("BusinessOffice", System.Type.GetType("System.String")); 
      dt.Columns.Add("BusinessPhone", System.Type.GetType("System.String")); 
      dt.Columns.Add("BusinessFax", System.Type.GetType("System.String")); 
      dt.Columns.Add("BusinessPager", System.Type.GetType("System.String")); 
      dt.Columns.Add("BusinessIPPhone", System.Type.GetType("System.String")); 
      dt.Columns.Add("BusinessHomepage", System.Type.GetType("System.String")); 
      dt.Columns.Add("Comment", System.Type.GetType("System.String")); 
      dt.Columns.Add("Birhday", System.Type.GetType("System.DateTime")); 
      dt.Columns.Add("Anniversary", System.Type.GetType("System.DateTime")); 
      dt.Columns.Add("DefaultAddressIndex", System.Type.GetType("System.Int16")); 
      
      DataRow dr;
      
      // Rewinds so the export always starts at the first entry, whatever the cursor was left on.
      if(m_MapiInitialized)
        m_wab->Seek(0, (short)wabSeekOptions.Seek_From_Beginning);
      // this is to get an accurate account of the row were processing.
      int i = 0;
      
      if(ProgressChangeEvent != null)
        ProgressChangeEvent(0);
      
      OldPercentDone = 0;
      // Skips the loop entirely for a closed or empty book, so the result is an empty table with
      // the 0 and 100 events.
      if(bEOF == false)
      {
        while(!(bCancel == true))
        {           
          dr = dt.NewRow();
          
          // EntryID and each GetField below read the entry under the current cursor position.
          dr["EntryID"] = EntryID();  
          dr["Email"] = ConvertNull(GetSafeString(GetField(wabFields.wabf_Name_EMail)).Trim());
          dr["DisplayName"] = ConvertNull(GetSafeString(GetField(wabFields.wabf_Name_DisplayName)).Trim());
          
          // A missing or non-numeric gender becomes 0 and falls to the default case, which stores
          // DBNull.
          int iGender = GetSafeInteger(GetField(wabFields.wabf_Personal_Gender), 0);
          switch(iGender)
          {
            // The label comes from the caller: "Mr." and "Mrs." through the shorter overloads.
            case (int)wabGenders.wab_Gender_Male: dr["Gender"] = ConvertNull(GetSafeString(GenderMale));
              break;
            case (int)wabGenders.wab_Gender_Female:  dr["Gender"] = ConvertNull(GetSafeString(GenderFemale)); 
              break;
            default: dr["Gender"] = ConvertNull("");
              break;
          }

          dr["FirstName"] = ConvertNull(GetSafeString(GetField(wabFields.wabf_Name_FirstName)).Trim());
          dr["SecondName"] = ConvertNull(GetSafeString(GetField(wabFields.wabf_Name_SecondName)).Trim());
          dr["LastName"] = ConvertNull(GetSafeString(GetField(wabFields.wabf_Name_LastName)).Trim());
          dr["Title"] = ConvertNull(GetSafeString(GetField(wabFields.wabf_Name_Title)).Trim());
          dr["NickName"] = ConvertNull(GetSafeString(GetField(wabFields.wabf_Name_NickName)).Trim());
          dr["PrivateStreet"] = ConvertNull(GetSafeString(GetField(wabFields.wabf_Private_Street)).Trim());
          dr["PrivateCity"] = ConvertNull(GetSafeString(GetField(wabFields.wabf_Private_City)).Trim());
          dr["PrivateState"] = ConvertNull(GetSafeString(GetField(wabFields.wabf_Private_State)).Trim());
          dr["PrivatePostalCode"] = ConvertNull(GetSafeString(GetField(wabFields.wabf_Private_PostalCode)).Trim());
          dr["PrivateCountry"] = ConvertNull(GetSafeString(GetField(wabFields.wabf_Private_Country)).Trim());
          dr["PrivatePhone"] = ConvertNull(GetSafeString(GetField(wabFields.wabf_Private_Phone)).Trim());
          dr["PrivateFax"] = ConvertNull(GetSafeString(GetField(wabFields.wabf_Private_Fax)).Trim());
          dr["PrivateMobile"] = ConvertNull(GetSafeString(GetField(wabFields.wabf_Private_Mobile)).Trim());
          dr["PrivateHomepage"] = ConvertNull(GetSafeString(GetField(wabFields.wabf_Private_Homepage)).Trim());
          dr["CompanyName"] = ConvertNull(GetSafeString(GetField(wabFields.wabf_Business_Company)).Trim());
          dr["BusinessStreet"] = ConvertNull(GetSafeString(GetField(wabFields.wabf_Business_Street)).Trim());
          dr["BusinessCity"] = ConvertNull(GetSafeString(GetField(wabFields.wabf_Business_City)).Trim());
          dr["BusinessState"] = ConvertNull(GetSafeString(GetField(wabFields.wabf_Business_State)).Trim());
          dr["BusinessPostalCode"] = ConvertNull(GetSafeString(GetField(wabFields.wabf_Business_PostalCode)).Trim());
          dr["BusinessCountry"] = ConvertNull(GetSafeString(GetField(wabFields.wabf_Business_Country)).Trim());
          dr["BusinessTitle"] = ConvertNull(GetSafeString(GetField(wabFields.wabf_Business_Title)).Trim());
          dr["BusinessDepartment"] = ConvertNull(GetSafeString(GetField(wabFields.wabf_Business_Department)).Trim());
          dr["BusinessOffice"] = ConvertNull(GetSafeString(GetField(wabFields.wabf_Business_Office)).Trim());
          dr["BusinessPhone"] = ConvertNull(GetSafeString(GetField(wabFields.wabf_Business_Phone)).Trim());
          dr["BusinessFax"] = ConvertNull(GetSafeString(GetField(wabFields.wabf_Business_Fax)).Trim());
          dr["BusinessPager"] = ConvertNull(GetSafeString(GetField(wabFields.wabf_Business_Pager)).Trim());
          dr["BusinessIPPhone"] = ConvertNull(GetSafeString(GetField(wabFields.wabf_Business_IP_Phone)).Trim());
          dr["BusinessHomepage"] = ConvertNull(GetSafeString(GetField(wabFields.wabf_Business_Homepage)).Trim());
          dr["Comment"] = ConvertNull(GetSafeString(GetField(wabFields.wabf_Other_Comment)).Trim());
          dr["Birhday"] = ConvertNull(GetSafeString(GetField(wabFields.wabf_Personal_Birhday)).Trim());
          dr["Anniversary"] = ConvertNull(GetSafeString(GetField(wabFields.wabf_Personal_Anniversary)).Trim());
          // Stored into an Int16 column; an empty value becomes DBNull.
          dr["DefaultAddressIndex"] = ConvertNull(GetSafeString(GetField(wabFields.wabf_Default_Address_Index)).Trim());

          // now add the data row to the table
          dt.Rows.Add(dr);    
          
          // increment my counter
          i++;   

          // only run the loop for the max allowed records // given by MaxRecords
          if(!(MaxRecords <= 0))           
          {
            // MaxRecords of 0 or less means no limit. With MaxRecords 5, the loop breaks right
            // after the fifth row is added, before its progress step, and the closing 100 event
            // covers it.
            if(i >= MaxRecords)
              break;
          }                    

          if(ProgressChangeEvent != null)
          {
            // Calculate percent done and fire the event only if percent done has changed.
            int PercentDone;

            // The divisor is the smaller of the limit and the row count. With MaxRecords 50, 200
            // rows and i = 10, this gives 1000 / 50 = 20. With MaxRecords 500 and the same count
            // it gives 1000 / 200 = 5.
            if(MaxRecords > 0)
              PercentDone = (i * 100) / Math.Min(MaxRecords, m_RecordCount);
            else
              PercentDone = (i * 100) / m_RecordCount;
            
            // Caps the value at 100 so the value passed to ProgressChange never exceeds 100.
            PercentDone = Math.Min(PercentDone, 100);

            if(PercentDone != OldPercentDone)
            {
              ProgressChangeEvent(PercentDone);
              OldPercentDone = PercentDone;
            }
          }
          
          // Advances one row before the EOF test below, so the next iteration reads the new
          // current entry.
          SeekRow(1,  wabSeekOptions.Seek_From_Current);
          
          // because we are anticipating the next row in this loop 
          // it is very likely that a valid row is not here in that 
          // case we exit the loop
          if(bEOF)
            break;
        }
      }

      // Raised however the loop ended, including after a cancel, so listeners always see a final
      // 100.
      if(ProgressChangeEvent != null)
      {
        ProgressChangeEvent(100);
      }
      WabData.Tables.Add(dt);

      return WabData;
    }
    
    public System.Data.DataSet GetDataSet(int MaxRecords)
    {
      // Uses the default labels "Mr." and "Mrs." with the caller's record limit.
      return GetDataSet(MaxRecords, "Mr.", "Mrs.");
    } 

    public System.Data.DataSet GetDataSet()
    {
      // A limit of 0 reads every entry.
      return GetDataSet(0, "Mr.", "Mrs.");
    } 
    
    #region Debug
    public string DumpWab()
    {
      // Calls the native object without checking m_MapiInitialized, so it needs a book opened by
      // OpenWab.
      return m_wab->DumpWab();
    }
    #endregion
  }
}
