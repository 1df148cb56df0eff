/*
 * Loads a firmware description from an INI file through the Win32 profile functions. A file whose
 * extension starts with ".ncr" is first DES-decrypted into a temporary INI. The constructor drives
 * the work in order: decrypt if needed, list the sections, then let Get_Section_Data turn each
 * section into a Section_Data_Object. That object holds an information block with ID 0xFFFD plus
 * one framed block per numeric key, each built by ConvertToDataArray. Afterwards, Get_Block_Data
 * serves framed blocks by section and ID, and Calculate_Progress_Percentage maps an ID onto the
 * section's ID range. Is_File_Valid tells the caller whether at least one section was loaded.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;
using System.IO;
using System.Security.Cryptography;

namespace IFlash_Monitor
{
    /// <summary>
    /// One block's ID, its hex text as read from the INI, and the framed bytes that
    /// ConvertToDataArray built from both.
    /// </summary>
    public class Block_Data_Object
    {
        public ushort Block_ID;
        public string Block_Data;
        public byte[] Block_Data_Array;

        public Block_Data_Object(ushort _Block_ID, string _Block_Data, byte[] _Block_Data_Array)
        {
            Block_ID = _Block_ID;
            Block_Data = _Block_Data;
            Block_Data_Array = _Block_Data_Array;
        }
    }

    /// <summary>
    /// One INI section. Its block list starts with the 0xFFFD information block, followed by the
    /// numeric keys in file order.
    /// </summary>
    public class Section_Data_Object
    {
        public string Section_Name;                                 // Represents INI Section name (ECU name)
        /// <summary>
        /// Both bounds come only from numeric keys, so the 0xFFFD information block is not counted
        /// in them.
        /// </summary>
        public ushort Minimal_Value;                                // Minimal value of all block's IDs
        public ushort Maximal_Value;                                // Maximal value of all block's IDs

        public List<Block_Data_Object> Data_Blocks_List;            // Including Start Block, End Block, Block Data and Block ID of Section

        public Section_Data_Object(string _Section_Name)
        {
            Section_Name = _Section_Name;
            Minimal_Value = 0;
            Maximal_Value = 0;
            Data_Blocks_List = new List<Block_Data_Object>();
        }

        /// <summary>
        /// The result falls from 100 to 0 as the ID rises: with Minimal 10 and Maximal 20, ID 15
        /// gives 50, ID 10 gives 100 and ID 20 gives 0. Sections built by Get_Section_Data always
        /// have Minimal != Maximal, so the divisor is non-zero.
        /// </summary>
        public float Calculate_Progress_Percentage(int BlockID)
        {
            if (BlockID < Minimal_Value)
            {
                BlockID = Minimal_Value;
            }
            if (BlockID > Maximal_Value)
            {
                BlockID = Maximal_Value;
            }

            float Progress = 0;
            // The ID was clamped above, so the result stays within 0..100.
            Progress = (float)((Maximal_Value - BlockID) * 100.0) / (Maximal_Value - Minimal_Value);

            return Progress;
        }
    }

    /// <summary>
    /// Owns the parsed sections. All parsing happens in the constructor; the public methods only
    /// read Sections_Data_List afterwards.
    /// </summary>
    public class Version_Upgrade_Manager
    {
        public List<Section_Data_Object> Sections_Data_List;

        /// <summary>
        /// Stays false unless the file was found and Update_Object_Data loaded at least one
        /// section.
        /// </summary>
        public bool Is_File_Valid;

        [DllImport("kernel32.dll")]
        private static extern int GetPrivateProfileString(string lpAppName, string lpKeyName, string lpDefault, System.Text.StringBuilder lpReturnedString, int nSize, string lpFileName);

        [DllImport("kernel32.dll")]
        private static extern bool WritePrivateProfileString(string lpAppName, string lpKeyName, string lpString, string lpFileName);
        
        /// <summary>
        /// The ANSI entry point is named explicitly because the result goes into a raw byte buffer
        /// that is decoded with Encoding.Default.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "GetPrivateProfileSectionNamesA")]
        private static extern int GetPrivateProfileSectionNames(byte[] lpszReturnBuffer, int nSize, string lpFileName);

        [DllImport("kernel32.dll")]
        private static extern int GetPrivateProfileInt(string lpAppName, string lpKeyName, int nDefault, string lpFileName);

        [DllImport("kernel32.dll")]
        private static extern int GetPrivateProfileSection(string lpAppName, byte[] lpReturnString, int nSize, string lpFileName);

        #region Constructor

        /// <summary>
        /// Never throws: any failure is swallowed and shows up only as Is_File_Valid remaining
        /// false.
        /// </summary>
        public Version_Upgrade_Manager(string Original_File_Path)
        {
            string INI_File_Path = "";
            bool Need_To_Delete_Decrypted_File = false;

            Sections_Data_List = new List<Section_Data_Object>();

            try
            {
                // Only the extension is checked; the file contents are not inspected.
                if (Check_If_File_Is_Encrypted(Original_File_Path))
                {
                    INI_File_Path = Decrypt_File(Original_File_Path);
                    Need_To_Delete_Decrypted_File = true;
                }
                else
                {
                    INI_File_Path = Original_File_Path;
                    Need_To_Delete_Decrypted_File = false;
                }

                // Decrypt_File returns "" on failure, so File.Exists fails and parsing is skipped.
                if (File.Exists(INI_File_Path) && Update_Object_Data(INI_File_Path))
                {
                    if (Need_To_Delete_Decrypted_File)
                    {
                        File.Delete(INI_File_Path);
                    }
                    Is_File_Valid = true;
                }
            }
            catch
            {
            }
        }

        #endregion Constructor

        #region PUBLIC Methods

        #region Get_Block_Data

        /// <summary>
        /// Looks up the section by exact, case-sensitive name, then the block by ID, and returns
        /// the framed bytes stored for it.
        /// </summary>
        public byte[] Get_Block_Data(ushort BlockID, string Section_Name)
        {
            for (int Section_Object_ID = 0; Section_Object_ID < Sections_Data_List.Count; Section_Object_ID++)
            {
                if (Sections_Data_List[Section_Object_ID].Section_Name == Section_Name)
                {
                    // Inside a known section, ID 0xFFFF returns the single byte 0x01 instead of a
                    // framed block.
                    if (BlockID == 0xFFFF)
                    {
                        return new byte[1] { 0x01 };
                    }

                    for (int Data_Block_ID = 0; Data_Block_ID < Sections_Data_List[Section_Object_ID].Data_Blocks_List.Count; Data_Block_ID++)
                    {
                        if (BlockID == Sections_Data_List[Section_Object_ID].Data_Blocks_List[Data_Block_ID].Block_ID)
                        {
                            return Sections_Data_List[Section_Object_ID].Data_Blocks_List[Data_Block_ID].Block_Data_Array;
                        }
                    }
                }
            }

            // An unknown section or block ID gets a framed block of 256 0xFF data bytes under the
            // requested ID.
            return ConvertToDataArray(BlockID, Get_Empty_Block_Data());
        }

        #endregion Get_Block_Data

        #region Get_Version_Boot_Name

        // Return list of all the section (Version=VERSION_X.X.X Boot=BOOT_X.X.X)
        public List<string> Get_Sections_Names_List()
        {
            try
            {
                // Names are returned in load order; when no section was loaded, the method returns
                // null rather than an empty list.
                List<string> Sections_List = new List<string>();
                for (int i = 0; i < Sections_Data_List.Count; i++)
                {
                    Sections_List.Add(Sections_Data_List[i].Section_Name);
                }

                if (Sections_List.Count > 0)
                {
                    return Sections_List;
                }
            }
            catch (Exception)
            {
            }

            return null;
        }

        #endregion Get_Version_Boot_Name

        #region Calculate_Progress_Percentage

        /// <summary>
        /// Same clamping and formula as Section_Data_Object.Calculate_Progress_Percentage, applied
        /// to the section matched by name; an unknown section gives 0.
        /// </summary>
        public float Calculate_Progress_Percentage(ushort BlockID, string Section_Name)
        {
            for (int Section_Object_ID = 0; Section_Object_ID < Sections_Data_List.Count; Section_Object_ID++)
            {
                if (Sections_Data_List[Section_Object_ID].Section_Name == Section_Name)
                {
                    if (BlockID < Sections_Data_List[Section_Object_ID].Minimal_Value)
                    {
                        BlockID = Sections_Data_List[Section_Object_ID].Minimal_Value;
                    }
                    if (BlockID > Sections_Data_List[Section_Object_ID].Maximal_Value)
                    {
                        BlockID = Sections_Data_List[Section_Object_ID].Maximal_Value;
                    }

                    float Progress = 0;
                    Progress = (float)((Sections_Data_List[Section_Object_ID].Maximal_Value - BlockID) * 100.0) / (Sections_Data_List[Section_Object_ID].Maximal_Value - Sections_Data_List[Section_Object_ID].Minimal_Value);
                    
                    return Progress;
                }
            }
            return 0;
        }

        #endregion Calculate_Progress_Percentage

        #endregion PUBLIC Methods

        #region PRIVATE Methods

        #region Update_Object_Data

        /// <summary>
        /// Succeeds only if at least one section yields a usable Section_Data_Object; the others
        /// are silently dropped.
        /// </summary>
        private bool Update_Object_Data(string Original_File_Path)
        {
            try
            {
                List<string> Sections_List = Get_Sections_List(Original_File_Path);
                if ((Sections_List != null) && (Sections_List.Count > 0))
                {
                    for (int SectionID = 0; SectionID < Sections_List.Count; SectionID++)
                    {
                        Section_Data_Object Section_Data = Get_Section_Data(Original_File_Path, Sections_List[SectionID]);
                        if (Section_Data != null)
                        {
                            Sections_Data_List.Add(Section_Data);
                        }
                    }

                    if (Sections_Data_List.Count > 0)
                    {
                        return true;
                    }
                }
            }
            catch
            {
            }

            return false;
        }

        #endregion Update_Object_Data

        #region Get_Section_Data

        /// <summary>
        /// Returns null for a section with no keys or with fewer than two distinct numeric block
        /// IDs.
        /// </summary>
        private Section_Data_Object Get_Section_Data(string INI_Path, string Section_Name)
        {
            Section_Data_Object Return_Value = new Section_Data_Object(Section_Name);

            List<string> Sections_Keys_List = Get_Section_Keys(INI_Path, Section_Name);

            bool Values_Boundry_Updated = false;
            string Block_Data_Hex = "";
            ushort Block_ID = 0;

            if ((Sections_Keys_List != null) && (Sections_Keys_List.Count > 0))
            {
                // Write Block Information :
                Block_ID = 0xFFFD;
                // The information block is added first, under the reserved ID 0xFFFD, built from
                // the Blocks, CRC and HardwareID keys.
                Block_Data_Hex = Prepere_Block_Information_Data(Section_Name, INI_Path);
                Return_Value.Data_Blocks_List.Add(new Block_Data_Object(Block_ID, Block_Data_Hex, ConvertToDataArray(Block_ID, Block_Data_Hex)));

                // Write INI sections data
                for (int Key_ID = 0; Key_ID < Sections_Keys_List.Count; Key_ID++)
                {
                    try
                    {
                        // Non-numeric keys such as Blocks, CRC or HardwareID, and IDs above 65535,
                        // make Convert.ToUInt16 throw; the empty catch below skips that key only.
                        Block_ID = Convert.ToUInt16(Sections_Keys_List[Key_ID]);
                        Block_Data_Hex = IniReadValue(INI_Path, Section_Name, Sections_Keys_List[Key_ID], "");
                        Return_Value.Data_Blocks_List.Add(new Block_Data_Object(Block_ID, Block_Data_Hex, ConvertToDataArray(Block_ID, Block_Data_Hex)));

                        // The first numeric key seeds both bounds, so an ID of 0 isn't confused
                        // with the initial zeros.
                        if (Values_Boundry_Updated == false)
                        {
                            Return_Value.Minimal_Value = Block_ID;
                            Return_Value.Maximal_Value = Block_ID;
                            Values_Boundry_Updated = true; 
                        }
                        else
                        {
                            if (Block_ID < Return_Value.Minimal_Value)
                            {
                                Return_Value.Minimal_Value = Block_ID;
                            }
                            if (Block_ID > Return_Value.Maximal_Value)
                            {
                                Return_Value.Maximal_Value = Block_ID;
                            }
                        }
                    }
                    catch { }
                }
                // With no numeric keys both bounds stay 0, and a single ID makes them equal; both
                // cases are rejected here, which keeps the progress divisor non-zero.
                if ((Return_Value.Data_Blocks_List.Count > 0) && (Return_Value.Minimal_Value != Return_Value.Maximal_Value))
                {
                    Return_Value.Section_Name = Section_Name;
                    return Return_Value;
                }
            }

            return null;
        }

        /// <summary>
        /// Concatenates the raw Blocks text, the CRC text and the HardwareID as four hex digits; a
        /// missing key simply adds nothing.
        /// </summary>
        private string Prepere_Block_Information_Data(string Section_Name, string IniPath)
        {
            // { Number_Of_Blocks (2 bytes), CRC32 (8 bytes), Software_Version (2 bytes) }
            string Result = "";
            int Output_Size = 5000;
            // The size includes the terminating null, so at most 9 characters of CRC text are
            // kept.
            int CRC_Output_Size = 10;
            StringBuilder Builder_String = new StringBuilder(Output_Size);
            StringBuilder CRC_Builder_String = new StringBuilder(CRC_Output_Size);
            if (Version_Upgrade_Manager.GetPrivateProfileString(Section_Name, "Blocks", "", Builder_String, Output_Size, IniPath) != 0)
            {
                Result += Builder_String.ToString();
            }
            if (Version_Upgrade_Manager.GetPrivateProfileString(Section_Name, "CRC", "", CRC_Builder_String, CRC_Output_Size, IniPath) != 0)
            {
                Result += CRC_Builder_String.ToString();
            }

            int value = Version_Upgrade_Manager.GetPrivateProfileInt(Section_Name, "HardwareID", 0, IniPath);
            if (value > 0)
            {
                // For example, a HardwareID of 26 appends "001A"; zero, negative or missing values
                // append nothing.
                Result += value.ToString("X4");
            }

            return Result;
        }

        #endregion Get_Section_Data

        #region Get_Sections_List

        /// <summary>
        /// Returns the non-empty section names, or null when there are none or any step throws.
        /// </summary>
        private List<string> Get_Sections_List(string iniFile)
        {
            try
            {
                List<string> Sections_List = new List<string>();

                FileInfo fi = new FileInfo(iniFile);
                long iSize = fi.Length;
                // The file length is used as the buffer size because the list of section names
                // can't be longer than the file itself.
                Byte[] b = new Byte[iSize]; // Temp array
                // i is the number of characters copied into the buffer, so only that part is
                // decoded.
                int i = GetPrivateProfileSectionNames(b, (int)iSize, iniFile);

                string SECS = System.Text.Encoding.Default.GetString(b, 0, i);
                // Names are separated by null characters and the list ends with an extra null, so
                // the empty entries are dropped below.
                string[] SectionsKeysTemp = SECS.Split('\0');

                for (int j = 0; j < SectionsKeysTemp.Length; j++)
                {
                    if (SectionsKeysTemp[j] != "")
                        Sections_List.Add(SectionsKeysTemp[j]);
                }
                if (Sections_List.Count > 0)
                {
                    return Sections_List;
                }
            }
            catch
            {
            }

            return null;
        }

        #endregion Get_Sections_List

        #region Get_Section_Keys

        // Get Section Key and Value (Block and BlockData)
        private List<string> Get_Section_Keys(string iniFile, string Section)
        {
            try
            {
                FileInfo fi = new FileInfo(iniFile);
                long iSize1 = fi.Length;
                List<string> SectionsKeys = new List<string>();
                Byte[] b1 = new Byte[iSize1]; // Temp array
                // The section comes back as "key=value" entries separated by nulls; the buffer is
                // again sized to the file length.
                int i = GetPrivateProfileSection(Section, b1, (int)iSize1, iniFile);
                string SECS = System.Text.Encoding.Default.GetString(b1, 0, i);
                string[] SectionsKeysTemp = SECS.Split('\0');
                for (int j = 0; j < SectionsKeysTemp.Length; j++)
                {
                    // Only the text before '=' is kept. An entry without '=' makes Substring
                    // throw, and the catch then returns null for the whole section.
                    if (SectionsKeysTemp[j] != "")
                        SectionsKeys.Add(SectionsKeysTemp[j].Substring(0, SectionsKeysTemp[j].IndexOf("=")));
                }

                if (SectionsKeys.Count > 0)
                {
                    return SectionsKeys;
                }
            }
            catch
            {
            }

            return null;
        }

        #endregion Get_Section_Keys

        #region Check_If_File_Is_Encrypted

        private bool Check_If_File_Is_Encrypted(string Original_File_Path)
        {
            string File_Extension = Path.GetExtension(Original_File_Path);
            // The first four characters of the extension are compared without case, so ".NCR" and
            // ".ncrx" both match, while ".nc" and a missing extension do not.
            if (string.Compare(File_Extension, 0, ".ncr", 0, 4, StringComparison.OrdinalIgnoreCase) == 0)
            {
                return true;
            }

            return false;
        }

        #endregion Check_If_File_Is_Encrypted

        #region Decrypt_File

        /// <summary>
        /// Decrypts the whole file into a fixed file in the temp folder and returns its path, or ""
        /// on any failure.
        /// </summary>
        private string Decrypt_File(string Original_File_Path)
        {
            try
            {
                string FileName = Original_File_Path;
                // The name is fixed, so each decryption overwrites the previous temporary copy.
                string Temp_File_Path = Path.GetTempPath() + "\\TempVersion.INI";

                // It really does not matter if the key and the IV here are hash values or not. They are symmetric.
                string HashValue = "CHANGEME";
                
                // Length of HashValue is needed to be for DES 8 chars (8 * 8 = 64 bit key)
                DESCryptoServiceProvider DES_Algorithm = new DESCryptoServiceProvider();
                // Key and IV are the same ASCII bytes; DES needs exactly 8 bytes, and any other
                // length makes this setter throw, which ends in the "" result.
                DES_Algorithm.Key = System.Text.Encoding.ASCII.GetBytes(HashValue);
                DES_Algorithm.IV = System.Text.Encoding.ASCII.GetBytes(HashValue);

                // Now stream it bro
                FileStream fstream = new FileStream(FileName, FileMode.Open, FileAccess.Read);
                ICryptoTransform decryptor = DES_Algorithm.CreateDecryptor();
                CryptoStream cstream = new CryptoStream(fstream, decryptor, CryptoStreamMode.Read);
                StreamWriter file_to_write = new StreamWriter(Temp_File_Path);
                // The decrypted bytes are read as text and written back out through StreamWriter,
                // so the temporary INI holds re-encoded text, not a byte-for-byte copy.
                StreamReader reader = new StreamReader(cstream);

                // Write decrypted data
                file_to_write.Write(reader.ReadToEnd());

                // Close the file
                file_to_write.Flush();
                file_to_write.Close();
                fstream.Close();
                cstream.Close();

                return Temp_File_Path;
            }
            catch
            {
            }
            return "";
        
        }

        #endregion Decrypt_File

        #region ConvertToDataArray

        /// <summary>
        /// Frames a block as 123, two ID bytes, one size byte, the data bytes, a checksum and 125.
        /// For Block 0x0102 and "AABB", the bytes are 01 02 02 AA BB; they sum to 362, giving
        /// checksum 0x6A, for 7B 01 02 02 AA BB 6A 7D, eight bytes.
        /// </summary>
        public byte[] ConvertToDataArray(int Block, string HexData)
        {
            byte[] DataArray = new byte[(HexData.Length / 2) + 6];
            int i = 0;
            int HexToInt = 0;
            int Sum = 0;
            // An odd-length hex string loses its last character, because only whole pairs are
            // counted.
            int DataSize = HexData.Length / 2;

            string BlockHex = IntToHex(Block, 4);
            // The size is kept to one byte, so a 256-byte block such as the empty-block filler is
            // sent with size 0.
            string DataSizeHex = IntToHex((DataSize % 256), 2);
            string DataToCS = BlockHex + DataSizeHex + HexData;

            DataArray[0] = (byte)123;

            // DataSize + 3 pairs cover the two ID bytes, the size byte and the data, which are
            // exactly the bytes the checksum covers.
            for (; i < DataSize + 3; i++)
            {
                HexToInt = Convert.ToInt16(DataToCS.Substring(i * 2, 2), 16);
                DataArray[i + 1] = (byte)HexToInt;
                Sum += HexToInt;
            }

            DataArray[DataSize + 4] = (byte)(Sum % 256);
            DataArray[DataSize + 5] = (byte)125;

            return DataArray;
        }

        #endregion ConvertToDataArray

        #region IntToHex

        /// <summary>
        /// Formats in uppercase hex and pads with leading zeros to at least Digits characters, but
        /// never shortens: 5 with 2 gives "05", 0xFFFD with 4 gives "FFFD".
        /// </summary>
        public string IntToHex(int Value, int Digits)
        {
            string ToHex = Value.ToString("X");
            for (; ToHex.Length < Digits; ToHex = "0" + ToHex);

            return ToHex;
        }

        #endregion IntToHex

        #region IniReadValue

        /// <summary>
        /// Reads one key through a 600-character buffer, so at most 599 characters are returned.
        /// </summary>
        private string IniReadValue(string Original_File_Path, string Section, string Key, string Default)
        {
            string Result;
            StringBuilder temp = new StringBuilder(600);
            if (Version_Upgrade_Manager.GetPrivateProfileString(Section, Key, Default, temp, 600, Original_File_Path) != 0)
            {
                Result = temp.ToString();
            }
            else
            {
                // A missing or empty value (zero characters copied) is replaced by the 256-byte
                // all-0xFF filler instead of the given default.
                Result = Get_Empty_Block_Data();
            }

            return Result;
        }

        /// <summary>
        /// Builds 512 'F' characters, which ConvertToDataArray turns into 256 data bytes of 0xFF.
        /// </summary>
        private string Get_Empty_Block_Data()
        {
            string Data = "";
            for (int i = 0; i < 256; i++ )
            {
                Data += "FF";
            }

            return Data;
        }

        #endregion IniReadValue

        #endregion PRIVATE Methods
    }
}
