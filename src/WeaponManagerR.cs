/*
 * Builds the weapon catalog from the Weapons XML resource and answers questions about weapon
 * categories and the player's equipped slots. The constructor parses the XML into WeaponR objects,
 * loads each one's saved state, then unlocks weapons 1 and 7. The equip methods write the main,
 * sub and current gun indices through PlayerRManager.player. SwitchWeapon shows only the chosen
 * weapon's prefab, which SetWeaponsPref must have assigned beforehand. Weapon indices are
 * positions in the weapons list, so they follow the order of entries in the XML.
 */
using UnityEngine;
using System.Collections;
using System.Xml;

public class WeaponManagerR {

	private bool bInit=false;

	public static int[] wpAll = {0,1,2,3,4,5,6,7,8,9,10,11,12,13,14,15,16,17,18,19};
	public static int[] wpSniperIndex = {4};
	public static int[] wpHandgunIndex = {9,10};
	public static int[] wpShotgunIndex = { 17,18};
	public static int[] wpKnifeIndex = { 55,45};
	public static int[] wpRifleIndex = {0,1,6,7,8,13,14,15};
	public static int[] wpHeavyMachineGunIndex = {2,3,4,5,16};
	/// <summary>
	/// Indices that EquipeGun puts in the main slot; any other index is equipped as the sub gun.
	/// </summary>
	public static int[] mainGunIndex = { 0,1,2,3};
	public static int[] subGunIndex = { 4,5,6,7};
	
	/// <summary>
	/// Holds WeaponR objects in XML order followed by three default entries; every index lookup
	/// here casts from this list.
	/// </summary>
	private System.Collections.ArrayList weapons=new System.Collections.ArrayList();
	
	public WeaponManagerR(){
		ParseWeaponsXml();
		for(int i=0;i<weapons.Count;i++){
			((WeaponR)weapons[i]).initWeapon();
			Debug.Log(""+((WeaponR)weapons[i]).shootingInterval);
		}		
		Debug.Log("Weapon Count:"+weapons.Count);
		// Called with binit false, so these two weapons are unlocked and saved on every
		// construction, whatever was stored.
		GetWeapon (1).setActive (true,false);
		GetWeapon (7).setActive (true,false);

		InitWpRMB();
	}

	public void InitWpRMB(){
	}

	public string getPayItemName(GUNS gun){
		return null;
	}

	public WeaponR GetWeapon(int wpIndex){
		return (WeaponR)weapons[wpIndex];
	}
	

	/// <summary>
	/// Gets the current weapon.
	/// </summary>
	/// <returns>The current weapon.</returns>
	public WeaponR GetCurSelectWeapon(){
		return (WeaponR)weapons[PlayerRManager.player.curSelectedGun];
	}
	
	public void SetGunActive(GUNS gun){
		((WeaponR)weapons[(int)gun]).setActive(true,false);
	}

	public int getCurSelectedGun(){
		return PlayerRManager.player.curSelectedGun;
	}

	public int getCurSelectedMainGun(){
		return PlayerRManager.player.curSelectedMainGun;
	}

	public int getCurSelectedSubGun(){
		return PlayerRManager.player.curSelectedSubGun;
	}
	
	/// <summary>
	/// Determines whether the specified gunIndex is sniper.
	/// </summary>
	/// <returns><c>true</c> if this instance is sniper; otherwise, <c>false</c>.</returns>
	/// <param name="gunIndex">Gun index.</param>
	public bool isJuji(int gunIndex){
		bool bIs=false;
		for(int i=0;i<wpSniperIndex.Length;i++){
			if(gunIndex==wpSniperIndex[i]){
				bIs = true;
			}
		}
			
		return bIs;
	}

	/// <summary>
	/// Determines whether the specified gunIndex is knife.
	/// </summary>
	/// <returns><c>true</c> if this instance is knife; otherwise, <c>false</c>.</returns>
	/// <param name="gunIndex">Gun index.</param>
	public bool isKnife(int gunIndex){
		bool bIs=false;
		for(int i=0;i<wpKnifeIndex.Length;i++){
			if(gunIndex==wpKnifeIndex[i]){
				bIs = true;
			}
		}
		
		return bIs;
	}

	public bool isJujiCurSelectGun (){
		bool bIs=false;
		for(int i=0;i<wpSniperIndex.Length;i++){
			if(PlayerRManager.player.curSelectedGun==wpSniperIndex[i]){
				bIs = true;
			}
		}

		return bIs;
	}

	public  void EquipSniperWp(){

		// Keeps the sub gun if it is already a sniper; otherwise the first unlocked sniper in
		// wpSniperIndex becomes the sub gun, and if none is unlocked nothing changes.
		if(isJuji(PlayerRManager.player.curSelectedSubGun))
			return;
		for(int i=0;i<wpSniperIndex.Length;i++){
			WeaponR wr = (WeaponR)weapons[wpSniperIndex[i]];
			if(wr.active){
				PlayerRManager.player.setCurSelectedSubGun(wpSniperIndex[i]);
				break;
			}
		}
	}

	public  void EquipKnifeWp(){
		if(isKnife(PlayerRManager.player.curSelectedSubGun))
			return;
		for(int i=0;i<wpKnifeIndex.Length;i++){
			WeaponR wr = (WeaponR)weapons[wpKnifeIndex[i]];
			if(wr.active){
				PlayerRManager.player.setCurSelectedSubGun(wpKnifeIndex[i]);
				break;
			}
		}
	}
	
	public bool CheckCurGunEquiped(int gunIndex){
		if(GameR.weaponManager.getCurSelectedMainGun()==gunIndex || GameR.weaponManager.getCurSelectedSubGun()==gunIndex){
			return true;
		}
		return false;
	}
	
	public void EquipeGun(int indexGun){

		// E.g. index 2 is in mainGunIndex and fills the main slot, while 9 fills the sub slot;
		// either way it then becomes the current gun.
		if(CheckBMainGun(indexGun)){
			PlayerRManager.player.setCurSelectedMainGun(indexGun);
		}else{
			PlayerRManager.player.setCurSelectedSubGun(indexGun);
		}
		
		PlayerRManager.player.setCurSelectedGun(indexGun);

	}
	
	public void EquipeCurSelectedGun(){

		// If the current gun is in neither slot, the current gun falls back to the main gun.
		if(PlayerRManager.player.curSelectedGun!=PlayerRManager.player.curSelectedSubGun&&
		   PlayerRManager.player.curSelectedGun!=PlayerRManager.player.curSelectedMainGun){
			PlayerRManager.player.setCurSelectedGun(PlayerRManager.player.curSelectedMainGun);
		}
		
	}
	
	public bool isMainGunCurSelectGun(){
		bool bIs=false;
		foreach(int i in mainGunIndex){

			if(PlayerRManager.player.curSelectedGun==i){
				bIs = true;
			}
		}
		
		return bIs;
	}
	
	/// <summary>
	/// Determines whether the specified wpIndex is sniper.
	/// </summary>
	/// <returns><c>true</c> if this instance is sniper; otherwise, <c>false</c>.</returns>
	/// <param name="wpIndex">Wp index.</param>
	public  bool isSniper(int wpIndex){
		bool bIs=false;
		for(int i=0;i<wpSniperIndex.Length;i++){
			if(wpIndex==wpSniperIndex[i]){
				bIs = true;
			}
		}
		
		return bIs;
	}
	
	public  bool CheckBMainGun(int gunindex){
		bool bIs=false;
		foreach(int i in mainGunIndex){
			if(i==gunindex){
				bIs = true;
			}
		}
		return bIs;
	}

	public void  SwitchWeapon(int index){

		GUNS gun;
		GameObject weaponO;
		GameObject weaponW;
		WeaponR weapon;
		gun = (GUNS)index;
		weapon = GetWeapon(index);
		// Weapons without a prefab are skipped; every other prefab is hidden except the one at
		// index.
		for(int i=0;i<weapons.Count;i++){
			weaponO = GetWeapon(i).getPref();
			if(weaponO)
				weaponO.SetActive(i==index);
		}
		PlayerRManager.player.setCurSelectedGun(index);
		weaponW = weapon.getPref();
		// The chosen weapon needs a prefab with a WeaponAnimR component at this point.
		weaponW.GetComponent<WeaponAnimR>().draw();
		Debug.Log("SwitchWeapon:"+gun);
	}
	

	/// <summary>
	/// Parse the weapons xml.加载武器配置文件
	/// </summary>
	private void ParseWeaponsXml(){
		TextAsset weaponWS=(TextAsset)Resources.Load("Weapons", typeof(TextAsset));
		XmlDocument dom=new XmlDocument();
		dom.LoadXml(weaponWS.text);	
		
		// The root element must be named weapons; each child becomes one WeaponR, in document
		// order.
		XmlNode weaponsNode=dom.SelectSingleNode("weapons");
		XmlNodeList weaponNodes=weaponsNode.ChildNodes;

		foreach(XmlNode weaponNode in weaponNodes ){
			WeaponR wr=new WeaponR();
			XmlElement weaponE=(XmlElement)weaponNode;
			XmlNodeList weaponAttrs=weaponE.ChildNodes;
		
			// Child element names pick the setter and unknown names are ignored. The clips and
			// active keys are built from spriteName, so spriteName has to appear before them in
			// the XML.
			foreach(XmlNode attr in weaponAttrs){
				
				if("name".Equals(attr.Name)){
					wr.setName(attr.InnerText);
				}else if("spriteName".Equals(attr.Name)){
					wr.setSpriteName(attr.InnerText);
				}else if("initAttackPower".Equals(attr.Name)){
					wr.setInitAttackPower(float.Parse(attr.InnerText));
				}else if("bulletsPerClip".Equals(attr.Name)){
					wr.setBulletsPerClip(int.Parse(attr.InnerText));
				}else if("clipPrice".Equals(attr.Name)){
					wr.setClipPrice(int.Parse(attr.InnerText));
				}else if("price".Equals(attr.Name)){
					wr.setPrice(int.Parse(attr.InnerText));
				}else if("clips".Equals(attr.Name)){
					wr.setClips(int.Parse(attr.InnerText),true);
				}else if("active".Equals(attr.Name)){
					// The element's text is not used; this only saves a locked state when no saved
					// value exists yet.
					wr.setActive(false,true);
					Debug.Log(attr.InnerText);
				}else if("FRATES".Equals(attr.Name)){
					wr.setFRATES(float.Parse(attr.InnerText));
				}else if("RELOAD".Equals(attr.Name)){
					wr.setRELOAD(float.Parse(attr.InnerText));
				}

			}
			
			// The id attribute is one-based and only decides bSniper, e.g. id 5 becomes 4, which
			// is in wpSniperIndex.
			int id = int.Parse(weaponE.GetAttribute("id"))-1;
			wr.bSniper = isSniper(id);
			weapons.Add(wr);
		}

		// Three default WeaponR objects follow the parsed ones and take the next three list
		// positions.
		weapons.Add(new WeaponR());
		weapons.Add(new WeaponR());
		weapons.Add(new WeaponR());
	}
	
	public void SetWeaponsPref(GameObject[] wpo){
		// Prefabs are assigned by position, so wpo[i] must belong to weapon i and wpo may not be
		// longer than the list.
		for(int i=0;i<wpo.Length;i++){
			WeaponR wp=GetWeapon(i);
			wp.setPref(wpo[i]);
		}
	}

}
