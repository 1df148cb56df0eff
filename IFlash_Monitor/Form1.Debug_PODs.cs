/*
 * Builds a synthetic set of test PODs and hands it to the form's display code. The form's map,
 * grid and count label are cleared first. Then one POD_Struct is made for each id from 1 up to
 * Get_Max_PODs_Allowed(). Forty ids get a fixed coordinate, and every other id gets values from
 * counters that advance on each pass. Each POD goes into a fresh GUI_Settings_Object with a
 * matching grid row and map icon, and ADD_PODs_To_GUI receives the whole set at the end. Which ids
 * are fixed depends on Communication_Details_Manager.Is_Current_Device_Is_IPoly_Device(): ids 1,
 * 1000 … 39000 on that device, or 1, 10 … 390 otherwise.
 */
using System;
using System.Collections.Concurrent;
using System.Windows.Forms;
using System.IO.Ports;
using System.Resources;
using System.Net.NetworkInformation;
using System.Data.SqlClient;
using System.Net.Sockets;
using System.Data.SQLite;


namespace IFlash_Monitor
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Event handler, so the sender and event arguments are not read. Each run rebuilds the
        /// whole POD set from nothing and depends on no earlier run. What the user sees afterwards
        /// is exactly what this loop generated, in id order.
        /// </summary>
        private void Fill_PODs_For_Debug(object sender, EventArgs e)
        {
            // Clearing the map, the grid rows and the count label before generating means repeated
            // runs replace the previous test set rather than stacking a second copy on top of it.
            // ADD_PODs_To_GUI then fills these controls again from GUI_Settings.
            lorveVel1.Remove_All_PODs_From_Map();
            PODS_Grid.Rows.Clear();
            // The label is reset to "0" here, and this method never writes a count itself. Any
            // total shown after the run has to be set by code that processes GUI_Settings.
            Total_Valid_PODS_Label.Text = "0";

            // A new settings object is made on every call, so its three lists hold only the PODs
            // generated in this run. They are filled in step: entry i of PODs_List, Rows_List and
            // Map_Icons_List all describe the same POD.
            GUI_Settings_Object GUI_Settings = new GUI_Settings_Object();

            // The counters below hold the rotating values for PODs that have no fixed entry. All
            // of them advance once per loop pass, fixed or not, so the value a POD gets depends
            // only on its id. POD 1 is fixed in both branches, so these start values themselves
            // are never stored. The first rotating POD, id 2, sees them after one step.
            Byte POD_Type = 0;

            // Latitude and longitude rise by 1000 per pass, and the wrap checks below reset each
            // one to this same start value. Worked example: POD 2 gets latitude 32124456 and
            // longitude 34124456, and POD 3 gets 32125456 and 34125456.
            Int32 POD_Latitude = 32123456;
            Int32 POD_Longitude = 34123456;
            // Heading starts at 0 and cycles through 0 to 359. POD n receives (n - 1) mod 360, so
            // POD 2 gets 1 and POD 361 gets 0 again.
            UInt16 POD_Heading = 0;
            // Speed cycles through 1 to 90. POD n receives ((n - 1) mod 90) + 1, so POD 90 gets 90
            // and POD 91 gets 1.
            Byte POD_Speed = 1;
            // Area starts at 0, but only POD 1 would read that value, and POD 1 is fixed. Rotating
            // PODs therefore see areas 1 to 254: POD n (n ≥ 2) gets ((n - 2) mod 254) + 1, so POD
            // 255 gets 254 and POD 256 gets 1.
            Byte POD_Area = 0;
            // The upper bound is read once, before the loop, so the number of PODs generated is
            // fixed for the whole run. If it is zero or negative the loop body never runs, and
            // ADD_PODs_To_GUI receives empty lists.
            Int32 Max_PODs_Allowed = Get_Max_PODs_Allowed();


            // POD_Id is unsigned and the bound is signed, so the comparison is done with both
            // widened to long. A negative bound then simply ends the loop instead of wrapping to a
            // huge unsigned value. Ids start at 1, and that id appears among the fixed entries of
            // both branches.
            for (UInt32 POD_Id = 1; POD_Id <= Max_PODs_Allowed; POD_Id++)
            {
                // A new struct is filled on each pass. Every field set below is written in both
                // branches, so no POD keeps default values for position, heading, speed, area,
                // type or the two radios fields.
                POD_Struct New_POD = new POD_Struct();

                // The device check is made again on every pass rather than once before the loop.
                // The two branches differ only in which ids are fixed: multiples of 1000 here,
                // multiples of 10 in the else branch, with id 1 fixed in both. Both use the same
                // forty coordinate pairs in the same order.
                if (Communication_Details_Manager.Is_Current_Device_Is_IPoly_Device() == true)
                {
                    // Fixed POD 1 has the first coordinate pair. Every fixed entry in both
                    // branches uses heading 9999, speed 30, area 0, type 3 and zero for both
                    // radios fields. Only latitude and longitude change from one fixed entry to
                    // the next.
                    if (POD_Id == 1)
                    {
                        // The fixed coordinates are absolute values, not offsets from the rotating
                        // counters. A fixed POD therefore sits apart from its neighbours in the id
                        // sequence, and the counters are not touched by this assignment.
                        New_POD.POD_Latitude = 31992811;
                        New_POD.POD_Longitude = 34751583;
                        // The fixed heading is 9999, which lies outside the 0 to 359 range the
                        // rotating counter produces. Display or icon code that reads POD_Heading
                        // has to cope with both kinds of value.
                        New_POD.POD_Heading = 9999;
                        New_POD.POD_Speed = 30;
                        New_POD.POD_Area = 0;
                        New_POD.POD_Type = 3;
                        // Both radios fields are 0 for fixed PODs, while rotating PODs get 15 and
                        // 5. This gives the two groups visibly different alert settings in the
                        // generated data.
                        New_POD.POD_Far_Alert_Radios = 0;
                        New_POD.POD_Near_Alert_Radios = 0;
                    }
                    else if (POD_Id == 1000)
                    {
                        // On this device POD 1000 gets the second coordinate pair. If the bound is
                        // below 1000, POD 1 is the only fixed POD and all others come from the
                        // counters.
                        New_POD.POD_Latitude = 31991390;
                        New_POD.POD_Longitude = 34750164;
                        New_POD.POD_Heading = 9999;
                        New_POD.POD_Speed = 30;
                        New_POD.POD_Area = 0;
                        New_POD.POD_Type = 3;
                        New_POD.POD_Far_Alert_Radios = 0;
                        New_POD.POD_Near_Alert_Radios = 0;
                    }
                    else if (POD_Id == 2000)
                    {
                        // Each step of 1000 in the id selects the next pair in the shared list.
                        // Fixed entries exist only for ids the loop actually reaches, so POD 2000
                        // exists only when the bound is at least 2000.
                        New_POD.POD_Latitude = 31992008;
                        New_POD.POD_Longitude = 34747421;
                        New_POD.POD_Heading = 9999;
                        New_POD.POD_Speed = 30;
                        New_POD.POD_Area = 0;
                        New_POD.POD_Type = 3;
                        New_POD.POD_Far_Alert_Radios = 0;
                        New_POD.POD_Near_Alert_Radios = 0;
                    }
                    else if (POD_Id == 3000)
                    {
                        New_POD.POD_Latitude = 31993610;
                        New_POD.POD_Longitude = 34743640;
                        New_POD.POD_Heading = 9999;
                        New_POD.POD_Speed = 30;
                        New_POD.POD_Area = 0;
                        New_POD.POD_Type = 3;
                        New_POD.POD_Far_Alert_Radios = 0;
                        New_POD.POD_Near_Alert_Radios = 0;
                    }
                    else if (POD_Id == 4000)
                    {
                        New_POD.POD_Latitude = 31995212;
                        New_POD.POD_Longitude = 34738491;
                        New_POD.POD_Heading = 9999;
                        New_POD.POD_Speed = 30;
                        New_POD.POD_Area = 0;
                        New_POD.POD_Type = 3;
                        New_POD.POD_Far_Alert_Radios = 0;
                        New_POD.POD_Near_Alert_Radios = 0;
                    }
                    else if (POD_Id == 5000)
                    {
                        New_POD.POD_Latitude = 31988952;
                        New_POD.POD_Longitude = 34744670;
                        New_POD.POD_Heading = 9999;
                        New_POD.POD_Speed = 30;
                        New_POD.POD_Area = 0;
                        New_POD.POD_Type = 3;
                        New_POD.POD_Far_Alert_Radios = 0;
                        New_POD.POD_Near_Alert_Radios = 0;
                    }
                    else if (POD_Id == 6000)
                    {
                        New_POD.POD_Latitude = 31984945;
                        New_POD.POD_Longitude = 34743125;
                        New_POD.POD_Heading = 9999;
                        New_POD.POD_Speed = 30;
                        New_POD.POD_Area = 0;
                        New_POD.POD_Type = 3;
                        New_POD.POD_Far_Alert_Radios = 0;
                        New_POD.POD_Near_Alert_Radios = 0;
                    }
                    else if (POD_Id == 7000)
                    {
                        New_POD.POD_Latitude = 31981889;
                        New_POD.POD_Longitude = 34741794;
                        New_POD.POD_Heading = 9999;
                        New_POD.POD_Speed = 30;
                        New_POD.POD_Area = 0;
                        New_POD.POD_Type = 3;
                        New_POD.POD_Far_Alert_Radios = 0;
                        New_POD.POD_Near_Alert_Radios = 0;
                    }
                    else if (POD_Id == 8000)
                    {
                        New_POD.POD_Latitude = 31979085;
                        New_POD.POD_Longitude = 34742485;
                        New_POD.POD_Heading = 9999;
                        New_POD.POD_Speed = 30;
                        New_POD.POD_Area = 0;
                        New_POD.POD_Type = 3;
                        New_POD.POD_Far_Alert_Radios = 0;
                        New_POD.POD_Near_Alert_Radios = 0;
                    }
                    else if (POD_Id == 9000)
                    {
                        // Entries continue in the same pattern. For any fixed id k × 1000, the
                        // coordinate pair is the (k + 1)-th in the list, which is the same pair
                        // the other branch gives id k × 10.
                        New_POD.POD_Latitude = 31976421;
                        New_POD.POD_Longitude = 34742244;
                        New_POD.POD_Heading = 9999;
                        New_POD.POD_Speed = 30;
                        New_POD.POD_Area = 0;
                        New_POD.POD_Type = 3;
                        New_POD.POD_Far_Alert_Radios = 0;
                        New_POD.POD_Near_Alert_Radios = 0;
                    }
                    else if (POD_Id == 10000)
                    {
                        New_POD.POD_Latitude = 31975292;
                        New_POD.POD_Longitude = 34747184;
                        New_POD.POD_Heading = 9999;
                        New_POD.POD_Speed = 30;
                        New_POD.POD_Area = 0;
                        New_POD.POD_Type = 3;
                        New_POD.POD_Far_Alert_Radios = 0;
                        New_POD.POD_Near_Alert_Radios = 0;
                    }
                    else if (POD_Id == 11000)
                    {
                        New_POD.POD_Latitude = 31972597;
                        New_POD.POD_Longitude = 34752929;
                        New_POD.POD_Heading = 9999;
                        New_POD.POD_Speed = 30;
                        New_POD.POD_Area = 0;
                        New_POD.POD_Type = 3;
                        New_POD.POD_Far_Alert_Radios = 0;
                        New_POD.POD_Near_Alert_Radios = 0;
                    }
                    else if (POD_Id == 12000)
                    {
                        New_POD.POD_Latitude = 31975439;
                        New_POD.POD_Longitude = 34754562;
                        New_POD.POD_Heading = 9999;
                        New_POD.POD_Speed = 30;
                        New_POD.POD_Area = 0;
                        New_POD.POD_Type = 3;
                        New_POD.POD_Far_Alert_Radios = 0;
                        New_POD.POD_Near_Alert_Radios = 0;
                    }
                    else if (POD_Id == 13000)
                    {
                        New_POD.POD_Latitude = 31979806;
                        New_POD.POD_Longitude = 34753147;
                        New_POD.POD_Heading = 9999;
                        New_POD.POD_Speed = 30;
                        New_POD.POD_Area = 0;
                        New_POD.POD_Type = 3;
                        New_POD.POD_Far_Alert_Radios = 0;
                        New_POD.POD_Near_Alert_Radios = 0;
                    }
                    else if (POD_Id == 14000)
                    {
                        New_POD.POD_Latitude = 31978675;
                        New_POD.POD_Longitude = 34758213;
                        New_POD.POD_Heading = 9999;
                        New_POD.POD_Speed = 30;
                        New_POD.POD_Area = 0;
                        New_POD.POD_Type = 3;
                        New_POD.POD_Far_Alert_Radios = 0;
                        New_POD.POD_Near_Alert_Radios = 0;
                    }
                    else if (POD_Id == 15000)
                    {
                        New_POD.POD_Latitude = 31976711;
                        New_POD.POD_Longitude = 34762073;
                        New_POD.POD_Heading = 9999;
                        New_POD.POD_Speed = 30;
                        New_POD.POD_Area = 0;
                        New_POD.POD_Type = 3;
                        New_POD.POD_Far_Alert_Radios = 0;
                        New_POD.POD_Near_Alert_Radios = 0;
                    }
                    else if (POD_Id == 16000)
                    {
                        New_POD.POD_Latitude = 31973798;
                        New_POD.POD_Longitude = 34765419;
                        New_POD.POD_Heading = 9999;
                        New_POD.POD_Speed = 30;
                        New_POD.POD_Area = 0;
                        New_POD.POD_Type = 3;
                        New_POD.POD_Far_Alert_Radios = 0;
                        New_POD.POD_Near_Alert_Radios = 0;
                    }
                    else if (POD_Id == 17000)
                    {
                        New_POD.POD_Latitude = 31971897;
                        New_POD.POD_Longitude = 34771087;
                        New_POD.POD_Heading = 9999;
                        New_POD.POD_Speed = 30;
                        New_POD.POD_Area = 0;
                        New_POD.POD_Type = 3;
                        New_POD.POD_Far_Alert_Radios = 0;
                        New_POD.POD_Near_Alert_Radios = 0;
                    }
                    else if (POD_Id == 18000)
                    {
                        New_POD.POD_Latitude = 31969348;
                        New_POD.POD_Longitude = 34776622;
                        New_POD.POD_Heading = 9999;
                        New_POD.POD_Speed = 30;
                        New_POD.POD_Area = 0;
                        New_POD.POD_Type = 3;
                        New_POD.POD_Far_Alert_Radios = 0;
                        New_POD.POD_Near_Alert_Radios = 0;
                    }
                    else if (POD_Id == 19000)
                    {
                        New_POD.POD_Latitude = 31967529;
                        New_POD.POD_Longitude = 34780998;
                        New_POD.POD_Heading = 9999;
                        New_POD.POD_Speed = 30;
                        New_POD.POD_Area = 0;
                        New_POD.POD_Type = 3;
                        New_POD.POD_Far_Alert_Radios = 0;
                        New_POD.POD_Near_Alert_Radios = 0;
                    }
                    else if (POD_Id == 20000)
                    {
                        // POD 20000 gets the same coordinates as POD 200 in the other branch. This
                        // correspondence holds for every fixed id in the two branches, and keeps
                        // the two device kinds consistent in layout.
                        New_POD.POD_Latitude = 31966255;
                        New_POD.POD_Longitude = 34785034;
                        New_POD.POD_Heading = 9999;
                        New_POD.POD_Speed = 30;
                        New_POD.POD_Area = 0;
                        New_POD.POD_Type = 3;
                        New_POD.POD_Far_Alert_Radios = 0;
                        New_POD.POD_Near_Alert_Radios = 0;
                    }
                    else if (POD_Id == 21000)
                    {
                        New_POD.POD_Latitude = 31964942;
                        New_POD.POD_Longitude = 34789451;
                        New_POD.POD_Heading = 9999;
                        New_POD.POD_Speed = 30;
                        New_POD.POD_Area = 0;
                        New_POD.POD_Type = 3;
                        New_POD.POD_Far_Alert_Radios = 0;
                        New_POD.POD_Near_Alert_Radios = 0;
                    }
                    else if (POD_Id == 22000)
                    {
                        New_POD.POD_Latitude = 31964353;
                        New_POD.POD_Longitude = 34794925;
                        New_POD.POD_Heading = 9999;
                        New_POD.POD_Speed = 30;
                        New_POD.POD_Area = 0;
                        New_POD.POD_Type = 3;
                        New_POD.POD_Far_Alert_Radios = 0;
                        New_POD.POD_Near_Alert_Radios = 0;
                    }
                    else if (POD_Id == 23000)
                    {
                        New_POD.POD_Latitude = 31961658;
                        New_POD.POD_Longitude = 34792221;
                        New_POD.POD_Heading = 9999;
                        New_POD.POD_Speed = 30;
                        New_POD.POD_Area = 0;
                        New_POD.POD_Type = 3;
                        New_POD.POD_Far_Alert_Radios = 0;
                        New_POD.POD_Near_Alert_Radios = 0;
                    }
                    else if (POD_Id == 24000)
                    {
                        New_POD.POD_Latitude = 31957395;
                        New_POD.POD_Longitude = 34790805;
                        New_POD.POD_Heading = 9999;
                        New_POD.POD_Speed = 30;
                        New_POD.POD_Area = 0;
                        New_POD.POD_Type = 3;
                        New_POD.POD_Far_Alert_Radios = 0;
                        New_POD.POD_Near_Alert_Radios = 0;
                    }
                    else if (POD_Id == 25000)
                    {
                        New_POD.POD_Latitude = 31955614;
                        New_POD.POD_Longitude = 34790378;
                        New_POD.POD_Heading = 9999;
                        New_POD.POD_Speed = 30;
                        New_POD.POD_Area = 0;
                        New_POD.POD_Type = 3;
                        New_POD.POD_Far_Alert_Radios = 0;
                        New_POD.POD_Near_Alert_Radios = 0;
                    }
                    else if (POD_Id == 26000)
                    {
                        New_POD.POD_Latitude = 31953393;
                        New_POD.POD_Longitude = 34789691;
                        New_POD.POD_Heading = 9999;
                        New_POD.POD_Speed = 30;
                        New_POD.POD_Area = 0;
                        New_POD.POD_Type = 3;
                        New_POD.POD_Far_Alert_Radios = 0;
                        New_POD.POD_Near_Alert_Radios = 0;
                    }
                    else if (POD_Id == 27000)
                    {
                        New_POD.POD_Latitude = 31952810;
                        New_POD.POD_Longitude = 34787544;
                        New_POD.POD_Heading = 9999;
                        New_POD.POD_Speed = 30;
                        New_POD.POD_Area = 0;
                        New_POD.POD_Type = 3;
                        New_POD.POD_Far_Alert_Radios = 0;
                        New_POD.POD_Near_Alert_Radios = 0;
                    }
                    else if (POD_Id == 28000)
                    {
                        New_POD.POD_Latitude = 31954885;
                        New_POD.POD_Longitude = 34785530;
                        New_POD.POD_Heading = 9999;
                        New_POD.POD_Speed = 30;
                        New_POD.POD_Area = 0;
                        New_POD.POD_Type = 3;
                        New_POD.POD_Far_Alert_Radios = 0;
                        New_POD.POD_Near_Alert_Radios = 0;
                    }
                    else if (POD_Id == 29000)
                    {
                        New_POD.POD_Latitude = 31959653;
                        New_POD.POD_Longitude = 34785400;
                        New_POD.POD_Heading = 9999;
                        New_POD.POD_Speed = 30;
                        New_POD.POD_Area = 0;
                        New_POD.POD_Type = 3;
                        New_POD.POD_Far_Alert_Radios = 0;
                        New_POD.POD_Near_Alert_Radios = 0;
                    }
                    else if (POD_Id == 30000)
                    {
                        New_POD.POD_Latitude = 31965118;
                        New_POD.POD_Longitude = 34786602;
                        New_POD.POD_Heading = 9999;
                        New_POD.POD_Speed = 30;
                        New_POD.POD_Area = 0;
                        New_POD.POD_Type = 3;
                        New_POD.POD_Far_Alert_Radios = 0;
                        New_POD.POD_Near_Alert_Radios = 0;
                    }
                    else if (POD_Id == 31000)
                    {
                        New_POD.POD_Latitude = 31968502;
                        New_POD.POD_Longitude = 34788272;
                        New_POD.POD_Heading = 9999;
                        New_POD.POD_Speed = 30;
                        New_POD.POD_Area = 0;
                        New_POD.POD_Type = 3;
                        New_POD.POD_Far_Alert_Radios = 0;
                        New_POD.POD_Near_Alert_Radios = 0;
                    }
                    else if (POD_Id == 32000)
                    {
                        New_POD.POD_Latitude = 31971996;
                        New_POD.POD_Longitude = 34789947;
                        New_POD.POD_Heading = 9999;
                        New_POD.POD_Speed = 30;
                        New_POD.POD_Area = 0;
                        New_POD.POD_Type = 3;
                        New_POD.POD_Far_Alert_Radios = 0;
                        New_POD.POD_Near_Alert_Radios = 0;
                    }
                    else if (POD_Id == 33000)
                    {
                        New_POD.POD_Latitude = 31976476;
                        New_POD.POD_Longitude = 34792049;
                        New_POD.POD_Heading = 9999;
                        New_POD.POD_Speed = 30;
                        New_POD.POD_Area = 0;
                        New_POD.POD_Type = 3;
                        New_POD.POD_Far_Alert_Radios = 0;
                        New_POD.POD_Near_Alert_Radios = 0;
                    }
                    else if (POD_Id == 34000)
                    {
                        New_POD.POD_Latitude = 31977613;
                        New_POD.POD_Longitude = 34788295;
                        New_POD.POD_Heading = 9999;
                        New_POD.POD_Speed = 30;
                        New_POD.POD_Area = 0;
                        New_POD.POD_Type = 3;
                        New_POD.POD_Far_Alert_Radios = 0;
                        New_POD.POD_Near_Alert_Radios = 0;
                    }
                    else if (POD_Id == 35000)
                    {
                        New_POD.POD_Latitude = 31978195;
                        New_POD.POD_Longitude = 34785034;
                        New_POD.POD_Heading = 9999;
                        New_POD.POD_Speed = 30;
                        New_POD.POD_Area = 0;
                        New_POD.POD_Type = 3;
                        New_POD.POD_Far_Alert_Radios = 0;
                        New_POD.POD_Near_Alert_Radios = 0;
                    }
                    else if (POD_Id == 36000)
                    {
                        New_POD.POD_Latitude = 31978887;
                        New_POD.POD_Longitude = 34782028;
                        New_POD.POD_Heading = 9999;
                        New_POD.POD_Speed = 30;
                        New_POD.POD_Area = 0;
                        New_POD.POD_Type = 3;
                        New_POD.POD_Far_Alert_Radios = 0;
                        New_POD.POD_Near_Alert_Radios = 0;
                    }
                    else if (POD_Id == 37000)
                    {
                        New_POD.POD_Latitude = 31979871;
                        New_POD.POD_Longitude = 34778511;
                        New_POD.POD_Heading = 9999;
                        New_POD.POD_Speed = 30;
                        New_POD.POD_Area = 0;
                        New_POD.POD_Type = 3;
                        New_POD.POD_Far_Alert_Radios = 0;
                        New_POD.POD_Near_Alert_Radios = 0;
                    }
                    else if (POD_Id == 38000)
                    {
                        New_POD.POD_Latitude = 31980598;
                        New_POD.POD_Longitude = 34775634;
                        New_POD.POD_Heading = 9999;
                        New_POD.POD_Speed = 30;
                        New_POD.POD_Area = 0;
                        New_POD.POD_Type = 3;
                        New_POD.POD_Far_Alert_Radios = 0;
                        New_POD.POD_Near_Alert_Radios = 0;
                    }
                    else if (POD_Id == 39000)
                    {
                        // The last fixed id on this device is 39000. Ids above it, up to the
                        // bound, all take rotating values, and so do all ids in between the
                        // multiples of 1000.
                        New_POD.POD_Latitude = 31982452;
                        New_POD.POD_Longitude = 34771087;
                        New_POD.POD_Heading = 9999;
                        New_POD.POD_Speed = 30;
                        New_POD.POD_Area = 0;
                        New_POD.POD_Type = 3;
                        New_POD.POD_Far_Alert_Radios = 0;
                        New_POD.POD_Near_Alert_Radios = 0;
                    }
                    else
                    {
                        // Non-fixed ids copy the counters' current values, which reflect one step
                        // for every earlier pass including fixed ones. Worked example: POD 5 gets
                        // latitude 32127456, longitude 34127456, heading 4, speed 5, area 4 and
                        // type 0.
                        New_POD.POD_Latitude = POD_Latitude;
                        New_POD.POD_Longitude = POD_Longitude;
                        New_POD.POD_Heading = POD_Heading;
                        New_POD.POD_Speed = POD_Speed;
                        New_POD.POD_Area = POD_Area;
                        New_POD.POD_Type = POD_Type;
                        // Rotating PODs get 15 and 5 for the far and near radios fields on every
                        // pass. Unlike the other fields, these are not driven by a counter.
                        New_POD.POD_Far_Alert_Radios = 15;
                        New_POD.POD_Near_Alert_Radios = 5;
                    }
                }
                else
                {
                    // The branch for other devices puts the same forty coordinate pairs on a much
                    // denser id grid. With a bound of 390 or more, all forty fixed PODs are
                    // present.
                    if (POD_Id == 1)
                    {
                        // The values are identical to the first fixed entry of the device branch
                        // above, so POD 1 appears at the same place whichever branch runs.
                        New_POD.POD_Latitude = 31992811;
                        New_POD.POD_Longitude = 34751583;
                        New_POD.POD_Heading = 9999;
                        New_POD.POD_Speed = 30;
                        New_POD.POD_Area = 0;
                        New_POD.POD_Type = 3;
                        New_POD.POD_Far_Alert_Radios = 0;
                        New_POD.POD_Near_Alert_Radios = 0;
                    }
                    else if (POD_Id == 10)
                    {
                        // POD 10 here matches POD 1000 in the device branch. If the bound is below
                        // 10, POD 1 is the only fixed POD.
                        New_POD.POD_Latitude = 31991390;
                        New_POD.POD_Longitude = 34750164;
                        New_POD.POD_Heading = 9999;
                        New_POD.POD_Speed = 30;
                        New_POD.POD_Area = 0;
                        New_POD.POD_Type = 3;
                        New_POD.POD_Far_Alert_Radios = 0;
                        New_POD.POD_Near_Alert_Radios = 0;
                    }
                    else if (POD_Id == 20)
                    {
                        New_POD.POD_Latitude = 31992008;
                        New_POD.POD_Longitude = 34747421;
                        New_POD.POD_Heading = 9999;
                        New_POD.POD_Speed = 30;
                        New_POD.POD_Area = 0;
                        New_POD.POD_Type = 3;
                        New_POD.POD_Far_Alert_Radios = 0;
                        New_POD.POD_Near_Alert_Radios = 0;
                    }
                    else if (POD_Id == 30)
                    {
                        New_POD.POD_Latitude = 31993610;
                        New_POD.POD_Longitude = 34743640;
                        New_POD.POD_Heading = 9999;
                        New_POD.POD_Speed = 30;
                        New_POD.POD_Area = 0;
                        New_POD.POD_Type = 3;
                        New_POD.POD_Far_Alert_Radios = 0;
                        New_POD.POD_Near_Alert_Radios = 0;
                    }
                    else if (POD_Id == 40)
                    {
                        New_POD.POD_Latitude = 31995212;
                        New_POD.POD_Longitude = 34738491;
                        New_POD.POD_Heading = 9999;
                        New_POD.POD_Speed = 30;
                        New_POD.POD_Area = 0;
                        New_POD.POD_Type = 3;
                        New_POD.POD_Far_Alert_Radios = 0;
                        New_POD.POD_Near_Alert_Radios = 0;
                    }
                    else if (POD_Id == 50)
                    {
                        New_POD.POD_Latitude = 31988952;
                        New_POD.POD_Longitude = 34744670;
                        New_POD.POD_Heading = 9999;
                        New_POD.POD_Speed = 30;
                        New_POD.POD_Area = 0;
                        New_POD.POD_Type = 3;
                        New_POD.POD_Far_Alert_Radios = 0;
                        New_POD.POD_Near_Alert_Radios = 0;
                    }
                    else if (POD_Id == 60)
                    {
                        New_POD.POD_Latitude = 31984945;
                        New_POD.POD_Longitude = 34743125;
                        New_POD.POD_Heading = 9999;
                        New_POD.POD_Speed = 30;
                        New_POD.POD_Area = 0;
                        New_POD.POD_Type = 3;
                        New_POD.POD_Far_Alert_Radios = 0;
                        New_POD.POD_Near_Alert_Radios = 0;
                    }
                    else if (POD_Id == 70)
                    {
                        New_POD.POD_Latitude = 31981889;
                        New_POD.POD_Longitude = 34741794;
                        New_POD.POD_Heading = 9999;
                        New_POD.POD_Speed = 30;
                        New_POD.POD_Area = 0;
                        New_POD.POD_Type = 3;
                        New_POD.POD_Far_Alert_Radios = 0;
                        New_POD.POD_Near_Alert_Radios = 0;
                    }
                    else if (POD_Id == 80)
                    {
                        New_POD.POD_Latitude = 31979085;
                        New_POD.POD_Longitude = 34742485;
                        New_POD.POD_Heading = 9999;
                        New_POD.POD_Speed = 30;
                        New_POD.POD_Area = 0;
                        New_POD.POD_Type = 3;
                        New_POD.POD_Far_Alert_Radios = 0;
                        New_POD.POD_Near_Alert_Radios = 0;
                    }
                    else if (POD_Id == 90)
                    {
                        New_POD.POD_Latitude = 31976421;
                        New_POD.POD_Longitude = 34742244;
                        New_POD.POD_Heading = 9999;
                        New_POD.POD_Speed = 30;
                        New_POD.POD_Area = 0;
                        New_POD.POD_Type = 3;
                        New_POD.POD_Far_Alert_Radios = 0;
                        New_POD.POD_Near_Alert_Radios = 0;
                    }
                    else if (POD_Id == 100)
                    {
                        // POD 100 here matches POD 10000 in the device branch, the eleventh pair
                        // in the shared list.
                        New_POD.POD_Latitude = 31975292;
                        New_POD.POD_Longitude = 34747184;
                        New_POD.POD_Heading = 9999;
                        New_POD.POD_Speed = 30;
                        New_POD.POD_Area = 0;
                        New_POD.POD_Type = 3;
                        New_POD.POD_Far_Alert_Radios = 0;
                        New_POD.POD_Near_Alert_Radios = 0;
                    }
                    else if (POD_Id == 110)
                    {
                        New_POD.POD_Latitude = 31972597;
                        New_POD.POD_Longitude = 34752929;
                        New_POD.POD_Heading = 9999;
                        New_POD.POD_Speed = 30;
                        New_POD.POD_Area = 0;
                        New_POD.POD_Type = 3;
                        New_POD.POD_Far_Alert_Radios = 0;
                        New_POD.POD_Near_Alert_Radios = 0;
                    }
                    else if (POD_Id == 120)
                    {
                        New_POD.POD_Latitude = 31975439;
                        New_POD.POD_Longitude = 34754562;
                        New_POD.POD_Heading = 9999;
                        New_POD.POD_Speed = 30;
                        New_POD.POD_Area = 0;
                        New_POD.POD_Type = 3;
                        New_POD.POD_Far_Alert_Radios = 0;
                        New_POD.POD_Near_Alert_Radios = 0;
                    }
                    else if (POD_Id == 130)
                    {
                        New_POD.POD_Latitude = 31979806;
                        New_POD.POD_Longitude = 34753147;
                        New_POD.POD_Heading = 9999;
                        New_POD.POD_Speed = 30;
                        New_POD.POD_Area = 0;
                        New_POD.POD_Type = 3;
                        New_POD.POD_Far_Alert_Radios = 0;
                        New_POD.POD_Near_Alert_Radios = 0;
                    }
                    else if (POD_Id == 140)
                    {
                        New_POD.POD_Latitude = 31978675;
                        New_POD.POD_Longitude = 34758213;
                        New_POD.POD_Heading = 9999;
                        New_POD.POD_Speed = 30;
                        New_POD.POD_Area = 0;
                        New_POD.POD_Type = 3;
                        New_POD.POD_Far_Alert_Radios = 0;
                        New_POD.POD_Near_Alert_Radios = 0;
                    }
                    else if (POD_Id == 150)
                    {
                        New_POD.POD_Latitude = 31976711;
                        New_POD.POD_Longitude = 34762073;
                        New_POD.POD_Heading = 9999;
                        New_POD.POD_Speed = 30;
                        New_POD.POD_Area = 0;
                        New_POD.POD_Type = 3;
                        New_POD.POD_Far_Alert_Radios = 0;
                        New_POD.POD_Near_Alert_Radios = 0;
                    }
                    else if (POD_Id == 160)
                    {
                        New_POD.POD_Latitude = 31973798;
                        New_POD.POD_Longitude = 34765419;
                        New_POD.POD_Heading = 9999;
                        New_POD.POD_Speed = 30;
                        New_POD.POD_Area = 0;
                        New_POD.POD_Type = 3;
                        New_POD.POD_Far_Alert_Radios = 0;
                        New_POD.POD_Near_Alert_Radios = 0;
                    }
                    else if (POD_Id == 170)
                    {
                        New_POD.POD_Latitude = 31971897;
                        New_POD.POD_Longitude = 34771087;
                        New_POD.POD_Heading = 9999;
                        New_POD.POD_Speed = 30;
                        New_POD.POD_Area = 0;
                        New_POD.POD_Type = 3;
                        New_POD.POD_Far_Alert_Radios = 0;
                        New_POD.POD_Near_Alert_Radios = 0;
                    }
                    else if (POD_Id == 180)
                    {
                        New_POD.POD_Latitude = 31969348;
                        New_POD.POD_Longitude = 34776622;
                        New_POD.POD_Heading = 9999;
                        New_POD.POD_Speed = 30;
                        New_POD.POD_Area = 0;
                        New_POD.POD_Type = 3;
                        New_POD.POD_Far_Alert_Radios = 0;
                        New_POD.POD_Near_Alert_Radios = 0;
                    }
                    else if (POD_Id == 190)
                    {
                        New_POD.POD_Latitude = 31967529;
                        New_POD.POD_Longitude = 34780998;
                        New_POD.POD_Heading = 9999;
                        New_POD.POD_Speed = 30;
                        New_POD.POD_Area = 0;
                        New_POD.POD_Type = 3;
                        New_POD.POD_Far_Alert_Radios = 0;
                        New_POD.POD_Near_Alert_Radios = 0;
                    }
                    else if (POD_Id == 200)
                    {
                        New_POD.POD_Latitude = 31966255;
                        New_POD.POD_Longitude = 34785034;
                        New_POD.POD_Heading = 9999;
                        New_POD.POD_Speed = 30;
                        New_POD.POD_Area = 0;
                        New_POD.POD_Type = 3;
                        New_POD.POD_Far_Alert_Radios = 0;
                        New_POD.POD_Near_Alert_Radios = 0;
                    }
                    else if (POD_Id == 210)
                    {
                        New_POD.POD_Latitude = 31964942;
                        New_POD.POD_Longitude = 34789451;
                        New_POD.POD_Heading = 9999;
                        New_POD.POD_Speed = 30;
                        New_POD.POD_Area = 0;
                        New_POD.POD_Type = 3;
                        New_POD.POD_Far_Alert_Radios = 0;
                        New_POD.POD_Near_Alert_Radios = 0;
                    }
                    else if (POD_Id == 220)
                    {
                        New_POD.POD_Latitude = 31964353;
                        New_POD.POD_Longitude = 34794925;
                        New_POD.POD_Heading = 9999;
                        New_POD.POD_Speed = 30;
                        New_POD.POD_Area = 0;
                        New_POD.POD_Type = 3;
                        New_POD.POD_Far_Alert_Radios = 0;
                        New_POD.POD_Near_Alert_Radios = 0;
                    }
                    else if (POD_Id == 230)
                    {
                        New_POD.POD_Latitude = 31961658;
                        New_POD.POD_Longitude = 34792221;
                        New_POD.POD_Heading = 9999;
                        New_POD.POD_Speed = 30;
                        New_POD.POD_Area = 0;
                        New_POD.POD_Type = 3;
                        New_POD.POD_Far_Alert_Radios = 0;
                        New_POD.POD_Near_Alert_Radios = 0;
                    }
                    else if (POD_Id == 240)
                    {
                        New_POD.POD_Latitude = 31957395;
                        New_POD.POD_Longitude = 34790805;
                        New_POD.POD_Heading = 9999;
                        New_POD.POD_Speed = 30;
                        New_POD.POD_Area = 0;
                        New_POD.POD_Type = 3;
                        New_POD.POD_Far_Alert_Radios = 0;
                        New_POD.POD_Near_Alert_Radios = 0;
                    }
                    else if (POD_Id == 250)
                    {
                        New_POD.POD_Latitude = 31955614;
                        New_POD.POD_Longitude = 34790378;
                        New_POD.POD_Heading = 9999;
                        New_POD.POD_Speed = 30;
                        New_POD.POD_Area = 0;
                        New_POD.POD_Type = 3;
                        New_POD.POD_Far_Alert_Radios = 0;
                        New_POD.POD_Near_Alert_Radios = 0;
                    }
                    else if (POD_Id == 260)
                    {
                        New_POD.POD_Latitude = 31953393;
                        New_POD.POD_Longitude = 34789691;
                        New_POD.POD_Heading = 9999;
                        New_POD.POD_Speed = 30;
                        New_POD.POD_Area = 0;
                        New_POD.POD_Type = 3;
                        New_POD.POD_Far_Alert_Radios = 0;
                        New_POD.POD_Near_Alert_Radios = 0;
                    }
                    else if (POD_Id == 270)
                    {
                        New_POD.POD_Latitude = 31952810;
                        New_POD.POD_Longitude = 34787544;
                        New_POD.POD_Heading = 9999;
                        New_POD.POD_Speed = 30;
                        New_POD.POD_Area = 0;
                        New_POD.POD_Type = 3;
                        New_POD.POD_Far_Alert_Radios = 0;
                        New_POD.POD_Near_Alert_Radios = 0;
                    }
                    else if (POD_Id == 280)
                    {
                        New_POD.POD_Latitude = 31954885;
                        New_POD.POD_Longitude = 34785530;
                        New_POD.POD_Heading = 9999;
                        New_POD.POD_Speed = 30;
                        New_POD.POD_Area = 0;
                        New_POD.POD_Type = 3;
                        New_POD.POD_Far_Alert_Radios = 0;
                        New_POD.POD_Near_Alert_Radios = 0;
                    }
                    else if (POD_Id == 290)
                    {
                        New_POD.POD_Latitude = 31959653;
                        New_POD.POD_Longitude = 34785400;
                        New_POD.POD_Heading = 9999;
                        New_POD.POD_Speed = 30;
                        New_POD.POD_Area = 0;
                        New_POD.POD_Type = 3;
                        New_POD.POD_Far_Alert_Radios = 0;
                        New_POD.POD_Near_Alert_Radios = 0;
                    }
                    else if (POD_Id == 300)
                    {
                        New_POD.POD_Latitude = 31965118;
                        New_POD.POD_Longitude = 34786602;
                        New_POD.POD_Heading = 9999;
                        New_POD.POD_Speed = 30;
                        New_POD.POD_Area = 0;
                        New_POD.POD_Type = 3;
                        New_POD.POD_Far_Alert_Radios = 0;
                        New_POD.POD_Near_Alert_Radios = 0;
                    }
                    else if (POD_Id == 310)
                    {
                        New_POD.POD_Latitude = 31968502;
                        New_POD.POD_Longitude = 34788272;
                        New_POD.POD_Heading = 9999;
                        New_POD.POD_Speed = 30;
                        New_POD.POD_Area = 0;
                        New_POD.POD_Type = 3;
                        New_POD.POD_Far_Alert_Radios = 0;
                        New_POD.POD_Near_Alert_Radios = 0;
                    }
                    else if (POD_Id == 320)
                    {
                        New_POD.POD_Latitude = 31971996;
                        New_POD.POD_Longitude = 34789947;
                        New_POD.POD_Heading = 9999;
                        New_POD.POD_Speed = 30;
                        New_POD.POD_Area = 0;
                        New_POD.POD_Type = 3;
                        New_POD.POD_Far_Alert_Radios = 0;
                        New_POD.POD_Near_Alert_Radios = 0;
                    }
                    else if (POD_Id == 330)
                    {
                        New_POD.POD_Latitude = 31976476;
                        New_POD.POD_Longitude = 34792049;
                        New_POD.POD_Heading = 9999;
                        New_POD.POD_Speed = 30;
                        New_POD.POD_Area = 0;
                        New_POD.POD_Type = 3;
                        New_POD.POD_Far_Alert_Radios = 0;
                        New_POD.POD_Near_Alert_Radios = 0;
                    }
                    else if (POD_Id == 340)
                    {
                        New_POD.POD_Latitude = 31977613;
                        New_POD.POD_Longitude = 34788295;
                        New_POD.POD_Heading = 9999;
                        New_POD.POD_Speed = 30;
                        New_POD.POD_Area = 0;
                        New_POD.POD_Type = 3;
                        New_POD.POD_Far_Alert_Radios = 0;
                        New_POD.POD_Near_Alert_Radios = 0;
                    }
                    else if (POD_Id == 350)
                    {
                        New_POD.POD_Latitude = 31978195;
                        New_POD.POD_Longitude = 34785034;
                        New_POD.POD_Heading = 9999;
                        New_POD.POD_Speed = 30;
                        New_POD.POD_Area = 0;
                        New_POD.POD_Type = 3;
                        New_POD.POD_Far_Alert_Radios = 0;
                        New_POD.POD_Near_Alert_Radios = 0;
                    }
                    else if (POD_Id == 360)
                    {
                        New_POD.POD_Latitude = 31978887;
                        New_POD.POD_Longitude = 34782028;
                        New_POD.POD_Heading = 9999;
                        New_POD.POD_Speed = 30;
                        New_POD.POD_Area = 0;
                        New_POD.POD_Type = 3;
                        New_POD.POD_Far_Alert_Radios = 0;
                        New_POD.POD_Near_Alert_Radios = 0;
                    }
                    else if (POD_Id == 370)
                    {
                        New_POD.POD_Latitude = 31979871;
                        New_POD.POD_Longitude = 34778511;
                        New_POD.POD_Heading = 9999;
                        New_POD.POD_Speed = 30;
                        New_POD.POD_Area = 0;
                        New_POD.POD_Type = 3;
                        New_POD.POD_Far_Alert_Radios = 0;
                        New_POD.POD_Near_Alert_Radios = 0;
                    }
                    else if (POD_Id == 380)
                    {
                        New_POD.POD_Latitude = 31980598;
                        New_POD.POD_Longitude = 34775634;
                        New_POD.POD_Heading = 9999;
                        New_POD.POD_Speed = 30;
                        New_POD.POD_Area = 0;
                        New_POD.POD_Type = 3;
                        New_POD.POD_Far_Alert_Radios = 0;
                        New_POD.POD_Near_Alert_Radios = 0;
                    }
                    else if (POD_Id == 390)
                    {
                        // The last fixed id in this branch is 390. Every id above it follows the
                        // rotating counters, so on a large bound most PODs are rotating ones.
                        New_POD.POD_Latitude = 31982452;
                        New_POD.POD_Longitude = 34771087;
                        New_POD.POD_Heading = 9999;
                        New_POD.POD_Speed = 30;
                        New_POD.POD_Area = 0;
                        New_POD.POD_Type = 3;
                        New_POD.POD_Far_Alert_Radios = 0;
                        New_POD.POD_Near_Alert_Radios = 0;
                    }
                    else
                    {
                        // Same fill as the device branch's fallback. Worked example: POD 11 is not
                        // fixed here and gets latitude 32133456, heading 10, speed 11, area 10 and
                        // type 2.
                        New_POD.POD_Latitude = POD_Latitude;
                        New_POD.POD_Longitude = POD_Longitude;
                        New_POD.POD_Heading = POD_Heading;
                        New_POD.POD_Speed = POD_Speed;
                        New_POD.POD_Area = POD_Area;
                        New_POD.POD_Type = POD_Type;
                        New_POD.POD_Far_Alert_Radios = 15;
                        New_POD.POD_Near_Alert_Radios = 5;
                    }
                }

                // Name and id are set after the branch so that they apply to fixed and rotating
                // PODs alike. Each name is unique because it embeds the loop id, for example "Test
                // POD # 1000".
                New_POD.POD_Name = "Test POD # " + POD_Id.ToString();
                New_POD.POD_Id = POD_Id;
                // Year, month, day, hour and minute are the same constant values for every
                // generated POD. They do not follow the clock and do not change between runs.
                New_POD.POD_Year = 18;
                New_POD.POD_Month = 7;
                New_POD.POD_Day = 26;
                New_POD.POD_Hour = 11;
                New_POD.POD_Minute = 56;
                // Last_Update_Time, by contrast, is taken from the local clock on each pass, so
                // PODs generated later in a long loop get slightly later times.
                New_POD.Last_Update_Time = DateTime.Now;
                // Is_Update is set to 1 for every POD, fixed or rotating, before the POD is
                // stored.
                New_POD.Is_Update = 1;

                // The struct is added after every field is set. The row and icon below are built
                // from this same value, so all three lists agree for this POD.
                GUI_Settings.PODs_List.Add(New_POD);

                // The grid row is built from the finished POD and appended at the same index as
                // the POD in PODs_List. The grid itself is not touched until ADD_PODs_To_GUI runs.
                GUI_Settings.Rows_List.Add(Global_Functions.Get_Grid_Row_From_POD(New_POD));
                // The map icon details are appended in the same order as the rows. ADD_PODs_To_GUI
                // receives three lists of equal length that can be paired by index.
                GUI_Settings.Map_Icons_List.Add(Global_Functions.Get_Icon_Details_From_POD(New_POD));




                // From here the counters advance for the next id. This happens on every pass,
                // including passes that wrote a fixed POD, which keeps each rotating POD's values
                // a pure function of its id.
                POD_Longitude += 1000;

                // Latitude and longitude both step by 1000, so rotating PODs form a diagonal line.
                // The fixed PODs lie apart from that line.
                POD_Latitude += 1000;

                // The latitude reset happens when the value reaches 90000000. Starting from
                // 32123456, that takes 57877 steps (32123456 + 57877 × 1000 = 90000456), so POD
                // 57878 is back at 32123456 if the bound goes that high.
                if (POD_Latitude >= 90000000)
                {
                    POD_Latitude = 32123456;
                }

                // The longitude reset happens when the value reaches 180000000. From 34123456 that
                // takes 145877 steps, so latitude and longitude wrap at different ids, and their
                // pairing changes after the first latitude wrap.
                if (POD_Longitude >= 180000000)
                {
                    POD_Longitude = 34123456;
                }

                // Heading is a UInt16 and the check below resets it well before it could overflow.
                POD_Heading++;

                // At 360 the heading goes back to 0, so stored rotating headings stay within 0 to
                // 359.
                if (POD_Heading >= 360)
                {
                    POD_Heading = 0;
                }

                // Type steps through 0 to 3. POD n that is not fixed gets (n - 1) mod 4, so POD 2
                // gets 1, POD 4 gets 3 and POD 5 gets 0.
                POD_Type++;

                // The reset at 4 keeps rotating types in the same 0 to 3 range that includes the
                // fixed PODs' type 3.
                if (POD_Type >= 4)
                {
                    POD_Type = 0;
                }

                // Speed is a Byte, and the reset below keeps it far from 255, so it never wraps.
                POD_Speed++;

                // Reaching 91 sends speed back to 1, not 0, so no rotating POD ever has speed 0.
                if (POD_Speed >= 91)
                {
                    POD_Speed = 1;
                }

                // Area is a Byte, and resetting at 255 stops it from ever reaching the value where
                // increment would wrap it to 0.
                POD_Area++;

                // The reset value is 1, not 0, so after POD 1 the area runs 1 to 254 and repeats
                // every 254 PODs.
                if (POD_Area >= 255)
                {
                    POD_Area = 1;
                }
            }

            // Display code receives the complete set in one call, only after the loop ends.
            // Nothing is added to the map or grid while PODs are being generated, and an empty set
            // is passed when the bound is not positive.
            ADD_PODs_To_GUI(GUI_Settings);


        }







    }
}
