/*
 * Keeps a camera aimed at a look point without passing through walls. Each LateUpdate, after
 * movement, it casts a ray from the look point toward the camera. If a Wall-tagged collider is
 * closer than the camera, it pulls the camera in to the hit point.
 */
using UnityEngine;

public partial class PresonController : MonoBehaviour
{

    [SerializeField]
    private Transform LookatPoint;
    [SerializeField]
    private Transform t_Camera;
    private bool _isCollision;
    private Ray _ray;
    private RaycastHit _hit;
    private Vector3 _defualt;

    private void Start()
    {
        // The default offset comes from the two local positions at Start and is where the camera
        // returns to.
        _defualt = t_Camera.localPosition - LookatPoint.localPosition;
    }

    private void LateUpdate()
    {
        t_Camera.LookAt(LookatPoint);
        _ray = new Ray(LookatPoint.position, t_Camera.position - LookatPoint.position);
        if (Physics.Raycast(_ray, out _hit))
        {
            if (_hit.collider.gameObject.CompareTag("Wall"))
            {
                // For example, with the camera 5 units away and a wall hit at 3, the camera moves
                // to the hit point. It returns to the default offset only when the wall is farther
                // than the default distance or nothing is hit.
                if (_hit.distance < (t_Camera.position - LookatPoint.position).magnitude)
                {
                    t_Camera.localPosition = t_Camera.parent.InverseTransformPoint(_hit.point);
                }
                else if (_defualt.magnitude < _hit.distance)
                {
                    //恢复默认位置
                    t_Camera.localPosition = LookatPoint.localPosition + _defualt;
                }
            }
        }
        else {
            //恢复默认位置
            if (_defualt.magnitude > (t_Camera.position - LookatPoint.position).magnitude)
            {
                t_Camera.localPosition = LookatPoint.localPosition + _defualt;
            }
        }
    }

    private void OnDrawGizmos()
    {
        Gizmos.color = Color.black;
        Gizmos.DrawSphere(_hit.point, 0.1f);
        Gizmos.DrawRay(_ray);
    }
}
