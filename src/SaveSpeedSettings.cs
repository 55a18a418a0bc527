/*
 * Delegate type taking four int speed values, returning nothing.
 */
#pragma warning disable 1591

using System.Drawing.Printing;
using System.Windows.Forms;

public delegate void SaveSpeedSettings(int speedP_SlewMove, int forwardSpeedProduction, int forwardSpeedPeel, int backwardSpeed);
