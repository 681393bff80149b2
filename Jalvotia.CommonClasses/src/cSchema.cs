/*
 * Produces successive numbers from a pattern holding bracketed fields, such as "P-[001]". Each
 * GetNextValue call raises the chosen field by a running count and returns the pattern with that
 * field's brackets removed. setCount resets the count.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Jalvotia.CommonClasses
{
    public class cSchema
    {
        /// <summary>
        /// Number of values handed out since creation or the last setCount; incrementValue adds it
        /// to the field.
        /// </summary>
        int iCount = 0;
        string schema = "[1]";

        public cSchema(string schema)
        {
            this.schema = schema;
        }

        public void setCount(int count)
        {
            iCount = count;
        }

        // will return a string of just the returned value stript of any brackets or suffix and prefix values eg [1] will just return 1
        public string GetNextValue(int valueIndex = -1)
        {
            // Collects field contents in order until valueIndex is reached, -1 meaning the last; a
            // pattern with no field, or a valueIndex beyond the fields, throws. Text before and
            // after the chosen field is kept as written, including other fields' brackets:
            // "P-[001]" gives "P-001", then "P-002".
            string retVal = "";
            int startPos = schema.IndexOf("[");
            int endPos = schema.IndexOf("]");
            int nextStartPos = 0;
            int nextEndPos = 0;
            int currentIndex=0;
            List<string> values = new List<string>();
            string value = "";
            while (startPos > -1 && endPos > startPos)
            {
                values.Add(schema.Substring(startPos + 1, endPos - (startPos + 1)));
                if (valueIndex == currentIndex)
                {
                    break;
                }
                nextStartPos = schema.IndexOf("[",startPos+1);
                nextEndPos = schema.IndexOf("]", endPos + 1);
                if(nextStartPos <= -1 || nextEndPos <= -1)
                {
                    break;
                }
                startPos = nextStartPos;
                endPos = nextEndPos;
                ++currentIndex;
            }
            if(valueIndex == -1)
            {
                valueIndex = values.Count - 1;
            }
            value = values[valueIndex];
            value = incrementValue(value);
            if (startPos > 0)
            {
                retVal = schema.Substring(0, startPos);
            }
            retVal += value;
            if (endPos < schema.Length - 1)
            {
                retVal += schema.Substring(endPos + 1);
            }
            ++iCount;
            return retVal;
        }
        /// <summary>
        /// Numbers gain the count and are left-padded to their original width ("001" with count 4
        /// gives "005"; "99" with count 1 gives "100"). Other text is stepped count times by
        /// raising its last ASCII character, except that a final 'Z' or 'z' appends 'A' or 'a': "A"
        /// with count 2 gives "C", and "Z" with count 1 gives "ZA". An empty value with a nonzero
        /// count throws.
        /// </summary>
        public string incrementValue(string value)
        {
            int intVal = 0;
            if (Int32.TryParse(value,out intVal) == true)
            {
                int newVal = intVal + iCount;
                string retVal = newVal.ToString();
                while(retVal.Length < value.Length) { retVal = "0" + retVal; }
                return retVal;
            }
            else
            {
                for (int i = 0; i < iCount; i++)
                {
                    byte[] bytes = Encoding.ASCII.GetBytes(value);
                    byte finalByte = bytes[bytes.Length - 1];
                    List<byte> newBytes = new List<byte>(bytes);
                    if (finalByte == 'Z')
                    {
                        newBytes.Add((byte)'A');
                    }
                    else if (finalByte == 'z')
                    {
                        newBytes.Add((byte)'a');
                    }
                    else
                    {
                        ++finalByte;
                        newBytes[newBytes.Count - 1] = finalByte;
                    }
                    value = Encoding.ASCII.GetString(newBytes.ToArray());
                }
            }

            return value;
        }
    }
}
