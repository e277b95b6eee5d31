using UnityEngine;

namespace Instantiator
{
    /// <summary>
    /// A method named by its message, on the behaviours of the receiver.
    /// </summary>
    public class MethodReference
    {
        public GameObject receiver;
        public string message;
    }
}
