/*
 * Returns the assigned joystick's axis x and y to callers through the static inter, which Awake
 * sets.
 */
using UnityEngine;

public class JoystickController : MonoBehaviour
{
    public static JoystickController inter;

    [SerializeField]
    private ETCJoystick _joystick;

    void Awake()
    {
        inter = this;
    }

    public float GetJoystickAxisX()
    {
        return _joystick.axis.x;
    }

    public float GetJoystickAxisY()
    {
        return _joystick.axis.y;
    }
}
