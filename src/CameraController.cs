/*
 * Moves the ProCamera2D camera each frame only while the screen is touched and every touch is off
 * UI and in the upper part of the screen.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using Com.LuisPedroFonseca.ProCamera2D;
public class CameraController : MonoBehaviour {
    private bool AllowUpdate = false;
    void LateUpdate() {
        if (Input.touchCount == 0)
        {
            return;
        }

        AllowUpdate = true;
        for (int i = 0;i<Input.touchCount;i++)
        {
            // Any touch over UI or below viewport y 0.3 clears AllowUpdate; one finger at 0.5 plus
            // one at 0.1 blocks the move.
            if (!EventSystem.current.IsPointerOverGameObject(Input.GetTouch(i).fingerId))
            {
                if (Camera.main.ScreenToViewportPoint(Input.GetTouch(i).position).y>=0.3f)
                {
                    continue;
                }
            }

            AllowUpdate = false;
        }

        if (!AllowUpdate)
        {
            return;
        }

        ProCamera2D.Instance.Move(Time.deltaTime);
    }
}
