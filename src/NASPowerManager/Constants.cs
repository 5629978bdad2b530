/*
 * Holds the application's display name and two fixed timeout constants.
 */
namespace NASPowerManager
{
    public static class Constants
    {
        public const string APPLICATIONNAME = "NAS Power Manager";
        public const int WAKECOMPUTERTIMEOUT = 300000;
        public const int MAPDRIVESTIMEOUT = 360000;
    }
}
