using CnControls;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Serialization;

/// <summary>
/// Class used to manage a directional pad control for Unity new UI system.
/// </summary>
public class ETCDPad : ETCBase, IDragHandler, IPointerDownHandler, IPointerUpHandler
{
    #region class components

    /// <summary>
    /// Inner class to handle OnMove event
    /// </summary>
    [System.Serializable] public class OnMoveHandler : UnityEngine.Events.UnityEvent<Vector2> { };
    /// <summary>
    /// A concrete subclass of the generic UnityEvent lets Unity serialize the event and show it in
    /// the Inspector.
    /// </summary>
    [System.Serializable] public class OnMoveSpeedHandler : UnityEngine.Events.UnityEvent<Vector2> { };

    #endregion

}
