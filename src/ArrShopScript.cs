/*
 * Stores itself in the static mArr during Awake and has no other behaviour.
 */
using UnityEngine;

public class ArrShopScript : MonoBehaviour
{
	public static ArrShopScript mArr;

	private void Awake()
	{
		ArrShopScript.mArr = this;
	}

	private void Start()
	{
	}

	private void Update()
	{
	}
}
