/*
 * Whenever the editor draws gizmos, this collects the transforms under this object and draws a
 * line from each entry, from index 2 on, back to the entry before it.
 */
using UnityEngine;

public class PathShow : MonoBehaviour {
	
	public Transform[] AllPaths;
	public Color Cgizmoz;
	
	
	void OnDrawGizmos ()
	{
		AllPaths = GetComponentsInChildren<Transform> ();
		
		for (int nodeNumber = 0; nodeNumber < AllPaths.Length; nodeNumber++) 
		{
			if (nodeNumber > 1) 
			{
				
				if (AllPaths [nodeNumber] != transform) 
				{
					int previousNode = nodeNumber -1;
					Gizmos.DrawLine (AllPaths [previousNode].position, AllPaths [nodeNumber].position);
					
				}
			}
			
		}
	}
}
