public enum NPCType
{
	//普通npc
	NORMOL = 0
}
