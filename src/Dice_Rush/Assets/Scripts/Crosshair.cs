using UnityEngine;

namespace Name
{
    /// <summary>
    /// The crosshair: its radius grows with recoil
    /// </summary>
    public class Crosshair : MonoBehaviour
    {
        public float radius;

        void Update()
        {
            transform.localScale = Vector3.one * radius;
        }
    }
}
