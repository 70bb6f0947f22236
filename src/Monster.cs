/*
 * When a touch starts on a picked object, destroys that object and spawns a new enemy near the top
 * of the screen.
 */
using UnityEngine;

public class Monster : MonoBehaviour 
{
	
	public GameObject enemy;
	
	void OnEnable()
	{
		EasyTouch.On_TouchStart += On_TouchStart;
	}
	
	void OnDisable()
	{
		EasyTouch.On_TouchStart -= On_TouchStart;
	}
	
	void On_TouchStart (Gesture gesture)
	{
		if (gesture.pickObject!=null)
		{
			Destroy(gesture.pickObject);
			CreateMonster();
		}
	}
	
	
	void CreateMonster()
	{
		if (enemy!=null)
		{	
			// The integer Random.Range excludes its maximum, so x runs from 0 to Screen.width-1,
			// at twice the near clip distance in front of the main camera.
			Instantiate(enemy,Camera.main.ScreenToWorldPoint(new Vector3(Random.Range(0,Screen.width),Screen.height,Camera.main.nearClipPlane*2)),Quaternion.identity);
		}
	}
}
