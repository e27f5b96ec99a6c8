/*
 * Turns the player and this transform from a touch on the right of the screen. Each frame it
 * tracks the last touch beyond one third of the width and normalises that touch's step since the
 * previous frame. The step adds to yaw and pitch; yaw alone goes to Player, and this transform
 * gets yaw with pitch clamped. Tracking is cleared when the touch sits left of half the width or
 * when no touches remain.
 */
using UnityEngine;

public partial class RoleRotateControler : MonoBehaviour {

    private bool m_isMouseEnter;


    public Transform Pointer;
    public Transform Player;
    public Touch RightTouch;
    private Vector3 rotaVector3;
    private Vector3 TouchPos;
    private Vector3 TouchNextPos;
    private Vector3 TouchMoveAt;
    private Vector3 LookatRoti;


    float xspeed = -2.6f;
    float yspeed = 4f;
    void Start () {

        rotaVector3 = transform.localEulerAngles;


    }
    void Update () {

        if (Input.touchCount > 0)
        {
            for (int i = 0; i < Input.touches.Length; i++)
            {
                // Later touches overwrite earlier ones, so the last qualifying touch in the list
                // wins.
                if (Input.touches[i].position.x > Screen.width / 3)
                {
                    RightTouch = Input.touches[i];
                }
            }

            if (RightTouch.position.x > Screen.width / 3)
                m_isMouseEnter = true;
            
        }

        if (m_isMouseEnter)
        {

            TouchPos = RightTouch.position;

            // A zero previous position marks a new drag, so its first frame gives a zero step
            // instead of a jump.
            if (TouchNextPos == Vector3.zero)//鼠标按下：到了屏幕右边
            {
                TouchNextPos = RightTouch.position;
            }
            TouchMoveAt = TouchPos - TouchNextPos;
            // Normalising drops drag speed: a 50-pixel or a 2-pixel sideways move both add 4
            // degrees of yaw, and a purely upward move adds -2.6 degrees of pitch.
            TouchMoveAt.Normalize();



            rotaVector3.y += TouchMoveAt.x * yspeed;
            rotaVector3.x += TouchMoveAt.y * xspeed;

            Player.rotation = Quaternion.Euler(0, rotaVector3.y, rotaVector3.z);//人物左右移动

            // The clamp keeps the accumulated pitch between -40 and 30, so further drags past a
            // limit do not build up hidden angle.
            rotaVector3.x = Mathf.Clamp(rotaVector3.x, -40f, 30f);


            transform.rotation = Quaternion.Euler(rotaVector3);//角色右手边临摄像机


            TouchNextPos = RightTouch.position;

        }


        if (!(RightTouch.position.x > Screen.width / 2)||Input.touchCount==0)
        {
            m_isMouseEnter = false;
            TouchPos = Vector3.zero;
            TouchNextPos = Vector3.zero;
        }


        LookatRoti = transform.TransformDirection(Pointer.position);//角色射击方向


    }


    public void RestartRotate()
    {
        // Only the transform is reset; rotaVector3 keeps its angles, so the next tracked touch
        // frame reapplies them.
        transform.rotation = Quaternion.identity;//重新将角色的旋转角度设置为0，方便以后测试
    }
}
