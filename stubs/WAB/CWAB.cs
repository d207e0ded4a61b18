// Stand-in for the native CWAB class, the wrapper over the Windows Address Book (WAB) store that
// VALSANO.Wab.Wab calls. There is no Windows Address Book on this machine, so this stand-in keeps
// the address book in a vCard file (one BEGIN:VCARD ... END:VCARD block per entry, vCard 2.1 or 3.0).
// The file name "" means the default address book: the file named by the environment variable
// FUZZYDUPES_WAB_FILE, else <ApplicationData>/Microsoft/Address Book/<user>.vcf (empty if missing).
// Each entry keeps its id in an X-WAB-ENTRYID line; entries without one are numbered after the
// highest id. Deleting or changing an entry writes the file back.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace VALSANO.Wab
{
  public unsafe struct CWAB
  {
    // The struct lives in unmanaged memory (AllocHGlobal), so it holds only the key of its book.
    private int m_Handle;

    private static readonly Dictionary<int, Book> Books = new Dictionary<int, Book>();
    private static int LastHandle;

    private const uint PR_ENTRYID = 0x0fff0102;

    // vCard line name, required TYPEs, component index (-1 = whole value), property tag
    private static readonly (string Name, string Types, int Index, uint Tag)[] Map =
    {
      ("FN", "", -1, 0x3001001f), ("N", "", 0, 0x3a11001f), ("N", "", 1, 0x3a06001f),
      ("N", "", 2, 0x3a44001f), ("N", "", 3, 0x3a45001f), ("NICKNAME", "", -1, 0x3a4f001f),
      ("EMAIL", "", -1, 0x3003001f), ("EMAIL", "", -1, 0x3a56101f), ("ORG", "", 0, 0x3a16001f),
      ("ORG", "", 1, 0x3a18001f), ("TITLE", "", -1, 0x3a17001f), ("NOTE", "", -1, 0x3004001f),
      ("ADR", "HOME", 2, 0x3a5d001f), ("ADR", "HOME", 3, 0x3a59001f), ("ADR", "HOME", 4, 0x3a5c001f),
      ("ADR", "HOME", 5, 0x3a5b001f), ("ADR", "HOME", 6, 0x3a5a001f),
      ("ADR", "WORK", 2, 0x3a29001f), ("ADR", "WORK", 3, 0x3a27001f), ("ADR", "WORK", 4, 0x3a28001f),
      ("ADR", "WORK", 5, 0x3a2a001f), ("ADR", "WORK", 6, 0x3a26001f),
      ("TEL", "HOME", -1, 0x3a09001f), ("TEL", "HOME,FAX", -1, 0x3a25001f), ("TEL", "CELL", -1, 0x3a1c001f),
      ("TEL", "WORK", -1, 0x3a08001f), ("TEL", "WORK,FAX", -1, 0x3a24001f), ("TEL", "PAGER", -1, 0x3a21001f),
      ("URL", "HOME", -1, 0x3a50001f), ("URL", "WORK", -1, 0x3a51001f),
      ("BDAY", "", -1, 0x3a420040), ("X-ANNIVERSARY", "", -1, 0x3a410040), ("X-WAB-GENDER", "", -1, 0x3a4d0002)
    };

    private class Entry
    {
      public uint ID;
      public List<string> Lines = new List<string>();
    }

    private class Book
    {
      public string FileName;
      public List<Entry> Entries = new List<Entry>();
      public int Pos;
    }

    private Book This
    {
      get { lock(Books) return Books[m_Handle]; }
    }

    private Entry Current
    {
      get { Book B = This; return B.Pos < B.Entries.Count ? B.Entries[B.Pos] : null; }
    }

    public CWAB* Open(string Filename)
    {
      Book B = new Book();
      B.FileName = Filename;
      if(Filename == "")
      {
        B.FileName = Environment.GetEnvironmentVariable("FUZZYDUPES_WAB_FILE");
        if(string.IsNullOrEmpty(B.FileName))
          B.FileName = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
            "Microsoft", "Address Book", Environment.UserName + ".vcf");
        if(File.Exists(B.FileName))
          Load(B);
      }
      else
        Load(B);   // a missing file throws FileNotFoundException

      lock(Books)
      {
        m_Handle = ++LastHandle;
        Books[m_Handle] = B;
      }
      fixed(CWAB* p = &this)
        return p;
    }

    public void Close()
    {
      lock(Books)
        Books.Remove(m_Handle);
    }

    public int GetRecordCount()
    {
      return This.Entries.Count;
    }

    public bool bEOF
    {
      get { return Current == null; }
    }

    /// <summary>
    /// Origin 0 = from the first row, 1 = from the current row, 2 = from the end (past the last row).
    /// True when the new position is on an entry.
    /// </summary>
    public bool Seek(int Row, short Origin)
    {
      Book B = This;
      int P = (Origin == 0 ? 0 : Origin == 1 ? B.Pos : B.Entries.Count) + Row;
      B.Pos = Math.Max(0, Math.Min(P, B.Entries.Count));
      return B.Pos < B.Entries.Count;
    }

    /// <summary>
    /// The current entry's property as the tag's type says (0x001f string, 0x101f string[],
    /// 0x0003 int, 0x0002 short, 0x0040 DateTime, PR_ENTRYID the 4-byte id); null when absent.
    /// </summary>
    public object GetProperty(uint Tag)
    {
      Entry E = Current;
      if(E == null)
        return null;
      if(Tag == PR_ENTRYID)
        return BitConverter.GetBytes(E.ID);

      var M = FindMap(Tag);
      List<string> Values = new List<string>();
      int Pref = -1;
      foreach(string L in E.Lines)
      {
        if(!Matches(L, M.Name, M.Types, out bool IsPref, out string Value))
          continue;
        string[] C = SplitComponents(Value);
        string V = Unescape(M.Index < 0 ? Value : M.Index < C.Length ? C[M.Index] : "");
        if(V == "")
          continue;
        if(IsPref && Pref < 0)
          Pref = Values.Count;
        Values.Add(V);
      }
      if(Values.Count == 0)
        return null;
      if((Tag & 0xffff) == 0x101f)
        return Values.ToArray();

      string S = Values[Math.Max(Pref, 0)];
      switch(Tag & 0xffff)
      {
        case 0x0003:
          return int.TryParse(S, NumberStyles.Integer, CultureInfo.InvariantCulture, out int I) ? (object)I : null;
        case 0x0002:
          return short.TryParse(S, NumberStyles.Integer, CultureInfo.InvariantCulture, out short H) ? (object)H : null;
        case 0x0040:
          string[] Formats = { "yyyy-MM-dd", "yyyyMMdd", "yyyy-MM-ddTHH:mm:ss", "yyyy-MM-ddTHH:mm:ssZ", "yyyyMMddTHHmmssZ" };
          return DateTime.TryParseExact(S, Formats, CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime D) ? (object)D : null;
        default:
          return S;
      }
    }

    /// <summary>
    /// Makes the entry with this id the current one; an unknown id leaves the cursor past the end.
    /// </summary>
    public void SelectEntry(uint EntryID)
    {
      Book B = This;
      B.Pos = B.Entries.FindIndex(E => E.ID == EntryID);
      if(B.Pos < 0)
        B.Pos = B.Entries.Count;
    }

    /// <summary>
    /// 0 on success; MAPI_E_NOT_FOUND when the cursor is on no entry. The next entry becomes current.
    /// </summary>
    public int DeleteCurrentEntry()
    {
      Book B = This;
      if(Current == null)
        return unchecked((int)0x8004010f);
      B.Entries.RemoveAt(B.Pos);
      Save(B);
      return 0;
    }

    public bool SetStringProperty(uint Tag, char* Value)
    {
      Entry E = Current;
      if(E == null)
        return false;
      var M = FindMap(Tag);
      string V = Escape(new string(Value));
      int I = E.Lines.FindIndex(L => Matches(L, M.Name, M.Types, out bool P, out string X));
      if(I < 0)
        E.Lines.Add(M.Name + (M.Types == "" ? "" : ";TYPE=" + M.Types) + ":" + (M.Index < 0 ? V : new string(';', M.Index) + V));
      else
      {
        string L = E.Lines[I];
        int Colon = L.IndexOf(':');
        string Value2 = L.Substring(Colon + 1);
        if(M.Index >= 0)
        {
          List<string> C = new List<string>(SplitComponents(Value2));
          while(C.Count <= M.Index)
            C.Add("");
          C[M.Index] = V;
          V = string.Join(";", C);
        }
        E.Lines[I] = L.Substring(0, Colon + 1) + V;
      }
      Save(This);
      return true;
    }

    public void ShowDialog(int hwnd)
    {
      MessageBox.Show(Control.FromHandle((IntPtr)hwnd), DumpWab(), "Address Book");
    }

    public void ShowNewEntryDialog(int hwnd)
    {
      string Name = Microsoft.VisualBasic.Interaction.InputBox("Display name:", "New Contact", "", -1, -1);
      if(Name == "")
        return;
      Book B = This;
      Entry E = new Entry();
      foreach(Entry O in B.Entries)
        E.ID = Math.Max(E.ID, O.ID);
      E.ID++;
      E.Lines.Add("VERSION:3.0");
      E.Lines.Add("FN:" + Escape(Name));
      E.Lines.Add("X-WAB-ENTRYID:" + E.ID);
      B.Entries.Add(E);
      Save(B);
    }

    public string DumpWab()
    {
      StringBuilder SB = new StringBuilder();
      foreach(Entry E in This.Entries)
      {
        SB.AppendLine("Entry " + E.ID);
        foreach(string L in E.Lines)
          SB.AppendLine("  " + L);
      }
      return SB.ToString();
    }

    private static (string Name, string Types, int Index, uint Tag) FindMap(uint Tag)
    {
      foreach(var M in Map)
        if(M.Tag == Tag)
          return M;
      // Properties vCard has no name for are kept as X-WAB-<tag> lines.
      return ("X-WAB-" + Tag.ToString("X8"), "", -1, Tag);
    }

    /// <summary>
    /// True when the line has this name and all the TYPEs; a FAX, CELL or PAGER line matches only
    /// when the types ask for it.
    /// </summary>
    private static bool Matches(string Line, string Name, string Types, out bool IsPref, out string Value)
    {
      IsPref = false;
      Value = null;
      int Colon = Line.IndexOf(':');
      if(Colon < 0)
        return false;
      string[] Head = Line.Substring(0, Colon).ToUpperInvariant().Split(';');
      if(Head[0].Substring(Head[0].IndexOf('.') + 1) != Name)
        return false;

      HashSet<string> Have = new HashSet<string>();
      for(int i = 1; i < Head.Length; i++)
      {
        string P = Head[i];
        if(P.StartsWith("TYPE="))
          foreach(string T in P.Substring(5).Trim('"').Split(','))
            Have.Add(T);
        else if(P.IndexOf('=') < 0 || P.StartsWith("PREF="))
          Have.Add(P.StartsWith("PREF") ? "PREF" : P);
      }
      IsPref = Have.Contains("PREF");
      List<string> Want = new List<string>(Types.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries));
      foreach(string T in Want)
        if(!Have.Contains(T))
          return false;
      foreach(string T in new[] { "FAX", "CELL", "PAGER" })
        if(Have.Contains(T) && !Want.Contains(T))
          return false;
      Value = Line.Substring(Colon + 1);
      return true;
    }

    private static string[] SplitComponents(string Value)
    {
      List<string> R = new List<string>();
      int Start = 0;
      for(int i = 0; i < Value.Length; i++)
      {
        if(Value[i] == '\\')
          i++;
        else if(Value[i] == ';')
        {
          R.Add(Value.Substring(Start, i - Start));
          Start = i + 1;
        }
      }
      R.Add(Value.Substring(Start));
      return R.ToArray();
    }

    private static string Unescape(string S)
    {
      StringBuilder SB = new StringBuilder();
      for(int i = 0; i < S.Length; i++)
      {
        if(S[i] == '\\' && i + 1 < S.Length)
        {
          i++;
          SB.Append(S[i] == 'n' || S[i] == 'N' ? "\r\n" : S[i].ToString());
        }
        else
          SB.Append(S[i]);
      }
      return SB.ToString().Trim();
    }

    private static string Escape(string S)
    {
      return S.Replace("\\", "\\\\").Replace(";", "\\;").Replace(",", "\\,").Replace("\r\n", "\\n").Replace("\n", "\\n");
    }

    /// <summary>
    /// Reads the vCards: folded lines are joined, quoted-printable values decoded (the line then
    /// loses its ENCODING and CHARSET parameters), and ids given to entries that have none.
    /// </summary>
    private static void Load(Book B)
    {
      string[] Raw = File.ReadAllLines(B.FileName, Encoding.UTF8);
      List<string> Lines = new List<string>();
      for(int i = 0; i < Raw.Length; i++)
      {
        string L = Raw[i];
        if(L.ToUpperInvariant().Contains("QUOTED-PRINTABLE"))
        {
          while(L.EndsWith("=") && i + 1 < Raw.Length)
            L = L.Substring(0, L.Length - 1) + Raw[++i];
          L = DecodeQP(L);
        }
        while(i + 1 < Raw.Length && Raw[i + 1].Length > 0 && (Raw[i + 1][0] == ' ' || Raw[i + 1][0] == '\t'))
          L += Raw[++i].Substring(1);
        Lines.Add(L);
      }

      Entry E = null;
      uint MaxID = 0;
      foreach(string L in Lines)
      {
        string U = L.Trim().ToUpperInvariant();
        if(U == "BEGIN:VCARD")
          E = new Entry();
        else if(U == "END:VCARD" && E != null)
        {
          B.Entries.Add(E);
          E = null;
        }
        else if(E != null && L.Trim() != "")
        {
          if(U.StartsWith("X-WAB-ENTRYID:") && uint.TryParse(U.Substring(14), out E.ID))
            MaxID = Math.Max(MaxID, E.ID);
          E.Lines.Add(L);
        }
      }
      foreach(Entry N in B.Entries)
        if(N.ID == 0)
        {
          N.ID = ++MaxID;
          N.Lines.Add("X-WAB-ENTRYID:" + N.ID);
        }
    }

    private static string DecodeQP(string Line)
    {
      int Colon = Line.IndexOf(':');
      Encoding Enc = Encoding.UTF8;
      List<string> Head = new List<string>();
      foreach(string P in Line.Substring(0, Colon).Split(';'))
      {
        string U = P.ToUpperInvariant();
        if(U.StartsWith("CHARSET="))
          Enc = Encoding.GetEncoding(P.Substring(8));
        else if(U != "QUOTED-PRINTABLE" && U != "ENCODING=QUOTED-PRINTABLE")
          Head.Add(P);
      }
      string V = Line.Substring(Colon + 1);
      List<byte> Bytes = new List<byte>();
      for(int i = 0; i < V.Length; i++)
      {
        if(V[i] == '=' && i + 2 < V.Length && byte.TryParse(V.Substring(i + 1, 2), NumberStyles.HexNumber, null, out byte b))
        {
          Bytes.Add(b);
          i += 2;
        }
        else
          Bytes.Add((byte)V[i]);
      }
      return string.Join(";", Head) + ":" + Escape(Enc.GetString(Bytes.ToArray())).Replace("\\;", ";");
    }

    private static void Save(Book B)
    {
      StringBuilder SB = new StringBuilder();
      foreach(Entry E in B.Entries)
      {
        SB.Append("BEGIN:VCARD\r\n");
        foreach(string L in E.Lines)
          SB.Append(L).Append("\r\n");
        SB.Append("END:VCARD\r\n");
      }
      File.WriteAllText(B.FileName, SB.ToString(), new UTF8Encoding(false));
    }
  }
}
