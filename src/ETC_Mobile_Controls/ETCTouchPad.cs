using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.Serialization;

/// <summary>
/// Class used to manage a touch pad control for Unity new UI (uGUI) system.
/// </summary>
[System.Serializable]
public class ETCTouchPad : ETCBase, IBeginDragHandler, IDragHandler, IPointerEnterHandler, IPointerDownHandler, IPointerUpHandler, IPointerExitHandler
{
    #region class components

    /// <summary>
    /// Inner class to handle OnMove event
    /// </summary>
    [System.Serializable]
    public class OnMoveHandler : UnityEvent<Vector2> { }


    /// <summary>
    /// Inner class to handle OnMoveSpeed event
    /// </summary>
    [System.Serializable]
    public class OnMoveSpeedHandler : UnityEvent<Vector2> { }

    #endregion
}
