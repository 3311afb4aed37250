using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Reads one frame a line from standard input, "mouseX mouseY", steps the scene and prints the frame
/// number, the camera's world position and the aim target's position.
/// </summary>
public static class Program
{
    public static void Main()
    {
        ExampleScene Scene = new ExampleScene();
        Scene.Start();
        Transform Cam = Scene.g_Player.GetPlayerCamera().GetCameraTrans();
        Transform AimTarget = Scene.g_Player.transform.FindChild("AimTarget");

        int iFrame = 0;
        string sLine;
        while ((sLine = Console.ReadLine()) != null)
        {
            string[] sMouse = sLine.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
            Input.SetAxis("Mouse X", float.Parse(sMouse[0], CultureInfo.InvariantCulture));
            Input.SetAxis("Mouse Y", float.Parse(sMouse[1], CultureInfo.InvariantCulture));
            Scene.Update();
            iFrame++;
            Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0} {1:F3} {2:F3} {3:F3} {4:F3} {5:F3} {6:F3}",
                iFrame, Cam.position.x, Cam.position.y, Cam.position.z, AimTarget.position.x, AimTarget.position.y, AimTarget.position.z));
        }
    }
}
