/*
 * Saves a list of POD records plus one block of global parameters to an INI-style text file, and
 * reads them back. Saving builds every line in memory, one [POD#n] section per POD and then a
 * [GLOBAL SETTINGS] section, and writes them over the whole file. Loading goes through the Windows
 * profile functions. It lists the section names, reads each key by section and key name with a
 * fallback default string, and converts the text to the field's numeric type. Each parsed POD is
 * appended to the caller's object together with a map icon and a grid row built from it. A value
 * only round-trips when its key text matches exactly in both public methods.
 */
using System;
using System.IO;
using System.Text;
using System.Runtime.InteropServices;

using System.Collections.Generic;

namespace IFlash_Monitor
{
    /// <summary>
    /// Has no fields, because every call works from the path it is given, so any instance can be
    /// used for any file.
    /// </summary>
    class APPLICATION_SETTINGS
    {
        #region INI WINDOWS IMPLEMENTED FUNCTION

        /// <summary>
        /// With the default ANSI marshalling, the StringBuilder's capacity is the buffer the
        /// function fills. The return value is the count of characters copied, without the
        /// terminating null, and Get_Parameter_As_String relies on it.
        /// </summary>
        [DllImport("kernel32.dll")]
        static extern int GetPrivateProfileString(string lpAppName, string lpKeyName,
           string lpDefault, StringBuilder lpReturnedString, int nSize,
           string lpFileName);

        [DllImport("kernel32.dll")]
        static extern bool WritePrivateProfileString(string lpAppName, string lpKeyName,
           string lpString, string lpFileName);
           
        /// <summary>
        /// Binds the ANSI entry point explicitly and takes a raw byte buffer, so Get_Sections_Names
        /// must decode the bytes itself with the same ANSI code page.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "GetPrivateProfileSectionNamesA")]
        static extern int GetPrivateProfileSectionNames(byte[] lpszReturnBuffer,
           int nSize, string lpFileName);

        [DllImport("kernel32.dll")]
        static extern int GetPrivateProfileInt(
                    string lpAppName,      // points to the section name
                    string lpKeyName,      // points to the key name
                    int nDefault,   // return value if key name is not found
                    string lpFileName   // initialization file name
                    );

        [DllImport("kernel32.dll")]
        static extern int GetPrivateProfileSection(
                    string lpAppName,      // points to the section name
                    byte[] lpReturnString,   // points to the answer buffer
                    int nSize,  // size of the buffer
                    string lpFileName      // initialization file name
                    );

        #endregion INI WINDOWS IMPLEMENTED FUNCTION

        #region PUBLIC FUNCTIONS --------------------------------------------

        // Function that save all the application settings ARGS: 1. POD list 2. Global parameter 3. Path to the save file
        public void Save_Application_Settings(List<POD_Struct> PODs_List, Global_Params_Struct Global_Params, string Path)
        {
            List<string> Data_Buffer = new List<string>();

            // This constructor creates the file or overwrites an existing one. Every POD and
            // global value is written on each save, and nothing from the old file is kept.
            // Written in the ANSI code page that the A profile functions read it back with.
            StreamWriter Text_File_Writter = new StreamWriter(Path, false, Encoding.Default);
            Text_File_Writter.AutoFlush = true;
            Text_File_Writter.BaseStream.Position = 0;

            for (int i = 0; i < PODs_List.Count; i++)
            {
                // The number comes from the POD's position in the list, starting at 1, not from
                // POD_Id. Loading ignores the number and only matches "POD#", so a saved list is
                // renumbered 1..n on every save. It comes back in file order.
                Data_Buffer.Add("[POD#" + (i + 1).ToString() + "]");

                // Saved as a plain number. The loader reads it with Convert.ToUInt32 and a default
                // of "0".
                Data_Buffer.Add("POD ID=" + PODs_List[i].POD_Id.ToString());
                // A line break inside the description would split the entry, so each one is
                // written as a space.
                Data_Buffer.Add("POD DESCRIPTION=" + Get_Data_Without_Special_Chars(PODs_List[i].POD_Name));
                Data_Buffer.Add("POD LONGITUDE=" + PODs_List[i].POD_Longitude.ToString());
                Data_Buffer.Add("POD LATITUDE=" + PODs_List[i].POD_Latitude.ToString());
                Data_Buffer.Add("POD HEADING=" + PODs_List[i].POD_Heading.ToString());
                Data_Buffer.Add("POD TYPE=" + PODs_List[i].POD_Type.ToString());
                Data_Buffer.Add("POD SPEED=" + PODs_List[i].POD_Speed.ToString());
                Data_Buffer.Add("POD AREA=" + PODs_List[i].POD_Area.ToString());
                Data_Buffer.Add("POD ALERT RADIOS 1=" + PODs_List[i].POD_Far_Alert_Radios.ToString());
                Data_Buffer.Add("POD ALERT RADIOS 2=" + PODs_List[i].POD_Near_Alert_Radios.ToString());
                Data_Buffer.Add("POD YEAR=" + PODs_List[i].POD_Year.ToString());
                Data_Buffer.Add("POD MONTH=" + PODs_List[i].POD_Month.ToString());
                Data_Buffer.Add("POD DAY=" + PODs_List[i].POD_Day.ToString());
                Data_Buffer.Add("POD HOUR=" + PODs_List[i].POD_Hour.ToString());
                Data_Buffer.Add("POD MINUTE=" + PODs_List[i].POD_Minute.ToString());

                // WriteLine adds its own line break after this "\n", so an empty line separates
                // each POD section from the next.
                Data_Buffer.Add("\n");       
            }

            // There is exactly one global section, and it is written after all the POD sections,
            // even when the POD list is empty.
            Data_Buffer.Add("[GLOBAL SETTINGS]");
            Data_Buffer.Add("MAX MESSAGE SIZE=" + Global_Params.Max_Message_Size.ToString());
            Data_Buffer.Add("ALERT VOLUME=" + Global_Params.Alert_Volume.ToString());
            Data_Buffer.Add("SEND DATA BINARY=" + Global_Params.Send_Data_Binary.ToString());
            Data_Buffer.Add("SYSTEM ACTIVE=" + Global_Params.System_Active.ToString());

            Data_Buffer.Add("SEND EVENT WHEN CAR START TO MOVING=" + Global_Params.Send_Event_When_Car_Start_Moving.ToString());

            Data_Buffer.Add("SEND EVENT WHEN CAR ENTER POD AREA=" + Global_Params.Send_Event_When_Car_Enter_Into_POD_Area.ToString());
            Data_Buffer.Add("ENTER POD AREA DEBOUNCE TIME=" + Global_Params.Enter_Into_POD_Area_Debounce_Time.ToString());

            Data_Buffer.Add("SEND EVENT WHEN CAR EXIT POD AREA=" + Global_Params.Send_Event_When_Car_Exit_From_POD_Area.ToString());
            Data_Buffer.Add("EXIT POD AREA DEBOUNCE TIME=" + Global_Params.Exit_From_POD_Area_Debounce_Time.ToString());

            Data_Buffer.Add("SEND EVENT WHEN CAR STAYS POD AREA=" + Global_Params.Send_Event_When_Car_Stays_In_POD_Area.ToString());
            Data_Buffer.Add("STAYS POD AREA DEBOUNCE TIME=" + Global_Params.Stays_In_POD_Area_Debounce_Time.ToString());

            Data_Buffer.Add("SEND EVENT WHEN CAR EXCEEDED SPEED=" + Global_Params.Send_Event_When_Car_Exceeded_Speed.ToString());
            Data_Buffer.Add("SPEED EXCEEDING PERCENT=" + Global_Params.Speed_Exceeding_Percent.ToString());

            Data_Buffer.Add("SEND POD TYPE INSIDE EVENT=" + Global_Params.Send_POD_Type_Inside_POD_Event.ToString());

            Data_Buffer.Add("POD RANGE ANGLE=" + Global_Params.POD_Range_Angle.ToString());

            Data_Buffer.Add("KEYBOARD IS OPPOSITE=" + Global_Params.Keyboard_In_Opposite_State.ToString());

            Data_Buffer.Add("LED INTESITY LEVEL=" + Global_Params.Led_Intesity_Level.ToString());

            Data_Buffer.Add("DN WHEN TURN ON THE SYSTEM=" + Global_Params.DN_When_Turn_On_The_System.ToString());
            Data_Buffer.Add("DN WHEN TURN ON IGNITION=" + Global_Params.DN_When_Turn_On_Ignition.ToString());
            Data_Buffer.Add("DN WHEN TURN OFF THE SYSTEM=" + Global_Params.DN_When_Turn_Off_The_System.ToString());
            Data_Buffer.Add("DN WHEN VOLUME CHANGED=" + Global_Params.DN_When_Volume_Changed.ToString());
            Data_Buffer.Add("DN WHEN REPORT NEW POD=" + Global_Params.DN_When_Report_New_Pod.ToString());
            Data_Buffer.Add("DN WHEN BECOME CLOSE TO POD NORMAL SPEED=" + Global_Params.DN_When_Become_Close_To_POD_Normal_Speed.ToString());
            Data_Buffer.Add("DN WHEN BECOME CLOSE TO POD DANGEROUS SPEED=" + Global_Params.DN_When_Become_Close_To_POD_Dangerous_Speed.ToString());

            Data_Buffer.Add("LUSN=" + Global_Params.LUSN.ToString());

            // Nothing is written until every line has been built, but the file was already
            // truncated when the writer was opened. An exception while building leaves the file
            // empty.
            for (int i = 0; i < Data_Buffer.Count; i++)
            {
                Text_File_Writter.WriteLine(Data_Buffer[i]);
            }

            // Closing releases the file handle, so the profile functions in the loader can then
            // open the same path.
            Text_File_Writter.Close();
            }

        // Function that load the application settings ARGS: OUTPUT: 1. GUI_Settings_Object Result 2.bool Result 3. File with the data
        public bool Load_Application_Settings(ref GUI_Settings_Object Result, string File_Name)
        {
            // Sections are processed in the order they appear in the file. That order becomes the
            // order of PODs in Result.
            List<string> Sections_List = Get_Sections_Names(File_Name);
            // Counts sections that threw, not individual bad keys. A section stops at its first
            // failing conversion.
            int Errors_Parsing = 0;

            // The section tests below use Contains, so any name holding "POD#" is read as a POD,
            // and names matching neither test are skipped without counting as errors.
            for (int i = 0; i < Sections_List.Count; i++)
            {
                try
                {
                    //Get the sections
                    if (Sections_List[i].Contains("POD#") == true)
                    {
                        // A fresh struct per section. It is added to the result lists only after
                        // every field has converted, so one bad value drops the whole POD from all
                        // three lists.
                        POD_Struct POD_Object = new POD_Struct();

                        // A missing key, or one with an empty value, yields the default "0". Text
                        // such as "-5" or "abc" makes Convert throw, which is caught below.
                        POD_Object.POD_Id = Convert.ToUInt32(Get_Parameter_As_String(Sections_List[i], "POD ID", "0", File_Name));
                        POD_Object.POD_Name = Get_Parameter_As_String(Sections_List[i], "POD DESCRIPTION", "", File_Name);
                        POD_Object.POD_Longitude = Convert.ToInt32(Get_Parameter_As_String(Sections_List[i], "POD LONGITUDE", "0", File_Name));
                        POD_Object.POD_Latitude = Convert.ToInt32(Get_Parameter_As_String(Sections_List[i], "POD LATITUDE", "0", File_Name));
                        POD_Object.POD_Heading = Convert.ToUInt16(Get_Parameter_As_String(Sections_List[i], "POD HEADING", "0", File_Name));
                        POD_Object.POD_Type = Convert.ToByte(Get_Parameter_As_String(Sections_List[i], "POD TYPE", "0", File_Name));
                        POD_Object.POD_Speed = Convert.ToByte(Get_Parameter_As_String(Sections_List[i], "POD SPEED", "0", File_Name));
                        POD_Object.POD_Area = Convert.ToByte(Get_Parameter_As_String(Sections_List[i], "POD AREA", "0", File_Name));
                        POD_Object.POD_Far_Alert_Radios = Convert.ToByte(Get_Parameter_As_String(Sections_List[i], "POD ALERT RADIOS 1", "0", File_Name));
                        POD_Object.POD_Near_Alert_Radios = Convert.ToByte(Get_Parameter_As_String(Sections_List[i], "POD ALERT RADIOS 2", "0", File_Name));
                        // Missing date and time keys all fall back to "12". For example, a section
                        // with no POD YEAR or POD MINUTE key loads both as 12.
                        POD_Object.POD_Year = Convert.ToByte(Get_Parameter_As_String(Sections_List[i], "POD YEAR", "12", File_Name));
                        POD_Object.POD_Month = Convert.ToByte(Get_Parameter_As_String(Sections_List[i], "POD MONTH", "12", File_Name));
                        POD_Object.POD_Day = Convert.ToByte(Get_Parameter_As_String(Sections_List[i], "POD DAY", "12", File_Name));
                        POD_Object.POD_Hour = Convert.ToByte(Get_Parameter_As_String(Sections_List[i], "POD HOUR", "12", File_Name));
                        POD_Object.POD_Minute = Convert.ToByte(Get_Parameter_As_String(Sections_List[i], "POD MINUTE", "12", File_Name));

                        // The three lists are appended together, one entry per parsed POD. The
                        // lists are never cleared here, so Result must come in with lists already
                        // created, and anything already in them is kept.
                        Result.PODs_List.Add(POD_Object);
                        // Icon and grid row are derived from the fully parsed POD, so they reflect
                        // the defaults applied above.
                        Result.Map_Icons_List.Add(Global_Functions.Get_Icon_Details_From_POD(POD_Object));
                        Result.Rows_List.Add(Global_Functions.Get_Grid_Row_From_POD(POD_Object));
                    }
                    else if (Sections_List[i].Contains("GLOBAL SETTINGS") == true)
                    {
                        //Get the Global Parameters
                        Result.Global_Parameters.Max_Message_Size = Convert.ToUInt16(Get_Parameter_As_String(Sections_List[i], "MAX MESSAGE SIZE", "1000", File_Name));
                        // Convert.ToByte accepts 0..255. A stored value such as 300 throws
                        // OverflowException, and the rest of this section is not read.
                        Result.Global_Parameters.Alert_Volume = Convert.ToByte(Get_Parameter_As_String(Sections_List[i], "ALERT VOLUME", "4", File_Name));
                        Result.Global_Parameters.Send_Data_Binary = Convert.ToByte(Get_Parameter_As_String(Sections_List[i], "SEND DATA BINARY", "0", File_Name));
                        Result.Global_Parameters.System_Active = Convert.ToByte(Get_Parameter_As_String(Sections_List[i], "SYSTEM ACTIVE", "1", File_Name));

                        Result.Global_Parameters.Send_Event_When_Car_Start_Moving = Convert.ToByte(Get_Parameter_As_String(Sections_List[i], "SEND EVENT WHEN CAR START TO MOVING", "1", File_Name));

                        Result.Global_Parameters.Send_Event_When_Car_Enter_Into_POD_Area = Convert.ToByte(Get_Parameter_As_String(Sections_List[i], "SEND EVENT WHEN CAR ENTER POD AREA", "1", File_Name));
                        // Debounce times convert to UInt16, so values up to 65535 are accepted,
                        // while byte fields stop at 255.
                        Result.Global_Parameters.Enter_Into_POD_Area_Debounce_Time = Convert.ToUInt16(Get_Parameter_As_String(Sections_List[i], "ENTER POD AREA DEBOUNCE TIME", "3", File_Name));

                        Result.Global_Parameters.Send_Event_When_Car_Exit_From_POD_Area = Convert.ToByte(Get_Parameter_As_String(Sections_List[i], "SEND EVENT WHEN CAR EXIT POD AREA", "1", File_Name));
                        Result.Global_Parameters.Exit_From_POD_Area_Debounce_Time = Convert.ToUInt16(Get_Parameter_As_String(Sections_List[i], "EXIT POD AREA DEBOUNCE TIME", "3", File_Name));

                        Result.Global_Parameters.Send_Event_When_Car_Stays_In_POD_Area = Convert.ToByte(Get_Parameter_As_String(Sections_List[i], "SEND EVENT WHEN CAR STAYS POD AREA", "1", File_Name));
                        // The stays-in-area default of "300" only fits because this field is read
                        // as UInt16 rather than byte.
                        Result.Global_Parameters.Stays_In_POD_Area_Debounce_Time = Convert.ToUInt16(Get_Parameter_As_String(Sections_List[i], "STAYS POD AREA DEBOUNCE TIME", "300", File_Name));

                        Result.Global_Parameters.Send_Event_When_Car_Exceeded_Speed = Convert.ToByte(Get_Parameter_As_String(Sections_List[i], "SEND EVENT WHEN CAR EXCEEDED SPEED", "1", File_Name));
                        Result.Global_Parameters.Speed_Exceeding_Percent = Convert.ToByte(Get_Parameter_As_String(Sections_List[i], "SPEED EXCEEDING PERCENT", "20", File_Name));

                        Result.Global_Parameters.Send_POD_Type_Inside_POD_Event = Convert.ToByte(Get_Parameter_As_String(Sections_List[i], "SEND POD TYPE INSIDE EVENT", "0", File_Name));

                        Result.Global_Parameters.POD_Range_Angle = Convert.ToByte(Get_Parameter_As_String(Sections_List[i], "POD RANGE ANGLE", "45", File_Name));

                        Result.Global_Parameters.Keyboard_In_Opposite_State = Convert.ToByte(Get_Parameter_As_String(Sections_List[i], "KEYBOARD IS OPPOSITE", "0", File_Name));

                        Result.Global_Parameters.Led_Intesity_Level = Convert.ToByte(Get_Parameter_As_String(Sections_List[i], "LED INTESITY LEVEL", "6", File_Name));

                        Result.Global_Parameters.DN_When_Turn_On_The_System = Convert.ToByte(Get_Parameter_As_String(Sections_List[i], "DN WHEN TURN ON THE SYSTEM", "1", File_Name));
                        Result.Global_Parameters.DN_When_Turn_On_Ignition = Convert.ToByte(Get_Parameter_As_String(Sections_List[i], "DN WHEN TURN ON IGNITION", "1", File_Name));
                        Result.Global_Parameters.DN_When_Turn_Off_The_System = Convert.ToByte(Get_Parameter_As_String(Sections_List[i], "DN WHEN TURN OFF THE SYSTEM", "1", File_Name));
                        Result.Global_Parameters.DN_When_Volume_Changed = Convert.ToByte(Get_Parameter_As_String(Sections_List[i], "DN WHEN VOLUME CHANGED", "1", File_Name));
                        Result.Global_Parameters.DN_When_Report_New_Pod = Convert.ToByte(Get_Parameter_As_String(Sections_List[i], "DN WHEN REPORT NEW POD", "1", File_Name));
                        Result.Global_Parameters.DN_When_Become_Close_To_POD_Normal_Speed = Convert.ToByte(Get_Parameter_As_String(Sections_List[i], "DN WHEN BECOME CLOSE TO POD NORMAL SPEED", "1", File_Name));
                        Result.Global_Parameters.DN_When_Become_Close_To_POD_Dangerous_Speed = Convert.ToByte(Get_Parameter_As_String(Sections_List[i], "DN WHEN BECOME CLOSE TO POD DANGEROUS SPEED", "1", File_Name));

                        // Any global fields assigned before a failing key keep their new values,
                        // because Global_Parameters is written field by field rather than replaced
                        // as a whole.
                        Result.Global_Parameters.LUSN = Convert.ToUInt16(Get_Parameter_As_String(Sections_List[i], "LUSN", "1", File_Name));
                    }
                }
                catch(Exception)
                {
                    // The loop continues with the next section, so one malformed POD still lets
                    // the remaining PODs and the global settings load.
                    Errors_Parsing++;
                }
            }

            // True only when no section threw. A file with no sections, or one that does not
            // exist, gives an empty section list and therefore also returns true.
            if(Errors_Parsing == 0){ return true; }
            else { return false; }
        }
        #endregion PUBLIC FUNCTIONS ----------------------------------------

        /// <summary>
        /// Returns the raw text of a key, or Default when the key is absent or its value is empty.
        /// </summary>
        private string Get_Parameter_As_String(string Section, string Key, string Default, string Path)
        {
            // The size includes the terminating null, so at most 999 characters of a value are
            // returned. Longer values are cut.
            int Buffer_Size = 1000;

            StringBuilder Temp = new StringBuilder(Buffer_Size);
            string Result = Default;

            // A return of 0 means nothing was copied. That covers a missing key with an empty
            // default, and a key written with no value, as in "POD DESCRIPTION=". In both cases
            // Default is used.
            if (GetPrivateProfileString(Section, Key, Default, Temp, Buffer_Size, Path) != 0)
            {
                Result = Temp.ToString();
            }
            return Result;
        }   
       
        private List<string> Get_Sections_Names(string Path)
        {
            int MAX_BUFFER = 10000;
            // Names that do not fit in 10000 bytes are not returned, so with very many POD
            // sections the later ones, including GLOBAL SETTINGS written last, would not be
            // listed.
            byte[] RetVal = new byte[MAX_BUFFER];

            List<string> Result_List = new List<string>();

            int n = GetPrivateProfileSectionNames(RetVal, MAX_BUFFER,Path);     
            // Decoded with the ANSI code page, the same one the save used to write the file.
            string names = Encoding.Default.GetString(RetVal, 0, n);

            // The buffer holds names each ended by a null. For example, "POD#1\0POD#2\0GLOBAL
            // SETTINGS\0" splits into four items, the last one empty.
            string[] ListReturn = names.Split('\0');

            // Stopping one short of the end drops that trailing empty item. When n is 0, Split
            // gives a single empty item and the list stays empty.
            for (int i = 0; i < ListReturn.Length - 1; i++)
            {
                Result_List.Add(ListReturn[i]);
            }

            return Result_List; 
        }

        /// <summary>
        /// Original must not be null, because Contains is called on it directly. A Windows line
        /// break turns into two spaces, so "A\r\nB" becomes "A  B".
        /// </summary>
        private string Get_Data_Without_Special_Chars(string Original)
        {
            if (Original.Contains("\n"))
            {
                Original = Original.Replace("\n", " ");
            }

            if (Original.Contains("\r"))
            {
                Original = Original.Replace("\r", " ");
            }
            return Original;
        }
    }
}
