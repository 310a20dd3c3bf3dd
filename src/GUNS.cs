// the weapons of Resources/Weapons.xml, in order
public enum GUNS {
	AK47,
	M4A1,
	M249,
	HK23,
	M3,
	MP5,
	UMP45,
	DEAGLE,
	GRENADE,
	GLOCK,
	USP,
	P90,
	SCAR,
	AUG,
	FAMAS,
	SG552,
	PKM,
	SPAS12,
	XM1014,
	GOLDAK
}
