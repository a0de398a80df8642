/*
 * Drags the object with the mouse across the plane at its screen depth, and sends BeginDrag and
 * EndDrag to its own components, which Storking_ uses to pause its turning.
 */
using UnityEngine;

public class ClickMove : MonoBehaviour
{
    private Vector3 mScreenPoint;
    private Vector3 mOffset;

    void OnMouseDown()
    {
        mScreenPoint = Camera.main.WorldToScreenPoint(transform.position);
        // Grab offset, added back on each drag frame so the object keeps its place under the
        // cursor instead of snapping its centre to it.
        mOffset = transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, mScreenPoint.z));

        gameObject.SendMessage("BeginDrag", SendMessageOptions.DontRequireReceiver);
    }

    void OnMouseDrag()
    {
		Vector3 screenPoint = Input.mousePosition;
		Vector3 cursorPoint = new Vector3(screenPoint.x, Input.mousePosition.y, mScreenPoint.z);
		Vector3 worldPosition = Camera.main.ScreenToWorldPoint(cursorPoint) + mOffset;
		transform.position = worldPosition;
    }

    void OnMouseUp()
    {
		gameObject.SendMessage("EndDrag", SendMessageOptions.DontRequireReceiver);
    }
}
