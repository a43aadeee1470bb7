using UnityEngine;

/// <summary>
/// Scroll view of one item grid in the dress-up; NextPage moves the grid on by one page.
/// </summary>
public class MyScrollView1 : MonoBehaviour
{
	public float pageWidth = 400;

	public void NextPage()
	{
		transform.localPosition = transform.localPosition - new Vector3(pageWidth, 0, 0);
	}
}
