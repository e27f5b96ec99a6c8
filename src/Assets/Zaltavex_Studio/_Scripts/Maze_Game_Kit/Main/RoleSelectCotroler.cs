/*
 * Shows the character named in GameData.CurrentRoleName. Awake first hides every role object, then
 * activates the match and gives its Animator to RoleMove, so RoleMove has it by Start. An unknown
 * name falls back to the first role.
 */
using UnityEngine;

public partial class RoleSelectCotroler : MonoBehaviour
{
    [SerializeField]private Animator[] _roleAnimators;
    [SerializeField]private GameObject[] _roles;
    public RoleMoveControler RoleMove;
    private string _SelectRoleName;
    // Use this for initialization
    void Awake()
    {
        // Hiding everything first leaves only the chosen role visible once RolesInit runs.
        AllClose();
        _SelectRoleName = GameData.CurrentRoleName;
        RolesInit();
    }

   

    private void RolesInit()
    {
        // _roles and _roleAnimators must share index order and hold at least five entries, since
        // indexes 0 to 4 are used.
        switch (_SelectRoleName)
        {
            case "Main":
                _roles[0].SetActive(true);
                RoleMove._playerAnimator = _roleAnimators[0];
                break;
            case "Farmer":
                _roles[1].SetActive(true);
                RoleMove._playerAnimator = _roleAnimators[1];
                break;
            case "Medic":
                _roles[2].SetActive(true);
                RoleMove._playerAnimator = _roleAnimators[2];
                break;
            case "Police":
                _roles[3].SetActive(true);
                RoleMove._playerAnimator = _roleAnimators[3];
                break;
            case "Salary":
                _roles[4].SetActive(true);
                RoleMove._playerAnimator = _roleAnimators[4];
                break;
            default:
                _roles[0].SetActive(true);
                RoleMove._playerAnimator = _roleAnimators[0];
                break;
        }
    }

    private void AllClose()
    {
        for (int i = 0; i < _roles.Length; i++)
        {
              _roles[i].SetActive(false);
        }
    }

}
