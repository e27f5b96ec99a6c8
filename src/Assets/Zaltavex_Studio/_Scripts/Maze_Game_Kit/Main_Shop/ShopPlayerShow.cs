/*
 * Gets the Animator on Start and fires the trigger named by type.
 */
using UnityEngine;

public class ShopPlayerShow : MonoBehaviour
{

    [SerializeField] private Animator _an;
    [SerializeField] string type;
    void Start () {
        _an = GetComponent<Animator>();
        _an.SetTrigger(type);
    }
}
