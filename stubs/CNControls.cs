// Stand-in for the CN Controls touch-input asset, which is outside code not on these machines.
using System;
using UnityEngine;

// The touch joystick: keeps the stick's offset that the player's drag sets, each axis -1..1.
public class CNJoystick : MonoBehaviour
{
    float horizontal, vertical;

    public void Drag(float horizontal, float vertical)
    {
        this.horizontal = Math.Clamp(horizontal, -1f, 1f);
        this.vertical = Math.Clamp(vertical, -1f, 1f);
    }

    public float GetAxis(string axisName) => axisName == "Horizontal" ? horizontal : axisName == "Vertical" ? vertical : 0f;
}

// The touchpad: the type only.
public class CNTouchpad : MonoBehaviour { }
