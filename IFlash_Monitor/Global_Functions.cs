/*
 * Converts POD records (ID, latitude and longitude scaled by 1,000,000, heading, type, speed,
 * area, alert values, expiration) between grid rows for editing, big-endian byte records, hex
 * text, and object lists for map icons. Reading file text goes from hex text to a byte list to
 * records, dropping duplicate IDs. Writing goes from a record to a byte array, then to a char
 * string, then to hex text. The global parameters block uses the same text and byte steps with its
 * own fixed field order. Row parsing and the expiration and area helpers share two rules: 99 in
 * the date fields means no expiration, and bit 0x80 of the type multiplies the stored area by 50.
 * Further helpers validate records, decode GPS coordinates and messages, locate CSV header
 * columns, and give event labels and colours.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace IFlash_Monitor
{
    /// <summary>
    /// Holds no fields. Each static method works only from its arguments, except those that read
    /// the clock, a file or the current communication setting.
    /// </summary>
    class Global_Functions
    {
        //////////////////////////////////////////////////////////////////
        // Generic Functions
        //////////////////////////////////////////////////////////////////
        static public POD_Struct Get_POD_From_DataGrid_Row(DataGridViewRow Row)
        {
            // Reads a row in the layout Get_Grid_Row_From_POD builds: 0 ID, 1 name, 2 latitude, 3
            // longitude, 4 heading, 5 type combo, 6 speed, 7 area, 8 far and 9 near alert values,
            // 10 expiration text, 11 last update, 12 update flag. It returns null for a null row,
            // any conversion error, expiration text that does not parse, or a record that fails
            // Is_POD_Valid.
            if (Row != null)
            {
                try
                {
                    POD_Struct Result_POD = new POD_Struct();

                    Result_POD.POD_Id = Convert.ToUInt32(Row.Cells[0].Value);
                    Result_POD.POD_Name = Convert.ToString(Row.Cells[1].Value);
                    // Coordinate text becomes an integer scaled by 1,000,000. Text that does not
                    // convert yields the fixed fallback from Get_POD_Lat_Long.
                    Result_POD.POD_Latitude = Get_POD_Lat_Long(Convert.ToString(Row.Cells[2].Value));
                    Result_POD.POD_Longitude = Get_POD_Lat_Long(Convert.ToString(Row.Cells[3].Value));
                    Result_POD.POD_Heading = Convert.ToUInt16(Row.Cells[4].Value);
                    Result_POD.POD_Speed = Convert.ToByte(Row.Cells[6].Value);

                    Result_POD.POD_Far_Alert_Radios = Convert.ToByte(Row.Cells[8].Value);
                    Result_POD.POD_Near_Alert_Radios = Convert.ToByte(Row.Cells[9].Value);

                    // Empty last-update and update-flag cells leave those fields at the values a
                    // new POD_Struct starts with.
                    if (Row.Cells[11].Value != null)
                    {
                        Result_POD.Last_Update_Time = Convert.ToDateTime(Row.Cells[11].Value);
                    }

                    if (Row.Cells[12].Value != null)
                    {
                        Result_POD.Is_Update = Convert.ToByte(Row.Cells[12].Value);
                    }


                    // Type and area are handled together because Set_POD_Area writes the 0x80 area
                    // scale bit into the type. A failure in that helper is swallowed and leaves
                    // both fields as they were.
                    Update_POD_Data_With_Type_And_Area_Values(ref Result_POD, Row);

                    // The expiration fields must be filled before validation, because Is_POD_Valid
                    // checks the month, day, hour and minute that
                    // Try_To_Update_PODs_Expiration_Date writes. A non-string value in cell 10
                    // makes the cast throw, and the catch turns that into null.
                    if (Try_To_Update_PODs_Expiration_Date(ref Result_POD, (string)Row.Cells[10].Value) && Is_POD_Valid(Result_POD))
                    {
                        return Result_POD;
                    }
                    

                }
                catch
                {
                }
            }

            return null;
        }


        /// <summary>
        /// Turns a record into a new grid row with thirteen cells, in the order
        /// Get_POD_From_DataGrid_Row reads them back. Changing the order here needs the same change
        /// there. Returns null for a null record or if building any cell throws.
        /// </summary>
        static public DataGridViewRow Get_Grid_Row_From_POD(POD_Struct POD)
        {
            if (POD != null)
            {
                try
                {
                    DataGridViewRow Row = new DataGridViewRow();
                    DataGridViewTextBoxCell Cell;


                    Cell = new DataGridViewTextBoxCell();
                    Cell.Value = POD.POD_Id;
                    Row.Cells.Add(Cell);

                    Cell = new DataGridViewTextBoxCell();
                    Cell.Value = POD.POD_Name;
                    Row.Cells.Add(Cell);

                    Cell = new DataGridViewTextBoxCell();
                    // Coordinates are shown with six decimals, so 32123456 becomes "32.123456".
                    Cell.Value = Get_Lat_Or_Long_As_string(POD.POD_Latitude);
                    Row.Cells.Add(Cell);

                    Cell = new DataGridViewTextBoxCell();
                    Cell.Value = Get_Lat_Or_Long_As_string(POD.POD_Longitude);
                    Row.Cells.Add(Cell);

                    Cell = new DataGridViewTextBoxCell();
                    Cell.Value = POD.POD_Heading.ToString();
                    Row.Cells.Add(Cell);

                    // Column 5 is the only combo box cell, so the reader can recover the type from
                    // the selected item's index.
                    Row.Cells.Add(Get_POD_Type_Cell(POD));

                    Cell = new DataGridViewTextBoxCell();
                    Cell.Value = POD.POD_Speed.ToString();
                    Row.Cells.Add(Cell);

                    Cell = new DataGridViewTextBoxCell();
                    // The area cell shows the decoded value, already multiplied by 50 when the
                    // type's 0x80 bit is set.
                    Cell.Value = Get_POD_Area_As_String(POD);
                    Row.Cells.Add(Cell);


                    Cell = new DataGridViewTextBoxCell();
                    Cell.Value = POD.POD_Far_Alert_Radios.ToString();
                    Row.Cells.Add(Cell);

                    Cell = new DataGridViewTextBoxCell();
                    Cell.Value = POD.POD_Near_Alert_Radios.ToString();
                    Row.Cells.Add(Cell);


                    Cell = new DataGridViewTextBoxCell();
                    // An expiration with year 99 shows as an empty cell, which the reader turns
                    // back into the all-99 marker.
                    Cell.Value = Get_POD_Expiration_Date_As_String(POD);
                    Row.Cells.Add(Cell);

                    Row.Cells.Add(Get_POD_Last_Update_Time_Cell(POD));

                    Row.Cells.Add(Get_POD_Is_Upadted_Cell(POD));


                    // Invalid records are still returned as rows, but with a light red background;
                    // valid ones get dark grey.
                    if (Is_POD_Valid(POD))
                    {
                        Row.DefaultCellStyle.BackColor = Color.FromArgb(64, 64, 64);
                    }
                    else
                    {
                        Row.DefaultCellStyle.BackColor = Color.FromArgb(255, 192, 192);
                    }


                    return Row;
                }
                catch
                {
                }
            }
            return null;
        }


        /// <summary>
        /// Returns a list with fixed positions for a map icon: ID, latitude and longitude as
        /// doubles, heading, type label, speed text, decoded area as a uint, far and near alert
        /// values as text, expiration text and name. Returns null on null input or a conversion
        /// error.
        /// </summary>
        static public List<Object> Get_Icon_Details_From_POD(POD_Struct POD)
        {
            if (POD != null)
            {
                try
                {
                    List<Object> Obj = new List<Object>();

                    Obj.Add(POD.POD_Id);
                    // Dividing by 1000000.0 keeps the fraction; dividing by an integer would drop
                    // it.
                    Obj.Add(POD.POD_Latitude / 1000000.0);
                    Obj.Add(POD.POD_Longitude / 1000000.0);
                    Obj.Add(POD.POD_Heading);
                    Obj.Add(Get_PODs_Type_Description(POD));
                    Obj.Add(POD.POD_Speed.ToString());
                    // The area goes through its string form so it is the decoded value. The "0"
                    // returned on failure still converts, giving 0.
                    Obj.Add(Convert.ToUInt32(Get_POD_Area_As_String(POD)));

                    Obj.Add(POD.POD_Far_Alert_Radios.ToString());
                    Obj.Add(POD.POD_Near_Alert_Radios.ToString());

                    Obj.Add(Get_POD_Expiration_Date_As_String(POD));
                    Obj.Add(POD.POD_Name);

                    return Obj;
                }
                catch
                {
                }
            }
            return null;
        }


        /// <summary>
        /// Builds the type combo with four labels, picking the item by the low seven bits of
        /// POD_Type. Any index from 4 to 127 falls back to the first label. The 0x80 bit is ignored
        /// here because it only scales the area.
        /// </summary>
        static private DataGridViewComboBoxCell Get_POD_Type_Cell(POD_Struct POD)
        {
            if (POD != null)
            {
                try
                {
                    DataGridViewComboBoxCell Cell = new DataGridViewComboBoxCell();
                    Cell.DropDownWidth = 100;
                    Cell.FlatStyle = FlatStyle.Flat;
                    Cell.Items.AddRange("Fixed Camera", "Traffic Light Camera", "Road Danger", "Speed Limit");

                    byte Index = (byte)(POD.POD_Type & 0x7f);
                    if (Index < Cell.Items.Count)
                    {
                        Cell.Value = Cell.Items[Index];
                    }
                    else
                    {
                        Cell.Value = Cell.Items[0];
                    }

                    return Cell;
                }
                catch
                {
                }
            }
            return null;
        }


        /// <summary>
        /// Copies Last_Update_Time into a text cell, or leaves the cell empty when it is null.
        /// Returns null only for a null record or a conversion error.
        /// </summary>
        static private DataGridViewTextBoxCell Get_POD_Last_Update_Time_Cell(POD_Struct POD)
        {
            if (POD != null)
            {
                try
                {
                    DataGridViewTextBoxCell Cell = new DataGridViewTextBoxCell();
                    if (POD.Last_Update_Time != null)
                    {
                        Cell.Value = Convert.ToDateTime(POD.Last_Update_Time);
                    }
                    else
                    {
                        Cell.Value = null;
                    }
                    
                    return Cell;
                }
                catch
                {
                }
            }
            return null;
        }

        /// <summary>
        /// Normalises the update flag to 1 for any positive value and 0 otherwise, so 5 shows as 1.
        /// </summary>
        static private DataGridViewTextBoxCell Get_POD_Is_Upadted_Cell(POD_Struct POD)
        {
            if (POD != null)
            {
                try
                {
                    DataGridViewTextBoxCell Cell = new DataGridViewTextBoxCell();
                    if (POD.Is_Update > 0)
                    {
                        Cell.Value = 1;
                    }
                    else
                    {
                        Cell.Value = 0;
                    }

                    return Cell;
                }
                catch
                {
                }
            }
            return null;
        }

        
        /// <summary>
        /// Formats the expiration as short date plus short time in the current culture, with the
        /// stored year added to 2000. Year 99 is the no-expiration marker and gives an empty
        /// string. An empty string also results for any date the DateTime constructor rejects, such
        /// as month 13 or day 31 in a 30-day month.
        /// </summary>
        static public string Get_POD_Expiration_Date_As_String(POD_Struct Data)
        {
            if (Data != null)
            {
                try
                {
                    if (Data.POD_Year != 99)
                    {
                        DateTime DT = new DateTime(Data.POD_Year+2000, Data.POD_Month, Data.POD_Day, Data.POD_Hour, Data.POD_Minute, 0, 0);

                        return DT.ToShortDateString() + " " + DT.ToShortTimeString();
                    }
                }
                catch
                {
                }
            }
            return "";
        }


        /// <summary>
        /// Returns the area as decimal text. With the type's 0x80 bit set, the stored byte counts
        /// units of 50: stored 20 with type 0x81 gives "1000", while 20 without the bit gives "20".
        /// The largest result, 255 × 50 = 12750, fits the UInt16. Errors give "0".
        /// </summary>
        static public string Get_POD_Area_As_String(POD_Struct Data)
        {
            if (Data != null)
            {
                try
                {
                    UInt16 Data_To_Return = Convert.ToUInt16(Data.POD_Area);

                    if ((Data.POD_Type & 0x80) > 0)
                    {
                        Data_To_Return *= 50;
                    }

                    return Data_To_Return.ToString();
                }
                catch
                {
                }
            }
            return "0";
        }


        /// <summary>
        /// Maps the low seven bits of the type to the same four labels the combo box uses. Other
        /// values and a null record give an empty string.
        /// </summary>
        static string Get_PODs_Type_Description(POD_Struct POD)
        {
            if (POD != null)
            {
                byte Type = (byte)(POD.POD_Type & 0x7F);

                switch (Type)
                {
                    case 0:
                        return "Fixed Camera";
                    case 1:
                        return "Traffic Light Camera";
                    case 2:
                        return "Road Danger";
                    case 3:
                        return "Speed Limit";
                    default:
                        break;
                }
            }
            return "";
        }

        /// <summary>
        /// Returns the low seven bits of the type as decimal text, dropping the area scale bit, so
        /// 0x82 gives "2".
        /// </summary>
        static public string Get_PODs_Type_As_String(POD_Struct POD)
        {
            if (POD != null)
            {
                return ((byte)(POD.POD_Type & 0x7F)).ToString();
            }
            return "";
        }

        /// <summary>
        /// Parses decimal text in the current culture and multiplies by 1,000,000, and the int cast
        /// drops digits past the sixth decimal. For example, "32.1234567" gives 32123456 and
        /// "-34.5" gives -34500000. Empty or non-numeric text, or a value too large for an int,
        /// returns 0x5f5e0ff. Is_POD_Valid rejects that fallback as a latitude because it divides
        /// to 99.
        /// </summary>
        static int Get_POD_Lat_Long(string Data)
        {
            try
            {
                decimal Val = Convert.ToDecimal(Data);
                Val *= 1000000;
                return (int)Val;
            }
            catch
            {
            }
 
            return 0x5f5e0ff;
        }

        /// <summary>
        /// Entry point for POD text read from a file, turning hex text into bytes and then into
        /// records. Exactly 48 characters decode to 24 bytes, the length of one record with a
        /// 4-byte ID, so only that length is read with 4-byte IDs. Every other length uses 2-byte
        /// IDs and 22-byte records. Null or empty text gives null.
        /// </summary>
        static public List<POD_Struct> Get_PODs_List_From_File_Data(string Data_From_File)
        {
            try
            {
                if ((Data_From_File != null) && (Data_From_File != string.Empty))
                {
                    bool Is_Ipoly_Device = ((Data_From_File.Length == 48) ? true : false);
                    return Get_PODs_List_From_Binary_Data(Get_Binary_Data_List_From_Binary_Text_String(Data_From_File), Is_Ipoly_Device);
                }
            }
            catch
            {
            }
            return null;
        }


        /// <summary>
        /// Decodes hex text into a global parameters object. Null or empty text makes the byte list
        /// null, and the binary step then returns null.
        /// </summary>
        static public Global_Params_Struct Get_Global_Parameters_Object_From_File_Data(string Data_From_File)
        {
            try
            {
                return Get_Global_Parameters_Object_From_Binary_Data(Get_Binary_Data_List_From_Binary_Text_String(Data_From_File));
            }
            catch
            {
            }
            return null;
        }


        /// <summary>
        /// Walks the byte list record by record, each field big-endian: ID (4 bytes when
        /// Is_IPoly_Device, else 2), latitude 4, longitude 4, heading 2. Then comes one byte each
        /// for type, speed, area, far and near alert values, year, month, day, hour and minute. A
        /// trailing partial record is still parsed, with missing fields read as 0 by
        /// Get_Data_From_List. Returns null for a null or empty list.
        /// </summary>
        static public List<POD_Struct> Get_PODs_List_From_Binary_Data(List<byte> Binary_Data_List, bool Is_IPoly_Device)
        {
            if ((Binary_Data_List != null) && (Binary_Data_List.Count > 0))
            {
                List<POD_Struct> Result_List = new List<POD_Struct>();
                List<UInt32> POD_IDs_List = new List<UInt32>();

                int Data_Pos = 0;
                while (Data_Pos < Binary_Data_List.Count)
                {
                    try
                    {
                        POD_Struct Current_POD = new POD_Struct();

                        if (Is_IPoly_Device == true)
                        {
                            Current_POD.POD_Id = Get_Data_From_List(Binary_Data_List, Data_Pos, 4, 0); Data_Pos += 4;
                        }
                        else
                        {
                            Current_POD.POD_Id = Get_Data_From_List(Binary_Data_List, Data_Pos, 2, 0); Data_Pos += 2;
                        }

                        // The Int32 cast restores negative coordinates, so 0xFFFFFFFF read as a
                        // uint becomes -1.
                        Current_POD.POD_Latitude = (Int32)Get_Data_From_List(Binary_Data_List, Data_Pos, 4, 0); Data_Pos += 4;
                        Current_POD.POD_Longitude = (Int32)Get_Data_From_List(Binary_Data_List, Data_Pos, 4, 0); Data_Pos += 4;
                        Current_POD.POD_Heading = (UInt16)Get_Data_From_List(Binary_Data_List, Data_Pos, 2, 0); Data_Pos += 2;
                        // The low seven bits of this byte are the type index and bit 0x80 is the
                        // area scale flag.
                        Current_POD.POD_Type = (byte)Get_Data_From_List(Binary_Data_List, Data_Pos, 1, 0); Data_Pos++;
                        Current_POD.POD_Speed = (byte)Get_Data_From_List(Binary_Data_List, Data_Pos, 1, 0); Data_Pos++;
                        Current_POD.POD_Area = (byte)Get_Data_From_List(Binary_Data_List, Data_Pos, 1, 0); Data_Pos++;
                        Current_POD.POD_Far_Alert_Radios = (byte)Get_Data_From_List(Binary_Data_List, Data_Pos, 1, 0); Data_Pos++;
                        Current_POD.POD_Near_Alert_Radios = (byte)Get_Data_From_List(Binary_Data_List, Data_Pos, 1, 0); Data_Pos++;
                        // The year is an offset from 2000; 99 in these date bytes marks a record
                        // with no expiration.
                        Current_POD.POD_Year = (byte)Get_Data_From_List(Binary_Data_List, Data_Pos, 1, 0); Data_Pos++;
                        Current_POD.POD_Month = (byte)Get_Data_From_List(Binary_Data_List, Data_Pos, 1, 0); Data_Pos++;
                        Current_POD.POD_Day = (byte)Get_Data_From_List(Binary_Data_List, Data_Pos, 1, 0); Data_Pos++;
                        Current_POD.POD_Hour = (byte)Get_Data_From_List(Binary_Data_List, Data_Pos, 1, 0); Data_Pos++;
                        Current_POD.POD_Minute = (byte)Get_Data_From_List(Binary_Data_List, Data_Pos, 1, 0); Data_Pos++;

                        // Only the first record with a given ID is kept; later duplicates are
                        // dropped. The ID list is re-sorted after each insert because
                        // Check_If_ID_Exist_In_List switches to BinarySearch at ten or more IDs,
                        // and that search needs sorted input.
                        if (Check_If_ID_Exist_In_List(Current_POD.POD_Id, POD_IDs_List) == false)
                        {
                            POD_IDs_List.Add(Current_POD.POD_Id);
                            POD_IDs_List.Sort();
                            Result_List.Add(Current_POD);
                        }


                    }
                    catch
                    {
                    }
                }

                return Result_List;
            }
            return null;
        }




        /// <summary>
        /// Reads the 28-byte block in the order Get_Global_Parametrs_Object_As_Binary_List writes
        /// it, with 2-byte fields big-endian. Only 14 bytes are required, and shorter lists give
        /// null. Any field past the end of the list takes the default passed to Get_Data_From_List.
        /// For example, with 14 bytes the stay debounce at bytes 13 and 14 falls outside and
        /// becomes 300.
        /// </summary>
        static public Global_Params_Struct Get_Global_Parameters_Object_From_Binary_Data(List<byte> Binary_Data_List)
        {
            if ((Binary_Data_List != null) && (Binary_Data_List.Count >= 14))
            {
                try
                {
                    Global_Params_Struct Result_Object = new Global_Params_Struct();

                    int Data_Pos = 0;

                    Result_Object.Max_Message_Size = (UInt16)Get_Data_From_List(Binary_Data_List, Data_Pos, 2, 1000); Data_Pos += 2;
                    Result_Object.Alert_Volume = (byte)Get_Data_From_List(Binary_Data_List, Data_Pos, 1, 4); Data_Pos++;
                    Result_Object.Send_Data_Binary = (byte)Get_Data_From_List(Binary_Data_List, Data_Pos, 1, 0); Data_Pos++;
                    Result_Object.System_Active = (byte)Get_Data_From_List(Binary_Data_List, Data_Pos, 1, 1); Data_Pos++;
                    Result_Object.Send_Event_When_Car_Start_Moving = (byte)Get_Data_From_List(Binary_Data_List, Data_Pos, 1, 1); Data_Pos++;

                    Result_Object.Send_Event_When_Car_Enter_Into_POD_Area = (byte)Get_Data_From_List(Binary_Data_List, Data_Pos, 1, 1); Data_Pos++;
                    Result_Object.Enter_Into_POD_Area_Debounce_Time = (UInt16)Get_Data_From_List(Binary_Data_List, Data_Pos, 2, 2); Data_Pos+=2;

                    Result_Object.Send_Event_When_Car_Exit_From_POD_Area = (byte)Get_Data_From_List(Binary_Data_List, Data_Pos, 1, 1); Data_Pos++;
                    Result_Object.Exit_From_POD_Area_Debounce_Time = (UInt16)Get_Data_From_List(Binary_Data_List, Data_Pos, 2, 2); Data_Pos += 2;

                    Result_Object.Send_Event_When_Car_Stays_In_POD_Area = (byte)Get_Data_From_List(Binary_Data_List, Data_Pos, 1, 1); Data_Pos++;
                    Result_Object.Stays_In_POD_Area_Debounce_Time = (UInt16)Get_Data_From_List(Binary_Data_List, Data_Pos, 2, 300); Data_Pos += 2;

                    Result_Object.Send_Event_When_Car_Exceeded_Speed = (byte)Get_Data_From_List(Binary_Data_List, Data_Pos, 1, 1); Data_Pos++;
                    Result_Object.Speed_Exceeding_Percent = (byte)Get_Data_From_List(Binary_Data_List, Data_Pos, 1, 20); Data_Pos++;

                    Result_Object.Send_POD_Type_Inside_POD_Event = (byte)Get_Data_From_List(Binary_Data_List, Data_Pos, 1, 0); Data_Pos++;
                    Result_Object.POD_Range_Angle = (byte)Get_Data_From_List(Binary_Data_List, Data_Pos, 1, 45); Data_Pos++;

                    Result_Object.Keyboard_In_Opposite_State = (byte)Get_Data_From_List(Binary_Data_List, Data_Pos, 1, 0); Data_Pos++;

                    Result_Object.Led_Intesity_Level = (byte)Get_Data_From_List(Binary_Data_List, Data_Pos, 1, 6); Data_Pos++;

                    Result_Object.DN_When_Turn_On_The_System = (byte)Get_Data_From_List(Binary_Data_List, Data_Pos, 1, 1); Data_Pos++;
                    Result_Object.DN_When_Turn_On_Ignition = (byte)Get_Data_From_List(Binary_Data_List, Data_Pos, 1, 1); Data_Pos++;
                    Result_Object.DN_When_Turn_Off_The_System = (byte)Get_Data_From_List(Binary_Data_List, Data_Pos, 1, 1); Data_Pos++;
                    Result_Object.DN_When_Volume_Changed = (byte)Get_Data_From_List(Binary_Data_List, Data_Pos, 1, 1); Data_Pos++;
                    Result_Object.DN_When_Report_New_Pod = (byte)Get_Data_From_List(Binary_Data_List, Data_Pos, 1, 1); Data_Pos++;
                    Result_Object.DN_When_Become_Close_To_POD_Normal_Speed = (byte)Get_Data_From_List(Binary_Data_List, Data_Pos, 1, 1); Data_Pos++;
                    Result_Object.DN_When_Become_Close_To_POD_Dangerous_Speed = (byte)Get_Data_From_List(Binary_Data_List, Data_Pos, 1, 1); Data_Pos++;

                    return Result_Object;
                }
                catch
                {
                }
            }

            return null;
        }


        /// <summary>
        /// Builds the record bytes, then writes each as two uppercase hex digits, padding values
        /// below 16 with a zero, so 10 becomes "0A" and 255 becomes "FF". The result is 44
        /// characters for a 2-byte ID and 48 for a 4-byte ID. This is the form
        /// Get_Binary_Data_List_From_Binary_Text_String reads back.
        /// </summary>
        static public string Get_POD_As_Text_String(POD_Struct POD_Data, bool Is_Ipoly_Device)
        {
            string Binary_String = Get_POD_As_Binary_String(POD_Data, Is_Ipoly_Device);

            string Result = "";

            if ((Binary_String != null) && (Binary_String != string.Empty))
            {
                for (int x = 0; x < Binary_String.Length; x++)
                {
                    // Each char holds a byte value from 0 to 255, as Get_POD_As_Binary_String
                    // builds it, so Convert.ToByte stays in range.
                    byte Val = Convert.ToByte(Binary_String[x]);

                    if (Val < 16)
                    {
                        Result += "0"; 
                    }

                    Result += Val.ToString("X");
                }
            }

            return Result;
        }


        /// <summary>
        /// Applies the same hex encoding as Get_POD_As_Text_String to the 28-byte global parameters
        /// block, giving 56 characters.
        /// </summary>
        static public string Get_Global_Parameters_As_Text_String(Global_Params_Struct Parameters_Data)
        {
            List<byte> Bin_Data = Get_Global_Parametrs_Object_As_Binary_List(Parameters_Data);

            string Result = "";

            for (int x = 0; x < Bin_Data.Count; x++)
            {
                if (Bin_Data[x] < 16)
                {
                    Result += "0";
                }

                Result += Bin_Data[x].ToString("X");
            }

            return Result;
        }


        /// <summary>
        /// Maps each byte to the char with the same code, so 0x41 becomes 'A' and the string length
        /// equals the byte count. An empty array gives an empty string.
        /// </summary>
        static public string Get_POD_As_Binary_String(POD_Struct POD_Data, bool Is_Ipoly_Device)
        {
            byte[] Bin_Data = Get_POD_As_Binary_Array(POD_Data, Is_Ipoly_Device);
            
            string Result = "";

            if ((Bin_Data != null) && (Bin_Data.Length > 0))
            {
                for (int x = 0; x < Bin_Data.Length; x++)
                {
                    Result += Convert.ToChar(Bin_Data[x]);
                }
            }

            return Result;
        }


        /// <summary>
        /// Writes a record big-endian in the layout Get_PODs_List_From_Binary_Data reads. With
        /// Is_Ipoly_Device, the top two ID bytes come first, giving 4 ID bytes and 24 bytes in all.
        /// Otherwise only the low 16 bits of the ID are written, so 70000 (0x11170) is written as
        /// 0x1170, and the record is 22 bytes.
        /// </summary>
        static byte[] Get_POD_As_Binary_Array(POD_Struct POD_Data, bool Is_Ipoly_Device)
        {
            List<byte> Data_List = new List<byte>();

            if (Is_Ipoly_Device == true)
            {
                Data_List.Add((byte)((POD_Data.POD_Id >> 24) & 0xFF));
                Data_List.Add((byte)((POD_Data.POD_Id >> 16) & 0xFF));
            }

            Data_List.Add((byte)((POD_Data.POD_Id >> 8) & 0xFF));
            Data_List.Add((byte)((POD_Data.POD_Id & 0xFF)));

            // Shifting the signed latitude yields two's-complement bytes, so -1 is written as FF
            // FF FF FF and reads back as -1 after the Int32 cast.
            Data_List.Add((byte)((POD_Data.POD_Latitude >> 24) & 0xFF));
            Data_List.Add((byte)((POD_Data.POD_Latitude >> 16) & 0xFF));
            Data_List.Add((byte)((POD_Data.POD_Latitude >> 8) & 0xFF));
            Data_List.Add((byte)((POD_Data.POD_Latitude & 0xFF)));

            Data_List.Add((byte)((POD_Data.POD_Longitude >> 24) & 0xFF));
            Data_List.Add((byte)((POD_Data.POD_Longitude >> 16) & 0xFF));
            Data_List.Add((byte)((POD_Data.POD_Longitude >> 8) & 0xFF));
            Data_List.Add((byte)((POD_Data.POD_Longitude & 0xFF)));

            Data_List.Add((byte)((POD_Data.POD_Heading >> 8) & 0xFF));
            Data_List.Add((byte)((POD_Data.POD_Heading & 0xFF)));

            Data_List.Add((byte)(POD_Data.POD_Type & 0xFF));
            Data_List.Add((byte)(POD_Data.POD_Speed & 0xFF));
            Data_List.Add((byte)(POD_Data.POD_Area & 0xFF));
            Data_List.Add((byte)(POD_Data.POD_Far_Alert_Radios & 0xFF));
            Data_List.Add((byte)(POD_Data.POD_Near_Alert_Radios & 0xFF));
            Data_List.Add((byte)(POD_Data.POD_Year & 0xFF));
            Data_List.Add((byte)(POD_Data.POD_Month & 0xFF));
            Data_List.Add((byte)(POD_Data.POD_Day & 0xFF));
            Data_List.Add((byte)(POD_Data.POD_Hour & 0xFF));
            Data_List.Add((byte)(POD_Data.POD_Minute & 0xFF));

            return Data_List.ToArray();
        }



        /// <summary>
        /// Serialises the global parameters in a fixed 28-byte order. First come the 2-byte message
        /// size and four single bytes. Then come three pairs of a flag followed by a 2-byte
        /// debounce time. Last come the speed flag and percent, POD type, range angle, keyboard,
        /// LED and seven DN flags. The order must match
        /// Get_Global_Parameters_Object_From_Binary_Data exactly.
        /// </summary>
        static public List<byte> Get_Global_Parametrs_Object_As_Binary_List(Global_Params_Struct Global_Parameters_Data)
        {
            List<byte> Data_List = new List<byte>();

            Data_List.Add((byte)((Global_Parameters_Data.Max_Message_Size >> 8) & 0xFF));
            Data_List.Add((byte)(Global_Parameters_Data.Max_Message_Size & 0xFF));
            Data_List.Add(Global_Parameters_Data.Alert_Volume);
            Data_List.Add(Global_Parameters_Data.Send_Data_Binary);
            Data_List.Add(Global_Parameters_Data.System_Active);
            Data_List.Add(Global_Parameters_Data.Send_Event_When_Car_Start_Moving);

            Data_List.Add(Global_Parameters_Data.Send_Event_When_Car_Enter_Into_POD_Area);
            Data_List.Add((byte)((Global_Parameters_Data.Enter_Into_POD_Area_Debounce_Time >> 8) & 0xFF));
            Data_List.Add((byte)(Global_Parameters_Data.Enter_Into_POD_Area_Debounce_Time & 0xFF));

            Data_List.Add(Global_Parameters_Data.Send_Event_When_Car_Exit_From_POD_Area);
            Data_List.Add((byte)((Global_Parameters_Data.Exit_From_POD_Area_Debounce_Time >> 8) & 0xFF));
            Data_List.Add((byte)(Global_Parameters_Data.Exit_From_POD_Area_Debounce_Time & 0xFF));

            Data_List.Add(Global_Parameters_Data.Send_Event_When_Car_Stays_In_POD_Area);
            Data_List.Add((byte)((Global_Parameters_Data.Stays_In_POD_Area_Debounce_Time >> 8) & 0xFF));
            Data_List.Add((byte)(Global_Parameters_Data.Stays_In_POD_Area_Debounce_Time & 0xFF));

            Data_List.Add(Global_Parameters_Data.Send_Event_When_Car_Exceeded_Speed);
            Data_List.Add(Global_Parameters_Data.Speed_Exceeding_Percent);

            Data_List.Add(Global_Parameters_Data.Send_POD_Type_Inside_POD_Event);
            Data_List.Add(Global_Parameters_Data.POD_Range_Angle);

            Data_List.Add(Global_Parameters_Data.Keyboard_In_Opposite_State);

            Data_List.Add(Global_Parameters_Data.Led_Intesity_Level);

            Data_List.Add(Global_Parameters_Data.DN_When_Turn_On_The_System);
            Data_List.Add(Global_Parameters_Data.DN_When_Turn_On_Ignition);
            Data_List.Add(Global_Parameters_Data.DN_When_Turn_Off_The_System);
            Data_List.Add(Global_Parameters_Data.DN_When_Volume_Changed);
            Data_List.Add(Global_Parameters_Data.DN_When_Report_New_Pod);
            Data_List.Add(Global_Parameters_Data.DN_When_Become_Close_To_POD_Normal_Speed);
            Data_List.Add(Global_Parameters_Data.DN_When_Become_Close_To_POD_Dangerous_Speed);

            return Data_List;
        }

        
        //////////////////////////////////////////////////////////////////
        // Internal Private Functions
        //////////////////////////////////////////////////////////////////
        static List<byte> Get_Binary_Data_List_From_Binary_Text_String(string Text_Binary_Data)
        {
            // Reads the text two characters at a time as hex, in either case, so "0A2b" gives
            // 0x0A, 0x2B. A final odd character is ignored because the loop stops before Length -
            // 1. Null or empty text gives null rather than an empty list.
            if ((Text_Binary_Data != null) && (Text_Binary_Data != string.Empty))
            {
                List<byte> Result = new List<byte>();

                byte Val = 0;
                string Temp_Str = "";

                for (int x = 0; x < Text_Binary_Data.Length - 1; x += 2)
                {
                    try
                    {
                        Temp_Str += Text_Binary_Data[x];
                        Temp_Str += Text_Binary_Data[x + 1];

                        Val = Convert.ToByte(Temp_Str, 16);
                        Result.Add(Val);

                        Val = 0;
                        Temp_Str = "";
                    }
                    catch
                    {
                        // A bad pair is skipped alone, and the next pair starts from an empty
                        // string.
                        Temp_Str = "";
                    }
                }

                return Result;
            }
            
            return null;
        }




        /// <summary>
        /// Combines Total_Data_Bytes bytes from Start_Pos, most significant first: 0x01, 0x02 read
        /// as 2 bytes gives 0x0102 = 258. If the last byte needed falls past the end, or the list
        /// is null, it returns Default_Value; the parsers rely on this for missing fields. At most
        /// 4 bytes fit the 32-bit result.
        /// </summary>
        static public uint Get_Data_From_List(List<byte> Data_List, int Start_Pos, int Total_Data_Bytes, uint Default_Value = 0)
        {
            try
            {
                int End_Pos = Start_Pos + Total_Data_Bytes - 1;

                if ((Data_List != null) && (End_Pos < Data_List.Count))
                {
                    UInt32 Val = 0;

                    while (Total_Data_Bytes > 0)
                    {
                        Val <<= 8;
                        Val |= Data_List[Start_Pos];
                        Start_Pos++;
                        Total_Data_Bytes--;
                    }
                    return Val;
                }
            }
            catch
            {
            }
            return Default_Value;
        }



        /// <summary>
        /// Returns local time as hh:mm:ss:fff with a colon before the milliseconds, for example
        /// 09:05:03:007.
        /// </summary>
        static public string Get_Current_Time_As_String()
        {
            string Val = "";

            Val += DateTime.Now.Hour.ToString("00") + ":";
            Val += DateTime.Now.Minute.ToString("00") + ":";
            Val += DateTime.Now.Second.ToString("00") + ":";

            Val += DateTime.Now.Millisecond.ToString("000");

            return Val;
        }



        /// <summary>
        /// Maps the six known event types to labels, with "Unknown Event Type" for any other value.
        /// Get_Event_Color checks the same six cases, so a new event type needs an entry in both.
        /// </summary>
        static public string Get_Event_Description(Flash_Messages_Types Event_Type)
        {
            if (Event_Type == Flash_Messages_Types.EVENT_CAR_ENTER_POD_AREA_MESSAGE_TYPE)
            {
                return "Car Enter Into POD Area";
            }
            else if (Event_Type == Flash_Messages_Types.EVENT_CAR_EXIT_POD_AREA_MESSAGE_TYPE)
            {
                return "Car Exit From POD Area";
            }            
            else if (Event_Type == Flash_Messages_Types.EVENT_CAR_STAY_IN_POD_AREA_MESSAGE_TYPE)
            {
                return "Car Stay In POD Area";
            }            
            else if (Event_Type == Flash_Messages_Types.EVENT_CAR_SPEED_EXCEEDED_MESSAGE_TYPES)
            {
                return "Car Speed Exceeded Allowed Speed";
            }
            else if (Event_Type == Flash_Messages_Types.EVENT_SPEED_LIMIT_STATISTICS_EVENT_WHILE_CHANGE_POD)
            {
                return "Speed limit statistics while POD changed";
            }
            else if (Event_Type == Flash_Messages_Types.EVENT_SPEED_LIMIT_STATISTICS_EVENT_IN_EXCEPTION_END)
            {
                return "Speed limit statistics in end of exception";
            }
            else
            {
                return "Unknown Event Type";
            }
        }


        /// <summary>
        /// Gives colours for the same six event types as Get_Event_Description, and gray for
        /// anything else.
        /// </summary>
        static public Color Get_Event_Color(Flash_Messages_Types Event_Type)
        {
            if (Event_Type == Flash_Messages_Types.EVENT_CAR_ENTER_POD_AREA_MESSAGE_TYPE)
            {
                return Color.Lime;
            }
            else if (Event_Type == Flash_Messages_Types.EVENT_CAR_EXIT_POD_AREA_MESSAGE_TYPE)
            {
                return Color.Orchid;
            }
            else if (Event_Type == Flash_Messages_Types.EVENT_CAR_STAY_IN_POD_AREA_MESSAGE_TYPE)
            {
                return Color.LightGoldenrodYellow;
            }
            else if (Event_Type == Flash_Messages_Types.EVENT_CAR_SPEED_EXCEEDED_MESSAGE_TYPES)
            {
                return Color.Aquamarine;
            }
            else if (Event_Type == Flash_Messages_Types.EVENT_SPEED_LIMIT_STATISTICS_EVENT_WHILE_CHANGE_POD)
            {
                return Color.OrangeRed;
            }
            else if (Event_Type == Flash_Messages_Types.EVENT_SPEED_LIMIT_STATISTICS_EVENT_IN_EXCEPTION_END)
            {
                return Color.Goldenrod;
            }
            else
            {
                return Color.Gray;
            }
        }


        /// <summary>
        /// Divides a stored coordinate by 1,000,000, so -34500000 gives -34.5.
        /// </summary>
        static public double Get_Lat_Or_Long_As_Double(int Real_Val)
        {
            double Val = Convert.ToDouble(Real_Val);
            Val /= 1000000.0; 
            return Val;
        }
        /// <summary>
        /// Uses the same scaling with exactly six decimals in the current culture. Under the same
        /// culture, Get_POD_Lat_Long parses this text back to the same integer.
        /// </summary>
        static public string Get_Lat_Or_Long_As_string(int Real_Val)
        {
            double Val = Convert.ToDouble(Real_Val);
            Val /= 1000000.0;
            return Val.ToString("0.000000");
        }

        /// <summary>
        /// Inverse of Get_Lat_Or_Long_As_Double. Convert.ToInt32 rounds to the nearest integer,
        /// sending halves to the even one, unlike the truncating cast in Get_POD_Lat_Long.
        /// </summary>
        static public int Get_Lat_Or_Long_As_Int(double Real_Val)
        {
            int Val = Convert.ToInt32(Real_Val * 1000000.0);
            return Val;
        }




        /// <summary>
        /// Removes trailing characters until the name ends in a digit, so "COM3x" gives "COM3". A
        /// name with no digit after its first character, such as "COM", gives an empty string.
        /// </summary>
        static public string Get_Fixed_Port_Name(string Original_Port_Name)
        {
            //Fix Port Name, remove characetrs until the Original_Port_Name ends with a number
            for (int x = Original_Port_Name.Length-1; x > 0; x--)
            {
                if ((Original_Port_Name[x] >= '0') && (Original_Port_Name[x] <= '9'))
                {
                    return Original_Port_Name;
                }

                Original_Port_Name = Original_Port_Name.Remove(x, 1);
            }

            return "";
        }


        /// <summary>
        /// Encodes an area as one byte plus the type's 0x80 bit. Values up to 255 are stored
        /// directly with the bit cleared. Larger ones are capped at 12750, stored as
        /// Math.Round(area / 50) and flagged with the bit. For example, 1010 stores 20 (read back
        /// as 1000) and 20000 stores 255 (read back as 12750). Math.Round sends halves to the even
        /// value, so 325 stores 6, read back as 300.
        /// </summary>
        static public void Set_POD_Area(ref POD_Struct Result_POD, UInt32 Area)
        {
            UInt32 Temp_Area = Area;
            Byte Temp_Type = Result_POD.POD_Type;

            if (Temp_Area > 12750)
            {
                Temp_Area = 12750;
            }

            if (Temp_Area > 255)
            {
                Temp_Type |= 0x80;
                Temp_Area = (UInt32)Math.Round(Temp_Area / 50.0);

                // After the 12750 cap the quotient is at most 255, so this clamp only keeps the
                // later Convert.ToByte in range.
                if (Temp_Area > 255)
                {
                    Temp_Area = 255;
                }                
            }
            else
            {
                // Clearing the bit matters when a record whose area needed scaling gets a new area
                // of 255 or less.
                Temp_Type &= 0x7F;
            }

            Result_POD.POD_Type = Temp_Type;
            Result_POD.POD_Area = Convert.ToByte(Temp_Area);
        }




        /// <summary>
        /// Reads the type as the index of the selected item in the column 5 combo and the area from
        /// column 7. Set_POD_Area then writes the scale bit into that new type. A value not among
        /// the combo items gives index -1, which Convert.ToByte rejects, so type and area keep
        /// their previous values.
        /// </summary>
        static private void Update_POD_Data_With_Type_And_Area_Values(ref POD_Struct Result_POD, DataGridViewRow Row)
        {
            if (Row != null)
            {
                try
                {
                    DataGridViewComboBoxCell Type_Cell = (DataGridViewComboBoxCell)Row.Cells[5];
                    UInt32 Area = Convert.ToUInt32(Row.Cells[7].Value);
                    Result_POD.POD_Type = Convert.ToByte(Type_Cell.Items.IndexOf(Type_Cell.Value));
                    Set_POD_Area(ref Result_POD, Area);
                }
                catch
                {
                }
            }
        }



        /// <summary>
        /// A null or empty cell means no expiration and sets all five fields to 99, the marker that
        /// Get_POD_Expiration_Date_As_String and Is_POD_Valid recognise. Otherwise the text is
        /// parsed in the current culture and the year stored as an offset from 2000. A year outside
        /// 2000 to 2255 makes Convert.ToByte throw, and the method returns false. A null record
        /// also returns false.
        /// </summary>
        static private bool Try_To_Update_PODs_Expiration_Date(ref POD_Struct Data_Object, string Value)
        {
            if (Data_Object != null)
            {
                if (Value == null || Value == "")
                {
                    Data_Object.POD_Year = 99;
                    Data_Object.POD_Month = 99;
                    Data_Object.POD_Day = 99;
                    Data_Object.POD_Hour = 99;
                    Data_Object.POD_Minute = 99;

                    return true;
                }

                try
                {
                    DateTime DT = DateTime.Parse(Value);

                    Data_Object.POD_Year = Convert.ToByte(DT.Year - 2000);
                    Data_Object.POD_Month = Convert.ToByte(DT.Month);
                    Data_Object.POD_Day = Convert.ToByte(DT.Day);
                    Data_Object.POD_Hour = Convert.ToByte(DT.Hour);
                    Data_Object.POD_Minute = Convert.ToByte(DT.Minute);

                    return true;
                }
                catch
                {
                }
            }
            
            return false;
        }



        
        /// <summary>
        /// Accepts a record only when all of these hold: latitude / 1,000,000 is within -90..90 and
        /// longitude / 1,000,000 within -180..180; heading is 0..359, 999 or 9999; the ID is
        /// nonzero; and month, day, hour and minute are each 99 or at most 12, 31, 23 and 59. The
        /// year is not checked, and these range tests do not confirm the day exists in that month.
        /// </summary>
        static public bool Is_POD_Valid(POD_Struct POD)
        {
            if (POD != null)
            {
                if ((POD.POD_Latitude / 1000000 >= -90) && (POD.POD_Latitude / 1000000 <= 90))
                {
                    if ((POD.POD_Longitude / 1000000 >= -180) && (POD.POD_Longitude / 1000000 <= 180))
                    {
                        if ( ((POD.POD_Heading >= 0) && (POD.POD_Heading < 360)) || ((POD.POD_Heading == 999) || (POD.POD_Heading == 9999)))
                        {
                            if (POD.POD_Id > 0)
                            {
                                if ((POD.POD_Month == 99) || ((POD.POD_Month != 99) && (POD.POD_Month <= 12)))
                                {
                                    if ((POD.POD_Day == 99) || ((POD.POD_Day != 99) && (POD.POD_Day <= 31)))
                                    {
                                        if ((POD.POD_Hour == 99) || ((POD.POD_Hour != 99) && (POD.POD_Hour <= 23)))
                                        {
                                            if ((POD.POD_Minute == 99) || ((POD.POD_Minute != 99) && (POD.POD_Minute <= 59)))
                                            {
                                                return true;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return false;
        }


        /// <summary>
        /// Uses a linear scan for fewer than ten IDs and List.BinarySearch otherwise. The binary
        /// search depends on the caller sorting the list after every insert. A null or empty list
        /// gives false.
        /// </summary>
        static private bool Check_If_ID_Exist_In_List(UInt32 ID, List<UInt32> DataList)
        {
            if ((DataList != null) && (DataList.Count > 0))
            {
                if (DataList.Count < 10)
                {
                    for (int x = 0; x < DataList.Count; x++)
                    {
                        if (DataList[x] == ID)
                        {
                            return true;
                        }
                    }
                }
                else
                {
                    int Index = DataList.BinarySearch(ID);
                    if (Index >= 0)
                    {
                        return true;
                    }
                }
            }

            return false;
        }



        /// <summary>
        /// Decodes four bytes from Start_Data_Pos into a coordinate scaled by 1,000,000. Byte 0 is
        /// the whole part. Bits 2 to 7 of byte 1 and the little-endian 16-bit value in bytes 2 and
        /// 3 form a fraction that is multiplied by 10 and divided by 6. Bit 1 of byte 1 makes the
        /// result negative. The list needs at least Start_Data_Pos + 4 bytes, or the indexer
        /// throws.
        /// </summary>
        static public int Convert_GPS_LatLong(List<byte> Data_List, int Start_Data_Pos)
        {
            byte Minutes = Data_List[Start_Data_Pos];
            byte LSB = (byte)(Data_List[Start_Data_Pos + 1] >> 2);
            UInt16 MSB = (UInt16)(Data_List[Start_Data_Pos + 2] | (Data_List[Start_Data_Pos + 3] << 8));

            int Lat_Long = 0;

            int Val = 0;

            // Example: bytes 32, 0x28, 0x10, 0x27 give LSB 10 and MSB 10000. Then (10 × 10000 +
            // 10000) × 10 / 6 = 183333, plus 32 × 1000000 gives 32183333. Bit 1 of 0x28 is clear,
            // so the value stays positive.
            Lat_Long = LSB;
            Lat_Long *= 10000;
            Lat_Long += MSB;
            Lat_Long *= 10;
            Lat_Long /= 6;
            Val = Minutes;
            Val *= 1000000;
            Lat_Long += Val;

            if ((Data_List[Start_Data_Pos + 1] & 0x02) > 0)
            {
                Lat_Long = -Lat_Long;
            }


            return Lat_Long;
        }



        /// <summary>
        /// The length and header tests run before any payload byte is read, so a short list returns
        /// false instead of throwing. Data_List itself must not be null.
        /// </summary>
        static public bool Check_If_GPS_Message_Is_Valid(List<byte> Data_List)
        {
            // The Zaltazo link uses a shorter message with its own header bytes (0, 36, 1) and
            // needs at least 18 bytes. Every other link needs at least 22 bytes and the header 0,
            // 48, 4.
            if (Communication_Details_Manager.Is_Zaltazo_Communication())
            {
                if ((Data_List.Count >= 18) && (Data_List[0] == 0) && (Data_List[1] == 36) && (Data_List[2] == 1))
                {
                    // Even with a matching header, a message whose bytes 8 to 17 are all zero is
                    // rejected; one nonzero byte in that range is enough to accept it.
                    for (int i = 8; i <= 17; i++)
                    {
                        if (Data_List[i] != 0)
                        {
                            return true;
                        }
                    }
                }

                return false;
            }


            // Applies the same nonzero test on bytes 8 to 17 after the longer header check.
            if ((Data_List.Count >= 22) && (Data_List[0] == 0) && (Data_List[1] == 48) && (Data_List[2] == 4))
            {
                for (int i = 8; i <= 17; i++)
                {
                    if (Data_List[i] != 0)
                    {
                        return true;
                    }
                }
            }

            return false;
        }





        /// <summary>
        /// Scans a CSV file line by line for a header row. Each comma-separated item is
        /// upper-cased, stripped of double quotes and compared with known names, accepting LAT,
        /// LONG, HEADING and AREA as alternatives. It stops once both latitude and longitude
        /// indices have been set and returns the column indices. It returns null if that never
        /// happens or reading throws.
        /// </summary>
        static public CSV_COLUMNS_DETAILS_OBJECT Get_CSV_Columns_Details(string File_Name)
        {
            System.IO.StreamReader Reader = new System.IO.StreamReader(File_Name);

            CSV_COLUMNS_DETAILS_OBJECT Columns_Details = new CSV_COLUMNS_DETAILS_OBJECT();
            
            int minColumns = 0;

            try
            {
                if (File_Name != null && File_Name != "")
                {
                    Reader.BaseStream.Position = 0;

                    while (!Reader.EndOfStream)
                    {
                        string Line = Reader.ReadLine().ToUpper().Trim(); ;
                        string[] Params = Line.Split(',');

                        // minColumns restarts on every line and ends as the index of the last
                        // recognised header, the highest one since items go left to right. Column
                        // indices found on earlier lines are kept.
                        minColumns = 0;

                        for (int i = 0; i < Params.Length; i++)
                        {
                            // Items are not trimmed one by one, so " LAT" with a space after the
                            // comma is not recognised.
                            string Item = Params[i].Replace("\"", "");

                            if (Item == "ID")
                            {
                                minColumns = i;
                                Columns_Details.Col_ID = i;
                            }
                            else if (Item == "LATITUDE")
                            {
                                minColumns = i;
                                Columns_Details.Col_Latitude = i;
                            }
                            else if (Item == "LONGITUDE")
                            {
                                minColumns = i;
                                Columns_Details.Col_Longitude = i;
                            }

                            // alternative columns names
                            else if (Item == "LAT")
                            {
                                minColumns = i;
                                Columns_Details.Col_Latitude = i;
                            }
                            else if (Item == "LONG")
                            {
                                minColumns = i;
                                Columns_Details.Col_Longitude = i;
                            }

                            else if (Item == "TYPE")
                            {
                                minColumns = i;
                                Columns_Details.Col_Type = i;
                            }
                            else if (Item == "SPEED")
                            {
                                minColumns = i;
                                Columns_Details.Col_Speed = i;
                            }
                            else if (Item == "DIRECTION")
                            {
                                minColumns = i;
                                Columns_Details.Col_Direction = i;
                            }

                            // Alternative column name
                            else if (Item == "HEADING")
                            {
                                minColumns = i;
                                Columns_Details.Col_Direction = i;
                            }

                            else if (Item == "AREA")
                            {
                                minColumns = i;
                                Columns_Details.Col_Radius = i;
                            }

                            else if (Item == "RADIUS")
                            {
                                minColumns = i;
                                Columns_Details.Col_Radius = i;
                            }
                            else if (Item == "FAR RADIUS")
                            {
                                minColumns = i;
                                Columns_Details.Col_Far_Radius = i;
                            }
                            else if (Item == "NEAR RADIUS")
                            {
                                minColumns = i;
                                Columns_Details.Col_Near_Radius = i;
                            }
                            else if (Item == "DESCRIPTION")
                            {
                                minColumns = i;
                                Columns_Details.Col_Description = i;
                            }
                        }

                        // The reader is closed before this early return. The Dispose at the end
                        // covers the paths that fall through or throw.
                        if ((Columns_Details.Col_Latitude > -1) && (Columns_Details.Col_Longitude > -1))
                        {
                            Reader.Close();
                            Reader.Dispose();

                            Columns_Details.minColumns = minColumns;

                            return Columns_Details;
                        }
                    }
                }
            }
            catch
            {
            }

            Reader.Dispose();

            return null;
        }


        /// <summary>
        /// Returns the column's text with double quotes removed. It returns Default when the index
        /// is negative or past the end, or when a null array makes the access throw inside the try.
        /// </summary>
        static public string GetValueDefault(string[] ParamsArray, int column, string Default)
        {
            try
            {
                if (column >= 0 && column < ParamsArray.Length)
                {
                    return ParamsArray[column].Replace("\"", "");
                }
            }
            catch
            {

            }
            return Default;
        }



        
        /// <summary>
        /// Formats Total_Time_In_Seconds from the TimeSpan's hour, minute and second parts, so 3725
        /// gives "01:02:05". Passing UInt32.MaxValue as Total_All_Seconds_With_Speed_Limit selects
        /// the shorter message without that figure.
        /// </summary>
        static public string Get_Speed_Limit_Statistics_Event_Description(byte Max_Speed, uint Total_Time_In_Seconds, uint Total_All_Seconds_With_Speed_Limit)
        {
            try
            {
                TimeSpan t = TimeSpan.FromSeconds(Convert.ToDouble(Total_Time_In_Seconds));

                string Val = "";
                Val += t.Hours.ToString("00") + ":";
                Val += t.Minutes.ToString("00") + ":";
                Val += t.Seconds.ToString("00");

                string Result;

                if (Total_All_Seconds_With_Speed_Limit != UInt32.MaxValue)
                {
                    Result = string.Format("Total Time : {0} , Max Speed : {1} , Total All Seconds With Speed Limit {2}", Val, Max_Speed.ToString(), Total_All_Seconds_With_Speed_Limit);
                }
                else
                { 
                    Result = string.Format("Total Time : {0} , Max Speed : {1}", Val, Max_Speed.ToString());
                }

                return Result;

            }
            catch 
            {
            }


            return "";
        }
}





    
}
