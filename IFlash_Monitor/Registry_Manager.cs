/*
 * Keeps the communication type and port name in the static Registry_Settings object and copies
 * them to two values under a current-user registry key. Loading reads both values and swaps a port
 * that is no longer present for one that is. If loading fails, defaults are written back. Saving
 * updates the in-memory object before the registry.
 */
namespace IFlash_Monitor
{
    using Microsoft.Win32;
    using System.IO.Ports;

    class Registry_Manager
    {
        //Global Application Registry Access    
        const string userRoot = "HKEY_CURRENT_USER";
        const string subkey = "SOFTWARE\\VELRADOR\\IFlash Monitor";
        const string Key_Name = userRoot + "\\" + subkey;


        const string Comm_Settings_Type_Key = "CommType";
        const string Comm_Number_Key = "CommNumber";

        /// <summary>
        /// The shared copy that the rest of the program reads. It is filled by
        /// Load_Application_Settings_From_Registry or by a save.
        /// </summary>
        public static Registry_Settings_Object Registry_Settings = new Registry_Settings_Object();
        
        public static void Load_Application_Settings_From_Registry()
        {
            try
            {
                // Registry.GetValue returns null when the key or value is missing. Unboxing null
                // to the enum throws, which sends a first run to the catch that writes the
                // defaults.
                Search_Communication_Type_Options Communication_Type = (Search_Communication_Type_Options)Registry.GetValue(Key_Name, Comm_Settings_Type_Key, null);
                string Comm_Number = (string)Registry.GetValue(Key_Name, Comm_Number_Key, "");

                Registry_Settings.Communication_Type = Communication_Type;
                // The port is checked against the present ports, but only the in-memory copy gets
                // the adjusted name; the registry keeps the stored one.
                Registry_Settings.Comm_Number = Get_Port_Number_To_Save_In_Settings(Comm_Number);
            }
            catch
            {   //Save Default Settings
                Save_Application_Settings_In_Registry(Search_Communication_Type_Options.SEARCH_I_FLASH_ZALTAZO, "");
            }
        }

        public static void Save_Application_Settings_In_Registry(Search_Communication_Type_Options Communication_Type, string Comm_Number)
        {
            try
            {
                // The in-memory values change first, so they hold even if the registry writes
                // below fail and the error is dropped.
                Registry_Settings.Communication_Type = Communication_Type;
                Registry_Settings.Comm_Number = Comm_Number;

                Registry.SetValue(Key_Name, Comm_Settings_Type_Key, (int)Communication_Type, RegistryValueKind.DWord);
                Registry.SetValue(Key_Name, Comm_Number_Key, Comm_Number, RegistryValueKind.String);
            }
            catch { }
        }

        /// <summary>
        /// Keeps the stored name if a present port matches it, ignoring case ("com3" stays "com3"
        /// when COM3 exists). Otherwise it falls back to the first port listed, or "" when there
        /// are none.
        /// </summary>
        private static string Get_Port_Number_To_Save_In_Settings(string Comm_Number_Read_From_Registry)
        {
            string[] COM_Ports = SerialPort.GetPortNames();
            for (int i = 0; i < COM_Ports.Length; i++)
            {
                if (string.Compare(COM_Ports[i], Comm_Number_Read_From_Registry, true) == 0)
                    return Comm_Number_Read_From_Registry;
            }

            if (COM_Ports.Length > 0)
                return COM_Ports[0];

            return "";
        }
    }
}
