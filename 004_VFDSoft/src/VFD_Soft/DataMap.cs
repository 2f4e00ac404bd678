namespace VFD_Soft
{
    /// <summary>
    /// The firmware check of the serial connect, by Global.VFD_Model_ID: where the version parameter
    /// sits in Form1.prtb and the supported releases (ascending, the newest last).
    /// </summary>
    public static class DataMap
    {
        public static int VerGroupIndex;
        public static int VerMemberIndex;
        public static string[] Release_FW = { "1.00" };
        public static int FW_String_end = Release_FW.Length;

        public static void SetDriveDataMapValue(int modelId)
        {
            // GS4 (0) and GS2 (2) keep the version in P9.39, GS20, GS10, GS30 and 255 in P0.06.
            bool group9 = modelId == 0 || modelId == 2;
            VerGroupIndex = group9 ? 9 : 0;
            VerMemberIndex = group9 ? 39 : 6;
            FW_String_end = Release_FW.Length;
        }
    }
}
