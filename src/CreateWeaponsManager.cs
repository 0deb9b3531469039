using UnityEngine;

/// <summary>
/// Turns on the weapon when a boss is created.
/// </summary>
public class CreateWeaponsManager : MonoBehaviour
{
	public static System.Action createWeapon;

	public GameObject weapon;

	void OnEnable ()
	{
		createWeapon += CreateWeapon;
	}

	void OnDisable ()
	{
		createWeapon -= CreateWeapon;
	}

	void CreateWeapon ()
	{
		weapon.SetActive (true);
	}
}
