/*
 * Floating score popup that moves along its up direction at Speed units per second and destroys
 * itself after half a second, drawn on the "Items" sorting layer at order 5.
 */
using UnityEngine;

public class Points : MonoBehaviour
{
	public float Speed = 10f;
	private Transform _transformCache;
	private MeshRenderer rend;
	
	void Start()
	{
		_transformCache = GetComponent<Transform>();
		rend = GetComponent<MeshRenderer>();
		rend.sortingLayerName = "Items";
		rend.sortingOrder = 5;
		Destroy(gameObject, .5f);
	}
	
	void Update()
	{
		_transformCache.position += _transformCache.up * Speed * Time.deltaTime;
	}
}
