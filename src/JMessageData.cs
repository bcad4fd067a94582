/*
 * Holds a message string with its start and end times.
 */
using UnityEngine;

public class JMessageData {
	public string 	str;
	public float	startTime;
	public float	endTime;
	
	public JMessageData() {}
}
