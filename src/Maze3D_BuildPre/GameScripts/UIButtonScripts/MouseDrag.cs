/*
 * Lets a UI element be dragged. During a drag, the PosUpdate coroutine records each frame's mouse
 * movement in pos, and OnDrag shifts the object by that amount.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public partial class MouseDrag : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
{

    private bool _isDrag=false;
    private bool _isMouseDown;
    private Vector3 pos;
    private Vector3 office;

    public void OnBeginDrag(PointerEventData eventData)
    {
        StartCoroutine("PosUpdate");
        _isDrag = true;
        // _isMouseDown turns on one frame later. The first frame therefore only records office,
        // and no movement from an old position is applied.
        StartCoroutine(OpenIsMouseDown());
    }
    IEnumerator PosUpdate()
    {
        while (true)
        {
            if (_isDrag)
            {
                if(_isMouseDown)
                    pos = office - Input.mousePosition;
                office = Input.mousePosition;
            }

            yield return null;
        }
    }

    IEnumerator OpenIsMouseDown()
    {
        yield return 0;
        _isMouseDown = true;
    }


    public void OnDrag(PointerEventData eventData)
    {
        transform.position -= pos;
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        _isDrag = false;
        _isMouseDown = false;
        StopCoroutine("PosUpdate");
    }
}
