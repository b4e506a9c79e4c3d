using System;
using System.Windows.Forms;

namespace TalviNo
{
    /// <summary> The POLES class holds dock poles coordinate information.
    /// </summary>
    public class POLES
        {
            public int xValue, yValue;
        }

    // The WAKE class holds wake coordinate, spacing, and transparency information.
    public class WAKE
    {
        public double xValue, yValue;
        public int radiusIncrement;
        public double radius, angle;
        public int counter;
    }

    /// <summary> The CLEATS class holds dock cleat coordinate and dock lines connection information.
    /// </summary>
    public class CLEATS
    {
        public int xValue, yValue;
        public double lineLength;
        public char connection;
    }

    /// <summary> The FIXED_BOATS class holds information about appearance and placement of obstructing boats in the dock area.
    /// </summary>
    public class FIXED_BOATS
    {
        public int xValue, yValue;
        public char orientation;
    }

    // The PIERS class holds information about the dock piers.
    public class PIERS
    {
        public int xValueUpperLeft, yValueUpperLeft;
        public int xValueLowerRight, yValueLowerRight;
        public bool visible;
    }

    /// <summary> The BOAT_CARRIER class holds boat carrier coordinate information.
    /// </summary>
    public class BOAT_CARRIER
    {
        public int xValue, yValue;
    }
    
    // The application's entry point.
    static class Program
    {
        /// <summary>
        /// Start the Windows Form.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new BoatDockerSelections());
        }
    }
}
