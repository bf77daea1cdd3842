// Stand-in for the mobile joystick plug-in's CrossPlatformInput: its axes are the engine stand-in's
// Input axes, which the host sets.
using UnityEngine;

public static class CrossPlatformInput
{
	public static float GetAxis(string name) => Input.GetAxis(name);
}
