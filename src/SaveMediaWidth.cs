/*
 * Delegate type for a callback receiving a single int, ml.
 */
#pragma warning disable 1591

using System.Windows.Forms;

public delegate void SaveMediaWidth(int ml);
