using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Base class of the Easy Touch controls: the pointer handlers and the axis they give.
/// </summary>
public class ETCBase : MonoBehaviour
{
    /// <summary>
    /// Axis in [-1, 1] from the finger's offset to the control's centre, zero when released
    /// </summary>
    public Vector2 axis;

    public void OnPointerDown(PointerEventData eventData)
    {
        SetAxis(eventData.position);
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        SetAxis(eventData.position);
    }

    public void OnDrag(PointerEventData eventData)
    {
        SetAxis(eventData.position);
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        axis = Vector2.zero;
    }

    public void OnPointerEnter(PointerEventData eventData) { }

    public void OnPointerExit(PointerEventData eventData) { }

    private void SetAxis(Vector2 position)
    {
        RectTransform rect = GetComponent<RectTransform>();
        Vector2 offset = (position - (Vector2)rect.position) / (rect.sizeDelta.x / 2);
        axis = new Vector2(Mathf.Clamp(offset.x, -1, 1), Mathf.Clamp(offset.y, -1, 1));
    }
}
