/*
 * Component with empty Start and Update callbacks; it has no behaviour.
 */
using UnityEngine;

public class OperationUI : MonoBehaviour 
{
	void Start () 
	{
	
	}
	
	void Update () 
	{
	
	}
}
