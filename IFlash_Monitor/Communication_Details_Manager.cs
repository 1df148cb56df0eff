/*
 * Tracks which device model and protocol flavour the monitor talks to, as one static state that
 * every method here reads or changes. Each model has a SEARCH state, used while probing, and a
 * matching found state. Try_Search_Next_Communication_Type steps through the SEARCH states.
 * Save_Current_Communication_Type turns the current SEARCH state into its found twin and writes it
 * to the registry with the Comm_Number string. Init_Communication_Details_Manager loads the saved
 * state at start-up, and Reset_Communication_Type puts the search back at its first state.
 */
namespace IFlash_Monitor
{
    /// <summary>
    /// Holds the current unit model and protocol flavour in one static field. The same value
    /// selects the device id, the Zaltazo flag, the retry and timeout values and the description
    /// text.
    /// </summary>
    class Communication_Details_Manager
    {
        /// <summary>
        /// Each model's SEARCH and found states map to the same one of these ids in both
        /// Get_Device_ID and Get_Communication_Details.
        /// </summary>
        public const byte I_FLASH_DEVICE_ID = 24;
        public const byte SUPER_SMART_FLASH_DEVICE_ID = 33;
        public const byte M_FLASH_DEVICE_ID = 36;
        public const byte I_POLY_40K_DEVICE_ID = 32;

        /// <summary>
        /// The NOT_FOUND pair is used for exactly the seven SEARCH states, so a probe gives up
        /// after 1 send with a wait of 25. The FOUND pair (3 sends, 300) is used for every other
        /// value, including states not listed.
        /// </summary>
        private const int MAX_RETRIES_TO_SEND_MESSAGE_WHEN_DEVICE_FOUND = 3;
        private const int MAX_TIMEOUT_TO_WAIT_FOR_MESSAGE_RESPONE_WHEN_DEVICE_FOUND = 300;
        private const int MAX_RETRIES_TO_SEND_MESSAGE_WHEN_DEVICE_NOT_FOUND = 1;
        private const int MAX_TIMEOUT_TO_WAIT_FOR_MESSAGE_RESPONE_WHEN_DEVICE_NOT_FOUND = 25;


        /// <summary>
        /// Static and shared by every method here. Until Init_Communication_Details_Manager or
        /// Reset_Communication_Type runs, it holds the enum type's default value.
        /// </summary>
        private static Search_Communication_Type_Options Communication_Type_Search_Object;



        /// <summary>
        /// Meant to run before the getters, so that they reflect the state saved by an earlier
        /// Save_Current_Communication_Type.
        /// </summary>
        public static void Init_Communication_Details_Manager()
        {
            try
            {
                // Whatever value the registry settings hold is taken as is, whether it is a SEARCH
                // state or a found state.
                Communication_Type_Search_Object = Registry_Manager.Registry_Settings.Communication_Type;

            }
            catch
            {
                // If reading the settings throws, the manager starts at the first state of the
                // search cycle, the same state that Reset_Communication_Type sets.
                Communication_Type_Search_Object = Search_Communication_Type_Options.SEARCH_I_FLASH_ZALTAZO;
            }
        }



        /// <summary>
        /// Returns a new object on each call. The second argument is true for Zaltazo states and
        /// for the default.
        /// </summary>
        public static Communication_Details_Object Get_Communication_Details()
        {
            // Search and found twins give equal objects. For example, SEARCH_I_POLY_40K_GENERIC
            // and I_POLY_40K_GENERIC both give (32, false).
            switch (Communication_Type_Search_Object)
            {
                case Search_Communication_Type_Options.SEARCH_I_FLASH_GENERIC:
                    return new Communication_Details_Object(I_FLASH_DEVICE_ID, false);

                case Search_Communication_Type_Options.I_FLASH_GENERIC:
                    return new Communication_Details_Object(I_FLASH_DEVICE_ID, false);

                case Search_Communication_Type_Options.SEARCH_I_POLY_40K_GENERIC:
                    return new Communication_Details_Object(I_POLY_40K_DEVICE_ID, false);

                case Search_Communication_Type_Options.I_POLY_40K_GENERIC:
                    return new Communication_Details_Object(I_POLY_40K_DEVICE_ID, false);

                case Search_Communication_Type_Options.SEARCH_M_FLASH_GENERIC:
                    return new Communication_Details_Object(M_FLASH_DEVICE_ID, false);

                case Search_Communication_Type_Options.M_FLASH_GENERIC:
                    return new Communication_Details_Object(M_FLASH_DEVICE_ID, false);

                case Search_Communication_Type_Options.SEARCH_I_FLASH_ZALTAZO:
                    return new Communication_Details_Object(I_FLASH_DEVICE_ID, true);

                case Search_Communication_Type_Options.I_FLASH_ZALTAZO:
                    return new Communication_Details_Object(I_FLASH_DEVICE_ID, true);

                case Search_Communication_Type_Options.SEARCH_I_POLY_40K_ZALTAZO:
                    return new Communication_Details_Object(I_POLY_40K_DEVICE_ID, true);

                case Search_Communication_Type_Options.I_POLY_40K_ZALTAZO:
                    return new Communication_Details_Object(I_POLY_40K_DEVICE_ID, true);

                case Search_Communication_Type_Options.SEARCH_M_FLASH_ZALTAZO:
                    return new Communication_Details_Object(M_FLASH_DEVICE_ID, true);

                case Search_Communication_Type_Options.M_FLASH_ZALTAZO:
                    return new Communication_Details_Object(M_FLASH_DEVICE_ID, true);


                case Search_Communication_Type_Options.SEARCH_SUPER_SMART_ZALTAZO:
                    return new Communication_Details_Object(SUPER_SMART_FLASH_DEVICE_ID, true);

                case Search_Communication_Type_Options.SUPER_SMART_ZALTAZO:
                    return new Communication_Details_Object(SUPER_SMART_FLASH_DEVICE_ID, true);

                // Any value not listed is treated as Zaltazo I-Flash.
                default:
                    return new Communication_Details_Object(I_FLASH_DEVICE_ID, true);
            }
        }







        /// <summary>
        /// Moves to the next search state. The order is I-Flash, I-Poly 40K, M-Flash, each with
        /// Zaltazo before generic, then Super Smart with Zaltazo only, which makes seven steps in
        /// a round. Returns true while more states remain.
        /// </summary>
        public static bool Try_Search_Next_Communication_Type()
        {
            // Traced from SEARCH_I_FLASH_ZALTAZO, the first six calls return true and end on
            // SEARCH_SUPER_SMART_ZALTAZO. The seventh call wraps the state back to
            // SEARCH_I_FLASH_ZALTAZO and returns false.
            switch (Communication_Type_Search_Object)
            {
                case Search_Communication_Type_Options.SEARCH_I_FLASH_ZALTAZO:
                    Communication_Type_Search_Object = Search_Communication_Type_Options.SEARCH_I_FLASH_GENERIC;                    
                    return true;                    

                case Search_Communication_Type_Options.SEARCH_I_FLASH_GENERIC:
                    Communication_Type_Search_Object = Search_Communication_Type_Options.SEARCH_I_POLY_40K_ZALTAZO;     
                    return true;                   

                case Search_Communication_Type_Options.SEARCH_I_POLY_40K_ZALTAZO:
                    Communication_Type_Search_Object = Search_Communication_Type_Options.SEARCH_I_POLY_40K_GENERIC;     
                    return true;

                case Search_Communication_Type_Options.SEARCH_I_POLY_40K_GENERIC:
                    Communication_Type_Search_Object = Search_Communication_Type_Options.SEARCH_M_FLASH_ZALTAZO;   
                    return true;

                case Search_Communication_Type_Options.SEARCH_M_FLASH_ZALTAZO:
                    Communication_Type_Search_Object = Search_Communication_Type_Options.SEARCH_M_FLASH_GENERIC;  
                    return true;

                case Search_Communication_Type_Options.SEARCH_M_FLASH_GENERIC:
                    Communication_Type_Search_Object = Search_Communication_Type_Options.SEARCH_SUPER_SMART_ZALTAZO;
                    return true;

                // This is the last state in the cycle. The state is reset to the start before
                // returning false, so a new search can begin without calling
                // Reset_Communication_Type.
                case Search_Communication_Type_Options.SEARCH_SUPER_SMART_ZALTAZO:
                    Communication_Type_Search_Object = Search_Communication_Type_Options.SEARCH_I_FLASH_ZALTAZO;
                    return false;

                // A found state or any unlisted value is left unchanged and gives false. Calling
                // this after Save_Current_Communication_Type therefore does not advance anything.
                default:
                    return false;
            }
        }


            



        /// <summary>
        /// Must be called while a SEARCH state is current for the conversion to take place. If a
        /// found state is current, no case matches and that state is saved as it is.
        /// </summary>
        public static void Save_Current_Communication_Type(string Comm_Number)
        {
            // Each SEARCH state becomes its found twin. This also switches
            // Get_Max_Retries_To_Send_Message from 1 to 3 and Get_Send_Message_Time_Interval from
            // 25 to 300.
            switch (Communication_Type_Search_Object)
            {
                case Search_Communication_Type_Options.SEARCH_I_FLASH_ZALTAZO:
                    Communication_Type_Search_Object = Search_Communication_Type_Options.I_FLASH_ZALTAZO;
                    break;


                case Search_Communication_Type_Options.SEARCH_I_FLASH_GENERIC:
                    Communication_Type_Search_Object = Search_Communication_Type_Options.I_FLASH_GENERIC;
                    break;


                case Search_Communication_Type_Options.SEARCH_I_POLY_40K_ZALTAZO:
                    Communication_Type_Search_Object = Search_Communication_Type_Options.I_POLY_40K_ZALTAZO;
                    break;


                case Search_Communication_Type_Options.SEARCH_I_POLY_40K_GENERIC:
                    Communication_Type_Search_Object = Search_Communication_Type_Options.I_POLY_40K_GENERIC;
                    break;


                case Search_Communication_Type_Options.SEARCH_M_FLASH_ZALTAZO:
                    Communication_Type_Search_Object = Search_Communication_Type_Options.M_FLASH_ZALTAZO;
                    break;


                case Search_Communication_Type_Options.SEARCH_M_FLASH_GENERIC:
                    Communication_Type_Search_Object = Search_Communication_Type_Options.M_FLASH_GENERIC;
                    break;

                case Search_Communication_Type_Options.SEARCH_SUPER_SMART_ZALTAZO:
                    Communication_Type_Search_Object = Search_Communication_Type_Options.SUPER_SMART_ZALTAZO;
                    break;
            }


            // Runs after the switch, so the registry gets the found state rather than the SEARCH
            // state. Init_Communication_Details_Manager later reads it back from the registry.
            Registry_Manager.Save_Application_Settings_In_Registry(Communication_Type_Search_Object, Comm_Number);       
        }





        /// <summary>
        /// After this call the probe values apply again: 1 retry and a wait of 25. Get_Device_ID
        /// then gives 24.
        /// </summary>
        public static void Reset_Communication_Type()
        {
            Communication_Type_Search_Object = Search_Communication_Type_Options.SEARCH_I_FLASH_ZALTAZO;
        }






        /// <summary>
        /// Returns the same id for the search and found versions of each model. For example, both
        /// SEARCH_M_FLASH_GENERIC and M_FLASH_ZALTAZO give 36.
        /// </summary>
        public static byte Get_Device_ID()
        {
            // The cases pair up by model: 24 for I-Flash, 32 for I-Poly 40K, 36 for M-Flash and 33
            // for Super Smart.
            switch (Communication_Type_Search_Object)
            {
                case Search_Communication_Type_Options.SEARCH_I_FLASH_GENERIC:
                    return I_FLASH_DEVICE_ID;

                case Search_Communication_Type_Options.I_FLASH_GENERIC:
                    return I_FLASH_DEVICE_ID;


                case Search_Communication_Type_Options.SEARCH_I_POLY_40K_GENERIC:
                    return I_POLY_40K_DEVICE_ID;

                case Search_Communication_Type_Options.I_POLY_40K_GENERIC:
                    return I_POLY_40K_DEVICE_ID;


                case Search_Communication_Type_Options.SEARCH_M_FLASH_GENERIC:
                    return M_FLASH_DEVICE_ID;

                case Search_Communication_Type_Options.M_FLASH_GENERIC:
                    return M_FLASH_DEVICE_ID;


                case Search_Communication_Type_Options.SEARCH_I_FLASH_ZALTAZO:
                    return I_FLASH_DEVICE_ID;

                case Search_Communication_Type_Options.I_FLASH_ZALTAZO:
                    return I_FLASH_DEVICE_ID;


                case Search_Communication_Type_Options.SEARCH_I_POLY_40K_ZALTAZO:
                    return I_POLY_40K_DEVICE_ID;

                case Search_Communication_Type_Options.I_POLY_40K_ZALTAZO:
                    return I_POLY_40K_DEVICE_ID;


                case Search_Communication_Type_Options.SEARCH_M_FLASH_ZALTAZO:
                    return M_FLASH_DEVICE_ID;

                case Search_Communication_Type_Options.M_FLASH_ZALTAZO:
                    return M_FLASH_DEVICE_ID;

                case Search_Communication_Type_Options.SEARCH_SUPER_SMART_ZALTAZO:
                    return SUPER_SMART_FLASH_DEVICE_ID;

                case Search_Communication_Type_Options.SUPER_SMART_ZALTAZO:
                    return SUPER_SMART_FLASH_DEVICE_ID;

                // A value not listed falls back to the I-Flash id, matching the default of
                // Get_Communication_Details.
                default:
                    return I_FLASH_DEVICE_ID;
            }                    
        }






        /// <summary>
        /// Generic states give false. Zaltazo states and any value not listed give true.
        /// </summary>
        public static bool Is_Zaltazo_Communication()
        {
            // The result always agrees with the second argument that Get_Communication_Details
            // passes for the same state.
            switch (Communication_Type_Search_Object)
            {
                case Search_Communication_Type_Options.SEARCH_I_FLASH_GENERIC:
                    return false;

                case Search_Communication_Type_Options.I_FLASH_GENERIC:
                    return false;


                case Search_Communication_Type_Options.SEARCH_I_POLY_40K_GENERIC:
                    return false;

                case Search_Communication_Type_Options.I_POLY_40K_GENERIC:
                    return false;


                case Search_Communication_Type_Options.SEARCH_M_FLASH_GENERIC:
                    return false;

                case Search_Communication_Type_Options.M_FLASH_GENERIC:
                    return false;


                case Search_Communication_Type_Options.SEARCH_I_FLASH_ZALTAZO:
                    return true;

                case Search_Communication_Type_Options.I_FLASH_ZALTAZO:
                    return true;


                case Search_Communication_Type_Options.SEARCH_I_POLY_40K_ZALTAZO:
                    return true;

                case Search_Communication_Type_Options.I_POLY_40K_ZALTAZO:
                    return true;


                case Search_Communication_Type_Options.SEARCH_M_FLASH_ZALTAZO:
                    return true;

                case Search_Communication_Type_Options.M_FLASH_ZALTAZO:
                    return true;

                case Search_Communication_Type_Options.SEARCH_SUPER_SMART_ZALTAZO:
                    return true;

                case Search_Communication_Type_Options.SUPER_SMART_ZALTAZO:
                    return true;

                default:
                    return true;
            }
        }








        /// <summary>
        /// Depends only on whether the state is one of the seven SEARCH states, not on the model.
        /// For example, SEARCH_M_FLASH_GENERIC gives 1 and M_FLASH_GENERIC gives 3.
        /// </summary>
        public static int Get_Max_Retries_To_Send_Message()
        {
            if ((Communication_Type_Search_Object == Search_Communication_Type_Options.SEARCH_I_FLASH_ZALTAZO) ||
               (Communication_Type_Search_Object == Search_Communication_Type_Options.SEARCH_I_FLASH_GENERIC) ||
               (Communication_Type_Search_Object == Search_Communication_Type_Options.SEARCH_I_POLY_40K_ZALTAZO) ||
               (Communication_Type_Search_Object == Search_Communication_Type_Options.SEARCH_I_POLY_40K_GENERIC) ||
               (Communication_Type_Search_Object == Search_Communication_Type_Options.SEARCH_M_FLASH_ZALTAZO) ||
               (Communication_Type_Search_Object == Search_Communication_Type_Options.SEARCH_M_FLASH_GENERIC) ||
               (Communication_Type_Search_Object == Search_Communication_Type_Options.SEARCH_SUPER_SMART_ZALTAZO))

                return MAX_RETRIES_TO_SEND_MESSAGE_WHEN_DEVICE_NOT_FOUND;


            // Reached by every found state and by any value outside the seven SEARCH states.
            return MAX_RETRIES_TO_SEND_MESSAGE_WHEN_DEVICE_FOUND;
        }




        /// <summary>
        /// Uses the same seven-state test as Get_Max_Retries_To_Send_Message, so the retry count
        /// and the wait always change together.
        /// </summary>
        public static int Get_Send_Message_Time_Interval()
        {
            if ((Communication_Type_Search_Object == Search_Communication_Type_Options.SEARCH_I_FLASH_ZALTAZO) ||
               (Communication_Type_Search_Object == Search_Communication_Type_Options.SEARCH_I_FLASH_GENERIC) ||
               (Communication_Type_Search_Object == Search_Communication_Type_Options.SEARCH_I_POLY_40K_ZALTAZO) ||
               (Communication_Type_Search_Object == Search_Communication_Type_Options.SEARCH_I_POLY_40K_GENERIC) ||
               (Communication_Type_Search_Object == Search_Communication_Type_Options.SEARCH_M_FLASH_ZALTAZO) ||
               (Communication_Type_Search_Object == Search_Communication_Type_Options.SEARCH_M_FLASH_GENERIC) ||
               (Communication_Type_Search_Object == Search_Communication_Type_Options.SEARCH_SUPER_SMART_ZALTAZO))

                return MAX_TIMEOUT_TO_WAIT_FOR_MESSAGE_RESPONE_WHEN_DEVICE_NOT_FOUND;


            // For example, I_FLASH_ZALTAZO reaches this line and gets 300, while
            // SEARCH_I_FLASH_ZALTAZO returns 25 above.
            return MAX_TIMEOUT_TO_WAIT_FOR_MESSAGE_RESPONE_WHEN_DEVICE_FOUND;
        }



        


        /// <summary>
        /// True for both flavours of I-Poly 40K, in both search and found form, and false for every
        /// other value.
        /// </summary>
        public static bool Is_Current_Device_Is_IPoly_Device()
        {
            if ((Communication_Type_Search_Object == Search_Communication_Type_Options.SEARCH_I_POLY_40K_ZALTAZO) ||
                (Communication_Type_Search_Object == Search_Communication_Type_Options.SEARCH_I_POLY_40K_GENERIC) ||
                (Communication_Type_Search_Object == Search_Communication_Type_Options.I_POLY_40K_ZALTAZO) ||
                (Communication_Type_Search_Object == Search_Communication_Type_Options.I_POLY_40K_GENERIC))
                return true;

            return false;
        }





        /// <summary>
        /// Each text starts with "Search" only for SEARCH states, so the text shows whether probing
        /// is still in progress.
        /// </summary>
        public static string Get_Current_Device_Description()
        {
            switch (Communication_Type_Search_Object)
            {
                case Search_Communication_Type_Options.SEARCH_I_FLASH_GENERIC:
                    return "Search Generic IFlash";

                case Search_Communication_Type_Options.I_FLASH_GENERIC:
                    return "Generic IFlash";


                case Search_Communication_Type_Options.SEARCH_I_POLY_40K_GENERIC:
                    return "Search Generic IPoly 40K";

                case Search_Communication_Type_Options.I_POLY_40K_GENERIC:
                    return "Generic IPoly 40K";


                case Search_Communication_Type_Options.SEARCH_M_FLASH_GENERIC:
                    return "Search Generic MFlash";

                case Search_Communication_Type_Options.M_FLASH_GENERIC:
                    return "Generic MFlash";


                case Search_Communication_Type_Options.SEARCH_I_FLASH_ZALTAZO:
                    return "Search Zaltazo IFlash";

                case Search_Communication_Type_Options.I_FLASH_ZALTAZO:
                    return "Zaltazo IFlash";


                case Search_Communication_Type_Options.SEARCH_I_POLY_40K_ZALTAZO:
                    return "Search Zaltazo IPoly 40K";

                case Search_Communication_Type_Options.I_POLY_40K_ZALTAZO:
                    return "Zaltazo IPoly 40K";


                case Search_Communication_Type_Options.SEARCH_M_FLASH_ZALTAZO:
                    return "Search Zaltazo MFlash";

                case Search_Communication_Type_Options.M_FLASH_ZALTAZO:
                    return "Zaltazo MFlash";


                case Search_Communication_Type_Options.SEARCH_SUPER_SMART_ZALTAZO:
                    return "Search Zaltazo SuperSmart Flash";

                case Search_Communication_Type_Options.SUPER_SMART_ZALTAZO:
                    return "Zaltazo SuperSmart Flash";

                // A value not listed gives "Generic IFlash".
                default:
                    return "Generic IFlash";
            }

            
        }





    }
}
