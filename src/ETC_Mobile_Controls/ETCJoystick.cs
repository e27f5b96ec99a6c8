using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.Serialization;
using CnControls;

/// <summary>
/// Class used to manage a joystick control for Unity new UI system.
/// </summary>
[System.Serializable]
public class ETCJoystick : ETCBase, IPointerEnterHandler, IDragHandler, IBeginDragHandler, IPointerDownHandler, IPointerUpHandler
{
    #region class components

    /// <summary>
    /// Inner class to handle OnMoveSpeed event
    /// </summary>
    [System.Serializable]
    public class OnMoveSpeedHandler : UnityEvent<Vector2> { }

    /// <summary>
    /// Inner class to handle OnMove event
    /// </summary>
    [System.Serializable]
    public class OnMoveHandler : UnityEvent<Vector2> { }

    #endregion
}
