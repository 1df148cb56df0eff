/*
 * Defines the shared data types (communication and message enums, GPS, POD, command and settings
 * objects) and DataBase_Manage, which keeps PODs and global parameters in SQLite files.
 * Save_Settings drops and recreates the GLOBAL_PARAMETERS and PODS tables, with one column per
 * public field, and inserts the rows in a single transaction. Load_Settings reads those tables
 * back into a GUI_Settings_Object and builds a map icon and a grid row for each POD through
 * Global_Functions. POD names live in a separate names database keyed by POD id. Columns are named
 * after fields, so renaming or adding a field changes the file layout.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Windows.Forms;


namespace IFlash_Monitor
{
    #region Communication data types

    //Communication type options: the SEARCH_ values are probed, the plain ones are found units
    public enum Search_Communication_Type_Options
    {
        /// <summary>
        /// The SEARCH_ group and the plain group list the same seven kinds in the same order, so
        /// with implicit numbering each plain value equals its SEARCH_ counterpart plus 7.
        /// </summary>
        SEARCH_I_FLASH_ZALTAZO,
        SEARCH_I_FLASH_GENERIC,
        SEARCH_I_POLY_40K_ZALTAZO,
        SEARCH_I_POLY_40K_GENERIC,
        SEARCH_M_FLASH_ZALTAZO,
        SEARCH_M_FLASH_GENERIC,
        SEARCH_SUPER_SMART_ZALTAZO,
        I_FLASH_ZALTAZO,
        I_FLASH_GENERIC,
        I_POLY_40K_ZALTAZO,
        I_POLY_40K_GENERIC,
        M_FLASH_ZALTAZO,
        M_FLASH_GENERIC,
        SUPER_SMART_ZALTAZO
    };

    //Result of one incoming message within a transaction
    public enum Comm_Transaction_Message_Result
    {
        /// <summary>
        /// Being the zero value, this is also what a new Process_Message_Result starts with before
        /// a message is judged.
        /// </summary>
        UNKNOWN_TRANSACTION_RESULT,
        KEEP_WAITING_FOR_VALID_RESPONE,
        TRANSACTION_SUCCSSESFULY_FINISHED,
        TRANSACTION_FAILED_STOP_DO_RETRIES
    };

    //Message types the unit sends
    public enum Flash_Messages_Types : ushort
    {
        /// <summary>
        /// Values are explicit and stored as ushort, so an uninitialized field of this enum reads
        /// as INVALID_MESSAGE_TYPE.
        /// </summary>
        INVALID_MESSAGE_TYPE = 0,
        SPECIAL_ACK_MESSGAE = 154,
        ACK_MESSAGE_TYPE = 255,
        READ_GLOBAL_PARAMETERS_RESPONE = 503,
        READ_ALL_PODS_FROM_DEVICE_RESPONE = 504,
        READ_SPECIFIC_POD_FROM_DEVICE_RESPONE = 506,
        READ_LUSN_RESPONE = 507,
        READ_VERSION_FROM_DEVICE_RESPONE = 508,
        EVENT_CAR_ENTER_POD_AREA_MESSAGE_TYPE = 520,
        EVENT_CAR_EXIT_POD_AREA_MESSAGE_TYPE = 521,
        EVENT_CAR_STAY_IN_POD_AREA_MESSAGE_TYPE = 522,
        EVENT_CAR_SPEED_EXCEEDED_MESSAGE_TYPES = 523,
        EVENT_REPORT_NEW_POD_MESSAGE_TYPES = 524,
        EVENT_SPEED_LIMIT_STATISTICS_EVENT_WHILE_CHANGE_POD = 525,
        EVENT_SPEED_LIMIT_STATISTICS_EVENT_IN_EXCEPTION_END = 526
    };

    //Where PODs are deleted
    public enum Delete_POD_Option
    {
        LOCAL_ONLY,
        FROM_DEVICE,
        LOCAL_AND_DEVICE
    };



    //GPS data struct
    class GPS_DATA_STRUCT
    {
        public UInt16 GPS_Data_Valid_Timeout_Timer = 0;
        public byte GPS_Speed = 0;
        public UInt16 GPS_Year = 0;
        public byte GPS_Month = 0;
        public byte GPS_Day = 0;
        public byte GPS_Hour = 0;
        public byte GPS_Minute = 0;
        public byte GPS_Seconds = 0;
        public UInt16 GPS_Heading = 0;
        public Int32 GPS_Latitude = 0;
        public Int32 GPS_Longitude = 0;
    };
        
    #endregion Communication data types					

    //PODs data struct
    public class POD_Struct
    {
        public UInt32           POD_Id;
        public Int32            POD_Longitude;
        public Int32            POD_Latitude;
        public UInt16           POD_Heading;
        public byte             POD_Type;
        public byte             POD_Speed;
        public byte             POD_Area;
        public byte             POD_Far_Alert_Radios;
        public byte             POD_Near_Alert_Radios;
        public byte             POD_Year;
        public byte             POD_Month;
        public byte             POD_Day;
        public byte             POD_Hour;
        public byte             POD_Minute;
        /// <summary>
        /// Stored as a TEXT column by Create_Table and left null by the constructor until a name is
        /// assigned or filled in from the names database.
        /// </summary>
        public string           POD_Name;
        /// <summary>
        /// Typed object, so Create_Table gives it a DATETIME column and Read_Object assigns the
        /// database value as returned, with no conversion.
        /// </summary>
        public object           Last_Update_Time;
        public byte             Is_Update;

        /// <summary>
        /// The parameterless constructor satisfies Read_Object's new() constraint; when loading,
        /// every public field is then overwritten from its column, so these defaults matter only
        /// for PODs created in code.
        /// </summary>
        public POD_Struct()
        {
            POD_Id               = 0;
            POD_Longitude        = 0;
            POD_Latitude         = 0;
            POD_Heading          = 9999;
            POD_Type             = 0;
            POD_Speed            = 0;
            POD_Area             = 0;
            POD_Far_Alert_Radios = 0;
            POD_Near_Alert_Radios = 0;
            POD_Year             = 99;
            POD_Month            = 99;
            POD_Day              = 99;
            POD_Hour             = 99;
            POD_Minute           = 99;
            Last_Update_Time     = null;
            Is_Update            = 0;
        }
    };

    //Command to send to device object
    public class Command_To_Send_To_Device_Object
    {
        public string Data;
        public int Total_Retries_To_Send_Command;
        public int Send_Retries_Time_Interval;

        public Command_To_Send_To_Device_Object(string _Data, int _Total_Retries_To_Send_Command, int _Send_Retries_Time_Interval)
        {
            Data = _Data;
            Total_Retries_To_Send_Command = _Total_Retries_To_Send_Command;
            Send_Retries_Time_Interval = _Send_Retries_Time_Interval;
        }
    }

    //GUI settings object
    public class GUI_Settings_Object
    {
        /// <summary>
        /// Load_Settings appends to Rows_List, Map_Icons_List and PODs_List together, so index i of
        /// each list comes from the same POD.
        /// </summary>
        public List<DataGridViewRow> Rows_List;
        public List<List<object>> Map_Icons_List;
        public Global_Params_Struct Global_Parameters;
        public List<POD_Struct> PODs_List;

        /// <summary>
        /// The lists start empty and Load_Settings only appends, so reusing one object for two
        /// loads accumulates both files' PODs.
        /// </summary>
        public GUI_Settings_Object()
        {
            Rows_List = new List<DataGridViewRow>();
            Map_Icons_List = new List<List<object>>();
            Global_Parameters = new Global_Params_Struct();
            PODs_List = new List<POD_Struct>();
        }
    }

    class Communication_Details_Object {

        public byte Device_ID;
        public bool Is_Zaltazo;

        public Communication_Details_Object(byte _Device_ID, bool _Is_Zaltazo)
        {
            Device_ID = _Device_ID;
            Is_Zaltazo = _Is_Zaltazo;
        }
    }

    class Registry_Settings_Object{

        public Search_Communication_Type_Options Communication_Type;
        public string Comm_Number;

        public Registry_Settings_Object()
        {
            // New registry settings default to searching for the Zaltazo device type, with an
            // empty port number until one is stored.
            Communication_Type = Search_Communication_Type_Options.SEARCH_I_FLASH_ZALTAZO;
            Comm_Number = "";
        }
    }
     
	class Process_Message_Result{

        public Comm_Transaction_Message_Result Message_Result;
        public string Text_Result;

        public Process_Message_Result()
        {
            Message_Result = Comm_Transaction_Message_Result.UNKNOWN_TRANSACTION_RESULT;
            Text_Result = "";
        }
    }

    //Global parameters struct
    public class Global_Params_Struct
    {
        /// <summary>
        /// Every field here becomes an INTEGER column; a UInt16 such as
        /// Stays_In_POD_Area_Debounce_Time = 300 is stored as 300 and converted back to UInt16 on
        /// load, while a value too big for the field's type makes Convert.ChangeType throw and the
        /// load fail.
        /// </summary>
        public UInt16           Max_Message_Size;
        public byte             Alert_Volume;
        public byte             Send_Data_Binary;
        public byte             System_Active;
        public byte             Send_Event_When_Car_Start_Moving;
        public byte             Send_Event_When_Car_Enter_Into_POD_Area;
        public UInt16           Enter_Into_POD_Area_Debounce_Time;
        public byte             Send_Event_When_Car_Exit_From_POD_Area;
        public UInt16           Exit_From_POD_Area_Debounce_Time;
        public byte             Send_Event_When_Car_Stays_In_POD_Area;
        public UInt16           Stays_In_POD_Area_Debounce_Time;
        public byte             Send_Event_When_Car_Exceeded_Speed;
        public byte             Speed_Exceeding_Percent;
        public byte             Send_POD_Type_Inside_POD_Event;
        public byte             POD_Range_Angle;
        public byte             Keyboard_In_Opposite_State;
        public byte             Led_Intesity_Level;
        public byte             DN_When_Turn_On_The_System;
        public byte             DN_When_Turn_On_Ignition;
        public byte             DN_When_Turn_Off_The_System;
        public byte             DN_When_Volume_Changed;
        public byte             DN_When_Report_New_Pod;
        public byte             DN_When_Become_Close_To_POD_Normal_Speed;
        public byte             DN_When_Become_Close_To_POD_Dangerous_Speed;
        public UInt16           LUSN;

        /// <summary>
        /// These defaults stay in effect after Load_Settings when the file's GLOBAL_PARAMETERS
        /// table has no row.
        /// </summary>
        public Global_Params_Struct()
        {
            Max_Message_Size                            = 1000;
            Alert_Volume                                = 4;
            Send_Data_Binary                            = 0;
            System_Active                               = 1;
            Send_Event_When_Car_Start_Moving            = 1;
            Send_Event_When_Car_Enter_Into_POD_Area     = 1;
            Enter_Into_POD_Area_Debounce_Time           = 2;
            Send_Event_When_Car_Exit_From_POD_Area      = 1;
            Exit_From_POD_Area_Debounce_Time            = 2;
            Send_Event_When_Car_Stays_In_POD_Area       = 1;
            Stays_In_POD_Area_Debounce_Time             = 300;
            Send_Event_When_Car_Exceeded_Speed          = 1;
            Speed_Exceeding_Percent                     = 20;
            Send_POD_Type_Inside_POD_Event              = 0;
            POD_Range_Angle                             = 45;
            Keyboard_In_Opposite_State                  = 0;
            Led_Intesity_Level                          = 6;
            DN_When_Turn_On_The_System                  = 1;
            DN_When_Turn_On_Ignition                    = 1;
            DN_When_Turn_Off_The_System                 = 1;
            DN_When_Volume_Changed                      = 1;
            DN_When_Report_New_Pod                      = 1;
            DN_When_Become_Close_To_POD_Normal_Speed    = 1;
            DN_When_Become_Close_To_POD_Dangerous_Speed = 1;
            LUSN                                        = 1;
        }
    }

    public class CSV_COLUMNS_DETAILS_OBJECT{
        public int Col_ID;
        public int Col_Latitude;
        public int Col_Longitude;
        public int Col_Type;
        public int Col_Speed;
        public int Col_Direction;
        public int Col_Radius;
        public int Col_Far_Radius;
        public int Col_Near_Radius;
        public int Col_Description;
        public int minColumns;


        /// <summary>
        /// Every index starts at -1, a value no zero-based column position can take.
        /// </summary>
        public CSV_COLUMNS_DETAILS_OBJECT()
        {
            Col_ID = -1;
            Col_Latitude = -1;
            Col_Longitude = -1;
            Col_Type = -1;
            Col_Speed = -1;
            Col_Direction = -1;
            Col_Radius = -1;
            Col_Far_Radius = -1;
            Col_Near_Radius = -1;
            Col_Description = -1;
            minColumns = -1;
        }
    }

    //Settings database (.DB files) and the local POD names database
    public static class DataBase_Manage
    {
        /// <summary>
        /// The unit stores no names, so they are kept by POD id in this file beside the program.
        /// </summary>
        public static string PODs_Names_DataBase_File = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PODs_Names.db");

        /// <summary>
        /// Reads the PODS and GLOBAL_PARAMETERS tables that Save_Settings writes, one column per
        /// field. Any error returns false.
        /// </summary>
        public static bool Load_Settings(ref GUI_Settings_Object Result, string File_Name)
        {
            // Any exception, including a missing table or a column that no longer matches a field,
            // ends in the empty catch and a false result.
            try
            {
                using (SQLiteConnection Connection = Open_DataBase(File_Name))
                {
                    using (SQLiteDataReader Reader = new SQLiteCommand("SELECT * FROM GLOBAL_PARAMETERS", Connection).ExecuteReader())
                    {
                        // Only the first row is used; with no row, Result keeps the
                        // Global_Parameters it already had.
                        if (Reader.Read())
                            Result.Global_Parameters = Read_Object<Global_Params_Struct>(Reader);
                    }

                    // If a later row fails, the PODs read before it stay appended to Result even
                    // though the method returns false.
                    using (SQLiteDataReader Reader = new SQLiteCommand("SELECT * FROM PODS", Connection).ExecuteReader())
                    {
                        while (Reader.Read())
                        {
                            POD_Struct POD = Read_Object<POD_Struct>(Reader);
                            Result.PODs_List.Add(POD);
                            // The icon and the grid row are derived from the same POD just added,
                            // which keeps the three lists aligned.
                            Result.Map_Icons_List.Add(Global_Functions.Get_Icon_Details_From_POD(POD));
                            Result.Rows_List.Add(Global_Functions.Get_Grid_Row_From_POD(POD));
                        }
                    }
                }
                return true;
            }
            catch { }

            return false;
        }

        /// <summary>
        /// Replaces whatever the file held with these PODs and global parameters.
        /// </summary>
        public static bool Save_Settings(List<POD_Struct> PODs_List, Global_Params_Struct Global_Parameters, string File_Name)
        {
            try
            {
                using (SQLiteConnection Connection = Open_DataBase(File_Name))
                {
                    // Dropping, recreating and filling both tables happen in one transaction, so
                    // if any step throws, the using block disposes the transaction uncommitted and
                    // the file keeps its previous tables.
                    using (SQLiteTransaction Transaction = Connection.BeginTransaction())
                    {
                        // Create_Table drops the table first, so a save replaces the old contents
                        // rather than adding to them.
                        Create_Table(Connection, "GLOBAL_PARAMETERS", typeof(Global_Params_Struct));
                        Create_Table(Connection, "PODS", typeof(POD_Struct));

                        // A null Global_Parameters leaves GLOBAL_PARAMETERS empty, and a later
                        // Load_Settings then keeps the defaults.
                        if (Global_Parameters != null)
                            Insert_Object(Connection, "GLOBAL_PARAMETERS", Global_Parameters);

                        // A null list leaves the PODS table created but empty.
                        if (PODs_List != null)
                            foreach (POD_Struct POD in PODs_List)
                                Insert_Object(Connection, "PODS", POD);

                        Transaction.Commit();
                    }
                }
                return true;
            }
            catch { }

            return false;
        }

        /// <summary>
        /// Writes one POD's name to the names database; errors are swallowed and nothing reports
        /// them to the caller.
        /// </summary>
        public static void Update_Specific_POD_Name(POD_Struct POD)
        {
            try
            {
                using (SQLiteConnection Connection = Open_Names_DataBase())
                {
                    // POD_Id is the primary key, so INSERT OR REPLACE keeps one row per id and a
                    // new name overwrites the old one.
                    SQLiteCommand Command = new SQLiteCommand("INSERT OR REPLACE INTO POD_NAMES (POD_Id, POD_Name) VALUES (@Id, @Name)", Connection);
                    Command.Parameters.AddWithValue("@Id", POD.POD_Id);
                    Command.Parameters.AddWithValue("@Name", POD.POD_Name);
                    Command.ExecuteNonQuery();
                }
            }
            catch { }
        }

        /// <summary>
        /// PODs whose id has no stored name keep the name they have.
        /// </summary>
        public static void Update_All_PODs_Names(ref List<POD_Struct> PODs_List)
        {
            try
            {
                using (SQLiteConnection Connection = Open_Names_DataBase())
                {
                    // One command is reused for every POD; each ExecuteScalar returns the first
                    // column of the matching row, or null when the id has no row.
                    SQLiteCommand Command = new SQLiteCommand("SELECT POD_Name FROM POD_NAMES WHERE POD_Id = @Id", Connection);
                    foreach (POD_Struct POD in PODs_List)
                    {
                        // Clearing before AddWithValue rebinds @Id for this POD instead of adding
                        // another parameter on each pass.
                        Command.Parameters.Clear();
                        Command.Parameters.AddWithValue("@Id", POD.POD_Id);
                        object Name = Command.ExecuteScalar();
                        // Both a missing row (null) and a stored NULL leave the POD's current name
                        // unchanged.
                        if (Name != null && Name != DBNull.Value)
                            POD.POD_Name = Convert.ToString(Name);
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Returns an open connection; the callers dispose it through their using blocks.
        /// </summary>
        private static SQLiteConnection Open_DataBase(string File_Name)
        {
            SQLiteConnection Connection = new SQLiteConnection("Data Source=" + File_Name);
            Connection.Open();
            return Connection;
        }

        private static SQLiteConnection Open_Names_DataBase()
        {
            SQLiteConnection Connection = Open_DataBase(PODs_Names_DataBase_File);
            // Creating the table on every open lets the first call work against a new, empty names
            // file.
            new SQLiteCommand("CREATE TABLE IF NOT EXISTS POD_NAMES (POD_Id INTEGER PRIMARY KEY, POD_Name TEXT)", Connection).ExecuteNonQuery();
            return Connection;
        }

        /// <summary>
        /// Builds the column list from the type's public fields: string fields become TEXT, object
        /// fields DATETIME, and all others INTEGER. For POD_Struct that gives 17 columns, for
        /// example POD_Id INTEGER, POD_Name TEXT and Last_Update_Time DATETIME.
        /// </summary>
        private static void Create_Table(SQLiteConnection Connection, string Table_Name, Type Row_Type)
        {
            List<string> Columns = new List<string>();
            foreach (System.Reflection.FieldInfo Field in Row_Type.GetFields())
                Columns.Add(Field.Name + (Field.FieldType == typeof(string) ? " TEXT" : Field.FieldType == typeof(object) ? " DATETIME" : " INTEGER"));

            new SQLiteCommand("DROP TABLE IF EXISTS " + Table_Name, Connection).ExecuteNonQuery();
            new SQLiteCommand("CREATE TABLE " + Table_Name + " (" + string.Join(", ", Columns) + ")", Connection).ExecuteNonQuery();
        }

        /// <summary>
        /// Binds one parameter per public field of the row's runtime type, so the columns match
        /// Create_Table only when the object is exactly the type the table was created from.
        /// </summary>
        private static void Insert_Object(SQLiteConnection Connection, string Table_Name, object Row)
        {
            List<string> Columns = new List<string>();
            SQLiteCommand Command = new SQLiteCommand(Connection);
            foreach (System.Reflection.FieldInfo Field in Row.GetType().GetFields())
            {
                Columns.Add(Field.Name);
                Command.Parameters.AddWithValue("@" + Field.Name, Field.GetValue(Row));
            }
            // For a POD this gives "INSERT INTO PODS (POD_Id, ..., Is_Update) VALUES (@POD_Id,
            // ..., @Is_Update)", with the parameter names matching those bound above.
            Command.CommandText = "INSERT INTO " + Table_Name + " (" + string.Join(", ", Columns) + ") VALUES (@" + string.Join(", @", Columns) + ")";
            Command.ExecuteNonQuery();
        }

        /// <summary>
        /// Fills a new T field by field from the current row, looking each column up by field name,
        /// so every field must have a column of that name or the indexer throws.
        /// </summary>
        private static T Read_Object<T>(SQLiteDataReader Reader) where T : new()
        {
            T Result = new T();
            foreach (System.Reflection.FieldInfo Field in typeof(T).GetFields())
            {
                object Value = Reader[Field.Name];
                // A NULL column becomes null, which is how an unset POD_Name or Last_Update_Time
                // comes back.
                if (Value == DBNull.Value)
                    Field.SetValue(Result, null);
                else
                    Field.SetValue(Result, Field.FieldType == typeof(object) ? Value : Convert.ChangeType(Value, Field.FieldType));
            }
            return Result;
        }
    }
}
