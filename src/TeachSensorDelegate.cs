/*
 * Delegate type for a parameterless callback returning nothing.
 */
#pragma warning disable 1591

public delegate void TeachSensorDelegate();
