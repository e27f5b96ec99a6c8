/*
 * Moves the CharacterController each frame along its own forward and right by the
 * JoystickController axes. While either axis is off centre it sets the Run animator flag and shows
 * the bubble effect, and it always pushes the controller down. Start needs _playerAnimator set
 * beforehand, which RoleSelectCotroler does in its Awake.
 */
using UnityEngine;

public partial class RoleMoveControler : MonoBehaviour
{
    private CharacterController Player;
    [SerializeField]private RoleRotateControler _rotate;
    [HideInInspector]public Animator _playerAnimator;
    [HideInInspector] public PlayerInfo _info;
    [SerializeField] private float _Speed = 0.1f;
    [HideInInspector] public Vector3 Heading;
    private void Awake()
    {
        Player = GetComponent<CharacterController>();
    }
    private void Start()
    {
        _info = _playerAnimator.gameObject.GetComponent<PlayerInfo>();
        _info.BubbbleEffect.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {

        // Refreshed before the pause check, so Heading stays current even while paused.
        Heading = transform.forward; 

        if (MazeGameManager.isPause)
        {
            return;
        }
        // There is no deltaTime scaling: with _Speed 0.1 and the stick fully forward, the step is
        // 0.1 units per frame.
        Player.Move(transform.forward * JoystickController.inter.GetJoystickAxisY() *_Speed);
        Player.Move(transform.right * JoystickController.inter.GetJoystickAxisX() * _Speed);
        if (JoystickController.inter.GetJoystickAxisX() != 0 || JoystickController.inter.GetJoystickAxisY() != 0)
        {
            _playerAnimator.SetBool("Run", true);
            _info.BubbbleEffect.SetActive(true);
        }
        else
        {
            _playerAnimator.SetBool("Run", false);
            _info.BubbbleEffect.SetActive(false);

        }

        // A constant 0.2-unit downward step each frame keeps the controller pressed toward the
        // ground; this class applies no other gravity.
        Player.Move(Vector3.down*0.2f);
    }
}
