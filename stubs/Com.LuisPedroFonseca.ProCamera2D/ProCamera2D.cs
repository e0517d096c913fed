// Stand-in for the ProCamera2D camera add-on (Com.LuisPedroFonseca.ProCamera2D): Instance is set in
// Awake; Move writes one line "[ProCamera2D] Move deltaTime=<seconds>" through Debug.Log.
using System.Globalization;
using UnityEngine;

namespace Com.LuisPedroFonseca.ProCamera2D
{
    public class ProCamera2D : MonoBehaviour
    {
        public static ProCamera2D Instance { get; private set; }

        void Awake()
        {
            Instance = this;
        }

        public void Move(float deltaTime)
        {
            Debug.Log("[ProCamera2D] Move deltaTime=" + deltaTime.ToString(CultureInfo.InvariantCulture));
        }
    }
}
