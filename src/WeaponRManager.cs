using UnityEngine;

// the store's weapons, WeaponW1 to WeaponW4; the first owned and equipped at start
public class WeaponRManager {
	private WeaponR[] weapons = { new WeaponR (0, "M9", 0), new WeaponR (1, "MP5", 500), new WeaponR (2, "AK47", 900), new WeaponR (3, "AWP", 3000) };
	private int curGun = PlayerPrefs.GetInt ("curGun", 0);

	public WeaponR GetWeapon (int i) {
		return weapons [i];
	}

	public void EquipeGun (int i) {
		curGun = i;
		PlayerPrefs.SetInt ("curGun", i);
	}

	public bool CheckCurGunEquiped (int i) {
		return curGun == i;
	}
}
