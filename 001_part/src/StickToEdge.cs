/*
 * At Start, moves the object to the vertical middle of the left or right screen edge, keeping its
 * current depth from the main camera, through ScreenToWorldPoint.
 */
using UnityEngine;

public class StickToEdge : MonoBehaviour
{
	public enum eEdgePosition
	{
		Left,
		Right
	}
	public eEdgePosition m_EdgePosition;

	void Start()
	{
		Camera cam = Camera.mainCamera;

		int posX = 0;
		int posY = Screen.height / 2;
		float camDistance = (this.gameObject.transform.position.z - cam.transform.position.z);

		if(m_EdgePosition == eEdgePosition.Right)
		{
			posX = Screen.width;
		}

		Vector3 newPos = new Vector3(posX, posY, camDistance);
		Vector3 newPosW = cam.ScreenToWorldPoint(newPos);
		this.gameObject.transform.position = newPosW;
	}
}
