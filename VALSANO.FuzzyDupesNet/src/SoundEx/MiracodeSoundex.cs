using System;
using System.Text;

namespace VALSANO.FuzzyDupesNet.SoundEx
{
    class MiracodeSoundEx : ISoundEx
    {
    
         /// <summary>
         /// Throws for a null s. len includes the leading letter; with PadZeros false the result
         /// may be shorter than len.
         /// </summary>
         override public string GenerateSoundEx(string s, int len, bool PadZeros) 
         {
	    	StringBuilder buff = new StringBuilder();
	    	if (s.Length > 0) {
	    		buff.Append(Char.ToUpper(s[0]));
	    		for (int i = 1; 
	    			i < s.Length && buff.Length < len; 
	    			i++) {
	    			
	    			//current char equivalent
	    			string c = EncodeChar(s[i]);
	    			
	    			//previous char code
	    			switch (Char.ToLower(s[i - 1])) {
	    			// H and W add no code and do not separate: a letter after them is compared
	    			// with the code before them.
	    			case 'h':
	    			case 'w':
	    				break; 
	    			// After a vowel the code is appended even if it repeats the previous code, so
	    			// a vowel separates equal codes.
	    			case 'a':
	    			case 'e':
	    			case 'i':
	    			case 'o':
	    			case 'u':
	    				buff.Append(c);
	    				continue;
	    			}
	    			//updated code
	    			if (buff.Length == 1) {
	    				// At length 1 the buffer holds the raw first letter, so it is encoded
	    				// before comparing; later entries are already codes.
	    				if (EncodeChar(buff[(buff.Length - 1)]) != c)
	    					buff.Append(c);
	    			}else{
	    				if (buff[(buff.Length - 1)].ToString() != c)
	    					buff.Append(c);
	    			}
	    		}
	    	}
	    	
	    	if (PadZeros) {
	    		for (int j = buff.Length; j < len; j++) {
	    			buff.Append("0");
	    		}
	    	}
	    	return buff.ToString();
	    }
    }
}
