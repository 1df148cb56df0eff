/*
 * Loads and saves the application settings, choosing the storage by the file's extension: ".ini"
 * goes to APPLICATION_SETTINGS, ".IP4" uses the line format read and written here, and any other
 * extension goes to DataBase_Manage. The ".IP4" format has an optional "1;" line for the global
 * parameters and one "2;" line per POD. Loading reads these lines back and appends into the
 * caller's GUI_Settings_Object. Each public method reports success as a bool.
 */
namespace IFlash_Monitor
{
    using System.Collections.Generic;
    using System.IO;


    class Application_Settings_Manager
    {
        public static bool Load_Application_Settings(ref GUI_Settings_Object Result, string File_Name)
        {
            // A missing file returns false before any loader runs, and Result is left untouched.
            if (File.Exists(File_Name))
            {
                string ext = Path.GetExtension(File_Name);

                // The extension test ignores case, so "a.INI" and "a.ini" both go to the INI
                // loader.
                if (string.Compare(ext, ".ini", true) == 0)
                    return Load_Application_Settings_From_INI_File(ref Result, File_Name);
                else
                {
                    // Any other extension, including none, is handed to DataBase_Manage.
                    if (string.Compare(ext, ".IP4", true) == 0)
                        return Load_Application_Settings_From_Binary_File(ref Result, File_Name);
                    else
                        return DataBase_Manage.Load_Settings(ref Result, File_Name);
                }
            }
            return false;
        }

        public static bool Save_Application_Settings(List<POD_Struct> PODs_List, Global_Params_Struct Global_Parameters, bool Is_IPoly_Device, string File_Name)
        {
            try
            {
                string ext = Path.GetExtension(File_Name);
                // Saving has no INI branch, so a ".ini" name is also written by
                // DataBase_Manage.Save_Settings. Is_IPoly_Device is used only on the ".IP4" path.
                if (string.Compare(ext, ".IP4", true) == 0)
                    return Save_Application_Settings_To_Binary_File(PODs_List, Global_Parameters, Is_IPoly_Device, File_Name);
                else
                    return DataBase_Manage.Save_Settings(PODs_List, Global_Parameters, File_Name);
            }
            catch { }

            // Reached when either writer throws; the exception is dropped and the caller only sees
            // false.
            return false;
        }

        private static bool Load_Application_Settings_From_INI_File(ref GUI_Settings_Object Result, string File_Name)
        {
            APPLICATION_SETTINGS APPLICATION_SETTINGS_INI = new APPLICATION_SETTINGS();
            return APPLICATION_SETTINGS_INI.Load_Application_Settings (ref Result, File_Name);
        }

        /// <summary>
        /// Each line is split on ';' and only the first two fields are used. Lines with fewer than
        /// two fields, or a first field other than "1" or "2", are skipped without counting as
        /// errors. A later "1" line overwrites the global parameters set by an earlier one.
        /// </summary>
        private static bool Load_Application_Settings_From_Binary_File(ref GUI_Settings_Object Result, string File_Name)
        {
            StreamReader File_Handler = new StreamReader(File_Name);
            // Counts the lines whose parsing threw. Reading goes on after a failure, so the PODs
            // already appended stay in Result even when the method returns false.
            int All_Errors = 0;

            File_Handler.BaseStream.Position = 0;
            while (!File_Handler.EndOfStream)
            {
                try
                {
                    string[] Line_Splited = File_Handler.ReadLine().Trim().Split(';');
                    if (Line_Splited != null && Line_Splited.Length >= 2)
                    {
                        if (Line_Splited[0] == "1")
                        {
                            Result.Global_Parameters = Global_Functions.Get_Global_Parameters_Object_From_File_Data(Line_Splited[1]);
                        }
                        else
                        {
                            if (Line_Splited[0] == "2")
                            {
                                List<POD_Struct> Current_PODs_List = Global_Functions.Get_PODs_List_From_File_Data(Line_Splited[1]);
                                if (Current_PODs_List != null && Current_PODs_List.Count > 0)
                                {
                                    for (int i = 0; i < Current_PODs_List.Count; i++)
                                    {
                                        // Each POD adds one entry to all three lists, so index i
                                        // of PODs_List, Map_Icons_List and Rows_List refers to the
                                        // same POD. Entries are appended to what Result already
                                        // holds; nothing is cleared.
                                        Result.PODs_List.Add(Current_PODs_List[i]);
                                        Result.Map_Icons_List.Add(Global_Functions.Get_Icon_Details_From_POD(Current_PODs_List[i]));
                                        Result.Rows_List.Add(Global_Functions.Get_Grid_Row_From_POD(Current_PODs_List[i]));
                                    }
                                }
                            }
                        }
                    }

                }
                catch
                {
                    All_Errors++;
                }
            }

            File_Handler.Close();
            if (All_Errors == 0)
                return true;
            return false;
        }

        /// <summary>
        /// Writes the format that the binary loader reads. Each POD is written in its own try, so
        /// one failing POD makes the result false while the remaining PODs are still written.
        /// </summary>
        private static bool Save_Application_Settings_To_Binary_File(List<POD_Struct> PODs_List, Global_Params_Struct Global_Parameters, bool Is_IPoly_Device, string File_Name)
        {
            StreamWriter File_Handler = new StreamWriter(File_Name);

            bool All_OK = true;
            try
            {
                //Save Global Parameters
                if (Global_Parameters != null)
                    File_Handler.WriteLine("1;" +
                           Global_Functions.Get_Global_Parameters_As_Text_String(Global_Parameters));

                //Save PODs
                if (PODs_List != null && PODs_List.Count > 0)
                {
                    for (int i = 0; i < PODs_List.Count; i++)
                    {
                        try
                        {
                            File_Handler.WriteLine("2;" +
                                                    Global_Functions.Get_POD_As_Text_String(PODs_List[i], Is_IPoly_Device));
                        }
                        catch
                        {
                            All_OK = false;
                        }
                    }
                }
            }
            catch
            { All_OK = false; }
            // Closing the writer flushes the buffered lines to the file.
            File_Handler.Close();

            return All_OK;
        }
    }
}
