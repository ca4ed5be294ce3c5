// Plays Unity's part: builds the scene, calls Start, then runs a frame for each line of input.
using System;
using UnityEngine;

var tilted = new PseudoRotate_mult_gyro { gyroEnabled = Array.IndexOf(args, "gyro") >= 0 };
var cam = new lookAtCam { target = tilted.transform, smooth = Array.IndexOf(args, "instant") < 0, y = 1 };
cam.transform.position = new Vector3(2, 1, -5);
Time.deltaTime = 1f / 60;
tilted.Start();
cam.Start();
string line;
for (int frame = 1; (line = Console.ReadLine()) != null; frame++)
{
    if (line.Trim() == "reset")
        tilted.ResetAxes();
    else
    {
        var r = Array.ConvertAll(line.Split(' ', StringSplitOptions.RemoveEmptyEntries), float.Parse);
        tilted.accelChange(new Vector3(r[0], r[1], r[2]));
    }
    tilted.Update();
    tilted.LateUpdate();
    cam.LateUpdate();
    Console.WriteLine($"{frame} {cam.transform.rotation} {tilted.transform.localPosition}");
}
