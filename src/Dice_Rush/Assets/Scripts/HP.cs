/*
 * Keeps a health amount clamped at zero and shows it as a bar scaled along x, e.g. 4 of maxAmount
 * 10 gives 0.4; it starts full and turns each frame to face away from the player.
 */
using UnityEngine;
public class HP : MonoBehaviour
{
    public Transform bar;
    public float maxAmount = 10;

    float _amount;
    public float amount
    {
        get
        {
            return _amount;
        }
        set
        {
            _amount = Mathf.Max(value, 0);
            float percent = _amount / maxAmount;
            bar.localScale = new Vector3(percent, 1, 1);
        }
    }

    public void Restore()
    {
        amount = maxAmount;
    }

    void Update ()
    {
        transform.rotation = Quaternion.LookRotation(transform.position - Player.Instance.transform.position, Vector3.up);
	}
    void Awake()
    {
        Restore();
    }
}
