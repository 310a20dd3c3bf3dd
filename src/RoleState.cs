/// <summary>
/// States of a role; RoleI.UpdateRole dispatches nine of them to handlers.
/// </summary>
public enum RoleState {
	Idle,
	Hide,
	ReadyFight,
	Fighting,
	FightingDestroyObj,
	FightingEggObj,
	FindingPlayer,
	FindingDestroyObj,
	FindingEggObj,
	Reload,
	RandomWalk,
	Hited,
	Die,
	SeekHostage,
	NurseHostage
}
