/*
 * Holds the program's shared state as public static members of one class, with no methods and one
 * locked property. It groups Silicon status codes, per-family tables of Excel file names and
 * matching model numbers, (group, index) parameter pairs for connecting and for seven wizard
 * pages, run and command flags with their lock objects, structs mirroring blocks of consecutive
 * drive addresses, serial settings, fault and warning text tables, file paths and a fixed-size
 * error record table. Every field is set up by static initializers the first time any member of
 * Global is touched, in the order written. Any code in the program can read or replace these
 * values, so nothing here enforces who writes them or when.
 */
using System;
using System.Text;
using System.IO.Ports;
using PelreLin.CYVORA.Communication;
using System.IO;
using System.Drawing;
using NationalInstruments.UI.WindowsForms;
using System.Windows.Forms;
using System.Diagnostics; // Stopwatch 計時法


namespace VFD_Soft
{
    /// <summary>
    /// Static state only: every member is static, so there is one copy for the whole process and
    /// nothing is reset except by assignment.
    /// </summary>
    public class Global
    {

        //Silicon Error Code
        public const byte SI_SUCCESS = 0;
        /// <summary>
        /// Device-not-found is 0xFF, outside the run of the other codes, which count up from 0 to
        /// 15 without gaps; a range test such as code &lt;= 15 will not catch it.
        /// </summary>
        public const byte SI_DEVICE_NOT_FOUND = 0xff;
        public const byte SI_INVALID_HANDLE = 1;
        public const byte SI_READ_ERROR = 2;
        public const byte SI_RX_QUEUE_NOT_READY = 3;
        public const byte SI_WRITE_ERROR = 4;
        public const byte SI_RESET_ERROR = 5;
        public const byte SI_INVALID_PARAMETER = 6;
        public const byte SI_INVALID_REQUEST_LENGTH = 7;
        public const byte SI_DEVICE_IO_FAILED = 8;
        public const byte SI_INVALID_BAUDRATE = 9;
        public const byte SI_FUNCTION_NOT_SUPPORTED = 10;
        public const byte SI_GLOBAL_DATA_ERROR = 11;
        public const byte SI_SYSTEM_ERROR_CODE = 12;
        public const byte SI_READ_TIMED_OUT = 13;
        public const byte SI_WRITE_TIMED_OUT = 14;
        public const byte SI_IO_PENDING = 15;


        /// <summary>
        /// Thirty-six workbook names, fifteen at 230V followed by twenty-one at 460V. Unlike the
        /// other families, GS4 has no model number table in this class.
        /// </summary>
        public static string[] GS4_VFD_Model_String = new[]{
        "GS4-21P0 (230V 3ph. 1HP) rev. 144.xlsx",
        "GS4-22P0 (230V 3ph. 2HP) rev. 144.xlsx",
        "GS4-23P0 (230V 3ph. 3HP) rev. 144.xlsx",
        "GS4-25P0 (230V 3ph. 5HP) rev. 144.xlsx",
        "GS4-27P5 (230V 3ph. 7.5HP) rev. 144.xlsx",
        "GS4-2010 (230V 3ph. 10HP) rev. 144.xlsx",
        "GS4-2015 (230V 3ph. 15HP) rev. 144.xlsx",
        "GS4-2020 (230V 3ph. 20HP) rev. 144.xlsx",
        "GS4-2025 (230V 3ph. 25HP) rev. 144.xlsx",
        "GS4-2030 (230V 3ph. 30HP) rev. 144.xlsx",
        "GS4-2040 (230V 3ph. 40HP) rev. 144.xlsx",
        "GS4-2050 (230V 3ph. 50HP) rev. 144.xlsx",
        "GS4-2060 (230V 3ph. 60HP) rev. 144.xlsx",
        "GS4-2075 (230V 3ph. 75HP) rev. 144.xlsx",
        "GS4-2100 (230V 3ph. 100HP) rev. 144.xlsx",
        "GS4-41P0 (460V 3ph. 1HP) rev. 144.xlsx",
        "GS4-42P0 (460V 3ph. 2HP) rev. 144.xlsx",
        "GS4-43P0 (460V 3ph. 3HP) rev. 144.xlsx",
        "GS4-45P0 (460V 3ph. 5HP) rev. 144.xlsx",
        "GS4-47P5 (460V 3ph. 7.5HP) rev. 144.xlsx",
        "GS4-4010 (460V 3ph. 10HP) rev. 144.xlsx",
        "GS4-4015 (460V 3ph. 15HP) rev. 144.xlsx",
        "GS4-4020 (460V 3ph. 20HP) rev. 144.xlsx",
        "GS4-4025 (460V 3ph. 25HP) rev. 144.xlsx",
        "GS4-4030 (460V 3ph. 30HP) rev. 144.xlsx",
        "GS4-4040 (460V 3ph. 40HP) rev. 144.xlsx",
        "GS4-4050 (460V 3ph. 50HP) rev. 144.xlsx",
        "GS4-4060 (460V 3ph. 60HP) rev. 144.xlsx",
        "GS4-4075 (460V 3ph. 75HP) rev. 144.xlsx",
        "GS4-4100 (460V 3ph. 100HP) rev. 144.xlsx",
        "GS4-4125 (460V 3ph. 125HP) rev. 144.xlsx",
        "GS4-4150 (460V 3ph. 150HP) rev. 144.xlsx",
        "GS4-4175 (460V 3ph. 175HP) rev. 144.xlsx",
        "GS4-4200 (460V 3ph. 200HP) rev. 144.xlsx",
        "GS4-4250 (460V 3ph. 250HP) rev. 144.xlsx",
        "GS4-4300 (460V 3ph. 300HP) rev. 144.xlsx"
        };

        /// <summary>
        /// Twenty-nine workbook names, each carrying its three-digit model code in the name itself.
        /// Entries follow the order 110V single-phase, 230V single-phase, 230V three-phase, then
        /// 460V.
        /// </summary>
        public static string[] GS20_OLD_VFD_Model_String = new[]{
        "GS20-102 (110V 1ph. 0.25HP) rev. 001.xlsx",
        "GS20-103 (110V 1ph. 0.5HP) rev. 001.xlsx",
        "GS20-104 (110V 1ph. 1HP) rev. 001.xlsx",
        "GS20-302 (230V 1ph. 0.25HP) rev. 001.xlsx",
        "GS20-303 (230V 1ph. 0.5HP) rev. 001.xlsx",
        "GS20-304 (230V 1ph. 1HP) rev. 001.xlsx",
        "GS20-305 (230V 1ph. 2HP) rev. 001.xlsx",
        "GS20-306 (230V 1ph. 3HP) rev. 001.xlsx",
        "GS20-202 (230V 3ph. 0.25HP) rev. 001.xlsx",
        "GS20-203 (230V 3ph. 0.5HP) rev. 001.xlsx",
        "GS20-204 (230V 3ph. 1HP) rev. 001.xlsx",
        "GS20-205 (230V 3ph. 2HP) rev. 001.xlsx",
        "GS20-206 (230V 3ph. 3HP) rev. 001.xlsx",
        "GS20-207 (230V 3ph. 5HP) rev. 001.xlsx",
        "GS20-208 (230V 3ph. 7.5HP) rev. 001.xlsx",
        "GS20-209 (230V 3ph. 10HP) rev. 001.xlsx",
        "GS20-210 (230V 3ph. 15HP) rev. 001.xlsx",
        "GS20-211 (230V 3ph. 20HP) rev. 001.xlsx",
        "GS20-403 (460V 3ph. 0.5HP) rev. 001.xlsx",
        "GS20-404 (460V 3ph. 1HP) rev. 001.xlsx",
        "GS20-405 (460V 3ph. 2HP) rev. 001.xlsx",
        "GS20-406 (460V 3ph. 3HP) rev. 001.xlsx",
        "GS20-407 (460V 3ph. 5HP) rev. 001.xlsx",
        "GS20-408 (460V 3ph. 7.5HP) rev. 001.xlsx",
        "GS20-409 (460V 3ph. 10HP) rev. 001.xlsx",
        "GS20-410 (460V 3ph. 15HP) rev. 001.xlsx",
        "GS20-411 (460V 3ph. 20HP) rev. 001.xlsx",
        "GS20-412 (460V 3ph. 25HP) rev. 001.xlsx",
        "GS20-413 (460V 3ph. 30HP) rev. 001.xlsx"
        };
        /// <summary>
        /// Twenty-two names in voltage groups of 3, 5, 7 and 7. G10_VFD_Model_Number has the same
        /// count and the same grouping, so the two line up by position: for example, index 0 pairs
        /// "GS11N-10P2 ..." with 102.
        /// </summary>
        public static string[] GS10_VFD_Model_String = new[]{
        "GS11N-10P2 (110V 1ph. 0.25HP) rev. 103.xlsx",
        "GS11N-10P5 (110V 1ph. 0.5HP) rev. 103.xlsx",
        "GS11N-11P0 (110V 1ph. 1HP) rev. 103.xlsx",
        "GS11N-20P2 (230V 1ph. 0.25HP) rev. 103.xlsx",
        "GS11N-20P5 (230V 1ph. 0.5HP) rev. 103.xlsx",
        "GS11N-21P0 (230V 1ph. 1HP) rev. 103.xlsx",
        "GS11N-22P0 (230V 1ph. 2HP) rev. 103.xlsx",
        "GS11N-23P0 (230V 1ph. 3HP) rev. 103.xlsx",
        "GS13N-20P2 (230V 3ph. 0.25HP) rev. 103.xlsx",
        "GS13N-20P5 (230V 3ph. 0.5HP) rev. 103.xlsx",
        "GS13N-21P0 (230V 3ph. 1HP) rev. 103.xlsx",
        "GS13N-22P0 (230V 3ph. 2HP) rev. 103.xlsx",
        "GS13N-23P0 (230V 3ph. 3HP) rev. 103.xlsx",
        "GS13N-25P0 (230V 3ph. 5HP) rev. 103.xlsx",
        "GS13N-27P5 (230V 3ph. 7.5HP) rev. 103.xlsx",
        "GS13N-40P5 (460V 3ph. 0.5HP) rev. 103.xlsx",
        "GS13N-41P0 (460V 3ph. 1HP) rev. 103.xlsx",
        "GS13N-42P0 (460V 3ph. 2HP) rev. 103.xlsx",
        "GS13N-43P0 (460V 3ph. 3HP) rev. 103.xlsx",
        "GS13N-45P0 (460V 3ph. 5HP) rev. 103.xlsx",
        "GS13N-47P5 (460V 3ph. 7.5HP) rev. 103.xlsx",
        "GS13N-4010 (460V 3ph. 10HP) rev. 103.xlsx"
        };


        /// <summary>
        /// Thirty-five names in groups of 8, 10, 11 and 6, matching G20_VFD_Model_Number position
        /// by position. Some names carry "(X)" inside the text, so any code that splits the string
        /// must treat that as part of the model name.
        /// </summary>
        public static string[] GS20_VFD_Model_String = new[]{
        "GS21-10P2 (110V 1ph. 0.25HP) rev. 105.xlsx",
        "GS21-10P5 (110V 1ph. 0.5HP) rev. 105.xlsx",
        "GS21-11P0 (110V 1ph. 1HP) rev. 105.xlsx",
        "GS21-20P2 (230V 1ph. 0.25HP) rev. 105.xlsx",
        "GS21-20P5(X) (230V 1ph. 0.5HP) rev. 105.xlsx",
        "GS21-21P0(X) (230V 1ph. 1HP) rev. 105.xlsx",
        "GS21-22P0(X) (230V 1ph. 2HP) rev. 105.xlsx",
        "GS21-23P0(X) (230V 1ph. 3HP) rev. 105.xlsx",
        "GS23-20P2 (230V 3ph. 0.25HP) rev. 105.xlsx",
        "GS23-20P5(X) (230V 3ph. 0.5HP) rev. 105.xlsx",
        "GS23-21P0(X) (230V 3ph. 1HP) rev. 105.xlsx",
        "GS23-22P0(X) (230V 3ph. 2HP) rev. 105.xlsx",
        "GS23-23P0(X) (230V 3ph. 3HP) rev. 105.xlsx",
        "GS23-25P0(X) (230V 3ph. 5HP) rev. 105.xlsx",
        "GS23-27P5(X) (230V 3ph. 7.5HP) rev. 105.xlsx",
        "GS23-2010 (230V 3ph. 10HP) rev. 105.xlsx",
        "GS23-2015 (230V 3ph. 15HP) rev. 105.xlsx",
        "GS23-2020 (230V 3ph. 20HP) rev. 105.xlsx",
        "GS23-40P5(X) (460V 3ph. 0.5HP) rev. 105.xlsx",
        "GS23-41P0(X) (460V 3ph. 1HP) rev. 105.xlsx",
        "GS23-42P0(X) (460V 3ph. 2HP) rev. 105.xlsx",
        "GS23-43P0(X) (460V 3ph. 3HP) rev. 105.xlsx",
        "GS23-45P0(X) (460V 3ph. 5HP) rev. 105.xlsx",
        "GS23-47P5(X) (460V 3ph. 7.5HP) rev. 105.xlsx",
        "GS23-4010(X) (460V 3ph. 10HP) rev. 105.xlsx",
        "GS23-4015 (460V 3ph. 15HP) rev. 105.xlsx",
        "GS23-4020 (460V 3ph. 20HP) rev. 105.xlsx",
        "GS23-4025 (460V 3ph. 25HP) rev. 105.xlsx",
        "GS23-4030 (460V 3ph. 30HP) rev. 105.xlsx",
        "GS23-51P0 (575V 3ph. 1HP) rev. 105.xlsx",
        "GS23-52P0 (575V 3ph. 2HP) rev. 105.xlsx",
        "GS23-53P0 (575V 3ph. 3HP) rev. 105.xlsx",
        "GS23-55P0 (575V 3ph. 5HP) rev. 105.xlsx",
        "GS23-57P5 (575V 3ph. 7.5HP) rev. 105.xlsx",
        "GS23-5010 (575V 3ph. 10HP) rev. 105.xlsx"
        };

        /// <summary>
        /// Thirty-three names in groups of 4, 13 and 16. G30_VFD_Model_Number has the same count
        /// and grouping, so index 0 here pairs with 303 there.
        /// </summary>
        public static string[] GS30_VFD_Model_String = new[]{
        "GS31-20P5 (230V 1ph. 0.5HP) rev. 101.xlsx",
        "GS31-21P0 (230V 1ph. 1HP) rev. 101.xlsx",
        "GS31-22P0 (230V 1ph. 2HP) rev. 101.xlsx",
        "GS31-23P0 (230V 1ph. 3HP) rev. 101.xlsx",
        "GS33-20P5 (230V 3ph. 0.5HP) rev. 101.xlsx",
        "GS33-21P0 (230V 3ph. 1HP) rev. 101.xlsx",
        "GS33-22P0 (230V 3ph. 2HP) rev. 101.xlsx",
        "GS33-23P0 (230V 3ph. 3HP) rev. 101.xlsx",
        "GS33-25P0 (230V 3ph. 5HP) rev. 101.xlsx",
        "GS33-27P5 (230V 3ph. 7.5HP) rev. 101.xlsx",
        "GS33-2010 (230V 3ph. 10HP) rev. 101.xlsx",
        "GS33-2015 (230V 3ph. 15HP) rev. 101.xlsx",
        "GS33-2020 (230V 3ph. 20HP) rev. 101.xlsx",
        "GS33-2025 (230V 3ph. 25HP) rev. 101.xlsx",
        "GS33-2030 (230V 3ph. 30HP) rev. 101.xlsx",
        "GS33-2040 (230V 3ph. 40HP) rev. 101.xlsx",
        "GS33-2050 (230V 3ph. 50HP) rev. 101.xlsx",
        "GS33-40P5 (460V 3ph. 0.5HP) rev. 101.xlsx",
        "GS33-41P0 (460V 3ph. 1HP) rev. 101.xlsx",
        "GS33-42P0 (460V 3ph. 2HP) rev. 101.xlsx",
        "GS33-43P0 (460V 3ph. 3HP) rev. 101.xlsx",
        "GS33-45P0 (460V 3ph. 5HP) rev. 101.xlsx",
        "GS33-47P5 (460V 3ph. 7.5HP) rev. 101.xlsx",
        "GS33-4010 (460V 3ph. 10HP) rev. 101.xlsx",
        "GS33-4015 (460V 3ph. 15HP) rev. 101.xlsx",
        "GS33-4020 (460V 3ph. 20HP) rev. 101.xlsx",
        "GS33-4025 (460V 3ph. 25HP) rev. 101.xlsx",
        "GS33-4030 (460V 3ph. 30HP) rev. 101.xlsx",
        "GS33-4040 (460V 3ph. 40HP) rev. 101.xlsx",
        "GS33-4050 (460V 3ph. 50HP) rev. 101.xlsx",
        "GS33-4060 (460V 3ph. 60HP) rev. 101.xlsx",
        "GS33-4075 (460V 3ph. 75HP) rev. 101.xlsx",
        "GS33-4100 (460V 3ph. 100HP) rev. 101.xlsx"
        };

        /// <summary>
        /// Twenty-seven slots, with empty strings at indices 6 and 16 to 20. Those empty strings
        /// keep later names at fixed positions, so GS2-41P0 is at index 7 and GS2-51P0 is at index
        /// 21. Removing an empty entry shifts every later index.
        /// </summary>
        public static string[] GS2_VFD_Model_String = new[]{
        "GS2-20P5 (230V 3ph. 0.5HP) rev. 001.xlsx",
        "GS2-21P0 (230V 3ph. 1HP) rev. 001.xlsx",
        "GS2-22P0 (230V 3ph. 2HP) rev. 001.xlsx",
        "GS2-23P0 (230V 3ph. 3HP) rev. 001.xlsx",
        "GS2-25P0 (230V 3ph. 5HP) rev. 001.xlsx",
        "GS2-27P5 (230V 3ph. 7.5HP) rev. 001.xlsx",
        "",
        "GS2-41P0 (460V 3ph. 1HP) rev. 001.xlsx",
        "GS2-42P0 (460V 3ph. 2HP) rev. 001.xlsx",
        "GS2-43P0 (460V 3ph. 3HP) rev. 001.xlsx",
        "GS2-45P0 (460V 3ph. 5HP) rev. 001.xlsx",
        "GS2-47P5 (460V 3ph. 7.5HP) rev. 001.xlsx",
        "GS2-4010 (460V 3ph. 10HP) rev. 001.xlsx",
        "GS2-10P2 (110V 1ph. 0.25HP) rev. 001.xlsx",
        "GS2-10P5 (110V 1ph. 0.5HP) rev. 001.xlsx",
        "GS2-11P0 (110V 1ph. 1HP) rev. 001.xlsx",
        "",
        "",
        "",
        "",
        "",
        "GS2-51P0 (575V 3ph. 1HP) rev. 001.xlsx",
        "GS2-52P0 (575V 3ph. 2HP) rev. 001.xlsx",
        "GS2-53P0 (575V 3ph. 3HP) rev. 001.xlsx",
        "GS2-55P0 (575V 3ph. 5HP) rev. 001.xlsx",
        "GS2-57P5 (575V 3ph. 7.5HP) rev. 001.xlsx",
        "GS2-5010 (575V 3ph. 10HP) rev. 001.xlsx"
        };

        

        /// <summary>
        /// Twenty-two values, one for each entry of GS10_VFD_Model_String in the same order.
        /// Reordering either array without the other breaks the pairing.
        /// </summary>
        public static ushort[] G10_VFD_Model_Number = new ushort[] {
        102,103,104,
        302,303,304,305,306,
        202,203,204,205,206,207,208,
        403,404,405,406,407,408,409 };

        /// <summary>
        /// Thirty-three values, aligned with GS30_VFD_Model_String. The 230V three-phase run is 203
        /// to 215 and the 460V run is 403 to 418, both in steps of one.
        /// </summary>
        public static ushort[] G30_VFD_Model_Number = new ushort[] {
        303,304,305,306,
        203,204,205,206,207,208,209,210,211,212,213,214,215,
        403,404,405,406,407,408,409,410,411,412,413,414,415,416,417,418 };

        /// <summary>
        /// Thirty-five values, aligned with GS20_VFD_Model_String. The final six (504 to 509) sit
        /// in the same positions as the 575V names.
        /// </summary>
        public static ushort[] G20_VFD_Model_Number = new ushort[] {
        102,103,104,302,303,304,305,306,
        202,203,204,205,206,207,208,209,210,211,
        403,404,405,406,407,408,409,410,411,412,413,
        504,505,506,507,508,509 };

        /// <summary>
        /// The twenty-one values are the indices of the twenty-one non-empty names in
        /// GS2_VFD_Model_String, listed as 110V first, then 230V, 460V and 575V. For example, 13
        /// points at "GS2-10P2 ..." and 21 at "GS2-51P0 ...". The hex 0x00 is simply index 0.
        /// </summary>
        public static ushort[] G2_VFD_Model_Number = new ushort[] {
            13, 14, 15, 0x00, 1, 2, 3, 4, 5,
            7, 8, 9, 10, 11, 12, 21, 22, 23, 24, 25, 26  };

        /// <summary>
        /// Six rows of (group, index) bytes, all in group 9. The literal 09 is an ordinary decimal
        /// literal in C#, equal to 0x09. Read the same way as the wizard tables below, {09, 0x2A}
        /// is P9.42.
        /// </summary>
        public static byte[,] GS2_GS4_Connect_Pr = new byte[,]{ 
            {09, 0x2A}, {09, 0x27},
            {09, 0x21}, {09, 0x00},
            {09, 0x2C}, {09, 0x2D}
            };


        /// <summary>
        /// Seven (group, index) rows: three from group 0 and four from group 9. In a rectangular
        /// array, Length counts every byte (14 here), so loops over rows must use GetLength(0),
        /// which gives 7.
        /// </summary>
        public static byte[,] GS_M300_Connect_Pr = new byte[,]{ 
            {0x00, 0x00}, {0x00, 0x06}, {0x00, 0x01},
            {0x09, 0x00}, {0x09, 0x3c}, {0x09, 0x3D}, {0x09, 0x4A}
            };

        /// <summary>
        /// Seven captions, as many as the GS_M300_Wizard_Pr_Page1 to Page7 tables.
        /// </summary>
        public static string[] Pr_wizard_name = new[]{ "Motor","Operation","Protection",
                                                       "Digital Inputs","Digital Outputs",
                                                        "Analog Inputs","Analog Outputs" };




        /// <summary>
        /// Each row is a (group, index) pair. The trailing comments give the P-notation with the
        /// index written in decimal, so {0x01, 0x0A} is P1.10. This table has 16 rows, so
        /// GetLength(0) is 16 and Length is 32.
        /// </summary>
        public static byte[,] GS_M300_Wizard_Pr_Page1 = new byte[,]
        { {0x01, 0x00}, {0x01, 0x01}, {0x01, 0x02},                     //P1.00,P1.01,P1.02
          {0x01, 0x09}, {0x01, 0x0A}, {0x01, 0x0B}, {0x01, 0x0C},       //P1.09,P1.10,P1.11,P1.12
          {0x01, 0x0D}, {0x01, 0x0E}, {0x01, 0x0F}, {0x01, 0x10},       //P1.13,P1.14,P1.15,P1.16
          {0x05, 0x01}, {0x05, 0x02}, {0x05, 0x03}, {0x05, 0x04},       //P5.01,P5.02,P5.03,P5.04
          {0x05, 0x05}                                                 //P5.05
        };

        /// <summary>
        /// Fourteen rows; the comma after the last row is legal in a C# array initializer. The
        /// final row, P2.35, comes from group 2 although the others are from group 0.
        /// </summary>
        public static byte[,] GS_M300_Wizard_Pr_Page2 = new byte[,] 
        {{0x00,10},{0x00,11},{0x00,13},{0x00,16},                       //P0.10,P0.11,P0.13,P0.16
         {0x00,17},{0x00,20},{0x00,21},{0x00,22},                       //P0.17,P0.20,P0.21,P0.22
         {0x00,23},{0x00,29},{0x00,30},{0x00,31},                       //P0.23,P0.29,P0.30,P0.31
         {0x00,32},{0x02,35},                                           //P0.32,P2.35
        };


        /// <summary>
        /// Ten rows that mix group 6 (P6.06 to P6.55) and group 7 (P7.10 to P7.19) on one page.
        /// </summary>
        public static byte[,] GS_M300_Wizard_Pr_Page3 = new byte[,] 
        {{0x06,6}, {0x06,7},{0x06,8},{0x06,13},                         //P6.06,P6.07,P6.08,P6.13
         {0x06,14},{0x06,55},{0x07,10},{0x07,11},                       //P6.14,P6.55,P7.10,P7.11
         {0x07,12},{0x07,19}                                            //P7.12,P7.19
        };
        /// <summary>
        /// Nine rows: P2.00 to P2.07 in order, then P2.12.
        /// </summary>
        public static byte[,] GS_M300_Wizard_Pr_Page4 = new byte[,] 
        {{0x02,0},{0x02,1},{0x02,2},{0x02,3},                           //P2.00,P2.01,P2.02,P2.03
         {0x02,4},{0x02,5},{0x02,6},{0x02,7},                           //P2.04,P2.05,P2.06,P2.07
         {0x02,12}                                                      //P2.12
        };


        /// <summary>
        /// Four rows from group 2, all with indices above those on page 4.
        /// </summary>
        public static byte[,] GS_M300_Wizard_Pr_Page5 = new byte[,]
        {{0x02,13},{0x02,16},{0x02,17},{0x02,18}                        //P2.13,P2.16,P2.17,P2.18
        };


         /// <summary>
         /// Twenty-five rows from group 3, written as two runs. The first sixteen run from P3.00 to
         /// P3.74; after the blank line, nine more run from P3.01 to P3.62. Row order follows the
         /// source, not the index value, so P3.01 is row 16.
         /// </summary>
         public static byte[,] GS_M300_Wizard_Pr_Page6 = new byte[,] 
        {{0x03,0},{0x03,3},{0x03,28},{0x03,50},{0x03,63},               //P3.00,P3.03,P3.28,P3.50,P3.63
         {0x03,64},{0x03,65},{0x03,66},{0x03,67},{0x03,68},             //P3.64,P3.65,P3.66,P3.67,P3.68
         {0x03,69},{0x03,70},{0x03,71},{0x03,72},{0x03,73},             //P3.69,P3.70,P3.71,P3.72,P3.73
         {0x03,74},
        
         {0x03,1},{0x03,4},{0x03,29},{0x03,57},{0x03,58},               //P3.01,P3.04,P3.29,P3.57,P3.58
         {0x03,59},{0x03,60},{0x03,61},{0x03,62}                        //P3.59,P3.60,P3.61,P3.62
        };
        /// <summary>
        /// Five rows from group 3, with indices 20, 22, 27, 31 and 32.
        /// </summary>
        public static byte[,] GS_M300_Wizard_Pr_Page7 = new byte[,] 
        {{0x03,20},{0x03,22},{0x03,27},{0x03,31},{0x03,32}              //P3.20,P3.22,P3.27,P3.31,P3.32
        };

       
       
        /// <summary>
        /// The two form-closed flags start true while every flag that follows starts false. None of
        /// these fields is synchronized by itself.
        /// </summary>
        public static bool keyPad_form_close = true;
        public static bool parameter_form_close = true;
        public static bool scope_stop_flag = false;
        /// <summary>
        /// Each button flag has a lock object of a matching name further down, for example
        /// btnRunLocker. The class does not tie them together, so any protection depends on the
        /// code that uses the flag locking the matching object.
        /// </summary>
        public static bool btnRun_flag = false;
        public static bool btnStop_flag = false;
        public static bool btnFwd_flag = false;
        public static bool btnRev_flag = false;
        public static bool btnReset_flag = false;
        public static bool Scope_Run_flag = false;
        public static bool parameter_init_flag = false;
        public static bool keypad_Parameter_WR_flag = false;
        public static bool Parameter_GridView_WR_flag = false;
        public static bool Parameter_GridView_RD_flag = false;
        public static bool btnJog_flag = false;
        public static bool f_cmd_change = false;
        /// <summary>
        /// The four address-change flags pair by name with FirstaddressLocker to
        /// FourthaddressLocker and with address_one_index to address_four_index.
        /// </summary>
        public static bool address_one_change = false;
        public static bool address_two_change = false;
        public static bool address_three_change = false;
        public static bool address_four_change = false;

        /// <summary>
        /// Private lock used only by scope_parameter_set_flag, so no outside code can hold it.
        /// </summary>
        private static object lockObj = new object();
        private static bool _scope_parameter_set_flag = false;
        /// <summary>
        /// Both accessors take lockObj, which also gives the memory barrier that makes a write on
        /// one thread visible to a read on another. A caller that reads the flag and then sets it
        /// does two separate locked steps, not one atomic step.
        /// </summary>
        public static bool scope_parameter_set_flag
        {
            get
            {
                // The value is copied while the lock is held and returned after the lock is
                // released.
                bool tmp;
                lock (lockObj)
                {
                    tmp = _scope_parameter_set_flag;
                }
                return tmp;
            }
            set
            {
                lock (lockObj)
                {
                    _scope_parameter_set_flag = value;
                }
            }
        }
       

        public static bool new_version = false;
        public static bool version_match = false;
        public static bool Auto_Save = false;

       
        /// <summary>
        /// Public lock objects that anyone can lock; they guard nothing unless the code touching
        /// the matching flag or value locks them.
        /// </summary>
        public static object btnRunLocker = new object();
        public static object btnStopLocker = new object();

        public static object btnFwdLocker = new object();
        public static object btnRevLocker = new object();
        public static object btnResetLocker = new object();
        public static object Scope_RunLocker = new object();
        public static object btnJogLocker = new object();
        public static object fcmdLocker = new object();
        public static object keypad_Parameter_WRLocker = new object();
        public static object Parameter_GridView_WRLocker = new object();
        public static object Parameter_GridView_RDLocker = new object();

        public static object FirstaddressLocker = new object();
        public static object SecondaddressLocker = new object();
        public static object ThirdaddressLocker = new object();
        public static object FourthaddressLocker = new object();
        /// <summary>
        /// ZoomLocker pairs by name with zoom_flag and the two rectangle points further down.
        /// </summary>
        public static object ZoomLocker = new object();
        public static bool communication_flag = false;
        public static bool VFD_write_error = false;
        public static byte VFD_status = 0;
        public static byte pr_select_source = 0;

        /// <summary>
        /// Value type, so pr_change is copied whenever it is assigned to a local. Changes made
        /// through such a copy do not reach the static field.
        /// </summary>
        public struct Pr_Change
        {
            public bool pr_value_changed;
            public bool pr_color_changed;
            public byte pr_row_index;
            public string pr_cell_value;
        }

        /// <summary>
        /// Ten 16-bit fields named for the consecutive addresses 0x2116 to 0x211F, declared in
        /// ascending address order.
        /// </summary>
        public struct Address_2116_To_211F
        {
            public UInt16 A_2116;
            public UInt16 A_2117;
            public UInt16 A_2118;
            public UInt16 A_2119;
            public UInt16 A_211A;
            public UInt16 A_211B;
            public UInt16 A_211C;
            public UInt16 A_211D;
            public UInt16 A_211E;
            public UInt16 A_211F;
        }

        /// <summary>
        /// Ten fields for the consecutive addresses 0x2210 to 0x2219, in ascending order.
        /// </summary>
        public struct Address_2210_To_2219
        {
            public UInt16 A_2210;
            public UInt16 A_2211;
            public UInt16 A_2212;
            public UInt16 A_2213;
            public UInt16 A_2214;
            public UInt16 A_2215;
            public UInt16 A_2216;
            public UInt16 A_2217;
            public UInt16 A_2218;
            public UInt16 A_2219;
        }

        /// <summary>
        /// Ten fields for 0x2102 to 0x210B, in ascending order.
        /// </summary>
        public struct Address_2102_To_210B
        {
            public UInt16 A_2102;
            public UInt16 A_2103;
            public UInt16 A_2104;
            public UInt16 A_2105;
            public UInt16 A_2106;
            public UInt16 A_2107;
            public UInt16 A_2108;
            public UInt16 A_2109;
            public UInt16 A_210A;
            public UInt16 A_210B;
        }

        /// <summary>
        /// This block has only eight fields, 0x2207 to 0x220E, unlike the ten-field blocks around
        /// it.
        /// </summary>
        public struct Address_2207_To_220E
        {
            public UInt16 A_2207;
            public UInt16 A_2208;
            public UInt16 A_2209;
            public UInt16 A_220A;
            public UInt16 A_220B;
            public UInt16 A_220C;
            public UInt16 A_220D;
            public UInt16 A_220E;
        }

        /// <summary>
        /// Ten fields for 0x2226 to 0x222F. The next address, 0x2230, is held in its own struct
        /// below.
        /// </summary>
        public struct Address_2226_To_222F
        {
            public UInt16 A_2226;
            public UInt16 A_2227;
            public UInt16 A_2228;
            public UInt16 A_2229;
            public UInt16 A_222A;
            public UInt16 A_222B;
            public UInt16 A_222C;
            public UInt16 A_222D;
            public UInt16 A_222E;
            public UInt16 A_222F;
        }

        /// <summary>
        /// Single-field struct for address 0x2230 alone.
        /// </summary>
        public struct Address_2230
        {
            public UInt16 A_2230;
        }
 

        /// <summary>
        /// Describes one monitored item: its row, address, address page, text and a data type code.
        /// Instances live in sMntrPrAtr.
        /// </summary>
        public struct MntrPrAtr
        {
            public byte RowNumber;
            public UInt16 Address;
            public byte AddressPage;
            public string ParameterDescription;
            public byte DataType;
        };

        /// <summary>
        /// The instances are static struct fields, so writing Global.monitor_address.A_2116 changes
        /// the shared value. Copying monitor_address into a local first and writing to that local
        /// does not.
        /// </summary>
        public static Address_2116_To_211F monitor_address = new Address_2116_To_211F();
        public static Address_2210_To_2219 variable_monitor_2210_to_2219 = new Address_2210_To_2219();
        public static Address_2102_To_210B variable_monitor_2102_to_210B = new Address_2102_To_210B();
        public static Address_2207_To_220E variable_monitor_2207_to_220E = new Address_2207_To_220E();
        public static Address_2226_To_222F variable_monitor_2226_to_222F = new Address_2226_To_222F();
        public static Address_2230 variable_monitor_2230 = new Address_2230();
        public static Pr_Change pr_change = new Pr_Change();

        /// <summary>
        /// Serial settings held as plain values. The string fields are null until assigned, and
        /// Parity and StopBits are plain ints rather than System.IO.Ports enums.
        /// </summary>
        public struct COM_Parameter
        {
            public String VFD_ID;
            public String PortName;
            public String protocol;
            public int BaudRate;
            public int DataBits;
            public int StopBits;
            public int Parity;
        }

        public struct FaultTb
        {
            public string FaultDescription;
        }

        public struct WarningTb
        {
            public string WarningDescription;
        }

        /// <summary>
        /// Starts with all strings null and all numbers zero.
        /// </summary>
        public static COM_Parameter com_parameter = new COM_Parameter();
        /// <summary>
        /// There are 256 slots, so any byte code indexes a slot without range errors. Array
        /// elements are variables, so faultTb[i].FaultDescription can be set in place. Unfilled
        /// slots hold null.
        /// </summary>
        public static FaultTb[] faultTb = new FaultTb[256];
        public static WarningTb[] warningTb = new WarningTb[256];

        /// <summary>
        /// There are 64 fixed slots; entries not yet filled keep zero numbers and a null
        /// description. MntrPrCnt is a separate counter and is not tied to the array length.
        /// </summary>
        public static MntrPrAtr[] sMntrPrAtr = new MntrPrAtr[64];
        /// <summary>
        /// Twenty slots each, null until set; a group number of 20 or more would fall outside the
        /// array.
        /// </summary>
        public static string[] pr_group_description = new string[20];
        public static string[] xl_pr_group_description = new string[20];

        public static UInt16 keypad_Parameter_Address = 0;
        public static UInt16 keypad_Parameter_Value = 0;
        public static UInt16 Parameter_GridView_Address = 0;
        public static UInt16 Parameter_GridView_Value = 0;

        public static int address_one_index = 0;
        public static int address_two_index = 0;
        public static int address_three_index = 0;
        public static int address_four_index = 0;

        public static int com_port_index = 0;
        public static int MntrPrCnt = 0;
        public static int Prgpnum = 0;
        public static int xl_Prgpnum = 0;
        public static int xl_group_count = 0;
        public static int vfd_group_count = 0;
        public static int Pr_treeview_idx = 0;
        public static int VFD_Model_ID = 0;
        public static int VFD_Excel_Counter = 0;
        public static String protocol;
        /// <summary>
        /// The form references start null and stay null until some code assigns them, so readers
        /// must check before use.
        /// </summary>
        public static Pr_Manager pr_manager_frm = null;
        public static Variable_Monitor variablemonitor_frm = null;
        public static KeyPad keypad_frm = null;
        public static Scope scope_frm = null;

        /// <summary>
        /// Point is a struct, so both points start at (0, 0).
        /// </summary>
        public static Point Rectangle_start_Point;
        public static Point Rectangle_end_Point;
        public static bool zoom_flag = false;

        public static bool Scope_Load_Flag = false;
        public static bool scale_recovery_flag = false;

        public static uint com_port_timeout = 0;
        public static uint Original_Baudrate = 0;
        public static uint Original_Protocol = 0;
        public static UInt16 f_cmd_value = 0;
        /// <summary>
        /// Created but not started; new Stopwatch() is stopped, so the stopwatch reports zero
        /// elapsed time until Start or Restart is called.
        /// </summary>
        public static Stopwatch SendDatastopwatch = new Stopwatch();
        public static long SendData_start = 0;
        public static long SendData_end = 0;
        public static UInt16 DoReceive_error_count = 0;


        /// <summary>
        /// Microseconds per Stopwatch tick, computed once when the class loads. For example, at a
        /// frequency of 10,000,000 ticks per second it is 0.1, so (SendData_end - SendData_start) =
        /// 2,500 ticks is 250 µs.
        /// </summary>
        public static readonly double _microSecPerTick = 1000000D / Stopwatch.Frequency;
        public static PublicFunction fun = new PublicFunction();

        /// <summary>
        /// All remembered paths start as empty strings rather than null.
        /// </summary>
        public static string kpu_lastPath = string.Empty;
        public static string ncu_lastPath = string.Empty;
        public static string xls_lastPath = string.Empty;
        public static string scope_lastPath = string.Empty;
        public static string vfdup_lastPath = string.Empty;
        public static string scope_jpg_lastPath = string.Empty;
        public static string scope_wave_lastPath = string.Empty;
        public static string Connect_Status = string.Empty;

        private static IntPtr cp210xRef = IntPtr.Zero;
        public static byte lpdwBytesReturned = 0;
        // Flag 
        public static bool VFD_PR_Reload_flag = false;
        public static bool File_New_flag = false;
        public static bool Auto_Tune_flag = false;
        public static bool PrdataGridView_value_unchage = false;
        public static bool comport_exist = false;
        public static bool VFD_init_flag = false;
        public static bool Exception_flag = false;
        public static bool table_from_file = false;
        public static bool table_from_drive = false;
        public static bool IP_Config_Flag = false;
        public static bool VFD_Copy_Write_Flag = false;
        public static bool VFD_Copy_Write_Start = false;
        /// <summary>
        /// This flag starts true while the other copy flags start false.
        /// </summary>
        public static bool VFD_Copy_Write_Fail = true;

        public static SerialPortExtension ComPort = new SerialPortExtension();
        /// <summary>
        /// Null until assigned, as are filestream and streamwriter below.
        /// </summary>
        public static System.Text.Encoding encode;
        public static FileStream filestream = null;
        public static StreamWriter streamwriter = null;


     
        /// <summary>
        /// One error entry: a sequence number, a code, its text and the time kept as a string.
        /// </summary>
        public struct ErrorRecordTable
        {
            public ushort Error_No;
            public int Error_Code;
            public string Error_Description;
            public string Error_Time;
        }


        /// <summary>
        /// Static initializers run in the order they are written, so this field must stay above
        /// ErrorRecord_tb. Moved below it, the array would be built while the value was still 0.
        /// Changing the value later does not resize the array.
        /// </summary>
        public static ushort ErroeRecordNumMax = 100;
        /// <summary>
        /// One hundred slots, all with null strings until written. Valid indices are 0 to 99, so a
        /// write index must stay below ErroeRecordNumMax.
        /// </summary>
        public static ErrorRecordTable[] ErrorRecord_tb = new ErrorRecordTable[ErroeRecordNumMax];
        public static ushort ErrorRecord_IndexCnt = 0;
        public static bool blErrRecordUpdate = false;
       

    }
}
