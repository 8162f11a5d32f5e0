using UnityEngine;

/// <summary>
/// Moves the row of vehicles one slot each way; clickCount is the slot shown, 0 for the first.
/// </summary>
public class SelectCar : MonoBehaviour {

	public static int clickCount;
	public static SelectCar obj;
	public GameObject cars;
	public int lastslot = 4;
	public float slotwidth = 5;

	void Start () {
		obj = this;
	}

	public void leftmove()
	{
		if(clickCount < lastslot)
		{
			clickCount++;
			move(-slotwidth);
		}
	}

	public void rightmove()
	{
		if(clickCount > 0)
		{
			clickCount--;
			move(slotwidth);
		}
	}

	void move(float x)
	{
		Vector3 p = cars.transform.localPosition;
		cars.transform.localPosition = new Vector3(p.x + x, p.y, p.z);
	}
}
