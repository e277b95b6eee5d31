using UnityEngine;

namespace Fibers
{
    /// <summary>
    /// Steps the running fibers once a frame, after every behaviour's Update.
    /// </summary>
    public class FiberRunner : MonoBehaviour
    {
        private void LateUpdate()
        {
            Fiber.StepAll();
        }
    }
}
