/*
 * Reads an INI file from the folder of the running assembly and returns its text with chosen
 * values replaced, without writing the file back. Each key line is matched by its section and key
 * against the given Hashtable of SectionPair keys. Matching lines get the new value, and all other
 * lines keep theirs. addBlanks pads a string with spaces and caps it at 512 characters.
 */
using System;
using System.IO;
using System.Collections;
using System.Text;
using System.Reflection;

namespace AEDManager
{
    public class IniParser1
    {
        private TextReader iniFile; 
        private Hashtable keyPairs = new Hashtable(); 

        
        public IniParser1()
        {
        }

        public string getModifiedContent(string iniPath, Hashtable modifiedVals)
        {
            string sectionName = null;
            string currentLine=null;
            StringBuilder fileContent = new StringBuilder();
            string[] keysplit = null;     
            string directoryName = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetName().CodeBase);
           
            iniPath = directoryName + @"\" + iniPath;
            // Strips the "file:" prefix that is left from the CodeBase URI, and the "\" after it on Windows.
            iniPath = iniPath.Remove(0, 5).TrimStart('\\');  

            // A missing file throws FileNotFoundException rather than returning empty text.
            if (File.Exists(iniPath))
            {
                try
                {
                    iniFile = new StreamReader(iniPath); 
                    currentLine = iniFile.ReadLine();
                    // Reading continues to the end of the file, so blank lines are kept in the
                    // output.
                    while (currentLine != null)
                   {                        
                        // Lines are trimmed, so leading and trailing whitespace is dropped from
                        // every line of the output.
                        currentLine = currentLine.Trim();
                        if (currentLine != "")
                        {
                            if (currentLine.StartsWith("[") && currentLine.EndsWith("]"))
                            {
                                sectionName = currentLine.Substring(1,currentLine.Length-2);
                            }							

                            else
                            {
                                
                                // Splitting at the first '=' only lets values contain '=': "a=b=c"
                                // gives key "a" and value "b=c". The key itself is not trimmed, so
                                // "a = b" has the key "a ".
                                keysplit = currentLine.Split(new char[]{'='},2);
                                SectionPair sectionPair;
                                string val = null;

                                // Key lines that come before any section header carry a null
                                // section name.
                                sectionPair.Section = sectionName;
                                sectionPair.Key = keysplit[0];
                              

                                if (keysplit.Length > 1)
                                {
                                    val = keysplit[1];
                                }

                                // The lookup relies on the Hashtable's equality for SectionPair,
                                // so both the section text and the key text must match exactly.
                                if (modifiedVals.ContainsKey(sectionPair))
                                {
                                    val = modifiedVals[sectionPair].ToString();
                                }

                                currentLine = sectionPair.Key + "=" + val;

                                
                            }
                        }
                        fileContent.Append(currentLine);
                        // Every output line ends in CRLF, whatever the line endings of the input.
                        fileContent.Append("\r\n");
             
                        currentLine = iniFile.ReadLine();
                   }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    
                    if (iniFile != null)
                        iniFile.Close();
                }
            }
            else
                throw new FileNotFoundException("Unable to locate "  + iniPath);

            return (fileContent.ToString());
        }
        public string addBlanks(string orgString, int maxLenth)
        {
            StringBuilder newString = new StringBuilder();
            newString.Append(orgString);
            for (int i = orgString.Length-1; i < maxLenth; i++)
                newString.Append(' ');
            // Output longer than 512 characters is cut to its first 512.
            return(newString.Length > 512 ? newString.Remove(512, newString.Length - 512) : newString).ToString();          

        }
    }
}
