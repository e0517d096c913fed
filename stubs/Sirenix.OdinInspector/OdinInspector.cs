// Stand-in for Odin Inspector (Sirenix.OdinInspector): editor-only helpers, so they do nothing here.
using UnityEngine;

namespace Sirenix.OdinInspector
{
    public class SerializedMonoBehaviour : MonoBehaviour
    {
    }

    public class ShowIfAttribute : System.Attribute
    {
        public ShowIfAttribute(string condition)
        {
        }
    }
}
