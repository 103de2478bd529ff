/*
 * Enum with two values for the time of day: Day or Night.
 */
using UnityEngine;

public enum TimeOfDay
{
    Day,
	Night
}
