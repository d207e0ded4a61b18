//The primary purpose of phonex is to convert surnames to a
//reasonably compact representation which ignores some of the
//trivial differences in spelling, so that similar but
//non-identical names can be spotted.
//1. capitalise the whole string
//2. delete any trailing Ss
//3. map leading KN to N, PH to F, WR to R
//4. if the name begins with H, delete it
//5. map the initial letter: vowels and Y to A, P to B, V to F,
//   K and Q to C, J to G, Z to S
//6. map the following letters to these classes:
//   BFPV=1, CGJKQSXZ=2, DT=3, L=4, MN=5, R=6
//7. consecutive duplicate codes are reduced to a single code
using System;
namespace VALSANO.FuzzyDupesNet
{
    static class Metaphone
    {
        //' This function is the main point of contact with the Metaphone library. Call it with
        //' a string and it returns the rendering of that string into metaphone format.
        public static unsafe string phonex(string name, int length, bool PadZeros, bool BreakOnNonAlpha)
        {
            // copy is the write position: index 0 keeps the first letter and codes are written in
            // place from 1 on. copy0 is the last code written.
            char copy0 = '|', code;
            int copy = 1;
         
            name = new string(name.ToUpper().ToCharArray());   // a copy: the codes below are written into it
            // Length stays at least 1, so "SSS" becomes "S".
            while(name.Length > 1 && name.Substring(name.Length - 1,1) == "S")             //' Remove trailing Ss...
            {
                name = name.Substring(0, name.Length - 1);
            }

            if(name.Length > 1 )
            {
                switch(name.Substring(0, 2))
                {
                    case "KN" : name = "N" + name.Substring(2);break;//' Morph start into different letter(s)?...
                    case "PH" : name = "F" + name.Substring(2);break;
                    case "WR" : name = "R" + name.Substring(2);break;
                }
            }

            if(name.Length > 0 && name.Substring(0,1) == "H")                              //' Remove H from the beginning of words...
            {
                name = name.Substring(1);
            }

            if(name.Length > 0)
            {
                switch(name.Substring(0,1))                                         //' Normalize vowels and other letters...
                                                            //' that sound the same...
                {
                case "E": case "I": case "O": case "U": case "Y" : 
                    name = "A" + name.Substring(1);
                    break;
                case "P" : name = "B" + name.Substring(1); break;
                case "V" : name = "F" + name.Substring(1); break;
                case "K": case "Q" : name = "C" + name.Substring(1);break;
                case "J" : name = "G" + name.Substring(1); break;
                case "Z" : name = "S" + name.Substring(1); break;
                }
            }

            
            string cret = "";
            code = '\0';

            // encode all characters in the name
            fixed (char* p = name)
            {
                for(int i=0; i< name.Length; i++)
                {
                    char c = p[i];      
                    if(!char.IsLetterOrDigit(c)) //' Keep going if it wasn't in the list...
                    {
                        if(BreakOnNonAlpha)
                            break;               // STOP everything...
                        else
                            continue;           // KEEP GOING...Next loop, please
                    }

                    // get the character after the current one
                    char next;
                    if(i + 1 < name.Length)
                    {
                        next = p[i+1];
                    }
                    else
                    {
                        next = '\0';
                    }        
                
                    // Map the current character to its code.
                    switch(c)
                    {
                        // all of the labials are the same
                    case 'B' : case 'F' : case 'P' : case 'V':   //'These are labials...
                        code = '1';
                            break;
                        // these guttural sounds are all the same
                    case 'C' : case 'G' : case 'J' : case 'K' : case 'Q' : case 'S' : case 'X' : case 'Z' : 
                        code = '2';
                            break;
                        // these dental sounds are all the same
                    case 'D' : case 'T' :
                        // D or T followed by C gives no code of its own; code keeps its earlier
                        // value.
                        if(next != 'C')
                        {                                              
                            code = '3';
                        }
                        break;
                        // 'L' is only coded before a vowel or at the end
                    case 'L' :
                        // Before a consonant L gives no code; code keeps its earlier value.
                        if(IsVowel(next) || next == '\0')
                        {
                            code = '4';
                        }
                        break;
                        // and so are nasal sounds: 'M' and 'N'
                    case 'M' : case 'N' :
                        // The next letter is overwritten with this M or N, so MD, MG, ND and NG
                        // encode as one nasal code.
                        if(next == 'D' || next == 'G')
                        {
                            if(i+1 < name.Length)
                                p[i+1] = p[i];
                        }
                        code = '5';
                        break;
                        // 'R' is only coded before a vowel or at the end
                    case 'R' :                     
                        if(IsVowel(next) || next == '\0')
                            code = '6';
                        break;
                    default: 
                            code = '\0';
                            break;
                    }
                    

                    // The first letter is never replaced by a code; codes start with the second
                    // character.
                    if(copy0 != code && code != '\0' && i != 0)
                    {
                        //every non-zero, non-duplicate code is
    	                //appended to the result string. Consecutive
    	                //duplicates are removed.

                        if (copy + 1 > name.Length)
                        {
                            name += code;
                        }
                        else
                        {
                            // Writes into the string being scanned; safe because copy never passes
                            // i, which has already been read.
                            p[copy++] = code;
                        }
                    }
                    copy0 = p[copy - 1];

                    // Before any code is written, p[0] is the letter, so copy0 is set to the
                    // current code instead.
                    if (copy == 1) 
                    {
                            copy0 = code;
                    }
                                  
                    // length counts the first letter, so a length of 4 gives the letter plus three
                    // codes.
                    if(copy >= length)            // 'We escape when the final sounding string has
                                                // 'has the same length as the one requested
                        break;
                }

                if(PadZeros)
                {
                    while(copy < length && copy < name.Length)
                        p[copy++] = '0';
                }
            }

            // Drops the unconsumed original letters left after the last written code.
            if (name.Length > copy)
            {
                    name = name.Substring(0, copy);    // 'This string has been chopped at the end.
            }

            
            if(name.Length > length)        //' Check for pad...
            {
                cret = name.Substring(0, length);
            }
            else
            {
                cret = name;
                if (PadZeros)
                {
                        while(cret.Length < length)
                            cret += "0";
                }
            }
            return cret;        //return the modified result
        }


    	private static bool IsVowel(char c)
    	{
    		c = Char.ToUpper(c);
    		switch(c)
    		{
    			case 'A':
    			case 'E':
    			case 'I':
    			case 'O':
    			case 'U':
    			case 'Y':
    				return true;
    			default:
    				return false;

    		}
    	}

    }
}
