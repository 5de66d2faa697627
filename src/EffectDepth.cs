/*
 * Pushes one sorting layer and sorting order onto every renderer under this object, both at Start
 * from the serialized values and whenever either property is set.
 */
using UnityEngine;

public class EffectDepth : MonoBehaviour 
{
	[SerializeField]
	string m_SortingLayerName;

	[SerializeField]
	int m_SortingOrder;

	void Start()
	{
		SortingLayerName = m_SortingLayerName;
		SortingOrder = m_SortingOrder;
	}

	public string SortingLayerName
	{
		get {return m_SortingLayerName;}
		set 
		{
			m_SortingLayerName = value;
			// GetComponentsInChildren without arguments skips inactive objects, so only active
			// renderers present at this moment are updated.
			Renderer[] rendererArray = gameObject.GetComponentsInChildren<Renderer>();
			foreach(Renderer r in rendererArray)
			{
				r.sortingLayerName = m_SortingLayerName;
			}
		}
	}

	public int SortingOrder
	{
		get {return m_SortingOrder;}
		set 
		{
			m_SortingOrder = value;
			Renderer[] rendererArray = gameObject.GetComponentsInChildren<Renderer>();
			foreach(Renderer r in rendererArray)
			{
				r.sortingOrder = m_SortingOrder;
			}
		}
	}
}
